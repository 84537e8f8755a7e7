/*
 * Prepares a battle before it starts. Awake sets frame timing and obtains the shared "Cache" spawn
 * pool. Then one of two InitBattle overloads stores the battle input, much of it in static fields,
 * picks an InitBattleMode and shows a loading prefab whose SceneLoadingComponent calls
 * OnLoadingEvent. That coroutine runs the preload routine for the chosen mode. Each routine caches
 * actor Spine models, HP bars and skill effects into the pool, moves the loading slider and builds
 * _heroesList. Properties then expose the parsed data. _gameMode must be set before InitBattle,
 * because loading data and building the hero list both branch on it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using Common.CachePool;
using GameData;
using System;
using BattleSystem.PBD;
using XTool;
namespace BattleSystem
{

    /// <summary>
    /// 战场管理类
    /// </summary>
    public class BattleManager : GameBehaviour ,IBattle
    {
        /// <summary>
        /// Set by IsFirstIn when a level-ID battle starts. Awake logs it before that, so Awake
        /// prints whatever value was left from earlier.
        /// </summary>
        public static bool _isFistBattle;

        /// <summary>
        /// 关卡个数
        /// </summary>
        public static int MaxLevelNumb = 3;

        /// <summary>
        /// Filled by analyticalBattleData with the first map entry whose ID matches the level. It
        /// stays null until then and is cleared again in ClearAll.
        /// </summary>
        private GameData.PBMapProperty _mapProperty;

        /// <summary>
        /// Holds the map entry's three monster strings. preloadPrefab passes them, together with
        /// MaxLevelNumb, to the monster preloader.
        /// </summary>
        private string[] _enemiesArray;

        /// <summary>
        /// Written only by the BattleData_2 overload of InitBattle. OnLoadingEvent reads it in
        /// mode1.
        /// </summary>
        public static int LevelID=0;

        public string[] _bgArray;

        public static BattleType BattleType;

        /// <summary>
        /// The key under which the spawn pool is looked up in, or created in, PoolManager.
        /// MySpawnPool and OnLoadingEvent both use it.
        /// </summary>
        public static string PoolName = "Cache";

        public static bool CanPlaySkill = true;

        /// <summary>
        /// preloadBattleUI instantiates this prefab under the object found at path_camera.
        /// </summary>
        private string path_battleUI = "Prefabs/BattleScene/UI/OfficialMode/BattleScene";

        private string path_camera = "UI Root/Camera";
        /// <summary>
        /// Resource folder passed to GetSpinePrefab for every actor model, both enemies and heroes.
        /// </summary>
        public static string ActorPath = "Prefabs/BattleScene/Actor";

        /// <summary>
        /// Resource folder for the HPBar prefab cached for each enemy.
        /// </summary>
        public static string HPPath = "Prefabs/BattleScene";
        //玩家布阵信息
        private GameData.PBBattleHero BattleHero = new GameData.PBBattleHero();

        //玩家基础数据
        public GameData.PBMap localMap;

        /// <summary>
        /// These tables are filled from GameManager by loadLocalData, but only in GameMode and
        /// DebugMode. In the test modes they keep whatever value they already hold.
        /// </summary>
        public GameData.PBHero localHero;
        public GameData.PBMonster localMonster;

        public GameData.PBSkill localSkill;

        /// <summary>
        /// Obtained lazily through MySpawnPool. Awake forces this through createSpawnPool, so the
        /// pool exists before any preload runs.
        /// </summary>
        public PathologicalGames.SpawnPool _SpawnPool;

        /// <summary>
        /// Filled by the generic InitBattle when the enemies are monster properties. Both monster
        /// preload routines read it.
        /// </summary>
        private BattleData<BattledActorProperty<GameData.PBMonsterProperty>> _battleData_monster;

        /// <summary>
        /// Filled by the generic InitBattle when the enemies are hero structs.
        /// handleBattleData_hero reads it.
        /// </summary>
        private BattleData<BattledActorProperty<GameData.PBHeroListStruct>> _battleData_hero;

        /// <summary>
        /// Stored by the BattleData_2 overload only, and exposed through BattleData_level.
        /// </summary>
        private BattleData_2 _battleData_level;

        /// <summary>
        /// Built by initHeroesList in every preload path. HeroesList logs an error if it is read
        /// while still null.
        /// </summary>
        private List<HeroProperty> _heroesList;

        /// <summary>
        /// Chooses the data sources in loadLocalData, loadPlayerData and initHeroesList.
        /// </summary>
        public GameMode _gameMode;

        /// <summary>
        /// Static. InitBattle chooses it, and OnLoadingEvent reads it to dispatch the preload.
        /// initHeroesList also reads it: in mode4 the player side is built from the monster table.
        /// </summary>
        public static InitBattleMode _initBattleMode;

        /// <summary>
        /// 战斗结果, 存在GameManager.isBattleEnd里
        /// </summary>
        public enum BattleEnd
        {
            /// <summary>
            /// The values are explicit, so 0 matches neither result.
            /// </summary>
            Lose = 1, Win = 2
        }

        /// <summary>
        /// The Config timing values are applied before any physics step of the battle. The spawn
        /// pool is also obtained here, before InitBattle can run.
        /// </summary>
        private void Awake()
        {
            Time.fixedDeltaTime = Config.Battle_FixedDeltaTime;
            Application.targetFrameRate = Config.Battle_Frame;

            XDebug._enablePrint= Config.Battle_Debug;

            createSpawnPool();

            Debug.Log("is first in :" + _isFistBattle);

        }

        /// <summary>
        /// True only when the newbie-lead flag is 1 and its current step ID is 15.
        /// </summary>
        bool IsFirstIn()
        {
            if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead == 1
                 && GameManager.Instance.NewlbeLeadStruct.currentID == 15)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        void Start()
        {

        }

        /// <summary>
        /// ClearAll drops this object's references first, so UnloadUnusedAssets can release assets
        /// nothing else still holds. Static fields and the stored battle data are not reset.
        /// </summary>
        void OnDestroy()
        {
            ClearAll();

            Resources.UnloadUnusedAssets();
        }
        void ClearAll()
        {
            // Only the reference is dropped. The pool was marked dontDestroyOnLoad and stays
            // registered under PoolName, so a later MySpawnPool call finds it again.
            _SpawnPool = null;

            _mapProperty = null;

            _enemiesArray = null;

            BattleHero = null;
            _heroesList = null;

            _bgArray = null;
        }
 
        #region 初始化战斗
        ///
        /// 初始化战斗 
        /// 
       public void InitBattle(BattleData_2 battleData)
        {
            // This entry point is for level-ID battles (mode1). The level itself is parsed later
            // in initBattleWithLevelID, once the loading screen calls back.
            XTool.XDebug.Log("---InitBattle with : " + battleData.levelID);
            _initBattleMode = InitBattleMode.mode1;

            _battleData_level = battleData;

            //初始化数据
            BattleType = battleData.battleType;

            // Static, so preloadPrefab and other readers see the level count of the current
            // battle.
            MaxLevelNumb= battleData.levelNumber;

            LevelID = battleData.levelID;


            // loadPlayerData appends the player's deployed heroes to BattleHero.
            // initBattleWithLevelID turns them into _heroesList.
            loadLocalData();

            loadPlayerData();

            // The loading prefab is parented under the UI camera and centred. OnLoadingEvent is
            // attached to it before InitObject is called.
            GameObject sliderObj = LoadPrefab(JalbeRex.UI.SceneLoadingComponent.SceneLoadingPath, GameObject.Find("UI Root/Camera").transform);

            sliderObj.transform.localPosition = Vector3.zero;

            //载入场景
            JalbeRex.UI.GlobeScene.LoadName = "BattleScene";


            JalbeRex.UI.SceneLoadingComponent component = sliderObj.AddComponent<JalbeRex.UI.SceneLoadingComponent>();

            component.onLoading += new JalbeRex.UI.SceneLoadingComponent.OnLoadingEvent(OnLoadingEvent);
            component.InitObject();
        }

       /// <summary>
       /// Receives the loading slider and waits until the preload for the current _initBattleMode
       /// has finished. Each routine is called with a step of 0.01. mode1 loads by level ID, mode2
       /// with hero enemies, mode3 with monster properties carried in the data, and mode4 with
       /// monster IDs on both sides.
       /// </summary>
       public IEnumerator OnLoadingEvent(UISlider slider)
       {

           switch (_initBattleMode)
           {
               case InitBattleMode.mode1:
                   yield return StartCoroutine(initBattleWithLevelID(LevelID, slider));
                   break;
               case InitBattleMode.mode2:
                    yield return StartCoroutine(handleBattleData_hero(_battleData_hero, slider, 0.01f));
                   break;
               case InitBattleMode.mode3:
                    yield return StartCoroutine(handleBattleData_monster(_battleData_monster, slider, 0.01f));
                   break;
                case InitBattleMode.mode4:
                    yield return StartCoroutine(handleBattleData_monster_2(_battleData_monster, slider, 0.01f));
                   break;
           }

           

           // Once preloading is done, the pool's group is moved to the scene root if the pool
           // exists.
           if (PoolManager.Pools.ContainsKey(PoolName))
           {
               PoolManager.Pools[PoolName].group.SetParent(null);
           }
       }
     
        #endregion

        #region 多种类型的战场接口接口

        /// <summary>
        /// The runtime type of enemiesArray, not T, chooses the branch. Convert.ChangeType succeeds
        /// here only when battleData already has the target BattleData type. Otherwise it throws
        /// InvalidCastException. This overload does not set LevelID or _battleData_level, and it
        /// does not call loadPlayerData. Heroes come from battleData.playerHeroesList instead.
        /// </summary>
        public void InitBattle<T>(BattleData<T> battleData)
        {
            XTool.XDebug.Log("---InitBattle with battleData");

            loadLocalData();

            BattleType = battleData.battleType;

            MaxLevelNumb = battleData.levelNumber;

            _bgArray = battleData.bgArray;

            MaxLevelNumb = battleData.levelNumber;

            if (battleData.enemiesArray is List<List<BattledActorProperty<PBMonsterProperty>>>)
            {
                XTool.XDebug.Log("ready battle data with PBMonsterProperty");
                _battleData_monster = (BattleData<BattledActorProperty<PBMonsterProperty>>)Convert.ChangeType(battleData, typeof(BattleData<BattledActorProperty<PBMonsterProperty>>));

                // type7 selects mode4. That mode looks enemies up by ID in the local monster table
                // and treats the player side as monsters too.
                if (_battleData_monster.battleType == global::BattleSystem.BattleType.type7)
                {
                    _initBattleMode = InitBattleMode.mode4;
                    GameObject sliderObj = LoadPrefab(JalbeRex.UI.SceneLoadingComponent.SceneLoadingPath, GameObject.Find("UI Root/Camera").transform);

                    sliderObj.transform.localPosition = Vector3.zero;

                    //载入场景
                    JalbeRex.UI.GlobeScene.LoadName = "BattleScene";


                    JalbeRex.UI.SceneLoadingComponent component = sliderObj.AddComponent<JalbeRex.UI.SceneLoadingComponent>();

                    component.onLoading += new JalbeRex.UI.SceneLoadingComponent.OnLoadingEvent(OnLoadingEvent);
                    component.InitObject();


                }
                else
                {
                    // Any other battle type uses mode3, which takes each enemy's property straight
                    // from the battle data.
                    _initBattleMode = InitBattleMode.mode3;
                    GameObject sliderObj = LoadPrefab(JalbeRex.UI.SceneLoadingComponent.SceneLoadingPath, GameObject.Find("UI Root/Camera").transform);

                    sliderObj.transform.localPosition = Vector3.zero;

                    //载入场景
                    JalbeRex.UI.GlobeScene.LoadName = "BattleScene";


                    JalbeRex.UI.SceneLoadingComponent component = sliderObj.AddComponent<JalbeRex.UI.SceneLoadingComponent>();

                    component.onLoading += new JalbeRex.UI.SceneLoadingComponent.OnLoadingEvent(OnLoadingEvent);
                    component.InitObject();
                }

           


            }
            else if (battleData.enemiesArray is List<List<BattledActorProperty<PBHeroListStruct>>>)
            {
                XTool.XDebug.Log("ready battle data with PBheroListStruct");
                // mode2 is chosen when the enemies are described by hero structs.
                _initBattleMode = InitBattleMode.mode2;
                _battleData_hero = (BattleData<BattledActorProperty<PBHeroListStruct>>)Convert.ChangeType(battleData, typeof(BattleData<BattledActorProperty<PBHeroListStruct>>));

                GameObject sliderObj = LoadPrefab(JalbeRex.UI.SceneLoadingComponent.SceneLoadingPath, GameObject.Find("UI Root/Camera").transform);

                sliderObj.transform.localPosition = Vector3.zero;

                //载入场景
                JalbeRex.UI.GlobeScene.LoadName = "BattleScene";


                JalbeRex.UI.SceneLoadingComponent component = sliderObj.AddComponent<JalbeRex.UI.SceneLoadingComponent>();

                component.onLoading += new JalbeRex.UI.SceneLoadingComponent.OnLoadingEvent(OnLoadingEvent);
                component.InitObject();

            }
            else
            {
                // Neither list type matched. No mode is chosen and no loading screen is created,
                // so no preload runs.
                Debug.LogError("init error");
            }

              // The battle time is logged on every branch, including the error branch.
              Debug.Log(battleData.battleTime);

        }
        /// <summary>
        /// 初始化战场通过monsterid
        /// </summary>
        /// <param name="battleData"></param>
        /// <returns></returns>
        
        IEnumerator handleBattleData_monster(BattleData<BattledActorProperty<PBMonsterProperty>> battleData, UISlider slider,float addValue)
        {

            // Loading order is battle UI, then common prefabs, then three steps per enemy across
            // all waves: model, HP bar and skill effects. Each enemy step adds addValue and waits
            // one frame. For example, 2 waves of 3 enemies at 0.01 add 0.18, and the common
            // prefabs add 0.11, for 0.29 in total. The hero loop waits frames but does not move
            // the slider.
            XDebug.StartDebug("Ready Batta data");

            PathologicalGames.SpawnPool actorPool = _SpawnPool;

            yield return StartCoroutine(preloadBattleUI());
            //预加载公共预设
            yield return StartCoroutine(preloadCommonPrefab(slider,  addValue));

           

         
          for (int i = 0; i < battleData.enemiesArray.Count; i++)
          {
              List<BattledActorProperty<PBMonsterProperty>> enemiesList = battleData.enemiesArray[i];

              for (int j = 0; j < enemiesList.Count; j++)
              {

                  XDebug.Log(enemiesList[j].Position);

                   // In this mode the full monster property is carried in the battle data, so no
                   // table lookup is needed.
                   PBMonsterProperty property = enemiesList[j].ActorProtperty;


                   XDebug.Log("====monster id : " + property.ID);

                  string path_monster = property.Model;
                  PrefabPool prefab = CachePoolHelper.GetSpinePrefab(path_monster, ActorPath, actorPool);
                  CachePoolHelper.CachePrefabObjectWithPool(actorPool, prefab);
                  slider.value += addValue;
                  yield return 0;



                  #region 预加载 - 怪物血条
                  
                  string path_monsterHP = "HPBar";
                 



                   PrefabPool monsterHPPrefab = CachePoolHelper.GetCommonPrefab(path_monsterHP, HPPath, _SpawnPool);
                    CachePoolHelper.CachePrefabObjectWithPool(_SpawnPool, monsterHPPrefab);
                   slider.value += addValue;
                   yield return 0;


                  #endregion

                  #region 预加载 - 技能
                   // Monster skills are stored as "id|level" strings. The skill ids of all four
                   // returned slots are passed to the effect preloader.
                   MonsterSkillItem[] skillArray = BattleHelper.parseSkilles(property.Skill1, property.Skill2, property.Skill3, property.Skill4);
                  CachePoolHelper.PreloadActorEffect(skillArray[0].skillID, skillArray[1].skillID, skillArray[2].skillID, skillArray[3].skillID, property.Model, localSkill, _SpawnPool);

                  slider.value += addValue;
                  yield return 0;
                  #endregion
              }
          }

          //加载英雄列表
          _heroesList = initHeroesList( battleData.playerHeroesList);


          //加载英雄
          for (int i = 0; i < _heroesList.Count; i++)
          {
               // Heroes here use HeroItem, which initHeroesList fills outside mode4. Hero skill
               // fields are passed directly as ids, without parsing.
               PBHeroItem property = _heroesList[i].HeroItem;

               string path_monster = property.Model;
              PrefabPool prefab = CachePoolHelper.GetSpinePrefab(path_monster, ActorPath, actorPool);
              CachePoolHelper.CachePrefabObjectWithPool(actorPool, prefab);
              yield return 0;



               XDebug.Log("====Hero id : " + property.ID);

               #region 预加载 - 技能
              CachePoolHelper.PreloadActorEffect(property.Skill1, property.Skill2, property.Skill3, property.Skill4, property.Model, localSkill, _SpawnPool);
              yield return 0;

               #endregion
          }

            XDebug.EndDebug("Ready Batta data");
        }

        //monster mode
        IEnumerator handleBattleData_monster_2(BattleData<BattledActorProperty<PBMonsterProperty>> battleData, UISlider slider, float addValue)
        {
            
            // Unlike handleBattleData_monster, each enemy is looked up by ID in
            // localMonster.MonsterList, so loadLocalData must have filled localMonster. The player
            // side is read from heroProperty_monster, which initHeroesList fills because
            // _initBattleMode is mode4.
            XDebug.StartDebug("Ready Batta data");


            PathologicalGames.SpawnPool actorPool = _SpawnPool;

            yield return StartCoroutine(preloadBattleUI());
            //预加载公共预设
            yield return StartCoroutine(preloadCommonPrefab(slider, addValue));




            for (int i = 0; i < battleData.enemiesArray.Count; i++)
            {
                List<BattledActorProperty<PBMonsterProperty>> enemiesList = battleData.enemiesArray[i];

                for (int j = 0; j < enemiesList.Count; j++)
                {

                    XDebug.Log(enemiesList[j].Position);

                    // The lookup uses only the ID carried in the battle data. Any ActorProtperty
                    // in the data is not read here.
                    PBMonsterProperty property = PBDHelper.GetMonsterPropertyWithID(enemiesList[j].ID, localMonster.MonsterList);

                    XDebug.Log("====monster id : " + property.ID);

                    string path_monster = property.Model;
                    PrefabPool prefab = CachePoolHelper.GetSpinePrefab(path_monster, ActorPath, actorPool);
                    CachePoolHelper.CachePrefabObjectWithPool(actorPool, prefab);
                    slider.value += addValue;
                    yield return 0;



                    #region 预加载 - 怪物血条

                    string path_monsterHP = "HPBar";

                    PrefabPool monsterHPPrefab = CachePoolHelper.GetCommonPrefab(path_monsterHP, HPPath, _SpawnPool);
                    CachePoolHelper.CachePrefabObjectWithPool(_SpawnPool, monsterHPPrefab);
                    slider.value += addValue;
                    yield return 0;


                    #endregion

                    #region 预加载 - 技能
                    MonsterSkillItem[] skillArray = BattleHelper.parseSkilles(property.Skill1, property.Skill2, property.Skill3, property.Skill4);
                    CachePoolHelper.PreloadActorEffect(skillArray[0].skillID, skillArray[1].skillID, skillArray[2].skillID, skillArray[3].skillID, property.Model, localSkill, _SpawnPool);

                    slider.value += addValue;
                    yield return 0;
                    #endregion
                }
            }

            //加载英雄列表
            _heroesList = initHeroesList(battleData.playerHeroesList);


            //加载英雄
            for (int i = 0; i < _heroesList.Count; i++)
            {
                // Player actors in this mode are monster entries, so their skills are parsed from
                // strings just like the enemies' skills.
                PBMonsterProperty property = _heroesList[i].heroProperty_monster;

                string path_monster = property.Model;
                PrefabPool prefab = CachePoolHelper.GetSpinePrefab(path_monster, ActorPath, actorPool);
                CachePoolHelper.CachePrefabObjectWithPool(actorPool, prefab);
                yield return 0;



                XDebug.Log("====Hero id : " + property.ID);

               
                MonsterSkillItem[] skillArray = BattleHelper.parseSkilles(property.Skill1, property.Skill2, property.Skill3, property.Skill4);
                CachePoolHelper.PreloadActorEffect(skillArray[0].skillID, skillArray[1].skillID, skillArray[2].skillID, skillArray[3].skillID, property.Model, localSkill, _SpawnPool);
                yield return 0;
            }

            XDebug.EndDebug("Ready Batta data");
        }
        /// <summary>
        /// 预加载常用prefab
        /// </summary>
        /// <param name="slider"></param>
        /// <param name="addValue"></param>
        /// <returns></returns>
        IEnumerator preloadCommonPrefab(UISlider slider, float addValue)
        {
 
            #region 预加载 - 受击数字
            // Three shared prefabs are cached: hit numbers, the full-screen background and the
            // normal attack effect. The first step adds addValue and the other two add a fixed
            // 0.05 each, so the slider rises by addValue + 0.1 whatever addValue is.
            string path_headFonts = "CutBlood";
            string path2_headFonts = "Prefabs/BattleScene";
            PrefabPool headFontsPrefab = CachePoolHelper.GetHeadFontsPrefab(path_headFonts, path2_headFonts, _SpawnPool);
            CachePoolHelper.CachePrefabObjectWithPool(_SpawnPool, headFontsPrefab);
            slider.value += addValue;
            yield return 0;
            #endregion

            //预加载全屏背景
            string path2_tempBG = "t_beijing";
            string path3_tempBG = "Effect";
            PrefabPool tempBGPrefab = CachePoolHelper.GetCommonPrefab(path2_tempBG, path3_tempBG, _SpawnPool);
            CachePoolHelper.CachePrefabObjectWithPool(_SpawnPool, tempBGPrefab);
            slider.value += 0.05f;
            yield return 0;

            //预加载默认攻击
            string name_NormalAttack = "NormalAttack";
            string path_NormalAttack = "Effect/Actor/Common";

            PrefabPool NormalAttackPrefab = CachePoolHelper.GetCommonPrefab(name_NormalAttack, path_NormalAttack, _SpawnPool);
            CachePoolHelper.CachePrefabObjectWithPool(_SpawnPool, NormalAttackPrefab);
            slider.value += 0.05f;
            yield return 0;
        }
        /// <summary>
        /// 初始化战场通过英雄列表
        /// </summary>
        /// <param name="battleData"></param>
        /// <returns></returns>
        IEnumerator handleBattleData_hero(BattleData<BattledActorProperty<PBHeroListStruct>> battleData, UISlider slider, float addValue)
        {

            // The UI and common prefabs load first. The enemies are heroes: each enemy's itemid is
            // resolved through localHero to a PBHeroItem, which supplies the model and skills.
            XDebug.StartDebug("Ready Batta data");

            //预加载战场UI
            yield return StartCoroutine(preloadBattleUI());

            //预加载公共预设
            yield return StartCoroutine(preloadCommonPrefab(slider, addValue));

            PathologicalGames.SpawnPool actorPool = _SpawnPool;
            for (int i = 0; i < battleData.enemiesArray.Count; i++)
            {
                List<BattledActorProperty<PBHeroListStruct>> enemiesList = battleData.enemiesArray[i];

                for (int j = 0; j < enemiesList.Count; j++)
                {
                     int itemID = enemiesList[j].ActorProtperty.itemid;

                    PBHeroItem heroItem = ActorHelper.GetHeroPropertyWithID(itemID, localHero);

                    string path_monster = heroItem.Model;
                    PrefabPool prefab = CachePoolHelper.GetSpinePrefab(path_monster, ActorPath, actorPool);
                    CachePoolHelper.CachePrefabObjectWithPool(actorPool, prefab);
                    slider.value += addValue;
                    yield return 0;



                    #region 预加载 - 怪物血条
                    string path_monsterHP = "HPBar";

                    PrefabPool monsterHPPrefab = CachePoolHelper.GetCommonPrefab(path_monsterHP, HPPath, _SpawnPool);
                    CachePoolHelper.CachePrefabObjectWithPool(_SpawnPool, monsterHPPrefab);
                    slider.value += addValue;
                    yield return 0;
                    #endregion


                    XDebug.Log("====Hero id : " + heroItem.ID);

                    #region 预加载 - 技能
                    CachePoolHelper.PreloadActorEffect(heroItem.Skill1, heroItem.Skill2, heroItem.Skill3, heroItem.Skill4,heroItem.Model, localSkill, _SpawnPool);
                    slider.value += addValue;
                    yield return 0;

                    #endregion
                }
            }

            //加载英雄列表
            _heroesList = initHeroesList(battleData.playerHeroesList);


            //加载英雄
            for (int i = 0; i < _heroesList.Count; i++)
            {
                // This loop has no yield and no slider step, so every player hero is cached within
                // a single frame.
                PBHeroItem property = _heroesList[i].HeroItem;

               
                string path_monster = property.Model;
                PrefabPool prefab = CachePoolHelper.GetSpinePrefab(path_monster, ActorPath, actorPool);
                CachePoolHelper.CachePrefabObjectWithPool(actorPool, prefab);

                XDebug.Log("====Hero id : " + property.ID);
                #region 预加载 - 技能
                CachePoolHelper.PreloadActorEffect(property.Skill1, property.Skill2, property.Skill3, property.Skill4, property.Model, localSkill, _SpawnPool);
                
                #endregion
            }

            XDebug.EndDebug("Ready Batta data");
        }
        #endregion

        /// <summary>
        /// 加载角色数据
        /// </summary>
        void loadLocalData()
        {
            // TestDataMode and TestSkillMode leave the data tables as they are. GameMode and
            // DebugMode copy them from GameManager. Any other mode does neither.
            if(_gameMode == GameMode.TestDataMode ||_gameMode == GameMode.TestSkillMode)
            {
                
            }
            else if (_gameMode == GameMode.GameMode || _gameMode == GameMode.DebugMode)
            {
                localMap = GameManager.Instance.LocalMap;

                localHero = GameManager.Instance.LocalHero;
                localSkill = GameManager.Instance.LocalSkill;
                localMonster = GameManager.Instance.LocalMonster;
                
            }
        }



        /// <summary>
        /// 加载玩家数据
        /// </summary>
        void loadPlayerData()
        {
            // Each deployed hero's ID and Position are copied into a new entry and appended to
            // BattleHero. The list is never cleared, so each call adds the whole list again.
            // TestDataMode, and any mode other than GameMode and DebugMode, adds nothing.
            if (_gameMode == GameMode.TestDataMode  )
            {
            }
            else  if (_gameMode == GameMode.GameMode || _gameMode == GameMode.DebugMode)
            {
                for (int i = 0; i < GameManager.Instance.BattleHeroInfo.BattleHeroList.Count; i++)
                {
                    PBBattleHeroList heroInfo = new PBBattleHeroList();
                        heroInfo.ID = GameManager.Instance.BattleHeroInfo.BattleHeroList[i].ID;
                        heroInfo.Position = GameManager.Instance.BattleHeroInfo.BattleHeroList[i].Position;
                    XDebug.Log("id:" + heroInfo.ID + "heroPostion" + heroInfo.Position);
                        BattleHero.BattleHeroList.Add(heroInfo);
                }
            }
            
        }


        /// <summary>
        /// 初始化对象池
        /// </summary>
        void createSpawnPool()
        {
           
            // Goes through the MySpawnPool getter, so the pool is found or created and set up
            // there.
            _SpawnPool = MySpawnPool;
            
        }



        /// <summary>
        /// 预加载
        /// </summary>
        /// <returns></returns>
        IEnumerator preloadPrefab(UISlider slider, float addValue)
        {

            // This is the mode1 preload path. It needs _heroesList and _enemiesArray to be filled
            // first, which initBattleWithLevelID does before starting it.
            XDebug.Log("#####缓存预设: 开始");

            //预加载公共预设

            yield return StartCoroutine(preloadCommonPrefab(slider, addValue));

            yield return StartCoroutine(CachePoolHelper.PreloadHeroPropertyPrefab(_heroesList, MySpawnPool, localSkill, slider));
            slider.value += addValue;
            yield return 0;

            yield return StartCoroutine(CachePoolHelper.PreloadMonsterPrefab(_enemiesArray, MaxLevelNumb, localMonster, MySpawnPool, localSkill, slider));
            slider.value += addValue;
            yield return 0;


            XDebug.Log("#####缓存预设: 结束");
        }



        IEnumerator preloadBattleUI()
        {

           // The UI is placed under the camera found at path_camera, renamed and tagged
           // "BattleScene". Unity throws if that tag is not defined in the project.
           GameObject obj= GameTool.Tool.LoadPrefab(path_battleUI, GameObject.Find(path_camera).transform);

            obj.name = "BattleScene";
            obj.tag = "BattleScene";

            yield return 0;
        }



        /// <summary>
        /// 通过Idef初始化战场
        /// </summary>
        /// <param name="levelID"></param>
        /// <param name="slider"></param>
        IEnumerator initBattleWithLevelID(int levelID,UISlider slider)
        {

            // Order matters here: set the first-battle flag, parse the level, build heroes from
            // the BattleHero entries gathered by loadPlayerData, then preload. preloadPrefab reads
            // what the earlier steps fill.
            XDebug.StartDebug("战场数据载入");

            _isFistBattle = IsFirstIn();

            //初始化战斗数据


            analyticalBattleData(levelID);

            _heroesList = initHeroesList(BattleHero);

            //预加载通过地图场景中的怪物和己方英雄ID
            yield return StartCoroutine(preloadPrefab(slider, 0.01f));

            XDebug.EndDebug("战场数据载入");
        }

        /// <summary>
        /// 解析关卡数据
        /// </summary>
        /// <param name="levelID"></param>
        void analyticalBattleData(int levelID)
        {


            // Linear search that stops at the first entry with a matching ID.
            foreach (GameData.PBMapProperty item in localMap.MapList)
            {
                if (item.ID == levelID)
                {
                    _mapProperty = item;
                    XTool.XDebug.Log("---关卡数据: " + _mapProperty.Scene);
                    break;
                }
            }

            // With no match, _mapProperty keeps its previous value (null on first use). If it is
            // null, the error is logged and _bgArray and _enemiesArray are left unchanged.
            if (_mapProperty == null)
            {
                XTool.XDebug.LogError("MapProperty is null");
            }
            else
            {
                //解析背景id
                _bgArray = _mapProperty.Scene.Split('|');

                //解析怪物id
                _enemiesArray = new string[] { _mapProperty.MonsterArr1, _mapProperty.MonsterArr2, _mapProperty.MonsterArr3 };
            }

        }

        /// <summary>
        /// 初始化HeroList
        /// </summary>
        /// <param name="battleHeroes"></param>
        /// <returns></returns>
        List<HeroProperty> initHeroesList(PBBattleHero battleHeroes)
        {
            // Builds one HeroProperty per deployed entry, in input order, always copying Position.
            // An empty input gives an empty list. Which data is filled depends on the modes:
            // TestDataMode fills HeroItem from localHero. GameMode or DebugMode with mode4 fills
            // heroProperty_monster from localMonster. GameMode or DebugMode otherwise fills
            // heroProperty and HeroItem. Other modes set only Position.
            XTool.XDebug.Log("---初始化英雄列表");
            List<HeroProperty> heroesList = new List<HeroProperty>();

            for (int i = 0; i < battleHeroes.BattleHeroList.Count; i++)
            {
                HeroProperty property = new HeroProperty();

                
              
                PBBattleHeroList battleHero = battleHeroes.BattleHeroList[i];

                if (_gameMode == GameMode.TestDataMode )
                {
                    property.HeroItem = ActorHelper.GetHeroPropertyWithID( battleHero.ID, localHero);
                }
                else if (_gameMode == GameMode.GameMode || _gameMode == GameMode.DebugMode)
                {
                    if(_initBattleMode == InitBattleMode.mode4)
                    {
                         property.heroProperty_monster = ActorHelper.GetMonsterPropertyWithID(battleHero.ID, localMonster);
                    }
                    else
                    {
                         property.heroProperty   = PBDHelper.GetBattledHeroWithID(battleHero.ID, GameManager.Instance.HeroInfoList);
                         // A two-step lookup: the battle ID is mapped to an item ID through
                         // GameManager.HeroInfoList, and that item ID then selects the hero's data
                         // in localHero.
                         property.HeroItem = ActorHelper.GetHeroPropertyWithID(PBDHelper.GetItemIDWithID(battleHero.ID, GameManager.Instance.HeroInfoList), localHero);
                    }
                  
                }
               

                property.Position = battleHero.Position;

                heroesList.Add(property);
            }
            XTool.XDebug.Log("---英雄列表 初始化完成 count :" + heroesList.Count);

            return heroesList;
        }
        //主线初始化英雄列表
        List<HeroProperty> initHeroesList_Lead(PBBattleHero battleHeroes)
        {
            // Both mode branches fill heroProperty_monster from localMonster by battle ID. The
            // next log line then reads that monster's ID.
            XTool.XDebug.Log("---初始化英雄列表");
            List<HeroProperty> heroesList = new List<HeroProperty>();

            for (int i = 0; i < battleHeroes.BattleHeroList.Count; i++)
            {
                HeroProperty property = new HeroProperty();
            
                PBBattleHeroList battleHero = battleHeroes.BattleHeroList[i];

                if (_gameMode == GameMode.TestDataMode)
                {
                    property.heroProperty_monster = ActorHelper.GetMonsterPropertyWithID(battleHero.ID, localMonster);
                }
                else if (_gameMode == GameMode.GameMode || _gameMode == GameMode.DebugMode)
                {
                    property.heroProperty_monster = ActorHelper.GetMonsterPropertyWithID(battleHero.ID, localMonster);
                }
                XDebug.Log("---Hero ID : " + property.heroProperty_monster.ID);
                property.Position = battleHero.Position;

                heroesList.Add(property);
            }
            XTool.XDebug.Log("---英雄列表 初始化完成 count :" + heroesList.Count);

            return heroesList;
        }
          
        /// <summary>
        /// 敌人数组
        /// </summary>
        public string[] EnemiesStringArray
        {
            // Returns the stored array itself, so a caller's changes show up here as well.
            get { return _enemiesArray; }
        }
        /// <summary>
        /// 背景数组
        /// </summary>
        public string[] BackgroundArray
        {
            get { return _bgArray; }
        }

        public BattleData_2 BattleData_level
        {
            get
            {
                return _battleData_level;
            }
        }

        public BattleData<BattledActorProperty<PBHeroListStruct>> BattleData_hero
        {
            get { return _battleData_hero; }  
               
        }
        public BattleData<BattledActorProperty<PBMonsterProperty>> BattleData_monster
        {
            get
            {
                return _battleData_monster;
            }
        }

        public PathologicalGames.SpawnPool MySpawnPool
        {
            get
            {
                // Lazy setup. An existing pool registered under PoolName is reused, otherwise a
                // new one is created. Either way its group is moved to the scene root with its
                // transform reset, and the pool is marked to survive scene loads.
                if (_SpawnPool == null)
                {
                    if (PoolManager.Pools.ContainsKey(PoolName))
                    {

                        _SpawnPool = PoolManager.Pools[PoolName];
                        _SpawnPool.group.SetParent(null);
                        _SpawnPool.group.localPosition = Vector3.zero;
                        _SpawnPool.group.localScale = Vector3.one;
                        _SpawnPool.group.localRotation = Quaternion.identity;


                        _SpawnPool.dontDestroyOnLoad = true;

                        Debug.Log("1");

                    }
                    else
                    {

                        _SpawnPool = PoolManager.Pools.Create(PoolName);
                        _SpawnPool.group.SetParent(null);
                        _SpawnPool.group.localPosition = Vector3.zero;
                        _SpawnPool.group.localScale = Vector3.one;
                        _SpawnPool.group.localRotation = Quaternion.identity;
                        _SpawnPool.name = "EffectPool";


                        _SpawnPool.dontDestroyOnLoad = true;
                        Debug.Log("2");
                    }
                }
                return _SpawnPool;
            }
            set
            {

                // The setter assigns the pool as given, without the setup the getter does.
                _SpawnPool = value;

            }
        }

        public List<HeroProperty> HeroesList
        {
            get
            {
               
                // A null list is only logged; null is still returned to the caller.
                if(_heroesList == null)
                {
                    XTool.XDebug.LogError("heroes list is null");
                }
                return _heroesList;
            }

        }

        public GameMode GameMode
        {
            get
             {
                 return _gameMode;
            }
        }

        public PBMapProperty CurrentMapProperty
        {
            get
            {
                return _mapProperty;
            }
        }
    }
}
