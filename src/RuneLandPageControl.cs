/*
 * Runs a rune-land panel with three tabs: rune mining, plunder, and a star-tree page that is
 * loaded from its own prefab. Awake caches scene objects by hierarchy path, routes the panel's
 * buttons into the single ClickButtonEffect dispatcher and asks for battle reports. Start reads
 * the VIP limits and picks the tab to open. Handlers either redraw from data cached on
 * GameManager, or send a request and set isCanClick false until onMessageSuccessCallback or
 * onMessageFailCallback turns clicks back on. Mining state is kept per tile index num_last in
 * parallel arrays that CreatOpendRuneLandMessage fills and that Update, the Exploit button and the
 * callbacks read. FunctionGuideControl steps are woven through, and at some steps a guide request
 * replaces the normal one.
 */
using UnityEngine;
using System;
using lolprotocol;
using GameData;
using XTool;
using Common.Audio;

/// <summary>
/// Helpers such as LoadPrefab, LoadNetWork and SetBoxColliderActive are not declared here, so they
/// come from GameBehaviour or its ancestors. The same holds for the two network callbacks that this
/// class overrides.
/// </summary>
public class RuneLandPageControl : GameBehaviour
{

    /// <summary>
    /// The scroll view holds children named RuneLand1 to RuneLand3, one per mining tile, and the
    /// tile code looks each one up by name with FindChild.
    /// </summary>
    GameObject ScrollView;//视野区
    /// <summary>
    /// The value of this scroll bar is the source of truth for the current page: setPageNum rounds
    /// value / 0.5 to get num_last.
    /// </summary>
    GameObject ScrollBar;//滚动条

    /// <summary>
    /// Every path starts at the instantiated panel named RuneLandPanel(Clone). GameObject.Find
    /// returns only active objects, so these lookups need the panel to exist under that exact name
    /// with the target active.
    /// </summary>
    string surplusNum_path = "RuneLandPanel(Clone)/FramePanel/Frame/MineFrame/Frame3/SurplusNum";//剩余次数path
    string gemNum_path = "RuneLandPanel(Clone)/FramePanel/Frame/MineFrame/GemNum";//钻石数量path
    string scrollView_path = "RuneLandPanel(Clone)/FramePanel/Frame/MineFrame/Frame2/Scroll View";//视野区path
    string scrollBar_path = "RuneLandPanel(Clone)/FramePanel/Frame/MineFrame/Scroll Bar";//滚动条path
    string pageNum_path = "RuneLandPanel(Clone)/FramePanel/Frame/MineFrame/Frame2/ButtonPanel/PageNum";//当前页面数path
    /// <summary>
    /// Public, and also used to build the path of the exploit button's redPoint child and to find
    /// the button again for the guide arrow.
    /// </summary>
    public string exploit_btn_path = "RuneLandPanel(Clone)/FramePanel/Frame/MineFrame/Frame3/Exploit";//开采按钮path
    string return_btn_path = "RuneLandPanel(Clone)/FramePanel/Frame/Return";//返回按钮path
    string help_btn_path = "RuneLandPanel(Clone)/FramePanel/Frame/Help";//帮助按钮path
    string refresh_btn_path = "RuneLandPanel(Clone)/FramePanel/Frame/MineFrame/Frame1/RefurbishBtn";//刷新按钮path
    string upPage_btn_path = "RuneLandPanel(Clone)/FramePanel/Frame/MineFrame/Frame2/ButtonPanel/UpBtn";//上翻按钮path
    string downPage_btn_path = "RuneLandPanel(Clone)/FramePanel/Frame/MineFrame/Frame2/ButtonPanel/DownBtn";//下翻按钮path
    string plunder_btn_path = "RuneLandPanel(Clone)/FramePanel/Frame/Plunder";//掠夺按钮path
    string mine_btn_path = "RuneLandPanel(Clone)/FramePanel/Frame/Mine";//开采按钮path
    string starTree_btn_path = "RuneLandPanel(Clone)/FramePanel/Frame/StarTree";//星空巨树按钮path
    string mineFrame_path = "RuneLandPanel(Clone)/FramePanel/Frame/MineFrame";//开采页面path
    string plunderFrame_path = "RuneLandPanel(Clone)/FramePanel/Frame/PlunderFrame";//掠夺页面path
    string report_btn_path = "RuneLandPanel(Clone)/FramePanel/Frame/MineFrame/Frame3/Report";//战报按钮path
    string runeFuse_btn_path = "RuneLandPanel(Clone)/FramePanel/Frame/MineFrame/Frame3/RuneFuse";//符石合成
    string frame_path = "RuneLandPanel(Clone)/FramePanel/Frame";
    string coinNum_path = "RuneLandPanel(Clone)/FramePanel/Frame/PlunderFrame/Coin";//玩家金币数量path
    string expendCoinNum_path = "RuneLandPanel(Clone)/FramePanel/Frame/PlunderFrame/Frame1/CoinNum";//玩家消耗金币数量path
    string plunderNum_path = "RuneLandPanel(Clone)/FramePanel/Frame/PlunderFrame/Frame1/PlunderNum";//玩家可掠夺次数path
    string plunderRefreshNum_btn_path = "RuneLandPanel(Clone)/FramePanel/Frame/PlunderFrame/Frame1/RefurbishPlunderBtn";//刷新掠夺列表按钮


    /// <summary>
    /// Indexed by tile (0-2). ControlOutPutMessage fills each slot from the Promptly child of that
    /// tile's Case1. The guide code and SetTheLabelSurplusTime read the slot for num_last.
    /// </summary>
    GameObject[] promptlyBtn = new GameObject[3];//立即完成按钮
    GameObject mineFrame;//挖矿页面  
    GameObject plunderFrame;//掠夺页面
    /// <summary>
    /// Holds a position in LocalSignMine.SignmineList, not a mine ID. ClickGainButtonSucceedEffect
    /// reads ItemID and ItemNum from that row when a mine is collected.
    /// </summary>
    public int[] outPutIndex = new int[3];//所选择可采集的符文石index
    /// <summary>
    /// Position (0-2) of the tile's active mine inside RuneLandInfo.oneRuneLand[tile].oneMine.
    /// Update, the start and gain requests, and the cdTime writes all address the mine through this
    /// value.
    /// </summary>
    public int[] index_date = new int[3];//所选择可采集的符文石序号
    /// <summary>
    /// Seconds shown for the active mine of each tile. It is either the server cdTime or the table
    /// PickTime / 1000. ClickMineButtonSucceedEffect copies it into cdTime after a successful
    /// start.
    /// </summary>
    public int[] SurplusTime = new int[3];//开采剩余时间
    /// <summary>
    /// Despite the note, setPageNum sets this to a zero-based page index (0, 1 or 2). Code that
    /// needs a tile number or a RuneLand name adds 1 to it.
    /// </summary>
    public int num_last;//固定RuneLand编号(1,2,3)
    /// <summary>
    /// Set true by CreatOpendRuneLandMessage only while a tile has a mine being mined. Update ticks
    /// the timer label only for the current tile when its flag is true.
    /// </summary>
    bool[] isShowTime = new bool[3];//控制开采时间显示的布尔量
    /// <summary>
    /// The defaults on these three fields are kept only when Start finds no VIP row whose ID
    /// matches the user's vip level.
    /// </summary>
    private int exploitNum_total = 3;//开采次数上限
    private int plunderNum_total = 3;//掠夺次数上限
    int exploitRuneLandNum = 1;//开启开采地砖个数
    /// <summary>
    /// True when the tile has nothing in progress, either because it is untouched or because all
    /// its mines have been collected. The refresh button's sprite and its click handler both check
    /// this flag.
    /// </summary>
    private bool[] isCanClickRefresh_button = new bool[3];//控制刷新按钮显示的布尔量
    /// <summary>
    /// setPageNum raises this when the page changes. Update then calls ControlExploitButtonMessage,
    /// which clears it again.
    /// </summary>
    private bool isChangeMessage;//是否展示变化的按钮
    /// <summary>
    /// Number of opened tiles (1-3), set by OnClickMineButton. ControlExploitButtonMessage treats
    /// any page at or above this value as locked.
    /// </summary>
    private int pageNum_total;//开采地砖页面个数
    /// <summary>
    /// Gates both Update's timer work and setPageNum. Only OnClickMineButton sets it true; the tree
    /// and plunder tabs clear it.
    /// </summary>
    private bool isMinePage;//判断是否为开采页面
    /// <summary>
    /// Awake leaves this true, so the first report reply only sets the red point. The Report button
    /// clears it, so its reply opens the report panel or shows an error.
    /// </summary>
    private bool isStart;//判断战报是否为选择页面打开/功能按钮打开
    /// <summary>
    /// Indexed with Icon - 1 from the sign-mine table, so Icon values are expected to be 1 to 3.
    /// </summary>
    private string[] type = new string[] { "land rob_icon_fu" , "land rob_icon_diao", "land rob_icon_yin" };//符文图标
    public GameObject[] mineEffect = new GameObject[3];//开采特效
    /// <summary>
    /// Indexed with Quality - 1, so four quality levels (1-4) map to these frame tints.
    /// </summary>
    Color[] iconFrame = new Color[] { new Color(242f / 255f, 242f / 255f, 230f / 255f, 1f),//符文框颜色
                                        new Color(196f / 255f,1f, 0f, 1f), 
                                        new Color(56f / 255f, 207f / 255f, 1f, 1f),
                                        new Color(1f, 132f / 255f, 0f, 1f) };
    /// <summary>
    /// Cleared before each request and restored by the callbacks. While it is false,
    /// ClickButtonEffect ignores every click.
    /// </summary>
    public bool isCanClick = true;
    /// <summary>
    /// Each holds the spine effect of one tile, set when that tile is built in the in-progress
    /// state. setPageNum shows only the effect of the current page.
    /// </summary>
    GameObject animation1, animation2, animation3;//符石摇动动画
    GameObject redPoint_exploit,redPoint_report,redPoint_down,redPoint_up;//红点图标

    /// <summary>
    /// Set by the code that opens the panel. "tree" or "runeland" forces the first tab in Start,
    /// and the field is cleared before the panel destroys itself on return.
    /// </summary>
    public string CurrPageName = string.Empty;
    /// <summary>
    /// Lets the USER_INFO reply tell whether it was asked for a plunder target (Enemy) or for
    /// something else.
    /// </summary>
    private enum UserType
    {
        PlayOwn,//我方玩家
        Enemy,//地方玩家
    }

    private UILabel nameLable;    
    private UserType myUserType;
    private bool isClickMine;
    /// <summary>
    /// Zero-based slot in SignPlunderInfo.onePlunder. It is stored before the USER_INFO request so
    /// DragPlunderHerPosition can read the same slot when the reply arrives.
    /// </summary>
    private int index_plunder;
    /// <summary>
    /// If set, Return shows this object again instead of loading a new HeroPanel. When it is named
    /// AchievePage, a successful mining start also bumps GetExcelLocalStruct.taskAddNum.
    /// </summary>
    public GameObject HeroPage;
    private GameObject frame;
    /// <summary>
    /// Instance of the star-tree panel. It is parented beside the frame and destroyed immediately
    /// whenever the mine or plunder tab opens.
    /// </summary>
    private GameObject SkyPage;
    private GameObject starTreeBtn;
    private GameObject mineBtn;
    private GameObject plunderBtn;
    GameManager myGameManager;
    /// <summary>
    /// Adapter on this same GameObject. Its Multiple, ScaleX and ScaleY are used to fit SkyPage
    /// when the frame has been scaled.
    /// </summary>
    Adapter activityAdapter;


