using System;
using GameData;
using lolprotocol;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Shop and sign-in jobs: the page's request to the game server stand-in, its reply through NetworkHandle, the page's update.</summary>
	[Collection("Engine")]
	public class ShopJobsTests : StandInPlayerTests
	{
		// The player's state read as at login, and the client connected to it.
		public ShopJobsTests()
		{
			gm.LocalRecord = Table<PBRecord>("PBRecord");
			gm.LocalLv = Table<PBLv>("PBLv");
			gm.LocalNovice = Table<PBNovice>("PBNovice");
			Give(2, 100);
			PBUser user = gm.UserInfo;
			GameTool.Tool.updateUserBaseInfo(Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = user.uid, flag = 256 } }), ref user);
			Connect();
			int frames = 0;
			Run(() => ++frames > 20);
		}

		SCActorList Actor()
		{
			return Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 256 + 16 } }).body.actorList;
		}

		static void Click(string path)
		{
			UICamera.Notify(GameObject.Find(path), "OnClick", null);
			EngineHost.Frame();
		}

		// Shop: Buy then Ok on the quantity dialog sends SHOP_BUY; the reply takes the table's price on both sides and the goods show one of today's five bought.
		[Fact]
		public void BuyingInTheShopPaysTheTablePrice()
		{
			GameTool.Tool.LoadPrefab("Prefabs/ShopSystem/ShopPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<ShopPageControl>().heroPage = new GameObject("HeroPanel(Clone)");
			EngineHost.Frame();
			Click("ShopPanel(Clone)/FramePanel/Frame/Scroll View(Clone)/ShopGroup/Goods1/Buy");
			EngineHost.Frame();
			Click("BuyShopGoodsPanel(Clone)/FramePanel/Frame/Ok");
			Run(() => gm.UserInfo.diamond != 100);

			Assert.Equal(80, gm.UserInfo.diamond);
			Assert.Equal("每日限购1/5次", GameObject.Find("ShopGroup/Goods1/Describe").GetComponent<UILabel>().text);
			SCActorList actor = Actor();
			Assert.Equal(80, actor.baseInfo.stone);
			Assert.Equal(1, actor.itemInfo.itemList.Find(i => i.id == 1400001).num);
			Assert.Equal(1, actor.baseInfo.shopbuyinfo.oneinfo[0].num);
		}

		// Shop: a purchase the server refuses (the gems were spent elsewhere) changes nothing on the client and shows the error.
		[Fact]
		public void ARefusedPurchaseChangesNothing()
		{
			Ask(CS_CMD.CS_REQ_CMD_SHOP_BUY, new CSPackageBody { shopbuyReq = new CSShopBuyReq { id = 2, num = 2 } });
			GameTool.Tool.LoadPrefab("Prefabs/ShopSystem/ShopPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<ShopPageControl>().heroPage = new GameObject("HeroPanel(Clone)");
			EngineHost.Frame();
			Click("ShopPanel(Clone)/FramePanel/Frame/Scroll View(Clone)/ShopGroup/Goods1/Buy");
			EngineHost.Frame();
			Click("BuyShopGoodsPanel(Clone)/FramePanel/Frame/Ok");
			Run(() => GameObject.Find("ErrorPrompt(Clone)") != null);

			Assert.NotNull(GameObject.Find("ErrorPrompt(Clone)"));
			Assert.Equal(100, gm.UserInfo.diamond);
			Assert.Empty(gm.UserInfo.shopBuyInfo.oneGoods);
		}

		// Sign-in: SIGN_IN_RECORD answers the slot drawn; the page marks the day signed with the first streak bonus, and the client's bag matches the server's.
		[Fact]
		public void SigningInGivesTheDrawnSlotAndTheStreakBonus()
		{
			GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/SignIn/signinPagePanel", "signinPagePanel").GetComponent<signInControl>();
			EngineHost.Frame();
			Click("signinPagePanel/FramePanel/SignInPanel/SignBtn");
			Run(() => gm.SignInStruct.isSignIn == 1);

			Assert.Equal(1, gm.SignInStruct.NowsignNum);
			Assert.Equal(1, gm.SignInStruct.FirstSignNum);
			SCActorList actor = Actor();
			Assert.Equal(1, actor.baseInfo.signininfo.nowsignnum);
			int client = 0, server = 0;
			gm.PropInfo.PropList.ForEach(p => client += p.Number);
			// the new player's newbie gift aside, which this client never asked for
			actor.itemInfo.itemList.FindAll(i => i.id != 1400078).ForEach(i => server += i.num);
			Assert.Equal(server, client);
		}
	}
}
