/*
 * LogIn builds the objects of the LogIn scene and runs five frames, so that GameManager's startup
 * reads the version file and the login tables. The tests then check values from the shipped
 * tables. The second test also loads the loading panel and runs ten simulated seconds, so every
 * table is read. It checks that the lookup helpers resolve related rows: a hero's skill, the
 * monsters of a stage's waves, and the first shop item.
 */
using System;
using GameData;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The shipped tables under Assets/StreamingAssets, read by the game's own loaders.</summary>
	[Collection("Engine")]
	public class DataTests
	{
		// The LogIn scene's managers: GameManager.Awake starts ChannelManager's login setup,
		// which reads Version/LevelVersion.xml, the server table and the level table.
		static GameManager LogIn()
		{
			EngineHost.Reset();
			new GameObject("HotUpdataManager").AddComponent<HotUpdata.HotUpdataManager>();
			new GameObject("ChannelManager").AddComponent<ChannelManager>();
			GameObject version = new GameObject("Version");
			version.AddComponent<UILabel>();
			version.AddComponent<VersionUI>();
			new GameObject("UI Root");
			GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
			// Five frames give the setup started in Awake time to finish its reads before the
			// caller looks at the results.
			EngineHost.RunFrames(5);
			return gm;
		}

		[Fact]
		public void LoginReadsVersionServerAndLevelTables()
		{
			GameManager gm = LogIn();
			Assert.EndsWith(".1.0.0", VersionUI.mInstance.GetComponent<UILabel>().text);
			PBServerNameProperty server = GameTool.Tool.GetSvrItemWithID(1, gm.LocalServer);
			Assert.Equal("127.0.0.1", server.Ip);
			Assert.Equal(12001, server.Port);
			Assert.Equal(60, gm.LocalLv.lvList.Count);
		}

		[Fact]
		public void LoadingReadsEveryTableAndTheLookupsFindTheJobsRows()
		{
			GameManager gm = LogIn();
			GameObject panel = GameTool.Tool.LoadPrefab(JalbeRex.UI.SceneLoadingComponent.SceneLoadingPath, GameObject.Find("UI Root").transform);
			panel.AddComponent<LoadingPageControl>().loginGame();
			// Ten simulated seconds leave the loading page time to read every table.
			EngineHost.RunSeconds(10);
			Assert.NotNull(gm.LocalServerList);
			Assert.Equal("赵云", GetExcelLocalStruct.GetPBHeroItem(1000001).Name);
			Assert.Equal(5, GetExcelLocalStruct.GetSkillItem(GetExcelLocalStruct.GetPBHeroItem(1000001).Skill1).TigerType);
			PBMapProperty stage = GetExcelLocalStruct.GetPBMapPropertyBy(11101);
			Assert.Equal(1, stage.Seat);
			// Split with RemoveEmptyEntries, so an entry like "1001|" yields only its id. Each id
			// must find a monster row carrying that same ID.
			foreach (string wave in new[] { stage.MonsterArr1, stage.MonsterArr2, stage.MonsterArr3 })
				foreach (string id in wave.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
					Assert.Equal(int.Parse(id), GetExcelLocalStruct.GetMonsterItem(int.Parse(id)).ID);
			Assert.Equal(1400001, gm.LocalShoop.ShopList[0].ItemID);
			Assert.Equal("经验药水", GetExcelLocalStruct.GetPBItemProperty(1400001).Name);
		}
	}
}
