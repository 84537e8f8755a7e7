using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using lolprotocol;
using UnityEngine;
using UnityNetwork;
using Xunit;

namespace Game.Tests
{
	[Collection("Engine")]
	public class NetworkTests : IDisposable
	{
		// A page waiting for replies: it keeps receiving, where a real page lets go after one.
		class Page : GameBehaviour
		{
			public List<SCPackage> Replies = new List<SCPackage>();
			public override void ReceiveMessageSuccess(NET_MSG_NAME name, SCPackage packet) { Replies.Add(packet); }
		}

		// Launch, then LogIn, whose GameManager's NetworkHandle connects to Config's login address.
		static void StartClient(int port)
		{
			EngineHost.Reset();
			Host.Scenes.Register();
			Application.LoadLevel("Launch");
			EngineHost.Frame();
			Host.Scenes.SetServer("127.0.0.1", port);
			Assert.True(Run(() => GameManager.Instance != null && GameManager.Instance.NetworkManager != null));
		}

		static bool Run(Func<bool> done, int frames = 400)
		{
			for (int i = 0; i < frames && !done(); i++)
			{
				EngineHost.Frame();
				Thread.Sleep(2);
			}
			return done();
		}

		static Page Listen()
		{
			Page page = new GameObject("Page").AddComponent<Page>();
			GameManager.Instance.NetworkHandle._gameBehaviour = page;
			return page;
		}

		// The client logged on to a stand-in server of its own.
		static void WithServer(Action<GameServer.Server> test)
		{
			GameServer.Server server = new GameServer.Server(0);
			server.Start();
			try
			{
				StartClient(server.Port);
				test(server);
			}
			finally
			{
				server.Stop();
			}
		}

		public void Dispose()
		{
			if (GameManager.Instance != null && GameManager.Instance.NetworkManager != null)
			{
				GameManager.Instance.NetworkManager.disconnectNetwork();
			}
			EngineHost.Reset();
		}

		[Fact]
		public void RegisterReplyReachesTheWaitingPage()
		{
			WithServer(server =>
			{
				Assert.True(Run(() => GameManager.Instance.NetworkManager.Client.socket.Connected));
				Page page = Listen();
				GameManager.Instance.NetworkManager.SendRegisteReq("account1", "password1", 1);
				Assert.True(Run(() => page.Replies.Count == 1));
				Assert.Equal(CS_CMD.CS_REQ_CMD_REGISTE, page.Replies[0].head.cmd);
				Assert.NotEqual(0, page.Replies[0].head.uid);
			});
		}

		[Fact]
		public void NewAccountLogsInAndEntersTheGame()
		{
			WithServer(server =>
			{
				string frame = "UI Root/Camera/LogInPanel(Clone)/FramePanel/Frame1/";
				Assert.True(Run(() => GameObject.Find(frame + "LogInButton") != null));
				// The server table's game servers: this test's stand-in.
				GameManager.Instance.LocalServer.PBServerNameList.ForEach(s => s.Port = server.Port);
				Host.Program.Command("type \"" + frame + "IdInput\" account1");
				Host.Program.Command("type \"" + frame + "CodeInput\" password1");
				Host.Program.Command("click " + frame + "LogInButton");
				// The server list's answer names the chosen server.
				string area = "UI Root/Camera/ChangeAreaPanel(Clone)/";
				Assert.True(Run(() => GameObject.Find(area + "BottomPanel/ServerName") != null && GameObject.Find(area + "BottomPanel/ServerName").GetComponent<UILabel>().text != ""));
				Host.Program.Command("click " + area + "StartButton");

				// ONLINE_NUM, REGISTE, the tables, ACTORLIST, BATTLE_INFO, then the next scene.
				Assert.True(Run(() => Application.loadedLevelName != "LogIn", 3000));
				Assert.NotEqual(0, GameManager.Instance.UserInfo.uid);
				Assert.Contains(Application.loadedLevelName, new[] { "UI", "BattleScene" });
			});
		}

		[Fact]
		public void FramesSplitOrJoinedReachTheHandlerWhole()
		{
			TcpListener raw = new TcpListener(IPAddress.Loopback, 0);
			raw.Start();
			try
			{
				var accepted = raw.AcceptSocketAsync();
				StartClient(((IPEndPoint)raw.LocalEndpoint).Port);
				Assert.True(accepted.Wait(5000));
				Socket socket = accepted.Result;
				Page page = Listen();
				byte[][] frames = new[] { 101, 102, 103 }.Select(uid =>
				{
					SCPackage reply = new SCPackage { head = new SCPackageHead { cmd = CS_CMD.CS_REQ_CMD_REGISTE, uid = uid }, body = new SCPackageBody() };
					NetPacket packet = new NetPacket();
					packet.buildProtoPacket(reply);
					return packet.bytes;
				}).ToArray();

				// The first frame in two sends, the rest of it and two more frames in one.
				socket.Send(frames[0].Take(5).ToArray());
				Thread.Sleep(100);
				EngineHost.Frame();
				socket.Send(frames[0].Skip(5).Concat(frames[1]).Concat(frames[2]).ToArray());

				Assert.True(Run(() => page.Replies.Count == 3));
				Assert.Equal(new[] { 101, 102, 103 }, page.Replies.Select(r => r.head.uid));
				socket.Close();
			}
			finally
			{
				raw.Stop();
			}
		}

		// With the network thread started, a packet still reaches its handler on the thread that runs the frames.
		[Fact]
		public void ThreadUpdateLeavesPacketsToTheFrameThread()
		{
			NetworkManager manager = new NetworkManager();
			Thread handled = null;
			manager.AddHandler("receiveMessage", packet => { handled = Thread.CurrentThread; NetworkManager._isDone = true; });
			manager.StartThreadUpdate();
			manager.AddPacket(new NetPacket { mark = "receiveMessage" });
			Thread.Sleep(200);
			manager.Update();
			Assert.Same(Thread.CurrentThread, handled);
		}

		[Fact]
		public void RefusedConnectionWarnsTheUser()
		{
			TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
			closed.Start();
			int port = ((IPEndPoint)closed.LocalEndpoint).Port;
			closed.Stop();

			StartClient(port);

			// OnConnectFailed puts up the "无法连接服务器" box.
			Assert.True(Run(() => GameObject.Find("MessageBox(Clone)") != null));
		}
	}
}
