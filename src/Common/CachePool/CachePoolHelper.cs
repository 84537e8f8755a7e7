/*
 * Builds, fills and reads object pools for spine actor models, audio clips and effect prefabs
 * loaded from Resources. CreateSpawnPool makes or reuses a named pool. The Get…Prefab methods load
 * an asset and wrap it in a PrefabPool with preload, cull and instance-limit settings for its
 * kind, returning null when loading fails. The Load…, Preload… and Cache… methods register those
 * prefab pools ahead of use, mostly as coroutines that spread the work over frames and can advance
 * a loading slider. The Spawn… methods create missing prefab pools lazily before spawning.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using JalbeRex.Common;
using PathologicalGames;
using GameData;
using XTool;


namespace Common.CachePool
{
	public class CachePoolHelper : MonoBehaviour {

		/// <summary>
		/// Name of the shared pool used by WriteSpwanWhenDestroy.
		/// </summary>
		public static string PoolName = "CommonCache";
		/// <summary>
		/// Resources folder for actor models used by the preload methods.
		/// </summary>
		public static string SpinePath = "Prefabs/BattleScene/Actor";

		/// <summary>
		/// Creates the pool.
		/// </summary>
		/// <returns>The pool.</returns>
		/// <param name="name">Name.</param>
		/// <param name="gameObjectName">Game object name.</param>
		public static SpawnPool CreateSpawnPool(string name, string gameObjectName){

			SpawnPool spawnPool = null;
			// An existing pool is returned as it is; only a new pool gets the object name,
			// persistence across scene loads and an identity group transform.
			if (PoolManager.Pools.ContainsKey (name) == false) {
				spawnPool = PoolManager.Pools.Create (name);
				spawnPool.name = gameObjectName;
				spawnPool.dontDestroyOnLoad = true;
				spawnPool.group.localPosition = Vector3.zero;
				spawnPool.group.localScale = Vector3.one;
				spawnPool.group.localRotation = Quaternion.identity;
			} else {
				spawnPool = PoolManager.Pools [name];
			}
			return spawnPool;
		}


		/// <summary>
		/// Loads the spine with pool.
		/// </summary>
		/// <returns>The spine with pool.</returns>
		/// <param name="heroList">Hero list.</param>
		/// <param name="pool">Pool.</param>
		/// <param name="localHero">Local hero.</param>
		/// <param name="prefabPath">Prefab path.</param>
		public static IEnumerator LoadSpineWithPool(PBHeroInfoList heroList, SpawnPool pool, PBHero localHero, string prefabPath)
		{
			// A model shared by several heroes gets a single prefab pool, because the check sees
			// the pool created for the first of them.
			for (int i = 0; i < heroList.HeroListInfo.Count; i++){

				PBHeroListStruct heroStruct = heroList.HeroListInfo[i];
				PBHeroItem item = BattleSystem.ActorHelper.GetHeroPropertyWithID(heroStruct.itemid,localHero);

				string name = item.Model;

				if(pool.prefabs.ContainsKey(name)==false)
				{
					PrefabPool prefab = GetSpinePrefab(name, prefabPath, pool);
					pool.CreatePrefabPool(prefab);
					// A frame is yielded only when a prefab pool was created, so heroes whose
					// model is already pooled cost no frame.
					yield return 0;
				}
			}
		}

		public static IEnumerator LoadSpineWithPool(PBHeroInfoList heroList, SpawnPool pool, PBHero localHero, string prefabPath, UISlider slider, float addValue)
		{
			for (int i = 0; i < heroList.HeroListInfo.Count; i++){
				PBHeroListStruct heroStruct = heroList.HeroListInfo[i];
				PBHeroItem item = BattleSystem.ActorHelper.GetHeroPropertyWithID(heroStruct.itemid,localHero);
				string name = item.Model;
				if(pool.prefabs.ContainsKey(name)==false)
				{
					PrefabPool prefab = GetSpinePrefab(name, prefabPath, pool);
					pool.CreatePrefabPool(prefab);
					// The slider advances only for newly pooled models; e.g. 5 heroes with 2
					// already pooled and addValue 0.1 add 0.3. Here slider must not be null.
					slider.value += addValue;
					yield return 0;
				}
			}
		}

		/// <summary>
		/// Spawns the spine.
		/// </summary>
		/// <returns>The spine.</returns>
		/// <param name="name">Name.</param>
		/// <param name="path">Path.</param>
		/// <param name="spawnPool">Spawn pool.</param>
		public static Transform SpawnPrefabObjectWithName(string name, string path, SpawnPool spawnPool){
			Debug.Log("name :" + name);
			// Loads and registers the model from path on first use; later calls reuse that prefab
			// pool.
			if (spawnPool.prefabs.ContainsKey(name) == false) {
				PrefabPool prefab = GetSpinePrefab(name, path, spawnPool);
				spawnPool.CreatePrefabPool(prefab);
			}
			Transform trans = spawnPool.Spawn (name);
			SkeletonAnimation skeAnim = trans.GetComponent<SkeletonAnimation> ();

			// Every spawn re-enables the spine animation and disables the box collider, so a
			// reused instance starts animated and without an active collider whatever state it was
			// returned in.
			if (skeAnim != null && skeAnim.enabled == false) {
				skeAnim.enabled = true;
			}
			
			BoxCollider boxCollider = trans.GetComponent<BoxCollider>();
			if (boxCollider != null && boxCollider.enabled) {
				boxCollider.enabled = false;
			}

			return trans;
		}

		/// <summary>
		/// Returns the spine to its pool.
		/// </summary>
		/// <param name="trans">Trans.</param>
		/// <param name="spawnPool">Spawn pool.</param>
		public static void RecyclingSpine(Transform trans, SpawnPool spawnPool){
			// Reparented under the pool before despawning, so the returned instance no longer
			// hangs under the caller's hierarchy.
			trans.parent = spawnPool.transform;
			spawnPool.Despawn (trans);
		}

		public static Transform SpawnPrefabObject(PrefabPool prefab, SpawnPool spawnPool){
			// The lookup is keyed by the prefab asset's name, while the spawn uses the prefab
			// reference.
			if (spawnPool.prefabs.ContainsKey(prefab.prefab.name) == false) {
				spawnPool.CreatePrefabPool(prefab);
			}
			Transform trans = spawnPool.Spawn (prefab.prefab);
			SkeletonAnimation skeAnim = trans.GetComponent<SkeletonAnimation> ();
			
			if (skeAnim != null && skeAnim.enabled == false) {
				skeAnim.enabled = true;
			}
			
			BoxCollider boxCollider = trans.GetComponent<BoxCollider>();
			if (boxCollider != null && boxCollider.enabled) {
				boxCollider.enabled = false;
			}
			
			return trans;
		}

		public static void WriteSpwanWhenDestroy(GameObject heroModel){
			// Works on the shared CommonCache pool and reparents the model before despawning, as
			// RecyclingSpine does.
			if(PoolManager.Pools[PoolName] !=null)
			{
				heroModel.transform.parent = PoolManager.Pools[PoolName].transform;
				PoolManager.Pools[PoolName].Despawn(heroModel.transform);
			}
		}

		public static void CachePrefabObjectWithPool(SpawnPool spawnPool, PrefabPool prefab, string name)
		{
			XDebug.Log("name:" + name);
			// A null prefab, which the Get…Prefab methods return on a failed load, is ignored.
			if (prefab != null) {
				if(spawnPool.prefabs.ContainsKey(name) == false)
				{
					spawnPool.CreatePrefabPool(prefab);
				}
				else{
					// When the prefab pool exists, one instance is spawned and immediately
					// despawned, leaving a ready instance in the pool.
					Transform trans = spawnPool.Spawn(name);
					spawnPool.Despawn(trans);
				}
			}
		}

		public static void CachePrefabObjectWithPool(SpawnPool spawnPool, PrefabPool prefab){
			// Same as the overload above, with the key taken from prefab.prefab.name; the log line
			// handles a null prefab.
			XDebug.Log("name:" + (prefab != null ? prefab.prefab.name : "null"));
			if (prefab != null) {
				if(spawnPool.prefabs.ContainsKey(prefab.prefab.name) == false)
				{
					spawnPool.CreatePrefabPool(prefab);
				}
				else{
					Transform trans = spawnPool.Spawn(prefab.prefab.name);
					spawnPool.Despawn(trans);
				}
			}
		}

		public static PrefabPool GetSpinePrefab(string name, string path, SpawnPool spawnPool)
		{
			Transform prefab = null;
			// Path and name are joined as path/name; no extension is stripped on this route.
			prefab = LoadAssetPrefab<Transform>(path, name);
			
			PrefabPool pool = null;
			if (prefab != null) {
				// The NGUI layer is set on the prefab and all its children before pooling, so
				// every spawned instance inherits it.
				BattleSystem.ActorHelper.SetMarkLayerAllChilds ("NGUI", prefab.gameObject);
				
				// These changes apply to the loaded asset itself, so every instance spawned from
				// it starts with identity rotation and unit scale.
				prefab.localRotation = Quaternion.Euler(Vector3.zero);
				prefab.localScale = Vector3.one;
				
				// 设置到池中
				pool = new PrefabPool(prefab);
				// Actor models: one instance preloaded over frames, despawned instances never
				// culled, at most 20 live instances handled first-in-first-out.
				pool.preloadAmount = 1;
				pool.preloadTime = true;
				pool.preloadFrames = 1;
				pool.cullDespawned = false;
				pool.cullAbove = 1;
				pool.cullDelay = 90;
				pool.cullMaxPerPass = 1;
				pool.limitInstances = true;
				pool.limitAmount = 20;
				pool.limitFIFO = true;
			}
			return pool;
		}

		public static PrefabPool GetAudioPrefab(string name, string path){
			XDebug.Log("Audio Name :" + name);
			Transform prefab = null;
			// The built path goes to the one-argument loader, which strips any file extension.
			string itemPath = path + "/" + name;
			prefab = LoadAssetPrefab<Transform>(itemPath);
			
			PrefabPool pool = null;
			if (prefab != null) {
				prefab.localRotation = Quaternion.Euler(Vector3.zero);
				prefab.localScale = Vector3.one;
				
				// 设置到池中
				pool = new PrefabPool(prefab);
				// Audio: one instance preloaded at once, despawned instances culled down to 1
				// after a delay of 30 at up to 2 per pass, and at most 5 instances.
				pool.preloadAmount = 1;
				pool.preloadTime = false;
				pool.preloadFrames = 1;
				pool.cullDespawned = true;
				pool.cullAbove = 1;
				pool.cullDelay = 30;
				pool.cullMaxPerPass = 2;
				pool.limitInstances = true;
				pool.limitAmount = 5;
				pool.limitFIFO = true;
			}
			return pool;
		}

		/// <summary>
		/// 血条、特效、buff 等公共预设 path/name 的缓存池(载入失败返回 null)
		/// </summary>
		public static PrefabPool GetCommonPrefab(string name, string path, SpawnPool spawnPool, bool preloadTime = true)
		{
			Transform prefab = LoadAssetPrefab<Transform>(path, name);
			PrefabPool pool = null;
			if (prefab != null) {
				// Only the preload settings are set; cull and limit settings keep the PrefabPool
				// defaults.
				pool = new PrefabPool(prefab);
				pool.preloadAmount = 1;
				pool.preloadTime = preloadTime;
				pool.preloadFrames = 1;
			}
			return pool;
		}

		/// <summary>
		/// 受击数字：同时会出现很多个，预先多放几个
		/// </summary>
		public static PrefabPool GetHeadFontsPrefab(string name, string path, SpawnPool spawnPool)
		{
			PrefabPool pool = GetCommonPrefab(name, path, spawnPool);
			if (pool != null) {
				// Same load as GetCommonPrefab, with the preload count raised from 1 to 10.
				pool.preloadAmount = 10;
			}
			return pool;
		}

		/// <summary>
		/// 缓存角色 4 个技能的特效(Effect/Actor/模型名 下的 ReleaseEff, FlyEff, SkillEff, LastEff, Bomb)
		/// </summary>
		public static void PreloadActorEffect(int skill1, int skill2, int skill3, int skill4, string model, PBSkill localSkill, SpawnPool spawnPool)
		{
			// The four skill IDs are looked up in order; an ID missing from localSkill.skillList
			// is skipped.
			foreach (int skillID in new int[] { skill1, skill2, skill3, skill4 }) {
				PBSkillItem item = localSkill.skillList.Find(a => a.ID == skillID);
				if (item == null) {
					continue;
				}
				foreach (string effect in new string[] { item.ReleaseEff, item.FlyEff, item.SkillEff, item.LastEff, item.Bomb }) {
					// Empty effect names and effects already pooled are skipped; each effect loads
					// from Effect/Actor/<model>/<effect>.
					if (!string.IsNullOrEmpty(effect) && spawnPool.prefabs.ContainsKey(effect) == false) {
						CachePrefabObjectWithPool(spawnPool, GetCommonPrefab(effect, "Effect/Actor/" + model, spawnPool));
					}
				}
			}
		}

		/// <summary>
		/// 缓存英雄的模型和技能特效，每个英雄一帧
		/// </summary>
		public static IEnumerator PreloadHeroPropertyPrefab(List<BattleSystem.HeroProperty> heroesList, SpawnPool spawnPool, PBSkill localSkill, UISlider slider)
		{
			// A hero with monster properties is cached as a monster; otherwise its HeroItem model
			// and skills are cached, and a hero with neither only costs a frame.
			for (int i = 0; i < heroesList.Count; i++) {
				BattleSystem.HeroProperty hero = heroesList[i];
				if (hero.heroProperty_monster != null) {
					PreloadMonster(hero.heroProperty_monster, spawnPool, localSkill);
				} else if (hero.HeroItem != null) {
					CachePrefabObjectWithPool(spawnPool, GetSpinePrefab(hero.HeroItem.Model, SpinePath, spawnPool), hero.HeroItem.Model);
					PreloadActorEffect(hero.HeroItem.Skill1, hero.HeroItem.Skill2, hero.HeroItem.Skill3, hero.HeroItem.Skill4, hero.HeroItem.Model, localSkill, spawnPool);
				}
				// One frame per hero, whether or not anything was loaded.
				yield return 0;
			}
		}

		/// <summary>
		/// 缓存前 levelNumb 波敌人(每波为 "怪物id|怪物id|")的模型和技能特效，每波一帧
		/// </summary>
		public static IEnumerator PreloadMonsterPrefab(string[] enemiesArray, int levelNumb, PBMonster localMonster, SpawnPool spawnPool, PBSkill localSkill, UISlider slider)
		{
			// Stops at levelNumb waves, at the array length or on a null array, whichever comes
			// first; e.g. {"101|102|", "103|"} with levelNumb 1 preloads monsters 101 and 102
			// only.
			for (int i = 0; enemiesArray != null && i < levelNumb && i < enemiesArray.Length; i++) {
				foreach (string idString in enemiesArray[i].Split('|')) {
					// The trailing '|' leaves an empty last element, skipped here; any other
					// non-numeric id makes int.Parse throw.
					if (idString != string.Empty) {
						PreloadMonster(BattleSystem.ActorHelper.GetMonsterPropertyWithID(int.Parse(idString), localMonster), spawnPool, localSkill);
					}
				}
				yield return 0;
			}
		}

		static void PreloadMonster(PBMonsterProperty monster, SpawnPool spawnPool, PBSkill localSkill)
		{
			CachePrefabObjectWithPool(spawnPool, GetSpinePrefab(monster.Model, SpinePath, spawnPool), monster.Model);
			// The parsed array is read at indexes 0 to 3, so four entries are expected.
			BattleSystem.MonsterSkillItem[] skills = BattleSystem.BattleHelper.parseSkilles(monster.Skill1, monster.Skill2, monster.Skill3, monster.Skill4);
			PreloadActorEffect(skills[0].skillID, skills[1].skillID, skills[2].skillID, skills[3].skillID, monster.Model, localSkill, spawnPool);
		}

		public static T LoadAssetPrefab<T>(string path) where T : UnityEngine.Object {
			
			XDebug.Log("---Load Prefab path : " + path);
			// Resources.Load takes paths without an extension; e.g.
			// "AudioPrefabs/UIAudio/click.mp3" becomes "AudioPrefabs/UIAudio/click".
			string extension = Path.GetExtension(path);
			if (!string.IsNullOrEmpty(extension))
			{
				path = path.Replace(extension, string.Empty);
			}
			// Resources.Load returns null when no asset of type T exists at the path.
			T result = Resources.Load<T>(path);
			return result;
		}

		public static T LoadAssetPrefab<T>(string path, string name) where T : UnityEngine.Object {
			string itemPath = path + "/" + name;

			XDebug.Log("---Load Prefab path : " + itemPath);
			// Unlike the one-argument overload, no extension is stripped here.
			T result = Resources.Load<T>(itemPath);
			return result;
		}

	}
}
