/*
 * Drives the loading screen between login and the main UI. loginGame starts version checking, and
 * initGameData is a coroutine that reads some 57 packaged or hot-updated .pbd tables one at a
 * time, protobuf-deserializes each into a GameManager field and advances the progress slider. When
 * the last table is read, endReceiveData calls LoadNetWork and sends a user-info request. The
 * network callbacks then chain the actor-list reply into a battle-info request, and that reply
 * triggers enterGame. GetStreamWithPath hands each file to initGameData through the shared stream
 * field, so table loads must run strictly one after another.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using XTool;

public class LoadingPageControl : GameBehaviour
{
  /// <summary>
  /// Scene paths under the instantiated LoadingPanel prefab; GameObject.Find returns null if the
  /// hierarchy is renamed, and the following GetComponent call then throws a
  /// NullReferenceException.
  /// </summary>
  private string sliderPath = "LoadingPanel(Clone)/FramePanel/Slider";
  private string loadLabelPath = "LoadingPanel(Clone)/FramePanel/loading";
  private string bgImg = "LoadingPanel(Clone)/BGPanel/LogInBG";
  /// <summary>
  /// Static, so it outlives this component; ClearAll resets it to null when the panel is destroyed.
  /// </summary>
  public static string loadName = null;
  /// <summary>
  /// Holds the last scene load started by LoadingNextScene.
  /// </summary>
  private AsyncOperation async = null;
  public UISlider _loadSlider;
  public UILabel _loadLabel;
  public UITexture _loadTexture;
  /// <summary>
  /// Lazily resolves the slider from sliderPath on first use, unless one was assigned in the
  /// inspector, and caches it in _loadSlider.
  /// </summary>
  private UISlider LoadSlider
  {
    get
    {
      if (_loadSlider == null)
      {
        _loadSlider = GameObject.Find(sliderPath).GetComponent<UISlider>();
      }
      return _loadSlider;
    }
    set
    {
      _loadSlider = value;
    }
  }
  /// <summary>
  /// Same lazy lookup as LoadSlider, resolving the status label from loadLabelPath.
  /// </summary>
  private UILabel LoadLabel
  {
    get
    {
      if (_loadLabel == null)
      {
        _loadLabel = GameObject.Find(loadLabelPath).GetComponent<UILabel>();
      }
      return _loadLabel;
    }
    set
    {
      _loadLabel = value;
    }
  }
  /// <summary>
  /// Handoff buffer: GetStreamWithPath replaces it for every file, and initGameData deserializes
  /// from it right after the coroutine finishes, so two loads must never overlap.
  /// </summary>
  private MemoryStream stream = null;
  /// <summary>
  /// Raw bytes of the most recently read .pbd file; after decryption, they are the bytes wrapped by
  /// stream.
  /// </summary>
  private byte[] protoBytes;
  private GameManager _gameManager = null;
  private lolprotocol.OneSvr _oneSvr = null;

  /// <summary>
  /// Ensures an Adapter component exists, then finds the background texture. The texture must be
  /// found before UpdateLogo runs, because UpdateLogo assigns to _loadTexture.
  /// </summary>
  void Awake()
  {
    if (GetComponent<Adapter>() == null)
    {
      gameObject.AddComponent<Adapter>();
    }
    _loadTexture = GameObject.Find(bgImg).GetComponent<UITexture>();
    UpdateLogo();
  }
  /// <summary>
  /// Resets the progress bar to empty, so each addSliderValue step in initGameData counts up from
  /// 0.
  /// </summary>
  void Start()
  {
    LoadSlider.value = 0;
    _gameManager = GameManager.Instance;
  }

  /// <summary>
  /// Drops cached references and the static loadName, then asks Unity to unload assets that nothing
  /// references anymore, such as the loading background.
  /// </summary>
  void OnDestroy()
  {
    XDebug.Log(name + "Clear unused asset");
    ClearAll();
    Resources.UnloadUnusedAssets();
  }
  void ClearAll()
  {
    LoadSlider = null;
    loadName = null;
    _loadSlider = null;
    _loadLabel = null;
    protoBytes = null;
    _gameManager = null;
    _oneSvr = null;
  }


  /// <summary>
  /// Runs once, after the final table in initGameData has been read: LoadNetWork first, then the
  /// user-info request whose reply drives onMessageSuccessCallback.
  /// </summary>
  private void endReceiveData()
  {
    LoadNetWork();
    loadResourceFinishEvent();
  }

  /// <summary>
  /// Coroutine for StartCoroutine; yielding the AsyncOperation suspends the caller until the scene
  /// has finished loading.
  /// </summary>
  public IEnumerator LoadingNextScene(string scenename)
  {
    async = Application.LoadLevelAsync(scenename);
    yield return async;
  }

  // user login game , verify information
  public void loginGame()
  {
    // OpenAnimation and SetCollider are cleared before version checking begins.
    OpenAnimation = false;
    SetCollider = false;
    checkVersionInfo();
  }

  /// <summary>
  /// Adding LevelVersion is the whole version check from this class's side; that component's own
  /// lifecycle carries on from there.
  /// </summary>
  private void checkVersionInfo()
  {
    gameObject.AddComponent<LevelVersion>();
  }

  /// <summary>
  /// 根据需求更新Logo
  /// </summary>
  private void UpdateLogo()
  {
    // Month and day are formatted as MMdd and parsed to an int, so two range checks can pick a
    // seasonal background. A leading-zero month simply parses to a three-digit value. If no range
    // matches, the texture set in the scene stays.
    string currentDate = System.DateTime.Now.ToString("MMdd");
    XDebug.Log(currentDate);
    int currentInt = 0;
    if (int.TryParse(currentDate, out currentInt))
    {
      if (currentInt >= 926 && currentInt <= 927)
      {
        Texture2D tex = Resources.Load<Texture2D>("Texture/BG/zhongqiu");
        _loadTexture.mainTexture = tex;
      }
      else if (currentInt >= 1001 && currentInt <= 1007)
      {
        Texture2D tex = Resources.Load<Texture2D>("Texture/BG/guoqing");
        _loadTexture.mainTexture = tex;
      }
    }
  }


  /// <summary>
  /// addValue is the slider step per table. With 57 tables read from a start of 0, an addValue of
  /// 1/57 (about 0.0175) fills the bar exactly, and larger values are clamped at 1 by
  /// addSliderValue.
  /// </summary>
  public IEnumerator initGameData(float addValue)
  {
    XDebug.StartDebug("Read PBD");
    updateLabel("正在加载本地数据");
    #region Dynasty PB
    // Each table follows the same three steps: wait for GetStreamWithPath to fill stream,
    // deserialize that stream into the matching GameManager field, then advance the slider. The
    // order of fields has no dependency here beyond the shared stream.
    yield return StartCoroutine(GetStreamWithPath("PBDoingallsever"));
    GameManager.Instance.LocalDoinjSever = ProtoBuf.Serializer.Deserialize<GameData.PBDoingallsever>(stream); //DOINJALLSEVER
    addSliderValue(addValue);
    // Yielding 0 waits one frame, letting the slider and label redraw between tables.
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBDoingsale"));
    GameManager.Instance.LocalDoinjSale = ProtoBuf.Serializer.Deserialize<GameData.PBDoingsale>(stream); //DOINJSALE
    addSliderValue(addValue);

    #endregion
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBGuide"));
    GameManager.Instance.LocalGuide = ProtoBuf.Serializer.Deserialize<GameData.PBGuide>(stream);//Txt2ResFile GUIDE Guide.txt
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBDoinj"));
    GameManager.Instance.LocalDoinj = ProtoBuf.Serializer.Deserialize<GameData.PBDoinj>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBPlayOpen"));
    GameManager.Instance.LocalPlayFucOpen = ProtoBuf.Serializer.Deserialize<GameData.PBPlayOpen>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBPush"));
    GameManager.Instance.LocalPush = ProtoBuf.Serializer.Deserialize<GameData.PBPush>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBWishTree"));
    GameManager.Instance.LocalWishTree = ProtoBuf.Serializer.Deserialize<GameData.PBWishTree>(stream);
    addSliderValue(addValue);

    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBSounds"));
    GameManager.Instance.LocalSounds = ProtoBuf.Serializer.Deserialize<GameData.PBSounds>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBShield"));
    GameManager.Instance.LocalShield = ProtoBuf.Serializer.Deserialize<GameData.PBShield>(stream);
    addSliderValue(addValue);

    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBTips"));
    GameManager.Instance.LocalTips = ProtoBuf.Serializer.Deserialize<GameData.PBTips>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBUpLv"));
    GameManager.Instance.LocalUpLv = ProtoBuf.Serializer.Deserialize<GameData.PBUpLv>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBCargo"));
    GameManager.Instance.LocalCargo = ProtoBuf.Serializer.Deserialize<GameData.PBCargo>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBBusiness"));
    GameManager.Instance.LocalBusiness = ProtoBuf.Serializer.Deserialize<GameData.PBBusiness>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBAchievement"));
    GameManager.Instance.LocalAchieve = ProtoBuf.Serializer.Deserialize<GameData.PBAchievement>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBRecord"));
    GameManager.Instance.LocalRecord = ProtoBuf.Serializer.Deserialize<GameData.PBRecord>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBNovice"));
    GameManager.Instance.LocalNovice = ProtoBuf.Serializer.Deserialize<GameData.PBNovice>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBProType"));
    GameManager.Instance.LocalProTypeList = ProtoBuf.Serializer.Deserialize<GameData.PBProType>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBLevyReward"));
    GameManager.Instance.LocalLevyReward = ProtoBuf.Serializer.Deserialize<GameData.PBLevyReward>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBLevy"));
    GameManager.Instance.LocalLevy = ProtoBuf.Serializer.Deserialize<GameData.PBLevy>(stream);//Sever酒馆
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBShop"));
    GameManager.Instance.LocalShoop = ProtoBuf.Serializer.Deserialize<GameData.PBShop>(stream);//Sever商店
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBVip"));
    GameManager.Instance.LocalVip = ProtoBuf.Serializer.Deserialize<GameData.PBVip>(stream);//Sever Vip
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBCamp"));
    GameManager.Instance.LocalCamp = ProtoBuf.Serializer.Deserialize<GameData.PBCamp>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBSport"));
    GameManager.Instance.LocalSport = ProtoBuf.Serializer.Deserialize<GameData.PBSport>(stream);
    addSliderValue(addValue);
    yield return StartCoroutine(GetStreamWithPath("PBHonor"));
    GameManager.Instance.LocalHonourShop = ProtoBuf.Serializer.Deserialize<GameData.PBHonor>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBSportGift"));
    GameManager.Instance.LocalSportGift = ProtoBuf.Serializer.Deserialize<GameData.PBSportGift>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBSportLv"));
    GameManager.Instance.LocalSportLv = ProtoBuf.Serializer.Deserialize<GameData.PBSportLv>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBSignmine"));
    GameManager.Instance.LocalSignMine = ProtoBuf.Serializer.Deserialize<GameData.PBSignmine>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBStarTree"));
    GameManager.Instance.LocalStarTree = ProtoBuf.Serializer.Deserialize<GameData.PBStarTree>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBSignChip"));
    GameManager.Instance.LocalSignChip = ProtoBuf.Serializer.Deserialize<GameData.PBSignChip>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBSign"));
    GameManager.Instance.LocalSign = ProtoBuf.Serializer.Deserialize<GameData.PBSign>(stream); //Txt2ResFile Sign Sever签到
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBBelongSkill"));
    GameManager.Instance.LocalBelongSkill = ProtoBuf.Serializer.Deserialize<GameData.PBBelongSkill>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBCoreEquip"));
    GameManager.Instance.LocalCoreEquip = ProtoBuf.Serializer.Deserialize<GameData.PBCoreEquip>(stream); //Txt2ResFile CoreEqup corepool.txt 核心装备
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBEquip"));
    GameManager.Instance.LocalEqup = ProtoBuf.Serializer.Deserialize<GameData.PBEquip>(stream);  //Txt2ResFile  Equip  Equip.txt
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBUpStars"));
    GameManager.Instance.LocalStars = ProtoBuf.Serializer.Deserialize<GameData.PBUpStars>(stream); //Txt2ResFile  UpStars  upstar.txt 升星
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBItem"));
    GameManager.Instance.LocalItem = ProtoBuf.Serializer.Deserialize<GameData.PBItem>(stream);//Txt2ResFile  Item  Item.txt
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBSkill"));
    GameManager.Instance.LocalSkill = ProtoBuf.Serializer.Deserialize<GameData.PBSkill>(stream);//Escene HeroSkill Skill.txt
    addSliderValue(addValue);
    yield return StartCoroutine(GetStreamWithPath("PBHero"));
    GameManager.Instance.LocalHero = ProtoBuf.Serializer.Deserialize<GameData.PBHero>(stream);//Escene Hero Cha.txt
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBHelp"));
    GameManager.Instance.LocalHelp = ProtoBuf.Serializer.Deserialize<GameData.PBHelp>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBFator"));
    GameManager.Instance.LocalFator = ProtoBuf.Serializer.Deserialize<GameData.PBFator>(stream);
    addSliderValue(addValue);

    yield return StartCoroutine(GetStreamWithPath("PBLuck"));
    GameManager.Instance.LocalLuck = ProtoBuf.Serializer.Deserialize<GameData.PBLuck>(stream);
    addSliderValue(addValue);

    yield return StartCoroutine(GetStreamWithPath("PBMap"));
    GameManager.Instance.LocalMap = ProtoBuf.Serializer.Deserialize<GameData.PBMap>(stream);//Bookstore Sever地图
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBDrop"));
    GameManager.Instance.LocalDrop = ProtoBuf.Serializer.Deserialize<GameData.PBDrop>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBDrama"));
    GameManager.Instance.LocalDrama = ProtoBuf.Serializer.Deserialize<GameData.PBDrama>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBAltar"));
    GameManager.Instance.LocalAltar = ProtoBuf.Serializer.Deserialize<GameData.PBAltar>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBHeroSoul"));
    GameManager.Instance.LocalHeroSoul = ProtoBuf.Serializer.Deserialize<GameData.PBHeroSoul>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBEquipChip"));
    GameManager.Instance.LocalEquipChip = ProtoBuf.Serializer.Deserialize<GameData.PBEquipChip>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBMonster"));
    GameManager.Instance.LocalMonster = ProtoBuf.Serializer.Deserialize<GameData.PBMonster>(stream);//Sever怪
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBHeres"));
    GameManager.Instance.LocalHeroCarry = ProtoBuf.Serializer.Deserialize<GameData.PBHeres>(stream); //Sever对手
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBTimeReward"));
    GameManager.Instance.LocalReward = ProtoBuf.Serializer.Deserialize<GameData.PBTimeReward>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBSkillChip"));
    GameManager.Instance.LocalSkillChip = ProtoBuf.Serializer.Deserialize<GameData.PBSkillChip>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBReward"));
    GameManager.Instance.LocalTreasure = ProtoBuf.Serializer.Deserialize<GameData.PBReward>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBActivity"));
    GameManager.Instance.LocalActivity = ProtoBuf.Serializer.Deserialize<GameData.PBActivity>(stream);//Sever日计划
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBRobot"));
    GameManager.Instance.LocalRobot = ProtoBuf.Serializer.Deserialize<GameData.PBRobot>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBPayReward"));
    GameManager.Instance.LocalPayReward = ProtoBuf.Serializer.Deserialize<GameData.PBPayReward>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBBuff"));
    GameManager.Instance.LocalBuff = ProtoBuf.Serializer.Deserialize<GameData.PBBuff>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBAckLimit"));
    GameManager.Instance.LocalAckLimit = ProtoBuf.Serializer.Deserialize<GameData.PBAckLimit>(stream);
    addSliderValue(addValue);
    yield return 0;
    yield return StartCoroutine(GetStreamWithPath("PBServerList"));
    GameManager.Instance.LocalServerList = ProtoBuf.Serializer.Deserialize<GameData.PBServerList>(stream);
    addSliderValue(addValue);
    yield return 0;
    // Stops the timer started under the same "Read PBD" tag.
    XDebug.EndDebug("Read PBD");
    endReceiveData();
  }

  /// <summary>
  /// Updates the status text and asks the server for user info. The second argument is chosen by
  /// whether isNewlbeLead is nonzero; the reply is handled in onMessageSuccessCallback.
  /// </summary>
  private void loadResourceFinishEvent()
  {
    updateLabel("正在拉取用户数据");
    if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
    {
      GameManager.Instance.NetworkManager.SendUpdateUserInfoReq(GameManager.Instance.UserInfo.uid, 279, 0, 1);
    }
    else
    {
      GameManager.Instance.NetworkManager.SendUpdateUserInfoReq(GameManager.Instance.UserInfo.uid, 287, 0, 1);
    }
  }


  private IEnumerator GetStreamWithPath(string fileName)
  {
    string tempPath = getRealPath() + "/PBData/" + fileName + ".pbd";
    XDebug.Log(tempPath);
    string strKey = "changeme";
    // Desktop, editor and iOS paths are plain file paths, read synchronously with File.OpenRead;
    // this branch never yields.
    if (Application.platform != RuntimePlatform.Android)
    {
      using (Stream oStream = File.OpenRead(tempPath))
      {
        protoBytes = new byte[oStream.Length];
        oStream.Read(protoBytes, 0, (int)oStream.Length);
      }
      // Decryption uses the same flag that makes getRealPath choose the persistent-data folder.
      // Files bundled with the build are used as read, while hot-updated files are DES-decrypted
      // first.
      if (HotUpdata.HotUpdataTool.isAddHotUpdata)
      {
        protoBytes = CryptoUtiliy.DecryptDES(protoBytes, strKey);
      }
    }
    else
    {
      WWW data = new WWW(tempPath);
      yield return data;
      if (data.error == null)
      {
        protoBytes = data.bytes;
        if (HotUpdata.HotUpdataTool.isAddHotUpdata)
        {
          protoBytes = CryptoUtiliy.DecryptDES(protoBytes, strKey);
        }
        Debug.Log("File Read OK:" + name);
      }
      else
      {
        // On a read error, protoBytes is set to null and only an error is logged.
        protoBytes = null;
        Debug.LogError("File Read Fail:" + name);
      }
    }
    // Wraps the bytes for ProtoBuf.Serializer; initGameData reads this field immediately after the
    // coroutine returns.
    stream = new MemoryStream(protoBytes, 0, protoBytes.Length);
  }

  /// <summary>
  /// Returns the folder that contains PBData. Without hot update it is the read-only location of
  /// streaming assets inside the build for each platform. With hot update it is a folder under
  /// persistentDataPath.
  /// </summary>
  public string getRealPath()
  {
    if(!HotUpdata.HotUpdataTool.isAddHotUpdata)
    {
      string path = null;
      switch (Application.platform)
      {
        case RuntimePlatform.Android:
           path = "jar:file://" + Application.dataPath + "!/assets";
          break;
        case RuntimePlatform.IPhonePlayer:
           path = Application.dataPath + "/Raw";
          break;
        default:
           path = Application.dataPath + "/" + "StreamingAssets";
          break;
      }
      return path;
    }
    string _loadPath = "LoL";
    string _platformName = string.Empty;
    // Lower-casing "LoL" gives the folder name "lol".
    string _platformCFGName = _loadPath.ToLower();
    // Only the macOS editor and iOS use the "iphone" folder; every other platform, the Windows
    // editor included, reads the "android" one.
    if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.IPhonePlayer)
    {
      _platformName = "iphone";
    }
    else
    {
      _platformName = "android";
    }
    
    // Example: on the Windows editor with hot update, the result is
    // <persistentDataPath>/lol/android.
    if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WP8Player || Application.platform == RuntimePlatform.WindowsEditor)
    {
      return Application.persistentDataPath + "/" + _platformCFGName + "/" + _platformName;
    }
    else if (Application.platform == RuntimePlatform.Android)
    {
      return "file:///" + Application.persistentDataPath + "/" + _platformCFGName + "/" + _platformName;
    }
    else
    {
      // Any platform not listed above falls back to a fixed local root.
      return "c:/" + _platformCFGName;
    }
  }


  #region UpdateSlider
  /// <summary>
  /// Adds num and caps the result at 1, so an overshoot such as 0.99 + 0.0175 = 1.0075 shows as
  /// 1.0. Values are never clamped below 0.
  /// </summary>
  public void addSliderValue(float num)
  {
    var value = LoadSlider.value + num;
    LoadSlider.value = value > 1 ? 1 : value;
  }
  /// <summary>
  /// Same clamped increment as addSliderValue, and it changes the label only when msg is not null,
  /// so a null message keeps the current text.
  /// </summary>
  private void updateUI(float addValue, string msg)
  {
    var value = LoadSlider.value + addValue;
    LoadSlider.value = value > 1 ? 1 : value;
    if (msg != null)
    {
      LoadLabel.text = msg;
    }
  }
  public void updateLabel(string str)
  {
    LoadLabel.text = str;
  }
  #endregion


  #region BattleDrama Init 1.3+
  /// <summary>
  /// Checks the Config flag again even though enterGame already checked it; if the flag is false,
  /// nothing happens and no scene is loaded.
  /// </summary>
  private void initBattleLead()
  {
    if (Config.IsOpenBattleLead)
    {
      GameManager.Instance.gameObject.AddComponent<Battle_Drama>().Init();
      ChannelManager.Instance.profilerTool.StartStoryLevel(ProfilerTools.NewHandStoryLevel.Story2);
      ChannelManager.Instance.profilerTool.SetUserLevel(1);
    }
  }
  #endregion

  /// <summary>
  /// Builds a new PBMonsterProperty by copying each listed property from the source. Properties not
  /// listed here keep whatever the new object starts with.
  /// </summary>
  private GameData.PBMonsterProperty CopyMonsterItem(GameData.PBMonsterProperty origilMonster)
  {
    GameData.PBMonsterProperty newObj = new GameData.PBMonsterProperty
    {
      AckRange = origilMonster.AckRange,
      Ackspeed = origilMonster.Ackspeed,
      Buff = origilMonster.Buff,
      Camp = origilMonster.Camp,
      Crit = origilMonster.Crit,
      Dodge = origilMonster.Dodge,
      Golden = origilMonster.Golden,
      HelpID = origilMonster.HelpID,
      Himt = origilMonster.Himt,
      Hp = origilMonster.Hp,
      HpAbsorb = origilMonster.HpAbsorb,
      HpSteal = origilMonster.HpSteal,
      Icon = origilMonster.Icon,
      ID = origilMonster.ID,
      LV = origilMonster.LV,
      Magack = origilMonster.Magack,
      MagAvoid = origilMonster.MagAvoid,
      Magpie = origilMonster.Magpie,
      Model = origilMonster.Model,
      Movespeed = origilMonster.Movespeed,
      Name = origilMonster.Name,
      Phyack = origilMonster.Phyack,
      PhyAvoid = origilMonster.PhyAvoid,
      Phypie = origilMonster.Phypie,
      Quality = origilMonster.Quality,
      RageLimit = origilMonster.RageLimit,
      Realack = origilMonster.Realack,
      Role = origilMonster.Role,
      Seat = origilMonster.Seat,
      Size = origilMonster.Size,
      Skill1 = origilMonster.Skill1,
      Skill2 = origilMonster.Skill2,
      Skill3 = origilMonster.Skill3,
      Skill4 = origilMonster.Skill4,
      SkillSize = origilMonster.SkillSize,
      StressType = origilMonster.StressType,
      Type = origilMonster.Type,
      Ung = origilMonster.Ung,
      upAckspeed = origilMonster.upAckspeed,
      UpCrit = origilMonster.UpCrit,
      UpDodge = origilMonster.UpDodge,
      UpHimt = origilMonster.UpHimt,
      UpHp = origilMonster.UpHp,
      UpHpAbsorb = origilMonster.UpHpAbsorb,
      UpHpSteal = origilMonster.UpHpSteal,
      UpMagack = origilMonster.UpMagack,
      UpMagAvoid = origilMonster.UpMagAvoid,
      UpMagpie = origilMonster.UpMagpie,
      UpPhyack = origilMonster.UpPhyack,
      UpPhyAvoid = origilMonster.UpPhyAvoid,
      UpPhypie = origilMonster.UpPhypie,
      UpRealack = origilMonster.UpRealack,
      UpUng = origilMonster.UpUng,
      Weapon = origilMonster.Weapon
    };
    return newObj;
  }
  /// <summary>
  /// Reached only from the battle-info reply. Fills LocalCopyMonster, then either starts the
  /// scripted battle for new players or loads the UI scene.
  /// </summary>
  private void enterGame()
  {
    // Appends without clearing, so each run adds MonsterList.Count more entries to
    // LocalCopyMonster.
    for (int i = 0; i < GameManager.Instance.LocalMonster.MonsterList.Count; i++)
    {
      GameData.PBMonsterProperty temp = new GameData.PBMonsterProperty();
      temp = CopyMonsterItem(GameManager.Instance.LocalMonster.MonsterList[i]);
      GameManager.Instance.LocalCopyMonster.MonsterList.Add(temp);
    }
    // The scripted battle needs isNewlbeLead to equal exactly 1; any other value, or the flag
    // being off, goes to the UI scene.
    if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead == 1 && Config.IsOpenBattleLead)
    {
      initBattleLead();
    }
    else
    {
      //跳转到下一场景
      JalbeRex.UI.GlobeScene.LoadName = JalbeRex.UI.SceneName.UI;
      // The target scene is set in the static GlobeScene.LoadName before SceneLoadingComponent is
      // created and initialized.
      JalbeRex.UI.SceneLoadingComponent _in = gameObject.AddComponent<JalbeRex.UI.SceneLoadingComponent>();
      _in.InitObject();
    }
    // Set on both branches, once the monster copy is finished.
    MailSystem.MailPageHelper.StartLogin = 1;
  }
  /// <summary>
  /// Dispatches on the command in the reply packet. Other commands are ignored here.
  /// </summary>
  protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
  {
    switch (packet.head.cmd)
    {
      case lolprotocol.CS_CMD.CS_REQ_CMD_ACTORLIST:
        GameManager.Instance.NetworkManager.SendDragBattleMessageReq();
        // Reports the server entry to the channel SDK; the user's serverID must appear in
        // LocalServer.PBServerNameList, or Find returns null and reading Name throws.
        ChannelManager.Instance.mChannel.SendExtData(new object[]{
          "enterServer",
          GameManager.Instance.UserInfo.uid.ToString(),
          GameManager.Instance.UserInfo.name,
          GameManager.Instance.UserInfo.lv,
          GameManager.Instance.UserInfo.serverID,
          GameManager.Instance.LocalServer.PBServerNameList.Find(server => {return server.ID == GameManager.Instance.UserInfo.serverID;}).Name,
          GameManager.Instance.UserInfo.diamond,
          GameManager.Instance.UserInfo.vip,
          "无帮派"
        });
      break;
      // The battle-info reply is the final step of the chain that started with the user-info
      // request sent by loadResourceFinishEvent.
      case lolprotocol.CS_CMD.CS_REQ_CMD_BATTLE_INFO_REQ:
        enterGame();
        break;
    }
  }

  /// <summary>
  /// Every failure takes the default case and only logs an error; nothing is retried and loading
  /// stays where it stopped.
  /// </summary>
  protected override void onMessageFailCallback(NET_MSG_NAME name)
  {
    switch (name)
    {
      default:Debug.LogError("消息回调失败: 没有对应消息名");break;
    }
  }
}
