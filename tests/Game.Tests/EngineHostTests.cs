using System;
using lolprotocol;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Jobs that the engine stand-in's rules and the host's scenes and prefab parts let run.</summary>
	[Collection("Engine")]
	public class EngineHostTests : StandInPlayerTests
	{
		public EngineHostTests()
		{
			Connect();
		}

		// Formation: the storage makes its nine slots and sets itself as their storage; the placeholder makes none of its own.
		[Fact]
		public void FormationStorageMakesNineSlotsThatPointAtIt()
		{
			GameObject team = GameTool.Tool.LoadPrefab("Prefabs/DoubtfulPage/TeamPanel", GameObject.Find("UI Root/Camera").transform);
			EngineHost.Frame();

			UIHeroStorage storage = team.transform.Find("FramePanel/Frame/Frame1/HeroStorage").GetComponent<UIHeroStorage>();
			Assert.Equal(9, team.GetComponentsInChildren<UIHeroStorageSlot>(true).Length);
			Assert.Equal(9, storage.StorageList.Count);
			Assert.All(storage.StorageList, s => Assert.Same(storage, s.storage));
		}

		// GM window (UI scene): GMBtn lists the item table; a picked item and a typed count go out as GM_CMD_REQ; the
		// server's bag holds what was given.
		[Fact]
		public void GMWindowGivesThePickedItemsCount()
		{
			Application.LoadLevel("UI");
			EngineHost.Frame();
			string window = "UI Root/Camera/GM/Window/";
			Host.Program.Command("click UI Root/Camera/GM/GMBtn");
			Host.Program.Command("click " + window + "Grid/1400009/toggle");
			Host.Program.Command("type \"" + window + "Input\" 5");
			Host.Program.Command("click " + window + "btnOK");
			Func<SCActorList> actor = () => Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 16 } }).body.actorList;
			Run(() => actor().itemInfo.itemList.Count > 0);

			Assert.Equal(5, Assert.Single(actor().itemInfo.itemList, i => i.id == 1400009).num);
		}

		// Rank page's power tab: the reply reaches the rank page, which stays the one page and still answers taps.
		[Fact]
		public void RankPowerTabReplyReachesTheRankPage()
		{
			CommonFunctionControl.rankList_power = new GameData.PBRankList();
			GameObject hub = new GameObject("HeroPanel(Clone)");
			GameObject panel = GameTool.Tool.LoadPrefab("Prefabs/RankSystem/RankPanel", GameObject.Find("UI Root/Camera").transform);
			panel.GetComponent<RankPageControl>().WallPage = hub;
			hub.SetActive(false);
			EngineHost.Frame();
			Host.Program.Command("click UI Root/Camera/RankPanel(Clone)/FramePanel/Frame/PowerRank");
			Run(() => gm.NetworkHandle._gameBehaviour == null);

			Assert.Null(gm.NetworkHandle._gameBehaviour);
			Assert.Empty(panel.GetComponents<HeroPageControl>());
			Host.Program.Command("click UI Root/Camera/RankPanel(Clone)/FramePanel/Frame/Return");
			Assert.True(hub.activeSelf);
			Assert.Null(GameObject.Find("RankPanel(Clone)"));
		}

		// Message box: its centre button runs the callback and closes the box it sits in.
		[Fact]
		public void MessageBoxCentreButtonClosesTheBox()
		{
			bool called = false;
			GameTool.Tool.CreateWarnView("title", "OK", "text", () => called = true);
			EngineHost.Frame();
			Host.Program.Command("click UI Root/Camera/MessageBox(Clone)/btnCenter");

			Assert.True(called);
			Assert.Null(GameObject.Find("MessageBox(Clone)"));
		}
	}
}
