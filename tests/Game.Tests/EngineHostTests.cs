using System;
using GameData;
using lolprotocol;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Jobs that the engine stand-in's rules and the host's scenes and prefab parts let run.</summary>
	[Collection("Engine")]
	public class EngineHostTests : StandInPlayerTests
	{
		public EngineHostTests()
		{
			Connect();
		}

		// Formation: the storage makes its nine slots and sets itself as their storage; the placeholder makes none of its own.
		[Fact]
		public void FormationStorageMakesNineSlotsThatPointAtIt()
		{
			GameObject team = GameTool.Tool.LoadPrefab("Prefabs/DoubtfulPage/TeamPanel", GameObject.Find("UI Root/Camera").transform);
			team.GetComponent<UIHeroPartyView>().mainObject = new GameObject("HeroPanel(Clone)");
			EngineHost.Frame();

			UIHeroStorage storage = team.transform.Find("FramePanel/Frame/Frame1/HeroStorage").GetComponent<UIHeroStorage>();
			Assert.Equal(9, team.GetComponentsInChildren<UIHeroStorageSlot>(true).Length);
			Assert.Equal(9, storage.StorageList.Count);
			Assert.All(storage.StorageList, s => Assert.Same(storage, s.storage));
		}

		// GM window (UI scene): GMBtn lists the item table; a picked item and a typed count go out as GM_CMD_REQ; the
		// server's bag holds what was given.
		[Fact]
		public void GMWindowGivesThePickedItemsCount()
		{
			Application.LoadLevel("UI");
			EngineHost.Frame();
			string window = "UI Root/Camera/GM/Window/";
			Host.Program.Command("click UI Root/Camera/GM/GMBtn");
			Host.Program.Command("click " + window + "Grid/1400009/toggle");
			Host.Program.Command("type \"" + window + "Input\" 5");
			Host.Program.Command("click " + window + "btnOK");
			Func<SCActorList> actor = () => Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 16 } }).body.actorList;
			// The new player's bag already holds the newbie gift: wait for the given item itself.
			Run(() => actor().itemInfo.itemList.Exists(i => i.id == 1400009));

			Assert.Equal(5, Assert.Single(actor().itemInfo.itemList, i => i.id == 1400009).num);
		}

		// Rank page's power tab: the reply reaches the rank page, which stays the one page and still answers taps.
		[Fact]
		public void RankPowerTabReplyReachesTheRankPage()
		{
			CommonFunctionControl.rankList_power = new GameData.PBRankList();
			GameObject hub = new GameObject("HeroPanel(Clone)");
			GameObject panel = GameTool.Tool.LoadPrefab("Prefabs/RankSystem/RankPanel", GameObject.Find("UI Root/Camera").transform);
			panel.GetComponent<RankPageControl>().WallPage = hub;
			hub.SetActive(false);
			EngineHost.Frame();
			Host.Program.Command("click UI Root/Camera/RankPanel(Clone)/FramePanel/Frame/PowerRank");
			Run(() => gm.NetworkHandle._gameBehaviour == null);

			Assert.Null(gm.NetworkHandle._gameBehaviour);
			Assert.Empty(panel.GetComponents<HeroPageControl>());
			Host.Program.Command("click UI Root/Camera/RankPanel(Clone)/FramePanel/Frame/Return");
			Assert.True(hub.activeSelf);
			Assert.Null(GameObject.Find("RankPanel(Clone)"));
		}

		// Message box: its centre button runs the callback and closes the box it sits in.
		[Fact]
		public void MessageBoxCentreButtonClosesTheBox()
		{
			bool called = false;
			GameTool.Tool.CreateWarnView("title", "OK", "text", () => called = true);
			EngineHost.Frame();
			Host.Program.Command("click UI Root/Camera/MessageBox(Clone)/btnCenter");

			Assert.True(called);
			Assert.Null(GameObject.Find("MessageBox(Clone)"));
		}

		static void Click(string path) { Host.Program.Command("click " + path); }
		static GameObject Page(string prefab) { return GameTool.Tool.LoadPrefab(prefab, GameObject.Find("UI Root/Camera").transform); }
		SCActorList Actor(int flag) { return Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = flag } }).body.actorList; }
		static void PromptOnBGPanelOf(string page)
		{
			Transform prompt = GameObject.Find("ErrorPrompt(Clone)").transform;
			Assert.Equal("BGPanel", prompt.parent.name);
			Assert.Equal(page, prompt.parent.parent.name);
		}

		// Bag: a cell shows its item by the parts the prefab holds, and its Use sends ITEM_USE for one.
		[Fact]
		public void BagCellShowsTheItemAndItsUseUsesOne()
		{
			Give(1400002, 2);
			gm.PropInfo.PropList.Add(new PBUserPropList { ID = 1400002, Number = 2 });
			Page("Prefabs/PropPage/PropPanel").GetComponent<PropPageControl>().mainObject = new GameObject("HeroPanel(Clone)");
			EngineHost.RunFrames(3);
			string cell = "PropPanel(Clone)/FramePanel/Frame/Scroll View(Clone)/0/1400002/";
			Assert.Equal("VIP礼包", GameObject.Find(cell + "PropName").GetComponent<UILabel>().text);
			Assert.Equal("使用", GameObject.Find(cell + "Use").GetComponentInChildren<UILabel>().text);
			Click(cell + "Use");
			Run(() => Actor(16).itemInfo.itemList.Find(i => i.id == 1400002).num == 1);

			Assert.Equal(1, Actor(16).itemInfo.itemList.Find(i => i.id == 1400002).num);
		}

		// Hero souls: each soul's parts show it; Advance with fewer souls than the exchange needs opens the altar.
		[Fact]
		public void HeroSoulAdvanceWithTooFewSoulsOpensTheAltar()
		{
			gm.LocalHeroSoul = Table<PBHeroSoul>("PBHeroSoul");
			Page("Prefabs/AltarSystem/HeroSoulPanel").GetComponent<HeroSoulPageControl>().Heropage = new GameObject("HeroPanel(Clone)");
			EngineHost.RunFrames(3);
			string soul = "HeroSoulPanel(Clone)/FramePanel/Frame/Scroll View/Group/" + gm.LocalHeroSoul.HeroSoulList[0].ID + "/";
			Assert.Equal(gm.LocalHeroSoul.HeroSoulList[0].Name, GameObject.Find(soul + "SoulName").GetComponent<UILabel>().text);
			Click(soul + "Advance");
			EngineHost.Frame();

			Assert.NotNull(GameObject.Find("AltarPanel(Clone)").GetComponent<AltarPageControl>());
			Assert.Null(GameObject.Find("HeroSoulPanel(Clone)"));
		}

		// Formation: the buttons carry the names that the control switches on; Quick lines the hero up, Return saves the team.
		[Fact]
		public void FormationQuickThenReturnSavesTheTeam()
		{
			gm.LocalHero = Table<PBHero>("PBHero");
			gm.LocalLuck = Table<PBLuck>("PBLuck");
			OneHero hero = Actor(1).heroInfo.heroList[0];
			gm.HeroInfoList.HeroListInfo.Add(new PBHeroListStruct { id = hero.id, itemid = hero.itemid, lv = 1 });
			Page("Prefabs/DoubtfulPage/TeamPanel").GetComponent<UIHeroPartyView>().mainObject = new GameObject("HeroPanel(Clone)");
			EngineHost.Frame();
			Click("TeamPanel(Clone)/FramePanel/Frame/Quick");
			Click("TeamPanel(Clone)/FramePanel/Frame/Return");
			Run(() => gm.BattleHeroInfo.BattleHeroList.Count > 0);

			Assert.Equal(hero.id, Assert.Single(gm.BattleHeroInfo.BattleHeroList).ID);
		}

		// Chat: Send, whose label reads "发送" as the prefab's does, sends CHAT_TALK; the label counts the cooldown down and
		// reads "发送" again, after the message's push has come back.
		[Fact]
		public void ChatSendsAndCoolsDown()
		{
			gm.LocalShield = Table<PBShield>("PBShield");
			Page("Prefabs/ChatSystem/ChatPanel").GetComponent<ChatPageMessageControl>().heroPage = new GameObject("HeroPanel(Clone)");
			EngineHost.Frame();
			string frame = "ChatPanel(Clone)/Container/FramePanel/Frame/";
			Host.Program.Command("type \"" + frame + "Input\" hello");
			Click(frame + "Send");
			Run(() => gm.ChatInfo.oneChat.Count > 0);
			Assert.Equal("hello", gm.ChatInfo.oneChat[0].content);
			UILabel send = GameObject.Find(frame + "Send").GetComponentInChildren<UILabel>();
			Assert.NotEqual("发送", send.text);
			EngineHost.RunSeconds(7);

			Assert.Equal("发送", send.text);
		}

		// Shop: the Buy of goods without a daily limit keeps the prefab's sprite, which opens the quantity dialog.
		[Fact]
		public void ShopGoodsWithoutALimitOpenTheQuantityDialog()
		{
			Give(2, 100);
			ReadBase();
			Page("Prefabs/ShopSystem/ShopPanel").GetComponent<ShopPageControl>().heroPage = new GameObject("HeroPanel(Clone)");
			EngineHost.RunSeconds(0.3f);
			Click("ShopPanel(Clone)/FramePanel/Frame/Scroll View(Clone)/ShopGroup/Goods2/Buy");
			EngineHost.Frame();

			Assert.Equal(2, GameObject.Find("BuyShopGoodsPanel(Clone)").GetComponent<BuyShopGoodsPageControl>().shopGoodsId);
		}

		// Exchange (sell page): too little cash shows the error prompt on the page's BGPanel.
		[Fact]
		public void ExchangeWithTooLittleCashShowsThePrompt()
		{
			Page("Prefabs/SellSystem/SellPagePanel").GetComponent<SellPageControl>();
			EngineHost.Frame();
			Click("SellPagePanel(Clone)/FramePanel/Frame/TopFrame/Exchange");

			PromptOnBGPanelOf("SellPagePanel(Clone)");
		}

		// Hub: HeroPanel's Awake goes to its end, the effects on the parts that it finds from the top included.
		[Fact]
		public void HubLoadsItsEffects()
		{
			Page("Prefabs/HeroPage/HeroPanel").GetComponent<HeroPageControl>();

			Assert.NotNull(GameObject.Find("HeroPanel(Clone)/CenterPanel/CenterScrollView/Ground1/t_shuxia_01(Clone)"));
			Assert.NotNull(GameObject.Find("HeroPanel(Clone)/BGPanel/MiddleBG/t_shuimian_01(Clone)"));
		}

		// Campaign map: the background follows the scroll bar every frame.
		[Fact]
		public void CampaignMapBackgroundFollowsTheScrollBar()
		{
			Page("Prefabs/CheckPointPage/CheckPointPanel");
			EngineHost.Frame();
			GameObject.Find("CheckPointPanel(Clone)/ButtonPanel/Scroll Bar").GetComponent<UIScrollBar>().value = 0.5f;
			EngineHost.Frame();

			Assert.Equal(-500, GameObject.Find("BG").transform.localPosition.x);
		}

		// Treasure: opening a chest with gems (BUY_TREASURE) plays the chest effect and shows what it gave.
		[Fact]
		public void OpeningATreasureShowsWhatItGave()
		{
			gm.LocalTreasure = Table<PBReward>("PBReward");
			Give(2, 1000);
			ReadBase();
			Page("Prefabs/Treasure/TreasurePanel").GetComponent<TreasurePageControl>().HeroPage = new GameObject("HeroPanel(Clone)");
			EngineHost.Frame();
			Click("TreasurePanel(Clone)/FramePanel/Frame/Common");
			EngineHost.Frame();
			Click("BuyTreasuryPanel(Clone)/FramePanel/Frame/pai_01/OneTime");
			Run(() => GameObject.Find("OpenGainItemShowPage(Clone)") != null);

			Assert.NotNull(GameObject.Find("OpenGainItemShowPage(Clone)"));
			Assert.True(gm.UserInfo.diamond < 1000);
		}

		// Honour shop: goods that cost more honour than the player has show the error prompt on the page's BGPanel.
		[Fact]
		public void HonourGoodsWithTooLittleHonourShowThePrompt()
		{
			gm.LocalHonourShop = Table<PBHonor>("PBHonor");
			ReadBase();
			Page("Prefabs/ShopSystem/ShopPanel").GetComponent<ShopPageControl>().heroPage = new GameObject("HeroPanel(Clone)");
			EngineHost.Frame();
			Click("ShopPanel(Clone)/FramePanel/Frame/ArenaShopBtn");
			Run(() => gm.HonourShoopInfo.oneHonourGoods.Count > 0);
			EngineHost.RunSeconds(0.3f);
			Click("ShopPanel(Clone)/FramePanel/Frame/Scroll View(Clone)/ShopGroup/Goods1/Buy");
			PromptOnBGPanelOf("ShopPanel(Clone)");
		}

		// Honour shop: a bought prop (小将星石, CD 3600) costs its honour and gives no gems; its cooldown counts down one a
		// second on the tile.
		[Fact]
		public void HonourGoodsBoughtGiveNoGemsAndCountDown()
		{
			gm.LocalHonourShop = Table<PBHonor>("PBHonor");
			Give(8, 1000);
			ReadBase();
			int gems = gm.UserInfo.diamond;
			Page("Prefabs/ShopSystem/ShopPanel").GetComponent<ShopPageControl>().heroPage = new GameObject("HeroPanel(Clone)");
			EngineHost.Frame();
			Click("ShopPanel(Clone)/FramePanel/Frame/ArenaShopBtn");
			Run(() => gm.HonourShoopInfo.oneHonourGoods.Count > 0);
			EngineHost.RunSeconds(0.3f);
			string goods = "ShopPanel(Clone)/FramePanel/Frame/Scroll View(Clone)/ShopGroup/Goods2/";
			Click(goods + "Buy");
			Run(() => gm.UserInfo.honor == 700);
			EngineHost.RunSeconds(5);

			Assert.Equal(gems, gm.UserInfo.diamond);
			Assert.Equal("00:59:55后可购买", GameObject.Find(goods + "Describe").GetComponent<UILabel>().text);
		}

		// Rune land: a plunder list with no players (SIGN_MINE_GET_ROB_LIST) shows the error prompt on the page's BGPanel.
		[Fact]
		public void PlunderWithNoTargetsShowsThePrompt()
		{
			gm.LocalVip = Table<PBVip>("PBVip");
			Page("Prefabs/RuneLandSystem/RuneLandPanel").GetComponent<RuneLandPageControl>().HeroPage = new GameObject("HeroPanel(Clone)");
			EngineHost.Frame();
			Click("RuneLandPanel(Clone)/FramePanel/Frame/Plunder");
			Run(() => GameObject.Find("ErrorPrompt(Clone)") != null);

			PromptOnBGPanelOf("RuneLandPanel(Clone)");
		}

		// Wish tree: a wish (WISH_TREE_REQ) with the points that spent gems gave plays the chest, marked by its effect's part;
		// a tap on the frame opens it and brings the reward page into view.
		[Fact]
		public void AWishShowsItsRewardPage()
		{
			gm.LocalWishTree = Table<PBWishTree>("PBWishTree");
			Give(2, 1000);
			Ask(CS_CMD.CS_REQ_CMD_OPEN_BOX_REQ, new CSPackageBody { openboxreq = new CSOpenBoxReq { openType = 1, boxType = 3, opennum = 10 } });
			ReadBase();
			Page("Prefabs/WishSystem/WishPanel").GetComponent<WishPageControl>().heroPage = new GameObject("HeroPanel(Clone)");
			EngineHost.Frame();
			Click("WishPanel(Clone)/FramePanel/Frame/Wish");
			Run(() => GameObject.Find("qqqq") != null);
			EngineHost.RunSeconds(1);
			Assert.NotEqual("", GameObject.Find("qqqq").GetComponent<UISprite>().spriteName);
			Click("WishPanel(Clone)/FramePanel");
			EngineHost.RunSeconds(2);

			Assert.Equal(0, GameObject.Find("OpenGainItemShowPage(Clone)").transform.localPosition.y);
		}

		// Battle pause panel: resume and exit are found from the top; resume lets the battle run on, exit leaves for the UI scene.
		[Fact]
		public void PausedBattleResumesThenExits()
		{
			gm.LocalFator = Table<PBFator>("PBFator");
			gm.LocalSkill = Table<PBSkill>("PBSkill");
			gm.LocalHero = Table<PBHero>("PBHero");
			gm.LocalMonster = Table<PBMonster>("PBMonster");
			gm.LocalMap = Table<PBMap>("PBMap");
			gm.LocalBuff = Table<PBBuff>("PBBuff");
			OneHero hero = Actor(1).heroInfo.heroList[0];
			gm.HeroInfoList.HeroListInfo.Add(new PBHeroListStruct { id = hero.id, itemid = hero.itemid, lv = 1, herolifeValue = 1000, heroPhyAck = 200, heroAckSpeed = 2 });
			gm.BattleHeroInfo.BattleHeroList.Add(new PBBattleHeroList { ID = hero.id, Position = 1 });
			gm.gameObject.AddComponent<BattleSystem.BattleManager>().InitBattle(new BattleSystem.BattleData_2 { levelID = 11101, levelNumber = 3, battleType = BattleSystem.BattleType.type1 });
			Run(() => GameObject.Find("UI Root/Camera/BattleScene/ForegroundPanel/LeftTopPanel/btn_pause") != null && Time.timeSinceLevelLoad > 1);
			Click("UI Root/Camera/BattleScene/ForegroundPanel/LeftTopPanel/btn_pause");
			Assert.Equal(0, Time.timeScale);
			Click("PauseContainer/BtnContainer/resumeButton");
			Assert.Equal(1, Time.timeScale);
			Assert.Null(GameObject.Find("PausePanel(Clone)"));

			Click("UI Root/Camera/BattleScene/ForegroundPanel/LeftTopPanel/btn_pause");
			Click("PauseContainer/BtnContainer/exitButton");
			Run(() => Application.loadedLevelName == "UI");
			Assert.Equal("UI", Application.loadedLevelName);
		}

		// Activity page (UI scene): the player camera's viewport is fitted between the page's two corners.
		[Fact]
		public void ActivityPageFitsThePlayerCamera()
		{
			Application.LoadLevel("UI");
			EngineHost.Frame();
			GetExcelLocalStruct.LoadPage("Prefabs/Doinj/DoinjPage", "DoinjPage").GetComponent<DoinjPageControl>();
			EngineHost.Frame();

			Assert.Equal("GameObject1", GameObject.Find("PlayerCamera").GetComponent<UIViewport>().topLeft.name);
		}

		// Quick login (login scene): the button switches to the server page, whose server the SVRLIST reply names.
		[Fact]
		public void QuickLoginGoesOnToTheServerPage()
		{
			EngineHost.Reset();
			Host.Scenes.Register();
			Application.LoadLevel("Launch");
			EngineHost.Frame();
			Host.Scenes.SetServer("127.0.0.1", server.Port);
			Run(() => GameObject.Find("UI Root/Camera/LogInPanel(Clone)/FramePanel/Frame1/QuickLogInButton") != null);
			EngineHost.RunFrames(2);
			Click("UI Root/Camera/LogInPanel(Clone)/FramePanel/Frame1/QuickLogInButton");
			Run(() => GameObject.Find("UI Root/Camera/ChangeAreaPanel(Clone)/BottomPanel/ServerName").GetComponent<UILabel>().text != "");

			Assert.NotEqual("", GameObject.Find("UI Root/Camera/ChangeAreaPanel(Clone)/BottomPanel/ServerName").GetComponent<UILabel>().text);
			Assert.Null(GameObject.Find("UI Root/Camera/LogInPanel(Clone)"));
		}

		// Coin and gem mini-game: the pointer held over a falling coin's column walks the hero under it, their boxes meet and the
		// coin counts; Return sends the take (GAME_ADD_MONEY_REQ), which the server adds to the player's coins and gems.
		[Fact]
		public void MiniGameHeroCatchesWhatFallsOnIt()
		{
			GameObject page = Page("Prefabs/GetCoinsAndGems/FindCoinsAndGemsPagePanel");
			GetGemAndCoinsControl game = page.GetComponent<GetGemAndCoinsControl>();
			game.lastPage = new GameObject("CheckPointPanel(Clone)");
			EngineHost.Frame();
			Transform first = page.transform.Find("FramePanel/Frame").GetChild(page.transform.Find("FramePanel/Frame").childCount - 1);
			EngineHost.Hold(Screen.width / 2 + first.localPosition.x, 100);
			EngineHost.RunSeconds(7);
			EngineHost.Release();
			Assert.True(game.coinsNum + game.gemNum > 0);

			Click("FindCoinsAndGemsPagePanel(Clone)/FramePanel/Frame/Return");
			Run(() => Actor(256).baseInfo.coin > 0 || Actor(256).baseInfo.stone > 0);
			Assert.Equal(game.coinsNum, Actor(256).baseInfo.coin);
			Assert.Equal(game.gemNum, Actor(256).baseInfo.stone);
		}

		// One-key strengthen: Ok sends EQUIP_KEY_STRONG; after the effect the strengthen page shows the level the steps reached and
		// the coins left, as the server holds them, and its buttons answer again.
		[Fact]
		public void OneKeyStrengthenShowsTheNewLevelAndUnlocksThePage()
		{
			gm.LocalEqup = Table<PBEquip>("PBEquip");
			gm.LocalFator = Table<PBFator>("PBFator");
			int id = EquipmentToStrengthen(500);
			GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/StrengtPanel", "StrengtPanel").GetComponent<StrengtPageSetting>();
			EngineHost.Frame();
			Click("StrengtPanel/StrengtBottomPanel/StrengtBottomButs/OneKeyStrengtBut");
			EngineHost.Frame();
			Click("KeyStrongtBox/FramePanel/Frame/Ok");
			Run(() => GameObject.Find("KeyStrongtEffect") != null);
			EngineHost.RunSeconds(3.5f);

			SCActorList actor = Actor(256 + 4);
			Assert.True(actor.equipInfo.equipList[0].stronglv > 1);
			Assert.Equal(actor.equipInfo.equipList[0].stronglv, GetExcelLocalStruct.GetPBEquipListStructByID(id).equiplv);
			Assert.Equal(actor.baseInfo.coin, gm.UserInfo.gold);
			Assert.False(GameObject.Find("StrengtPanel").GetComponent<StrengtClickButEvent>().issendMessage);
		}
	}
}
