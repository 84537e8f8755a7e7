using System.Linq;
using GameData;
using lolprotocol;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Rune land plunder, chips, land war and arena: the pages as the program opens them, their requests to the game server stand-in and the replies.</summary>
	[Collection("Engine")]
	public class PlunderJobsTests : StandInPlayerTests
	{
		public PlunderJobsTests()
		{
			gm.LocalVip = Table<PBVip>("PBVip");
			gm.LocalNovice = Table<PBNovice>("PBNovice");
			gm.LocalHero = Table<PBHero>("PBHero");
			gm.LocalEqup = Table<PBEquip>("PBEquip");
			gm.LocalSkill = Table<PBSkill>("PBSkill");
			gm.LocalFator = Table<PBFator>("PBFator");
			gm.LocalCoreEquip = Table<PBCoreEquip>("PBCoreEquip");
			gm.LocalBelongSkill = Table<PBBelongSkill>("PBBelongSkill");
			gm.LocalSign = Table<PBSign>("PBSign");
			gm.LocalProTypeList = Table<PBProType>("PBProType");
			Connect();
		}

		// Another player's request, by his uid.
		SCPackage AskAs(int uid, CS_CMD cmd, CSPackageBody body)
		{
			return server.Players.Answer(new CSPackage { head = new CSPackageHead { cmd = cmd, uid = uid }, body = body });
		}

		static void Click(string path) { Host.Program.Command("click " + path); }

		// Rune land plunder: another player's mine in progress is listed with its stone's kind; the page, opened as the UI scene
		// opens it after a raid, holds its script; the raid's start counts a try used.
		[Fact]
		public void APlunderListsAnotherPlayersMineAndARaidUsesATry()
		{
			gm.LocalSignMine = Table<PBSignmine>("PBSignmine");
			gm.BattleHeroInfo.BattleHeroList.Add(new PBBattleHeroList { ID = 1, Position = 1 });
			int miner = AskAs(0, CS_CMD.CS_REQ_CMD_REGISTE, new CSPackageBody { userRegisterReq = new CSUserRegisterReq { user = "miner", key = "b" } }).head.uid;
			AskAs(miner, CS_CMD.CS_REQ_CMD_SIGN_MINE_START_REG, new CSPackageBody { signmineOpReq = new CSSignMineOpReq() });
			GameObject page = GameTool.Tool.LoadPrefab("Prefabs/RuneLandSystem/RuneLandPanel", GameObject.Find("UI Root/Camera").transform);
			Assert.Single(page.GetComponents<RuneLandPageControl>());
			page.GetComponent<RuneLandPageControl>().HeroPage = new GameObject("HeroPanel(Clone)");
			page.GetComponent<RuneLandPageControl>().HeroPage.SetActive(false);
			EngineHost.Frame();
			Click("RuneLandPanel(Clone)/FramePanel/Frame/Plunder");
			Run(() => gm.SignPlunderInfo.onePlunder.Count > 0);
			EngineHost.Frame();

			Transform item = page.transform.Find("FramePanel/Frame/PlunderFrame/Item1");
			Assert.Equal("玩家" + miner, item.Find("Name").GetComponent<UILabel>().text);
			Assert.Equal("land rob_icon_fu", item.Find("Type").GetComponent<UISprite>().spriteName);
			Click("RuneLandPanel(Clone)/FramePanel/Frame/PlunderFrame/Item1");
			Run(() => GameObject.Find("PlunderPagePanel(Clone)") != null);
			EngineHost.Frame();
			Click("PlunderPagePanel(Clone)/FramePanel/Frame/Plunder");
			Run(() => gm.SignPlunderInfo.plunderNum != 0);

			Assert.Equal(1, gm.SignPlunderInfo.plunderNum);
		}

		// Chip combine and chip rob: chips that reach the player give their set a combine record, so the combine page, opened as
		// the UI scene opens it, lists the set; a full set combines into its equipment; a missing chip's rob page lists the four
		// opponents it lays out, and the VIP table's tries let a raid start.
		[Fact]
		public void ChipsListTheirSetWhichCombinesAndAMissingChipCanBeRobbed()
		{
			gm.LocalEquipChip = Table<PBEquipChip>("PBEquipChip");
			gm.LocalSkillChip = Table<PBSkillChip>("PBSkillChip");
			gm.LocalMonster = Table<PBMonster>("PBMonster");
			gm.LocalRobot = Table<PBRobot>("PBRobot");
			ChipRobHelper.chipRobListInfo = null;
			foreach (int chip in new[] { 1511001, 1511002, 1511003 })
				Give(chip, 1);
			GameObject hub = new GameObject("HeroPanel(Clone)");
			hub.SetActive(false);
			GameObject page = GameTool.Tool.LoadPrefab("Prefabs/ChipPage/ChipCombinePanel", GameObject.Find("UI Root/Camera").transform);
			Assert.Single(page.GetComponents<ChipCombineUIControl>());
			page.GetComponent<ChipCombineUIControl>().mainObject = hub;
			Run(() => gm.ChipPageInfo.combItemInfo.Count == 2);
			EngineHost.RunSeconds(0.5f);
			string frame = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/";

			Assert.Equal("铁剑", GameObject.Find(frame + "ChipContent/ItemFrame/ItemName").GetComponent<UILabel>().text);
			Click(frame + "ChipContent/ItemFrame/btn_Combine");
			Run(() => gm.EquipInfoList.EquipInfoList.Count > 0);
			Assert.Equal(1111001, Assert.Single(gm.EquipInfoList.EquipInfoList).itemid);
			Click(frame + "Base/Scroll View/Grid/0/1111003");
			Click(frame + "ChipContent/PieceSlotFrame/PieceSlotGroup/PieceSlot1");
			Run(() => ChipRobHelper.chipRobListInfo.chipRobList != null);
			Assert.Equal(4, ChipRobHelper.chipRobListInfo.chipRobList.Count);
			Assert.Equal(0, Ask(CS_CMD.CS_REQ_CMD_COMBAT_START, new CSPackageBody()).head.errno);
		}

		// Chip combine records: the player's state read again (as after each GM gift) keeps one record a set, with its tries.
		[Fact]
		public void ChipCombineRecordsStayOneASetWhenTheStateIsReadAgain()
		{
			foreach (int chip in new[] { 1511001, 1511002, 1511003 })
				Give(chip, 1);
			ReadBase();
			ReadBase();

			Assert.Equal(2, gm.ChipPageInfo.combItemInfo.Count);
		}

		// Land war: the page, opened as the hub opens it, names the three chests that the server lists; a bronze badge opens the
		// bronze chest on one of its twelve grids and none left is refused; each lineup's challenge button starts a fight.
		[Fact]
		public void LandWarNamesItsChestsABadgeOpensOneAndALineupIsChallenged()
		{
			gm.LocalLevy = Table<PBLevy>("PBLevy");
			gm.LocalLevyReward = Table<PBLevyReward>("PBLevyReward");
			gm.LocalMonster = Table<PBMonster>("PBMonster");
			gm.BattleHeroInfo.BattleHeroList.Add(new PBBattleHeroList { ID = 1, Position = 1 });
			Give(1400034, 1);
			gm.PropInfo.PropList.Add(new PBUserPropList { ID = 1400034, Number = 1 });
			GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/InLandMainPanel", "InLandMainPanel");
			Run(() => gm.InLandStruct.InlandMonsterList3.Count > 0);
			EngineHost.Frame();

			Assert.Equal(new[] { 1, 2, 3 }, new[] { gm.InLandStruct.bronzeID, gm.InLandStruct.goldID, gm.InLandStruct.diamondID });
			Click("InLandMainPanel/FramePanel/Frame/BottomContents/TeatureOpen");
			EngineHost.Frame();
			Click("LandTeaturePanel/FramePanel/Frame/Center/OpenBtn");
			Run(() => !gm.PropInfo.PropList.Exists(p => p.ID == 1400034));
			Assert.DoesNotContain(gm.PropInfo.PropList, p => p.ID == 1400034);
			Assert.Equal((int)ERRNO.EMRI_BADGE_NUM_NO_ENOUGH, Ask(CS_CMD.CS_REQ_CMD_LAND_WAR_OPEN_BOX, new CSPackageBody { landwarOpReq = new CSLandWarReq { opentype = 1 } }).head.errno);
			EngineHost.RunSeconds(15);
			Click("LandTeatureGet/BotttomPanel/Ok");
			Click("LandTeaturePanel/FramePanel/Frame/Return");
			EngineHost.Frame();
			Click("InLandMainPanel/FramePanel/Frame/centerContents/heroItemNews2/DareBtn");
			Assert.Equal(GameManager.BattleSourcePage.InlandPage, gm.myBattleSourcePage);
		}
	}
}
