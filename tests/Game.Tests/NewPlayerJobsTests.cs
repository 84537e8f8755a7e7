using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>A new player's way from login to the hub, through the client as the host runs it and the game server stand-in.</summary>
	[Collection("Engine")]
	public partial class NewPlayerJobsTests : IDisposable
	{
		GameServer.Server server = new GameServer.Server(0);
		StringWriter log = new StringWriter();

		public NewPlayerJobsTests()
		{
			server.Log = TextWriter.Synchronized(log);
			server.Start();
			EngineHost.Reset();
			// A new player: no guide step saved on this machine, none restarted in this process.
			File.Delete(System.IO.Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"));
			GetExcelLocalStruct.isnewleadRestart = false;
			Host.Scenes.Register();
			Application.LoadLevel("Launch");
			EngineHost.Frame();
			Host.Scenes.SetServer("127.0.0.1", server.Port);
		}

		public void Dispose()
		{
			if (GameManager.Instance != null && GameManager.Instance.NetworkManager != null)
				GameManager.Instance.NetworkManager.disconnectNetwork();
			server.Stop();
			EngineHost.Reset();
		}

		static bool Run(Func<bool> done, int frames)
		{
			for (int i = 0; i < frames && !done(); i++)
			{
				// The taps a battle waits for: the tutorial's dialogue and the box over the hero to use, the next wave.
				foreach (string name in new[] { "IntroducePanel", "LeadBox", "btn_next" })
					if (GameObject.Find(name) != null) Host.Program.Command("click " + Path(GameObject.Find(name).transform));
				EngineHost.Frame();
				Thread.Sleep(1);
			}
			return done();
		}

		bool Logged(string cmd) { lock (server.Log) return log.ToString().Contains(cmd); }

		// A tap once the page's Start has set up its buttons.
		static void Tap(string path)
		{
			Run(() => false, 2);
			Host.Program.Command("click " + path);
		}

		static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }

		// The player whom LogIn logs in ("newplayer"), registered on the stand-in, his guide saved at that step.
		int NewPlayer(int step)
		{
			int uid = server.Players.Answer(new lolprotocol.CSPackage { head = new lolprotocol.CSPackageHead { cmd = lolprotocol.CS_CMD.CS_REQ_CMD_REGISTE },
				body = new lolprotocol.CSPackageBody { userRegisterReq = new lolprotocol.CSUserRegisterReq { user = "newplayer", key = "password1" } } }).head.uid;
			PlayerPrefs.SetInt("NewLead" + uid, step);
			return uid;
		}

		static void LogIn(int port)
		{
			string frame = "UI Root/Camera/LogInPanel(Clone)/FramePanel/Frame1/", area = "UI Root/Camera/ChangeAreaPanel(Clone)/";
			Assert.True(Run(() => GameObject.Find(frame + "LogInButton") != null, 400));
			GameManager.Instance.LocalServer.PBServerNameList.ForEach(s => s.Port = port);
			Host.Program.Command("type \"" + frame + "IdInput\" newplayer");
			Host.Program.Command("type \"" + frame + "CodeInput\" password1");
			Host.Program.Command("click " + frame + "LogInButton");
			Assert.True(Run(() => GameObject.Find(area + "BottomPanel/ServerName").GetComponent<UILabel>().text != "", 400));
			Host.Program.Command("click " + area + "StartButton");
		}

		// Login, the scripted first battle with its dialogue and taps, the hero it gives, then the hub and its heartbeat.
		[Fact]
		public void NewPlayerPlaysTheFirstBattleAndReachesTheHub()
		{
			LogIn(server.Port);
			Assert.True(Run(() => GameObject.Find("StoryPanel") != null, 3000));

			Host.Program.Command("click UI Root/StoryPanel/FGPanel/GoSprite");
			Assert.True(Run(() => Application.loadedLevelName == "UI" && GameObject.Find("NewbleGetHero") != null && GameObject.Find("NewLeadPanel") != null, 3000));
			Assert.Equal(2, GameManager.Instance.NewlbeLeadStruct.currentID);

			Host.Program.Command("click UI Root/NewLeadPanel/father/See");
			Assert.NotNull(GameObject.Find("UI Root/Camera/HeroPanel(Clone)").GetComponent<HeroPageControl>());
			Assert.True(Run(() => Logged("CS_REQ_CMD_HEATBEAT"), 400));
		}

		// A player past the tutorial logs in and fights chapter 1's first stage, 11101; his uid.
		int FightTheFirstStage()
		{
			int uid = NewPlayer(51);
			LogIn(server.Port);
			// The hub opens with the day's sign-in page, which hides it until closed.
			Assert.True(Run(() => GameObject.Find("signinPagePanel") != null, 3000));
			Tap("UI Root/signinPagePanel/FramePanel/Frame/Return");
			Assert.True(Run(() => GameObject.Find("HeroPanel(Clone)") != null, 100));
			Tap(Path(GameObject.Find("HeroPanel(Clone)").transform) + "/CenterPanel/CenterScrollView/Chip");
			Assert.True(Run(() => GameObject.Find("CheckPointPanel(Clone)") != null, 100));
			Tap("UI Root/Camera/CheckPointPanel(Clone)/FramePanel/Scroll View/Item1/IsOpen1");
			string stages = "UI Root/Camera/DropPanel(Clone)/FramePanel/Frame/Scroll View/";
			Assert.True(Run(() => GameObject.Find(stages + "11101") != null, 100));
			Host.Program.Command("click " + stages + "11101/Battle");
			return uid;
		}

		// Campaign: chapter map, chapter 1's stage list, a stage's fight (HERO_START_COMBAT), won; the finish
		// (HERO_FINISH_COMBAT) records the stars on the server, and Continue goes back to the stage list.
		[Fact]
		public void StageFightIsWonRecordedAndReturnsToTheStageList()
		{
			int uid = FightTheFirstStage();
			Assert.True(Run(() => GameObject.Find("SettlementWinPanel(Clone)/FramePanel/Frame/Continue") != null, 3000));
			Assert.True(Run(() => Logged("CS_REQ_CMD_HERO_FINISH_COMBAT"), 400));
			lolprotocol.SCActorList actor = server.Players.Answer(new lolprotocol.CSPackage { head = new lolprotocol.CSPackageHead { cmd = lolprotocol.CS_CMD.CS_REQ_CMD_ACTORLIST, uid = uid },
				body = new lolprotocol.CSPackageBody { actorListReq = new lolprotocol.CSActorListReq { fuin = uid, flag = 256 } } }).body.actorList;
			Assert.Equal(11101, actor.baseInfo.battle.battle[0].battleType[0].attack[0].bid);
			Assert.True(actor.baseInfo.battle.battle[0].battleType[0].attack[0].starlv > 0);

			Host.Program.Command("click UI Root/Camera/SettlementWinPanel(Clone)/FramePanel/Frame/Continue");
			Assert.True(Run(() => Application.loadedLevelName == "UI" && GameObject.Find("DropPanel(Clone)") != null, 400));
		}

		// A won stage's Next whose start is refused (no stamina left on the server): the win page stays on the
		// won stage, and Continue gives the heroes that stage's exp once.
		[Fact]
		public void RefusedNextLeavesTheWonStageAndItsExpOnce()
		{
			int uid = FightTheFirstStage();
			string win = "UI Root/Camera/SettlementWinPanel(Clone)/FramePanel/Frame/";
			Assert.True(Run(() => GameObject.Find(win + "Continue") != null && GameObject.Find(win + "Next") != null, 3000));
			Assert.True(Run(() => Logged("CS_REQ_CMD_HERO_FINISH_COMBAT"), 400));
			// The player's stamina is spent elsewhere, so the server refuses the next stage's start.
			while (server.Players.Answer(new lolprotocol.CSPackage { head = new lolprotocol.CSPackageHead { cmd = lolprotocol.CS_CMD.CS_REQ_CMD_LV_BOSS_START_COMBIT, uid = uid },
				body = new lolprotocol.CSPackageBody { combatReq = new lolprotocol.CSCombatReq { bid = 11101 } } }).head.errno == 0) { }

			Host.Program.Command("click " + win + "Next");
			Assert.True(Run(() => GameObject.Find("ErrorPrompt(Clone)") != null, 400));
			Assert.Equal(11101, GameManager.Instance.battleBoutId);
			GameData.PBHeroListStruct hero = GameManager.Instance.HeroInfoList.HeroListInfo[0];
			int lv = hero.lv, exp = hero.exp;
			Host.Program.Command("click " + win + "Continue");
			Assert.Equal(lv, hero.lv);
			Assert.Equal(exp, hero.exp);
		}
	}
}
