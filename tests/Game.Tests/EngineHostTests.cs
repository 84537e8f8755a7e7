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
			Host.Scenes.Register();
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
	}
}
