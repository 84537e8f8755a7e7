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

		// Server choice: the server page lists both servers of the table; picking the second one asks the login
		// server for it (CHOSE_SVR), and the game starts there: the account's role is on server 2.
		[Fact]
		public void ChoosingTheSecondServerRegistersThere()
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
				Host.Program.Command("type \"" + frame + "IdInput\" account2");
				Host.Program.Command("type \"" + frame + "CodeInput\" password2");
				Host.Program.Command("click " + frame + "LogInButton");
				Assert.True(Run(() => GameObject.Find(area + "BottomPanel/ServerName") != null && Label(area + "BottomPanel/ServerName") != ""));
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
