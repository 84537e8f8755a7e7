/*
 * Two engine-hosted checks. A collection prompt built by hand fills its count label in its first
 * frame and destroys itself after a click. The spawn pool helper hands back one pool per pool name
 * and reuses a despawned instance. Both tests reset the engine host first, and the Engine
 * collection keeps them from running in parallel with other tests of that collection.
 */
using Common.CachePool;
using PathologicalGames;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	[Collection("Engine")]
	public class PluginJobsTests
	{
		[Fact]
		public void PromptWiresItsClickInStartAndClosesWhenTapped()
		{
			EngineHost.Reset();
			GameObject page = new GameObject("CollectionPrompt(Clone)");
			GameObject frame = new GameObject("Frame");
			frame.transform.parent = page.transform;
			new GameObject("Icon", typeof(UISprite)).transform.parent = frame.transform;
			new GameObject("Num", typeof(UILabel)).transform.parent = frame.transform;
			page.AddComponent<CollectionPromptPageControl>().propNum = 3;
			EngineHost.Frame();
			// The label is read only after a frame has run the component's Start, and propNum 3
			// must show as "x3".
			Assert.Equal("x3", frame.transform.Find("Num").GetComponent<UILabel>().text);

			UICamera.Notify(page, "OnClick", null);
			EngineHost.Frame();
			// Unity's overloaded == reports a destroyed object as null, so this proves the click
			// handler destroyed the page.
			Assert.True(page == null);
		}

		[Fact]
		public void CachePoolSpawnsDespawnsAndReusesAPooledObject()
		{
			EngineHost.Reset();
			SpawnPool pool = CachePoolHelper.CreateSpawnPool("TestCache", "TestCachePool");
			// A second call with the same first argument returns the existing pool, whatever the
			// second argument says.
			Assert.Same(pool, CachePoolHelper.CreateSpawnPool("TestCache", "Other"));
			CachePoolHelper.CachePrefabObjectWithPool(pool, CachePoolHelper.GetAudioPrefab("click", "AudioPrefabs/UIAudio"));

			Transform first = CachePoolHelper.SpawnPrefabObjectWithName("click", "AudioPrefabs/UIAudio", pool);
			Assert.True(first.gameObject.activeSelf);
			CachePoolHelper.RecyclingSpine(first, pool);
			Assert.False(first.gameObject.activeSelf);

			Transform second = CachePoolHelper.SpawnPrefabObjectWithName("click", "AudioPrefabs/UIAudio", pool);
			// The despawned transform comes back rather than a new instance.
			Assert.Same(first, second);
			Assert.True(second.gameObject.activeSelf);
		}
	}
}
