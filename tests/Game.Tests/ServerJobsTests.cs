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

		void Give(int itemid, int num)
		{
			Ask(CS_CMD.CS_REQ_CMD_GM_CMD_REQ, new CSPackageBody { gmcmd = new CSGMCMD { itemid = itemid, num = num } });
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
	}
}
