using GameData;
using lolprotocol;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The bag's chests and the hub's functions, as a player past the tutorial opens them.</summary>
	[Collection("Engine")]
	public class SweepTests : StandInPlayerTests
	{
		static void Click(string path) { Host.Program.Command("click " + path); }

		// Bag: a keyed chest with no key asks to buy the key; the prompt's Ok, which its script finds from the top, opens the shop at the key.
		[Fact]
		public void AChestWithoutItsKeyOffersTheKeyInTheShop()
		{
			Connect();
			Give(1400011, 1);
			gm.PropInfo.PropList.Add(new PBUserPropList { ID = 1400011, Number = 1 });
			GameObject anchor = new GameObject("Anchor");
			anchor.transform.parent = GameObject.Find("UI Root/Camera").transform;
			new GameObject("UIPanel").transform.parent = anchor.transform;
			GameTool.Tool.LoadPrefab("Prefabs/PropPage/PropPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<PropPageControl>().mainObject = new GameObject("HeroPanel");
			EngineHost.RunSeconds(1);
			Click("1400011/Use");
			EngineHost.Frame();
			Click("BotttomPanel/Ok");
			EngineHost.Frame();

			Assert.Equal(1400012, GameObject.Find("ShopPanel(Clone)").GetComponent<ShopPageControl>().buyPropid);
		}

		// Skills: the base tab of a player with no base skill shows its prompt on the page's BGPanel, which it finds from the top.
		[Fact]
		public void NoBaseSkillIsPromptedOnTheSkillPage()
		{
			Connect();
			gm.LocalSkill = Table<PBSkill>("PBSkill");
			GameTool.Tool.LoadPrefab("Prefabs/SkillSystem/SkillPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<SkillPageControl>().mainObject = new GameObject("HeroPanel(Clone)");
			EngineHost.Frame();
			Click("SkillPanel(Clone)/FramePanel/Frame/BaseSkill");

			Assert.Equal("SkillPanel(Clone)", GameObject.Find("ErrorPrompt(Clone)").transform.parent.parent.name);
		}

		// Skills: while that prompt shows, it takes the taps and the page's buttons don't; when it goes, the page has them back.
		[Fact]
		public void ThePromptHoldsTheSkillPageUntilItGoes()
		{
			Connect();
			gm.LocalSkill = Table<PBSkill>("PBSkill");
			GameTool.Tool.LoadPrefab("Prefabs/SkillSystem/SkillPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<SkillPageControl>().mainObject = new GameObject("HeroPanel(Clone)");
			EngineHost.Frame();
			BoxCollider button = GameObject.Find("SkillPanel(Clone)/FramePanel/Frame/BaseSkill").GetComponent<BoxCollider>();
			Click("SkillPanel(Clone)/FramePanel/Frame/BaseSkill");
			EngineHost.RunFrames(2);

			Assert.True(GameObject.Find("ErrorPrompt(Clone)").GetComponent<BoxCollider>().enabled);
			Assert.False(button.enabled);
			EngineHost.RunSeconds(2);
			Assert.Null(GameObject.Find("ErrorPrompt(Clone)"));
			Assert.True(button.enabled);
		}

		// Heroes: the advance frame, not open yet, says so on its BGPanel, which it finds from the top.
		[Fact]
		public void AdvanceNotOpenIsPromptedOnItsFrame()
		{
			Connect();
			GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/AdvanceFramePanel", "AdvanceFramePanel");
			EngineHost.Frame();
			Click("AdvanceFramePanel/FramePanel/AdvanceFrame/Advance");

			Assert.Equal("AdvanceFramePanel", GameObject.Find("ErrorPrompt(Clone)").transform.parent.parent.name);
		}

		// VIP page: at 120 VIP exp (VIP 1) the exp still needed for VIP 2 is what the recharge page counts, VIP 2's Diamond less 120.
		[Fact]
		public void TheVipPageNeedsWhatTheRechargePageNeeds()
		{
			Connect();
			gm.LocalVip = Table<PBVip>("PBVip");
			gm.UserInfo.vipGiftInfo = new PBVipGiftInfo();
			InLandCommonFuc.ChangeVIPByExp(120);
			GameTool.Tool.LoadPrefab("Prefabs/VipSystem/VipPagePanel", GameObject.Find("UI Root/Camera").transform).GetComponent<VipPageControl>().heroPage = new GameObject("HeroPanel");
			EngineHost.RunFrames(2);

			Assert.Equal((gm.LocalVip.VipList[2].Diamond - 120).ToString(), GameObject.Find("VipPagePanel(Clone)/FramePanel/Frame/TopFrame/Gem").GetComponent<UILabel>().text);
		}

		// Sweep reset: the day's 20 sweeps (VIP 0's Sweep) used, a stage's sweep button offers the reset; its Ok (RESET_CLEAR_TIMES)
		// takes 20 gems (of 40 given, 1 for the chapter's stars, 20 for a stage's reset) and gives the 20 sweeps back; a second
		// reset, past VIP 0's one a day, is refused.
		[Fact]
		public void ASweepResetGivesTheDaysSweepsBackForTwentyGems()
		{
			Connect();
			Give(6, 200);
			Give(2, 40);
			for (int bid = 11101; bid <= 11103; bid++)
				Ask(CS_CMD.CS_REQ_CMD_HERO_FINISH_COMBAT, new CSPackageBody { combatReq = new CSCombatReq { bid = bid, star = 3 } });
			for (int i = 0; i < 20; i++)
			{
				if (i == 15)
					Ask(CS_CMD.CS_REQ_CMD_RESET_ATTACK_TIMES, new CSPackageBody { resetReq = new CSResetReq { bid = 11101 } });
				Assert.Equal(0, Ask(CS_CMD.CS_REQ_CMD_HERO_CLEAR_BATTLE, new CSPackageBody { combatReq = new CSCombatReq { bid = 11101 + i / 5 % 3 } }).head.errno);
			}
			Assert.Equal((int)ERRNO.EMRI_NOT_ENOUGH_CLEAR_TIMES, Ask(CS_CMD.CS_REQ_CMD_HERO_CLEAR_BATTLE, new CSPackageBody { combatReq = new CSCombatReq { bid = 11102 } }).head.errno);
			gm.LocalVip = Table<PBVip>("PBVip");
			gm.LocalMap = Table<PBMap>("PBMap");
			gm.LocalAchieve = Table<PBAchievement>("PBAchievement");
			ReadBase();
			CommonFunctionControl.UpDateDragBattleMessage(Ask(CS_CMD.CS_REQ_CMD_BATTLE_INFO_REQ, new CSPackageBody()));
			Application.LoadLevel("UI");
			EngineHost.Frame();
			Run(() => false);
			Click("UI Root/signinPagePanel/FramePanel/Frame/Return");
			Click("UI Root/Camera/HeroPanel(Clone)/CenterPanel/CenterScrollView/Chip");
			Run(() => false);
			Click("UI Root/Camera/CheckPointPanel(Clone)/FramePanel/Scroll View/Item1/IsOpen1");
			Run(() => false);
			string stage = "UI Root/Camera/DropPanel(Clone)/FramePanel/Frame/Scroll View/11101";
			Click(stage);
			Click(stage + "/WipeOut");
			Click("UI Root/Camera/RestWipeOut/FramePanel/Frame/Ok");
			Run(() => gm.BattleInfo.resettimes == 1);

			Assert.Equal("扫荡(20/20)", GameObject.Find(stage + "/WipeOut").GetComponentInChildren<UILabel>().text);
			Assert.Equal(1, Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 256 } }).body.actorList.baseInfo.stone);
			Assert.Equal((int)ERRNO.EMRI_NOT_ADMIT_RESET_CLEAR_TIMES, Ask(CS_CMD.CS_REQ_CMD_RESET_CLEAR_TIMES, new CSPackageBody { resetReq = new CSResetReq() }).head.errno);
		}
	}
}
