using GameData;
using lolprotocol;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The trade market, the time tavern and the star tree, played by their pages' taps against the game server stand-in.</summary>
	[Collection("Engine")]
	public class TradeJobsTests : StandInPlayerTests
	{
		public TradeJobsTests()
		{
			Connect();
		}

		static void Click(string path) { Host.Program.Command("click " + path); }
		static GameObject Page(string prefab) { return GameTool.Tool.LoadPrefab(prefab, GameObject.Find("UI Root/Camera").transform); }
		SCActorList Actor(int flag) { return Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = flag } }).body.actorList; }
		// Gems given by the GM window, and the player's base info (the star tree's tasks too) read as at login.
		void Gems(int num)
		{
			Give(2, num);
			ReadBase();
		}

		// The trade market's page open on the player's trades and the day's free cash; the path of its frame.
		string OpenTradeMarket()
		{
			gm.LocalCargo = Table<PBCargo>("PBCargo");
			gm.LocalBusiness = Table<PBBusiness>("PBBusiness");
			gm.NetworkManager.SendDragSellSystemReq(CS_CMD.CS_REQ_CMD_TRADE_INFO_REQ);
			Run(() => gm.SellInfo.onetrade.Count > 0);
			gm.NetworkManager.SendDragSellSystemReq(CS_CMD.CS_REQ_CMD_TRADE_FREETIME_REQ);
			Run(() => gm.SellInfo.cash > 0);
			Page("Prefabs/SellSystem/SellPagePanel").GetComponent<SellPageControl>().heroPage = new GameObject("HeroPanel(Clone)");
			EngineHost.RunFrames(2);
			return "SellPagePanel(Clone)/FramePanel/Frame/";
		}

		// Trade market: the buy page lists its first tab's goods; one bought there shows on the sell page and sells back by the
		// order's id, at its price, on the server too.
		[Fact]
		public void GoodsBoughtOnTheBuyPageSellBack()
		{
			string frame = OpenTradeMarket();
			Assert.Equal(2, GameObject.Find(frame + "BuyFrame(Clone)/Frame1/BuyScroll View").transform.childCount);
			Click(frame + "BuyFrame(Clone)/Frame1/BuyScroll View/BuyItem(Clone)/Buy2000001");
			EngineHost.Frame();
			Click("SellWindow3(Clone)/FramePanel/Frame/Ok");
			Run(() => gm.SellInfo.onebuytrade.Count > 0);
			Click(frame + "SellBtn");
			EngineHost.RunFrames(2);
			Click(frame + "SellFrame(Clone)/SellScroll View/SellGroup/SellItem(Clone)/Sell");
			Run(() => gm.SellInfo.onebuytrade.Count == 0);

			Assert.Equal(gm.LocalBusiness.BusinessList[0].GiveNum, gm.SellInfo.cash);
			SCTradeInfo trade = Ask(CS_CMD.CS_REQ_CMD_TRADE_INFO_REQ, new CSPackageBody()).body.tradeinfo;
			Assert.Empty(trade.onebuytrade);
			Assert.Equal(gm.SellInfo.cash, trade.cash);
		}

		// Trade market: after two goods are bought and the first sold, a good bought next and sold from the sell page is the one that
		// goes, on the client and on the server.
		[Fact]
		public void AGoodBoughtAfterASaleSellsItself()
		{
			string frame = OpenTradeMarket();
			System.Action<int> buy = id =>
			{
				int count = gm.SellInfo.onebuytrade.Count;
				Click(frame + "BuyBtn");
				EngineHost.RunFrames(2);
				Click(frame + "BuyFrame(Clone)/Frame1/BuyScroll View/BuyItem(Clone)#" + (id - 2000000) + "/Buy" + id);
				EngineHost.Frame();
				Click("SellWindow3(Clone)/FramePanel/Frame/Ok");
				Run(() => gm.SellInfo.onebuytrade.Count > count);
			};
			buy(2000001);
			buy(2000001);
			Click(frame + "SellBtn");
			EngineHost.RunFrames(2);
			Click(frame + "SellFrame(Clone)/SellScroll View/SellGroup/SellItem(Clone)#1/Sell");
			Run(() => gm.SellInfo.onebuytrade.Count == 1);
			buy(2000002);
			Click(frame + "SellBtn");
			EngineHost.RunFrames(2);
			Click(frame + "SellFrame(Clone)/SellScroll View/SellGroup/SellItem(Clone)#2/Sell");
			Run(() => gm.SellInfo.onebuytrade.Count == 1);

			Assert.Equal(2000001, Assert.Single(gm.SellInfo.onebuytrade).itemid);
			Assert.Equal(2000001, Assert.Single(Ask(CS_CMD.CS_REQ_CMD_TRADE_INFO_REQ, new CSPackageBody()).body.tradeinfo.onebuytrade).itemid);
		}

		// Time tavern: the tables its page reads.
		void TavernTables()
		{
			gm.LocalHero = Table<PBHero>("PBHero");
			gm.LocalReward = Table<PBTimeReward>("PBTimeReward");
			gm.LocalPlayFucOpen = Table<PBPlayOpen>("PBPlayOpen");
			gm.LocalFator = Table<PBFator>("PBFator");
			gm.LocalEqup = Table<PBEquip>("PBEquip");
			gm.LocalSkill = Table<PBSkill>("PBSkill");
		}

		// Time tavern: a won stage's offers list as rows; a tap on the good's row shows the good, and claiming it with gems gives it.
		[Fact]
		public void TheTavernsGoodRowIsPickedAndClaimedWithGems()
		{
			foreach (CS_CMD cmd in new[] { CS_CMD.CS_REQ_CMD_HERO_START_COMBAT, CS_CMD.CS_REQ_CMD_HERO_FINISH_COMBAT })
				Ask(cmd, new CSPackageBody { combatReq = new CSCombatReq { bid = 11101, star = 3 } });
			Gems(100);
			TavernTables();
			Page("Prefabs/ShopSystem/ShopPanel").GetComponent<ShopPageControl>().heroPage = new GameObject("HeroPanel");
			EngineHost.Frame();
			Click("ShopPanel(Clone)/FramePanel/Frame/TimeTavernBtn");
			Run(() => GameObject.Find("TimeTavernPanel(Clone)") != null);
			EngineHost.Frame();
			string tavern = "TimeTavernPanel(Clone)/FramePanel/Frame/";
			Assert.Equal(gm.LocalHero.heroList[0].Name, GameObject.Find(tavern + "Frame2/Scroll View/1/HeroName").GetComponent<UILabel>().text);
			Click(tavern + "Frame2/Scroll View/1");
			Assert.Contains("你需要它吗", GameObject.Find(tavern + "Frame1/AwardContent").GetComponent<UILabel>().text);
			PBTimeRewardProperty good = gm.LocalReward.TimeRewardList.Find(t => t.ID == gm.RewardInfo.oneReward[1].reward);
			Click(tavern + "Frame1/GainProp");
			Run(() => gm.UserInfo.diamond < 100);

			Assert.Equal(100 - good.Price, Actor(256).baseInfo.stone);
			Assert.Single(Ask(CS_CMD.CS_REQ_CMD_TAVERN_GET_LIST, new CSPackageBody { tavernOpReq = new CSTavernOpReq() }).body.opTavern.tavernreward);
		}

		// Time tavern: the page open on the offers of a TAVERN_GET_LIST reply, as the shop hands them on; the path of its frame.
		string OpenTavern(params OneTavernReward[] offers)
		{
			TavernTables();
			SCPackage reply = new SCPackage { body = new SCPackageBody { opTavern = new SCOpTavern() } };
			reply.body.opTavern.tavernreward.AddRange(offers);
			CommonFunctionControl.UpDateDragTimeTavernMessage(reply, false);
			Page("Prefabs/TimeTavernSystem/TimeTavernPanel").GetComponent<TimeTavernPageControl>().HeroPage = new GameObject("ShopPanel(Clone)");
			EngineHost.Frame();
			return "TimeTavernPanel(Clone)/FramePanel/Frame/";
		}

		// Time tavern: an offer not on show whose time runs out while the page is open leaves the list.
		[Fact]
		public void AnExpiredOfferNotOnShowLeavesTheTavernsList()
		{
			int hero = Table<PBHero>("PBHero").heroList[0].ID, good = Table<PBTimeReward>("PBTimeReward").TimeRewardList[0].ID;
			string tavern = OpenTavern(new OneTavernReward { itemid = hero, type = 2, reward = good, cdtime = 3600 },
				new OneTavernReward { itemid = hero, type = 1, reward = 120, cdtime = 2 });
			EngineHost.RunSeconds(3);

			Assert.Equal(2, Assert.Single(gm.RewardInfo.oneReward).rewardType);
			Transform rows = GameObject.Find(tavern + "Frame2/Scroll View").transform;
			Assert.Equal(1, rows.childCount);
			Assert.Equal("0", rows.GetChild(0).name);
		}

		// Time tavern: the good picked on the second row stays the offer on show when the first row's offer runs out before it.
		[Fact]
		public void AnOfferOnShowStaysPickedWhenAnEarlierOneExpires()
		{
			int hero = Table<PBHero>("PBHero").heroList[0].ID, good = Table<PBTimeReward>("PBTimeReward").TimeRewardList[0].ID;
			string tavern = OpenTavern(new OneTavernReward { itemid = hero, type = 1, reward = 120, cdtime = 2 },
				new OneTavernReward { itemid = hero, type = 2, reward = good, cdtime = 3600 });
			Click(tavern + "Frame2/Scroll View/1");
			EngineHost.RunSeconds(3);

			Assert.Equal(2, Assert.Single(gm.RewardInfo.oneReward).rewardType);
			Assert.Equal(0, GameObject.Find("TimeTavernPanel(Clone)").GetComponent<TimeTavernPageControl>().rewardIndex);
		}

		// Star tree: the rune land opens the star tree page, which a lookup under the land's placeholder doesn't make; a direct finish
		// of the first task pays its gems and adds the task's exp to the tree.
		[Fact]
		public void TheStarTreePageOpensAndATaskAddsItsExp()
		{
			gm.LocalStarTree = Table<PBStarTree>("PBStarTree");
			gm.LocalVip = Table<PBVip>("PBVip");
			Gems(100);
			Page("Prefabs/RuneLandSystem/RuneLandPanel").GetComponent<RuneLandPageControl>().HeroPage = new GameObject("HeroPanel(Clone)");
			EngineHost.RunFrames(2);
			string sky = "RuneLandPanel(Clone)/FramePanel/SkyPanel/";
			Assert.Single(GameObject.Find("RuneLandPanel(Clone)/FramePanel/SkyPanel").GetComponents<SkyPageSeting>());
			Click(sky + "NeedShow/DirectFinishBtn");
			EngineHost.Frame();
			Click("CostGemText/FramePanel/Frame/Ok");
			Run(() => gm.StarTreeStruct.currentExp > 0);

			Assert.Equal("50/100", GameObject.Find(sky + "NumShow/Progress Bar/value").GetComponent<UILabel>().text);
			StarTreeInfo tree = Actor(256).baseInfo.startree;
			Assert.Equal(new[] { 50, 2, 80 }, new[] { tree.treeexp, tree.questid, Actor(256).baseInfo.stone });
		}
	}
}
