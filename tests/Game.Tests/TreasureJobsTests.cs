using GameData;
using lolprotocol;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The GM window's coins and gems, the chests that pay them, the unlock notice and the iPhone channel's bound accounts.</summary>
	[Collection("Engine")]
	public class TreasureJobsTests : StandInPlayerTests
	{
		static void Click(string path) { Host.Program.Command("click " + path); }

		// GM window: gems given (GM_CMD_REQ) come back with the refresh that follows, base info included, to the open hub.
		[Fact]
		public void GMWindowGemsReachTheHub()
		{
			Connect();
			gm.LocalLv = Table<PBLv>("PBLv");
			gm.LocalVip = Table<PBVip>("PBVip");
			gm.LocalAchieve = Table<PBAchievement>("PBAchievement");
			PlayerPrefs.SetInt("NewLead" + gm.UserInfo.uid, 51);
			Application.LoadLevel("UI");
			EngineHost.Frame();
			// The hub's own requests are answered first; the sign-in page that it opens is closed.
			Run(() => false);
			Click("UI Root/signinPagePanel/FramePanel/Frame/Return");
			Click("UI Root/Camera/GM/GMBtn");
			Click("UI Root/Camera/GM/Window/Grid/2/toggle");
			Host.Program.Command("type \"UI Root/Camera/GM/Window/Input\" 100");
			Click("UI Root/Camera/GM/Window/btnOK");
			Run(() => gm.UserInfo.diamond != 0);

			Assert.Equal(100, gm.UserInfo.diamond);
		}

		// Bag: a keyed chest's coins (ITEM_OPEN) are listed in the reply's items, where the bag adds them to the player's.
		[Fact]
		public void AChestsCoinsReachThePlayer()
		{
			Connect();
			foreach (int id in new[] { 1400011, 1400012 })
			{
				Give(id, 1);
				gm.PropInfo.PropList.Add(new PBUserPropList { ID = id, Number = 1 });
			}
			gm.LocalEqup = Table<PBEquip>("PBEquip");
			gm.LocalFator = Table<PBFator>("PBFator");
			GameTool.Tool.LoadPrefab("Prefabs/PropPage/PropPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<PropPageControl>().mainObject = new GameObject("HeroPanel");
			EngineHost.RunSeconds(1);
			UICamera.Notify(GameObject.Find("1400011").transform.Find("Use").gameObject, "OnClick", null);
			Run(() => gm.UserInfo.gold != 0);

			Assert.Equal(500, gm.UserInfo.gold);
		}

		// Level-up: the unlock notice that crossing a GuideLv opens closes on a tap on its background, back to the hub.
		[Fact]
		public void UnlockNoticeClosesOnItsBackground()
		{
			Connect();
			Application.LoadLevel("UI");
			EngineHost.Frame();
			gm.LocalPlayFucOpen = Table<PBPlayOpen>("PBPlayOpen");
			gm.LocalGuide = Table<PBGuide>("PBGuide");
			gm.LocalServer = Table<PBServerName>("PBServerName1");
			gm.UserInfo.serverID = 1;
			GameObject hub = new GameObject("HeroPanel(Clone)");
			hub.SetActive(false);
			GetExcelLocalStruct.currrentMainObject = hub;
			PlayerUpgradePageControl page = GameTool.Tool.LoadPrefab("Prefabs/DropPage/LevelUpPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<PlayerUpgradePageControl>();
			page.downPlayerLv = 3;
			page.upPlayerLv = 4;
			EngineHost.Frame();
			Click("LevelUpPanel(Clone)/FramePanel/Frame/Return");
			EngineHost.Frame();
			Click("UI Root/PlayOpenFucPanel/BackBround");
			EngineHost.Frame();

			Assert.Null(GameObject.Find("PlayOpenFucPanel"));
			Assert.True(hub.activeSelf);
		}

		// iPhone channel: an account bound to a name (ACCOUNT_BIND_REQ) logs in, by either name, with no bind page.
		[Fact]
		public void IphoneBoundAccountLogsInWithoutTheBindPage()
		{
			Start("Iphone", "iphone", "OfficialNetworkMode", null);
			ChannelManager.Instance.RegisterUser("ipplayer01", "ippass001");
			Run(() => LogInPanelMgr.mInstance.bindUserPanel.activeSelf);
			ChannelManager.Instance.BindUser("ipbound01", "bindpass1");
			Run(() => !LogInPanelMgr.mInstance.bindUserPanel.activeSelf && ServerName() != "");
			Assert.Equal("本地服", ServerName());
			foreach (string[] login in new[] { new[] { "ipbound01", "bindpass1" }, new[] { "ipplayer01", "ippass001" } })
			{
				LogInPanelMgr.mInstance.ChangeAreaPanel.GetComponent<ChangeAreaPageControl>()._ServerLabel.text = "";
				ChannelManager.Instance.Login(login[0], login[1]);
				Run(() => LogInPanelMgr.mInstance.bindUserPanel.activeSelf || ServerName() != "");
				Assert.Equal(login[0], gm.UserInfo.account);
				Assert.False(LogInPanelMgr.mInstance.bindUserPanel.activeSelf);
			}
		}
	}
}
