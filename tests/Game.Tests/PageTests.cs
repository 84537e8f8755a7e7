/*
 * Drives two pages on hand-built objects. Child finds each step of a path and creates any step
 * that is missing. The rank test acts as the server: it accepts the client's connection, reads one
 * request frame, checks it, sends a reply and calls NetworkManager.Update until the label changes.
 * The recharge test builds the message box prefab and sets its private fields through reflection,
 * then clicks the first product and checks the box text and the diamond count.
 */
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using ChannelSystem;
using GameData;
using lolprotocol;
using UnityEngine;
using UnityNetwork;
using Xunit;

namespace Game.Tests
{
	[Collection("Engine")]
	public class PageTests
	{
		/// <summary>
		/// uid 7 and 50 diamonds are the values the tests expect to see on the pages.
		/// </summary>
		static GameManager NewGame()
		{
			EngineHost.Reset();
			new GameObject("Camera").transform.parent = new GameObject("UI Root").transform;
			GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
			gm._gameMode = GameMode.TestDataMode;
			EngineHost.Frame();
			gm.UserInfo.uid = 7;
			gm.UserInfo.diamond = 50;
			return gm;
		}

		/// <summary>
		/// Existing children are kept; only missing names are added, so calling it twice with the
		/// same path returns the same object.
		/// </summary>
		static GameObject Child(GameObject root, string path)
		{
			Transform t = root.transform;
			foreach (string name in path.Split('/'))
			{
				Transform next = t.Find(name);
				if (next == null)
				{
					next = new GameObject(name).transform;
					next.parent = t;
				}
				t = next;
			}
			return t.gameObject;
		}

		// Rank page: the power tab sends RANK_LIST_REQ type 2; the reply, dispatched by NetworkHandle, fills the list.
		[Fact]
		public void RankPowerTabRequestsTheListAndShowsTheReply()
		{
			GameManager gm = NewGame();
			TcpListener server = new TcpListener(IPAddress.Loopback, 0);
			server.Start();
			try
			{
				gm.NetworkHandle = gm.gameObject.AddComponent<NetworkHandle>();
				// Disabled, so the test calls gm.NetworkManager.Update itself in the wait loop
				// below.
				gm.NetworkHandle.enabled = false;
				gm.NetworkHandle.ResetNetWork("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port);
				CommonFunctionControl.rankList_power = new PBRankList();
				// A real panel: on a placeholder, NetworkHandle's GetComponent<HeroPageControl>() probe would add one.
				GameObject panel = new GameObject("RankPanel(Clone)");
				panel.transform.parent = GameObject.Find("UI Root/Camera").transform;
				foreach (string child in new[] { "Scroll View", "MyRank", "Return", "LvRank", "PowerRank" })
					Child(panel, "FramePanel/Frame/" + child);
				Child(panel, "FramePanel/Frame/MyRank").AddComponent<UILabel>();
				panel.AddComponent<RankPageControl>().WallPage = new GameObject("HeroPanel");
				EngineHost.Frame();

				UICamera.Notify(GameObject.Find("RankPanel(Clone)/FramePanel/Frame/PowerRank"), "OnClick", null);
				Socket client = server.AcceptSocket();
				// A 5 s timeout makes a missing request fail the receive instead of hanging the
				// test.
				client.ReceiveTimeout = 5000;
				byte[] head = new byte[2];
				client.Receive(head);
				// The 2-byte big-endian prefix counts the whole frame, so the body is that minus
				// NetPacket.headLength.
				byte[] body = new byte[((head[0] << 8) | head[1]) - NetPacket.headLength];
				for (int got = 0; got < body.Length; ) got += client.Receive(body, got, body.Length - got, SocketFlags.None);
				CSPackage request = NetPacket.Deserialize<CSPackage>(body);
				Assert.Equal(CS_CMD.CS_REQ_CMD_RANK_LIST_REQ, request.head.cmd);
				Assert.Equal(2, request.body.ranklistreq.type);

				// uid 7 matches this player, so nowrank 3 is what MyRank should show, and val 900
				// should reach the stored list as Val.
				SCPackage reply = new SCPackage { head = new SCPackageHead { cmd = request.head.cmd, seq = request.head.seq }, body = new SCPackageBody { ranklist = new SCRankList() } };
				reply.body.ranklist.onerank.Add(new OneRank { uid = 7, name = "me", nowrank = 3, val = 900 });
				NetPacket packet = new NetPacket();
				packet.buildProtoPacket<SCPackage>(reply);
				client.Send(packet.bytes);

				UILabel myRank = GameObject.Find("RankPanel(Clone)/FramePanel/Frame/MyRank").GetComponent<UILabel>();
				for (int i = 0; i < 200 && myRank.text != "3"; i++)
				{
					Thread.Sleep(10);
					gm.NetworkManager.Update();
				}
				Assert.Equal("3", myRank.text);
				Assert.Equal(900, CommonFunctionControl.rankList_power.oneRank[0].Val);
				client.Close();
			}
			finally
			{
				server.Stop();
			}
		}

		// Recharge page: a product's buy button goes to the channel, which answers "feature not open".
		[Fact]
		public void RechargeBuyEndsInFeatureNotOpenAndNoDiamondsChange()
		{
			GameManager gm = NewGame();
			// The message box prefab with the labels and buttons its inspector holds.
			GameObject box = (GameObject)Resources.Load("Prefabs/MessageBox/MessageBox");
			MessageBox prefab = box.AddComponent<MessageBox>();
			foreach (string field in new[] { "txtTitle", "txtContent", "btnLeft", "btnRight", "btnCenter" })
			{
				GameObject part = Child(box, field + "/Label");
				part.AddComponent<UILabel>();
				// The fields are non-public instance fields, hence the reflection.
				typeof(MessageBox).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance)
					.SetValue(prefab, field.StartsWith("txt") ? (object)part.GetComponent<UILabel>() : part.transform.parent.gameObject);
			}
			new GameObject("ChannelManager").AddComponent<ChannelManager>();
			GameTool.Tool.LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("UI Root/Camera").transform).GetComponent<RechargeSystem.RechargeUIControl>().mainObject = new GameObject("HeroPanel");
			EngineHost.Frame();
			Transform items = GameObject.Find("RechargePanel(Clone)/FramePanel/Frame/Items").transform;
			// The page builds one item per product, six here.
			Assert.Equal(6, items.childCount);
			Assert.Equal("50", GameObject.Find("RechargePanel(Clone)/FramePanel/Frame/TopFrame/Gem").GetComponent<UILabel>().text);

			UICamera.Notify(items.GetChild(0).gameObject, "OnClick", null);
			EngineHost.Frame();
			// The channel's answer appears in the box, and the diamonds stay at the 50 set in
			// NewGame.
			Assert.Equal("功能未开启", GameObject.Find("UI Root/Camera/MessageBox(Clone)/txtContent/Label").GetComponent<UILabel>().text);
			Assert.Equal(50, gm.UserInfo.diamond);
		}
	}
}
