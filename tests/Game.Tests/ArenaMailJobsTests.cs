using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using lolprotocol;
using UnityEngine;
using UnityNetwork;
using Xunit;

namespace Game.Tests
{
	/// <summary>Arena, mail: a page's request goes out, the game server stand-in (or the test) answers, NetworkHandle brings the reply to the page.</summary>
	[Collection("Engine")]
	public class ArenaMailJobsTests : IDisposable
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		GameServer.Players players = new GameServer.Players();
		GameManager gm;
		// The test's own answer to a command, else the stand-in's.
		Func<CSPackage, SCPackage> answer;

		public ArenaMailJobsTests()
		{
			EngineHost.Reset();
			new GameObject("Camera").transform.parent = new GameObject("UI Root").transform;
			new GameObject("ChannelManager").AddComponent<ChannelManager>();
			gm = new GameObject("GameManager").AddComponent<GameManager>();
			gm._gameMode = GameMode.TestDataMode;
			EngineHost.Frame();
			CSPackage register = new CSPackage { head = new CSPackageHead { cmd = CS_CMD.CS_REQ_CMD_REGISTE }, body = new CSPackageBody { userRegisterReq = new CSUserRegisterReq { user = "c", key = "d" } } };
			gm.UserInfo.uid = players.Answer(register).head.uid;
			gm.LocalSportLv = StandInPlayerTests.Table<GameData.PBSportLv>("PBSportLv");
			gm.LocalItem = StandInPlayerTests.Table<GameData.PBItem>("PBItem");
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
			Host.Scenes.SetServer("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
			gm.NetworkHandle = gm.gameObject.AddComponent<NetworkHandle>();
			EngineHost.Frame();
		}

		public void Dispose()
		{
			gm.NetworkManager.disconnectNetwork();
			listener.Stop();
			EngineHost.Reset();
		}

		void Serve()
		{
			using (Socket s = listener.AcceptSocket())
			using (NetworkStream stream = new NetworkStream(s))
			{
				byte[] head = new byte[2];
				while (stream.Read(head, 0, 2) == 2)
				{
					byte[] body = new byte[((head[0] << 8) | head[1]) - NetPacket.headLength];
					for (int got = 0; got < body.Length; ) got += stream.Read(body, got, body.Length - got);
					CSPackage request = NetPacket.Deserialize<CSPackage>(body);
					SCPackage reply = (answer == null ? null : answer(request)) ?? players.Answer(request);
					NetPacket packet = new NetPacket();
					packet.buildProtoPacket<SCPackage>(reply);
					stream.Write(packet.bytes, 0, packet.bytes.Length);
				}
			}
		}

		static void Run(Func<bool> done)
		{
			for (int i = 0; i < 300 && !done(); i++)
			{
				Thread.Sleep(5);
				EngineHost.Frame();
			}
		}

		// Arena: the arena page, left by its rank button for the rank page, which has run its first frame.
		GameObject OpenArenaRank()
		{
			GameObject arena = GameTool.Tool.LoadPrefab("Prefabs/ArenaSystem/ArenaPagePanel", GameObject.Find("UI Root/Camera").transform);
			arena.GetComponent<ArenaPageMessageControl>().HeroPage = new GameObject("HeroPanel");
			EngineHost.Frame();
			UICamera.Notify(GameObject.Find("ArenaPagePanel(Clone)/FramePanel/Rank"), "OnClick", null);
			Run(() => GameObject.Find("ArenaRankPanel(Clone)") != null);
			EngineHost.Frame();
			return arena;
		}

		// Arena: the rank page's challenge button of that player (in the last rank list made).
		static GameObject Operate(int uid)
		{
			int row = CommonFunctionControl.myArenaRankList.oneEnemy.FindLastIndex(e => e.uid == uid);
			GameObject operate = null;
			foreach (Transform rank in GameObject.Find("ArenaRankPanel(Clone)/FramePanel/Frame2/Scroll View").transform)
				if (rank.FindChild("Operate" + row) != null) operate = rank.FindChild("Operate" + row).gameObject;
			return operate;
		}

		// Arena: the rank button asks for the rank list; the stand-in puts the player first, and the rank page shows him as "my rank".
		[Fact]
		public void ArenaRankShowsThePlayerFirst()
		{
			GameObject arena = OpenArenaRank();

			Assert.Equal(gm.UserInfo.uid, CommonFunctionControl.myArenaRankList.oneEnemy[0].uid);
			Assert.False(arena.activeSelf);
			Run(() => GameObject.Find("ArenaRankPanel(Clone)/FramePanel/Frame2/MyMessage/Rank").GetComponent<UILabel>().text == "1");
			Assert.Equal("1", GameObject.Find("ArenaRankPanel(Clone)/FramePanel/Frame2/MyMessage/Rank").GetComponent<UILabel>().text);
		}

		// Arena: a server-wide rank reply with no body leaves the list empty; the page takes it and ends its loading.
		[Fact]
		public void ArenaAllRankReplyWithNoBodyEndsTheLoading()
		{
			bool asked = false;
			answer = request =>
			{
				if (request.head.cmd != CS_CMD.CS_REQ_CMD_SPORT_GET_RANK_REQ || request.body.sportOpReq.type != 0) return null;
				asked = true;
				return new SCPackage { head = new SCPackageHead { cmd = request.head.cmd, seq = request.head.seq } };
			};
			OpenArenaRank();

			UICamera.Notify(GameObject.Find("ArenaRankPanel(Clone)/FramePanel/Frame2/AllRank"), "OnClick", null);
			Run(() => asked && gm.NetworkHandle._gameBehaviour == null);

			Assert.Empty(gm.ArenaRankInfo.oneEnemy);
			Assert.Null(gm.NetworkHandle._gameBehaviour);
			Assert.False(gm.LoadingComponent.ActiveAnimation);
		}

		// Arena: after the opponent's lineup failed to come, or came without a lineup, a second press on him asks for it again.
		[Fact]
		public void ArenaRankOpponentIsAskedAgainAfterNoLineupCame()
		{
			CSPackage register = new CSPackage { head = new CSPackageHead { cmd = CS_CMD.CS_REQ_CMD_REGISTE }, body = new CSPackageBody { userRegisterReq = new CSUserRegisterReq { user = "e", key = "f" } } };
			int rival = players.Answer(register).head.uid;
			int asks = 0;
			answer = request =>
			{
				if (request.head.cmd != CS_CMD.CS_REQ_CMD_ACTORLIST || request.body.actorListReq.fuin != rival) return null;
				asks++;
				return new SCPackage { head = new SCPackageHead { cmd = request.head.cmd, seq = request.head.seq, errno = asks == 1 ? 94 : 0 }, body = new SCPackageBody() };
			};
			OpenArenaRank();
			GameObject operate = Operate(rival);

			for (int press = 1; press <= 3; press++)
			{
				UICamera.Notify(operate, "OnClick", null);
				Run(() => asks == press && gm.NetworkHandle._gameBehaviour == null);
			}

			Assert.Equal(3, asks);
			Assert.Null(GameObject.Find("ArenaBattlePagePanel(Clone)"));
		}

		// Arena: a second opponent's lineup replaces the first one's heroes, so the battle finds his hero, not the first opponent's of the same kind.
		[Fact]
		public void ArenaRankSecondLineupHoldsOnlyThatOpponentsHeroes()
		{
			gm.LocalHero = StandInPlayerTests.Table<GameData.PBHero>("PBHero");
			gm.LocalEqup = StandInPlayerTests.Table<GameData.PBEquip>("PBEquip");
			gm.LocalLuck = StandInPlayerTests.Table<GameData.PBLuck>("PBLuck");
			gm.LocalCoreEquip = StandInPlayerTests.Table<GameData.PBCoreEquip>("PBCoreEquip");
			gm.LocalSkill = StandInPlayerTests.Table<GameData.PBSkill>("PBSkill");
			gm.LocalBelongSkill = StandInPlayerTests.Table<GameData.PBBelongSkill>("PBBelongSkill");
			gm.LocalSign = StandInPlayerTests.Table<GameData.PBSign>("PBSign");
			gm.LocalStars = StandInPlayerTests.Table<GameData.PBUpStars>("PBUpStars");
			gm.LocalFator = StandInPlayerTests.Table<GameData.PBFator>("PBFator");
			int[] rivals = new int[2];
			for (int i = 0; i < 2; i++)
				rivals[i] = players.Answer(new CSPackage { head = new CSPackageHead { cmd = CS_CMD.CS_REQ_CMD_REGISTE }, body = new CSPackageBody { userRegisterReq = new CSUserRegisterReq { user = "r" + i, key = "k" } } }).head.uid;
			OpenArenaRank();

			foreach (int rival in rivals)
			{
				UICamera.Notify(Operate(rival), "OnClick", null);
				Run(() => GameObject.Find("ArenaBattlePagePanel(Clone)") != null);
				UICamera.Notify(GameObject.Find("ArenaBattlePagePanel(Clone)/FramePanel/Frame/Return"), "OnClick", null);
				Run(() => GameObject.Find("ArenaBattlePagePanel(Clone)") == null);
			}

			int itemid = CommonFunctionControl.heroEnemyList.HeroListInfo[0].itemid;
			Assert.Equal(CommonFunctionControl.battleHeroEnemyList.BattleHeroList[0].ID, CommonFunctionControl.heroEnemyList.HeroListInfo.Find(h => h.itemid == itemid).id);
		}

		// Mail: the list that arrives after the page opened shows its newest mail, with the claim button for its attachment, and marks it read.
		[Fact]
		public void MailListReplyShowsTheMailAndMarksItRead()
		{
			int readId = 0;
			answer = request =>
			{
				if (request.head.cmd == CS_CMD.CS_REQ_CMD_MAIL_READ_REQ) readId = request.body.mailOpReq.id;
				if (request.head.cmd != CS_CMD.CS_REQ_CMD_MAIL_LIST_REQ) return null;
				SCPackage reply = new SCPackage { head = new SCPackageHead { cmd = request.head.cmd, seq = request.head.seq }, body = new SCPackageBody { maillist = new SCMailList() } };
				OneMail mail = new OneMail { id = 5, title = "hi", content = "gift", sendtime = 100 };
				mail.mailitem.Add(new OneMailItem { itemid = 1, num = 10 });
				reply.body.maillist.mail.Add(mail);
				return reply;
			};
			GameObject page = GameTool.Tool.LoadPrefab("Prefabs/MailPage/MailPanel", GameObject.Find("UI Root/Camera").transform);
			page.GetComponent<MailSystem.MailUIControl>().mainObject = new GameObject("HeroPanel");
			Run(() => readId != 0);

			Assert.Equal(5, readId);
			Assert.Equal("hi", GameObject.Find("MailPanel(Clone)/FramePanel/Frame/Content/Title").GetComponent<UILabel>().text);
			Assert.NotNull(GameObject.Find("MailPanel(Clone)/FramePanel/Frame/Content/GetBtn"));
		}
	}
}
