/*
 * Plays UI sounds and background music as pooled prefab instances. InitObject creates or fetches
 * the shared "Audio" spawn pool and must run before playback. PlayAudio builds a prefab pool for
 * an unknown clip name on demand and spawns one instance. Effects are despawned by a coroutine
 * after five seconds. A single looping background track is kept in _mainBackgroundMusic and
 * replaced or stopped explicitly. Both kinds of sound are gated by the per-user on/off flags that
 * GetSoundAndWordConfig loads into Config.
 */
using UnityEngine;
using System.Collections;
using JalbeRex.Interface;
using PathologicalGames;
using Common.CachePool;
using XTool;

namespace Common.Audio
{
	/// <summary>
	/// Clip names serving both as prefab asset names in the audio folder and as pool keys.
	/// </summary>
	public struct  AudioName {
		public static string dianji1 = "dianji1";
		public static string shengli = "shengli";
		public static string zhujiemian = "zhujiemian";
		public static string dianji2 = "dianji2";
		public static string dianji3 = "dianji3";
		public static string fuben = "fuben";
		public static string jitan = "jitan";
		public static string zhuangbei = "zhuangbei";
		public static string qianghua = "qianghua";
		public static string jicheng = "jicheng";
		public static string shengji = "shengji";
		public static string dazhao = "dazhao";
		public static string shibai = "shibai";
		public static string fuwen1 = "fuwen1";
		public static string fuwen2 = "fuwen2";
		public static string fuwen3 = "fuwen3";
		public static string suipian = "suipian";
		public static string goumai = "goumai";
		public static string xingshu = "xingshu";
		public static string qiandao = "qiandao";
		public static string yinpin = "yinpin";
		public static string jjc = "jjc";
		public static string shuiguo1 = "shuiguo1";
		public static string shuiguo2 = "shuiguo2";
		public static string shuiguo3 = "shuiguo3";
		public static string shuiguo4 = "shuiguo4";
		public static string baozang = "baozang";
		public static string huanhu = "huanhu";
		public static string choujiang2 = "choujiang2";
		public static string choujiang1 = "choujiang1";
		public static string caizhai = "caizhai";
		public static string jinbi = "jinbi";
		public static string xuyuan = "xuyuan";
	}

	public class AudioManager : MonoBehaviour,IComponent
	{
		private SpawnPool _pool;
		/// <summary>
		/// The one current background track; starting another despawns this instance first.
		/// </summary>
		private Transform _mainBackgroundMusic;
		public static string PoolName = "Audio";
		private static string UIAudio_Path = "AudioPrefabs/UIAudio";
		private static string BattleAudio_Path = "AudioPrefabs/BattleAudio";
		// Use this for initialization
		void Start () 
		{

		}
	
		#region IComponent implementation
		public void InitObject ()
		{
			// Reuses an existing pool with the same name, so repeated initialization returns the
			// same pool.
			_pool = CachePoolHelper.CreateSpawnPool (PoolName, PoolName + "Pool");
		}
		public void RemoveObject ()
		{

		}
		#endregion

		/// <summary>
		/// Settings are stored per account under the uid followed by a fixed suffix; a missing key
		/// is written as 1, so a first-time user starts with music and effects on.
		/// </summary>
		public void GetSoundAndWordConfig()
		{
			string loginId = GameManager.Instance.UserInfo.uid.ToString ();

			if(PlayerPrefs.HasKey(loginId+"BJSound") == true)
			{
				Config.Audio_IsOpen_BJSound = PlayerPrefs.GetInt (loginId+"BJSound");
			}else{

				PlayerPrefs.SetInt(loginId+"BJSound", 1);
				Config.Audio_IsOpen_BJSound = 1;
			}
			
			if(PlayerPrefs.HasKey(loginId+"SoundEff") == true)
			{
				Config.Audio_IsOpen_SoundEff = PlayerPrefs.GetInt (loginId+"SoundEff");
			}else{
				
				PlayerPrefs.SetInt(loginId+"SoundEff", 1);
				Config.Audio_IsOpen_SoundEff = 1;
			}
		}


