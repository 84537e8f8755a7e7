/*
 * Runs the timed attack phase of a battle. Kills fill a static fire gauge, and once it is full the
 * phase pauses the battle timer, switches the camera, loads the attack panel and counts down while
 * each tap adds a fixed damage amount. InitObject must run first, then BeginATK, whose camera
 * callback initATKPanel builds the panel and slider and starts either a tutorial hand loop (first
 * battle) or the one-second countdown. When the countdown passes zero, EndATK plays the closing
 * effects, and one second later delayEndATK restores the battle and sends the total damage to
 * every target.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;
using JalbeRex.Interface;
using Common.Audio;
using BattleSystem.Component;
using System;

namespace BattleSystem
{
    public class ATKPanelManager : MonoBehaviour,IComponent
    {
         /// <summary>
         /// This field is static and InitObject overwrites it from configuration, so every instance
         /// sees the last value loaded.
         /// </summary>
         public static uint FireValue_Max = 1000;

        private int _timer;
        private Battle _battle;

        /// <summary>
        /// This static gauge value is shared by all instances; UpdateFireValue fills it and
        /// BeginATK resets it.
        /// </summary>
        public static uint FireValue_Current;
        private static uint FireValue_kill;

        /// <summary>
        /// The countdown length in seconds is replaced by InitObject's countDown argument and
        /// copied to _timer on each BeginATK.
        /// </summary>
        private int _maxTime=5;

        /// <summary>
        /// once is the damage added per tap, and current is the running total for the current
        /// phase.
        /// </summary>
        private uint FireValue_Damage_once;
        private uint FireValue_Damage_current;

        private PathologicalGames.SpawnPool _pool;
        private GameObject effect_01_01_02;
        /// <summary>
        /// EndATK despawns these pooled transforms in reverse order.
        /// </summary>
        private List<Transform> _effect_02_List = new List<Transform>();
        private SliderComponent _sliderComponent;

        private ATKPanelControl _atkPanelControl;

        private SwitchCamera _switchCamera;

        private string Effect_05_Name = "05";
        private string Effect_Path = "Common/JinGu";

        public bool IsPlay { get; set; }

        private Vector3 _centerPostion = Vector3.zero;

        /// <summary>
        /// This is true while the first-battle tutorial hand runs in place of the countdown.
        /// </summary>
        private bool _isnewlead;

        /// <summary>
        /// This holds the scale passed back by the camera switch, which is reused for the start and
        /// end effects.
        /// </summary>
        private float _effectScale=1;
        
        void Start()
        {
           
        }

        void OnDestroy()
        {
            ClearAll();
            Resources.UnloadUnusedAssets();
        }

        private void ClearAll()
        {
            _battle = null;
            _pool = null;
            _effect_02_List = null;
            effect_01_01_02 = null;
            _sliderComponent = null;

            _atkPanelControl = null;
            _switchCamera = null;
        }

        public void InitObject()
        {
        }

        public void InitObject(int countDown,Battle battle, string spinePath, PathologicalGames.SpawnPool pool)
        {
            _maxTime = countDown;

            _timer = countDown;
            _battle = battle;
            _pool = pool;

            GameData.PBFator fator=GameManager.Instance.LocalFator;

            // The fire constants come from configuration entries 90 to 93. Per-tap damage is the
            // user level raised to entry 92 plus entry 93, truncated to uint: level 10, exponent 2
            // and offset 5 give 105.
            FireValue_Max = (uint)fator.fatoritem[90].RatioVal;
            FireValue_kill = (uint)fator.fatoritem[91].RatioVal;
            FireValue_Damage_once = (uint)(Mathf.Pow(GameManager.Instance.UserInfo.lv, fator.fatoritem[92].RatioVal) + fator.fatoritem[93].RatioVal);

        }
       

        public void BeginATK()
        {
            IsPlay = true;

            // The flag is copied so newlead_EndEvent can clear it locally without touching
            // BattleManager.
            _isnewlead=BattleManager._isFistBattle;
            //暂停游戏
            if (_battle != null)
            {
                // The enemy center serves as the camera target and later as the spawn point of the
                // bomb effect.
                _centerPostion = SkillHelper.GetCenterWithActorList(_battle.EnemiesList);
                
                // Enemies are raised to render queue 5000 for the phase, and delayEndATK puts them
                // back to 3000.
                _battle.SetRenderQ_AllCamp(Camp.Enemy, 5000);
                _battle.BattleUI.BattleTimerComponent.PauseTimer();
                _battle.BattleUI.SetShowForegroundPanel(false);
            }

            //初始化值
            FireValue_Damage_current = 0;
            // The damage total and the fire gauge both restart from zero each phase;
            // UpdateFireValue(0) adds nothing and only logs.
            UpdateDamageLabel(0);
            FireValue_Current = 0;
            UpdateFireValue(0);

            _timer = _maxTime;

            //切换镜头

            if (_switchCamera == null)
            {
                // The camera switch is added only once, and the start sequence continues in
                // initATKPanel when SwitchCamera calls back with a scale.
                _switchCamera = this.gameObject.AddComponent<SwitchCamera>();
                _switchCamera.Init(_centerPostion, GameObject.Find("Camera").GetComponent<Camera>(),initATKPanel);
            }
        }

        private void invokeBeginATK()
        {
            //播放特效
            this.ATKControl.AddContinueEffect(1.5f);
            //开始计时
            if (_isnewlead)
            {
                // The first hand spawns at once, and InvokeRepeating adds another each second
                // until newlead_EndEvent cancels it.
                FirstInEvent();

                this.InvokeRepeating("FirstInEvent", 0.0f, 1.0f);
            }
            else
            {
                // With zero delay, the first tick shows the full countdown right away.
                this.InvokeRepeating("timerEvent", 0.0f, 1.0f);
            }
            
        }


        private void initATKPanel(float scale)
        {
            _effectScale = scale;
            if (_atkPanelControl == null)
            {
                _atkPanelControl = GameTool.Tool.LoadPrefab("Prefabs/BattleScene/UI/OfficialMode/ATKPanel", _battle.transform).GetComponent<ATKPanelControl>();
                // The panel is parented under the battle and placed at the camera's local
                // position, with z -100 as set by ATKPanelControl.Init.
                _atkPanelControl.Init(scale, GameObject.Find("Camera").transform.localPosition);

                _atkPanelControl.AddStartEffect(_effectScale);
            }
            if (_sliderComponent == null)
            {
                _sliderComponent = this.gameObject.AddComponent<SliderComponent>();
                // The slider gets newlead_EndEvent as its callback, which ends the tutorial loop
                // and starts the countdown.
                _sliderComponent.InitObject(_battle, this,newlead_EndEvent);
            }
            // The continuous effect and the timer start half a second later.
            this.Invoke("invokeBeginATK", 0.5f);
        }

        private void newlead_EndEvent()
        {
            // The guard keeps a repeated callback from starting a second timerEvent loop.
            if (_isnewlead)
            {
                this.CancelInvoke("FirstInEvent");
                this.InvokeRepeating("timerEvent", 0.0f, 1.0f);
                _isnewlead = false;
            }
        }
        private void FirstInEvent()
        {
            Vector3 pos1 = new Vector3(344, 110, 0);
            Vector3 pos2 = new Vector3(14, -60, 0);
            float duration = 0.5f;

            GameObject shou = GameTool.Tool.LoadPrefab("Prefabs/BattleScene/shou", _atkPanelControl.transform);
            shou.transform.localPosition = pos1;
            // pos1 is a local position under the panel, while pos2 is turned into a world target
            // through this manager's local-to-world matrix.
            Vector3 move_Pos=this.transform.localToWorldMatrix.MultiplyPoint( pos2);
            Action complete_ = () =>
            {
                GameObject.Destroy(shou);
            };
            // The hand moves for one second and is destroyed on completion.
            LTDescr des = LeanTween.move(shou, move_Pos, 1).setOnComplete(complete_);
        }




        public void EndATK()
        {
            // Stopping the countdown first keeps timerEvent from calling EndATK again.
            this.CancelInvoke("timerEvent");
            playSkillAudio(AudioName.shuiguo4);
            this.Invoke("playBombEffect", 0.3f);
            if (this.ATKControl != null)
            {
                this.ATKControl.RemoveContinueEffect();
                this.ATKControl.AddEndEffect(_effectScale);
            }
            if (_effect_02_List.Count > 0)
            {
                // Iterating in reverse means removing entries does not shift the ones still to
                // visit.
                for (int i = _effect_02_List.Count - 1; i >= 0; i--)
                {
                    Transform go = _effect_02_List[i];
                    _effect_02_List.Remove(go);

                    _pool.Despawn((Transform)go);
                }
            }
            if (_sliderComponent != null)
            {
                _sliderComponent.RemoveObject();
                _sliderComponent = null;
            }
            // Restoring the battle and sending damage wait one second, after the end effects have
            // started.
            this.Invoke("delayEndATK", 1);

        }
        private void delayEndATK()
        {
            if (_battle != null)
            {
                _battle.SetRenderQ_AllCamp(Camp.Enemy, 3000);
                _battle.BattleUI.BattleTimerComponent.ResumeTimer();
            }
            // The damage sent is the total that the taps built up during the phase.
            sendDamageMsg();

            if (_switchCamera != null)
            {
                _switchCamera.Remove();
            }

            if (this.ATKControl != null)
            {
                Destroy(this.ATKControl.gameObject);
                this.ATKControl = null;
            }
            _battle.BattleUI.SetShowForegroundPanel(true);
           
            // IsPlay turns false only here, about one second after EndATK.
            IsPlay = false;
        }
        private void playBombEffect()
        {
            PrefabPool pool = Common.CachePool.CachePoolHelper.GetCommonPrefab(Effect_05_Name, Effect_Path, _pool);
            Transform t = Common.CachePool.CachePoolHelper.SpawnPrefabObject(pool, _pool);
            t.localPosition = _centerPostion;
            // A pooled instance may already carry a ComponentDestroy from an earlier spawn, so one
            // is added only when none is present.
            if (t.gameObject.GetComponent<ComponentDestroy>() == null)
            {
                t.gameObject.AddComponent<ComponentDestroy>().InitObject(3);
            }


            GameTool.Tool.SetRendererLevel(4000, t.gameObject);
        
        }
        //伤害
        private void sendDamageMsg()
        {
            if (_battle != null)
            {
                // Every actor returned as an enemy of the hero camp gets the same full total as
                // msgValue, and then its hit message is dispatched with no delay.
                List<Actor> _monsters = _battle.getEnemiesList(Camp.Hero);
                for (int i = 0; i < _monsters.Count; i++)
                {

                    Actor _monster = _monsters[i];
                    _monster.BaseProperty.msgValue = (int)FireValue_Damage_current;
                    MessageDispatcher.Instance().DispatchMessage(0.0f, _battle.ID(), _monster.BaseProperty.fsmID, (int)MessageType.AUTO_BATTLE_BeHited, this);
                }
            }

        }


        private void timerEvent()
        {
            updateTimerLabel(_timer);

            // With _maxTime 5 the ticks show 5, 4, 3, 2, 1 and 0. The seventh tick sees -1, shows
            // 0 and ends the phase, and the decrement below still runs on that last tick.
            if (_timer < 0)
            {
                EndATK();
                _battle.EndFire();

            }

            _timer--;
        }




        public void RemoveObject()
        {
            if (_switchCamera != null)
            {
                _switchCamera.Remove();
            }
            // This destroys only this component, not its GameObject.
            Destroy(this);

        }

        /// <summary>
        /// 更新ui
        /// </summary>
        public uint UpdateDamageLabel()
        {
            // One tap's damage is added, the label is refreshed and the per-tap amount is
            // returned; three taps at 105 show 315.
            FireValue_Damage_current += FireValue_Damage_once;
            UpdateDamageLabel(FireValue_Damage_current);
            return FireValue_Damage_once;
        }
        public void UpdateDamageLabel(uint value)
        {
            if (this.ATKControl != null)
            {
                this.ATKControl.UpdateDamageLabel(value);
            }
        }
        private void updateTimerLabel(int value)
        {
            if (this.ATKControl != null)
            {
                // Negative values on the final tick are shown as 0, so the cast to uint cannot
                // wrap.
                value = value < 0 ? 0 : value;
                this.ATKControl.UpdateTimeLabel((uint)value);
            }
        }
        public ATKPanelControl ATKControl
        {
            set
            {
                _atkPanelControl = value;
            }
            get
            {
                return _atkPanelControl;
            }
        }

        #region 音效播放
        public void playSkillAudio(string str)
        {
            // An empty name plays nothing. A name not yet in the battle pool is registered from
            // AudioPrefabs/UIAudio before it is played.
            if (str != string.Empty)
            {
                PathologicalGames.SpawnPool _pool1 = PathologicalGames.PoolManager.Pools[BattleManager.PoolName];
                if (!PathologicalGames.PoolManager.Pools[BattleManager.PoolName].prefabs.ContainsKey(str))   //如果不包含  将资源拖到场景词条
                {

                    PrefabPool prefabPool = Common.CachePool.CachePoolHelper.GetAudioPrefab(str, "AudioPrefabs/UIAudio");

                    _pool1.CreatePrefabPool(prefabPool);

                }
                GameManager.Instance.AudioManager.PlaySoundEffect(str, _pool1);
            }
        }

        #endregion 


        public void UpdateFireValue()
        {
            
            // Kill amounts are added only while the gauge is below the max, so it can overshoot
            // once: with max 1000 and kill 300 it goes 0, 300, 600, 900, 1200 and then stops.
            if (FireValue_Current < FireValue_Max)
            {
                FireValue_Current += FireValue_kill;
            }
            Debug.Log("Fire_Current1:"+FireValue_Current);
        }

        public void UpdateFireValue(uint value)
        {
            FireValue_Current += value;
            Debug.Log("Fire_Current2:" + FireValue_Current);
        }

        public float GetFireScale()
        {
            // The ratio goes above 1 after an overshoot (1200/1000 gives 1.2), and a max of 0
            // gives infinity or NaN from float division.
            return (float)FireValue_Current / (float)FireValue_Max;
        }

        public bool CanPlayATK()
        {
            // && binds tighter than ||, so Config.IsTestATKPanel alone allows the phase. Otherwise
            // the gauge must be full and no hero may be in its skill state.
            if (FireValue_Current >= FireValue_Max && isSkillState_allActors() || Config.IsTestATKPanel )
            {
                return true;
            }

            return false;
        }

        private bool isSkillState_allActors()
        {
            // With no battle set, the check passes.
            if (_battle != null)
            {
                for(int i = 0; i < _battle.HeroesList.Count;i++)
                {
                    Actor _hero = _battle.HeroesList[i];
                    if (_hero.CurrentStateName == ActorState.SkillState)
                    {
                        return false;
                    }
                }
            }
            return true;

        }
    }
}
