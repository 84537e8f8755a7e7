/*
 * Runs the inland war main panel: it looks up its labels, three monster slots and buttons by scene
 * path, fills them from the player's prop list and GameManager.Instance.InLandStruct, and sends
 * every click through one name-based handler. Start builds the panel at once when the cached
 * lineups and box IDs are all present; otherwise it chains two requests, box list then war list,
 * and builds the panel when the war list reply arrives. isbattleWar works as a busy flag. It is
 * raised when a request is sent, blocks all clicks, and is cleared by the matching success or
 * failure callback. During the function guide, a click first reports guide progress, and
 * currClickName carries which action to finish once the server confirms. Starting a battle turns
 * the chosen slot's monster waves into BattleData and attaches a BattleManager.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;
using BattleSystem;

/// <summary>
/// Relies on the base class for LoadNetWork, StartLoad, EndLoad, GetMonster, stressType, LoadPrefab
/// and the network callbacks overridden below.
/// </summary>
public class InLandMainUIControl : InLandCommonFuc {
    /// <summary>
    /// Root of every scene path used here; TopPath, CenterPath and BottomPath are only built from
    /// it inside InitLandStartMess, so no lookup can run before that call.
    /// </summary>
    private string CommonPath = "InLandMainPanel/FramePanel/Frame/";

    private string TopPath;

    private string CenterPath;

    private string BottomPath;

    /// <summary>
    /// Shows how many of the props with ID 1400034 the player holds; set by setLable and again by
    /// SetRedPoint.
    /// </summary>
    private UILabel bronzeNum;

    private UILabel goldNum;

    private UILabel diamondNum;

    private UILabel shutNum;

    /// <summary>
    /// Slot roots heroItemNews1..3. initOneMonster and handleStartBattleMessage pick the lineup by
    /// the digit or full name of these objects.
    /// </summary>
    private GameObject monster1;
    private GameObject monster2;
    private GameObject monster3;

    /// <summary>
    /// Reward amounts for the current stage, copied from the GetBronzeNum, GetGoldNum,
    /// GetDiamondNum and GetDiaNum values of InLandStruct.
    /// </summary>
    private UILabel bronzeAddNum;
    private UILabel goldAddNum;
    private UILabel diamondAddNum;
    private UILabel diaNum;

    /// <summary>
    /// Used without null checks by SpeacialFitScreen, so all three must be assigned before
    /// InitLandStartMess runs.
    /// </summary>
    public GameObject getRewardsFit;
    public GameObject exchangeFit;
    public GameObject openTeatrueFit;

    /// <summary>
    /// When set, Return reactivates this object instead of loading the hero panel.
    /// </summary>
    public GameObject activityObject;

    /// <summary>
    /// The DareBtn whose parent name picks the lineup in handleStartBattleMessage; it must be set
    /// before the combat-start reply arrives.
    /// </summary>
    private GameObject currentBattleShut;
    /// <summary>
    /// While true, handleButtonEvent ignores every click. Each request path here sets it and each
    /// reply or failure branch clears it.
    /// </summary>
    public bool isbattleWar;

    private GameObject teaRedPoint;

    /// <summary>
    /// Name of the button whose action waits for the guide-progress reply; it is reset to empty
    /// after that reply is handled.
    /// </summary>
    private string currClickName=string.Empty;

    //功能指引相关
    public int fuctionStep;

    void Start()
    {
        ChannelManager.Instance.profilerTool.ModelObserve(ProfilerTools.ModelName.BattleFB);
        // All three lineups must be non-empty and all three box IDs non-zero to skip the network;
        // if any one is missing, the full request chain runs.
        if (GameManager.Instance.InLandStruct.InlandMonsterList1.Count != 0 && GameManager.Instance.InLandStruct.InlandMonsterList2.Count != 0 && GameManager.Instance.InLandStruct.InlandMonsterList3.Count != 0 && GameManager.Instance.InLandStruct.bronzeID != 0 && GameManager.Instance.InLandStruct.goldID != 0 && GameManager.Instance.InLandStruct.diamondID != 0)
        {
            InitLandStartMess();
        }
        else
        {
            LoadNetWork();
            // First link of the chain: the LAND_WAR_BOX_LIST reply stores the box IDs and then
            // asks for LAND_WAR_LIST, whose reply calls InitLandStartMess.
            GameManager.Instance.NetworkManager.SendLandWarInfo(lolprotocol.CS_CMD.CS_REQ_CMD_LAND_WAR_BOX_LIST, 0, 0, 0);
        }
    }

    /// <summary>
    /// Order matters: the paths come first because every lookup uses them, initBtnEvent finds
    /// teaRedPoint before SetRedPoint uses it, initLable assigns the labels before setLable writes
    /// them, and initMonster assigns monster2 before FunctionGuid reads it.
    /// </summary>
    void InitLandStartMess()
    {
        TopPath = CommonPath + "TopContents/";
        CenterPath = CommonPath + "centerContents/";
        BottomPath = CommonPath + "BottomContents/";
        initBtnEvent();
        initLable();
        setLable();
        initMonster();

        SpeacialFitScreen();

        SetRedPoint();

        GameObject.Find(TopPath + "Progress").GetComponent<UILabel>().text = "[81B6CF]历史最高关数：[-][D2FF00]" + GameManager.Instance.InLandStruct.oldMax.ToString();

        // Shows battleTimes over the cap LevyList[0].ChallengeNum, the same cap the DareBtn
        // handler checks.
        GameObject.Find(TopPath + "BattleTimes").GetComponent<UILabel>().text = "挑战次数：[D2FF00]" + GameManager.Instance.InLandStruct.battleTimes.ToString() + "[-][3ACDD9]/" + GameManager.Instance.LocalLevy.LevyList[0].ChallengeNum.ToString();

        FunctionGuid();

        EndLoad();
    }
    

    //功能指引
    public void FunctionGuid()
    {
        // Only acts when the guide is on the inland page. The switch folds steps together so a
        // resumed guide lands on a step this panel handles: 3 to 5 become 4 (reward button), 6 to
        // 9 become 7 (treasure button). Steps 10, 11 and any others show nothing.
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.InLand)
        {
            Debug.Log("fuction Step" + FunctionGuideControl.guideStep);
            switch (FunctionGuideControl.guideStep)
            {
                case 2:
                    FunctionGuideControl.guideStep = 2;
                    // Step 2 points at the second monster slot; its DareBtn click is later
                    // redirected to monster2's own DareBtn.
                    FunctionGuideControl.guideBtn = monster2;

                    GameObject monsterGuidePage = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(60, -115, 0), new Vector3(0, 0, 0), new Vector3(0, -45, 0));

                    // Moves the guide page's ContentPanel to the FunctionGuide layer; guidePage is
                    // read from FunctionGuideControl, not from the local monsterGuidePage.
                    NGUITools.SetLayer(FunctionGuideControl.guidePage.transform.FindChild("ContentPanel").gameObject, LayerMask.NameToLayer("FunctionGuide"));

                    // Only the first child whose name contains "(Clone)" is set up: its
                    // SpineRenderQ gets Init(9005) and its SkeletonAnimation loops "stand" on
                    // track 1, then the loop stops.
                    for (int i = 0; i < monsterGuidePage.transform.childCount; i++)
                    {
                        if (monsterGuidePage.transform.GetChild(i).name.Contains("(Clone)"))
                        {
                            if (monsterGuidePage.transform.GetChild(i).GetComponent<SpineRenderQ>() != null)
                            {
                                monsterGuidePage.transform.GetChild(i).GetComponent<SpineRenderQ>().Init(9005);
                            }
                            if (monsterGuidePage.transform.GetChild(i).GetComponent<SkeletonAnimation>() != null)
                            {
                                monsterGuidePage.transform.GetChild(i).GetComponent<SkeletonAnimation>().state.SetAnimation(1, "stand", true);
                            }
                            break;
                        }
                    }

                    // The button is named DareBtn, so handleButtonEvent treats it like a slot's
                    // challenge button, taking the guide branch when guideStep is 2.
                    UIEventListener.Get(monsterGuidePage.transform.FindChild("DareBtn").gameObject).onClick = handleButtonEvent;
                    break;
                case 3:
                case 4:
                case 5:
                    // Normalised to 4 so the RewardBtn handler, which checks for step 4, takes the
                    // guide branch.
                    FunctionGuideControl.guideStep = 4;
                    FunctionGuideControl.guideBtn = GameObject.Find(BottomPath + "RewardBtn");
                    Vector3 rewardBtnPosition = FunctionGuideControl.guideBtn.transform.localPosition;
                    GameObject rewardGuidePage = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(138, +180, 0), new Vector3(0, 0, 0), rewardBtnPosition);
                    // The whole overlay forwards clicks to handleButtonEvent, which acts on the
                    // clicked object's name.
                    UIEventListener.Get(rewardGuidePage).onClick = handleButtonEvent;
                    break;
                case 6:
                case 7:
                case 8:
                case 9:
                    // Normalised to 7 to match the guide check in the TeatureOpen handler.
                    FunctionGuideControl.guideStep = 7;
                    FunctionGuideControl.guideBtn = GameObject.Find(BottomPath + "TeatureOpen");
                    Vector3 treasureBtnPosition = FunctionGuideControl.guideBtn.transform.localPosition;
                    GameObject treasureGuidePage = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(-182, +150, 0), new Vector3(0, 0, 0), treasureBtnPosition);
                    UIEventListener.Get(treasureGuidePage).onClick = handleButtonEvent;
                    break;
                case 10:

                    break;
                case 11:

                    break;
            }
        }
    }

    void OnDestroy() {

		// Drops the panel's references before Resources.UnloadUnusedAssets runs, so these fields
		// no longer hold the objects they pointed to.
		ClearAll();
		
		Resources.UnloadUnusedAssets();
	}

	void ClearAll()
	{
        bronzeNum = null;

        goldNum = null;

        diamondNum = null;

        shutNum = null;

        monster1 = null;
        monster2 = null;
        monster3 = null;

        bronzeAddNum = null;
        goldAddNum = null;
        diamondAddNum = null;
        diaNum = null;

        getRewardsFit = null;
        exchangeFit = null;
        openTeatrueFit = null;

        activityObject = null;

        currentBattleShut=null;
        teaRedPoint = null;
    }
    
    //特殊屏幕适配
    void SpeacialFitScreen()
    {
        // Only when the horizontal scale is smaller than the vertical one. Each object's y is
        // divided by FitScreen.Size, x is kept and z is set to 0; for example y = -300 with Size
        // 1.2 becomes -250.
        if (FitScreen.ScaX < FitScreen.ScaY)
        {
            getRewardsFit.transform.localPosition = new Vector3(getRewardsFit.transform.localPosition.x, getRewardsFit.transform.localPosition.y / FitScreen.Size, 0);
            exchangeFit.transform.localPosition = new Vector3(exchangeFit.transform.localPosition.x, exchangeFit.transform.localPosition.y / FitScreen.Size, 0);
            openTeatrueFit.transform.localPosition = new Vector3(openTeatrueFit.transform.localPosition.x, openTeatrueFit.transform.localPosition.y / FitScreen.Size, 0);
        }
    }

    void setLable() {

        // Starts at "0" so a badge the player doesn't own still shows zero; if an ID appears
        // twice, the last entry wins.
        bronzeNum.text = "0";

        goldNum.text = "0";

        diamondNum.text = "0";
        foreach (PBUserPropList p in GameManager.Instance.PropInfo.PropList)
        {
            if (p.ID == 1400034)
            {
                bronzeNum.text = p.Number.ToString();
            }
            else if (p.ID == 1400035)
            {
                goldNum.text = p.Number.ToString();
            }
            else if (p.ID == 1400036)
            {
                diamondNum.text = p.Number.ToString();
            }
        }

        // Wraps InLandStruct.currentShut in the stage label text.
        shutNum.text = "第" + GameManager.Instance.InLandStruct.currentShut.ToString() + "关";

        bronzeAddNum.text = GameManager.Instance.InLandStruct.GetBronzeNum.ToString();
        goldAddNum.text = GameManager.Instance.InLandStruct.GetGoldNum.ToString();
        diamondAddNum.text = GameManager.Instance.InLandStruct.GetDiamondNum.ToString();
        diaNum.text = GameManager.Instance.InLandStruct.GetDiaNum.ToString();
    }

    /// <summary>
    /// Each slot's portrait is the first monster of its lineup's first wave. This indexes
    /// InlandMonsterList1..3 and their first InLandMonsterList directly.
    /// </summary>
    void initMonster() {
        initOneMonster(monster1.transform, GameManager.Instance.InLandStruct.InlandMonsterList1[0].InLandMonsterList[0].monster);
        initOneMonster(monster2.transform, GameManager.Instance.InLandStruct.InlandMonsterList2[0].InLandMonsterList[0].monster);
        initOneMonster(monster3.transform, GameManager.Instance.InLandStruct.InlandMonsterList3[0].InLandMonsterList[0].monster);
    }

    /// <summary>
    /// After GetMonster fills the slot, the slot's children are matched by name: "type" gets the
    /// stress icons, "BattleValue" gets the lineup's total power, and "DareBtn" gets the click
    /// handler.
    /// </summary>
    void initOneMonster(Transform parent,PBMonsterProperty monster) {
        GetMonster(parent, monster);
        for (int i = 0; i < parent.childCount; i++) {
            switch (parent.GetChild(i).name)
            {
                case "type":
                    UISprite type1 = parent.GetChild(i).FindChild("type1").GetComponent<UISprite>();
                    UISprite type2 = parent.GetChild(i).FindChild("type2").GetComponent<UISprite>();
                    // StressType is split on '|'. type1 is shown only when there are at least two
                    // parts and type2 only when there are at least three. For example, parts
                    // ["2","4"] set type1 to stressType[1] with the size for "2", and hide type2.
                    if (monster.StressType != string.Empty)
                    {
                        string[] stressTypes = HeroCommonFunctions.GetStringsByString(monster.StressType, '|');
                        if (stressTypes.Length > 1)
                        {
                            // Part values are 1-based indexes into the stressType sprite-name
                            // array; int.Parse throws on a non-numeric part.
                            type1.spriteName = stressType[int.Parse(stressTypes[0]) - 1];

                            Vector2 iconSize = GetSpriteSizeByType(stressTypes[0]);
                            type1.width = (int)iconSize.x;
                            type1.height = (int)iconSize.y;
                        }
                        else
                        {
                            type1.enabled = false;
                        }

                        if (stressTypes.Length > 2)
                        {
                            type2.spriteName = stressType[int.Parse(stressTypes[1]) - 1];
                            Vector2 iconSize = GetSpriteSizeByType(stressTypes[1]);
                            type2.width = (int)iconSize.x;
                            type2.height = (int)iconSize.y;
                        }
                        else
                        {
                            type2.enabled = false;
                        }

                        // Types "1" and "2" are tilted 20 degrees about Z and all others are
                        // upright; type2's tilt is still set when that icon is hidden.
                        if (stressTypes[0] == "1" || stressTypes[0] == "2")
                        {
                            type1.transform.localRotation = Quaternion.Euler(0,0,20);
                        }
                        else
                        {
                            type1.transform.localRotation = Quaternion.Euler(0, 0, 0);
                        }

                        if (stressTypes.Length > 1 && (stressTypes[1] == "1" || stressTypes[1] == "2"))
                        {
                            type2.transform.localRotation = Quaternion.Euler(0, 0, 20);
                        }
                        else
                        {
                            type2.transform.localRotation = Quaternion.Euler(0, 0, 0);
                        }
                    }
                    else
                    {
                        type1.enabled = false;
                        type2.enabled = false;
                    }

                    break;
                case "BattleValue":
                    // Sums GetMonsterBattleValue over every monster in every wave of the slot's
                    // lineup, chosen by the first of "1", "2", "3" found in the slot name. A name
                    // with none of these leaves the list empty and shows 0. The total is
                    // truncated, not rounded, when shown.
                    float battleValue = 0;
                    List<PBInLandMonsterBJ> lineupWaves = new List<PBInLandMonsterBJ>();
                    if (parent.name.Contains("1"))
                    {
                        lineupWaves = GameManager.Instance.InLandStruct.InlandMonsterList1;
                    }
                    else if (parent.name.Contains("2"))
                    {
                        lineupWaves = GameManager.Instance.InLandStruct.InlandMonsterList2;
                    }
                    else if (parent.name.Contains("3"))
                    {
                        lineupWaves = GameManager.Instance.InLandStruct.InlandMonsterList3;
                    }

                    for (int ii = 0; ii < lineupWaves.Count; ii++)
                    {
                        for (int jj = 0; jj < lineupWaves[ii].InLandMonsterList.Count; jj++)
                        {
                            battleValue += GetMonsterBattleValue(lineupWaves[ii].InLandMonsterList[jj].monster);
                        }
                    }
                    parent.GetChild(i).FindChild("value").GetComponent<UILabel>().text = ((int)(battleValue)).ToString();
                    break;
                case "DareBtn":
                    UIEventListener.Get(parent.GetChild(i).gameObject).onClick = handleButtonEvent;
                    break;
            }
        }
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so these paths must be active when
    /// InitLandStartMess runs.
    /// </summary>
    void initLable() {

        bronzeNum = initOneLable(TopPath + "BronzeNum");
        goldNum = initOneLable(TopPath + "GoldNum");
        diamondNum = initOneLable(TopPath + "DiamondNum");

        shutNum = initOneLable(BottomPath + "GetRewards/GuanKaName");

        monster1 = GameObject.Find(CenterPath + "heroItemNews1");
        monster2 = GameObject.Find(CenterPath + "heroItemNews2");
        monster3 = GameObject.Find(CenterPath + "heroItemNews3");

        bronzeAddNum = initOneLable(BottomPath + "GetRewards/BronzeBadgeAdd");
        goldAddNum = initOneLable(BottomPath + "GetRewards/GoldBadgeAdd");
        diamondAddNum = initOneLable(BottomPath + "GetRewards/DiamondBadgeAdd");

        diaNum = initOneLable(BottomPath + "GetRewards/DiamondAdd");
    }

    void initOneBtnEvent(string path) {
        GameObject btn = GameObject.Find(path);

        UIEventListener.Get(btn).onClick = handleButtonEvent;
    }

    void initBtnEvent() {

        initOneBtnEvent(TopPath + "ManualBtn");

        // Return sits directly under CommonPath, not under TopPath.
        UIEventListener.Get(GameObject.Find(CommonPath + "Return")).onClick = handleButtonEvent;

        initOneBtnEvent(BottomPath + "RewardBtn");

        initOneBtnEvent(BottomPath + "TeatureOpen");

        // Looked up here because SetRedPoint, called later in InitLandStartMess, toggles it
        // without a null check.
        teaRedPoint = GameObject.Find(BottomPath+"TeatureOpen/redPoint");
    }

    /// <summary>
    /// Recounts the three badge props, rewrites the same top labels setLable fills, and shows the
    /// treasure red point when any count is above zero. For example, bronze 0, gold 2, diamond 0
    /// turns it on; all zero turns it off.
    /// </summary>
    public void SetRedPoint()
    {
        int bronzeCount=0, goldCount = 0, diamondCount = 0;
        foreach (PBUserPropList prop in GameManager.Instance.PropInfo.PropList)
        {
            if (prop.ID == 1400034)
            {
                bronzeCount = prop.Number;
            }
            else if (prop.ID == 1400035)
            {
                goldCount = prop.Number;
            }
            else if (prop.ID == 1400036)
            {
                diamondCount = prop.Number;
            }
        }

        bronzeNum.text = bronzeCount.ToString();
        goldNum.text = goldCount.ToString();
        diamondNum.text = diamondCount.ToString();
        if (bronzeCount > 0 || goldCount > 0 || diamondCount > 0)
        {
            // SetActive is only called when the state actually changes.
            if (!teaRedPoint.activeSelf)
            {
                teaRedPoint.SetActive(true);
            }
        }
        else
        {
            if (teaRedPoint.activeSelf)
            {
                teaRedPoint.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Dispatches on the clicked object's name, so guide-page buttons with matching names share the
    /// slot and bottom-bar logic.
    /// </summary>
    void handleButtonEvent(GameObject btn)
    {
        if (isbattleWar)
        {
            return;
        }
        switch (btn.name)
        {
            case "Return":
                // activityObject takes priority; otherwise the hero panel is loaded under UI
                // Root/Camera and given an enabled HeroPageControl, adding the component when it
                // is absent.
                if (activityObject != null)
                {
                    activityObject.SetActive(true);
                }
                else
                {
                    GameObject page = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera").transform);
                    if (page.GetComponent<HeroPageControl>() == null)
                    {
                        page.AddComponent("HeroPageControl");
                    }
                    else if (page.GetComponent<HeroPageControl>().enabled == false)
                    {
                        page.GetComponent<HeroPageControl>().enabled = true;
                    }
                    page = null;
                }

                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                // Destroying the panel runs OnDestroy, which clears references and unloads unused
                // assets.
                Destroy(this.gameObject);

                
                break;
            case "ManualBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                GameObject manualPage = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/LandManual", "LandManual");
                // The manual page gets this panel's object as inLandMain so it can return here;
                // the panel is then hidden rather than destroyed.
                manualPage.GetComponent<BattleManualUICtrol>().inLandMain = this.gameObject;
                this.gameObject.SetActive(false);
                break;
            case "RewardBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);

                // During guide step 4 the exchange page is not opened here. A progress request for
                // step 5 is sent and the page opens in the UPDATE_FUCTION_GUIDE reply, with
                // isbattleWar blocking clicks meanwhile.
                if (FunctionGuideControl.guidePage != null && FunctionGuideControl.guideStep == 4)
                {
                    LoadNetWork();
                    isbattleWar = true;
                    currClickName = "RewardBtn";
                    GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
                }
                else
                {
                    GameObject exchangePage = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/BadgeExchange", "BadgeExchange");
                    exchangePage.GetComponent<BadgeExchangeUIControl>().inLandMain = this.gameObject;
                    this.gameObject.SetActive(false);
                }
                break;
            case "TeatureOpen":
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                // Same deferral as the reward button, at guide step 7 and reporting step 8.
                if (FunctionGuideControl.guidePage != null && FunctionGuideControl.guideStep == 7)
                {
                    LoadNetWork();
                    isbattleWar = true;
                    currClickName = "TeatureOpen";
                    GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
                }
                else
                {
                    GameObject treasurePage = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/LandTeaturePanel", "LandTeaturePanel");
                    treasurePage.GetComponent<TeatureOpenUIControl>().inLandMain = this.gameObject;
                    this.gameObject.SetActive(false);

                    // Opening the treasure panel outside the guide step also removes any guide
                    // page still on screen.
                    if (FunctionGuideControl.guidePage != null)
                    {
                        Destroy(FunctionGuideControl.guidePage);
                    }
                }
                break;
            case "DareBtn":
                // The challenge cap comes from LevyList[0].ChallengeNum; with battleTimes 5 and a
                // cap of 5 the limit tip is shown instead of a battle.
                if (GameManager.Instance.InLandStruct.battleTimes < GameManager.Instance.LocalLevy.LevyList[0].ChallengeNum)
                {
                    // A battle needs at least one hero set; otherwise a prompt offers to go set
                    // one.
                    if (GameManager.Instance.BattleHeroInfo.BattleHeroList.Count > 0)
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        isbattleWar = true;
                        GameManager.Instance.myBattleSourcePage = GameManager.BattleSourcePage.InlandPage;
                        if (FunctionGuideControl.guidePage != null && FunctionGuideControl.guideStep == 2)
                        {
                            LoadNetWork();
                            currClickName = "DareBtn";
                            // The clicked guide button is replaced by monster2's DareBtn, whose
                            // parent heroItemNews2 makes handleStartBattleMessage use lineup 2.
                            // Combat start is only requested after the guide reply.
                            currentBattleShut = monster2.transform.FindChild("DareBtn").gameObject;
                            GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
                        }
                        else
                        {
                            currentBattleShut = btn;
                            // Normal path: currentBattleShut is the slot's own button, and
                            // isbattleWar stays set until the combat-start reply or failure.
                            GameManager.Instance.NetworkManager.SendLandWarInfo(lolprotocol.CS_CMD.CS_REQ_CMD_LAND_WAR_COMBAT_START, 0, 0, 0);
                        }
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                        SkipDoubtfulWhenNotBattleHero();
                    }
                }
                else
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    GetExcelLocalStruct.CreatePlayOpenTips("挑战次数已达上限！", 1.5f);
                }


                break;
        }
    }

    protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
                // Only the first guide entry of the current guide type is advanced, together with
                // guideStep, so one reply moves the guide by one step.
                for (int i = 0; i < GameManager.Instance.GuideInfo.oneguide.Count; i++)
                {
                    if (GameManager.Instance.GuideInfo.oneguide[i].type == FunctionGuideControl.guideType)
                    {
                        GameManager.Instance.GuideInfo.oneguide[i].num++;
                        FunctionGuideControl.guideStep++;
                        break;
                    }
                }
                if (FunctionGuideControl.guidePage != null)
                {
                    // DestroyImmediate removes the overlay in this frame, before the follow-up
                    // page or battle request below.
                    GameObject.DestroyImmediate(FunctionGuideControl.guidePage);
                }
                if (FunctionGuideControl.guideBtn != null)
                {
                    FunctionGuideControl.guideBtn.SetActive(true);
                }

                // Finishes the action deferred by the guide click. For DareBtn, isbattleWar is
                // left set because the combat-start request is still pending.
                if (currClickName == "DareBtn")
                {
                    GameManager.Instance.NetworkManager.SendLandWarInfo(lolprotocol.CS_CMD.CS_REQ_CMD_LAND_WAR_COMBAT_START, 0, 0, 0);
                }
                else if (currClickName == "RewardBtn")
                {
                    GameObject exchangePage = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/BadgeExchange", "BadgeExchange");
                    exchangePage.GetComponent<BadgeExchangeUIControl>().inLandMain = this.gameObject;
                    this.gameObject.SetActive(false);
                    isbattleWar = false;
                }
                else if (currClickName == "TeatureOpen")
                {
                    isbattleWar = false;
                    GameObject treasurePage = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/LandTeaturePanel", "LandTeaturePanel");
                    treasurePage.GetComponent<TeatureOpenUIControl>().inLandMain = this.gameObject;
                    this.gameObject.SetActive(false);
                }

                currClickName = string.Empty;
                break;
            case NET_MSG_NAME.LAND_WAR_COMBAT_START:
                // The flag is cleared before the battle is built, so the panel accepts clicks
                // again if it is shown later.
                isbattleWar = false;
                handleStartBattleMessage();
                break;
            case NET_MSG_NAME.LAND_WAR_LIST:
                // The packet is passed to GetLandWarList before InitLandStartMess reads
                // InLandStruct. Each war-list reply rebuilds and rebinds the whole panel.
                StartLoad();
                GetLandWarList(packet);
                InitLandStartMess();
                isbattleWar = false;
                break;
            case NET_MSG_NAME.LAND_WAR_BOX_LIST:
                // Box types 1, 2 and 3 give the bronze, gold and diamond box IDs; other types are
                // ignored and leave the stored IDs unchanged.
                foreach (lolprotocol.OneLandWarBoxList box in packet.body.landwarboxlist.boxlist)
                {
                    if (box.type == 1)
                    {
                        GameManager.Instance.InLandStruct.bronzeID = box.id;
                    }
                    else if (box.type == 2)
                    {
                        GameManager.Instance.InLandStruct.goldID = box.id;
                    }
                    else if (box.type == 3)
                    {
                        GameManager.Instance.InLandStruct.diamondID = box.id;
                    }
                }
                LoadNetWork();
                // Second link of the start-up chain; its reply builds the panel.
                GameManager.Instance.NetworkManager.SendLandWarInfo(lolprotocol.CS_CMD.CS_REQ_CMD_LAND_WAR_LIST, 0, 0, 0);
                break;
            default:
                break;
        }
    }

    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        // Every failure branch clears isbattleWar, so a failed request never leaves the panel
        // ignoring clicks.
        switch (name)
        {
            case NET_MSG_NAME.LAND_WAR_COMBAT_START:
                isbattleWar = false;
                Debug.Log("消息回调失败: LAND WAR START  ERROR");
                break;
            case NET_MSG_NAME.LAND_WAR_LIST:
                isbattleWar = false;
                break;
            case NET_MSG_NAME.LAND_WAR_BOX_LIST:
                isbattleWar = false;
                break;
            default:
                isbattleWar = false;
                Debug.Log("消息回调失败: 没有对应消息名");
                break;
        }
    }

    void handleStartBattleMessage()
    {
        // Moves the panel far off screen instead of deactivating it.
        this.transform.localPosition = new Vector3(2000, 2000, 1);
        BattleData<BattledActorProperty<GameData.PBMonsterProperty>> data = new BattleData<BattledActorProperty<GameData.PBMonsterProperty>>();
        // The lineup is chosen by the parent name of the button that started the fight. If no name
        // matches, data stays a fresh BattleData with no enemies set.
        if (currentBattleShut.transform.parent.name == "heroItemNews1")
        {
            data = GetBattleData(GameManager.Instance.InLandStruct.InlandMonsterList1, GameManager.Instance.InLandStruct.battleTime1);
        }
        else if (currentBattleShut.transform.parent.name == "heroItemNews2")
        {
            data = GetBattleData(GameManager.Instance.InLandStruct.InlandMonsterList2, GameManager.Instance.InLandStruct.battleTime2);
        }
        else if (currentBattleShut.transform.parent.name == "heroItemNews3")
        {
            data = GetBattleData(GameManager.Instance.InLandStruct.InlandMonsterList3, GameManager.Instance.InLandStruct.battleTime3);
        }        
        // These lines overwrite what GetBattleData set. The fight always uses 90 seconds,
        // levelNumber 1 and three "scene01_01" backgrounds, while enemiesArray keeps every wave of
        // the lineup and battleTime1..3 and BattleBJId are replaced.
        data.battleType = BattleType.type2;       
        data.battleTime = 90;
        data.bgArray = new string[3];
        data.bgArray[0] = "scene01_01";
        data.bgArray[1] = "scene01_01";
        data.bgArray[2] = "scene01_01";
        data.levelNumber = 1;
        data.playerHeroesList = GameManager.Instance.BattleHeroInfo;
        GameManager.Instance.myBattleSourcePage = GameManager.BattleSourcePage.InlandPage;
        // The battle runs on a BattleManager added to the object named "GameManager"; InitBattle
        // receives the assembled data.
        BattleManager battleManager = GameObject.Find("GameManager").AddComponent<BattleManager>();
        battleManager.InitBattle(data);
    }

    /// <summary>
    /// Turns each lineup entry into one wave: its BattleBJId becomes that wave's background and
    /// each monster becomes an enemy at its pos. For example, waves of 2, 3 and 1 monsters give
    /// levelNumber 3, a bgArray of length 3 and enemiesArray lists of sizes 2, 3 and 1.
    /// </summary>
    BattleData<BattledActorProperty<GameData.PBMonsterProperty>> GetBattleData(List<GameData.PBInLandMonsterBJ> list, int battleTime)
    {
        BattleData<BattledActorProperty<GameData.PBMonsterProperty>> data = new BattleData<BattledActorProperty<GameData.PBMonsterProperty>>();
        data.battleType = BattleType.type2;
        data.levelNumber = list.Count;
        data.battleTime = battleTime;
        data.bgArray = new string[list.Count];
        List<List<BattledActorProperty<GameData.PBMonsterProperty>>> enemyWaves = new List<List<BattledActorProperty<GameData.PBMonsterProperty>>>();
        for (int i = 0; i < list.Count; i++)
        {
            List<BattledActorProperty<GameData.PBMonsterProperty>> waveEnemies = new List<BattledActorProperty<GameData.PBMonsterProperty>>();
            data.bgArray[i] = list[i].BattleBJId;
            for (int j = 0; j < list[i].InLandMonsterList.Count; j++)
            {
                BattledActorProperty<GameData.PBMonsterProperty> enemy = new BattledActorProperty<GameData.PBMonsterProperty>();
                enemy.Position = list[i].InLandMonsterList[j].pos;
                enemy.ActorProtperty = list[i].InLandMonsterList[j].monster;
                waveEnemies.Add(enemy);
            }
            enemyWaves.Add(waveEnemies);
        }
        data.enemiesArray = enemyWaves;
        data.playerHeroesList = GameManager.Instance.BattleHeroInfo;

        return data;
    }

    void BuyLifeWhenNotLife()
    {
        // Shows a prompt box named "NotLife" asking whether to buy stamina. The InLandMainPanel
        // colliders are switched off while it is open, and its tree is moved to the Player layer.
        GameObject page = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
        SetBoxColliderActive("InLandMainPanel", false);
        page.transform.localPosition = Vector3.zero;
        page.name = "NotLife";
        page.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("您的体力不足，是否购买？");
        SetObjectLayer(page);
    }

    /// <summary>
    /// Same prompt setup as BuyLifeWhenNotLife, named "SetBattleHero", asking whether to set battle
    /// heroes now.
    /// </summary>
    void SkipDoubtfulWhenNotBattleHero()
    {
        GameObject page = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
        SetBoxColliderActive("InLandMainPanel", false);
        page.transform.localPosition = Vector3.zero;
        page.name = "SetBattleHero";
        page.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("您还没有设置出战英雄，是否马上去设置？");
        SetObjectLayer(page);
    }


    /// <summary>
    /// Recursively puts the object tree on the Player layer. A child named "Return" or "Ok" is
    /// skipped along with its whole subtree; a root with either name keeps its layer, but its
    /// children are still processed.
    /// </summary>
    void SetObjectLayer(GameObject setobject)
    {
        if (setobject.name != "Return" && setobject.name != "Ok")
        {
            setobject.layer = LayerMask.NameToLayer("Player");
        }
        if (setobject.transform.childCount > 0)
        {
            for (int i = 0; i < setobject.transform.childCount; i++)
            {
                if (setobject.transform.GetChild(i).name != "Return" && setobject.transform.GetChild(i).name != "Ok")
                {
                    setobject.transform.GetChild(i).gameObject.layer = LayerMask.NameToLayer("Player");
                    if (setobject.transform.GetChild(i).childCount > 0)
                    {
                        SetObjectLayer(setobject.transform.GetChild(i).gameObject);
                    }
                }
            }
        }
    }

}