		/// <summary>
		/// Preloads every sound in the local sound list, one per frame; e.g. 20 sounds with
		/// addValue 0.025 move the slider by 0.5 in total. All are loaded from the UI audio folder.
		/// </summary>
		public static IEnumerator CacheAudioPrefabs(SpawnPool pool, UISlider slider, float addValue)
		{
			GameData.PBSounds localSound = GameManager.Instance.LocalSounds;
			foreach(GameData.PBSoundsProperty sound in localSound.SoundsList)
			{
				string name =  sound.Name;
				string path =  UIAudio_Path;
				XDebug.Log("cache audio name:"+name);
				PrefabPool prefab = CachePoolHelper.GetAudioPrefab(name, path);
				CachePoolHelper.CachePrefabObjectWithPool(pool, prefab,name);
				if(slider != null){
					slider.value += addValue;
				}
				yield return 0;
			}
		}

		private Transform PlayAudio(string name)
		{
			Transform rTrans = null;
			if (_pool != null)
			{
				// A name without a prefab pool gets one built from the UI audio folder before
				// spawning, so later calls reuse it.
				if(_pool.prefabs.ContainsKey(name)==false)
				{
					PrefabPool prefab = CachePoolHelper.GetAudioPrefab(name, UIAudio_Path);
					_pool.CreatePrefabPool(prefab);
				}
				rTrans = _pool.Spawn(name);
			}
			return rTrans;
		}

		private Transform PlayAudio(string name, SpawnPool spawnPool)
		{
			Transform rTrans = null;
			// This overload creates no missing prefab pools and ignores the shared pool; the
			// caller's pool must already know the name. It checks the effects flag itself.
			if (spawnPool && Config.Audio_IsOpen_SoundEff == 1)
			{
				rTrans = spawnPool.Spawn(name);
			}
			return rTrans;
		}

		public Transform PlayBackgroundMusic(string name)
		{
			if (Config.Audio_IsOpen_BJSound == 1)
			{
				if(_mainBackgroundMusic!=null)
				{
					// Returns the previous track to the pool before spawning the new one, so only
					// one background instance is tracked at a time.
					_pool.Despawn(_mainBackgroundMusic);
				}

				_mainBackgroundMusic = PlayAudio(name);
				_mainBackgroundMusic.GetComponent<AudioSource>().loop = true;
				return _mainBackgroundMusic;
			}
			return null;
		}

		public Transform BackgroundMusic
		{
			get
			{
				return _mainBackgroundMusic;
			}
			set
			{
				_mainBackgroundMusic = value;
			}
		}

		public void StopPlayBackgroundMusic()
		{
			if(BackgroundMusic!=null)
			{
				// Despawns through the shared pool and clears the reference, so a later
				// PlayBackgroundMusic does not try to despawn it again.
				StopAudio(BackgroundMusic);
				BackgroundMusic = null;
			}
		}

		#region UI播放音效
		public void PlaySoundEffect(string name)
		{
			if (Config.Audio_IsOpen_SoundEff == 1)
			{
				Transform trans = PlayAudio(name);
				// Every effect instance is returned after five seconds, whatever the length of its
				// clip.
				StartCoroutine(waitTimeEvent(trans,5));
			}
		}

		public void PlaySoundEffect(string name, SpawnPool pool){
			if (Config.Audio_IsOpen_SoundEff == 1)
			{
				Transform trans = PlayAudio(name, pool);
				StartCoroutine(waitTimeEvent(trans,5,pool));
			}
		}

		private IEnumerator waitTimeEvent(Transform trans, float waitTime){
			yield return new WaitForSeconds(waitTime);
			// Skips instances that are destroyed or inactive, such as one already stopped by
			// StopAudio.
			if((trans!=null)&&(trans.gameObject.activeSelf))
			{
				_pool.Despawn(trans);
			}
		}

		private IEnumerator waitTimeEvent(Transform trans, float waitTime, SpawnPool pool){
			yield return new WaitForSeconds(waitTime);
			if( trans != null  && trans.gameObject.activeSelf)
			{
				pool.Despawn(trans);
			}
		}

		#endregion

		public void StopAudio(Transform trans)
		{
			// Does nothing until InitObject has created the pool.
			if(_pool)
			{
				_pool.Despawn(trans);
			}
		}

		public void PauseAudio(Transform trans)
		{
			// Pause and Play act on the AudioSource only, so the instance stays spawned; Play
			// after Pause continues from the paused position.
			AudioSource source = trans.GetComponent<AudioSource>();
			source.Pause ();
		}

		public void ResumeAudio(Transform trans)
		{
			AudioSource source = trans.GetComponent<AudioSource>();
			source.Play ();
		}




	}
}
