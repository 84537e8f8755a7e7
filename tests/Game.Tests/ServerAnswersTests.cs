using GameData;
using lolprotocol;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The game server stand-in keeps what the client's pages show: a later login reads the same values.</summary>
	[Collection("Engine")]
	public class ServerAnswersTests : StandInPlayerTests
	{
		public ServerAnswersTests()
		{
			gm.LocalEqup = Table<PBEquip>("PBEquip");
			gm.LocalFator = Table<PBFator>("PBFator");
			Connect();
		}

		static void Click(string path) { Host.Program.Command("click " + path); }

		SCLogicUserBase Base() { return Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 256 } }).body.actorList.baseInfo; }

		// Equipment sale: the strengthen page's sell adds the piece's price to the coins it shows; the server pays the same.
		[Fact]
		public void ASalePaysTheCoinsThePageShows()
		{
			EquipmentToStrengthen(100);
			GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/StrengtPanel", "StrengtPanel");
			EngineHost.Frame();
			Click("StrengtPanel/StrengtBottomPanel/StrengtBottomButs/sellBtn");
			Run(() => gm.EquipInfoList.EquipInfoList.Count == 0);

			Assert.Equal(100 + 100, gm.UserInfo.gold);
			Assert.Equal(gm.UserInfo.gold, Base().coin);
		}

		// Rune smelt: the smelt page adds each picked rune chip's Exchange to the points it shows; the server credits the same.
		[Fact]
		public void ASmeltCreditsThePointsThePageShows()
		{
			gm.LocalSign = Table<PBSign>("PBSign");
			gm.LocalSignChip = Table<PBSignChip>("PBSignChip");
			Give(1921001, 3);
			PBUserProp props = gm.PropInfo;
			GameTool.Tool.updatePropInfo(Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 16 } }), ref props);
			GetExcelLocalStruct.LoadPage("Prefabs/RuneSystem/RuneSmelt/RuneSmeltPanel", "RuneSmeltPanel");
			EngineHost.Frame();
			string page = "RuneSmeltPanel/FramePanel/FrameBase/";
			Click(page + "rightPageBack/Scroll View/ChipItem0");
			Click(page + "rightPageBack/Scroll View/ChipItem0");
			Click(page + "CenterDownBack/smeltFuc_btn");
			Run(() => gm.UserInfo.SmeltNum > 0);

			Assert.Equal(2 * 5, gm.UserInfo.SmeltNum);
			Assert.Equal(gm.UserInfo.SmeltNum, Base().smeltnum / 10);
		}

		// Rename: the guide's own is free; past the guide (NEW_GUIDE_REQ 51) the page's 100 gems are taken, and the reply's
		// gems are what the client then shows; too few gems refuse it.
		[Fact]
		public void ARenamePastTheGuideCostsTheGemsThePageAsks()
		{
			Give(2, 150);
			Assert.Equal(0, Ask(CS_CMD.CS_REQ_CMD_SET_NAME, new CSPackageBody { setActorReq = new CSSetActorInfoReq { name = "新人" } }).head.errno);
			Ask(CS_CMD.CS_REQ_CMD_NEW_GUIDE_REQ, new CSPackageBody { newguidereq = new CSNewGuideReq { num = 51 } });
			ReadBase();
			PromptBoxPageControl box = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform).GetComponent<PromptBoxPageControl>();
			box.gameObject.name = "ChangeName";
			box.changeName = "小龙";
			EngineHost.Frame();
			Click("ChangeName/FramePanel/Frame/Ok");
			Run(() => gm.UserInfo.name == "小龙");

			Assert.Equal(50, gm.UserInfo.diamond);
			Assert.Equal(50, Base().stone);
			Assert.Equal((int)ERRNO.EMRI_LACK_GEM, Ask(CS_CMD.CS_REQ_CMD_SET_NAME, new CSPackageBody { setActorReq = new CSSetActorInfoReq { name = "大龙" } }).head.errno);
		}

		// VIP: VIP exp raises the VIP level as the client reckons it (InLandCommonFuc.ChangeVIPByExp); the day's sweeps (the VIP
		// table's Sweep, 20 at VIP 0) are SweepTests' reset test.
		[Fact]
		public void VipExpRaisesTheLevel()
		{
			gm.LocalVip = Table<PBVip>("PBVip");
			Give(7, 100);
			InLandCommonFuc.ChangeVIPByExp(100);

			Assert.Equal(gm.UserInfo.vip, Base().vip);
		}

		// Arena ranking: the page shows the list's first entry as the player's own and labels the rows after it by their place,
		// so the rows are every player of the server, the player too, at his rank.
		[Fact]
		public void TheRankingRowsHoldThePlayerAtHisRank()
		{
			server.Command("player rival secret");
			gm.LocalSportLv = Table<PBSportLv>("PBSportLv");
			ArenaRankPageControl page = GameTool.Tool.LoadPrefab("Prefabs/ArenaSystem/ArenaRankPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<ArenaRankPageControl>();
			Run(() => false);
			page.ReceiveMessageSuccess(NET_MSG_NAME.DRAG_ARENA_RANKLIST, Ask(CS_CMD.CS_REQ_CMD_SPORT_GET_RANK_REQ, new CSPackageBody()));
			Run(() => false);

			Transform rows = GameObject.Find("ArenaRankPanel(Clone)/FramePanel/Frame2/Scroll View").transform;
			string mine = null;
			for (int i = 0; i < rows.childCount; i++)
			{
				if (rows.GetChild(i).FindChild("Name") != null && rows.GetChild(i).FindChild("Name").GetComponent<UILabel>().text == gm.ArenaRankInfo.oneEnemy[0].name)
				{
					mine = rows.GetChild(i).FindChild("Rank").GetComponent<UILabel>().text;
				}
			}
			Assert.Equal(2, gm.ArenaRankInfo.oneEnemy.Count - 1);
			Assert.Equal(gm.ArenaRankInfo.oneEnemy[0].rank.ToString(), mine);
		}

		// Hero souls: the common altar gives the souls of a hero the player does not own (ishero 1, as the altar page reads
		// them); ten of them call that hero, and then none are left.
		[Fact]
		public void AltarSoulsCallAHeroThePlayerLacked()
		{
			Give(2, 20);
			SCAltarGetHero got = Ask(CS_CMD.CS_REQ_CMD_HERO_ALTAR_PAY_HERO, new CSPackageBody { altarReq = new CSAltarReq { id = 1 } }).body.altarGetHero;
			CSPackageBody call = new CSPackageBody { altarReq = new CSAltarReq { itemid = got.hero.itemid } };

			Assert.Equal(1, got.ishero);
			Assert.Equal(0, Ask(CS_CMD.CS_REQ_CMD_HERO_CHIPS_TO_HERO, call).head.errno);
			Assert.Equal((int)ERRNO.EMRI_ALTAR_HERO_CHIPS_NOT_ENOUGH, Ask(CS_CMD.CS_REQ_CMD_HERO_CHIPS_TO_HERO, call).head.errno);
			Assert.DoesNotContain(Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 16 } }).body.actorList.itemInfo.itemList, i => i.id == got.hero.itemid);
		}

		// Skill upgrade: the cost the page shows is paid either way, and the rate it shows decides (0% here, an assist skill as the
		// fodder): the page says it failed and drops the fodder; the server keeps the level and takes the fodder and the coins.
		[Fact]
		public void ASkillUpgradeCostsThePagesCoinsAndFailsByItsRate()
		{
			gm.LocalSkill = Table<PBSkill>("PBSkill");
			Give(1300007, 1);
			Give(1300008, 1);
			Give(1, 150);
			ReadBase();
			PBUserSkil skills = gm.SkillInfo;
			GameTool.Tool.updateSkillInfo(Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 2 } }), ref skills);
			GameTool.Tool.LoadPrefab("Prefabs/SkillSystem/SkillPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<SkillPageControl>().mainObject = new GameObject("HeroPanel");
			EngineHost.Frame();
			Click("SkillPanel(Clone)/FramePanel/Frame/Scroll View(Clone)/SkillGroup/Skill(Clone)#1/Upgrade");
			EngineHost.Frame();
			UpgradeSkillPageControl page = GameObject.Find("SkillUpgradePanel(Clone)").GetComponent<UpgradeSkillPageControl>();
			string frame = "SkillUpgradePanel(Clone)/FramePanel/Frame/";
			Click(frame + "Frame2/Parent/Scroll View 1(Clone)/Group/" + gm.SkillInfo.SkillList.Find(k => k.ID != page.upgradeId).ID);
			Assert.Equal("0%", GameObject.Find(frame + "Frame1/ExpendSkill/WinAndExpend/WinRateNum").GetComponent<UILabel>().text);
			Assert.Equal("100", GameObject.Find(frame + "Frame1/ExpendSkill/WinAndExpend/ExpendCoinNum").GetComponent<UILabel>().text);
			Click(frame + "Frame1/Upgrade");
			Run(() => page.isUpgrade);

			Assert.Equal("技能升级失败，请重新升级！", GameObject.Find("SkillUpgradePanel(Clone)/ErrorPrompt(Clone)").GetComponentInChildren<UILabel>().text);
			Assert.Equal(50, gm.UserInfo.gold);
			Assert.Equal(50, Base().coin);
			OneSkill kept = Assert.Single(Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 2 } }).body.actorList.skillInfo.skillList);
			Assert.Equal(1, kept.skilllv);
		}

		// Sweep: it uses up one of the stage's daily tries (LimitNum 5), as the client counts it (BattleWinControl); the next login
		// reads the same count, and a sweep of a stage whose tries are used up is refused.
		[Fact]
		public void ASweepUsesUpOneOfTheStagesTries()
		{
			Give(7, 300);
			CSPackageBody stage = new CSPackageBody { combatReq = new CSCombatReq { bid = 11101, star = 3 } };
			for (int i = 0; i < 4; i++)
				Ask(CS_CMD.CS_REQ_CMD_HERO_START_COMBAT, stage);
			Ask(CS_CMD.CS_REQ_CMD_HERO_FINISH_COMBAT, stage);

			Assert.Equal(0, Ask(CS_CMD.CS_REQ_CMD_HERO_CLEAR_BATTLE, stage).head.errno);
			Assert.Equal((int)ERRNO.EMRI_ATTACK_TIMES_NOT_ENOUGH, Ask(CS_CMD.CS_REQ_CMD_HERO_CLEAR_BATTLE, stage).head.errno);
			CommonFunctionControl.UpDateDragBattleMessage(Ask(CS_CMD.CS_REQ_CMD_BATTLE_INFO_REQ, new CSPackageBody()));
			Assert.Equal(5, gm.BattleInfo.battle[0].battleType[0].attack[0].attacktimes);
			Assert.Equal(1, gm.BattleInfo.cleartimes);
		}

		// A hero's own rune: its upgrade takes the souls the rune page shows (BaseSoul × (lv + 1) × CostRide, 15 at level 0) on the
		// server too; with too few left the page offers the ways to souls and sends nothing.
		[Fact]
		public void AnOwnRuneUpgradeTakesTheSoulsThePageShows()
		{
			gm.LocalHero = Table<PBHero>("PBHero");
			gm.LocalHeroSoul = Table<PBHeroSoul>("PBHeroSoul");
			gm.LocalSkill = Table<PBSkill>("PBSkill");
			gm.LocalProTypeList = Table<PBProType>("PBProType");
			Give(1700001, 20);
			ReadState();
			PBHeroInfoList heroes = gm.HeroInfoList;
			gm.UserInfo.HeroConOutHeroStruct = heroes.HeroListInfo[0].id;
			HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroSign/SignContents", "SignContents", GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel"));
			EngineHost.Frame();
			string up = "HeroCommonPanel/HeroTeamContents/SignContents/SignWear/signInstros/upBtn";
			Click(up);
			Run(() => heroes.HeroListInfo[0].signlv == 1);
			Click(up);
			EngineHost.Frame();

			Assert.Equal(5, GetExcelLocalStruct.GetHeroSoulStruct(1700001).Number);
			SCActorList actor = Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 17 } }).body.actorList;
			Assert.Equal(5, actor.itemInfo.itemList.Find(i => i.id == 1700001).num);
			Assert.Equal(1, actor.heroInfo.heroList[0].signlv);
			Assert.NotNull(GameObject.Find("soulNoEnough"));
		}
	}
}
