using System;
using GameData;
using lolprotocol;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The game server stand-in's answers that the jobs read: a request sent by the client's code, its reply through NetworkHandle, the state on both sides.</summary>
	[Collection("Engine")]
	public class ServerJobsTests : StandInPlayerTests
	{
		public ServerJobsTests()
		{
			gm.LocalEqup = Table<PBEquip>("PBEquip");
			gm.LocalFator = Table<PBFator>("PBFator");
			gm.LocalHero = Table<PBHero>("PBHero");
			Connect();
		}

		SCActorList Actor()
		{
			return Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 256 + 16 + 4 + 1 } }).body.actorList;
		}

		// Stage: a won fight pays the stage table's coins and exp (doubled on the first three stars, ten stamina a level gained),
		// and its drop (one of Drop1/Drop2) reaches the client's bag; a start with less stamina than the stage costs is refused.
		[Fact]
		public void AWonStagePaysItsTableAndDrops()
		{
			gm.NetworkManager.SendStartOrEndOrWipeOutBattleReq(CS_CMD.CS_REQ_CMD_HERO_START_COMBAT, 11101, 0, 0);
			gm.NetworkManager.SendStartOrEndOrWipeOutBattleReq(CS_CMD.CS_REQ_CMD_HERO_FINISH_COMBAT, 11101, 0, 3);
			Run(() => gm.EquipInfoList.EquipInfoList.Count + gm.PropInfo.PropList.Count > 0);
			gm.NetworkManager.SendStartOrEndOrWipeOutBattleReq(CS_CMD.CS_REQ_CMD_HERO_FINISH_COMBAT, 11101, 0, 3);
			Run(() => gm.EquipInfoList.EquipInfoList.Count + gm.PropInfo.PropList.Count > 1);

			SCActorList actor = Actor();
			Assert.Equal(200 * 2 + 200, actor.baseInfo.coin);
			Assert.Equal(60 * 2 + 60, actor.baseInfo.exp);
			Assert.Equal(32 - 6 + 10, actor.baseInfo.hp);
			Assert.True(actor.heroInfo.heroList[0].lv > 1);
			Assert.Equal(2, actor.equipInfo.equipList.Count + (actor.itemInfo.itemList.Find(i => i.id == 1400001) ?? new OneItem()).num);
			Assert.Equal(2, gm.EquipInfoList.EquipInfoList.Count + (gm.PropInfo.PropList.Find(p => p.ID == 1400001) ?? new PBUserPropList()).Number);
			for (int i = 0; i < 6; i++)
				Ask(CS_CMD.CS_REQ_CMD_HERO_START_COMBAT, new CSPackageBody { combatReq = new CSCombatReq { bid = 11102 + i / 3 } });
			Assert.Equal((int)ERRNO.EMRI_LACK_LIFE, Ask(CS_CMD.CS_REQ_CMD_HERO_START_COMBAT, new CSPackageBody { combatReq = new CSCombatReq { bid = 11103 } }).head.errno);
		}

		// Mail: the operator's line puts a mail with an attachment (honour, which the item table names) in the player's box and pushes it; the pushed client
		// asks for the list, the mail page shows it, and taking the attachment pays it on both sides, once.
		[Fact]
		public void AnOperatorsMailIsPushedListedAndTakenOnce()
		{
			GameObject page = GameTool.Tool.LoadPrefab("Prefabs/MailPage/MailPanel", GameObject.Find("UI Root/Camera").transform);
			page.GetComponent<MailSystem.MailUIControl>().mainObject = new GameObject("HeroPanel");
			Run(() => false);
			Assert.StartsWith("mail 1 to", server.Command("mail " + gm.UserInfo.uid + " 8 50 开服礼包"));
			Run(() => GameObject.Find("MailPanel(Clone)/FramePanel/Frame/Content/Title").GetComponent<UILabel>().text == "开服礼包");
			UICamera.Notify(GameObject.Find("MailPanel(Clone)/FramePanel/Frame/Content/GetBtn"), "OnClick", null);
			Run(() => gm.UserInfo.honor == 50);

			Assert.Equal(50, gm.UserInfo.honor);
			Assert.Equal(50, Actor().baseInfo.sportbase.honor);
			Assert.Equal((int)ERRNO.EMRI_ITEM_NO_FIND_ERROR, Ask(CS_CMD.CS_REQ_CMD_MAIL_COLLECT_REQ, new CSPackageBody { mailOpReq = new CSMailOpReq { id = 1 } }).head.errno);
			Assert.StartsWith("usage", server.Command("mail 99999 2 50 x"));
		}

		// Rank: the power rank lists the server's players by the power their clients sent (COMBAT_SYNC), with names; the
		// reply reaches the open rank page, which shows the player's own place.
		[Fact]
		public void ThePowerRankListsTheServersPlayers()
		{
			int other = server.Players.Answer(new CSPackage { head = new CSPackageHead { cmd = CS_CMD.CS_REQ_CMD_REGISTE }, body = new CSPackageBody { userRegisterReq = new CSUserRegisterReq { user = "o", key = "p" } } }).head.uid;
			server.Players.Answer(new CSPackage { head = new CSPackageHead { cmd = CS_CMD.CS_REQ_CMD_COMBAT_SYNC_REQ, uid = other }, body = new CSPackageBody { combatsync = new CSCombatSync { num = 900 } } });
			gm.NetworkManager.SendUpdateBattlePowerReq(500);
			GameObject page = GameTool.Tool.LoadPrefab("Prefabs/RankSystem/RankPanel", GameObject.Find("UI Root/Camera").transform);
			page.GetComponent<RankPageControl>().WallPage = new GameObject("HeroPanel");
			Run(() => false);
			gm.NetworkManager.SendRankListReq(2);
			Run(() => CommonFunctionControl.rankList_power.oneRank.Count == 2);

			Assert.Equal(new[] { other, gm.UserInfo.uid }, CommonFunctionControl.rankList_power.oneRank.ConvertAll(r => r.Uid));
			Assert.Equal(new[] { 900, 500 }, CommonFunctionControl.rankList_power.oneRank.ConvertAll(r => r.Val));
			Assert.Equal("玩家" + other, CommonFunctionControl.rankList_power.oneRank[0].Name);
			Assert.Equal("2", GameObject.Find("RankPanel(Clone)/FramePanel/Frame/MyRank").GetComponent<UILabel>().text);
		}

		int Register(string user)
		{
			return server.Players.Answer(new CSPackage { head = new CSPackageHead { cmd = CS_CMD.CS_REQ_CMD_REGISTE }, body = new CSPackageBody { userRegisterReq = new CSUserRegisterReq { user = user, key = "p" } } }).head.uid;
		}

		// Arena: a won fight pays honour (the section) and WinExp sports exp, which ranks the player above the opponent;
		// the arena page's opponents then list him first and the opponent's card with his lead hero and power; ten starts a day.
		[Fact]
		public void AnArenaWinPaysAndRanksThePlayerAboveTheOpponent()
		{
			int other = Register("o");
			gm.LocalSport = Table<PBSport>("PBSport");
			gm.LocalSportGift = Table<PBSportGift>("PBSportGift");
			Ask(CS_CMD.CS_REQ_CMD_SPORT_START_COMBAT_REQ, new CSPackageBody { sportbattleReq = new CSSportBattleReq { fuid = other } });
			gm.NetworkManager.SendStartOrEndArenaBattleReq(CS_CMD.CS_REQ_CMD_SPORT_FINISH_COMBAT_REQ, other, 1);
			Run(() => Actor().baseInfo.sportbase.sportexp > 0);
			GameObject arena = GameTool.Tool.LoadPrefab("Prefabs/ArenaSystem/ArenaPagePanel", GameObject.Find("UI Root/Camera").transform);
			arena.GetComponent<ArenaPageMessageControl>().HeroPage = new GameObject("HeroPanel");
			EngineHost.Frame();
			arena.GetComponent<ArenaPageMessageControl>().SendChangeArenaEnemy();
			Run(() => gm.ArenaInfo.oneEnemy.Count == 2);

			SportBase sport = Actor().baseInfo.sportbase;
			Assert.Equal(1, sport.honor);
			Assert.Equal(20, sport.sportexp);
			Assert.Equal(new[] { gm.UserInfo.uid, other }, gm.ArenaInfo.oneEnemy.ConvertAll(e => e.uid));
			Assert.Equal(new[] { 1, 2 }, gm.ArenaInfo.oneEnemy.ConvertAll(e => e.rank));
			Assert.Equal(1000001, gm.ArenaInfo.oneEnemy[1].heroId);
			Assert.True(gm.ArenaInfo.oneEnemy[1].battlePower > 0);
			for (int i = 1; i < 10; i++)
				Ask(CS_CMD.CS_REQ_CMD_SPORT_START_COMBAT_REQ, new CSPackageBody { sportbattleReq = new CSSportBattleReq { fuid = other } });
			Assert.Equal((int)ERRNO.EMRI_SPORT_BATTLE_TIMES_NOT_ENOUGH, Ask(CS_CMD.CS_REQ_CMD_SPORT_START_COMBAT_REQ, new CSPackageBody { sportbattleReq = new CSSportBattleReq { fuid = other } }).head.errno);
		}

		// Achievements: a summon at the altar pushes the progress of the achievements of that kind, which makes the
		// client's row claimable; the claim pays the table's reward once and writes the player on the anniversary wall.
		[Fact]
		public void AchievementProgressIsPushedAndItsRewardPaidOnce()
		{
			gm.LocalAchieve = Table<PBAchievement>("PBAchievement");
			DoinjPageHelp.GetAchieveList(Ask(CS_CMD.CS_REQ_CMD_QUEST_ACHIEVEMENT_LIST_REQ, new CSPackageBody()));
			Ask(CS_CMD.CS_REQ_CMD_HERO_ALTAR_GET_FREE_HERO, new CSPackageBody { altarReq = new CSAltarReq { id = 3 } });
			gm.NetworkManager.SendAchieveOp(CS_CMD.CS_REQ_CMD_QUEST_REWARD_REQ, 1, CS_MSGID.CS_REQ_MSGID_SG);
			oneAchieveStruct summon = gm.AchieveList.achievelist.Find(g => g.achieve[0].id == 1).achieve[0];
			Run(() => summon.canGet == 1);

			Assert.Equal(1, summon.val);
			Assert.Equal(20, Actor().baseInfo.stone);
			Assert.Equal((int)ERRNO.EMRI_QUEST_GET_REWARD_FINISH, Ask(CS_CMD.CS_REQ_CMD_QUEST_REWARD_REQ, new CSPackageBody { questOpReq = new CSQuestOpReq { id = 1 } }).head.errno);
			Assert.Equal((int)ERRNO.EMRI_QUEST_START_NO_FINISH, Ask(CS_CMD.CS_REQ_CMD_QUEST_REWARD_REQ, new CSPackageBody { questOpReq = new CSQuestOpReq { id = 2 } }).head.errno);
			OneAnniversary wall = Ask(CS_CMD.CS_REQ_CMD_QUEST_ANNIVERSARY_LIST_REQ, new CSPackageBody()).body.anniversaryList.oneinfo[0];
			Assert.Equal(new object[] { 1, "玩家" + gm.UserInfo.uid }, new object[] { wall.questid, wall.name });
		}

		// Trade market: the market lists the cargo table's goods with prices; the free cash, due when the market opens, reaches
		// the client's cash and the server's, once an hour; goods bought for cash sell back at the price.
		[Fact]
		public void TheFreeCashBuysGoodsThatSellBack()
		{
			gm.LocalCargo = Table<PBCargo>("PBCargo");
			gm.LocalBusiness = Table<PBBusiness>("PBBusiness");
			int give = gm.LocalBusiness.BusinessList[0].GiveNum;
			gm.NetworkManager.SendDragSellSystemReq(CS_CMD.CS_REQ_CMD_TRADE_INFO_REQ);
			Run(() => gm.SellInfo.onetrade.Count > 0);
			gm.NetworkManager.SendDragSellSystemReq(CS_CMD.CS_REQ_CMD_TRADE_FREETIME_REQ);
			Run(() => gm.SellInfo.cash == give);

			Assert.Equal(gm.LocalCargo.CargoList.ConvertAll(c => c.ID), gm.SellInfo.onetrade.ConvertAll(t => t.itemid));
			Assert.Equal(give, gm.SellInfo.cash);
			Assert.Equal((int)ERRNO.EMRI_TRADE_FREE_CASH_NUM_LIMIT, Ask(CS_CMD.CS_REQ_CMD_TRADE_FREETIME_REQ, new CSPackageBody()).head.errno);
			GameData.OneTrade goods = gm.SellInfo.onetrade[0];
			Assert.Equal(0, Ask(CS_CMD.CS_REQ_CMD_TRADE_BUY_REQ, new CSPackageBody { tradeitem = new CSTradeItem { id = goods.itemid, num = 1 } }).head.errno);
			Assert.Equal((int)ERRNO.EMRI_TRADE_CASH_NO_ENOUGH, Ask(CS_CMD.CS_REQ_CMD_TRADE_BUY_REQ, new CSPackageBody { tradeitem = new CSTradeItem { id = goods.itemid, num = give + 1 } }).head.errno);
			Assert.Equal(0, Ask(CS_CMD.CS_REQ_CMD_TRADE_SELL_REQ, new CSPackageBody { tradeitem = new CSTradeItem { id = 1, num = 1 } }).head.errno);
			Assert.Equal(give, Ask(CS_CMD.CS_REQ_CMD_TRADE_INFO_REQ, new CSPackageBody()).body.tradeinfo.cash);
		}

		// Equipment: the strengthen page's button sends EQUIP_STRONG, which charges the table's cost for one level on the
		// server and raises the level the page shows; a forge takes a forge stone, and without one it is refused.
		[Fact]
		public void StrengthenChargesItsCostAndForgeTakesAStone()
		{
			int id = EquipmentToStrengthen(150);
			Host.Scenes.Register();
			StrengtPageSetting page = GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/StrengtPanel", "StrengtPanel").GetComponent<StrengtPageSetting>();
			Run(() => false);
			UICamera.Notify(page.strentFunButPath, "OnClick", null);
			Run(() => GetExcelLocalStruct.GetPBEquipListStructByID(id).equiplv == 1);

			Assert.Equal(1, GetExcelLocalStruct.GetPBEquipListStructByID(id).equiplv);
			Assert.Equal(150 - 50, Actor().baseInfo.coin);
			Assert.Equal(1, Actor().equipInfo.equipList[0].stronglv);
			CSPackageBody forge = new CSPackageBody { equipOpReq = new CSEquipOpReq { id = id, itemid = 1111001 } };
			Assert.Equal((int)ERRNO.EMRI_ITEM_NO_FIND_ERROR, Ask(CS_CMD.CS_REQ_CMD_EQUIP_FORGE, forge).head.errno);
			Give(1400015, 1);
			Assert.Equal(0, Ask(CS_CMD.CS_REQ_CMD_EQUIP_FORGE, forge).head.errno);
			Assert.DoesNotContain(Actor().itemInfo.itemList, i => i.id == 1400015);
		}
	}
}
