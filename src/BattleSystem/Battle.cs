/*
 * Runs one battle scene as a Unity component. On Start it finds the BattleManager on the
 * "GameManager" object, then either hands the battle to a StoryMgr for type7 or builds the UI,
 * spawn pool, data, music, state machine and ATK panel in a fixed order. Each FixedUpdate advances
 * the battle state machine unless the pause flag is set. initBattle fills each level by spawning
 * heroes on level 1 and enemies on every level from the shared pool. The hero, enemy and
 * behaviour-entity lists are the shared state that the pause modes, render-queue setters, death
 * checks and star rating all read. OnDestroy restores the time scale, removes the actors and the
 * entity registration, and then drops every reference.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;
using XTool;
using Common.Audio;
using PathologicalGames;
using BattleSystem.PBD;
using GameTool;

namespace BattleSystem
{
    /// <summary>
    /// Registered with EntityManager under _battleID in initStateMachine, so messages sent with
    /// this.ID() as the sender come from this entity.
    /// </summary>
    public class Battle : BaseGameEntity
    {
        /// <summary>
        /// Set by createBattleUI through the BattleUI setter, or found lazily by the BattleUI
        /// getter; pauseGame, skillTime and ATKTime read this field directly instead of going
        /// through the getter.
        /// </summary>
        private BattleUIControl _battleUIControl;
        /// <summary>
        /// Filled lazily by the BattleManager property. initPool reads that property before
        /// initEnemies uses this field directly, so the field is already set when enemies spawn.
        /// </summary>
        private BattleManager _battleManager;
        /// <summary>
        /// Public and added in initComponent only when nothing has assigned it already.
        /// </summary>
        public BattleEndCallBack _battleEndCallBack;
        /// <summary>
        /// Stays null until initStateMachine runs; FixedUpdate checks for that, so a battle that
        /// never initialised does no updates.
        /// </summary>
        private StateMachine<Battle> _stateMachine;
        /// <summary>
        /// Created only for non-type7 battles, which is why BeginFire and UpdateFireSlider test it
        /// for null.
        /// </summary>
        private ATKPanelManager _atkPanelManager;
        /// <summary>
        /// initData replaces it with an empty list, initHeres fills it, and ClearAll sets it to
        /// null.
        /// </summary>
        [SerializeField]
        private List<Actor> _heroesList;
        /// <summary>
        /// initData replaces it with an empty list; initEnemies clears and refills it for every
        /// level.
        /// </summary>
        [SerializeField]
        private List<Actor> _enemiesList;
        /// <summary>
        /// Entities here are paused by pauseBulletPanel, included in render-queue changes, and
        /// cleared in DestroyObject.
        /// </summary>
        [SerializeField]
        private List<BehaviorEntity> _behaviorEntityList = new List<BehaviorEntity>();      //消息实体
        /// <summary>
        /// When true, FixedUpdate skips SMUpdate; pauseGame, skillTime and ATKTime set it.
        /// </summary>
        private bool _isPauseGame=false;
        /// <summary>
        /// initBattleUI resets it to false, and initHeres forces it to true for type4, type5 and
        /// type6.
        /// </summary>
        [SerializeField]
        private bool _isAutoBattle = false;
        public bool isEndBattle = false;
        public bool isForbid = false;
        private GameMode _gameMode;
        private PathologicalGames.SpawnPool _mySpawnPool;
        /// <summary>
        /// One-based level index: initBattle and initEnemies subtract one from it to index the
        /// background and enemy arrays.
        /// </summary>
        private int _currentLevelNumb = 1;
        private string path_battleUI = "Prefabs/BattleScene/UI/OfficialMode/BattleScene";
        private string path_camera = "UI Root/Camera";
        /// <summary>
        /// Handed to ATKPanelManager.InitObject together with the spine path and the spawn pool.
        /// </summary>
        private int FireTime = 5;
        private string AtkSpinePath = "Prefabs/BattleScene/Actor/atk";
        /// <summary>
        /// Static, so this value and _isWin are shared by all Battle instances and outlive any
        /// single battle object.
        /// </summary>
        public static bool _endBattle = false;
        public static bool _isWin=false;
        public int GoldNumber { get; set; }
        public int StarNumber { get; set; }
        /// <summary>
        /// Transform returned by PlayBackgroundMusic; StopBattleAudio despawns it back into the
        /// audio pool.
        /// </summary>
        private Transform _bgAudio;
        /// <summary>
        /// Applied through SetID in initStateMachine, before the entity is registered.
        /// </summary>
        private int _battleID = 1;
   

        /// <summary>
        /// Battle setup runs first, and the end-callback component is attached only after it.
        /// </summary>
        private void Start()
        {
            isCanInitBattle();
            initComponent();
            
        }

        /// <summary>
        /// Only drops references and destroys nothing; OnDestroy calls it after DestroyObject,
        /// which still needs the lists.
        /// </summary>
        private void ClearAll()
        {
            _battleUIControl=null;
            _battleManager=null;
            _mySpawnPool = null;
            _stateMachine = null;
            _atkPanelManager = null;
            _heroesList = null;
            _enemiesList = null;
        }
        /// <summary>
        /// The null check keeps a callback assigned elsewhere and avoids adding a second component.
        /// </summary>
        private void initComponent()
        {
            if (_battleEndCallBack==null)
            {
                _battleEndCallBack = this.gameObject.AddComponent<BattleEndCallBack>();
                _battleEndCallBack.InitObject(this);
            }
        }
        /// <summary>
        /// BattleUIControl must already be on this GameObject; GetComponent returns null otherwise
        /// and InitObject would fail. Assigning through the setter caches the component, so the
        /// getter skips its search for "BattleScene".
        /// </summary>
        private void createBattleUI()
        {
            this.BattleUI = this.gameObject.GetComponent<BattleUIControl>();

            this.BattleUI.InitObject(this);
            XDebug.Log("---load battle ui");
        }

        /// <summary>
        /// Both the "GameManager" object and its BattleManager component must exist; otherwise the
        /// method only logs an error and the battle never initialises. For type7 the StoryMgr is
        /// given this battle, and InitBattle_new is not called here.
        /// </summary>
        private void isCanInitBattle()
        {
            GameObject gameManagerObj = GameObject.Find("GameManager");
            if (gameManagerObj!=null)
            {
                BattleManager battleManagerCom = gameManagerObj.GetComponent<BattleManager>();

                if (battleManagerCom!=null)
                {
                    if (BattleManager.BattleType == BattleType.type7)
                    {
                        StoryMgr storyManager = this.gameObject.AddComponent<StoryMgr>();
                        storyManager.Init(this);
                    }
                    else
                    {
                        InitBattle_new();
                    }
                    return;
                }
            }
            XDebug.LogError("Init Battle Error");
        
        }
        /// <summary>
        /// The UI is created first because initBattleUI, initATKManager and later level setup all
        /// call methods on BattleUI.
        /// </summary>
        public void InitBattle_new()
        {
            createBattleUI(); //创建战斗UI
            initBattleScene();
        }

        /// <summary>
        /// initPool must come before initATKManager, which receives _mySpawnPool. initStateMachine
        /// comes before it too, so the battle is registered before the ATK panel exists.
        /// </summary>
        private void initBattleScene()
        {
            initPool();        //初始化预设内存池
            
            initData();         //初始化数据
            initBattleUI();     //初始化战斗UI状态
            initBattleAudio();  //初始化战斗音效
            initStateMachine();  //初始化战斗有限状态机
            
            initATKManager();
        }

        /// <summary>
        /// The starting energy is 48 on the first battle and 0 otherwise, and the slider shows that
        /// value divided by the static FireValue_Max. The float cast stops integer division from
        /// rounding any partial fill down to 0. In the else branch the slider reads the static
        /// FireValue_Current after UpdateFireValue(0) has run.
        /// </summary>
        private void initATKManager()
        {
            if (_atkPanelManager == null && BattleManager.BattleType != BattleType.type7)          //判断战斗类型--type7为不显示能量
            {
                this._atkPanelManager = this.gameObject.AddComponent<ATKPanelManager>();
                this._atkPanelManager.InitObject(this.FireTime,this, this.AtkSpinePath, _mySpawnPool);

                if (BattleManager._isFistBattle == true)
                {
                    this._atkPanelManager.UpdateFireValue(48);
                    this.BattleUI.ATKUIComponent.UpdateSlider((float)48/BattleSystem.ATKPanelManager.FireValue_Max);
                }
                else
                {
                    _atkPanelManager.UpdateFireValue(0);
                    this.BattleUI.ATKUIComponent.UpdateSlider((float)BattleSystem.ATKPanelManager.FireValue_Current / BattleSystem.ATKPanelManager.FireValue_Max);
                }
            }
        }

        /// <summary>
        /// Reuses the BattleManager's pool and reparents its group under this transform with an
        /// identity local transform, so spawned actors live in this object's local space.
        /// </summary>
        private void initPool()
        {
            _mySpawnPool = this.BattleManager.MySpawnPool;
            _mySpawnPool.group.parent = this.transform;
            _mySpawnPool.group.localPosition = Vector3.zero;
            _mySpawnPool.group.localScale = Vector3.one;
            _mySpawnPool.group.localRotation = Quaternion.identity;

        }
   
        /// <summary>
        /// Destroys the UI, timer and ATK components on "BattleScene" and the Battle component on
        /// "UI Root". Unity defers Destroy to the end of the frame, and this component's OnDestroy
        /// cleanup then runs.
        /// </summary>
        public void RemoveScript()
        {
            GameObject battleControlObj = GameObject.Find("BattleScene");
            if (battleControlObj != null)
            {
                Destroy(battleControlObj.GetComponent<BattleUIControl>());
                Destroy(battleControlObj.GetComponent<BattleTimerComponent>());
                Destroy(battleControlObj.GetComponent<ATKControl>());
            }
            GameObject battleObj = GameObject.Find("UI Root");
            if (battleObj != null)
            {
                Destroy(battleObj.GetComponent<Battle>());
            }
        }

        private void initBattleAudio()
        {
            PlayBattleAudio();
        }
        /// <summary>
        /// 播放战斗背景音乐
        /// </summary>
        public void PlayBattleAudio()
        {
            // type7 and type4 play the jjc track; every other type plays fuben.
            if (BattleManager.BattleType == BattleType.type7||BattleManager.BattleType == BattleType.type4)
            {
                _bgAudio = GameManager.Instance.AudioManager.PlayBackgroundMusic(AudioName.jjc);
            }
            else
            {
                _bgAudio = GameManager.Instance.AudioManager.PlayBackgroundMusic(AudioName.fuben);
            }
        }
        /// <summary>
        /// Does nothing when no background music was started; otherwise the transform goes back to
        /// the pool named by AudioManager.PoolName.
        /// </summary>
        public void StopBattleAudio()
        {
            if (_bgAudio != null)
            {
                PathologicalGames.PoolManager.Pools[AudioManager.PoolName].Despawn(_bgAudio);
            }
        }

       /// <summary>
       /// 更改阵营所有角色渲染队列
       /// </summary>
       /// <param name="camp"></param>
       /// <param name="renderQ"></param>
        public void SetRenderQ_AllCamp(Camp camp, int renderQ)
        {
            if (camp==Camp.Enemy)
            {
                for (int i = 0; i < _enemiesList.Count; i++)
                {
                    Actor actor = _enemiesList[i];
                    actor.SetActiveUpdateRenderQ(renderQ, true);
                }
            }
            else if (camp == Camp.Hero)
            {
                for (int i = 0; i < _heroesList.Count; i++)
                {
                    Actor actor = _heroesList[i];
                    actor.SetActiveUpdateRenderQ(renderQ, true);
                }
            }
        }
        /// <summary>
        /// Stepping depends on the state machine existing and the pause flag being clear. Unity
        /// also stops calling FixedUpdate while Time.timeScale is 0, so pauseGame halts this loop
        /// in two ways.
        /// </summary>
        private void FixedUpdate()
        {
            if (_stateMachine!=null)
            {
                if (!_isPauseGame)
                {
                    _stateMachine.SMUpdate();
                }
            }
        }
        
        /// <summary>
        /// The flight speed is 1024 units per second: from (0,0,0) to (512,0,0) the distance is 512
        /// and the tween lasts 0.5 seconds. When start and end coincide the length is 0 and no
        /// effect is spawned. startPos and endPos are local to this transform, so the end point is
        /// turned into world space for LeanTween.move.
        /// </summary>
        public void AddEffect_fireFly(Vector3 startPos)
        {
            string effectStr = "Common/JinGu/00_02";
            if (BattleUI!=null)
            {
                if (BattleUI.FireMovePostion!=null)
                {
                    Vector3 endPos = BattleUI.FireMovePostion.transform.localPosition;
                    float trackLength = Vector3.Distance(startPos, endPos);         //两点间距离
                    float trackTime = trackLength / 1024;      // 每秒通过1024个单位

                    if (trackTime>0&&trackLength>0)
                    {
                        GameObject flyingEffect = GameTool.Tool.LoadPrefab(effectStr, this.transform);
                    
                        flyingEffect.transform.localPosition = startPos;
                        Vector3 worldEnd = this.transform.localToWorldMatrix.MultiplyPoint(endPos);
                        
                        LTDescr descr = LeanTween.move(flyingEffect.gameObject, worldEnd, trackTime)
                            .setOnComplete(onTrackFinish); //shot is flying to destination

                        descr.setOnCompleteParam(flyingEffect); //set moving Objects param.
                    }
                }
            }
        }
        /// <summary>
        /// The flying effect comes back as the completion parameter. The impact effect appears at
        /// its local position and is destroyed after 0.5 seconds, and the flying effect is removed
        /// at once.
        /// </summary>
        private void onTrackFinish(object obj)
        {
            GameObject flyingEffect = (GameObject)obj; //cast the param into something useful.

            string effectStr = "Common/JinGu/00_03";
            GameObject impactEffect = GameTool.Tool.LoadPrefab(effectStr, this.transform);
            impactEffect.transform.localPosition = flyingEffect.transform.localPosition;

            Destroy(impactEffect, 0.5f);
            Destroy(flyingEffect);
        }
        
		/// <summary>
		/// Runs only when an ATK manager exists and reports it can fire. ATKTime freezes every
		/// actor, the music switches to shuiguo1, the attack begins and the energy slider is
		/// emptied.
		/// </summary>
		public void BeginFire()
		{
			if(_atkPanelManager!=null)
	            if (_atkPanelManager.CanPlayATK())
	            {
	                ATKTime(true);
                    GameManager.Instance.AudioManager.PlayBackgroundMusic(AudioName.shuiguo1);
	                _atkPanelManager.BeginATK();
                    BattleUI.ATKUIComponent.UpdateSlider(0);
	            }
		}
		/// <summary>
		/// Unpauses through skillTime rather than ATKTime, which resumes every actor either way,
		/// and then restarts the battle music chosen by battle type.
		/// </summary>
		public void EndFire()
		{
			skillTime(false);
            PlayBattleAudio();
		}

        /// <summary>
        /// Sends each hero back to its configured position on its camp side, with the same 400
        /// argument that resetEnemiesPosition passes.
        /// </summary>
        private void resetHeroesPosition()
        {
            if (_heroesList != null && _heroesList.Count > 0)
            {
                for (int i = 0; i < _heroesList.Count; i++)
                {
                    Actor actor = _heroesList[i];
                    actor.ResetPosition(actor.BaseProperty.actorPosition, actor.BaseProperty.camp, 400);
                }
            }
        }
        private void resetEnemiesPosition()
        {
            if (_enemiesList != null && _enemiesList.Count > 0)
            {
                for (int i = 0; i < _enemiesList.Count; i++)
                {
                    Actor actor = _enemiesList[i];
                    actor.ResetPosition(actor.BaseProperty.actorPosition, actor.BaseProperty.camp, 400);
                }
            }
        }

      

        /// <summary>
        /// 战斗结束，加血
        /// </summary>
        public void Heal_BattleEnd()
        {
            foreach (var actor in _heroesList)
            {
                //添加回血
                MessageDispatcher.Instance().DispatchMessage(0, this.ID(), actor.BaseProperty.fsmID, (int)MessageType.Heal, this);
            }
        }

        /// <summary>
        /// 所有敌人使用必杀技能
        /// </summary>
        public void ATK_AllActors()
        {
            foreach (var actor in _enemiesList)
            {
                //使用必杀技能
                MessageDispatcher.Instance().DispatchMessage(0, this.ID(), actor.BaseProperty.fsmID, (int)MessageType.SuperATK, this);

            }
        }



     
        public void LoadNextLevelResource(BattleManager bm)
        {
        }

        /// <summary>
        /// 屏蔽魔法爆炸特效
        /// </summary>
        public void ForbidMpEffectPlay()
        {
            GameObject[] MpEffect = GameObject.FindGameObjectsWithTag("MpEffect");
            for (int i = 0; i < MpEffect.Length; i++)
            {
                MpEffect[i].transform.localPosition = new Vector3(0, 1000, 0);
            }
            MpEffect = null;
        }
        /// <summary>
        /// 显示魔法爆炸特效
        /// </summary>
        public void PlayMpEffect()
        {
            GameObject[] MpEffect = GameObject.FindGameObjectsWithTag("MpEffect");
            for (int i = 0; i < MpEffect.Length; i++)
            {
                MpEffect[i].transform.localPosition = new Vector3(0, -10, 0);
            }
            MpEffect = null;
        }
        /// <summary>
        /// 获取自己阵营的列表
        /// </summary>
        /// <param name="actorCamp"></param>
        /// <returns></returns>
        public List<Actor> getFriendsList(Camp actorCamp)
        {
            List<Actor> friendsList = null;
            if (actorCamp == Camp.Hero)
            {
                friendsList = _heroesList;
            }
            else if (actorCamp == Camp.Enemy)
            {
                friendsList = _enemiesList;
            }
            return friendsList;
        }
        /// <summary>
        ///  自己阵营的敌人的列表
        /// </summary>
        /// <param name="actorCamp"></param>
        /// <returns></returns>
        public List<Actor> getEnemiesList(Camp actorCamp)
        {
            List<Actor> friendsList = null;
            if (actorCamp == Camp.Hero)
            {
                friendsList = _enemiesList;
            }
            else if (actorCamp == Camp.Enemy)
            {
                friendsList = _heroesList;
            }

            return friendsList;
        }
        /// <summary>
        /// 暂停
        /// </summary>
        public void pauseGame(bool isPause)
        {
            if (isPause)
            {
                _isPauseGame = true;
                _battleUIControl.SetActiveDarkBackground(true);
                Time.timeScale = 0;
            }
            else
            {
                _isPauseGame = false;
                _battleUIControl.SetActiveDarkBackground(false);
                Time.timeScale = 1;
            }
        }
        /// <summary>
        /// 暂停游戏（子弹panel，时间）不暂停伤害信息
        /// </summary>
        /// <param name="isPause"></param>
        public void PauseGame_Only(bool isPause)
        {
            skillTime(isPause);
            SetAllObjectsRenderQueueToDefault();
            if (isPause)
            {
                this.BattleUI.BattleTimerComponent.PauseTimer();
            }
            else
            {
                this.BattleUI.BattleTimerComponent.ResumeTimer();
            }
        }
        /// <summary>
        /// 暂停子弹panel
        /// </summary>
        /// <param name="isPause"></param>
        private void pauseBulletPanel(bool isPause)
        {
            if (isPause)
            {
                for (int i = 0; i < _behaviorEntityList.Count; i++)
                {
                    BehaviorEntity t_entity = _behaviorEntityList[i];
                    t_entity.pauseEntity(true);
                }
            }
            else
            {
                for (int i = 0; i < _behaviorEntityList.Count; i++)
                {
                    BehaviorEntity t_entity = _behaviorEntityList[i];
                    t_entity.pauseEntity(false);
                }
            }
        }
        /// <summary>
        /// 暂停战场
        /// </summary>
        /// <param name="isPause"></param>
        public void skillTime(bool isPause)
        {
            if (isPause)
            {
                _isPauseGame = true;
                pauseActorPanel(true);
                pauseBulletPanel(true);
                _battleUIControl.SetActiveDarkBackground(true);
            }
            else
            {
                _isPauseGame = false;
                pauseActorPanel(false);
                pauseBulletPanel(false);
                _battleUIControl.SetActiveDarkBackground(false);
            }
        }
        /// <summary>
        /// ATK暂停模式
        /// </summary>
        /// <param name="isPause"></param>
        public void ATKTime(bool isPause)
        {
            if (isPause)
            {
                _isPauseGame = true;
                pauseActorPanel(true, 0);
                pauseBulletPanel(true);
                _battleUIControl.SetActiveDarkBackground(true);
            }
            else
            {
                _isPauseGame = false;
                pauseActorPanel(false, 0);
                pauseBulletPanel(false);
                _battleUIControl.SetActiveDarkBackground(false);
            }
        }
        /// <summary>
        /// 暂停角色panel
        /// </summary>
        /// <param name="isPauseActor"></param>
        public void pauseActorPanel(bool isPauseActor)
        {
            foreach (var actor in _heroesList)
            {
                if (isPauseActor)
                {
                    if (actor.CurrentStateName==ActorState.SkillState)
                    {
                        actor.pauseActor(false);
                    }
                    else
                    {
                        actor.pauseActor(true);
                    }
                }
                else
                {
                    actor.pauseActor(false);
                }
            }
            foreach (var actor in _enemiesList)
            {
                if (isPauseActor)
                {
                    if (actor.CurrentStateName == ActorState.SkillState)
                    {
                        actor.pauseActor(false);
                    }
                    else
                    {
                        actor.pauseActor(true);
                    }
                }
                else
                {
                    actor.pauseActor(false);
                }
            }
        }

        /// <summary>
        /// Type 0 pauses or resumes every actor without exception. Any other type value behaves
        /// like the one-argument overload and keeps SkillState actors running.
        /// </summary>
        public void pauseActorPanel(bool isPauseActor,int type)
        {
            foreach (var actor in _heroesList)
            {
                if (type == 0)
                {
                    if (isPauseActor)
                    {
                        actor.pauseActor(true);
                    }
                    else
                    {
                        actor.pauseActor(false);
                    }
                }
                else
                {
                    if (isPauseActor)
                    {
                        if (actor.CurrentStateName == ActorState.SkillState)
                        {
                            actor.pauseActor(false);
                        }
                        else
                        {
                            actor.pauseActor(true);
                        }
                    }
                    else
                    {
                        actor.pauseActor(false);
                    }
                }
            }
            foreach (var actor in _enemiesList)
            {
                if (type==0)
                {
                    if (isPauseActor)
                    {
                        actor.pauseActor(true);
                    }
                    else
                    {
                        actor.pauseActor(false);
                    }
                }
                else
                {
                    if (isPauseActor)
                    {
                        if (actor.CurrentStateName == ActorState.SkillState)
                        {
                            actor.pauseActor(false);
                        }
                        else
                        {
                            actor.pauseActor(true);
                        }
                    }
                    else
                    {
                        actor.pauseActor(false);
                    }
                }
            }
        }

        /// <summary>
        /// 更改所有角色状态
        /// </summary>
        /// <param name="state"></param>
        public void setAllActorState(State<Actor> state, List<GameObject> actorList)
        {
            foreach (var actor in actorList)
            {
                Actor t_actor = actor.GetComponent<Actor>();
                t_actor.ActiveAI = true;
                t_actor.getFSM().ChangeState(state);
            }
        }
        /// <summary>
        /// 设定所有角色AI开关
        /// </summary>
        /// <param name="active"></param>
        public void setAllActorAI(List<GameObject> actorList, bool active)
        {
            foreach (var actor in actorList)
            {
                Actor t_actor = actor.GetComponent<Actor>();
                t_actor.ActiveAI = active;
            }
        }
        /// <summary>
        /// 判断是否可以到达下一关
        /// </summary>
        public bool enterNextLevel()
        {
            if (_heroesList != null)
            {
                foreach (Actor actor in _heroesList)
                {
                    Vector3 pos = actor.gameObject.transform.localPosition;
                    if (pos.x < BattleHelper.EndPostion.x)
                    {
                        return false;
                    }
                }
                return true;
            }
            XDebug.LogError("errer");
            return false;
        }
        /// <summary>
        /// 调整角色到战斗区域
        /// </summary>
        /// <param name="actorList"></param>
        public void moveToBattlePoint(List<GameObject> actorList)
        {
            foreach (var actor in actorList)
            {
                Actor t_actor = actor.GetComponent<Actor>();
                Vector3 pos = new Vector3(transform.localPosition.x + t_actor.BaseProperty.moveSpeed, transform.localPosition.y, transform.localPosition.z);
                t_actor.transform.localPosition = pos;
            }
        }
        /// <summary>
        /// 设定所有角色动画
        /// </summary>
        public void setAllActorAction(List<Actor> actorList, string animateName)
        {
            foreach (var actor in actorList)
            {
                string state_name = actor.getFSM().CurrentState().GetType().Name;
                if (state_name != "DieState")
                {
                    actor.ActiveAI = false;
                    actor.getSkeleton().state.SetAnimation(1, animateName, true);
                }
            }
        }
        /// <summary>
        /// 检查角色是否全部死亡
        /// </summary>
        public bool checkActorsIsDie(List<Actor> actorList)
        {
            foreach (var actor in actorList)
            {
                string state_name = actor.getFSM().CurrentState().GetType().Name;
                if (state_name != "DieState")
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 检查英雄是否全部死亡
        /// </summary>
        public bool checkHeroesIsDie(List<Actor> actorList)
        {
            foreach (var actor in actorList)
            {
                string state_name = actor.getFSM().CurrentState().GetType().Name;
                if (state_name != "DieState")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 检查敌人是否全部死亡
        /// </summary>
        public bool checkEnemiesIsDie(List<Actor> actorList)
        {
            foreach (var actor in actorList)
            {
                string state_name = actor.getFSM().CurrentState().GetType().Name;
                if (state_name != "DieState")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Logs this object's name and the pool name when Unity despawns it through a SpawnPool.
        /// </summary>
        private void OnDespawned(PathologicalGames.SpawnPool pool)
        {

            UnityEngine.Debug.Log(
                string.Format("OnSpawnedExample | OnDespawned unning for '{0}' in pool '{1}'.", name, pool.poolName));
        }

        /// <summary>
        /// The hero and enemy lists must be non-null here, which is why OnDestroy calls this before
        /// ClearAll. Every actor removes itself, the entity list is emptied, and the battle is
        /// unregistered and its ID released. Destroy then removes only the BattleManager component,
        /// not the GameManager object.
        /// </summary>
        void DestroyObject()
        {
            if (_atkPanelManager!=null)
            {
                _atkPanelManager.RemoveObject();
            }
            
            for (int i = 0; i < _heroesList.Count; i++)
            {
                Actor actor = _heroesList[i].GetComponent<Actor>();
                actor.removeSelf();
            }
            for (int j = 0; j < _enemiesList.Count; j++)
            {
                Actor actor = _enemiesList[j].GetComponent<Actor>();
                actor.removeSelf();
            }
            _behaviorEntityList.Clear();
            Battle battle = this;
            EntityManager.Instance().RemoveEntity(battle);
            battle.removeID(this.ID());
            UnityEngine.Object.Destroy(_battleManager);
        }

        /// <summary>
        /// The time scale is restored first because a pauseGame(true) left active would otherwise
        /// keep the game frozen after the battle is gone.
        /// </summary>
        private void OnDestroy()
        {
            //把停顿改成正常
            if (Time.timeScale == 0)
            {
                Time.timeScale = 1;
            }
            DestroyObject();
            ClearAll();
            XDebug.Log("==============战场被移除");
        }

        public List<BehaviorEntity> BehaviorEntityList
        {
            get { return _behaviorEntityList; }
            set { _behaviorEntityList = value; }
        }
        public StateMachine<Battle> getFSM()
        {
            return _stateMachine;
        }

        /// <summary>
        /// Auto battle always starts off, and the button shows that state; initHeres may later turn
        /// it on for some battle types.
        /// </summary>
        private void initBattleUI()
        {
            XDebug.StartDebug("初始化UI");

            _isAutoBattle = false;
      
            BattleUI.setAutoButtonState(_isAutoBattle);

            XDebug.EndDebug("初始化UI");
        }

        /// <summary>
        /// Gold starts at 0 and stars at 3. The end marker is found by its full hierarchy path; if
        /// that object is missing, the transform access throws and the remaining setup steps do not
        /// run.
        /// </summary>
        private void initData()
        {
            XDebug.StartDebug("初始化数据");
            GoldNumber = 0;
            StarNumber = 3;
            _heroesList = new List<Actor>();
            _enemiesList = new List<Actor>();
            BattleHelper.EndPostion = GameObject.Find("ForegroundPanel/ActorPosition/EndPostion").transform.localPosition;
            XDebug.EndDebug("初始化数据");
        }

        public bool AutoBattle
        {
            get { return _isAutoBattle; }
            set { _isAutoBattle = value; }
        }
        public bool IsPauseGame
        {
            get { return _isPauseGame; }
            set { _isPauseGame = value; }
        }
        public List<Actor> HeroesList
        {
            get { return _heroesList; }
            set { _heroesList = value; }
        }
        public List<Actor> EnemiesList
        {
            get { return _enemiesList; }
            set { _enemiesList = value; }
        }

        /// <summary>
        /// Resolved lazily and cached; returns null while no "GameManager" object exists, and it
        /// searches for that object twice on a miss.
        /// </summary>
        public BattleManager BattleManager
        {
            get
            {
                if (_battleManager == null && GameObject.Find("GameManager") != null)
                {
                    _battleManager = GameObject.Find("GameManager").GetComponent<BattleManager>();
                }
                return _battleManager;
            }
        }

        /// <summary>
        /// Lazily looks up "BattleScene" and caches its BattleUIControl; returns null when that
        /// object is absent.
        /// </summary>
        public BattleUIControl BattleUI
        {
            get
            {
                if (_battleUIControl == null && GameObject.Find("BattleScene") != null)
                {
                    _battleUIControl = GameObject.Find("BattleScene").GetComponent<BattleUIControl>();
                }
                return _battleUIControl;
            }
            set { _battleUIControl = value; }
        }

        /// <summary>
        /// Stars come from heroes lost since initHeres recorded HeroNumber_Init. Losing 0 gives 3
        /// stars, losing 1 gives 2, and anything else gives 1. Example: 5 heroes at start and 3
        /// left means 2 lost, so 1 star.
        /// </summary>
        public int GetBattleStar()
        {
            int star_numb = 0;
            if (HeroNumber_Init - HeroesList.Count == 0)
            {
                star_numb = 3;
            }else if (HeroNumber_Init - HeroesList.Count == 1)
            {
                star_numb = 2;
            }
            else
            {
                star_numb = 1;
            }
            return star_numb;
        }


        /// <summary>
        /// Applies one render level to every hero, enemy and behaviour entity;
        /// SetAllObjectsRenderQueueToDefault passes 3000.
        /// </summary>
        public void SetAllObjectsRenderQueue(int numb)
        {
            for (int i = 0; i < HeroesList.Count; i++)
            {
                Actor actor = HeroesList[i];
                Tool.SetRendererLevel(numb, actor.gameObject);
            }
            for (int i = 0; i < EnemiesList.Count; i++)
            {
                Actor actor = EnemiesList[i];
                Tool.SetRendererLevel(numb, actor.gameObject);
            }
            for (int i = 0; i < BehaviorEntityList.Count; i++)
            {
                BehaviorEntity t_entity = BehaviorEntityList[i];
                Tool.SetRendererLevel(numb, t_entity.gameObject);
            }
        }

        public void SetAllObjectsRenderQueueToDefault()
        {
            SetAllObjectsRenderQueue(3000);
        }
        /// <summary>
        /// 设置关卡数
        /// </summary>
        public int CurrentLevelNumb
        {
            get
            {
                return _currentLevelNumb;
            }
            set
            {
                if (_currentLevelNumb > 0 && _currentLevelNumb <= BattleManager.MaxLevelNumb)
                {
                    _currentLevelNumb = value;
                }
            }
        }

        /// <summary>
        /// Needs initBattleScene to have run first, since it uses the pool and the lists. The label
        /// reads like "2/5". Level 1 spawns heroes and then enemies; later levels keep the existing
        /// heroes, reset their positions and respawn only the enemies.
        /// </summary>
        public void initBattle(InitBattleMode mode)
        {
            XDebug.Log("---设置关卡label");
            string levelString = CurrentLevelNumb + "/" + BattleManager.MaxLevelNumb;
            BattleUI.setLevelString(levelString);
            XDebug.Log("---设置关卡背景图片");
            BattleUI.setBackground(BattleManager.BackgroundArray[_currentLevelNumb-1]);

            if (_currentLevelNumb == 1)
            {
                initHeres();
                initEnemies(mode);
            }
            else
            {
                ActorHelper.ResetActorsPosition(_heroesList);
                initEnemies(mode);
            }
        }

        /// <summary>
        /// Each mode reads a different source, always at index CurrentLevelNumb - 1. Enemy FSM ids
        /// are 20000 plus fsmCounter, which keeps them apart from the 10000 range used for heroes.
        /// An unknown mode logs an error and leaves the list empty, and positions are reset in
        /// every case.
        /// </summary>
        private void initEnemies(InitBattleMode mode)
        {
            XDebug.Log("---生成敌人 ：开始");
            _enemiesList.Clear();
            var mySpawnPool = _mySpawnPool;
            switch (mode)
            {
                case InitBattleMode.mode1:
                    // The loop stops before the last segment, so a string like "101|102|" splits
                    // into "101", "102" and "" and spawns two enemies at positions 1 and 2. Empty
                    // segments are skipped, and int.Parse throws on anything that is not a number.
                    string[] _enemySplit = BattleManager.EnemiesStringArray[CurrentLevelNumb - 1].Split('|');
                    for (int i = 0; i < _enemySplit.Length - 1; i++)
                    {
                        string idString = _enemySplit[i];
                        if (idString != string.Empty)
                        {
                            XDebug.Log("init enemy with id : " + idString);

                            PBMonsterProperty monsterProtperty = ActorHelper.GetMonsterPropertyWithID(int.Parse(idString), _battleManager.localMonster);
                            Transform monster_tf = mySpawnPool.Spawn(monsterProtperty.Model);
                            SkeletonAnimation skeletonAnimation = monster_tf.GetComponent<SkeletonAnimation>();
                            // A disabled SkeletonAnimation on the spawned instance is switched
                            // back on before the Monster component is added.
                            if (skeletonAnimation!=null)
	                        {
		                        if (!skeletonAnimation.enabled)
		                        {
			                        skeletonAnimation.enabled=true;
		                        }
	                        }
                            Monster monsterCom = monster_tf.gameObject.AddComponent<Monster>();
                            monsterCom.initActor(monsterProtperty, i + 1, 20000 + fsmCounter, Camp.Enemy, this);
                            _enemiesList.Add(monsterCom);
                            
                        }
                    }
                    break;
                case InitBattleMode.mode2:

                    // In mode2 the enemies are heroes: the level's entries give per-instance data
                    // and a position, and the model comes from the local hero table looked up by
                    // itemid.
                    List<BattledActorProperty<PBHeroListStruct>> t_enemiesArray = _battleManager.BattleData_hero.enemiesArray[CurrentLevelNumb - 1];
                    for (int i = 0; i < t_enemiesArray.Count; i++)
                    {
                        //生成怪物
                        PBHeroListStruct t_protperty = t_enemiesArray[i].ActorProtperty;
                        int t_position = t_enemiesArray[i].Position;

                        int itemid = t_protperty.itemid;
                        PBHeroItem localPB = ActorHelper.GetHeroPropertyWithID(itemid, _battleManager.localHero);
                        Transform monster_tf = mySpawnPool.Spawn(localPB.Model);
                        Hero monsterCom = monster_tf.gameObject.AddComponent<Hero>();
                        monsterCom.initActor(localPB, t_protperty, t_position, 20000 + fsmCounter, Camp.Enemy, this);
                        _enemiesList.Add(monsterCom);
                    }
                    break;
                case InitBattleMode.mode3:
                    // mode3 uses the monster property stored in the battle data entry directly,
                    // together with that entry's position.
                    List<BattledActorProperty<PBMonsterProperty>> t_enemiesArray_m = _battleManager.BattleData_monster.enemiesArray[CurrentLevelNumb - 1];
                    for (int i = 0; i < t_enemiesArray_m.Count; i++)
                    {
                        //生成怪物
                        PBMonsterProperty t_protperty = t_enemiesArray_m[i].ActorProtperty;
                        int t_position = t_enemiesArray_m[i].Position;
                        XDebug.Log(t_protperty.Model);
                        Transform monster_tf = mySpawnPool.Spawn(t_protperty.Model);
                        Monster monsterCom = monster_tf.gameObject.AddComponent<Monster>();
                        monsterCom.initActor(t_protperty, t_position, 20000 + fsmCounter, Camp.Enemy, this);
                        _enemiesList.Add(monsterCom);
                    }
                    break;
                case InitBattleMode.mode4:
                    // mode4 keeps only the ID and the position from the battle data and looks the
                    // full monster property up in GameManager's local monster list.
                    List<BattledActorProperty<PBMonsterProperty>> t_enemiesArray_m2 = _battleManager.BattleData_monster.enemiesArray[CurrentLevelNumb - 1];
                    for (int i = 0; i < t_enemiesArray_m2.Count; i++)
                    {
                        //生成怪物
                        int itemID = t_enemiesArray_m2[i].ID;
                        PBMonsterProperty t_protperty = PBD.PBDHelper.GetMonsterPropertyWithID(itemID, GameManager.Instance.LocalMonster.MonsterList);
                        int t_position = t_enemiesArray_m2[i].Position;
                        Debug.Log(t_protperty.Model);
                        Transform monster_tf = mySpawnPool.Spawn(t_protperty.Model);
                        Monster monsterCom = monster_tf.gameObject.AddComponent<Monster>();
                        monsterCom.initActor(t_protperty, t_position, 20000 + fsmCounter, Camp.Enemy, this);
                        _enemiesList.Add(monsterCom);
                    }
                    break;
                default:
                    XDebug.LogError("error");
                    break;
            }
            resetEnemiesPosition();
            XDebug.Log("---生成敌人 ：结束");
        }

        /// <summary>
        /// The ID must be set before RegisterEntity so the battle is stored under _battleID. The
        /// machine starts in BattleReadyState, with BattleGlobalState as its global state.
        /// </summary>
        private void initStateMachine()
        {
            SetID(_battleID);
            _stateMachine = new StateMachine<Battle>(this);
            _stateMachine.SetCurrentState(BattleReadyState.Instance());
            _stateMachine.SetGlobalStateState(BattleGlobalState.Instance());
            EntityManager.Instance().RegisterEntity(this);
        }
        /// <summary>
        /// Reuses or creates the hero list and spawns one actor per HeroProperty. type7 spawns
        /// Monster components from heroProperty_monster, and every other type spawns Hero
        /// components. Hero FSM ids are 10000 plus fsmCounter.
        /// </summary>
        private void initHeres()
        {
            XDebug.Log("---生成英雄 ：开始");
            if (_heroesList!=null)
            {
                _heroesList.Clear();
            }
            else
            {
                _heroesList = new List<Actor>();
            }
            
            List<HeroProperty> heroesArray = BattleManager.HeroesList;
            XDebug.Log("---createHeroNum : "+ heroesArray.Count);
            var mySpawnPool = _mySpawnPool;
            for (int i = 0; i < heroesArray.Count; i++)
            {
                if (BattleManager.BattleType == BattleType.type7)
                {
                    HeroProperty t_property = heroesArray[i];
                    Transform monster_tf = mySpawnPool.Spawn(t_property.heroProperty_monster.Model);
                    SkeletonAnimation skeletonAnimation = monster_tf.GetComponent<SkeletonAnimation>();
                    // A disabled SkeletonAnimation on the spawned instance is switched back on
                    // before the actor component is added.
                    if (skeletonAnimation != null)
					{
						if (!skeletonAnimation.enabled)
						{
							skeletonAnimation.enabled=true;
						}
					}
                    Monster monster = monster_tf.gameObject.AddComponent<Monster>();
                    monster.initActor(t_property.heroProperty_monster, t_property.Position, 10000 + fsmCounter, Camp.Hero, this);
                    _heroesList.Add(monster);
                }
                else
                {
                    HeroProperty t_property = heroesArray[i];
                    Transform hero_tf = mySpawnPool.Spawn(t_property.HeroItem.Model);
                    SkeletonAnimation skeletonAnimation = hero_tf.GetComponent<SkeletonAnimation>();
                    if (skeletonAnimation != null)
					{
						if (!skeletonAnimation.enabled)
						{
							skeletonAnimation.enabled=true;
						}
					}
                    Hero heroCom = hero_tf.gameObject.AddComponent<Hero>();
                    heroCom.initActor(t_property.HeroItem, t_property.heroProperty, t_property.Position, 10000 + fsmCounter, Camp.Hero, this);
                    _heroesList.Add(heroCom);
                }
                

            }

            // The UI clones hero icons in the seat order it returns, not in the spawn order used
            // above.
            List<HeroProperty> sortedHeroArray = BattleUI.GetSortedHeroBySeat(heroesArray);
            BattleUI.CloneHeroIcon(sortedHeroArray);

            //战斗类型
            if (BattleManager.BattleType== BattleType.type1)//标准模式
            {
                BattleManager.CanPlaySkill = true;
                ActorHelper.AddMp_once_Scale = 1;
                if (BattleManager._isFistBattle ||GameManager.Instance.NewlbeLeadStruct.currentID == 35)
                {
                    BattleUI.DisplayPauseButton(false);
                }
            }
            else if (BattleManager.BattleType == BattleType.type2)//单人，无AUTO按键,带满能量
            {
                PBFatorItem t_rewardFator = PBDHelper.GetFatorItemFromBPD(101, GameManager.Instance.LocalFator);
                ActorHelper.AddMp_once_Scale = t_rewardFator.RatioVal;
                BattleManager.CanPlaySkill = true;
                if (FunctionGuideControl.guideType!=0)
                {
                    BattleUI.DisplayPauseButton(false);
                }
            }
            else if (BattleManager.BattleType == BattleType.type3)//经验副本 英雄模式
            {
                BattleManager.CanPlaySkill = true;
                ActorHelper.AddMp_once_Scale = 1;
            }
            else if (BattleManager.BattleType == BattleType.type4)//挑战赛
            {
                BattleUI.SetActiveAllActorButtons(false);
                BattleUI.ShowAutoButton(false);
                BattleUI.ShowFireButton(false);
                BattleUI.DisplayPauseButton(false);
                _isAutoBattle = true;
                BattleManager.CanPlaySkill = false;
                PBFatorItem t_rewardFator = PBDHelper.GetFatorItemFromBPD(102, GameManager.Instance.LocalFator);
                ActorHelper.AddMp_once_Scale = t_rewardFator.RatioVal;
            }
            else if (BattleManager.BattleType == BattleType.type5)//爬塔
            {
                BattleUI.SetActiveAllActorButtons(false);
                BattleUI.ShowAutoButton(false);
                BattleUI.ShowFireButton(true);
                BattleUI.DisplayPauseButton(false);
                _isAutoBattle = true;
                BattleManager.CanPlaySkill = false;
                PBFatorItem t_rewardFator = PBDHelper.GetFatorItemFromBPD(103, GameManager.Instance.LocalFator);
                ActorHelper.AddMp_once_Scale = t_rewardFator.RatioVal;
            }
            else if (BattleManager.BattleType == BattleType.type6)//日常副本
            {
                BattleUI.SetActiveAllActorButtons(false);
                BattleUI.ShowAutoButton(false);
                BattleUI.ShowFireButton(true);
                BattleUI.DisplayPauseButton(false);
                _isAutoBattle = true;
                BattleManager.CanPlaySkill = false;
                PBFatorItem t_rewardFator = PBDHelper.GetFatorItemFromBPD(104, GameManager.Instance.LocalFator);
                ActorHelper.AddMp_once_Scale = t_rewardFator.RatioVal;
            }
            else if (BattleManager.BattleType == BattleType.type7)//故事副本
            {

                BattleUI.SetActiveAllActorButtons(false);
                BattleUI.ShowAutoButton(false);
                _isAutoBattle = false;
                BattleManager.CanPlaySkill = false;
                BattleUI.DisplayPauseButton(false);
                BattleUI.ShowFireButton(false);
                ActorHelper.AddMp_once_Scale =1;
            }
            else
            {
                BattleManager.CanPlaySkill = true;
                ActorHelper.AddMp_once_Scale = 1;
            }
            // Recorded only here, after every hero has spawned; GetBattleStar measures losses
            // against this count.
            HeroNumber_Init = HeroesList.Count;
            resetHeroesPosition();
            XDebug.Log("---生成英雄 ：完成");
        }
        /// <summary>
        /// 战败隐藏控件
        /// </summary>
        public void BattleEndCommonEvent()
        {
            BattleUI.SetActiveFireEffect(false);
            BattleUI.ShowAutoATK_Effect(false);
            BattleUI.ATKUIComponent.RemoveFireEffect_FirstIn();
            BattleUI.SetActiveFireEffect(false);
            BattleUI.EnableFire(false);
        }

        /// <summary>
        /// Hero count at spawn time, set once per battle in initHeres.
        /// </summary>
        private int HeroNumber_Init;

        /// <summary>
        /// Skipped when there is no ATK manager or the battle is type7. The no-argument form lets
        /// the manager choose the increment, and the slider shows GetFireScale.
        /// </summary>
        public void UpdateFireSlider()
        {
            if (_atkPanelManager!=null&& BattleManager.BattleType != BattleType.type7)          //判断战斗类型--type7为不显示能量
            {
                _atkPanelManager.UpdateFireValue();
                this.BattleUI.ATKUIComponent.UpdateSlider(_atkPanelManager.GetFireScale());
            }
        }
        /// <summary>
        /// The int is cast to uint, so a negative amount wraps around: -1 becomes 4294967295.
        /// </summary>
        public void UpdateFireSlider(int numb)
        {
            if (_atkPanelManager != null && BattleManager.BattleType != BattleType.type7)          //判断战斗类型--type7为不显示能量
            {
                _atkPanelManager.UpdateFireValue((uint)numb);
                this.BattleUI.ATKUIComponent.UpdateSlider(_atkPanelManager.GetFireScale());
            }
        }
        /// <summary>
        /// Avatars are removed while the list is being walked. The i-- makes the loop recheck the
        /// same index: in [A, avatarB, C], removing B at index 1 moves C to index 1, and the loop
        /// then visits index 1 again. A removed actor gets AI turned on and is put straight into
        /// DieState.
        /// </summary>
        public void CleanAllAvatar()
        {
            for (int i = 0; i < _heroesList.Count; i++)
            {
                var actor = _heroesList[i];
                if (actor.BaseProperty.isAvatar)
                {
                    _heroesList.Remove(actor);
                    i--;
                    actor.ActiveAI = true;
                    actor.getFSM().SetCurrentState(DieState.Instance());
                }
            }
            for (int i = 0; i < _enemiesList.Count; i++)
            {
                var actor = _enemiesList[i];
                if (actor.BaseProperty.isAvatar)
                {
                    _enemiesList.Remove(actor);
                    i--;
                    actor.ActiveAI = true;
                    actor.getFSM().SetCurrentState(DieState.Instance());
                }
            }
        }
        /// <summary>
        /// Null for type7 battles and before initATKManager runs; assigning it replaces the manager
        /// used by BeginFire and the fire slider.
        /// </summary>
        public ATKPanelManager ATKPanelManager
        {
            get
            {
                return _atkPanelManager;
            }
            set { _atkPanelManager = value; }
        }
    }
}
