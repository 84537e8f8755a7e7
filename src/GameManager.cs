using GameTool;
using JalbeRex.UI;
using Common.Audio;
using Common.CachePool;
using PathologicalGames;
using GameData;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;
using XTool;
using lolprotocol;
using System.Collections;


/// <summary>
/// 游戏管理器,数值保存和数值计算
/// </summary>
public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Created lazily by both initLoadLayer and the LoadingComponent getter. Each adds the
	/// component only while this field is null, so both share a single instance.
	/// </summary>
	private LoadingComponent _loadingComponent;
	private AudioManager _audioManager;
	private UnityNetwork.NetworkManager networkManager;
	private NetworkHandle networkHandle;
	private DebugUI _debugUI;
	/// <summary>
	/// Cache for the pool lookup done in the MySpawnPool getter. It stays null until that getter is
	/// first read.
	/// </summary>
	private SpawnPool mySpawnPool = null;
	/// <summary>
	/// Start empties this dictionary before the game mode is set up.
	/// </summary>
	public Dictionary<int, string> ExtraById = new Dictionary<int, string>();
	/// <summary>
	/// Static, so its value outlives the GameObject that reloadGame destroys.
	/// </summary>
	public static int LevelID = 0;
	public int isBattleEnd = 0; //是否已经到最后本章开始挑战了
	public int battleBoutId = 0;//战斗回合总数
	public int battleChapterNum = 0;//战斗关卡总数
	public int enemySection = 0;
	public int uid_PlunderMine;
	public int mineId_PlunderMine;

	public int propId_mine = 0;
	public int propNum_mine = 0;
	public bool isResetLogin = false;
	public int Port;
	public string IP = string.Empty;
	public IPSwith CurrentIP = IPSwith.Extranet_1;
	private static System.Action ks;
	/// <summary>
	/// Public, so Unity serializes it and the Inspector value replaces this default. Start passes
	/// it to initGameWihtMode, and SetDebugUID checks it.
	/// </summary>
	public GameMode _gameMode = GameMode.DebugMode;
	//场景来源界面
	public enum BattleSourcePage
	{
		DropPage,
		GradeBossPage,
		RuneLandPage,
		ArenaPage,
		InlandPage,
		ChipRobPage,
		ChipCombPage,
		AchieveWallPage,
		Null
	}
	/// <summary>
	/// Null is the resting value until a battle entry point assigns one of the other pages.
	/// </summary>
	public BattleSourcePage myBattleSourcePage = BattleSourcePage.Null;
	//玩法开启表(PBPlayOpen)的ID
	public enum PLAY_OPENTYPE
	{
		SKY = 3,	//星力巨树
		GRADE = 4,	//等级BOSS
		INLAND = 5,	//部落战
	}
	//部落战宝箱(军徽)类型
	public enum WAR_MEDAL_TYPE
	{
		BRONZE = 1,
		GOLD = 2,
		DIAMOND = 3,
	}

	/// <summary>
	/// m_Instance is assigned first because the warning-dialog callback below and every later
	/// lookup go through Instance. DontDestroyOnLoad keeps this object through scene changes until
	/// reloadGame destroys it explicitly.
	/// </summary>
	void Awake()
	{
		m_Instance = this;
		DontDestroyOnLoad(this.gameObject);
		Application.targetFrameRate = 30;

		// The first call comes after 3 seconds and then every 5 seconds. The method is found by
		// its string name, so renaming CollectGC silently stops the timer.
		InvokeRepeating("CollectGC", 3, 5);

		// Reachability is checked only once, here. When it fails, the dialog's confirm action
		// plays a click through AudioManager and calls reloadGame, which destroys this object and
		// loads the LogIn scene.
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			InitLoginEnv();
		}
		else
		{
			Action ks = delegate()
			{
				Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
				Instance.reloadGame();
			};
			Tool.CreateWarnView("网络异常", "确定", "无法连接服务器,请检查您的网络,尝试再次连接.", ks);
		}
	}

	/// <summary>
	/// Does nothing while BattleScene is the loaded level. Otherwise every tick unloads
	/// unreferenced assets and forces a full managed collection.
	/// </summary>
	void CollectGC()
	{
		if (Application.loadedLevelName != "BattleScene")
		{
			XDebug.Log("Start Collect All GC...");
			Resources.UnloadUnusedAssets();
			GC.Collect();
		}
	}

	void OnApplicationPause(bool paused)
	{
		XDebug.Log("Test Paused:" + paused);
	}

	//计算1970年1月1日以来的现实时间
	public static DateTime ConvertIntDateTime(double d)
	{
		DateTime time = DateTime.MinValue;
		time = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)).AddMilliseconds(((double)d) * 1000);
		return time;
	}

	// Use this for initialization
	void Start()
	{
		// -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen on.
		Screen.sleepTimeout = -1;
		initData();
		initCommonCachePool();
		if (ExtraById.Count != 0)
		{
			ExtraById.Clear();
		}
		initGameWihtMode(_gameMode);
		initAudioManager();
		PlayerOpenFucHelp.initData();
		// Rotation is automatic but limited to the two landscape orientations, because both
		// portrait flags are turned off.
		Screen.orientation = ScreenOrientation.AutoRotation;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
	}

	void initAudioManager()
	{
		// AddComponent runs on every call, so calling this a second time would attach a second
		// AudioManager. Start calls it once.
		_audioManager = gameObject.AddComponent<AudioManager>();
		_audioManager.InitObject();
	}

	void initCommonCachePool()
	{
		// The pool is registered under CachePoolHelper.PoolName, the same key the MySpawnPool
		// getter looks up in PoolManager.Pools, so this must run first.
		CachePoolHelper.CreateSpawnPool(CachePoolHelper.PoolName, "CachePool");
	}

	void initGameWihtMode(GameMode mode)
	{
		// Only OfficialNetworkMode attaches a NetworkHandle. The other three modes turn on XDebug
		// printing, and DebugMode also builds the debug panel.
		switch (mode)
		{
			case GameMode.OfficialNetworkMode:
				networkHandle = this.gameObject.AddComponent<NetworkHandle>(); //正式联网
				break;
			case GameMode.DebugMode:
				XDebug._enablePrint = true;              //单机调试
				initDebugUI();
				break;
			case GameMode.TestSkillMode:
				XDebug._enablePrint = true;              //测试战斗技能
				break;
			case GameMode.TestDataMode:
				XDebug._enablePrint = true;              //测试数据模式
				break;
		}
	}
	//初始化调试界面
	void initDebugUI()
	{
		// The Find guard prevents a second panel. It works only because the loaded instance is
		// renamed to DebugPanel just below.
		if (GameObject.Find("DebugPanel") == null)
		{
			GameObject debugPanel = Tool.LoadPrefab("Prefabs/Debug/DebugPanel", "DebugCamera");
			debugPanel.name = "DebugPanel";
			_debugUI = debugPanel.AddComponent<DebugUI>();
			_debugUI.initDebugUI();
		}
	}

	public void SetDebugUID(string uid)
	{
		// Does nothing unless the debug panel was built and the mode is DebugMode. The first test
		// uses Unity's object-to-bool conversion, which is false for a missing or destroyed
		// component.
		if (_debugUI && _gameMode == GameMode.DebugMode)
		{
			_debugUI.setUID(uid);
		}
	}

	void initFPS()
	{
	}

	/// <summary>
	/// Makes sure the loading component exists, then instantiates the scene-loading prefab under
	/// the object named UI Root. That object must exist, because GameObject.Find returns null and
	/// the transform access then throws.
	/// </summary>
	void initLoadLayer()
	{
		if (_loadingComponent == null)
		{
			_loadingComponent = gameObject.AddComponent<LoadingComponent>();
			_loadingComponent.InitObjectWithType(LoadType.type1);
		}

		//load场景UI
		GameObject loadingParent = GameObject.Find("UI Root");
		GameObject _loadingPanel = (GameObject)Tool.LoadPrefab(SceneLoadingComponent.SceneLoadingPath, loadingParent.transform);
		_loadingPanel.AddComponent<LoadingPageControl>();
	}

	void InitLoginEnv()
	{
		// The coroutine runs on this MonoBehaviour, so Unity stops it when this object is
		// destroyed.
		StartCoroutine(ChannelManager.Instance.InitLoginEnv());
	}

	/// <summary>
	/// Teardown runs in this order: disconnect the network, remove the handle, destroy the debug
	/// camera, stop the music, clear the data and static helpers, destroy this object, and load
	/// LogIn. Destroy takes effect at the end of the frame, so the LoadScene call after it still
	/// runs. m_Instance still points at this object until a new GameManager's Awake replaces it.
	/// </summary>
	public void reloadGame()
	{
		//清除网络数据和连接
		if (networkManager != null)
		{
			networkManager.disconnectNetwork();
		}

		// The NetworkHandle component exists only when OfficialNetworkMode added it in
		// initGameWihtMode, or when another component added it.
		if (this.gameObject.GetComponent<NetworkHandle>() != null)
		{
			Destroy(GetComponent<NetworkHandle>());
		}

		//清除commonCache中的相机
		if (GameObject.Find("DebugCamera") != null)
		{
			Destroy(GameObject.Find("DebugCamera"));
		}

		if (_audioManager != null)
		{
			_audioManager.StopPlayBackgroundMusic();
		}

		//销毁本身,刷新游戏状态
		cleanData();
		// These helpers hold static state that is not destroyed with the GameObject, so they are
		// reset explicitly before the next login.
		GetExcelLocalStruct.InitLocalStaticValue();
		PlayerOpenFucHelp.InitLocalStaticValue();
		RuneSystemHelp.InitData();
		CommonFunctionControl.InitStaticValue();
		FunctionGuideControl.InitFunctionGuideMessage();
		Destroy(this.gameObject);
		SceneLoadingComponent.LoadScene("LogIn");
	}

	/// <summary>
	/// Drops the references to the loaded tables and to several of the player-state objects.
	/// reloadGame is its only caller, just before this GameObject is destroyed.
	/// </summary>
	void cleanData()
	{
		localSkill = null;
		localItem = null;
		localEqup = null;
		localLv = null;
		localHero = null;
		localSign = null;
		localSignChip = null;
		localFator = null;
		localLuck = null;
		localMap = null;
		localDrop = null;
		localStars = null;
		localDrama = null;
		localCoreEquip = null;
		localEquipChip = null;
		localAltar = null;
		localHeroSoul = null;
		localHeroCarry = null;
		localReward = null;
		localSkillChip = null;
		localActivity = null;
		localStarTree = null;
		localGuide = null;
		localServerList = null;
		localSignMine = null;
		localLevy = null;
		localLevyReward = null;
		localSportGift = null;
		localSportLv = null;
		localHonourShop = null;
		localSport = null;
		localCamp = null;
		localVip = null;
		localShop = null;
		localUpLv = null;
		localShield = null;
		localWishTree = null;
		localProTypeList = null;
		localRobot = null;
		localNovice = null;
		localRecord = null;
		localAchieve = null;
		localPayReward = null;

		userInfo = null;
		propInfo = null;
		skillInfo = null;
		deviceInfo = null;
		chipPageInfo = null;
		mailList = null;
	}

	/// <summary>
	/// Gives the player-state objects and a few tables (sounds, buff, help, treasure, business,
	/// cargo, push, play-open, tips, copy monster and the three doinj tables) fresh empty
	/// instances, so their getters return non-null objects before server data arrives. The other
	/// local tables stay null until they are assigned through their properties.
	/// </summary>
	void initData()
	{
		//设备信息
		deviceInfo = new CSUserRegisterReq();
		skillInfo = new PBUserSkil();
		propInfo = new PBUserProp();
		userInfo = new PBUser();
		heroInfoList = new PBHeroInfoList();
		battleHeroInfo = new PBBattleHero();
		battleInfo = new PBBattle();
		altarInfo = new PBHeroAltar();
		rewardInfo = new PBUserReward();
		runelandInfo = new PBUserRuneLand();
		signPlunderInfo = new PBUserSignPlunder();
		signReportInfo = new PBUserSignReport();
		arenaInfo = new PBUserArena();
		// Same type as arenaInfo but a separate instance, so the two properties never share one
		// object.
		arenaRankInfo = new PBUserArena();
		honourShopInfo = new PBUserHonourShoop();
		chatInfo = new PBUserChatInfo();
		sellInfo = new PBUserTradeInfo();
		sellRankInfo = new UserTradeRank();
		rankListInfo = new PBRankList();
		arenaReportInfo = new UserSportReport();
		guideInfo = new UserFunctionGuide();
		equipInfoList = new PBEquipInfoList();
		keyStrong = new PBKeyStrong();
		signInfoList = new PBSignList();
		starTreeStruct = new PBStarTreeStruct();
		inLandStruct = new PBInLandStruct();
		chipPageInfo = new PBChipPageInfo();
		activityList = new PBActivityLists();
		mailList = new PBMail();
		newlbeLeadStruct = new PBNewlbeLead();
		signInStruct = new PBSignInStruct();
		achieveListInfo = new AchieveListInfo();
		autoPhyRe = new AutoReturnPhyRe();
		achieveWallList = new AchieveWallList();
		doinjList = new DoinjListInfo();
		totaldoinjList = new TotalDoinjList();
		buydoinjList = new BuyGiftDoinjList();
		playerGuideSetup = new PlayerGuideSetup();

		localSounds = new PBSounds();
		localBuff = new PBBuff();
		localHelp = new PBHelp();
		localTreasure = new PBReward();
		localBusiness = new PBBusiness();
		localCargo = new PBCargo();
		localPush = new PBPush();
		localPlayFucOpen = new PBPlayOpen();
		localTips = new PBTips();
		localCopyMonter = new PBMonster();
		localDoinj = new PBDoinj();
		localDoinjsale = new PBDoingsale();
		localDoinjsever = new PBDoingallsever();

	}

	/// <summary>
	/// Assigned in Awake, and null until the first GameManager has woken.
	/// </summary>
	static GameManager m_Instance = null;
	public static GameManager Instance
	{
		get
		{
			return m_Instance;
		}
	}

	/// <summary>
	/// Resolves the pool by name on the first read and caches it. Setting null through the setter
	/// makes the next read look the pool up again.
	/// </summary>
	public SpawnPool MySpawnPool
	{
		get
		{
			if (mySpawnPool == null)
			{
				mySpawnPool = PoolManager.Pools[CachePoolHelper.PoolName];
			}
			return mySpawnPool;
		}
		set
		{
			mySpawnPool = value;
		}
	}

	public CSUserRegisterReq DeviceInfo
	{
		get
		{
			return deviceInfo;
		}

		set
		{
			deviceInfo = value;
		}
	}

	/// <summary>
	/// This class only reads this value through the setter. reloadGame disconnects it when it is
	/// not null.
	/// </summary>
	public UnityNetwork.NetworkManager NetworkManager
	{
		get
		{
			return networkManager;
		}

		set
		{
			networkManager = value;
		}
	}

	public NetworkHandle NetworkHandle
	{
		get
		{
			return networkHandle;
		}

		set
		{
			networkHandle = value;
		}
	}

	#region Game_Date
	GameData.PBBattleHero battleHeroInfo = null;
	GameData.PBHeroInfoList heroInfoList = null;
	GameData.PBUser userInfo = null;
	GameData.PBUserProp propInfo = null;
	GameData.PBUserSkil skillInfo = null;
	lolprotocol.CSUserRegisterReq deviceInfo = null;
	GameData.PBBattle battleInfo = null;
	GameData.PBHeroAltar altarInfo = null;
	GameData.PBUserReward rewardInfo = null;
	GameData.PBUserRuneLand runelandInfo = null;
	GameData.PBUserSignPlunder signPlunderInfo = null;
	GameData.PBUserSignReport signReportInfo = null;
	GameData.PBUserArena arenaInfo = null;
	GameData.PBUserArena arenaRankInfo = null;
	GameData.PBUserHonourShoop honourShopInfo = null;
	GameData.PBUserChatInfo chatInfo = null;
	GameData.PBUserTradeInfo sellInfo = null;
	GameData.UserTradeRank sellRankInfo = null;
	GameData.PBRankList rankListInfo = null;
	GameData.UserSportReport arenaReportInfo = null;
	GameData.UserFunctionGuide guideInfo = null;
	GameData.PBEquipInfoList equipInfoList = null;
	GameData.PBKeyStrong keyStrong = null;
	GameData.PBSignList signInfoList = null;
	GameData.PBStarTreeStruct starTreeStruct = null;
	GameData.PBActivityLists activityList = null;
	GameData.PBInLandStruct inLandStruct = null;
	GameData.PBChipPageInfo chipPageInfo = null;
	GameData.PBSkill localSkill = null;
	GameData.PBItem localItem = null;
	GameData.PBEquip localEqup = null;
	GameData.PBLv localLv = null;
	GameData.PBHero localHero = null;
	GameData.PBSign localSign = null;
	GameData.PBSignChip localSignChip = null;
	GameData.PBFator localFator = null;
	GameData.PBLuck localLuck = null;
	GameData.PBCoreEquip localCoreEquip = null;
	GameData.PBBelongSkill localBelongSkill = null;
	GameData.PBMap localMap = null;
	GameData.PBDrop localDrop = null;
	GameData.PBUpStars localStars = null;
	GameData.PBDrama localDrama = null;
	GameData.PBEquipChip localEquipChip = null;
	GameData.PBAltar localAltar = null;
	GameData.PBMonster localMonster = null;
	GameData.PBMonster localCopyMonter = null;
	GameData.PBHeroSoul localHeroSoul = null;
	GameData.PBHeres localHeroCarry = null;//当前选择人物
	GameData.PBTimeReward localReward = null;//时光酒馆
	GameData.PBSkillChip localSkillChip = null;  //技能碎片本地存储数据
	GameData.PBActivity localActivity = null;  //开服活动数据表
	GameData.PBStarTree localStarTree = null;  //贪心的龙本地数据
	GameData.PBSignmine localSignMine = null; //虫洞签到
	GameData.PBLevy localLevy = null;   //征收
	GameData.PBLevyReward localLevyReward = null;
	GameData.PBSportGift localSportGift = null;
	GameData.PBSportLv localSportLv = null;
	GameData.PBHonor localHonourShop = null;
	GameData.PBSport localSport = null;//竞技场相关
	GameData.PBCamp localCamp = null;//结盟相关
	GameData.PBVip localVip = null;//vip表
	GameData.PBShop localShop = null;//商城表
	GameData.PBUpLv localUpLv = null;//升级buff考点
	GameData.PBShield localShield = null;//护盾
	GameData.PBWishTree localWishTree = null;//许愿树重置表
	GameData.PBProType localProTypeList = null;//提升类型表
	GameData.PBRobot localRobot = null;//机器人配置表
	GameData.PBPayReward localPayReward = null;//充值转盘
	GameData.PBNovice localNovice = null;//新手礼包
	GameData.PBRecord localRecord = null;//战报缓存
	GameData.PBAchievement localAchieve = null;// 成就记录表
	GameData.PBSounds localSounds = null;//背景音乐
	GameData.PBBuff localBuff = null;//Vip等级buff
	GameData.PBHelp localHelp = null;//游戏帮助
	GameData.PBReward localTreasure = null;//奖励加成
	GameData.PBBusiness localBusiness = null;//通商表
	GameData.PBCargo localCargo = null;//商品
	GameData.PBPush localPush = null;//本地推送
	GameData.PBPlayOpen localPlayFucOpen = null;//玩法开启表
	GameData.PBTips localTips = null;//提示表
	GameData.PBAckLimit localAckLimit = null;//本地普攻限制表
	/// <summary>
	/// These have no initializer and default to null, but initData assigns all three.
	/// </summary>
	GameData.PBDoinj localDoinj;
	GameData.PBDoingsale localDoinjsale;
	GameData.PBDoingallsever localDoinjsever;
	GameData.PBServerName localServer = null;
	GameData.PBGuide localGuide = null;
	GameData.PBServerList localServerList = null;
	GameData.PBNewlbeLead newlbeLeadStruct = null;
	GameData.PBSignInStruct signInStruct = null;

	GameData.AchieveListInfo achieveListInfo = null;
	GameData.AutoReturnPhyRe autoPhyRe = null;
	GameData.AchieveWallList achieveWallList = null;
	GameData.DoinjListInfo doinjList = null;
	GameData.TotalDoinjList totaldoinjList = null;
	GameData.BuyGiftDoinjList buydoinjList = null;
	GameData.PBMail mailList = null;
	PlayerGuideSetup playerGuideSetup = null;

	public GameData.PBEquip LocalEqup
	{
		get
		{
			return localEqup;
		}

		set
		{
			localEqup = value;
		}
	}

	public GameData.PBCoreEquip LocalCoreEquip
	{
		get
		{
			return localCoreEquip;
		}

		set
		{
			localCoreEquip = value;
		}
	}

	public GameData.PBLuck LocalLuck
	{
		get
		{
			return localLuck;
		}

		set
		{
			localLuck = value;
		}
	}

	public GameData.PBHeroSoul LocalHeroSoul
	{
		get
		{
			return localHeroSoul;
		}

		set
		{
			localHeroSoul = value;
		}
	}

	public GameData.PBEquipChip LocalEquipChip
	{
		get
		{
			return localEquipChip;
		}
		set
		{
			localEquipChip = value;
		}
	}

	public GameData.PBAltar LocalAltar
	{
		get
		{
			return localAltar;
		}

		set
		{
			localAltar = value;
		}
	}

	public GameData.PBMap LocalMap
	{
		get
		{
			return localMap;
		}
		set
		{
			localMap = value;
		}
	}

	public GameData.PBHeres LocalHeroCarry
	{
		get
		{
			return localHeroCarry;
		}
		set
		{
			localHeroCarry = value;
		}
	}

	public GameData.PBSkillChip LocalSkillChip
	{
		get
		{
			return localSkillChip;
		}
		set
		{
			localSkillChip = value;
		}
	}

	public GameData.PBActivity LocalActivity
	{
		get
		{
			return localActivity;
		}
		set
		{
			localActivity = value;
		}
	}

	public GameData.PBStarTree LocalStarTree
	{
		get
		{
			return localStarTree;
		}
		set
		{
			localStarTree = value;
		}
	}

	public GameData.PBServerName LocalServer
	{
		get
		{
			return localServer;
		}
		set
		{
			localServer = value;
		}
	}

	public GameData.PBGuide LocalGuide
	{
		get
		{
			return localGuide;
		}
		set
		{
			localGuide = value;
		}
	}
	public GameData.PBServerList LocalServerList
	{
		get
		{
			return localServerList;
		}
		set
		{
			localServerList = value;
		}
	}

	public GameData.PBNovice LocalNovice
	{
		get
		{
			return localNovice;
		}
		set
		{
			localNovice = value;
		}
	}

	public GameData.PBRecord LocalRecord
	{
		get
		{
			return localRecord;
		}
		set
		{
			localRecord = value;
		}
	}

	public GameData.PBSounds LocalSounds
	{
		get
		{
			return localSounds;
		}
		set
		{
			localSounds = value;
		}
	}

	public GameData.PBAchievement LocalAchieve
	{
		get
		{
			return localAchieve;
		}
		set
		{
			localAchieve = value;
		}
	}

	public GameData.PBSignmine LocalSignMine
	{
		get
		{
			return localSignMine;
		}
		set
		{
			localSignMine = value;
		}
	}

	public GameData.PBSportGift LocalSportGift
	{
		get
		{
			return localSportGift;
		}
		set
		{
			localSportGift = value;
		}
	}

	public GameData.PBSportLv LocalSportLv
	{
		get
		{
			return localSportLv;
		}
		set
		{
			localSportLv = value;
		}
	}

	public GameData.PBHonor LocalHonourShop
	{
		get
		{
			return localHonourShop;
		}
		set
		{
			localHonourShop = value;
		}
	}

	public GameData.PBCamp LocalCamp
	{
		get
		{
			return localCamp;

		}
		set
		{
			localCamp = value;
		}

	}

	public GameData.PBVip LocalVip
	{
		get
		{
			return localVip;

		}
		set
		{
			localVip = value;
		}
	}

	/// <summary>
	/// LocalShoop is the accessor for the localShop field.
	/// </summary>
	public GameData.PBShop LocalShoop
	{
		get
		{
			return localShop;
		}
		set
		{
			localShop = value;
		}
	}

	public GameData.PBUpLv LocalUpLv
	{
		get
		{
			return localUpLv;
		}
		set
		{
			localUpLv = value;
		}
	}

	public GameData.PBShield LocalShield
	{
		get
		{
			return localShield;
		}
		set
		{
			localShield = value;
		}
	}

	public GameData.PBWishTree LocalWishTree
	{
		get
		{
			return localWishTree;
		}
		set
		{
			localWishTree = value;
		}
	}
	public GameData.PBSport LocalSport
	{
		get
		{
			return localSport;
		}
		set
		{
			localSport = value;
		}
	}

	public GameData.PBProType LocalProTypeList
	{
		get
		{
			return localProTypeList;
		}
		set
		{
			localProTypeList = value;
		}
	}

	public GameData.PBLevy LocalLevy
	{
		get
		{
			return localLevy;
		}
		set
		{
			localLevy = value;
		}
	}

	public GameData.PBLevyReward LocalLevyReward
	{
		get
		{
			return localLevyReward;
		}
		set
		{
			localLevyReward = value;
		}
	}

	public GameData.PBTimeReward LocalReward
	{
		get
		{
			return localReward;
		}
		set
		{
			localReward = value;
		}
	}

	public GameData.PBDrop LocalDrop
	{
		get
		{
			return localDrop;
		}
		set
		{
			localDrop = value;
		}
	}

	public GameData.PBUpStars LocalStars
	{
		get
		{
			return localStars;
		}
		set
		{
			localStars = value;
		}
	}

	public GameData.PBDrama LocalDrama
	{
		get
		{
			return localDrama;
		}
		set
		{
			localDrama = value;
		}
	}

	public GameData.PBFator LocalFator
	{
		get
		{
			return localFator;
		}
		set
		{
			localFator = value;
		}
	}

	public GameData.PBItem LocalItem
	{
		get
		{
			return localItem;
		}
		set
		{
			localItem = value;
		}
	}

	public GameData.PBSkill LocalSkill
	{
		get
		{
			return localSkill;
		}
		set
		{
			localSkill = value;
		}
	}

	public GameData.PBHero LocalHero
	{
		get
		{
			return localHero;
		}
		set
		{
			localHero = value;
		}
	}

	public GameData.PBSign LocalSign
	{
		get
		{
			return localSign;
		}
		set
		{
			localSign = value;
		}
	}

	public GameData.PBSignChip LocalSignChip
	{
		get
		{
			return localSignChip;
		}
		set
		{
			localSignChip = value;
		}
	}

	public GameData.PBLv LocalLv
	{
		get
		{
			return localLv;
		}
		set
		{
			localLv = value;
		}
	}

	public GameData.PBRobot LocalRobot
	{
		get
		{
			return localRobot;
		}
		set
		{
			localRobot = value;
		}
	}

	public GameData.PBPayReward LocalPayReward
	{
		get
		{
			return localPayReward;
		}
		set
		{
			localPayReward = value;
		}
	}

	public GameData.PBNewlbeLead NewlbeLeadStruct
	{
		get
		{
			return newlbeLeadStruct;
		}
		set
		{
			newlbeLeadStruct = value;
		}
	}

	public GameData.AchieveListInfo AchieveList
	{
		get
		{
			return achieveListInfo;
		}
		set
		{
			achieveListInfo = value;
		}
	}

	public GameData.PBSignInStruct SignInStruct
	{
		get
		{
			return signInStruct;
		}
		set
		{
			signInStruct = value;
		}
	}

	public GameData.AutoReturnPhyRe AutoPhyRe
	{
		get
		{
			return autoPhyRe;
		}
		set
		{
			autoPhyRe = value;
		}
	}

	public GameData.AchieveWallList AchieveWall
	{
		get
		{
			return achieveWallList;
		}
		set
		{
			achieveWallList = value;
		}
	}

	public GameData.DoinjListInfo DoinjList
	{
		get
		{
			return doinjList;
		}
		set
		{
			doinjList = value;
		}
	}

	public GameData.TotalDoinjList TotaldoinjList
	{
		get
		{
			return totaldoinjList;
		}
		set
		{
			totaldoinjList = value;
		}
	}

	public GameData.BuyGiftDoinjList BuyDoinjList
	{
		get
		{
			return buydoinjList;
		}
		set
		{
			buydoinjList = value;
		}
	}

	public GameData.PBDoinj LocalDoinj
	{
		get
		{
			return localDoinj;
		}
		set
		{
			localDoinj = value;
		}
	}

	public GameData.PBDoingsale LocalDoinjSale
	{
		get
		{
			return localDoinjsale;
		}
		set
		{
			localDoinjsale = value;
		}
	}

	public GameData.PBDoingallsever LocalDoinjSever
	{
		get
		{
			return localDoinjsever;
		}
		set
		{
			localDoinjsever = value;
		}
	}

	public PBUser UserInfo
	{
		get
		{
			return userInfo;
		}
		set
		{
			userInfo = value;
		}
	}

	public PBUserProp PropInfo
	{
		get
		{
			return propInfo;
		}
		set
		{
			propInfo = value;
		}
	}

	public PBUserSkil SkillInfo
	{
		get
		{
			return skillInfo;
		}
		set
		{
			skillInfo = value;
		}
	}

	public PBBattleHero BattleHeroInfo
	{
		get
		{
			return battleHeroInfo;
		}
		set
		{
			battleHeroInfo = value;
		}
	}

	public PBBattle BattleInfo
	{
		get
		{
			return battleInfo;
		}
		set
		{
			battleInfo = value;
		}
	}

	public PBHeroAltar AltarInfo
	{
		get
		{
			return altarInfo;
		}
		set
		{
			altarInfo = value;
		}
	}

	public PBChipPageInfo ChipPageInfo
	{
		get
		{
			return chipPageInfo;
		}
		set
		{
			chipPageInfo = value;
		}
	}

	public PBMail MailList
	{
		get
		{
			return mailList;
		}
		set
		{
			mailList = value;
		}
	}

	public GameData.PBUserReward RewardInfo
	{
		get
		{
			return rewardInfo;
		}
		set
		{
			rewardInfo = value;
		}
	}

	public GameData.PBUserRuneLand RuneLandInfo
	{
		get
		{
			return runelandInfo;
		}
		set
		{
			runelandInfo = value;
		}
	}

	public GameData.PBUserSignPlunder SignPlunderInfo
	{
		get
		{
			return signPlunderInfo;
		}
		set
		{
			signPlunderInfo = value;
		}
	}

	public GameData.PBUserSignReport SignReportInfo
	{
		get
		{
			return signReportInfo;
		}
		set
		{
			signReportInfo = value;
		}
	}

	public GameData.PBUserArena ArenaInfo
	{
		get
		{
			return arenaInfo;
		}
		set
		{
			arenaInfo = value;
		}
	}
	public GameData.PBUserArena ArenaRankInfo
	{
		get
		{
			return arenaRankInfo;
		}
		set
		{
			arenaRankInfo = value;
		}
	}

	public GameData.PBUserHonourShoop HonourShoopInfo
	{
		get
		{
			return honourShopInfo;
		}
		set
		{
			honourShopInfo = value;
		}
	}

	public GameData.PBUserChatInfo ChatInfo
	{
		get
		{
			return chatInfo;
		}
		set
		{
			chatInfo = value;
		}
	}

	public GameData.PBUserTradeInfo SellInfo
	{
		get
		{
			return sellInfo;
		}
		set
		{
			sellInfo = value;
		}
	}
	public GameData.UserTradeRank SellRankInfo
	{
		get
		{
			return sellRankInfo;
		}
		set
		{
			sellRankInfo = value;
		}
	}

	public GameData.PBRankList RankListInfo
	{
		get
		{
			return rankListInfo;
		}
		set
		{
			rankListInfo = value;
		}
	}

	public GameData.UserSportReport ArenaReportInfo
	{
		get
		{
			return arenaReportInfo;
		}
		set
		{
			arenaReportInfo = value;
		}
	}

	public GameData.UserFunctionGuide GuideInfo
	{
		get
		{
			return guideInfo;
		}
		set
		{
			guideInfo = value;
		}
	}

	public GameData.PBEquipInfoList EquipInfoList
	{
		get
		{
			return equipInfoList;
		}
		set
		{
			equipInfoList = value;
		}
	}

	public GameData.PBKeyStrong KeyStrong
	{
		get
		{
			return keyStrong;
		}
		set
		{
			keyStrong = value;
		}
	}

	public GameData.PBSignList SignInfoList
	{
		get
		{
			return signInfoList;
		}
		set
		{
			signInfoList = value;
		}
	}

	public GameData.PBStarTreeStruct StarTreeStruct
	{
		get
		{
			return starTreeStruct;
		}
		set
		{
			starTreeStruct = value;
		}
	}

	public GameData.PBInLandStruct InLandStruct
	{
		get
		{
			return inLandStruct;
		}
		set
		{
			inLandStruct = value;
		}
	}

	public GameData.PBActivityLists ActivityList
	{
		get
		{
			return activityList;
		}
		set
		{
			activityList = value;
		}
	}

	public GameData.PBHeroInfoList HeroInfoList
	{
		get
		{
			return heroInfoList;
		}
		set
		{
			heroInfoList = value;
		}
	}

	public GameData.PBBelongSkill LocalBelongSkill
	{
		get
		{
			return localBelongSkill;
		}

		set
		{
			localBelongSkill = value;
		}
	}

	public GameData.PBMonster LocalMonster
	{
		get
		{
			return localMonster;
		}

		set
		{
			localMonster = value;
		}
	}

	/// <summary>
	/// Backed by localCopyMonter, which initData creates. localMonster, of the same type, stays
	/// null until LocalMonster is set.
	/// </summary>
	public GameData.PBMonster LocalCopyMonster
	{
		get
		{
			return localCopyMonter;
		}

		set
		{
			localCopyMonter = value;
		}
	}

	public GameData.PBBuff LocalBuff
	{
		get
		{
			return localBuff;
		}
		set
		{
			localBuff = value;
		}
	}

	public GameData.PBHelp LocalHelp
	{
		get
		{
			return localHelp;
		}
		set
		{
			localHelp = value;
		}
	}

	public GameData.PBReward LocalTreasure
	{
		get
		{
			return localTreasure;
		}
		set
		{
			localTreasure = value;
		}
	}

	public GameData.PBBusiness LocalBusiness
	{
		get
		{
			return localBusiness;
		}
		set
		{
			localBusiness = value;
		}
	}

	public GameData.PBCargo LocalCargo
	{
		get
		{
			return localCargo;
		}
		set
		{
			localCargo = value;
		}
	}

	public GameData.PBPush LocalPush
	{
		get
		{
			return localPush;
		}
		set
		{
			localPush = value;
		}
	}

	public GameData.PBPlayOpen LocalPlayFucOpen
	{
		get
		{
			return localPlayFucOpen;
		}
		set
		{
			localPlayFucOpen = value;
		}
	}

	public GameData.PBTips LocalTips
	{
		get
		{
			return localTips;
		}
		set
		{
			localTips = value;
		}
	}

	public GameData.PBAckLimit LocalAckLimit
	{
		get
		{
			return localAckLimit;
		}
		set
		{
			localAckLimit = value;
		}
	}
	#endregion

	/// <summary>
	/// Null unless the game mode is DebugMode and initDebugUI actually built the panel.
	/// </summary>
	public DebugUI DebugUI
	{
		get
		{
			return _debugUI;
		}
	}

	/// <summary>
	/// Lazily adds the component and initializes it with LoadType.type1. It shares the field with
	/// initLoadLayer, so both paths reuse one component.
	/// </summary>
	public LoadingComponent LoadingComponent
	{
		get
		{
			if (_loadingComponent == null)
			{
				_loadingComponent = gameObject.AddComponent<LoadingComponent>();
				_loadingComponent.InitObjectWithType(LoadType.type1);
			}

			return _loadingComponent;
		}
	}

	/// <summary>
	/// The assert fires when this is read before Start has created the audio manager.
	/// </summary>
	public AudioManager AudioManager
	{
		get
		{
			XDebug.Assert(_audioManager);
			return _audioManager;
		}
	}

	public PlayerGuideSetup PlayerGuideSetupData
	{
		get
		{
			return playerGuideSetup;
		}
		set
		{
			playerGuideSetup = value;
		}
	}
	//倒计时任务成长的秒数
	IEnumerator GetTaskPassTime()
	{
		while (Instance.StarTreeStruct.taskcd - Instance.StarTreeStruct.taskPassTime > 0)
		{
			yield return new WaitForSeconds(1.0f);
			Instance.StarTreeStruct.taskPassTime++;
		}
	}

	//倒计时历练成长的秒数
	IEnumerator GetPickPassTime()
	{
		while (Instance.StarTreeStruct.pickcd - Instance.StarTreeStruct.pickPassTime > 0)
		{
			yield return new WaitForSeconds(1.0f);
			Instance.StarTreeStruct.pickPassTime++;
		}
	}

	/// <summary>
	/// StopCoroutine with a string stops only coroutines started with that same string, so both
	/// calls must use the name. Restarting prevents two loops adding one each per second.
	/// </summary>
	public void ChangePickPassTime()
	{
		StopCoroutine("GetPickPassTime");
		StartCoroutine("GetPickPassTime");
	}

	public void ChangeTaskPassTime()
	{
		StopCoroutine("GetTaskPassTime");
		StartCoroutine("GetTaskPassTime");
	}

	/// <summary>
	/// Same pattern as the task countdown, but on the InLandStruct fields. ChangeTeaturePassTime
	/// restarts it.
	/// </summary>
	IEnumerator GetTeaResetTime()
	{
		while (Instance.InLandStruct.teatureCDTime - Instance.InLandStruct.teaturePassTime > 0)
		{
			yield return new WaitForSeconds(1.0f);
			Instance.InLandStruct.teaturePassTime++;
		}
	}

	public void ChangeTeaturePassTime()
	{
		StopCoroutine("GetTeaResetTime");
		StartCoroutine("GetTeaResetTime");
	}

	//自动恢复体力
	IEnumerator GetAutoPhyRePass()
	{
		while (Instance.AutoPhyRe.AutoPhyReCDTime - Instance.AutoPhyRe.AutoPhyPassedTime > 0)
		{
			yield return new WaitForSeconds(1.0f);
			Instance.AutoPhyRe.AutoPhyPassedTime++;
		}
	}
	/// <summary>
	/// Restarts the cooldown, checks once right away, then polls every 0.5 seconds. Each call adds
	/// another repeating invoke, and one CancelInvoke by name in SendAutoMessageAfterCD stops all
	/// of them.
	/// </summary>
	public void ChangeAutoPhyRePassTime()
	{
		StopCoroutine("GetAutoPhyRePass");
		StartCoroutine("GetAutoPhyRePass");
		SendAutoMessageAfterCD();
		InvokeRepeating("SendAutoMessageAfterCD", 0.0f, 0.5f);
	}

	/// <summary>
	/// While the cooldown has time left, it keeps polling. Once the cooldown is over, it sends one
	/// request if phyRe is under PhyReLimit and handleAutoPhyReOver is true, then clears the flag.
	/// On the next poll the flag is false, so it cancels itself, and it also cancels once phyRe
	/// reaches the limit or AutoPhyRe is null.
	/// </summary>
	void SendAutoMessageAfterCD()
	{
		if (Instance.AutoPhyRe != null)
		{
			if (Instance.AutoPhyRe.AutoPhyReCDTime - Instance.AutoPhyRe.AutoPhyPassedTime <= 0)
			{
				if (Instance.UserInfo.phyRe < Instance.UserInfo.PhyReLimit && GetExcelLocalStruct.handleAutoPhyReOver)
				{
					Instance.NetworkManager.SendAutoAddPhyRe();
					GetExcelLocalStruct.handleAutoPhyReOver = false;
				}
				else
				{
					CancelInvoke("SendAutoMessageAfterCD");
				}
			}
		}
		else
		{
			CancelInvoke("SendAutoMessageAfterCD");
		}
	}
	//临时酒馆补酒
	IEnumerator JuangeDrink()
	{
		System.DateTime todayTime = System.DateTime.Now;
		while (Instance.UserInfo != null && Instance.UserInfo.eatstate == 0 && todayTime.Hour < 19)
		{
			if (todayTime.Hour == 12 && todayTime.Minute == 0 && todayTime.Second == 0)
			{
				Instance.UserInfo.eatstate = 1;
			}
			if (todayTime.Hour == 18 && todayTime.Minute == 0 && todayTime.Second == 0)
			{
				Instance.UserInfo.eatstate = 1;
			}
			yield return new WaitForSeconds(0.5f);
			todayTime = System.DateTime.Now;
		}
	}

	/// <summary>
	/// Restarts the watcher only before 12:00 or from 13:00 up to 17:59, so an 18:00:00 switch is
	/// still ahead. At 15:00 it restarts; at 12:30 or 20:00 it only stops.
	/// </summary>
	public void changeDink()
	{
		System.DateTime todayTime = System.DateTime.Now;
		if (todayTime.Hour < 12 || (todayTime.Hour >= 13 && todayTime.Hour < 18))
		{
			StopCoroutine("JuangeDrink");
			StartCoroutine("JuangeDrink");
		}
		else
		{
			StopCoroutine("JuangeDrink");
		}
	}

	//开始卖出系统时间倒计时
	public void StartSellTimeCountDown()
	{
		StopCoroutine("RefreshFreeMoneyTime");
		StopCoroutine("RefreshSellMessageTime");
		StartCoroutine("RefreshSellMessageTime");
		StartCoroutine("RefreshFreeMoneyTime");
	}

	//开始免费资源倒计时
	public void StartFreeMoneyCountDown()
	{
		StopCoroutine("RefreshFreeMoneyTime");
		StartCoroutine("RefreshFreeMoneyTime");
	}
	//倒计时免费资源
	IEnumerator RefreshFreeMoneyTime()
	{
		yield return new WaitForSeconds(1.0f);
		Instance.SellInfo.freelefttime--;

		if (Instance.SellInfo.freelefttime == 0 && CommonFunctionControl.propertyTotal < 1000)
		{
			if (GameObject.Find("SellPagePanel(Clone)") != null)
			{
				Instance.NetworkManager.SendDragSellSystemReq(CS_CMD.CS_REQ_CMD_TRADE_FREETIME_REQ);
			}
		}
		else
		{
			StartCoroutine("RefreshFreeMoneyTime");
		}
	}
	//倒计时卖出系统
	IEnumerator RefreshSellMessageTime()
	{
		yield return new WaitForSeconds(1.0f);
		Instance.SellInfo.lefttime--;

		if (GameObject.Find("SellPagePanel(Clone)") != null)
		{
			GameObject.Find("SellPagePanel(Clone)").GetComponent<SellPageControl>().ShowTimeLabelMessage();
		}

		if (Instance.SellInfo.lefttime == 0)
		{
			StopCoroutine("RefreshFreeMoneyTime");

			if (GameObject.Find("SellPagePanel(Clone)") != null)
			{
				Instance.NetworkManager.SendRefreshSellSystemReq(CS_CMD.CS_REQ_CMD_TRADE_FLUSH_REQ, 0);
			}
		}
		else
		{
			StartCoroutine("RefreshSellMessageTime");
		}
	}

	//开始竞技场商店时间倒计时
	public void UpdateArenaShopMessage()
	{
		CancelInvoke("CountDownArenaShopTime");
		InvokeRepeating("CountDownArenaShopTime", 0, 1);
	}
	void CountDownArenaShopTime()
	{
		CommonFunctionControl.ArenaShopCDTimeCountDown();
	}

	/// <summary>
	/// Cancels any running tick first, so one call per second reaches CountDownWishTime.
	/// </summary>
	public void UpdateWishMessage()
	{
		CancelInvoke("CountDownWishTime");
		InvokeRepeating("CountDownWishTime", 0, 1);
	}
	//记录许愿树重置倒计时
	void CountDownWishTime()
	{
		if (UserInfo.wishCD > 0)
			UserInfo.wishCD--;
		else
			CancelInvoke("CountDownWishTime");
	}

	/// <summary>
	/// Same restart pattern as the arena shop timer, ticking CommonFunctionControl's altar
	/// countdown once a second.
	/// </summary>
	public void UpdateAltarMessage()
	{
		CancelInvoke("CountDownAltarTime");
		InvokeRepeating("CountDownAltarTime", 0, 1);
	}

	//祭坛时间倒计时
	void CountDownAltarTime()
	{
		CommonFunctionControl.CountDownAltarTime();
	}

	/// <summary>
	/// Same restart pattern, ticking the rune land countdown once a second.
	/// </summary>
	public void UpdateRuneLandMessage()
	{
		CancelInvoke("CountDownRuneLandTime");
		InvokeRepeating("CountDownRuneLandTime", 0, 1);
	}
	void CountDownRuneLandTime()
	{
		CommonFunctionControl.CountDownRuneLandTime();
	}

	public void UpdateTimeTavernMessage()
	{
		CancelInvoke("CountDownTimeTavernTime");
		InvokeRepeating("CountDownTimeTavernTime", 0, 1);
	}
	/// <summary>
	/// Cancels the tavern ticks started by UpdateTimeTavernMessage. Invokes on this MonoBehaviour
	/// also end when the object is destroyed.
	/// </summary>
	public void StopUpdateTimeTavernMessage()
	{
		CancelInvoke("CountDownTimeTavernTime");
	}
	void CountDownTimeTavernTime()
	{
		CommonFunctionControl.CountDownTimeTavernTime();
	}

	public static void upDateLifeTime()
	{
	}

	void OnDestroy()
	{
	}
}
