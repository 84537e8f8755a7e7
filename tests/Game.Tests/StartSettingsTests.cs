using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The host's start settings (channel, hot update, game mode): the scenes built with them, run against the game server stand-in.</summary>
	[Collection("Engine")]
	public class StartSettingsTests : StandInPlayerTests
	{
		// Hot update: the first start copies the shipped tables, fetches the changed ones named by the resource
		// folder's LevelVersion.xml and reloads; the next start fetches nothing and the game reads the changed row.
		[Fact]
		public void HotUpdateFetchesTheChangedTableOnceAndTheGameReadsIt()
		{
			string persistent = Path.Combine(Path.GetTempPath(), "hot-" + Guid.NewGuid().ToString("N"));
			EngineHost.SetPaths(null, persistent);
			try
			{
				Start("Internal", "iphone", "OfficialNetworkMode", "file://" + Path.GetFullPath(Application.dataPath + "/../data/resource"));
				string item = persistent + "/lol/android/PBData/PBItem.pbd";
				GameTool.Tool.LoadPrefab(JalbeRex.UI.SceneLoadingComponent.SceneLoadingPath, GameObject.Find("UI Root").transform).AddComponent<LoadingPageControl>().loginGame();
				Run(() => GameManager.Instance != gm && GameManager.Instance != null);
				Assert.Contains("1.0.1", File.ReadAllText(persistent + "/lol/Version/LevelVersion.xml"));
				DateTime fetched = File.GetLastWriteTimeUtc(item);

				gm = GameManager.Instance;
				EngineHost.RunSeconds(1);
				GameTool.Tool.LoadPrefab(JalbeRex.UI.SceneLoadingComponent.SceneLoadingPath, GameObject.Find("UI Root").transform).AddComponent<LoadingPageControl>().loginGame();
				Run(() => gm.LocalItem != null && gm.LocalItem.itemProperty.Count > 0);
				Assert.Equal("经验药水(新)", GetExcelLocalStruct.GetPBItemProperty(1400001).Name);
				Assert.Equal(fetched, File.GetLastWriteTimeUtc(item));
				Assert.Same(gm, GameManager.Instance);
			}
			finally
			{
				HotUpdata.HotUpdataTool.isAddHotUpdata = false;
				EngineHost.Reset();
				EngineHost.SetPaths(null, null);
				Directory.Delete(persistent, true);
			}
		}

		// The iPhone channel registers with the account server (ACCOUNT_REGISTER_REQ, which its handlers take), then
		// logs in to the login server; the new account is not bound, so the bind page is offered.
		[Fact]
		public void IphoneChannelRegistersAndLogsIn()
		{
			Start("Iphone", "iphone", "OfficialNetworkMode", null);
			ChannelManager.Instance.RegisterUser("ipplayer01", "ippass001");
			Run(() => LogInPanelMgr.mInstance.bindUserPanel.activeSelf);
			Assert.Equal("ipplayer01", gm.UserInfo.account);
			EngineHost.Frame();
			UICamera.Notify(GameObject.Find("BindUserPanel/BGPanel"), "OnClick", null);
			Run(() => ServerName() != "");
			Assert.Equal("本地服", ServerName());
		}

		// A wrong password: the account server refuses the login and the login page shows why.
		[Fact]
		public void IphoneChannelWrongPasswordShowsThePrompt()
		{
			Start("Iphone", "iphone", "OfficialNetworkMode", null);
			ChannelManager.Instance.RegisterUser("ipplayer01", "ippass001");
			Run(() => LogInPanelMgr.mInstance.bindUserPanel.activeSelf);
			ChannelManager.Instance.Login("ipplayer01", "wrongpass");
			Run(() => GameObject.Find("UI Root/Camera/ErrorPrompt(Clone)") != null);
			Assert.Equal("账号密码错误", GameObject.Find("UI Root/Camera/ErrorPrompt(Clone)").GetComponentInChildren<UILabel>().text);
		}

		// The iPhone channel's quick login logs in with the device's account, which the later requests then carry.
		[Fact]
		public void IphoneChannelQuickLoginKeepsTheAccount()
		{
			Start("Iphone", "iphone", "OfficialNetworkMode", null);
			ChannelManager.Instance.QuitlyLogin();
			Run(() => LogInPanelMgr.mInstance.bindUserPanel.activeSelf);
			Assert.False(string.IsNullOrEmpty(gm.UserInfo.account));
		}

		// HuaWei: the SDK stand-in, asked by the channel, sends the device account's uid to HuaWeiMain on the channel's scene
		// object; the login goes on to the server page, and a second start logs the same account in.
		[Fact]
		public void HuaWeiSdkLogsTheDeviceAccountInAgain()
		{
			Start("AndroidMarket", "HuaWei", "OfficialNetworkMode", null);
			Run(() => ServerName() != "");
			Assert.Equal("本地服", ServerName());
			string account = gm.UserInfo.account;
			Assert.False(string.IsNullOrEmpty(account));
			gm.NetworkManager.disconnectNetwork();
			Start("AndroidMarket", "HuaWei", "OfficialNetworkMode", null);
			Run(() => ServerName() != "");
			Assert.Equal(account, gm.UserInfo.account);
		}

		// Debug mode: no connection until the debug panel's ConnectButton; then the login runs on to the server page.
		[Fact]
		public void DebugModeConnectButtonConnectsAndTheLoginRunsOn()
		{
			Start("Internal", "iphone", "DebugMode", null);
			Assert.Null(gm.NetworkHandle);
			UICamera.Notify(GameObject.Find("DebugPanel/ConnectButton"), "OnClick", null);
			EngineHost.Frame();
			Assert.Equal("已连接", GameObject.Find("ConnectButton/Label").GetComponent<UILabel>().text);
			ChannelManager.Instance.Login("dbgplayer1", "dbgsecret1");
			Run(() => ServerName() != "");
			Assert.Equal("本地服", ServerName());
		}
	}
}