    /// <summary>
    /// myGameManager is assigned first because every later step uses it. The objects are found
    /// before AddAllButton wires them, and the battle-report request is sent last with isStart
    /// still true.
    /// </summary>
    void Awake()
    {
        ChannelManager myChannelManager = ChannelManager.Instance;
        myChannelManager.profilerTool.ModelObserve(ProfilerTools.ModelName.RunesIsland);
        InitGameManager(GameManager.Instance);
        ScrollView = GameObject.Find(scrollView_path);
        ScrollBar = GameObject.Find(scrollBar_path);
        mineFrame = GameObject.Find(mineFrame_path);
        mineBtn = GameObject.Find(mine_btn_path);
        plunderBtn = GameObject.Find(plunder_btn_path);
        starTreeBtn = GameObject.Find(starTree_btn_path);
        plunderFrame = GameObject.Find(plunderFrame_path);
        redPoint_exploit = GameObject.Find(exploit_btn_path + "/redPoint");
        redPoint_up = GameObject.Find(upPage_btn_path + "/redPoint");
        redPoint_down = GameObject.Find(downPage_btn_path + "/redPoint");
        redPoint_report = GameObject.Find(report_btn_path + "/redPoint");
        activityAdapter = gameObject.GetComponent<Adapter>();
        frame = GameObject.Find(frame_path);
        // redPoint_exploit is not hidden here; ControlExploitButtonMessage sets it once the mine
        // tab is built.
        redPoint_report.SetActive(false);
        redPoint_up.SetActive(false);
        redPoint_down.SetActive(false);
        nameLable = GameObject.Find("RuneLandPanel(Clone)/FramePanel/Frame/PageName").GetComponent<UILabel>();
        isStart = true;
        AddAllButton();

        // The three zero arguments carry no tile, mine or ID. The reply is handled in the
        // REPORT_SIGNMINE case.
        myGameManager.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_MINE_BATTLE_INFO_REG, 0, 0, 0);
    }

    void Start()
    {
        // Finds the VIP row matching the user's vip level and takes from it the mining limit, the
        // plunder limit and the number of opened tiles. The first match ends the search.
        for (int i = 0; i < myGameManager.LocalVip.VipList.Count; i++)
        {
            if (myGameManager.LocalVip.VipList[i].ID == myGameManager.UserInfo.vip)
            {
                    exploitNum_total = myGameManager.LocalVip.VipList[i].MineNum;
                    plunderNum_total = myGameManager.LocalVip.VipList[i].Rob;
                    exploitRuneLandNum = myGameManager.LocalVip.VipList[i].MineCes;
                break;
            }
        }

        // Play-open rows 6 and 3 supply the level thresholds that the local names call tree and
        // rune.
        PBPlayOpenProperty treeOpen = GetExcelLocalStruct.GetPlayProperty(6);
        PBPlayOpenProperty runeOpen = GetExcelLocalStruct.GetPlayProperty(3);
        // Priority of the first tab: an explicit CurrPageName, then a return from a rune-land
        // battle (which clears the flag and opens plunder), then level checks. If the user's level
        // is below both OpenLv values, no tab method runs and the frames stay as the prefab left
        // them.
        if (CurrPageName == "tree")
        {
            SetTreeMess(treeOpen.OpenLv);
        }
            
        else if (CurrPageName == "runeland")
            SetRuneLandMess(runeOpen.OpenLv);
        else if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.RuneLandPage)
        {
            myGameManager.myBattleSourcePage = GameManager.BattleSourcePage.Null;
            OnClickPlunderutton();
        }
        else if (myGameManager.UserInfo.lv >= runeOpen.OpenLv)
            SetTreeMess(treeOpen.OpenLv);
        else if (myGameManager.UserInfo.lv >= treeOpen.OpenLv)
            SetRuneLandMess(runeOpen.OpenLv);
        //符石功能引导入口
        ControlRuneLandFunctionGuideMessage();
    }

    //功能引导
    private void ControlRuneLandFunctionGuideMessage()
    {
        // Only acts when the guide is on the RuneLand page. Steps 2-4 are pulled back to 2 and
        // point the arrow at the Mine tab. Steps 5-6 become 5, and step 7 is kept. These open the
        // mine tab from cached data, or request it with isClickMine set so the DRAG_RUNELANDLIST
        // reply builds the tab.
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.RuneLand)
        {
            switch (FunctionGuideControl.guideStep)
            {
                case 2:
                case 3:
                case 4:
                    FunctionGuideControl.guideStep = 2;
                    FunctionGuideControl.guideBtn = mineBtn;
                    // The numeric arguments place the guide overlay and its arrow. A click on the
                    // overlay is routed into ClickButtonEffect, which dispatches on the clicked
                    // object's name.
                    GameObject function = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(-115, 140, 0), Vector3.zero, new Vector3(415, 40, 0));
                    UIEventListener.Get(function).onClick = ClickButtonEffect;
                    break;
                case 5:
                case 6:
                    FunctionGuideControl.guideStep = 5;
                    if (myGameManager.RuneLandInfo.oneRuneLand.Count > 0)
                    {
                        OnClickMineButton();
                    }
                    else
                    {
                        isClickMine = true;
                        isCanClick = false;
                        myGameManager.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_MINE_GET_INFO_REG, 0, 0, 0);
                    }
                    break;
                case 7:
                    if (myGameManager.RuneLandInfo.oneRuneLand.Count > 0)
                    {
                        OnClickMineButton();
                    }
                    else
                    {
                        isClickMine = true;
                        isCanClick = false;
                        myGameManager.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_MINE_GET_INFO_REG, 0, 0, 0);
                    }
                    break;
                default:
                    break;
            }
        }
    }
    //功能引导符石页面成功请求之后 - 选择矿地/开采成功/领取成功
    private void ControlEachStepFunctionGuideSelectMine()
    {
        // Called after the guide step reaches 4 (a mine was chosen) to move the arrow onto the
        // Exploit button.
        FunctionGuideControl.guideBtn = GameObject.Find(exploit_btn_path);
        GameObject function = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(50, 123, 0), Vector3.zero, new Vector3(253, -123, 0));
        UIEventListener.Get(function).onClick = ClickButtonEffect;
    }
    //功能引导符石页面成功请求之后 - 领取矿地
    public void ControlEachStepFunctionGuideGainMine()
    {       
        // The Exploit case in ClickButtonEffect acts only when the button shows this sprite.
        // Setting it here makes the guided collect click go through.
        GameObject.Find(exploit_btn_path).transform.FindChild("Background").GetComponent<UISprite>().spriteName = "rune land_btn_cai";
        FunctionGuideControl.guideBtn = GameObject.Find(exploit_btn_path);
        GameObject function = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(50, 123, 0), Vector3.zero, new Vector3(253, -123, 0));
        UIEventListener.Get(function).onClick = ClickButtonEffect;
    }
    //功能引导发送请求
    public void SendFunctionGuideReq()
    {
        // Asks the server for guide step guideStep + 1. The UPDATE_FUCTION_GUIDE reply increments
        // the local step and runs the action for that step. isCanClick is not cleared here.
        LoadNetWork();
        myGameManager.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
    }
    //开启星空巨树页面
    private void SetTreeMess(int runeOpenLv)
    {
        // Highlights the star-tree tab with the red sprite at depth 4, resets the other two to
        // blue at depth 1, and hides both the mine and plunder frames.
        nameLable.text = "星空巨树";
        starTreeBtn.transform.localPosition = new Vector3(455f, 150f, 0f);
        isMinePage = false;
        SetButtionState(starTree_btn_path, "task_btn_cehong", 4);
        //设置所有按钮选中前状态
        SetButtionState(plunder_btn_path, "task_btn_celan", 1);
        SetButtionState(mine_btn_path, "task_btn_celan", 1);
        mineFrame.SetActive(false);
        plunderFrame.SetActive(false);
        // The parameter is compared with the user's level. Below it, both rune tabs are hidden and
        // only the tree tab is left.
        if (myGameManager.UserInfo.lv < runeOpenLv)//如果等级不足开启符文石系统
        {
            mineBtn.SetActive(false);
            plunderBtn.SetActive(false);
        }

        // The sky panel is loaded only if none exists yet, so calling this twice does not stack
        // copies. It sits next to the frame, shifted 40 units left.
        if (GameObject.Find("RuneLandPanel(Clone)/FramePanel/SkyPanel") == null)
        {
            SkyPage = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/Sky/SkyPanel", "SkyPanel");
            SkyPage.transform.parent = frame.transform.parent;
            SkyPage.transform.localPosition = Vector3.zero + Vector3.left * 40f;

            // When the adapter has scaled the frame, the offset is scaled by Multiple; e.g.
            // Multiple 0.8 turns (-40,0,0) into (-32,0,0). The panel's own scale becomes Multiple
            // only when ScaleX < ScaleY and stays one otherwise.
            if (frame.transform.localScale != Vector3.one)
            {
                SkyPage.transform.localPosition *= activityAdapter.Multiple;
                SkyPage.transform.localScale = Vector3.one;
                if (activityAdapter.ScaleX < activityAdapter.ScaleY)
                {
                    SkyPage.transform.localScale = new Vector3(activityAdapter.Multiple, activityAdapter.Multiple, activityAdapter.Multiple);
                }
            }
        }
    }
    //开启符石开采页面
    private void SetRuneLandMess(int treeOpenLv)
    {

        // The mine tab is built first so the tiles exist. The scroll bar is then set to page 0
        // (0.019 / 0.5 rounds to 0). The clip offset x and the scroll view x are both reset to 0
        // so the clipping window and the content stay aligned.
        OnClickMineButton();
        GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>().value = 0.019f;
        Vector2 clipOffset = ScrollView.GetComponent<UIPanel>().clipOffset;
        clipOffset.x = 0f;
        ScrollView.transform.localPosition = new Vector3(0, ScrollView.transform.localPosition.y, 0);
        ScrollView.GetComponent<UIPanel>().clipOffset = clipOffset;
        CommonFunctionControl.GetRuneLandExploitAndPlunderNum();
        // With the tree locked, its button is hidden and Mine and Plunder move up into the first
        // two slots. (455,150) is the slot SetTreeMess gives the tree button.
        if (myGameManager.UserInfo.lv < treeOpenLv)//如果等级不足开启星空巨树
        {
            starTreeBtn.SetActive(false);
            mineBtn.transform.localPosition = new Vector3(455f, 150f, 0f);
            plunderBtn.transform.localPosition = new Vector3(455f, 40f, 0f);
        }
    }
    #region 页面生命周期函数
    /// <summary>
    /// Runs each frame. On the mine tab it refreshes the Exploit button after a page change and
    /// redraws the current tile's timer from the active mine's cdTime. It re-evaluates the button
    /// once cdTime is 0, turning collect active. setPageNum runs last, so dragging the scroll bar
    /// also moves num_last.
    /// </summary>
    void Update()
    {
        if (isMinePage)
        {
            if (isChangeMessage)
                ControlExploitButtonMessage();
            if (isShowTime[num_last])
            {
                // Update only reads cdTime; this class writes it in the start, refresh and
                // instant-finish handlers. The label sits at RuneLand{num_last+1}/Case1/Time.
                SetTheLabelSurplusTime(GameObject.Find("RuneLand" + (num_last + 1).ToString()).transform.FindChild("Case1").FindChild("Time").GetComponent<UILabel>(), myGameManager.RuneLandInfo.oneRuneLand[num_last].oneMine[index_date[num_last]].cdTime);//每过1s刷新部分地砖显示时间秒数  
                if (myGameManager.RuneLandInfo.oneRuneLand[num_last].oneMine[index_date[num_last]].cdTime == 0)
                {
                    ControlExploitButtonMessage();
                }
            }
        }
        setPageNum();
    }

    void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    /// <summary>
    /// ClearAll drops this component's references first, so Resources.UnloadUnusedAssets can free
    /// assets used only by this panel.
    /// </summary>
    void OnDestroy()
    {
        XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
        ScrollView = null;
        ScrollBar = null;
        for (int i = 0; i < promptlyBtn.Length; i++)
        {
            promptlyBtn[i] = null;
        }
        promptlyBtn = null;
        mineFrame = null;
        plunderFrame = null;
        outPutIndex = null;
        index_date = null;
        SurplusTime = null;
        isShowTime = null;
        isCanClickRefresh_button = null;
        type = null;
        iconFrame = null;
        animation1 = null;
        animation2 = null;
        animation3 = null;
        redPoint_exploit = null;
        redPoint_report = null;
        redPoint_down = null;
        redPoint_up = null;
        nameLable = null;
        for (int i=0;i<mineEffect.Length;i++)
        {
            mineEffect[i] = null;
        }
        mineEffect = null;
        HeroPage = null;
        myGameManager = null;
    }

    #endregion

    //错误提示
    private void ErrorPromptMessageContrpl(ERRNO _errno)
    {
        // Only one error prompt exists at a time. While one is open, a new errno is dropped, not
        // queued.
        if (GameObject.Find("ErrorPrompt(Clone)") == null)
        {
            GameObject errorPrompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
            errorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(gameObject, ErrorType.warning, _errno);
        }
    }

    //点击刷新符文地砖,消耗50钻石
    public void OnClickRefurbishBtnEffect()
    {
        // The 50-diamond check happens before sending, but the diamonds are only deducted locally
        // in ClickRefreshButtonSucceedEffect after the server accepts the refresh of tile
        // num_last.
        if (myGameManager.UserInfo.diamond >= 50)
        {
            LoadNetWork();
            isCanClick = false;
            myGameManager.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_MINE_FRESH_REG, num_last, 0, 0);
        }
        else//钻石不足，弹出钻石不足提示框
        {
            // The prompt is named GemsNotEnough and gets this page as lastPage. The colliders
            // under this object's own name are disabled while it is open.
            GameObject promptBox = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
            SetBoxColliderActive(name, false);
            promptBox.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("您的钻石不足，是否充值？");
            promptBox.GetComponent<PromptBoxPageControl>().lastPage = gameObject;
            promptBox.name = "GemsNotEnough";
        }
    }

    //按钮点击效果AddButton from AddAllButton，
    void ClickButtonEffect(GameObject Button)
    {
        if (isCanClick)
        {
            string ObjectName = Button.name;
            //TD用到的新手引导键头和文本，会在OnDestroy消除，但是串门会导致按键无反应
            if (PlayerOpenFucHelp.CurrentOpenGuidStruct.isOpenGuid)
            {
                PlayerOpenFucHelp.initData();
                if (PlayerOpenFucHelp.openGuidBtn != null && PlayerOpenFucHelp.openTxt != null)
                {
                    Destroy(PlayerOpenFucHelp.openGuidBtn);
                    Destroy(PlayerOpenFucHelp.openTxt);
                    Destroy(PlayerOpenFucHelp.openCirtle);
                }
            }
            switch (ObjectName)
            {
                //点击符文物品
                case "Ore":
                    // Ore is the reward icon in Case1; its MaskID_RuneLand is filled by
                    // ControlOutPutMessage. A detail page opens only for item types 1, 3 and 4.
                    // Other types just play the click sound.
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    int propId = Button.GetComponent<MaskID_RuneLand>().getPropID;
                    PBItemProperty prop = GetExcelLocalStruct.GetPBItemProperty(propId);
                    if (prop.Type == 1 || prop.Type == 3 || prop.Type == 4)
                    {
                        PropShowPageControl propShow = GetExcelLocalStruct.LoadPage("Prefabs/ShowPage/PropShowPage", "propShow").GetComponent<PropShowPageControl>();
                        propShow.propStruct = GetExcelLocalStruct.Getprop(propId);
                        propShow.prop = prop;
                    }
                    break;
                //点击刷新按钮
                case "RefurbishBtn":
                    // Only a tile with nothing in progress can be refreshed. Here that opens the
                    // 50-diamond confirmation box named CostGemText with this page as lastPage; no
                    // request is sent from this case.
                    if (isCanClickRefresh_button[num_last])//符文开采完成
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        GameObject costGem = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
                        SetBoxColliderActive("ArenaPagePanel(Clone)", false);
                        costGem.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("是否确定消耗50钻石刷新矿山？");
                        costGem.GetComponent<PromptBoxPageControl>().lastPage = gameObject;
                        costGem.name = "CostGemText";
                    }
                    else//符文开采未完成
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                    break;
                //点击返回
                case "Return":
                    // Under guide type 4 step 9 (with an overlay) or type 2 step 5, Return only
                    // advances the guide. The reply at step 10 or type-2 step 6 then runs the same
                    // return path. Otherwise the hero page is shown and this panel is destroyed at
                    // once.
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    myGameManager.myBattleSourcePage = GameManager.BattleSourcePage.Null;
                    //符石开采/星空巨树功能引导
                    if ((FunctionGuideControl.guidePage != null && FunctionGuideControl.guideType == 4 && FunctionGuideControl.guideStep == 9) ||
                        FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 5)
                    {
                        SendFunctionGuideReq();
                    }
                    else
                    {
                        if (HeroPage != null)
                        {
                            HeroPage.SetActive(true);//返回英雄页面
                        }
                        else
                        {
                            // A fresh HeroPanel gets a HeroPageControl added, or an existing but
                            // disabled one enabled, so the restored page runs its script.
                            GameObject hero = LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera").transform);
                            if (hero.GetComponent<HeroPageControl>() == null)
                            {
                                hero.AddComponent<HeroPageControl>();
                            }
                            else if (!hero.GetComponent<HeroPageControl>().enabled)
                            {
                                hero.GetComponent<HeroPageControl>().enabled = true;
                            }
                        }
                        CurrPageName = string.Empty;
                        Destroy(gameObject);//返回英雄页面，销毁自身
                    }
                    
                    break;
                //点击帮助
                case "Help":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    // The panel is moved off-screen to y 2000 rather than deactivated, so its
                    // state and references survive. The help page keeps lastPage to bring it back;
                    // help entry 9 is selected.
                    gameObject.transform.localPosition = new Vector3(0, 2000f, 0);
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    HelpPageControl help = LoadPrefab("Prefabs/HelpSystem/HelpPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<HelpPageControl>();
                    help.lastPage = gameObject;
                    help.currentId = 9;
                    break;
                //点击战报
                case "Report":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    // Clearing isStart makes the REPORT_SIGNMINE reply open the report panel, or
                    // show the no-report error, instead of only setting the red point.
                    LoadNetWork();
                    isCanClick = false;
                    isStart = false;
                    myGameManager.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_MINE_BATTLE_INFO_REG, 0, 0, 0);
                    break;
                //点击符石符合按钮
                case "RuneFuse":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    // Same off-screen trick as Help. The chip panel gets this object as mainObject
                    // so it can return here.
                    GameObject chipComUI = LoadPrefab("Prefabs/ChipPage/ChipCombinePanel", GameObject.Find("UI Root/Camera").transform);
                    gameObject.transform.localPosition = new Vector3(0, 2000f, 0);
                    chipComUI.GetComponent<ChipCombineUIControl>().mainObject = gameObject;
                    break;
                //点击符文开采-开采按钮
                case "Mine":
                    // Ignored while the mine frame is already shown. With a guide overlay open,
                    // the click only advances the guide. Otherwise the tab is built from cached
                    // tiles, or they are requested with isClickMine set so the reply builds the
                    // tab.
                    if (!mineFrame.activeSelf)
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        if (FunctionGuideControl.guidePage != null)
                        {
                            LoadNetWork();
                            myGameManager.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
                        }
                        else
                        {
                            if (myGameManager.RuneLandInfo.oneRuneLand.Count > 0)
                            {
                                OnClickMineButton();
                            }
                            else
                            {
                                LoadNetWork();
                                isClickMine = true;
                                isCanClick = false;
                                myGameManager.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_MINE_GET_INFO_REG, 0, 0, 0);
                            }
                        }
                    }
                    break;
                //点击符文开采-掠夺按钮
                case "Plunder":
                    // Ignored while the plunder frame is shown. With a cached opponent list the
                    // tab opens at once; otherwise the rob list is requested and the
                    // DRAG_ENEMYLIST_SIGNMINE reply rebuilds the list and opens the tab.
                    if (!plunderFrame.activeSelf)
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        if (myGameManager.SignPlunderInfo.onePlunder.Count > 0)
                        {
                            OnClickPlunderutton();
                        }
                        else
                        {
                            LoadNetWork();
                            isCanClick = false;
                            myGameManager.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_MINE_GET_ROB_LIST_REG, 0, 0, 0);
                        }                        
                    }
                    break;
                //点击符文开采-符文地砖-立即完成
                case "Promptly":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    // Opens the instant-finish box with this page as lastPage and disables the
                    // colliders under RuneLandPanel(Clone) while it is up. At guide type 4 step 5
                    // the guide is advanced too.
                    LoadPrefab("Prefabs/RuneLandSystem/PromptlyFinishPromptBox", GameObject.Find("Camera").transform).GetComponent<PromptlyFinishPromptBoxPageControl>().lastPage = gameObject;
                    SetBoxColliderActive("RuneLandPanel(Clone)", false);
                    //符石开采立即完成功能引导
                    if (FunctionGuideControl.guideStep == 5 && FunctionGuideControl.guideType == 4 && FunctionGuideControl.guidePage != null)
                        SendFunctionGuideReq();
                    break;
                //星空巨树按钮
                case "StarTree":
                    // The current sprite tells whether the tree tab is already selected. Only an
                    // unselected tab reloads the sky panel and resets the user type to PlayOwn.
                    if (Button.transform.FindChild("Background").GetComponent<UISprite>().spriteName != "task_btn_cehong")//不为当前页面
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        myUserType = UserType.PlayOwn;//设置user为自己
                        isMinePage = false;
                        SetButtionState(starTree_btn_path, "task_btn_cehong", 4);
                        SetButtionState(plunder_btn_path, "task_btn_celan", 1);
                        SetButtionState(mine_btn_path, "task_btn_celan", 1);
                        nameLable.text = "星空巨树";
                        mineFrame.SetActive(false);
                        plunderFrame.SetActive(false);
                        SkyPage = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/Sky/SkyPanel", "SkyPanel");
                        SkyPage.transform.parent = frame.transform.parent;
                        SkyPage.transform.localPosition = Vector3.zero + Vector3.left * 40f;
                        if (frame.transform.localScale != Vector3.one)
                        {
                            SkyPage.transform.localPosition *= activityAdapter.Multiple;
                            SkyPage.transform.localScale = Vector3.one;
                            if (activityAdapter.ScaleX < activityAdapter.ScaleY)
                            {
                                SkyPage.transform.localScale = new Vector3(activityAdapter.Multiple, activityAdapter.Multiple, activityAdapter.Multiple);
                            }
                        }
                    }
                    break;
                //点击上翻按钮
                case "UpBtn":
                    // Scroll values 0.019, 0.5 and 0.984 become pages 0, 1 and 2 in setPageNum
                    // (0.038 rounds to 0, 1.0 stays 1, 1.968 rounds to 2). Up from page 0 has
                    // nowhere to go and plays the dianji2 sound.
                    if (num_last == 1)
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>().value = 0.019f;
                        setPageNum();
                    }
                    else if (num_last == 2)
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>().value = 0.5f;
                        setPageNum();
                    }
                    else
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                    ControlRefreshMessage();
                    break;
                //点击下翻按钮
                case "DownBtn":
                    // Mirror of UpBtn: page 0 goes to 0.5 (page 1) and page 1 to 0.984 (page 2).
                    // Page 2 plays dianji2.
                    if (num_last == 0)
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>().value = 0.5f;
                        setPageNum();
                    }
                    else if (num_last == 1)
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>().value = 0.984f;
                        setPageNum();
                    }
                    else
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                    ControlRefreshMessage();
                    break;
                //点击开采按钮
                case "Exploit":
                    // Acts only when the button shows the active sprite. If the tile has an
                    // exploited, uncollected mine, it sends a collect request. Otherwise it starts
                    // mining while exploitNum is below exploitNum_total, and at the limit shows
                    // the times-not-enough error. A grey sprite plays dianji2.
                    if (Button.GetComponentInChildren<UISprite>().spriteName == "rune land_btn_cai")
                    {
                        if (!isNotExploit(num_last + 1) && isExploitButGain(num_last + 1))//开采后领取符石
                        {
                            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                            //点击领取功能引导
                            if (FunctionGuideControl.guidePage != null && FunctionGuideControl.guideStep == 7 && FunctionGuideControl.guideType == 4)
                                SendFunctionGuideReq();
                            else
                            {
                                LoadNetWork();

                                isCanClick = false;
                                // Request arguments are the tile index, the active mine's position
                                // in that tile and that mine's ID. The reply is handled as
                                // GAIN_SIGNMINE.
                                myGameManager.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_MINE_GAIN_REG, num_last, index_date[num_last], myGameManager.RuneLandInfo.oneRuneLand[num_last].oneMine[index_date[num_last]].id);
                            }
                        }
                        else if (myGameManager.RuneLandInfo.exploitNum < exploitNum_total)//开采未达到上限
                        {
                            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                            //开采符文石功能引导
                            if (FunctionGuideControl.guidePage != null && FunctionGuideControl.guideStep == 4)
                                SendFunctionGuideReq();
                            else
                            {
                                LoadNetWork();
                                isCanClick = false;
                                // The EXPLOIT_MINE reply applies the start through
                                // ClickMineButtonSucceedEffect, which uses the same num_last and
                                // index_date, so both must not change while the request is
                                // pending.
                                myGameManager.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_MINE_START_REG, num_last, index_date[num_last], myGameManager.RuneLandInfo.oneRuneLand[num_last].oneMine[index_date[num_last]].id);
                            }
                        }
                        else//开采已达到上限
                        {
                            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                            ErrorPromptMessageContrpl(ERRNO.EMRI_MINE_START_MINE_TIMES_NOT_ENOUGH);
                        }
                    }
                    else
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                    break;
                //点击符文掠夺-地砖一
                case "Item1":
                    OnclickItemPlunderButtonEffect(1);
                    break;
                //点击符文掠夺-地砖二
                case "Item2":
                    OnclickItemPlunderButtonEffect(2);
                    break;
                //点击符文掠夺-地砖三
                case "Item3":
                    OnclickItemPlunderButtonEffect(3);
                    break;
                //点击符文掠夺-地砖四
                case "Item4":
                    OnclickItemPlunderButtonEffect(4);
                    break;
                //点击符文掠夺-刷新按钮
                case "RefurbishPlunderBtn":
                    // The 10000-gold check happens before sending. The same amount is subtracted
                    // locally only in the REFRESH_PLUNDER_SIGNMINE reply.
                    if (myGameManager.UserInfo.gold >= 10000)//刷新按钮消耗金币数量小于玩家拥有金币数量
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        LoadNetWork();
                        isCanClick = false;
                        myGameManager.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_MINE_FRESH_PLAYER_LIST_REQ, 0, 0, 0);
                    }
                    else//刷新按钮消耗金币数量小于玩家拥有金币数量
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                        ErrorPromptMessageContrpl(ERRNO.EMRI_LACK_COIN);
                    
                    }
                    break;

                default:
                    break;
            }
        }
    }
    //玩家点击星空巨树页面返回，完成用户引导星空巨树相关内容新手引导
    public void starTreeEvent_6_1()
    {
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.StarTree)
        {
            XDebug.Log("currentTye:" + FunctionGuideControl.guideType + "current step:" + FunctionGuideControl.guideStep);
            if (FunctionGuideControl.guideType == 2)
            {
                FunctionGuideControl.guideBtn = GameObject.Find("FramePanel/Frame/Return");
                GameObject function = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep,
                    new Vector3(-190, -115, 0), new Vector3(0, 0, 0), new Vector3(360, 245, 0));
                UIEventListener.Get(function).onClick = ClickButtonEffect;
            }
        }
    }

    /// <summary>
    /// num is the plunder slot 1-4. Without battle heroes, the prompt to set them opens. If the
    /// slot's uin equals CommonFunctionControl.enemyUID, the enemy lists from the last fetch are
    /// reused and the plunder page opens at once. Otherwise the uin is stored and user info is
    /// requested, and DragPlunderHerPosition finishes when it arrives.
    /// </summary>
    private void OnclickItemPlunderButtonEffect(int num)
    {
        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
        if (myGameManager.BattleHeroInfo.BattleHeroList.Count > 0)//有出站英雄
        {
            index_plunder = num - 1;
            if (myGameManager.SignPlunderInfo.onePlunder[num - 1].uin == CommonFunctionControl.enemyUID)//我方符文石掠夺符石页面
            {
                CommonFunctionControl.isPlayerOwn = false;
                int itemId = 0;
                int num_change = 0;
                // Finds the slot's mine row to get the reward item. The inner scan only confirms
                // that the item exists in LocalItem before the amount is computed; if it doesn't,
                // num_change stays 0.
                for (int i = 0; i < myGameManager.LocalSignMine.SignmineList.Count; i++)
                {
                    if (myGameManager.LocalSignMine.SignmineList[i].ID == myGameManager.SignPlunderInfo.onePlunder[index_plunder].mineId)
                    {
                        itemId = myGameManager.LocalSignMine.SignmineList[i].ItemID;
                        for (int j = 0; j < myGameManager.LocalItem.itemProperty.Count; j++)
                        {
                            if (myGameManager.LocalItem.itemProperty[j].ID == itemId)
                            {
                                // Loot = ItemNum × 0.4 × min((enemyLv+10)/(myLv+10), 1), truncated
                                // to int. Example: ItemNum 100, enemy level 20, own level 30 gives
                                // 30/40 = 0.75, so 100 × 0.4 × 0.75 = 30. A higher-level enemy is
                                // capped at factor 1, giving 40.
                                num_change = (int)(myGameManager.LocalSignMine.SignmineList[i].ItemNum * 0.4f * Mathf.Min((myGameManager.SignPlunderInfo.onePlunder[index_plunder].lv + 10f) / (myGameManager.UserInfo.lv + 10f), 1f));
                                break;
                            }
                        }
                    }
                }

                GameObject signPlunder = LoadPrefab("Prefabs/RuneLandSystem/PlunderPagePanel", GameObject.Find("UI Root/Camera").transform);
                SignPlunderPageControl signPlunderControl = signPlunder.GetComponent<SignPlunderPageControl>();
                signPlunderControl.ControlSignPlunderPageMessage(myGameManager.SignPlunderInfo.onePlunder[index_plunder], itemId, num_change, CommonFunctionControl.battleHeroEnemyList, CommonFunctionControl.heroEnemyList);//设置掠夺页面内容
                signPlunderControl.lastPage = gameObject;
                signPlunderControl.uid = myGameManager.SignPlunderInfo.onePlunder[index_plunder].uin;
                signPlunderControl.mineId = myGameManager.SignPlunderInfo.onePlunder[index_plunder].mineId;
                // Moved off-screen like Help, so the plunder page can bring it back through
                // lastPage.
                gameObject.transform.localPosition = new Vector3(0, 2000f, 0);
            }
            else
            {
                CommonFunctionControl.enemyUID = myGameManager.SignPlunderInfo.onePlunder[num - 1].uin;
                LoadNetWork();
                isCanClick = false;
                //设置掠夺对象的UID
                myUserType = UserType.Enemy;//设置user为对方玩家
                //去请求信息
                myGameManager.NetworkManager.SendUpdateUserInfoReq(myGameManager.SignPlunderInfo.onePlunder[num - 1].uin, 257, 0, 0);
            }
        }
        else//没有出站英雄,跳转到阵型
        {
            SkipDoubtfulWhenNotBattleHero();
        }
    }

    void UpdateGetStarTreeHaveRedPoint()
    {
        CommonFunctionControl.GetStarTreeIsHasActivity();
        int isHasActivity = 0;
        for (int i = 0; i < myGameManager.ActivityList.activityStruct.Count; i++)
        {
            if (myGameManager.ActivityList.activityStruct[i].id == 2)
            {
                isHasActivity = myGameManager.ActivityList.activityStruct[i].isHasActivity;
            }
        }
    }

    /// <summary>
    /// The prompt is named SetBattleHero and gets this page as lastPage. The colliders under
    /// DropPanel(Clone) are disabled while it is shown.
    /// </summary>
    private void SkipDoubtfulWhenNotBattleHero()
    {
        GameObject promptBox = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
        SetBoxColliderActive("DropPanel(Clone)", false);
        promptBox.transform.localPosition = Vector3.zero;
        promptBox.name = "SetBattleHero";
        promptBox.GetComponent<PromptBoxPageControl>().lastPage = gameObject;
        promptBox.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("您还没有设置出战英雄，是否马上去设置？");
    }
    //拖动英雄选择位置
    void DragPlunderHerPosition(SCPackage packet)
    {
        if (packet.body != null&&packet.body.actorList != null)
        {
            CommonFunctionControl.isPlayerOwn = false;
            CommonFunctionControl.DragEnemyMessage(packet);
            int itemId = 0;
            int num_change = 0;

            for (int i = 0; i < myGameManager.LocalSignMine.SignmineList.Count; i++)
            {
                if (myGameManager.LocalSignMine.SignmineList[i].ID == myGameManager.SignPlunderInfo.onePlunder[index_plunder].mineId)
                {
                    itemId = myGameManager.LocalSignMine.SignmineList[i].ItemID;
                    for (int j = 0; j < myGameManager.LocalItem.itemProperty.Count; j++)
                    {
                        if (myGameManager.LocalItem.itemProperty[j].ID == itemId)
                        {
                            num_change = (int)(myGameManager.LocalSignMine.SignmineList[i].ItemNum * 0.4f * Mathf.Min((myGameManager.SignPlunderInfo.onePlunder[index_plunder].lv + 10f) / (myGameManager.UserInfo.lv + 10f), 1f));
                            break;
                        }
                    }
                }
            }

            GameObject signPlunder = LoadPrefab("Prefabs/RuneLandSystem/PlunderPagePanel", GameObject.Find("UI Root/Camera").transform);
            SignPlunderPageControl signPlunderControl = signPlunder.GetComponent<SignPlunderPageControl>();
            signPlunderControl.ControlSignPlunderPageMessage(myGameManager.SignPlunderInfo.onePlunder[index_plunder], itemId, num_change, CommonFunctionControl.battleHeroEnemyList, CommonFunctionControl.heroEnemyList);//设置掠夺页面内容
            signPlunderControl.lastPage = gameObject;
            signPlunderControl.uid = myGameManager.SignPlunderInfo.onePlunder[index_plunder].uin;
            signPlunderControl.mineId = myGameManager.SignPlunderInfo.onePlunder[index_plunder].mineId;
            gameObject.transform.localPosition = new Vector3(0, 2000f, 0);
        }
    }
    #region 回调函数
    /// <summary>
    /// Each case re-enables clicks before acting on the reply. Message names without a case fall to
    /// the default, which only logs an error.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            //开采回调
            case NET_MSG_NAME.EXPLOIT_MINE:
                // Applies the started mine locally. At guide type 4 step 5 the arrow moves onto
                // the tile's instant-finish button.
                isCanClick = true;
                ClickMineButtonSucceedEffect();
                //开采符石石功能引导
                if (FunctionGuideControl.guideStep == 5 && FunctionGuideControl.guideType == 4)
                {
                    FunctionGuideControl.guideBtn = promptlyBtn[num_last];
                    GameObject function = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep,
                        new Vector3(80, -100, 0), Vector3.zero, new Vector3(124, 149, 0));
                    UIEventListener.Get(function).onClick = ClickButtonEffect;
                }
                if (HeroPage != null && HeroPage.name == "AchievePage")
                {
                    GetExcelLocalStruct.taskAddNum++;
                }
                break;
            //功能引导成功回调
            case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
                // Advances the first guide record of the current type and guideStep by one,
                // removes the old overlay and re-shows the button it covered. The branches below
                // then act on the new step.
                isCanClick = true;
                for (int i = 0; i < myGameManager.GuideInfo.oneguide.Count; i++)
                {
                    if (myGameManager.GuideInfo.oneguide[i].type == FunctionGuideControl.guideType)
                    {
                        myGameManager.GuideInfo.oneguide[i].num++;
                        FunctionGuideControl.guideStep++;
                        break;
                    }
                }
                if (FunctionGuideControl.guidePage != null)
                {
                    DestroyImmediate(FunctionGuideControl.guidePage);
                }
                if (FunctionGuideControl.guideBtn != null)
                {
                    FunctionGuideControl.guideBtn.SetActive(true);
                }
                //选择矿地功能引导
                if (FunctionGuideControl.guideStep == 3 && FunctionGuideControl.guideType == 4)
                {
                    // Step 3 builds the mine tab. CreatOpendRuneLandMessage places the arrow on
                    // mine position 1 of tile 1 only when guidePage is null, which holds here
                    // because the overlay was just destroyed.
                    if (myGameManager.RuneLandInfo.oneRuneLand.Count > 0)
                    {
                        OnClickMineButton();
                    }
                    else
                    {
                        LoadNetWork();
                        isClickMine = true;
                        isCanClick = false;
                        myGameManager.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_MINE_GET_INFO_REG, 0, 0, 0);
                    }
                }
                //选择矿地成功
                else if (FunctionGuideControl.guideStep == 4 && FunctionGuideControl.guideType == 4)
                {
                    // guideBtn is still the mine object that CreatOpendRuneLandMessage chose at
                    // step 3, so it must carry EachMineMessageControl.
                    FunctionGuideControl.guideBtn.GetComponent<EachMineMessageControl>().ControlTheMineMessageWheGuideSelect();
                    ControlEachStepFunctionGuideSelectMine();

                }
                //开采符石石功能引导
                else if (FunctionGuideControl.guideStep == 5 && FunctionGuideControl.guideType == 4)
                {
                    // Step 5 sends the real mining start that the guided Exploit click held back.
                    LoadNetWork();

                    isCanClick = false;
                    myGameManager.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_MINE_START_REG, num_last, index_date[num_last], myGameManager.RuneLandInfo.oneRuneLand[num_last].oneMine[index_date[num_last]].id);
                }
                //领取符石功能引导
                else if (FunctionGuideControl.guideStep == 6 && FunctionGuideControl.guideType == 4)
                {
                    // Step 6 expects the instant-finish box opened by the Promptly click to still
                    // exist, since it looks it up by name.
                    GameObject.Find("PromptlyFinishPromptBox(Clone)").GetComponent<PromptlyFinishPromptBoxPageControl>().ControlFunctionGuideText();
                }
                //领取符石功能引导
                else if (FunctionGuideControl.guideStep == 8 && FunctionGuideControl.guideType == 4)
                {
                    // Step 8 sends the real collect request for the tile's active mine.
                    LoadNetWork();
                    isCanClick = false;
                    myGameManager.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_MINE_GAIN_REG, num_last, index_date[num_last], myGameManager.RuneLandInfo.oneRuneLand[num_last].oneMine[index_date[num_last]].id);
                }
                //返回按钮功能引导
                else if (FunctionGuideControl.guideStep == 9 && FunctionGuideControl.guideType == 4)
                {
                    FunctionGuideControl.guideBtn = GameObject.Find(return_btn_path);
                    GameObject function = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep,
                        new Vector3(-210, -80, 0), Vector3.zero, new Vector3(365, 235, 0));
                    UIEventListener.Get(function).onClick = ClickButtonEffect;
                }
                //返回按钮功能引导成功/星球巨树功能引导成功
                else if ((FunctionGuideControl.guideStep == 10 && FunctionGuideControl.guideType == 4) || (FunctionGuideControl.guideStep == 6 && FunctionGuideControl.guideType == 2))
                {
                    // Type 4 step 10 and type 2 step 6 finish the guide with the same return as
                    // the Return button.
                    if (HeroPage != null)
                    {
                        HeroPage.SetActive(true);
                    }
                    else
                    {
                        GameObject hero = LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera").transform);
                        if (hero.GetComponent<HeroPageControl>() == null)
                        {
                            hero.AddComponent<HeroPageControl>();
                        }
                        else if (!hero.GetComponent<HeroPageControl>().enabled)
                        {
                            hero.GetComponent<HeroPageControl>().enabled = true;
                        }
                    }
                    CurrPageName = string.Empty;
                    Destroy(gameObject);
                }
                break;
            //领取符石回调
            case NET_MSG_NAME.GAIN_SIGNMINE:
                isCanClick = true;
                ClickGainButtonSucceedEffect(packet);
                break;
            //符石刷新回调
            case NET_MSG_NAME.REFRESH_SIGNMINE:
                isCanClick = true;
                ClickRefreshButtonSucceedEffect(packet);
                break;
            //UserInfo协议回调
            case NET_MSG_NAME.USER_INFO:
                isCanClick = true;
                // Replies are acted on only while myUserType is Enemy. The StarTree tab click sets
                // it back to PlayOwn.
                if (myUserType == UserType.Enemy)//掠夺敌方用户
                {
                    DragPlunderHerPosition(packet);
                }
                break;
            //符石拖动开采回调
            case NET_MSG_NAME.DRAG_RUNELANDLIST:
                isCanClick = true;
                // The cached tiles are updated from the reply first. With isClickMine the whole
                // mine tab is built. Otherwise, as after collecting a fully collected tile, only
                // the current tile is rebuilt, keeping its Case1.
                CommonFunctionControl.UpDateDragRuneLandMessage(packet);
                if (isClickMine)
                {
                   OnClickMineButton();

                }
                else
                {
                    Transform parent = ScrollView.transform.FindChild("RuneLand" + (num_last + 1).ToString());
                    for (int i = 0; i < parent.childCount; i++)
                    {
                        if (parent.GetChild(i).name != "Case1")
                        {
                            Destroy(parent.GetChild(i).gameObject);
                        }
                    }
                    ControlExploitButtonMessage();
                    CreatOpendRuneLandMessage(num_last + 1);
                    ControlRefreshMessage();

                    

                }
                break;
            //掠夺刷新玩家列表回调
            case NET_MSG_NAME.REFRESH_PLUNDER_SIGNMINE:
                isCanClick = true;
                // The local gold is reduced by the same 10000 checked before the click. The
                // opponent list is replaced wholesale, then the four item tiles are destroyed and
                // rebuilt from it.
                myGameManager.UserInfo.gold -= 10000;
                myGameManager.SignPlunderInfo.onePlunder.Clear();
                for (int i = 0; i < packet.body.minePlayerList.mineplayer.Count; i++)
                {
                    PBUserOneSignPlunder onePlunder = new PBUserOneSignPlunder();
                    onePlunder.lv = packet.body.minePlayerList.mineplayer[i].lv;
                    onePlunder.name = packet.body.minePlayerList.mineplayer[i].playername;
                    onePlunder.mineId = packet.body.minePlayerList.mineplayer[i].mineid;
                    onePlunder.battlePower = packet.body.minePlayerList.mineplayer[i].cav;
                    onePlunder.uin = packet.body.minePlayerList.mineplayer[i].uin;
                    myGameManager.SignPlunderInfo.onePlunder.Add(onePlunder);
                }
                SetPlayerCoinNum();
                setPlunderRefreshMessage();
                //销毁地砖
                for (int i = 1; i < 5; i++)
                {
                    if (GameObject.Find(plunderFrame_path + "/Item" + i.ToString()) != null)
                    {
                        Destroy(GameObject.Find(plunderFrame_path + "/Item" + i.ToString()));
                    }
                }
                ControlPlunderRobMessage(1);
                ControlPlunderRobMessage(2);
                ControlPlunderRobMessage(3);
                ControlPlunderRobMessage(4);
                break;
            //掠夺点击玩家地砖回调
            case NET_MSG_NAME.DRAG_ENEMYLIST_SIGNMINE:
                // The list is cleared even when the reply is empty. In that case only the
                // no-plunder error is shown and plunderNum is not updated.
                myGameManager.SignPlunderInfo.onePlunder.Clear();
                isCanClick = true;
                if (packet.body.minePlayerList.mineplayer.Count > 0)
                {
                    for (int i = 0; i < packet.body.minePlayerList.mineplayer.Count; i++)
                    {
                        PBUserOneSignPlunder onePlunder = new PBUserOneSignPlunder();
                        onePlunder.lv = packet.body.minePlayerList.mineplayer[i].lv;
                        onePlunder.name = packet.body.minePlayerList.mineplayer[i].playername;
                        onePlunder.mineId = packet.body.minePlayerList.mineplayer[i].mineid;
                        onePlunder.battlePower = packet.body.minePlayerList.mineplayer[i].cav;
                        onePlunder.uin = packet.body.minePlayerList.mineplayer[i].uin;
                        myGameManager.SignPlunderInfo.onePlunder.Add(onePlunder);
                    }
                    myGameManager.SignPlunderInfo.plunderNum = packet.body.minePlayerList.robtimes;
                    OnClickPlunderutton();
                }
                else
                {
                    ErrorPromptMessageContrpl(ERRNO.CE_NOT_PLUNDER_SIGNMINE);
                }
                break;
            //战报回调
            case NET_MSG_NAME.REPORT_SIGNMINE:
                // A reply without warReport just re-enables clicks.
                isCanClick = true;
                // A reply without a warReport only re-enables clicks.
                if (packet.body.warReport != null)
                {
                    if (packet.body.warReport.onereport.Count > 0)
                    {
                        // Only a non-empty list replaces the cached reports. wartime goes through
                        // ConvertIntDateTime and is stored as text.
                        myGameManager.SignReportInfo.oneReport.Clear();
                        for (int i = 0; i < packet.body.warReport.onereport.Count; i++)
                        {
                            GameData.PBUserOneSignReport oneReport = new GameData.PBUserOneSignReport();
                            oneReport.time = GameBehaviour.ConvertIntDateTime(packet.body.warReport.onereport[i].wartime).ToString();
                            oneReport.name = packet.body.warReport.onereport[i].playername;
                            oneReport.num = packet.body.warReport.onereport[i].num;
                            oneReport.mineId = packet.body.warReport.onereport[i].mineid;
                            oneReport.propId = packet.body.warReport.onereport[i].itemid;
                            oneReport.uid = packet.body.warReport.onereport[i].uidber;
                            oneReport.battlePower = packet.body.warReport.onereport[i].combat;
                            myGameManager.SignReportInfo.oneReport.Add(oneReport);
                        }
                        // From Awake (isStart true) the reports only light the red point. From the
                        // Report button, the report panel opens with clicks still blocked, and the
                        // red point is cleared.
                        if (isStart)
                        {
                            isCanClick = true;
                            redPoint_report.SetActive(true);
                        }
                        else
                        {
                            isCanClick = false;
                            LoadPrefab("Prefabs/RuneLandSystem/BattleReportPanel", GameObject.Find("Camera").transform).GetComponent<SignReportPageControl>().LastPage = gameObject;
                            redPoint_report.SetActive(false);
                        }
                    }
                    else
                    {
                        isCanClick = true;
                        redPoint_report.SetActive(false);
                        if (!isStart)
                        {
                            ErrorPromptMessageContrpl(ERRNO.CE_NOT_REPORT_SIGNMINE);
                        }
                    }
                }
                break;
            default:
               Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    //星空巨树功能引导完成后的通用方法
    void starTreeEvent_commonMethod()
    {
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.StarTree)
        {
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
                DestroyImmediate(FunctionGuideControl.guidePage);
            }
            if (FunctionGuideControl.guideBtn != null)
            {
                FunctionGuideControl.guideBtn.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The listed names do nothing of their own, and any other name logs an error. In every case
    /// clicks are re-enabled after the switch, so a failed request unblocks the page.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            //开采回调
            case NET_MSG_NAME.EXPLOIT_MINE:
                break;
            //领取符石回调
            case NET_MSG_NAME.GAIN_SIGNMINE:
                break;
            //符石刷新回调
            case NET_MSG_NAME.REFRESH_SIGNMINE:
                break;
            //战报回调
            case NET_MSG_NAME.REPORT_SIGNMINE:
                break;
            //UserInfo协议回调
            case NET_MSG_NAME.USER_INFO:
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
        isCanClick = true;
    }
    #endregion
    #region 初始化地砖方法

    /// <summary>
    /// Wires twelve fixed paths. Plunder items, the Ore icon, instant-finish buttons and guide
    /// overlays are wired where they are created.
    /// </summary>
    private void AddAllButton()
    {
        AddButton(exploit_btn_path);
        AddButton(return_btn_path);
        AddButton(refresh_btn_path);
        AddButton(upPage_btn_path);
        AddButton(downPage_btn_path);
        AddButton(report_btn_path);
        AddButton(runeFuse_btn_path);
        AddButton(mine_btn_path);
        AddButton(plunder_btn_path);
        AddButton(plunderRefreshNum_btn_path);
        AddButton(help_btn_path);
        AddButton(starTree_btn_path);
    }

    /// <summary>
    /// A missing object is skipped without error. Assigning onClick replaces any handler set on
    /// that button before.
    /// </summary>
    private void AddButton(string path)
    {
        if (GameObject.Find(path) != null)
        {
            GameObject Button = GameObject.Find(path);
            UIEventListener.Get(Button).onClick = ClickButtonEffect;

        }
    }

    //点击掠夺按钮后执行操作
    public void OnClickPlunderutton()
    {
        nameLable.text = "符文掠夺";
        isMinePage = false;
        SetButtionState(plunder_btn_path, "task_btn_cehong", 4);
        SetButtionState(mine_btn_path, "task_btn_celan", 1);
        SetButtionState(starTree_btn_path, "task_btn_celan", 1);
        mineFrame.SetActive(false);
        plunderFrame.SetActive(true);
        //隐藏高塔面板
        if (SkyPage != null)
        {
            DestroyImmediate(SkyPage);
        }
        isShowTime = new bool[3];
        //设置玩家剩余钻石值
        SetPlayerCoinNum();
        //设置
        setPlunderRefreshMessage();
        for (int i = 1; i < 5; i++)
        {
            if (GameObject.Find(plunderFrame_path + "/Item" + i.ToString()) != null)
            {
                Destroy(GameObject.Find(plunderFrame_path + "/Item" + i.ToString()));
            }
        }
        ControlPlunderRobMessage(1);
        ControlPlunderRobMessage(2);
        ControlPlunderRobMessage(3);
        ControlPlunderRobMessage(4);
        setPlunderNum();
    }

    //点击开采按钮执行以下操作
    private void OnClickMineButton()
    {
        nameLable.text = "符文开采";
        isMinePage = true;
        SetButtionState(mine_btn_path, "task_btn_cehong", 4);
        SetButtionState(plunder_btn_path, "task_btn_celan", 1);
        SetButtionState(starTree_btn_path, "task_btn_celan", 1);
        //隐藏高塔面板
        if (SkyPage != null)
        {
            DestroyImmediate(SkyPage);
        }
        mineFrame.SetActive(true);
        plunderFrame.SetActive(false);
        SetGemNum();
        CreatOpendRuneLandMessage(1);
        pageNum_total = 1;
        if (exploitRuneLandNum >= 2)
        {
            CreatOpendRuneLandMessage(2);
            pageNum_total = 2;
            // Here the tile number is one-based (2 is the second tile). The down red point uses
            // CommonFunctionControl.exploitMax, not exploitNum_total. setPageNum recomputes this
            // point on later frames.
            if (isExploitButGain(2) || (isNotExploit(2) && myGameManager.RuneLandInfo.exploitNum < CommonFunctionControl.exploitMax))
            {
                redPoint_down.SetActive(true);
            }
            else
            {
                redPoint_down.SetActive(false);
            }
        }
        else
        {
            int num = 0;
            // For a closed tile 2 the lock text needs a VIP level. The scan takes the ID of the
            // first row whose MineCes is 2 right after a row with 1, and num stays 0 when no such
            // pair exists.
            for (int i = 0; i < myGameManager.LocalVip.VipList.Count; i++)
            {
                if (myGameManager.LocalVip.VipList[i].MineCes == 1 && myGameManager.LocalVip.VipList[i + 1].MineCes == 2)
                {
                    num = myGameManager.LocalVip.VipList[i + 1].ID;
                    break;
                }
            }
            CreatClosedRuneLandMessage(2, num);
        }
        if (exploitRuneLandNum >= 3)
        {
            CreatOpendRuneLandMessage(3);
            pageNum_total = 3;
        }
        else
        {
            int num = 0;
            for (int i = 0; i < myGameManager.LocalVip.VipList.Count; i++)
            {
                if (myGameManager.LocalVip.VipList[i].MineCes == 2 && myGameManager.LocalVip.VipList[i + 1].MineCes == 3)
                {
                    num = myGameManager.LocalVip.VipList[i + 1].ID;
                    break;
                }
            }
            CreatClosedRuneLandMessage(3, num);
        }
        // A scroll value of 0 makes the next setPageNum resolve to page 0.
        ScrollBar.GetComponent<UIScrollBar>().value = 0;
        SetSurplusNum();
        ControlExploitButtonMessage();
        ControlRefreshMessage();

        //符石开采功能引导
        if (FunctionGuideControl.guideStep == 5 && FunctionGuideControl.guideType == 4)
        {
            // An active instant-finish button means tile num_last is still mining, so the arrow
            // points at it. Otherwise the guide jumps to step 7 and points at the collect button.
            if (promptlyBtn[num_last].activeSelf)//有立即完成按钮
            {
                FunctionGuideControl.guideBtn = promptlyBtn[num_last];
                GameObject function = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep,
                    new Vector3(80, -100, 0), Vector3.zero, new Vector3(124, 149, 0));
                UIEventListener.Get(function).onClick = ClickButtonEffect;
            }
            else
            {
                FunctionGuideControl.guideStep = 7;
                ControlEachStepFunctionGuideGainMine();
            }
        }
        //符石领取功能引导
        else if (FunctionGuideControl.guideStep == 7 && FunctionGuideControl.guideType == 4)
        {
            ControlEachStepFunctionGuideGainMine();
        }
    }

    //设置Buttion对应状态及层级，spritename为按钮对应sprite名称，depth表示当前ＵＩ层级
    private void SetButtionState(string _path, string _spriteName, int _depth)
    {
        GameObject obj = GameObject.Find(_path);
        if (obj != null)
        {
            if (_depth == 3)
            {
                obj.GetComponent<BoxCollider>().enabled = false;
                obj.GetComponentInChildren<UILabel>().color = new Color(0.99f, 0.93f, 0.81f, 1f);
            }
            else
            {
                obj.GetComponent<BoxCollider>().enabled = true;
                obj.GetComponentInChildren<UILabel>().color = new Color(0.96f, 0.95f, 0.86f, 1f);
            }
            obj.GetComponentInChildren<UISprite>().spriteName = _spriteName;
            obj.GetComponentInChildren<UISprite>().depth = _depth;
        }
    }

    //设置玩家拥有金币
    private void SetPlayerCoinNum()
    {
        GameObject.Find(coinNum_path).GetComponent<UILabel>().text = myGameManager.UserInfo.gold.ToString();
    }

    //根据玩家拥有金币情况给出响应（刷新页面会变灰而且sprite也会改变）
    private void setPlunderRefreshMessage()
    {
        // The refresh cost is shown as a fixed 10000. Gold at or above it gives the active sprite
        // and blue text; below it gives the grey sprite and a purple tint.
        GameObject.Find(expendCoinNum_path).GetComponent<UILabel>().text = "10000" ;//每次刷新所需消耗金币数量
        if (myGameManager.UserInfo.gold >= 10000)//如果拥有金币大于等于所需金币
        {
            GameObject.Find(plunderRefreshNum_btn_path).GetComponentInChildren<UISprite>().spriteName = "rune land_btn_cai";
            GameObject.Find(expendCoinNum_path).GetComponent<UILabel>().color = new Color(0.66f, 0.89f, 1f, 1f);
        }
        else//拥有想拿个少于所需金币
        {
            GameObject.Find(plunderRefreshNum_btn_path).GetComponentInChildren<UISprite>().spriteName = "rune land_btn_hui";
            GameObject.Find(expendCoinNum_path).GetComponent<UILabel>().color = new Color(0.66f, 0f, 1f, 1f);
        }
    }

    //设置掠夺地砖内容
    private void ControlPlunderRobMessage(int num)
    {
        if (myGameManager.SignPlunderInfo.onePlunder.Count >= num)
        {
            Transform plunder = LoadPrefab("Prefabs/RuneLandSystem/Item", GameObject.Find(plunderFrame_path).transform).transform;
            plunder.name = "Item" + num.ToString();
            plunder.localScale = Vector3.one;
            UIEventListener.Get(plunder.gameObject).onClick = ClickButtonEffect;
            switch (num)
            {
                case 1:
                    plunder.localPosition = new Vector3(-50, 150, 0);
                    break;
                case 2:
                    plunder.localPosition = new Vector3(240, 150, 0);
                    break;
                case 3:
                    plunder.localPosition = new Vector3(-50, -60, 0);
                    break;
                case 4:
                    plunder.localPosition = new Vector3(240, -60, 0);
                    break;
                default:
                    break;
            }
            if (myGameManager.SignPlunderInfo.plunderNum < CommonFunctionControl.signPlunderMax)//掠夺次数没有达到上限，显示红点
            {
                plunder.FindChild("redPoint").gameObject.SetActive(true);
            }
            else//掠夺次数达到上限，红点消失
            {
                plunder.FindChild("redPoint").gameObject.SetActive(false);
            }
            UILabel grade_label = plunder.FindChild("Grade").GetComponent<UILabel>();
            int level = myGameManager.SignPlunderInfo.onePlunder[num - 1].lv;
            grade_label.text = level.ToString();
            plunder.FindChild("Name").GetComponent<UILabel>().text = myGameManager.SignPlunderInfo.onePlunder[num - 1].name;
            for (int i = 0; i < myGameManager.LocalSignMine.SignmineList.Count; i++)
            {
                if (myGameManager.LocalSignMine.SignmineList[i].ID == myGameManager.SignPlunderInfo.onePlunder[num - 1].mineId)
                {
                    plunder.FindChild("Type").GetComponent<UISprite>().spriteName = type[myGameManager.LocalSignMine.SignmineList[i].Icon - 1];//设定符文图标icon样式
                    plunder.FindChild("Icon").GetComponent<UISprite>().spriteName = myGameManager.LocalSignMine.SignmineList[i].Icon.ToString();
                    plunder.FindChild("Quality").GetComponent<UISprite>().color = iconFrame[myGameManager.LocalSignMine.SignmineList[i].Quality - 1];//设定符文框颜色
                }
            }
        }
    }

    //设置掠夺页面所剩掠夺次数
    public void setPlunderNum()
    {
        // Remaining = limit − used; e.g. a limit of 5 with 2 used reads "3/5".
        GameObject.Find(plunderNum_path).GetComponent<UILabel>().text = "可掠夺次数："+ (plunderNum_total - myGameManager.SignPlunderInfo.plunderNum).ToString() + "/" + plunderNum_total.ToString();
    }

    //设置开采页面所剩开采矿山名额
    private void SetSurplusNum()
    {
      // Same remaining/limit pattern for mining, using the VIP limit from Start and the count that
      // ClickMineButtonSucceedEffect increments.
      GameObject.Find(surplusNum_path).GetComponent<UILabel>().text = "剩余次数：" + (exploitNum_total - myGameManager.RuneLandInfo.exploitNum).ToString() + "/" + exploitNum_total.ToString();

    }

    //设置钻石数目
    public void SetGemNum()
    {
        GameObject.Find(gemNum_path).GetComponent<UILabel>().text = myGameManager.UserInfo.diamond.ToString();
    }

    //翻页布尔量变化
    private void setPageNum()
    {
        if (isMinePage)
        {
            float _num = 0.5f;
            int page_num = (int)Mathf.Round(ScrollBar.GetComponent<UIScrollBar>().value / _num);

            if (page_num != num_last)
            {
                GameObject.Find(pageNum_path).GetComponent<UILabel>().text = (page_num + 1).ToString() + "/3";
                num_last = (int)page_num;
                isChangeMessage = true;
            }

            // On page 0 the down point lights if a later open tile has something to collect, or is
            // untouched while starts remain under exploitMax. Page 1 checks the neighbour on each
            // side, and page 2 only looks up. The checks come from CommonFunctionControl.
            if (num_last == 0)
            {
                if ((pageNum_total >= 2 && (CommonFunctionControl.isExploitButGain(1) || (CommonFunctionControl.isNotExploit(1) && myGameManager.RuneLandInfo.exploitNum < CommonFunctionControl.exploitMax))) ||
                    (pageNum_total >= 3 && (CommonFunctionControl.isExploitButGain(2) || (CommonFunctionControl.isNotExploit(2) && myGameManager.RuneLandInfo.exploitNum < CommonFunctionControl.exploitMax))))
                {
                    redPoint_down.SetActive(true);
                }
                else
                {
                    redPoint_down.SetActive(false);
                }
                redPoint_up.SetActive(false);
            }
            else if (num_last == 1)
            {
                if (pageNum_total >= 3)
                {
                    if (CommonFunctionControl.isExploitButGain(2) || CommonFunctionControl.isNotExploit(2) && myGameManager.RuneLandInfo.exploitNum < CommonFunctionControl.exploitMax)
                        redPoint_down.SetActive(true);
                    else
                        redPoint_down.SetActive(false);
                }
                else
                {
                    redPoint_down.SetActive(false);
                }
                if (CommonFunctionControl.isExploitButGain(0) || CommonFunctionControl.isNotExploit(0) && myGameManager.RuneLandInfo.exploitNum < CommonFunctionControl.exploitMax)
                {
                    redPoint_up.SetActive(true);
                }
                else
                {
                    redPoint_up.SetActive(false);
                }
            }
            else
            {
                if ((pageNum_total >= 2 && (CommonFunctionControl.isExploitButGain(1) || (CommonFunctionControl.isNotExploit(1) && myGameManager.RuneLandInfo.exploitNum < CommonFunctionControl.exploitMax))) ||
                    (CommonFunctionControl.isExploitButGain(0) || (CommonFunctionControl.isNotExploit(0) && myGameManager.RuneLandInfo.exploitNum < CommonFunctionControl.exploitMax))
                    )
                {
                    redPoint_up.SetActive(true);
                }
                else
                {
                    redPoint_up.SetActive(false);
                }
                redPoint_down.SetActive(false);
            }
            // Runs every frame on the mine tab, along with the refresh sprite, so that sprite
            // tracks the diamond count. The loop after it shows only the mining effect of the
            // current page.
            ControlRefreshMessage();
            for (int i = 0; i < 3; i++)
            {
                GameObject mine_animation = null;
                if (i == 0)
                {
                    mine_animation = animation1;
                }
                else if (i == 1)
                {
                    mine_animation = animation2;
                }
                else if (i == 2)
                {
                    mine_animation = animation3;
                }
                if (i == num_last)
                {
                    if (mine_animation != null)
                    {
                        mine_animation.SetActive(true);
                    }
                }
                else
                {
                    if (mine_animation != null)
                    {
                        mine_animation.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds num to the first inventory entry with this item ID and returns true. When the item
    /// isn't owned it returns false and changes nothing, and the caller then adds a new entry.
    /// </summary>
    private bool isContainThePropByItemid(int itemId, int num)
    {
         for (int i = 0; i < myGameManager.PropInfo.PropList.Count; i++)
        {
             if (myGameManager.PropInfo.PropList[i].ID == itemId)
            {
                myGameManager.PropInfo.PropList[i].Number += num;
                return true;
            }
        }
        return false;
    }
    #endregion

    #region Click地砖按钮后执行方法

    //点击刷新按钮成功执行效果
    private void ClickRefreshButtonSucceedEffect(SCPackage packet)
    {
        myGameManager.UserInfo.diamond -= 50;
        myGameManager.UserInfo.wishPoint += 50;

        SetGemNum();
        if (packet.body != null && packet.body.freshMine != null)
        {
            for (int i = 0; i < packet.body.freshMine.mine.Count; i++)
            {
                myGameManager.RuneLandInfo.oneRuneLand[num_last].oneMine[i].id = packet.body.freshMine.mine[i].id;
                myGameManager.RuneLandInfo.oneRuneLand[num_last].oneMine[i].cdTime = packet.body.freshMine.mine[i].cd;
                if (packet.body.freshMine.mine[i].status == 0)
                {
                    myGameManager.RuneLandInfo.oneRuneLand[num_last].oneMine[i].isGet = 0;
                    myGameManager.RuneLandInfo.oneRuneLand[num_last].oneMine[i].isExploit = 0;
                }
                else if (packet.body.freshMine.mine[i].status == 1)
                {
                    myGameManager.RuneLandInfo.oneRuneLand[num_last].oneMine[i].isGet = 0;
                    myGameManager.RuneLandInfo.oneRuneLand[num_last].oneMine[i].isExploit = 1;
                }
                else if (packet.body.freshMine.mine[i].status == 2)
                {
                    myGameManager.RuneLandInfo.oneRuneLand[num_last].oneMine[i].isGet = 1;
                    myGameManager.RuneLandInfo.oneRuneLand[num_last].oneMine[i].isExploit = 1;
                }
            }
        }
        // Every child except Case1 is destroyed before the tile is rebuilt, so old mine icons and
        // the mining effect don't stay on screen.
        Transform parent = ScrollView.transform.FindChild("RuneLand" + (num_last + 1).ToString());
        for (int i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i).name != "Case1")
            {
                Destroy(parent.GetChild(i).gameObject);
            }
        }
        ControlExploitButtonMessage();
        CreatOpendRuneLandMessage(num_last + 1);
        ControlRefreshMessage();
    }

    //点击领取按钮成功执行效果，给显示信息，给背包添加符文，应当有飘字和剩余符石增减
    private void ClickGainButtonSucceedEffect(SCPackage packet)
    {
        myGameManager.RuneLandInfo.oneRuneLand[num_last].oneMine[index_date[num_last]].isGet = 1;
        int itemNum = myGameManager.LocalSignMine.SignmineList[outPutIndex[num_last]].ItemNum - packet.body.gainMine.robnum;
        GameObject collection = LoadPrefab("Prefabs/RuneLandSystem/CollectionPrompt", GameObject.Find("Camera").transform);
        collection.GetComponent<CollectionPromptPageControl>().propId = myGameManager.LocalSignMine.SignmineList[outPutIndex[num_last]].ItemID;
        collection.GetComponent<CollectionPromptPageControl>().propNum = itemNum;
        //符石领取功能引导
        if (FunctionGuideControl.guideStep == 8 && FunctionGuideControl.guideType == 4)
            collection.GetComponent<CollectionPromptPageControl>().ControlFunctionGuideAfterGain();
        bool isOwn = isContainThePropByItemid(myGameManager.LocalSignMine.SignmineList[outPutIndex[num_last]].ItemID, itemNum);
        if (!isOwn)
        {
            GameData.PBUserPropList myproplist = new GameData.PBUserPropList();
            myproplist.ID = myGameManager.LocalSignMine.SignmineList[outPutIndex[num_last]].ItemID;
            myproplist.Number = itemNum;
            myproplist.flag = 1;
            myGameManager.PropInfo.PropList.Add(myproplist);
        }
        if (isCanRefresh(num_last + 1))
        {
            LoadNetWork();
            isCanClick = false;
            isClickMine = false;
            myGameManager.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_MINE_GET_INFO_REG, 0, 0, 0);
        }
        else
        {
            ControlExploitButtonMessage();
            CreatOpendRuneLandMessage(num_last + 1);
            ControlRefreshMessage();
        }

    }

    //点击开采按钮成功执行效果
    private void ClickMineButtonSucceedEffect()
    {
        myGameManager.RuneLandInfo.oneRuneLand[num_last].oneMine[index_date[num_last]].isExploit = 1;
        myGameManager.RuneLandInfo.exploitNum += 1;
        SetSurplusNum();
        myGameManager.RuneLandInfo.oneRuneLand[num_last].oneMine[index_date[num_last]].cdTime = SurplusTime[num_last];
        Transform parent = ScrollView.transform.FindChild("RuneLand" + (num_last + 1).ToString());
        for (int i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i).name != "Case1")
            {
                Destroy(parent.GetChild(i).gameObject);
            }
        }
        ControlExploitButtonMessage();
        CreatOpendRuneLandMessage(num_last + 1);
        ControlRefreshMessage();
        myGameManager.UpdateRuneLandMessage();
    }

    //点击立即完成按钮效果
    public void ClickPromptlyButtonAfterEffect()
    {
        myGameManager.RuneLandInfo.oneRuneLand[num_last].oneMine[index_date[num_last]].cdTime = 0;
        SetGemNum();
    }

    #endregion

    #region 地砖按钮控件
    //地砖刷新方法
    public void ControlRefreshMessage()
    {
        if (myGameManager.UserInfo.diamond >= 50)
        {
            if (isCanClickRefresh_button[num_last])//开采完成
            {
                GameObject.Find(refresh_btn_path).GetComponentInChildren<UISprite>().spriteName = "rune land_btn_cai";
            }
            else//开采未完成
            {
                GameObject.Find(refresh_btn_path).GetComponentInChildren<UISprite>().spriteName = "rune land_btn_hui";
            }
        }
        else//钻石不够50
        {
            GameObject.Find(refresh_btn_path).GetComponentInChildren<UISprite>().spriteName = "rune land_btn_hui";
        }
    }

    //地砖开采按钮刷新方法
    private void ControlExploitButtonMessage()
    {
        if (GameObject.Find(exploit_btn_path) != null)
        {
            if (num_last < pageNum_total)
            {
                if (isNotExploit(num_last + 1))//未开采
                {
                    GameObject.Find(exploit_btn_path).GetComponentInChildren<UISprite>().spriteName = "rune land_btn_cai";
                    GameObject.Find(exploit_btn_path).GetComponentInChildren<UILabel>().text = "开采";
                    if (myGameManager.RuneLandInfo.exploitNum < CommonFunctionControl.exploitMax)
                        redPoint_exploit.SetActive(true);
                    else
                        redPoint_exploit.SetActive(false);
                }
                else if (isExploitButGain(num_last + 1))//开采未完成
                {
                    GameObject.Find(exploit_btn_path).GetComponentInChildren<UILabel>().text = "收取";
                    if (myGameManager.RuneLandInfo.oneRuneLand[num_last].oneMine[index_date[num_last]].cdTime > 0)
                    {
                        GameObject.Find(exploit_btn_path).GetComponentInChildren<UISprite>().spriteName = "rune land_btn_hui";
                        redPoint_exploit.SetActive(false);
                    }
                    else
                    {
                        GameObject.Find(exploit_btn_path).GetComponentInChildren<UISprite>().spriteName = "rune land_btn_cai";
                        redPoint_exploit.SetActive(true);
                    }

                }
                else//开采完成
                {
                    GameObject.Find(exploit_btn_path).GetComponentInChildren<UISprite>().spriteName = "rune land_btn_cai";
                    GameObject.Find(exploit_btn_path).GetComponentInChildren<UILabel>().text = "开采";
                    if (myGameManager.RuneLandInfo.exploitNum < CommonFunctionControl.exploitMax)
                        redPoint_exploit.SetActive(true);
                    else
                        redPoint_exploit.SetActive(false);
                }
            }
            else//未开启
            {
                GameObject.Find(exploit_btn_path).GetComponentInChildren<UISprite>().spriteName = "rune land_btn_hui";
                GameObject.Find(exploit_btn_path).GetComponentInChildren<UILabel>().text = "开采";
                redPoint_exploit.SetActive(false);
            }
            isChangeMessage = false;
        }
    }
    #endregion
    #region UI界面显示部分

    //判断刷新按钮是否有效
    private bool isCanRefresh(int num)
    {
         for (int i = 0; i < myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine.Count; i++)
        {
            if (myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine[i].isGet == 0)
            {
                return false;
            }
        }
        return true;
    }

    //判断是否符石全为未开采
    private bool isNotExploit(int num)
    {
         for (int i = 0; i < myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine.Count; i++)
        {
            if (myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine[i].isExploit == 1)
            {
                return false;
            }
        }
        return true;
    }

    //判断符石是否开采完成
    private bool isExploitButGain(int num)
    {
        for (int i = 0; i < myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine.Count; i++)
        {
            if (myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine[i].cdTime >= 0 && myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine[i].isGet == 0 && myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine[i].isExploit == 1)
            {
                return true;
            }
        }
        return false;
    }

    //开采全部完成符石页面
    void CreatTheRuneLandExploitEnd(int num, Transform parent)
    {
        string[] icon = new string[myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine.Count];
        int[] qua = new int[myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine.Count];
        bool[] isGain = new bool[myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine.Count];
        int[] index = new int[myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine.Count];
        bool[] isShow = new bool[3];
        int[] times = new int[myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine.Count];
        //查看符石是否领取全部领取，记录符石属性
        for (int i = 0; i < myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine.Count; i++)
        {
            times[i] = myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine[i].cdTime;
            for (int j = 0; j < myGameManager.LocalSignMine.SignmineList.Count; j++)
            {
                if (myGameManager.LocalSignMine.SignmineList[j].ID == myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine[i].id)
                {
                    qua[i] = myGameManager.LocalSignMine.SignmineList[j].Quality;
                    index[i] = j;
                    icon[i] = myGameManager.LocalSignMine.SignmineList[j].Icon.ToString();
                    if (myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine[i].isGet == 1)
                    {
                        isGain[i] = true;
                    }
                    else
                    {
                        isGain[i] = false;
                    }

                }
            }
        }
        //显示地砖装饰
        if (isGain[0] == false)
        {
            isShow[0] = true;
            outPutIndex[num - 1] = index[0];
            SurplusTime[num - 1] = times[0];
            index_date[num - 1] = 0;
        }
        else if (isGain[1] == false)
        {
            isShow[1] = true;
            outPutIndex[num - 1] = index[1];
            if (myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine[1].isExploit == 0)
                SurplusTime[num - 1] = myGameManager.LocalSignMine.SignmineList[outPutIndex[num - 1]].PickTime / 1000;
            else
                SurplusTime[num - 1] = times[1];
            index_date[num - 1] = 1;
        }
        else
        {
            isShow[2] = true;
            outPutIndex[num - 1] = index[2];
            if (myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine[2].isExploit == 0)
                SurplusTime[num - 1] = myGameManager.LocalSignMine.SignmineList[outPutIndex[num - 1]].PickTime / 1000;
            else
                SurplusTime[num - 1] = times[2];
            index_date[num - 1] = 2;
        }
        for (int i = 0; i < index.Length; i++)
        {
            GameObject _mine = LoadPrefab("Prefabs/RuneLandSystem/Mine", parent);
            _mine.transform.localPosition = new Vector3(-100 + i * 100, -16, 0);
            // The name joins the zero-based tile and the position, e.g. tile index 1, position 2
            // gives "12".
            _mine.name = (num - 1).ToString() + i.ToString();//每个符文对应一个ID
            _mine.GetComponent<EachMineMessageControl>().ControlTheMineMessage(num - 1, isShow[i], isGain[i], icon[i], qua[i], index[i], i);
        }
    }

    //创建开启地砖页面
    void CreatOpendRuneLandMessage(int num)
    {
        // Every child whose name lacks "Case" is removed first, so a rebuild replaces mines and
        // effects but keeps Case1 and any closed-tile Case objects. A leftover Animation object is
        // destroyed as well.
        Transform parent = ScrollView.transform.FindChild("RuneLand" + num.ToString());
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            if (!parent.transform.GetChild(i).name.Contains("Case"))
                Destroy(parent.transform.GetChild(i).gameObject);
        }
        parent.GetComponent<UISprite>().spriteName = "rune land_icon_caibei";
        if (parent.transform.FindChild("Animation" + num.ToString()) != null)
        {
            Destroy(parent.transform.FindChild("Animation" + num.ToString()).gameObject);
        }

      
        //符文开采完成，获取符文石部分
        if (isNotExploit(num) == false)
        {
            if (isExploitButGain(num) == false)// 开采整个符文完成
            {
                isShowTime[num - 1] = false;
                isCanClickRefresh_button[num - 1] = true;
                CreatTheRuneLandExploitEnd(num, parent);
            }
            else//开采中 准备开始或者进行或者准备领取(第一个地砖按照最短开采时间开启动画和倒计时,并显示文本)
            {
                //符石摇动动画
                GameObject mineAnimation = CommonFunctionControl.LoadNGUIEffect("Prefabs/RuneLandSystem/wakuang", parent.transform, 3000);
                mineAnimation.transform.localScale = new Vector3(15, 15, 15);
                mineAnimation.transform.localPosition = new Vector3(0, -80, 0);
                mineAnimation.name = "Animation" + num.ToString();
                mineAnimation.GetComponent<SZUIRenderQueue>().renderQueue = 3050;
                mineAnimation.GetComponent<SkeletonAnimation>().state.SetAnimation(1, "kc", true);
                switch(num)
                {
                    case 1:
                        animation1 = mineAnimation;
                        break;
                    case 2:
                        animation2 = mineAnimation;
                        break;
                    case 3:
                        animation3 = mineAnimation;
                        break;
                    default:
                        break;
                }
                isShowTime[num - 1] = true;
                isCanClickRefresh_button[num - 1] = false;
    
                for (int i = 0; i < myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine.Count; i++)
                {
                    if (myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine[i].isExploit == 1 && myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine[i].isGet == 0)
                    {
                        SurplusTime[num - 1] = myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine[i].cdTime;
                        index_date[num - 1] = i;
                        for (int j = 0; j < myGameManager.LocalSignMine.SignmineList.Count; j++)
                        {
                            if (myGameManager.LocalSignMine.SignmineList[j].ID == myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine[i].id)
                            {
                                outPutIndex[num - 1] = j;
                                break;
                            }
                        }
                                                                          
                    }
                  
                }
            }
        }
        else//未开采完成，显示符文图标但是不显示动画和倒计时
        {
            // Untouched tile: all mine icons are created and position 0 becomes active, with its
            // full PickTime / 1000 as the time. At guide type 4 step 3 with no overlay open, the
            // arrow goes on position 1 of tile 1.
            isShowTime[num - 1] = false;
            isCanClickRefresh_button[num - 1] = true;
             for (int i = 0; i < myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine.Count; i++)
            {
                GameObject _mine = LoadPrefab("Prefabs/RuneLandSystem/Mine", parent);
                _mine.transform.localPosition = new Vector3(-100 + i * 100, -16, 0);
                for (int j = 0; j < myGameManager.LocalSignMine.SignmineList.Count; j++)
                {
                    if (myGameManager.LocalSignMine.SignmineList[j].ID == myGameManager.RuneLandInfo.oneRuneLand[num - 1].oneMine[i].id)
                    {

                        string _icon = myGameManager.LocalSignMine.SignmineList[j].Icon.ToString();
                        int _qua = myGameManager.LocalSignMine.SignmineList[j].Quality;
                        int _index = j;
                        _mine.name = (num - 1).ToString() + i.ToString();
                        if (i == 0)
                        {
                            index_date[num - 1] = 0;
                            _mine.GetComponent<EachMineMessageControl>().ControlTheMineMessage(num - 1, true, false, _icon, _qua, _index, i);
                            outPutIndex[num - 1] = j;
                            SurplusTime[num - 1] = myGameManager.LocalSignMine.SignmineList[j].PickTime / 1000;
                        }
                        else
                            _mine.GetComponent<EachMineMessageControl>().ControlTheMineMessage(num - 1, false, false, _icon, _qua, _index, i);

                        //符石开采功能引导
                        if (FunctionGuideControl.guideStep == 3 && FunctionGuideControl.guideType == 4 && FunctionGuideControl.guidePage == null && i == 1 && num == 1)
                        {
                            FunctionGuideControl.guideBtn = _mine;
                            GameObject function = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep,
                                new Vector3(26, 120, 0), Vector3.zero, new Vector3(-26, 47, 0));
                            UIEventListener.Get(function).onClick = ClickButtonEffect;
                        }
                    }
                }
            }
        }
    
        // Runs for all three branches, so Case1 always shows the reward and timer of the mine
        // chosen above.
        ControlOutPutMessage(parent, num, outPutIndex[num - 1],SurplusTime[num - 1]);
    }

    /// <summary>
    /// A time of 0 also hides the current page's instant-finish button. Each part is zero-padded
    /// below 10 and joined with a full-width colon; e.g. 3725 s becomes 1 h 2 min 5 s, shown as
    /// 01：02：05. Hours of 100 or more are printed in full.
    /// </summary>
    void SetTheLabelSurplusTime(UILabel _label,int _time)
    {
        if(_time == 0)
        {
            if(promptlyBtn[num_last] != null)
            {
                if (promptlyBtn[num_last].activeSelf)
                    promptlyBtn[num_last].SetActive(false);
            }               
        }
        int _hour = _time / 3600;
        int _min = (_time % 3600) / 60;
        int _sec = (_time % 3600) % 60;
        bool hourFlag = _hour < 10;
        bool minuteFlag = _min < 10;
        bool secondFlag = _sec < 10;
        string finalText;
        string format = "开采需要时间：";

        if (hourFlag)
          format += "0{0:d}：";
        else
          format += "{0:d}：";

        if (minuteFlag)
          format += "0{1:d}：";
        else
          format += "{1:d}：";

        if (secondFlag)
          format += "0{2:d}";
        else
          format += "{2:d}";

        finalText = string.Format(format, _hour, _min, _sec);
        _label.text = finalText;
    }


    //地砖内容方法
    public void ControlOutPutMessage(Transform parent, int num, int index, int _surplusTime)
    {
        GameObject _case = null;
        if (parent.FindChild("Case1") == null)
        {
            _case = LoadPrefab("Prefabs/RuneLandSystem/Case1", parent);
            _case.name = "Case1";
            _case.transform.localPosition = new Vector3(0, -90, 0);
        }
        else
        {
            _case = parent.FindChild("Case1").gameObject;
        }
        //需求矿地数量及按钮
        _case.transform.FindChild("OreNum").GetComponent<UILabel>().text = "X" + myGameManager.LocalSignMine.SignmineList[index].ItemNum;
        promptlyBtn[num - 1] = _case.transform.FindChild("Promptly").gameObject;
        UIEventListener.Get(promptlyBtn[num - 1]).onClick = ClickButtonEffect;

        if (!isNotExploit(num) && isExploitButGain(num))
        {
            promptlyBtn[num - 1].SetActive(true);
            promptlyBtn[num - 1].GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            promptlyBtn[num - 1].SetActive(false);
        }
        //地砖图片和相关点击事件及道具图片
        SetTheLabelSurplusTime(_case.transform.FindChild("Time").GetComponent<UILabel>(),_surplusTime);

        for (int i = 0; i < myGameManager.LocalItem.itemProperty.Count; i++)
        {
            if (myGameManager.LocalItem.itemProperty[i].ID == myGameManager.LocalSignMine.SignmineList[index].ItemID)
            {
                GameObject _ore = _case.transform.FindChild("Ore").gameObject;
                if (_ore.GetComponent<MaskID_RuneLand>() == null)
                    _ore.AddComponent<MaskID_RuneLand>().getPropID = myGameManager.LocalItem.itemProperty[i].ID;
                else
                    _ore.GetComponent<MaskID_RuneLand>().getPropID = myGameManager.LocalItem.itemProperty[i].ID;
                _ore.GetComponent<UISprite>().spriteName = myGameManager.LocalItem.itemProperty[i].Icon.ToString();
                _ore.AddComponent<BoxCollider>().size = Vector3.one * 60;
                UIEventListener.Get(_ore).onClick = ClickButtonEffect;
                _case.transform.FindChild("Grade").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[myGameManager.LocalItem.itemProperty[i].Quality - 1];
                _case.transform.FindChild("Describe1").GetComponent<UILabel>().text = "预计获得" + myGameManager.LocalItem.itemProperty[i].Name;
            }
        }
    }

    //未开启地砖页面
    void CreatClosedRuneLandMessage(int num, int vip)
    {
        Transform parent = ScrollView.transform.FindChild("RuneLand" + num.ToString());
        parent.GetComponent<UISprite>().spriteName = "rune land_icon_huibei";
        GameObject _case = LoadPrefab("Prefabs/RuneLandSystem/Case2", parent);
        _case.name = "Case" + num.ToString();
        _case.transform.localPosition = new Vector3(0, -210, 0);
        _case.GetComponent<UILabel>().text = "Vip等级达到" + vip.ToString() + "级时开启！";
    }
    #endregion

}
