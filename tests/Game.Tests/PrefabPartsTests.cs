using GameData;
using lolprotocol;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Pages whose prefabs the host holds with their scripts, button messages and parts, played by their taps.</summary>
	[Collection("Engine")]
	public class PrefabPartsTests : StandInPlayerTests
	{
		public PrefabPartsTests()
		{
			gm.LocalHero = Table<PBHero>("PBHero");
			gm.LocalSkill = Table<PBSkill>("PBSkill");
			gm.LocalFator = Table<PBFator>("PBFator");
			gm.LocalEqup = Table<PBEquip>("PBEquip");
			Connect();
		}

		static void Click(string path) { Host.Program.Command("click " + path); }
		static GameObject Page(string prefab) { return GameTool.Tool.LoadPrefab(prefab, GameObject.Find("UI Root/Camera").transform); }
		SCActorList Actor() { return Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 287 } }).body.actorList; }


		// Hero inherit: a tap on a hero's row picks it, and Carry, confirmed, consumes it and the inherit item.
		[Fact]
		public void ARowPickedOnTheInheritPageIsConsumed()
		{
			Give(1000002, 1);
			Give(1400029, 1);
			gm.LocalHeroCarry = Table<PBHeres>("PBHeres");
			ReadState();
			PBHeroListStruct to = gm.HeroInfoList.HeroListInfo[0], from = gm.HeroInfoList.HeroListInfo[1];
			HeroCarryPageControl carry = Page("Prefabs/HeroCarry/CarryPanel").GetComponent<HeroCarryPageControl>();
			carry.UpGradeHeroId = to.id;
			carry.UpGradeHeroItemId = to.itemid;
			EngineHost.Frame();
			string frame = "CarryPanel(Clone)/FramePanel/Frame/";
			Assert.Equal(gm.LocalHero.heroList.Find(h => h.ID == from.itemid).Name, GameObject.Find(frame + "Frame2/Scroll View/" + from.id + "/HeroName").GetComponent<UILabel>().text);
			Click(frame + "Frame2/Scroll View/" + from.id);
			Click(frame + "Frame1/HeroMessage/Carry");
			Click("HeroCarry/FramePanel/Frame/Ok");
			Run(() => Actor().heroInfo.heroList.Count == 1);

			Assert.Equal(to.id, Actor().heroInfo.heroList[0].id);
			Assert.DoesNotContain(Actor().itemInfo.itemList, i => i.id == 1400029);
		}

		// Skill upgrade from a hero's gift skill: taps on four skills pick them, the page shows the rate (sure at 100%) and the
		// cost, and Upgrade raises the gift skill on the server.
		[Fact]
		public void FourPickedSkillsUpgradeTheGiftSkill()
		{
			Give(1300003, 4);
			Give(1, 100);
			ReadBase();
			ReadState();
			PBHeroListStruct hero = gm.HeroInfoList.HeroListInfo[0];
			gm.UserInfo.HeroConOutHeroStruct = hero.id;
			// What the hero's skill page does on its gift skill's tap (SkillContents.UpGiftSkill).
			GetExcelLocalStruct.isUpHeroGiftkill = true;
			GetExcelLocalStruct.currentSkillID = hero.giftskill[0].ID;
			GetExcelLocalStruct.LoadPage("Prefabs/SkillSystem/SkillUpgradePanel", "SkillUpgradePanel(Clone)");
			UpgradeSkillPageControl page = GameObject.Find("SkillUpgradePanel(Clone)").GetComponent<UpgradeSkillPageControl>();
			page.GetAssistSkillList();
			page.SetExtraList();
			page.ShowTheSkillMessage(hero.giftskill[0].ID, hero.giftskill[0].Grade);
			page.skillRankByGradeAndAbility();
			page.NotEquipSkillInScrollView();
			EngineHost.Frame();
			string frame = "SkillUpgradePanel(Clone)/FramePanel/Frame/";
			foreach (PBUserSkillList skill in gm.SkillInfo.SkillList.FindAll(s => s.Dress == 0))
				Click(frame + "Frame2/Parent/Scroll View 1(Clone)/Group/" + skill.ID);
			Assert.Equal("100%", GameObject.Find(frame + "Frame1/ExpendSkill/WinAndExpend/WinRateNum").GetComponent<UILabel>().text);
			Assert.Equal("100", GameObject.Find(frame + "Frame1/ExpendSkill/WinAndExpend/ExpendCoinNum").GetComponent<UILabel>().text);
			Click(frame + "Frame1/Upgrade");
			Run(() => Actor().heroInfo.heroList[0].skill.Exists(s => s.skilllv == 2));

			Assert.Equal(2, Actor().heroInfo.heroList[0].skill.Find(s => s.id == hero.giftskill[0].ID).skilllv);
		}

		// Arena: the player box shows the player's section, its exp and honour, and its Return closes it.
		[Fact]
		public void TheArenaPlayerBoxShowsHonourAndCloses()
		{
			Give(8, 50);
			ReadBase();
			Page("Prefabs/ArenaSystem/PlayerMessagePromptBox");
			EngineHost.Frame();
			string frame = "PlayerMessagePromptBox(Clone)/FramePanel/Frame/";
			Assert.Equal("黄铜", GameObject.Find(frame + "Section").GetComponent<UILabel>().text);
			Assert.Equal("50", GameObject.Find(frame + "Honour").GetComponent<UILabel>().text);
			Click(frame + "Return");
			Assert.Null(GameObject.Find("PlayerMessagePromptBox(Clone)"));
		}

		// Equipment: a piece sold from the forge page is gone on the server, and the page goes back to the equipment list.
		[Fact]
		public void APieceSoldFromTheForgePageIsGone()
		{
			EquipmentToStrengthen(0);
			GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/StrengtForgePanel", "StrengtForgePanel");
			EngineHost.Frame();
			Click("StrengtForgePanel/StrengtForgeBottomPanel/StrengtForgeBottomButs/sellBtn");
			Run(() => GameObject.Find("EquipPanel") != null);

			Assert.Empty(Actor().equipInfo.equipList);
			EngineHost.Frame();
			Assert.Null(GameObject.Find("StrengtForgePanel"));
		}

		// Campaign: the stage tile's Battle button shows the stage's tries left (LimitNum 5); a sweep from the tile uses one.
		[Fact]
		public void TheStageTileShowsTheTriesLeftAfterASweep()
		{
			Application.LoadLevel("UI");
			EngineHost.Frame();
			gm.LocalMap = Table<PBMap>("PBMap");
			gm.LocalVip = Table<PBVip>("PBVip");
			gm.LocalAchieve = Table<PBAchievement>("PBAchievement");
			Give(7, 100);
			ReadBase();
			for (int bid = 11101; bid <= 11103; bid++)
				Ask(CS_CMD.CS_REQ_CMD_HERO_FINISH_COMBAT, new CSPackageBody { combatReq = new CSCombatReq { bid = bid, star = 3 } });
			CommonFunctionControl.UpDateDragBattleMessage(Ask(CS_CMD.CS_REQ_CMD_BATTLE_INFO_REQ, new CSPackageBody()));
			ReadState();
			gm.BattleHeroInfo.BattleHeroList.Add(new PBBattleHeroList { ID = gm.HeroInfoList.HeroListInfo[0].id });
			gm.battleBoutId = 11101;
			Page("Prefabs/DropPage/DropPanel");
			EngineHost.Frame();
			string tile = "DropPanel(Clone)/FramePanel/Frame/Scroll View/11101/";
			Assert.Equal("(5/5)", GameObject.Find(tile + "Battle/Num").GetComponent<UILabel>().text);
			Click(tile + "WipeOut");
			string win = "SettlementWinPanel(Clone)/FramePanel/Frame/Continue";
			Run(() => GameObject.Find(win) != null);
			// the result page's hero shows the exp it gained, also when no battle came before the sweep
			UILabel xp = GameObject.Find("SettlementWinPanel(Clone)/FramePanel/Frame/Hero(Clone)/ExpNum").GetComponent<UILabel>();
			Run(() => xp.text.StartsWith("+") && xp.text != "+0Xp");
			Assert.Matches(@"^\+[1-9]\d*Xp$", xp.text);
			Click(win);

			Assert.Equal("(4/5)", GameObject.Find(tile + "Battle/Num").GetComponent<UILabel>().text);
			Assert.Equal("开战", GameObject.Find(tile + "Battle/Battle").GetComponent<UILabel>().text);
		}

		// Login: the register page's BGPanel goes back to the login page; the bind page's skips to the server page, and the
		// name typed on the bind page is not saved as the account.
		[Fact]
		public void BGPanelsLeaveTheRegisterAndBindPages()
		{
			Start("Iphone", "iphone", "OfficialNetworkMode", null);
			Click("LogInPanel(Clone)/FramePanel/Frame1/RegisterButton");
			Click("RegisterPanel(Clone)/BGPanel");
			EngineHost.Frame();
			Assert.True(LogInPanelMgr.mInstance.LogInPanel.activeSelf);
			Assert.False(LogInPanelMgr.mInstance.registerPanel.activeSelf);
			Click("LogInPanel(Clone)/FramePanel/Frame1/RegisterButton");
			foreach (string input in new[] { "IdInput ipplayer01", "CodeInput ippass001", "AffirmCodeInput ippass001" })
				Host.Program.Command("type RegisterPanel(Clone)/FramePanel/Frame/" + input);
			Click("RegisterPanel(Clone)/BottomPanel/RegisterButton");
			Run(() => LogInPanelMgr.mInstance.bindUserPanel.activeSelf);
			EngineHost.Frame();
			Host.Program.Command("type BindUserPanel/FramePanel/Frame/IdInput notbound1");
			Click("BindUserPanel/BGPanel");
			Run(() => ServerName() != "");
			Assert.False(LogInPanelMgr.mInstance.bindUserPanel.activeSelf);
			PBUser user = gm.UserInfo;
			GameTool.Tool.updateAccountAndPassword(ref user);
			Assert.Equal("ipplayer01", user.account);
		}
	}
}
