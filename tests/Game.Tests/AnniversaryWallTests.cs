using GameData;
using lolprotocol;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The anniversary wall, played from the hub against the game server stand-in.</summary>
	[Collection("Engine")]
	public class AnniversaryWallTests : StandInPlayerTests
	{
		public AnniversaryWallTests()
		{
			gm.LocalAchieve = Table<PBAchievement>("PBAchievement");
			Connect();
		}

		// Anniversary wall: the hub keeps the wall's rows from ID 500, so a claimed lasting achievement (the first
		// strengthen) puts its player on the wall, whose list reply the hub takes, and the wall page shows its card.
		[Fact]
		public void AClaimedAchievementReachesTheAnniversaryWall()
		{
			Give(1111001, 1);
			Give(1, 150);
			int equip = Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 4 } }).body.actorList.equipInfo.equipList[0].id;
			Ask(CS_CMD.CS_REQ_CMD_EQUIP_STRONG, new CSPackageBody { equipOpReq = new CSEquipOpReq { id = equip } });
			int first = gm.LocalAchieve.AchievementList.Find(a => a.Need == "7|0|1").ID;
			Assert.Equal(0, Ask(CS_CMD.CS_REQ_CMD_QUEST_REWARD_REQ, new CSPackageBody { questOpReq = new CSQuestOpReq { id = first } }).head.errno);
			HeroPageControl hub = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<HeroPageControl>();
			Run(() => false);
			hub.ReceiveMessageSuccess(NET_MSG_NAME.ACHIEVEWALL_LIST, Ask(CS_CMD.CS_REQ_CMD_QUEST_ANNIVERSARY_LIST_REQ, new CSPackageBody()));
			Run(() => false);

			Assert.Contains(gm.AchieveWall.achieveWall, w => w.questid == first && w.name == "玩家" + gm.UserInfo.uid);
			Assert.Equal("初试锋芒", GameObject.Find("AchieveWall/FramePanel/Frame/Scroll View/0/0/itemname").GetComponent<UILabel>().text);
		}
	}
}
