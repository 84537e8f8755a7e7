using System;
using System.IO;
using System.Threading;
using GameData;
using lolprotocol;
using UnityEngine;

namespace Game.Tests
{
	/// <summary>What the jobs tests share: a client of the test mode and a player registered on the game server stand-in.</summary>
	public abstract class StandInPlayerTests : IDisposable
	{
		protected GameServer.Server server = new GameServer.Server(0);
		protected GameManager gm;

		protected StandInPlayerTests()
		{
			EngineHost.Reset();
			Host.Scenes.Register();
			new GameObject("Camera").transform.parent = new GameObject("UI Root").transform;
			new GameObject("ChannelManager").AddComponent<ChannelManager>();
			gm = new GameObject("GameManager").AddComponent<GameManager>();
			gm._gameMode = GameMode.TestDataMode;
			EngineHost.Frame();
			gm.LocalItem = Table<PBItem>("PBItem");
			gm.LocalShoop = Table<PBShop>("PBShop");
			gm.LocalSportLv = Table<PBSportLv>("PBSportLv");
			server.Start();
			gm.UserInfo.uid = Ask(CS_CMD.CS_REQ_CMD_REGISTE, new CSPackageBody { userRegisterReq = new CSUserRegisterReq { user = "a", key = "b" } }).head.uid;
		}

		// The client connected to the stand-in.
		protected void Connect()
		{
			Host.Scenes.SetServer("127.0.0.1", server.Port);
			gm.NetworkHandle = gm.gameObject.AddComponent<NetworkHandle>();
			EngineHost.Frame();
		}

		// Launch built with the settings, then LogIn, whose GameManager starts the channel's login setup; the host's
		// defaults come back once the scenes are built.
		protected void Start(string channel, string channelID, string mode, string resources)
		{
			string[] saved = { Host.Scenes.Channel, Host.Scenes.ChannelID, Host.Scenes.GameMode, Host.Scenes.ResourcesIP };
			try
			{
				Host.Scenes.Channel = channel;
				Host.Scenes.ChannelID = channelID;
				Host.Scenes.GameMode = mode;
				Host.Scenes.ResourcesIP = resources;
				EngineHost.Reset();
				Host.Scenes.Register();
				Application.LoadLevel("Launch");
				EngineHost.Frame();
				Host.Scenes.SetServer("127.0.0.1", server.Port);
				Run(() => Application.loadedLevelName == "LogIn" && GameManager.Instance != null);
			}
			finally
			{
				Host.Scenes.Channel = saved[0];
				Host.Scenes.ChannelID = saved[1];
				Host.Scenes.GameMode = saved[2];
				Host.Scenes.ResourcesIP = saved[3];
			}
			gm = GameManager.Instance;
			EngineHost.RunSeconds(1);
		}

		// What the GM window gives (GM_CMD_REQ): an item, or coins (1) and gems (2).
		protected void Give(int itemid, int num)
		{
			Ask(CS_CMD.CS_REQ_CMD_GM_CMD_REQ, new CSPackageBody { gmcmd = new CSGMCMD { itemid = itemid, num = num } });
		}

		// A piece of equipment (1111001) and coins given, the equipment read as at login and chosen for the strengthen page;
		// a level 1 player. Answers the piece's id.
		protected int EquipmentToStrengthen(int coins)
		{
			Give(1111001, 1);
			Give(1, coins);
			SCPackage state = Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 4 } });
			PBEquipInfoList equips = gm.EquipInfoList;
			GameTool.Tool.updateEquipInfo(state, ref equips);
			int id = state.body.actorList.equipInfo.equipList[0].id;
			gm.UserInfo.equipOutStruct = id;
			gm.UserInfo.gold = coins;
			gm.UserInfo.lv = 1;
			return id;
		}

		// The player's base state (gems, points) read again from the server, as an ACTORLIST reply gives it; past the tutorial.
		protected void ReadBase()
		{
			PlayerPrefs.SetInt("NewLead" + gm.UserInfo.uid, 51);
			gm.LocalRecord = Table<PBRecord>("PBRecord");
			gm.LocalLv = Table<PBLv>("PBLv");
			gm.LocalNovice = Table<PBNovice>("PBNovice");
			PBUser user = gm.UserInfo;
			GameTool.Tool.updateUserBaseInfo(Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = user.uid, flag = 256 } }), ref user);
		}

		protected static string ServerName()
		{
			return LogInPanelMgr.mInstance.ChangeAreaPanel.GetComponent<ChangeAreaPageControl>()._ServerLabel.text;
		}

		public void Dispose()
		{
			gm.NetworkManager.disconnectNetwork();
			server.Stop();
			EngineHost.Reset();
		}

		// Answered under the lock the server's connections take, as a copy: the reply's lists are the player's own, which the
		// server thread changes while it answers the client's requests.
		protected SCPackage Ask(CS_CMD cmd, CSPackageBody body)
		{
			lock (server.Players)
				return ProtoBuf.Serializer.DeepClone(server.Players.Answer(new CSPackage { head = new CSPackageHead { cmd = cmd, uid = gm.UserInfo.uid }, body = body }));
		}

		internal static T Table<T>(string name)
		{
			using (Stream f = File.OpenRead(Application.streamingAssetsPath + "/PBData/" + name + ".pbd"))
				return ProtoBuf.Serializer.Deserialize<T>(f);
		}

		// The player's heroes, skills and items read as at login.
		protected void ReadState()
		{
			gm.LocalCoreEquip = Table<PBCoreEquip>("PBCoreEquip");
			gm.LocalBelongSkill = Table<PBBelongSkill>("PBBelongSkill");
			gm.LocalSign = Table<PBSign>("PBSign");
			gm.LocalLuck = Table<PBLuck>("PBLuck");
			gm.LocalStars = Table<PBUpStars>("PBUpStars");
			SCPackage state = Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 287 } });
			PBHeroInfoList heroes = gm.HeroInfoList;
			GameTool.Tool.updateHeroInfo(state, ref heroes);
			PBUserSkil skills = gm.SkillInfo;
			GameTool.Tool.updateSkillInfo(state, ref skills);
			PBUserProp props = gm.PropInfo;
			GameTool.Tool.updatePropInfo(state, ref props);
		}

		protected void Run(Func<bool> done)
		{
			for (int i = 0; i < 300 && !done(); i++)
			{
				Thread.Sleep(5);
				EngineHost.Frame();
			}
		}
	}
}
