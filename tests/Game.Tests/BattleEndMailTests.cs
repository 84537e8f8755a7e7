using BattleSystem;
using lolprotocol;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>A raid's end (BattleEndCallBack) and the mail page, against the game server stand-in.</summary>
	[Collection("Engine")]
	public class BattleEndMailTests : StandInPlayerTests
	{
		public BattleEndMailTests()
		{
			Connect();
		}

		// The battle's end as the battle calls it when its last wave falls.
		static void End(bool isWin)
		{
			GameObject battle = new GameObject("Battle");
			battle.SetActive(false);
			BattleEndCallBack end = new GameObject("BattleEnd").AddComponent<BattleEndCallBack>();
			end.InitObject(battle.AddComponent<BattleSystem.Battle>());
			BattleManager.BattleType = BattleType.type6;
			end.BattleEnd(isWin);
		}

		int ServerCount(int itemid)
		{
			SCActorList actor = Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 16 } }).body.actorList;
			return (actor.itemInfo.itemList.Find(i => i.id == itemid) ?? new OneItem()).num;
		}

		// Rune land: a fought raid won against another player's mine puts the stones that the server gave in the bag.
		[Fact]
		public void AWonRuneLandRaidPutsTheServersStonesInTheBag()
		{
			gm.uid_PlunderMine = int.Parse(server.Command("player miner b").Split(' ')[3]);
			gm.mineId_PlunderMine = 1;
			gm.propId_mine = 1400016;
			gm.propNum_mine = 2;
			gm.myBattleSourcePage = GameManager.BattleSourcePage.RuneLandPage;
			End(true);
			Run(() => gm.PropInfo.PropList.Exists(p => p.ID == 1400016));

			Assert.Equal(ServerCount(1400016), gm.PropInfo.PropList.Find(p => p.ID == 1400016).Number);
			Assert.Equal(2, ServerCount(1400016));
		}

		// Chip raid: a won raid goes back to the UI scene without the stage's pay; the chip page shows the chip when the
		// server's finish reply gave it, the rob page the points otherwise.
		[Fact]
		public void AWonChipRaidShowsWhatTheServerGaveAndNoStagePay()
		{
			ChipRobHelper.chipRobBatStruct = new ChipRobHelper.ChipRobBattleStruct { chipID = 1511004, chipFlag = 2 };
			gm.myBattleSourcePage = GameManager.BattleSourcePage.ChipRobPage;
			End(true);
			Run(() => Application.loadedLevelName == JalbeRex.UI.SceneName.UI);

			Assert.Null(GameObject.Find("SettlementWinPanel(Clone)"));
			Assert.Equal(0, gm.UserInfo.gold);
			Assert.NotNull(GameObject.Find(ServerCount(1511004) == 1 ? "ChipCombinePanel(Clone)" : "ChipRobPanel(Clone)"));
		}

		// The mail page open, then two mails that reach it (the first shown).
		void TwoMailsOnThePage()
		{
			GameObject page = GameTool.Tool.LoadPrefab("Prefabs/MailPage/MailPanel", GameObject.Find("UI Root/Camera").transform);
			page.GetComponent<MailSystem.MailUIControl>().mainObject = new GameObject("HeroPanel");
			Run(() => false);
			server.Command("mail " + gm.UserInfo.uid + " 1 500 金币礼物");
			server.Command("mail " + gm.UserInfo.uid + " 2 50 钻石礼物");
			Run(() => gm.MailList.mail.Count == 2);
			Run(() => false);
		}

		// Mail: a collected attachment stays collected when deleting another mail rebuilds the list; no second collect is offered.
		[Fact]
		public void ACollectedMailStaysCollectedWhenTheListIsRebuilt()
		{
			string content = "MailPanel(Clone)/FramePanel/Frame/Content/";
			TwoMailsOnThePage();
			string collected = GameObject.Find(content + "Title").GetComponent<UILabel>().text;
			UICamera.Notify(GameObject.Find(content + "GetBtn"), "OnClick", null);
			Run(() => gm.UserInfo.gold + gm.UserInfo.diamond > 0);
			UICamera.Notify(GameObject.Find("MailPanel(Clone)/FramePanel/Frame/Scroll View/Grid/MailItem1"), "OnClick", null);
			UICamera.Notify(GameObject.Find(content + "DelBtn"), "OnClick", null);
			Run(() => false);

			Assert.Equal(collected, GameObject.Find(content + "Title").GetComponent<UILabel>().text);
			Assert.Null(GameObject.Find(content + "GetBtn"));
		}

		// Mail: a read mail stays read when deleting another mail rebuilds the list; it is not read (counted) twice.
		[Fact]
		public void AReadMailStaysReadWhenTheListIsRebuilt()
		{
			TwoMailsOnThePage();
			UICamera.Notify(GameObject.Find("MailPanel(Clone)/FramePanel/Frame/Scroll View/Grid/MailItem1"), "OnClick", null);
			UICamera.Notify(GameObject.Find("MailPanel(Clone)/FramePanel/Frame/Content/DelBtn"), "OnClick", null);
			Run(() => false);

			Assert.NotNull(GameObject.Find("MailPanel(Clone)/FramePanel/Frame/Scroll View/Grid/MailItem0/Read"));
			Assert.Equal(0, MailSystem.MailPageHelper.NewMailNum);
		}
	}
}
