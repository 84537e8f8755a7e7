using System.Collections.Generic;
using GameData;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The jobs that read the shipped tables under Assets/StreamingAssets: each page with the rows it looks up.</summary>
	[Collection("Engine")]
	public class TablesTests
	{
		static T Table<T>(string name) { return StandInPlayerTests.Table<T>(name); }

		static GameManager Game()
		{
			EngineHost.Reset();
			Host.Scenes.Register();
			new GameObject("Camera").transform.parent = new GameObject("UI Root").transform;
			new GameObject("ChannelManager").AddComponent<ChannelManager>();
			GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
			gm._gameMode = GameMode.TestDataMode;
			EngineHost.Frame();
			gm.LocalItem = Table<PBItem>("PBItem");
			return gm;
		}

		static string Label(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

		static void Click(string path) { UICamera.Notify(GameObject.Find(path), "OnClick", null); }

		// VIP page: each perk line of the tier shows whole (the page drops a line's first two characters, its number).
		[Fact]
		public void VipPageShowsEachPerkLineWhole()
		{
			GameManager gm = Game();
			gm.LocalVip = Table<PBVip>("PBVip");
			gm.UserInfo.vipGiftInfo = new PBVipGiftInfo();
			gm.LocalVip.VipList.ForEach(v => gm.UserInfo.vipGiftInfo.oneVipGiftInfo.Add(new PBOneGiftInfo { vip = v.ID }));
			GameTool.Tool.LoadPrefab("Prefabs/VipSystem/VipPagePanel", GameObject.Find("UI Root/Camera").transform).GetComponent<VipPageControl>().heroPage = new GameObject("HeroPanel");
			EngineHost.RunFrames(2);
			Assert.Equal("每日可购买体力3次", Label("VipPagePanel(Clone)/FramePanel/Frame/Frame1/Describe1"));
			Assert.Equal("符文之地开放2块地", Label("VipPagePanel(Clone)/FramePanel/Frame/Frame1/Describe4"));
		}

		// Help: the altar opens help page 6; the list offers every page, and another one's tap shows it.
		[Fact]
		public void AltarHelpShowsItsPageAndTheOthers()
		{
			GameManager gm = Game();
			gm.LocalHelp = Table<PBHelp>("PBHelp");
			HelpPageControl help = GameTool.Tool.LoadPrefab("Prefabs/HelpSystem/HelpPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<HelpPageControl>();
			help.lastPage = new GameObject("AltarPanel(Clone)");
			help.currentId = 6;
			EngineHost.Frame();
			Assert.Equal("祭坛", Label("HelpPanel(Clone)/FramePanel/Frame/Cotent/Title"));
			Click("HelpPanel(Clone)/FramePanel/Frame/Base/ScrollViewBG/Base/Scroll View/Group(Clone)/Item4");
			Assert.Equal("装备", Label("HelpPanel(Clone)/FramePanel/Frame/Cotent/Title"));
		}

		// Altar: a summoned hero the player has turns into its soul, shown with the soul's class.
		[Fact]
		public void AltarSoulShowsItsClass()
		{
			GameManager gm = Game();
			gm.LocalHeroSoul = Table<PBHeroSoul>("PBHeroSoul");
			AltarWindowPageControl window = GameTool.Tool.LoadPrefab("Prefabs/AltarSystem/AltarWindowPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<AltarWindowPageControl>();
			window.HeroSoulId = 1700003;
			window.HeroPage = new GameObject("AltarPanel");
			EngineHost.Frame();
			Assert.Equal("关羽之魂", Label("AltarWindowPanel(Clone)/Frame1/Name"));
			Assert.Equal("刺客", Label("AltarWindowPanel(Clone)/Frame2/TypeName"));
		}

		// Equipment: each piece's stat is the one its Type names, and a strengthen step costs coins.
		[Fact]
		public void EquipmentShowsItsStatAndStrengthenCosts()
		{
			GameManager gm = Game();
			gm.LocalEqup = Table<PBEquip>("PBEquip");
			gm.LocalFator = Table<PBFator>("PBFator");
			EquipCommonFunctions equip = new GameObject("StrengtPanel").AddComponent<EquipCommonFunctions>();
			foreach (PBEquipItem row in gm.LocalEqup.equipitem)
			{
				PBEquipListStruct owned = new PBEquipListStruct { id = row.ID, itemid = row.ID, equipQuality = 1 };
				gm.EquipInfoList.EquipInfoList.Add(owned);
				gm.UserInfo.equipOutStruct = owned.id;
				Assert.True(EquipCommonFunctions.GetEquipBaseProperty(owned) > 0, row.Name);
				Assert.True(EquipCommonFunctions.GetBaseEquipValue(2, owned) > EquipCommonFunctions.GetEquipBaseProperty(owned), row.Name);
				Assert.True(equip.GetStrengtCostById(1) > 0, row.Name);
			}
		}

		// Forge: short of forge stones, the page names the stone and offers the shop.
		[Fact]
		public void ForgeWithoutStonesOffersThemInTheShop()
		{
			GameManager gm = Game();
			gm.LocalEqup = Table<PBEquip>("PBEquip");
			gm.LocalFator = Table<PBFator>("PBFator");
			gm.EquipInfoList.EquipInfoList.Add(new PBEquipListStruct { id = 9, itemid = 1111001, equipQuality = 0.5f });
			gm.UserInfo.equipOutStruct = 9;
			GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/StrengtForgePanel", "StrengtForgePanel");
			EngineHost.RunFrames(2);
			Click("StrengtForgePanel/StrengtForgeBottomPanel/StrengtForgeBottomButs/StrengtForgeBut");
			Assert.Contains("锻造石[9EFFFD]不足", Label("UI Root/Camera/PropWindowPanel3(Clone)/FramePanel/Frame/Base/Label"));
		}

		// Level-up: crossing a function's GuideLv shows its unlock notice.
		[Fact]
		public void LevelUpPastAGuideLevelShowsTheUnlockNotice()
		{
			GameManager gm = Game();
			gm.LocalPlayFucOpen = Table<PBPlayOpen>("PBPlayOpen");
			gm.LocalServer = Table<PBServerName>("PBServerName1");
			gm.UserInfo.serverID = 1;
			PlayerUpgradePageControl page = GameTool.Tool.LoadPrefab("Prefabs/DropPage/LevelUpPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<PlayerUpgradePageControl>();
			page.downPlayerLv = 3;
			page.upPlayerLv = 4;
			EngineHost.Frame();
			Click("LevelUpPanel(Clone)/FramePanel/Frame/Return");
			Assert.Equal("已开启！许愿树", Label("UI Root/PlayOpenFucPanel/OpenTxt/Label"));
			Assert.Equal(7, PlayerOpenFucHelp.CurrentOpenGuidStruct.openProperty.ID);
		}

		// Chip combine: a piece the server offers lists the chips of its set, owned or not.
		[Fact]
		public void ChipCombineListsTheChipsOfASet()
		{
			GameManager gm = Game();
			gm.LocalEqup = Table<PBEquip>("PBEquip");
			gm.LocalEquipChip = Table<PBEquipChip>("PBEquipChip");
			gm.ChipPageInfo.combItemInfo.Add(new PBChipCombStruct { id = 1111003, flag = 2, num = 1 });
			gm.PropInfo.EquipChipList.Add(new PBUserEquipChipList { ID = 1511004, Number = 1, flag = 2 });
			List<ChipCombineData> list = ChipCombinePageManager.LoadEquipChipList();
			Assert.Single(list);
			Assert.Equal(new[] { 1511004, 1511003, 1511005 }, list[0].chipList.ConvertAll(c => c.chipID));
			Assert.Equal(new[] { true, false, false }, list[0].chipList.ConvertAll(c => c.isHave));
		}

		// Arena gifts: each pack the server lists shows its item, claimable once the section reaches its tier.
		[Fact]
		public void ArenaGiftsShowTheirPacksByTier()
		{
			GameManager gm = Game();
			gm.LocalSportGift = Table<PBSportGift>("PBSportGift");
			gm.LocalSportLv = Table<PBSportLv>("PBSportLv");
			gm.UserInfo.section = 1;
			foreach (int id in new[] { 1, 2 })
				gm.ArenaInfo.oneGift.Add(new PBUserSectionGift { id = id, num = 1 });
			GameTool.Tool.LoadPrefab("Prefabs/ArenaSystem/ArenaGiftPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<ArenaSportGiftPageControl>().arenaPage = new GameObject("ArenaPagePanel(Clone)");
			EngineHost.Frame();
			string gifts = "ArenaGiftPanel(Clone)/FramePanel/Frame2/Scroll View/";
			Assert.Equal("黄铜竞技礼包", Label(gifts + "Gift1/Name"));
			Assert.Equal("可领取", Label(gifts + "Gift1/Operate1"));
			Assert.Equal("白银竞技礼包", Label(gifts + "Gift2/Name"));
			Assert.Equal("未达成", Label(gifts + "Gift2/Operate2"));
		}

		// Arena gifts of a player whose section is no tier yet: an open pack gets no row, a claimed one shows as claimed.
		[Fact]
		public void ArenaGiftsOfAPlayerWithoutATierShowOnlyTheClaimedPack()
		{
			GameManager gm = Game();
			gm.LocalSportGift = Table<PBSportGift>("PBSportGift");
			gm.LocalSportLv = Table<PBSportLv>("PBSportLv");
			gm.UserInfo.section = 0;
			gm.ArenaInfo.oneGift.Add(new PBUserSectionGift { id = 1, num = 1 });
			gm.ArenaInfo.oneGift.Add(new PBUserSectionGift { id = 2, num = 1, isGain = 1 });
			GameTool.Tool.LoadPrefab("Prefabs/ArenaSystem/ArenaGiftPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<ArenaSportGiftPageControl>().arenaPage = new GameObject("ArenaPagePanel(Clone)");
			EngineHost.Frame();
			string gifts = "ArenaGiftPanel(Clone)/FramePanel/Frame2/Scroll View";
			Assert.Equal(1, GameObject.Find(gifts).transform.childCount);
			Assert.Equal("已领取", Label(gifts + "/Gift2/Operate2"));
		}

		// Gift contents: an entry that no table names gets no slot, and the pack's other items still show.
		[Fact]
		public void GiftContentsShowTheItemsTheTablesName()
		{
			Game();
			GameObject page = GameTool.Tool.LoadPrefab("Prefabs/ActivitySystem/GradeBoss/GiftShowPage", GameObject.Find("UI Root/Camera").transform);
			page.GetComponent<GiftShowPageControl>().CreatGiftContainItemShowControl("1400999:1|1400001:3|", 1400002, false);
			Transform view = page.transform.Find("FramePanel/Frame/Scroll View");
			Assert.Equal(1, view.childCount);
			Assert.Equal("经验药水", view.GetChild(0).Find("Name").GetComponent<UILabel>().text);
			Assert.Equal("数量：3", view.GetChild(0).Find("Num").GetComponent<UILabel>().text);
			Assert.Equal("确定", page.transform.Find("FramePanel/Frame/Ok").GetComponentInChildren<UILabel>().text);
		}

		// Land war treasure: the bronze chest the server names shows its twelve grids.
		[Fact]
		public void LandWarChestShowsItsGrids()
		{
			GameManager gm = Game();
			gm.LocalLevyReward = Table<PBLevyReward>("PBLevyReward");
			gm.LocalLevy = Table<PBLevy>("PBLevy");
			gm.LocalEqup = Table<PBEquip>("PBEquip");
			gm.LocalSkill = Table<PBSkill>("PBSkill");
			gm.InLandStruct.bronzeID = 1;
			GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/LandTeaturePanel", "LandTeaturePanel").GetComponent<TeatureOpenUIControl>();
			EngineHost.Frame();
			Assert.Equal("X1000", Label("LandTeaturePanel/FramePanel/Frame/Center/teaItem1/num"));
			Assert.Equal("X2", Label("LandTeaturePanel/FramePanel/Frame/Center/teaItem12/num"));
		}

		// Activity panel: one entry a row of the activity table, named from it.
		[Fact]
		public void ActivityPanelListsItsActivities()
		{
			GameManager gm = Game();
			gm.LocalActivity = Table<PBActivity>("PBActivity");
			gm.LocalPlayFucOpen = Table<PBPlayOpen>("PBPlayOpen");
			gm.LocalUpLv = Table<PBUpLv>("PBUpLv");
			gm.LocalLevy = Table<PBLevy>("PBLevy");
			gm.UserInfo.lv = 1;
			GameTool.Tool.LoadPrefab("Prefabs/ActivitySystem/ActivityPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<ActivityPageControl>().HeroPage = new GameObject("HeroPanel");
			EngineHost.Frame();
			string list = "ActivityPanel(Clone)/FramePanel/Frame/Scroll View/";
			Assert.Equal("升级赠礼", Label(list + "ActivityItem6/Name"));
			Assert.Equal("等级BOSS", Label(list + "ActivityItem1/Name"));
			Assert.Equal("英雄进阶", Label(list + "ActivityItem7/Name"));
		}

		// Achievements: the server's list shows each group's first achievement with its need and reward.
		[Fact]
		public void AchievementsShowTheirRows()
		{
			GameManager gm = Game();
			gm.LocalAchieve = Table<PBAchievement>("PBAchievement");
			lolprotocol.SCPackage reply = new lolprotocol.SCPackage { body = new lolprotocol.SCPackageBody { achievementlist = new lolprotocol.SCAchievementList() } };
			foreach (int id in new[] { 1, 2, 501, 502 })
				reply.body.achievementlist.oneinfo.Add(new lolprotocol.OneActivityInfo { id = id, val = id == 501 ? 1 : 0, flag = id == 501 ? 1 : 0 });
			DoinjPageHelp.GetAchieveList(reply);
			Assert.Equal(3, gm.AchieveList.achievelist.Count);
			GetExcelLocalStruct.LoadPage("Prefabs/Achieve/AchievePage", "AchievePage").GetComponent<AchievePageControl>();
			EngineHost.Frame();
			Click("AchievePage/FramePanel/Frame2/AchieveBtn");
			Assert.Equal("初试锋芒", Label("AchievePage/FramePanel/Frame2/Scroll View/taskitem(Clone)/Name"));
			Assert.Equal("领取奖励", Label("AchievePage/FramePanel/Frame2/Scroll View/taskitem(Clone)/Operate/Label"));
		}

		// Time tavern: a goods reward shows the tavern table's goods and its price in gems.
		[Fact]
		public void TavernGoodsShowTheirPrice()
		{
			GameManager gm = Game();
			gm.LocalReward = Table<PBTimeReward>("PBTimeReward");
			gm.LocalPlayFucOpen = Table<PBPlayOpen>("PBPlayOpen");
			gm.LocalFator = Table<PBFator>("PBFator");
			gm.LocalHero = Table<PBHero>("PBHero");
			gm.RewardInfo.oneReward.Add(new PBUserOneReward { rewardType = 2, reward = 1, cdTime = 3600, heroItemid = gm.LocalHero.heroList[0].ID });
			GameTool.Tool.LoadPrefab("Prefabs/TimeTavernSystem/TimeTavernPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<TimeTavernPageControl>().HeroPage = new GameObject("ShopPanel(Clone)");
			EngineHost.Frame();
			Assert.Contains("小将星石", Label("TimeTavernPanel(Clone)/FramePanel/Frame/Frame1/AwardContent"));
			Assert.Equal("X2", Label("TimeTavernPanel(Clone)/FramePanel/Frame/Frame1/Case/Num"));
			Assert.Equal("30", Label("TimeTavernPanel(Clone)/FramePanel/Frame/Frame1/ExpendGemNum"));
		}

		// Star tree: the tree's experience gives its level and the progress to the next one.
		[Fact]
		public void StarTreeShowsItsLevelAndProgress()
		{
			GameManager gm = Game();
			gm.LocalStarTree = Table<PBStarTree>("PBStarTree");
			gm.StarTreeStruct.currentExp = 250;
			GameObject land = GameTool.Tool.LoadPrefab("Prefabs/RuneLandSystem/RuneLandPanel", GameObject.Find("UI Root/Camera").transform);
			GameObject sky = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/Sky/SkyPanel", "SkyPanel");
			sky.transform.parent = land.transform.Find("FramePanel");
			sky.GetComponent<SkyPageSeting>();
			EngineHost.RunFrames(2);
			string bar = "RuneLandPanel(Clone)/FramePanel/SkyPanel/NumShow/Progress Bar/";
			Assert.Equal("1", Label(bar + "grade"));
			Assert.Equal("150/200", Label(bar + "value"));
		}

		// Events: each event the server lists by its quests (event ID × 1000 + tier) shows, with its tiers' needs.
		[Fact]
		public void EventsShowTheirTiers()
		{
			GameManager gm = Game();
			gm.LocalDoinj = Table<PBDoinj>("PBDoinj");
			gm.LocalSkill = Table<PBSkill>("PBSkill");
			gm.LocalEqup = Table<PBEquip>("PBEquip");
			new GameObject("PlayerCamera").AddComponent<UIViewport>();
			gm.DoinjList.nowTime = 1800000000;
			foreach (int id in new[] { 1000, 1001, 2000 })
				gm.DoinjList.doinjList.Add(new DoinjStruct { id = id, val = id == 1000 ? 1 : 0 });
			GetExcelLocalStruct.LoadPage("Prefabs/Doinj/DoinjPage", "DoinjPage").GetComponent<DoinjPageControl>();
			EngineHost.Frame();
			string center = "DoinjPage/FramePanel/Frame/Frame1/";
			Assert.Equal("英雄集结", Label(center + "CurrAcName"));
			Assert.Equal("召唤1次英雄(1/1)", Label(center + "Scroll View/0/rewardName"));
			Assert.Equal("召唤3次英雄(0/3)", Label(center + "Scroll View/1/rewardName"));
		}

		// Trade market: the goods the server trades are sorted into the business row's goods tabs and named from the cargo table.
		[Fact]
		public void TradeGoodsShowInTheirTabs()
		{
			GameManager gm = Game();
			gm.LocalCargo = Table<PBCargo>("PBCargo");
			gm.LocalBusiness = Table<PBBusiness>("PBBusiness");
			foreach (int itemid in new[] { 2000003, 2000001 })
				gm.SellInfo.onetrade.Add(new OneTrade { itemid = itemid, nowprice = 10, lastprice = 10 });
			GameTool.Tool.LoadPrefab("Prefabs/SellSystem/BuyFrame", GameObject.Find("UI Root/Camera").transform).GetComponent<BuyFrameControl>();
			EngineHost.RunFrames(2);
			Assert.Equal("布匹", Label("BuyFrame(Clone)/Frame2/Class2"));
			Assert.Equal("稻米", Label("BuyFrame(Clone)/Frame1/BuyScroll View/BuyItem(Clone)/Name"));
			Click("BuyFrame(Clone)/Frame2/Class2");
			EngineHost.RunFrames(2);
			Assert.Equal("丝绸", Label("BuyFrame(Clone)/Frame1/BuyScroll View/BuyItem(Clone)/Name"));
		}

		// Bag: with two keys a keyed chest opens as many (Type 3), and so does a gem bag (Type 4).
		[Fact]
		public void ChestsOpenManyWithTheirKeys()
		{
			GameManager gm = Game();
			foreach (int id in new[] { 1400011, 1400012, 1400013 })
				gm.PropInfo.PropList.Add(new PBUserPropList { ID = id, Number = 2 });
			// The cell prefab's parts, which its script walks.
			foreach (string part in new[] { "PropName", "PropNum", "Use" })
				((GameObject)Resources.Load("Prefabs/PropPage/Prop")).transform.Find(part);
			GameTool.Tool.LoadPrefab("Prefabs/PropPage/PropPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<PropPageControl>().mainObject = new GameObject("HeroPanel");
			EngineHost.RunSeconds(1);
			foreach (int id in new[] { 1400011, 1400013 })
			{
				UICamera.Notify(GameObject.Find(id + "").transform.Find("Use").gameObject, "OnClick", null);
				OpenManyPropPageControl many = GameObject.Find("OpenManyPropPanel(Clone)").GetComponent<OpenManyPropPageControl>();
				Assert.Equal(2, many.canOpenNum);
				Assert.Equal(id == 1400013, many.isStone);
				Object.DestroyImmediate(many.gameObject);
			}
		}

		// Battles: an arena fight (type 4) takes its rage scale from the factor table's row 102.
		[Fact]
		public void ArenaFightReadsItsRageFactor()
		{
			GameManager gm = Game();
			gm.LocalFator = Table<PBFator>("PBFator");
			gm.LocalFator.fatoritem.Find(f => f.ID == 102).RatioVal = 2;
			gm.LocalSkill = Table<PBSkill>("PBSkill");
			gm.LocalHero = Table<PBHero>("PBHero");
			gm.LocalMonster = Table<PBMonster>("PBMonster");
			gm.LocalMap = Table<PBMap>("PBMap");
			gm.LocalBuff = new PBBuff();
			gm.UserInfo.lv = 1;
			gm.HeroInfoList.HeroListInfo.Add(new PBHeroListStruct { id = 501, itemid = 1000001, lv = 1, herolifeValue = 1000, heroPhyAck = 200, heroAckSpeed = 2 });
			gm.BattleHeroInfo.BattleHeroList.Add(new PBBattleHeroList { ID = 501, Position = 1 });
			Host.Scenes.Register();
			gm.gameObject.AddComponent<BattleSystem.BattleManager>().InitBattle(new BattleSystem.BattleData_2 { levelID = 11101, levelNumber = 3, battleType = BattleSystem.BattleType.type4 });
			for (int i = 0; i < 300 && (GameObject.Find("UI Root") == null || GameObject.Find("UI Root").GetComponent<BattleSystem.Battle>() == null || BattleSystem.ActorHelper.AddMp_once_Scale != 2); i++)
				EngineHost.Frame();
			Assert.Equal(2, BattleSystem.ActorHelper.AddMp_once_Scale);
		}

		// Server choice: the server page lists both servers of the table; picking the second one asks the login
		// server for it (CHOSE_SVR), and the game starts there: the account's role is on server 2.
		[Fact]
		public void ChoosingTheSecondServerRegistersThere()
		{
			OnTheServerPage("account2", "password2", (server, log) =>
			{
				string area = "UI Root/Camera/ChangeAreaPanel(Clone)/";
				Host.Program.Command("click " + area + "BottomPanel/SelectArea");
				Transform rows = GameObject.Find(area + "SelectAreaPanel/ScrollView/Grid").transform;
				Assert.Equal(2, rows.childCount);
				UICamera.Notify(rows.GetChild(1).gameObject, "OnClick", null);
				Assert.True(Run(() => GameManager.Instance.UserInfo.serverID == 2));
				Assert.Equal("[12ff00]本地二服[-]", Label(area + "BottomPanel/ServerName"));
				Host.Program.Command("click " + area + "StartButton");
				Assert.True(Run(() => log.ToString().Contains("CS_REQ_CMD_REGISTE"), 3000));
				lock (server.Log) Assert.Contains("CS_REQ_CMD_CHOSE_SVR", log.ToString());
				lolprotocol.SCSvrList servers = server.Players.Answer(new lolprotocol.CSPackage { head = new lolprotocol.CSPackageHead { cmd = lolprotocol.CS_CMD.CS_REQ_CMD_SVRLIST },
					body = new lolprotocol.CSPackageBody { userSvrListReq = new lolprotocol.CSUserGetSvrListReq { user = GameManager.Instance.UserInfo.account, ver = GameManager.Instance.UserInfo.password } } }).body.getSvrList;
				Assert.Equal(2, servers.svr[0].svrid);
			});
		}

		// Server page: a server list that names the account's roles but not its last server gives that server with no role there,
		// so Start registers the account on it.
		[Fact]
		public void AListWithoutTheLastServerRegistersThere()
		{
			OnTheServerPage("account3", "password3", (server, log) =>
			{
				string area = "UI Root/Camera/ChangeAreaPanel(Clone)/";
				lolprotocol.SCPackage reply = new lolprotocol.SCPackage { head = new lolprotocol.SCPackageHead { cmd = lolprotocol.CS_CMD.CS_REQ_CMD_SVRLIST },
					body = new lolprotocol.SCPackageBody { getSvrList = new lolprotocol.SCSvrList { svrnum = 2, lastsvr = 1 } } };
				reply.body.getSvrList.svr.Add(new lolprotocol.OneSvr { svrid = 2, uin = 10009 });
				ChannelManager.Instance.ReceiveMessageSuccess(NET_MSG_NAME.Normal, reply);

				Assert.Equal("本地服", Label(area + "BottomPanel/ServerName"));
				Assert.Equal(0, GameManager.Instance.UserInfo.uid);
				Host.Program.Command("click " + area + "StartButton");
				Assert.True(Run(() => log.ToString().Contains("CS_REQ_CMD_REGISTE"), 3000));
			});
		}

		// Server page: a game server stand-in of its own, and the login page logged in with that account up to the server page,
		// which names the table's server; the test gets the stand-in and its log.
		static void OnTheServerPage(string account, string password, System.Action<GameServer.Server, System.IO.StringWriter> test)
		{
			GameServer.Server server = new GameServer.Server(0);
			System.IO.StringWriter log = new System.IO.StringWriter();
			server.Log = System.IO.TextWriter.Synchronized(log);
			server.Start();
			try
			{
				EngineHost.Reset();
				Host.Scenes.Register();
				Application.LoadLevel("Launch");
				EngineHost.Frame();
				Host.Scenes.SetServer("127.0.0.1", server.Port);
				string frame = "UI Root/Camera/LogInPanel(Clone)/FramePanel/Frame1/", area = "UI Root/Camera/ChangeAreaPanel(Clone)/";
				Assert.True(Run(() => GameObject.Find(frame + "LogInButton") != null));
				GameManager.Instance.LocalServer.PBServerNameList.ForEach(s => s.Port = server.Port);
				Host.Program.Command("type \"" + frame + "IdInput\" " + account);
				Host.Program.Command("type \"" + frame + "CodeInput\" " + password);
				Host.Program.Command("click " + frame + "LogInButton");
				Assert.True(Run(() => GameObject.Find(area + "BottomPanel/ServerName") != null && Label(area + "BottomPanel/ServerName") != ""));
				test(server, log);
			}
			finally
			{
				if (GameManager.Instance != null && GameManager.Instance.NetworkManager != null)
					GameManager.Instance.NetworkManager.disconnectNetwork();
				server.Stop();
				EngineHost.Reset();
			}
		}

		static bool Run(System.Func<bool> done, int frames = 400)
		{
			for (int i = 0; i < frames && !done(); i++)
			{
				EngineHost.Frame();
				System.Threading.Thread.Sleep(2);
			}
			return done();
		}
	}
}
