using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using HotUpdata;
using JalbeRex.UI;
using lolprotocol;
using UnityEngine;
using UnityNetwork;
using Xunit;

namespace Game.Tests
{
	[Collection("Engine")]
	public class FaultsTests
	{
		/// <summary>
		/// Runs seconds × 30 frames, so Run(10) is 300 frames. It sleeps 1 ms every 30 frames to
		/// give the socket threads time.
		/// </summary>
		static void Run(float seconds)
		{
			for (int i = 0; i < (int)(seconds * 30); i++)
			{
				EngineHost.Frame();
				if (i % 30 == 0) Thread.Sleep(1);
			}
		}

		// The heartbeat's replies keep the connection; with none for over 120 s the client reconnects.
		[Fact]
		public void MissingHeartbeatRepliesMakeTheClientReconnect()
		{
			TcpListener raw = new TcpListener(IPAddress.Loopback, 0);
			raw.Start();
			int connections = 0;
			// Only accepts and counts, and never reads or writes. Stopping the listener later
			// throws out of AcceptSocket, which ends the thread.
			new Thread(() => { try { while (true) { raw.AcceptSocket(); Interlocked.Increment(ref connections); } } catch (Exception) { } }) { IsBackground = true }.Start();
			try
			{
				EngineHost.Reset();
				Host.Scenes.Register();
				Application.LoadLevel("Launch");
				EngineHost.Frame();
				Host.Scenes.SetServer("127.0.0.1", ((IPEndPoint)raw.LocalEndpoint).Port);
				// Waits up to 400 frames for the client's first connection before the heartbeat is
				// set up.
				for (int i = 0; i < 400 && connections == 0; i++) { EngineHost.Frame(); Thread.Sleep(2); }
				Run(1);
				GameManager.Instance.UserInfo.uid = 7;
				GameManager.Instance.NetworkHandle.initHeatBeat();

				// The raw listener sends nothing, so a heartbeat reply is built by hand and queued
				// directly, as if it had been received.
				NetPacket reply = new NetPacket { mark = "receiveMessage" };
				MemoryStream ms = new MemoryStream();
				ProtoBuf.Serializer.Serialize(ms, new SCPackage { head = new SCPackageHead { cmd = CS_CMD.CS_REQ_CMD_HEATBEAT }, body = new SCPackageBody() });
				reply.bodyBytes = ms.ToArray();
				// Twenty replies, each followed by 10 s of frames, cover 200 s, longer than the
				// 120 s limit, on a single connection.
				for (int i = 0; i < 20; i++)
				{
					GameManager.Instance.NetworkManager.AddPacket(reply);
					Run(10);
				}
				Assert.Equal(1, connections);

				// 130 s with no reply passes 120 s, so the client must reconnect and the listener
				// counts a second accept.
				Run(130);
				for (int i = 0; i < 200 && connections == 1; i++) { EngineHost.Frame(); Thread.Sleep(5); }
				Assert.Equal(2, connections);
			}
			finally
			{
				GameManager.Instance?.NetworkManager?.disconnectNetwork();
				raw.Stop();
				EngineHost.Reset();
			}
		}

		// Hot update: only files whose md5 changed are fetched; on the next start, with nothing to fetch,
		// loading goes on to read the tables.
		[Fact]
		public void HotUpdateFetchesChangedFilesThenEntersTheGame()
		{
			string dir = Path.Combine(Path.GetTempPath(), "faults-" + Guid.NewGuid().ToString("N"));
			// A version entry template taking a file name and md5. The local list has a1/b1 and
			// the server list a1/b2, so only b.txt differs.
			string level = "<level name=\"{0}\" sizeKB=\"1\" md5=\"{1}\">1</level>";
			string local = Path.Combine(dir, "lol"), server = Path.Combine(dir, "server");
			Directory.CreateDirectory(Path.Combine(local, "Version"));
			Directory.CreateDirectory(Path.Combine(local, "android"));
			Directory.CreateDirectory(Path.Combine(server, "1.0", "android", "Version"));
			Directory.CreateDirectory(Path.Combine(server, "android"));
			File.WriteAllText(Path.Combine(local, "Version", "LevelVersion.xml"), "<Version>" + string.Format(level, "a.txt", "a1") + string.Format(level, "b.txt", "b1") + "</Version>");
			File.WriteAllText(Path.Combine(server, "1.0", "android", "Version", "LevelVersion.xml"), "<Version>" + string.Format(level, "a.txt", "a1") + string.Format(level, "b.txt", "b2") + "</Version>");
			foreach (string f in new[] { "a.txt", "b.txt" })
			{
				// Every file is "old" locally and "new" on the server, so any file fetched can be
				// seen by its content.
				File.WriteAllText(Path.Combine(local, "android", f), "old");
				File.WriteAllText(Path.Combine(server, "android", f), "new");
			}
			try
			{
				EngineHost.SetPaths(null, dir);
				EngineHost.Reset();
				new GameObject("HotUpdataManager").AddComponent<HotUpdataManager>().resourcesIP = "file://" + server;
				HotUpdataTool.isAddHotUpdata = true;
				GameObject panel = GameTool.Tool.LoadPrefab(SceneLoadingComponent.SceneLoadingPath, new GameObject("UI Root").transform);
				LoadingPageControl loading = panel.AddComponent<LoadingPageControl>();
				loading.loginGame();
				Run(5);
				Assert.Equal("old", File.ReadAllText(Path.Combine(local, "android", "a.txt")));
				Assert.Equal("new", File.ReadAllText(Path.Combine(local, "android", "b.txt")));

				// A second start, with nothing left to fetch, must reach the local-data loading
				// label.
				loading.loginGame();
				Run(3);
				Assert.Equal("正在加载本地数据", loading._loadLabel.text);
			}
			finally
			{
				// Restores the static flag and paths and removes the folder even if an assertion
				// failed, since other tests share them.
				HotUpdataTool.isAddHotUpdata = false;
				EngineHost.SetPaths(null, null);
				EngineHost.Reset();
				Directory.Delete(dir, true);
			}
		}
	}

	/// <summary>The level that the login reads from the exp total.</summary>
	[Collection("Engine")]
	public class LevelFaultsTests : StandInPlayerTests
	{
		// 100 exp, level 1's AddExp exactly: the login reads level 2 with none of its exp, as the server holds it.
		[Fact]
		public void AnExactExpTotalReadsTheNextLevel()
		{
			Give(5, 100);
			ReadBase();
			Connect();
			Assert.Equal(2, gm.UserInfo.lv);
			Assert.Equal(0, gm.UserInfo.currentEXP);
		}

		// 183000 exp, the last level's AddExp exactly: the login reads the top level, 60, with its bar full.
		[Fact]
		public void TheLastLevelsExpTotalReadsTheTopLevel()
		{
			Give(5, 183000);
			ReadBase();
			Connect();
			Assert.Equal(60, gm.UserInfo.lv);
			Assert.Equal(gm.UserInfo.currentNeedEXP, gm.UserInfo.currentEXP);
		}
	}
}
