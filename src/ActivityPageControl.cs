/*
 * Runs the activity page: it builds a horizontal row of activity buttons from the game manager's
 * activity list, keeps one button highlighted, and swaps the panel for the chosen activity in and
 * out of the frame. Awake rebuilds the list with every isHasActivity at 0, calls the
 * CommonFunctionControl checks and schedules one of them every second. Start then sorts the list,
 * builds the row, and opens either the first entry or, after a battle, the panel the battle came
 * from. Clicks pass through ClickButtonEffect to ShowTheActivity, but the land-war and sign-in
 * panels are built only when the server reply reaches onMessageSuccessCallback. isHandleMess
 * blocks further clicks until that reply or its failure arrives, and CurrentActivity holds the one
 * panel on show, destroyed whenever another replaces it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XTool;
using Common.Audio;
using lolprotocol;
using GameData;
using Common;

/// <summary>
/// Derives from GameBehaviour, whose onMessageSuccessCallback and onMessageFailCallback overrides
/// below receive the replies to the land-war and sign-in requests this page sends.
/// </summary>
public class ActivityPageControl : GameBehaviour
{
    //起始路径
    private string scrollView_path = "ActivityPanel(Clone)/FramePanel/Frame/Scroll View";
    /// <summary>
    /// These paths go to GameObject.Find, which searches only active objects, so the whole chain
    /// from "ActivityPanel(Clone)" down must be active when they are looked up.
    /// </summary>
    private string scrollbar_path = "ActivityPanel(Clone)/FramePanel/Frame/Scroll Bar";
    /// <summary>
    /// The frame hosts the smaller activity panels; its parent, FramePanel, hosts the full-screen
    /// ones (sky, land war, sign-in).
    /// </summary>
    private string frame_path = "ActivityPanel(Clone)/FramePanel/Frame";
    /// <summary>
    /// Optional: Start wires the return button only if this path resolves.
    /// </summary>
    private string return_path_path = "ActivityPanel(Clone)/FramePanel/Frame/Return";
    //界面显示
    private GameObject frame;
    /// <summary>
    /// Parent of the activity buttons; when the row is rebuilt every child except the one named
    /// "Bound" is destroyed.
    /// </summary>
    private GameObject scrollview;
    //排序好的活动列表
    public PBActivityLists activityListAfterRank;
    //HeroPage对象
    public GameObject HeroPage;

    //当前显示的活动名称
    public GameObject CurrentActivity;
    //游戏管理器
    private GameManager myGameManager;
    //是否处于消息处理阶段
    public bool isHandleMess = false;
    //第一个要显示的活动
    public string firstActivity = string.Empty;
    //获得自适应
    private Adapter activityAdapter;
    /// <summary>
    /// Page to reactivate on Return; when null the hero page is shown instead.
    /// </summary>
    public GameObject lastpage;
    //名称背景
    private GameObject pageNameBack;

    private static Dictionary<string,int> ly;
    private static Dictionary<string,int> lz;
    private static Dictionary<string,int> ma;



    //初始化
    void Awake()
    {
        //追踪模块
        ChannelManager.Instance.profilerTool.ModelObserve(ProfilerTools.ModelName.StarTree);
        // The adapter's ScaleX, ScaleY and Multiple decide whether a full-screen panel is scaled
        // up on screens where ScaleX is the smaller factor.
        activityAdapter = gameObject.GetComponent<Adapter>();
        frame = GameObject.Find(frame_path);

        // Placeholder so CurrentActivity is never null before the first panel opens; Unity names
        // it "New Game Object", which Update treats as "no panel yet".
        CurrentActivity = new GameObject();

        //初始化全局管理器
        InitGameManager(GameManager.Instance);
        // The list lives on the shared GameManager and Awake runs each time the page is created,
        // so it is cleared first; otherwise every reopening would append the activities again.
        myGameManager.ActivityList.activityStruct.Clear();
        for (int i = 0; i < myGameManager.LocalActivity.ActivityList.Count; i++)
        {
            // One entry per local activity, in the local order, all marked as not running until
            // the checks below run.
            PBActivityStruct astruct = new PBActivityStruct();
            astruct.id = myGameManager.LocalActivity.ActivityList[i].ID;
            astruct.isHasActivity = 0;
            myGameManager.ActivityList.activityStruct.Add(astruct);
        }

        // These checks run once here, before Start sorts the list.
        CommonFunctionControl.GetSignInHasActivity();
        CommonFunctionControl.GetInLandHasActivity();
        CommonFunctionControl.GetUpLvInHasActivity();
        CommonFunctionControl.GetIsHasActivity();
        // Invoked by method name, so the string must match UpdateGetIsHasActivity exactly; it
        // fires at once and then every second until this behaviour is destroyed.
        InvokeRepeating("UpdateGetIsHasActivity", 0f, 1f);
    }


    // Use this for initialization
    void Start()
    {
        // The page-name background; ShowTheActivity hides it for sign-in and shows it for every
        // other activity it handles.
        pageNameBack = GameObject.Find(frame_path + "/Page");
        // Registers this page in the shared store so other code can reach it; the Return branch
        // clears it again.
        GetExcelLocalStruct.activityPage = gameObject;
        scrollview = GameObject.Find(scrollView_path);

        if (GameObject.Find(return_path_path) != null)
        {
            GameObject RetrunButton = GameObject.Find(return_path_path);
            UIEventListener.Get(RetrunButton).onClick = ClickButtonEffect;
        }

        // Resets the row to its start; the scroll bar must exist, as this lookup is not checked
        // for null.
        GameObject.Find(scrollbar_path).GetComponent<UIScrollBar>().value = 0f;



        // Relies on myGameManager, set in Awake, which Unity runs before Start.
        activityListAfterRank = SortActivity(myGameManager.ActivityList);
        CreateActivityItem(activityListAfterRank);


        // With isBattleEnd 0 the first sorted entry is both highlighted and opened, so the sorted
        // list must hold at least one entry here.
        if (myGameManager.isBattleEnd == 0)
        {
            ClickTheActivityButton(activityListAfterRank.activityStruct[0].id, true);
            ShowTheActivity(activityListAfterRank.activityStruct[0].id);

        }
        else if (myGameManager.isBattleEnd == 1)
        {

            // After a battle the source page decides which panel is rebuilt and which button (1
            // for the grade boss, 3 for land war) is highlighted; any other source leaves the
            // empty placeholder current.
            if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.GradeBossPage)
            {
                CreatGradeBossFrameAfterBattle();
                ClickTheActivityButton(1, true);
            }
            else if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.InlandPage)
            {
                CreatInLandAfterBattle();
                ClickTheActivityButton(3, true);
            }
        }
        else if (myGameManager.isBattleEnd == 2)
        {

            // Same outcome as isBattleEnd 1, with the two tests in the other order; any other
            // isBattleEnd value opens nothing.
            if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.InlandPage)
            {
                CreatInLandAfterBattle();
                ClickTheActivityButton(3, true);
            }
            else if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.GradeBossPage)
            {
                CreatGradeBossFrameAfterBattle();
                ClickTheActivityButton(1, true);
            }
        }
        // The placeholder or the loaded panel is given unit scale, except a full-screen panel on a
        // narrow screen, which keeps the adapter multiple.
        if (CurrentActivity.transform.parent == frame.transform.parent && activityAdapter.ScaleX < activityAdapter.ScaleY)
        {
            CurrentActivity.transform.localScale = new Vector3(activityAdapter.Multiple, activityAdapter.Multiple, activityAdapter.Multiple);
        }
        else
        {
            CurrentActivity.transform.localScale = Vector3.one;
        }
    }
    /// <summary>
    /// Restores the selection effect whenever "Effect1" is gone while a real panel is shown, for
    /// example after the button row was rebuilt and the old buttons were destroyed along with their
    /// child effect.
    /// </summary>
    void Update()
    {
        if (GameObject.Find("Effect1") == null && CurrentActivity != null && CurrentActivity.name != "New Game Object")
        {
            // Maps the current panel's name back to its activity id (1 grade boss, 2 sky, 3 land
            // war, 4 sign-in, 5 drink, 6 upgrade gift, 7 advance); these must match the names the
            // panels are given when they are created below.
            int id = 0;
            switch (CurrentActivity.name)
            {
                case "GradeBossFrame(Clone)":
                    id = 1;
                    break;
                case "SkyPanel":
                    id = 2;
                    break;
                case "InLand":
                    id = 3;
                    break;
                case "DrinkFrame(Clone)":
                    id = 5;
                    break;
                case "SignInPanel":
                    id = 4;
                    break;
                case "UpgrateGiftFrame(Clone)":
                    id = 6;
                    break;
                case "AdvanceFrame(Clone)":
                    id = 7;
                    break;
            }
            // The button must exist and be active, since Item is used without a null check.
            GameObject Item = GameObject.Find("ActivityItem" + id.ToString());
            GameObject EffectButton = LoadPrefab("Prefabs/ActivitySystem/ActivityEffect", Item.transform);
            EffectButton.transform.localPosition = new Vector3(0, -10, 0);
            EffectButton.name = "Effect1";
        }
    }

    /// <summary>
    /// Called by name from the InvokeRepeating in Awake.
    /// </summary>
    private void UpdateGetIsHasActivity()
    {
        CommonFunctionControl.GetIsHasActivity();
    }


    void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    /// <summary>
    /// Drops the references first so the panels and atlases they held can be released by
    /// Resources.UnloadUnusedAssets.
    /// </summary>
    void OnDestroy()
    {
        XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    //清空
    void ClearAll()
    {
        // Resets every field to its declared default, and also the shared drink flag on
        // CommonFunctionControl.
        frame = null;
        scrollview = null;
        activityListAfterRank = null;
        HeroPage = null;
        CurrentActivity = null;
        myGameManager = null;
        isHandleMess = false;
        activityAdapter = null;
        lastpage = null;
        firstActivity = string.Empty;
        pageNameBack = null;
        CommonFunctionControl.isChangeDrink = false;

    }



    //界面点击特效
    private void ClickButtonEffect(GameObject Button)
    {
        // Clicks are ignored while a land-war or sign-in request is waiting for its reply; the
        // success and failure callbacks clear the flag.
        if (!isHandleMess)
        {
            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
            string name = Button.name;
            // A click during a function-opening guide resets the guide data and removes its text
            // and button.
            if (PlayerOpenFucHelp.CurrentOpenGuidStruct.isOpenGuid)
            {
                PlayerOpenFucHelp.initData();
                if (PlayerOpenFucHelp.openTxt != null && PlayerOpenFucHelp.openGuidBtn != null)
                {
                    GameObject.Destroy(PlayerOpenFucHelp.openTxt);
                    GameObject.Destroy(PlayerOpenFucHelp.openGuidBtn);
                }
            }
            // Button names are built as "ActivityItem" plus the id; that prefix is 12 characters,
            // so "ActivityItem3" yields 3.
            if (name.Contains("ActivityItem"))
            {
                int id = int.Parse(name.Substring(12));
                // The panel is opened before the button is highlighted; for land war and sign-in
                // the panel arrives later through the server callback.
                ShowTheActivity(id);
                ClickTheActivityButton(id, true);
            }
            else
            {
                switch (Button.name)
                {

                    case "Return":
                        #region 返回
                        // With no previous page recorded, the hero page is brought back, loading
                        // and enabling its controller if it was never kept.
                        if (lastpage == null)
                        {

                            if (HeroPage == null)
                            {
                                // A freshly loaded hero panel gets a HeroPageControl added, or its
                                // existing one re-enabled, so it behaves like the kept one.
                                GameObject HeroNode = LoadPrefab("Prefabs/HeroPage/HeroPanel",
                                    GameObject.Find("UI Root/Camera/Anchor/UIPanel").transform);

                                if (HeroNode.GetComponent<HeroPageControl>() == null)
                                {
                                    HeroNode.AddComponent<HeroPageControl>();
                                }
                                else if (!HeroNode.GetComponent<HeroPageControl>().enabled)
                                {
                                    HeroNode.GetComponent<HeroPageControl>().enabled = true;
                                }
                            }
                            else
                            {
                                HeroPage.SetActive(true);
                            }

                            // Marks the sign-in as already shown, so SortActivity will not force
                            // the sign-in entry to the front on the next opening.
                            if (myGameManager.SignInStruct.isdisplay == 0)
                            {
                                myGameManager.SignInStruct.isdisplay = 1;

                            }

                        }
                        else
                        {
                            lastpage.SetActive(true);
                            // Any previous page other than "AchievePage" must carry a
                            // HeroCommonPannelSet, whose stars are refreshed on return.
                            if (lastpage.name != "AchievePage")
                            {

                                lastpage.GetComponent<HeroCommonPannelSet>().UpDatestar();
                            }
                        }
                        // Entries are nulled and then the list is cleared, so the shared registry
                        // holds no buttons of this page after it closes.
                        for (int i = 0; i < GetExcelLocalStruct.activityItems.Count; i++)
                        {
                            GetExcelLocalStruct.activityItems[i] = null;
                        }
                        // Unity destroys the object only at the end of the frame, so the cleanup
                        // lines after this still run.
                        Destroy(gameObject);
                        GetExcelLocalStruct.activityPage = null;
                        // The cloned atlas is destroyed immediately, with asset destruction
                        // allowed, and the shared reference is cleared.
                        if (GetExcelLocalStruct.cloneAlta != null)
                        {
                            GameObject.DestroyImmediate(GetExcelLocalStruct.cloneAlta.gameObject, true);
                            GetExcelLocalStruct.cloneAlta.spriteMaterial.mainTexture = null;
                            GetExcelLocalStruct.cloneAlta = null;
                        }
                        GetExcelLocalStruct.activityItems.Clear();

                        #endregion
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Opens the panel for an activity id; the case labels are matched against the Name from the
    /// activity table, so an id whose name matches none does nothing.
    /// </summary>
    private void ShowTheActivity(int id)
    {
        string name = string.Empty;
        name = GetExcelLocalStruct.GetActivityItem(id).Name;
        switch (name)
        {
            case "升级赠礼":
                pageNameBack.SetActive(true);
                // Frame panels follow one pattern: a different current panel is destroyed, and a
                // new one is loaded under the frame only if none is left, so clicking the open
                // activity again keeps the existing panel.
                if (CurrentActivity != null
                        && CurrentActivity.name != "UpgrateGiftFrame(Clone)")
                {
                    GameObject.Destroy(CurrentActivity);
                    CurrentActivity = null;
                }
                if (CurrentActivity == null)
                {
                    GameObject UpgrateGiftFrame = LoadPrefab("Prefabs/ActivitySystem/UpgradeGift/UpgrateGiftFrame", frame.transform);
                    UpgrateGiftFrame.transform.localPosition = Vector3.zero;

                    CurrentActivity = UpgrateGiftFrame;
                }

                break;

            case "等级BOSS":
                pageNameBack.SetActive(true);
                // Grade boss, sky and land war are gated on the player's level against OpenLv from
                // the play table; below it only a tip shows for 1.5 seconds, e.g. OpenLv 20 gives
                // "20级开启".
                PBPlayOpenProperty gradeProperty = GetExcelLocalStruct.GetPlayProperty((int)GameManager.PLAY_OPENTYPE.GRADE);
                if (myGameManager.UserInfo.lv >= gradeProperty.OpenLv)
                {
                    if (CurrentActivity != null &&
                       CurrentActivity.name != "GradeBossFrame(Clone)")
                    {
                        GameObject.Destroy(CurrentActivity);
                        CurrentActivity = null;
                    }
                    if (CurrentActivity == null)
                    {
                        GameObject GradeBossFrame = LoadPrefab("Prefabs/ActivitySystem/GradeBoss/GradeBossFrame", frame.transform);
                        // Unlike the other frame panels, this one is offset from the frame's
                        // centre.
                        GradeBossFrame.transform.localPosition = new Vector3(-145, 65, 0);
                        CurrentActivity = GradeBossFrame;
                    }
                }
                else
                {
                    GetExcelLocalStruct.CreatePlayOpenTips(gradeProperty.OpenLv.ToString() + "级开启", 1.5f);
                }
                break;

            case "星力巨树":
                pageNameBack.SetActive(true);
                PBPlayOpenProperty skyProperty = GetExcelLocalStruct.GetPlayProperty((int)GameManager.PLAY_OPENTYPE.SKY);
                if (myGameManager.UserInfo.lv >= skyProperty.OpenLv)
                {
                    // The sky panel is loaded into FramePanel, beside the frame, and the old panel
                    // is destroyed only after the new one is in place.
                    if (CurrentActivity == null || CurrentActivity.name != "SkyPanel")
                    {
                        GameObject SkyPanel = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/Sky/SkyPanel", "SkyPanel");
                        SkyPanel.transform.parent = frame.transform.parent;
                        SkyPanel.transform.localPosition = new Vector3(-6, 0, 0);
                        // Full-screen panels are scaled by the adapter multiple only where ScaleX
                        // is below ScaleY; otherwise they keep their loaded scale.
                        if (activityAdapter.ScaleX < activityAdapter.ScaleY)
                        {
                            SkyPanel.transform.localScale = new Vector3(activityAdapter.Multiple, activityAdapter.Multiple, activityAdapter.Multiple);
                        }
                        if (CurrentActivity != null)
                        {
                            GameObject.Destroy(CurrentActivity);
                        }
                        CurrentActivity = SkyPanel;
                    }
                }
                else
                {
                    GetExcelLocalStruct.CreatePlayOpenTips(skyProperty.OpenLv.ToString() + "级开启", 1.5f);
                }
                break;

            case "征战之地":
                pageNameBack.SetActive(true);
                PBPlayOpenProperty inLandProperty = GetExcelLocalStruct.GetPlayProperty((int)GameManager.PLAY_OPENTYPE.INLAND);
                if (myGameManager.UserInfo.lv >= inLandProperty.OpenLv)
                {
                    // Land war is not built here: the request is sent and isHandleMess blocks
                    // clicks until onMessageSuccessCallback builds the panel or
                    // onMessageFailCallback gives up.
                    if (CurrentActivity == null || CurrentActivity.name != "InLand")
                    {
                        isHandleMess = true;
                        myGameManager.NetworkManager.SendLandWarInfo(CS_CMD.CS_REQ_CMD_LAND_WAR_BOX_LIST, 0, 0, 0);
                    }
                }
                else
                {
                    GetExcelLocalStruct.CreatePlayOpenTips(inLandProperty.OpenLv.ToString() + "级开启", 1.5f);
                }
                break;

            case "英雄进阶":
                pageNameBack.SetActive(true);
                if (CurrentActivity != null
                        && CurrentActivity.name != "AdvanceFrame(Clone)")
                {
                    GameObject.Destroy(CurrentActivity);
                    CurrentActivity = null;
                }
                if (CurrentActivity == null)
                {
                    GameObject UpgrateGiftFrame = LoadPrefab("Prefabs/ActivitySystem/HeroUpgrade/AdvanceFrame", frame.transform);
                    UpgrateGiftFrame.transform.localPosition = new Vector3(0, 72, 0);

                    CurrentActivity = UpgrateGiftFrame;
                }

                break;

            case "休闲饮品":
                pageNameBack.SetActive(true);
                if (CurrentActivity != null
                         && CurrentActivity.name != "DrinkFrame(Clone)")
                {
                    GameObject.Destroy(CurrentActivity);
                    CurrentActivity = null;
                }
                if (CurrentActivity == null)

                {
                    GameObject DrinkFrame = LoadPrefab("Prefabs/ActivitySystem/Drink/DrinkFrame", frame.transform);

                    DrinkFrame.transform.localPosition = new Vector3(0, 75, 0);
                    CurrentActivity = DrinkFrame;
                }

                break;
            case "签到领奖":
                // Sign-in is the only activity shown without the page-name background.
                pageNameBack.SetActive(false);
                if (CurrentActivity == null ||
                   CurrentActivity.name != "SignInPanel")
                {
                    // With isSignIn at 1 fresh sign-in data is requested and the panel is built in
                    // the callback; with any other value the panel opens at once from the cached
                    // data.
                    if (myGameManager.SignInStruct.isSignIn == 1)
                    {
                        isHandleMess = true;
                        myGameManager.NetworkManager.SendSignInOp(CS_CMD.CS_REQ_CMD_SIGN_IN_INFO);
                    }
                    else
                    {

                        GameObject SignInPanel = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/SignIn/SignInPanel", "SignInPanel");
                        SignInPanel.transform.parent = frame.transform.parent;
                        if (activityAdapter.ScaleX < activityAdapter.ScaleY)
                        {
                            SignInPanel.transform.localScale = new Vector3(activityAdapter.Multiple, activityAdapter.Multiple, activityAdapter.Multiple);
                        }
                        if (CurrentActivity != null)
                        {
                            GameObject.Destroy(CurrentActivity);
                        }
                        CurrentActivity = SignInPanel;
                    }
                }
                break;

            default:
                break;
        }
    }
    //重载网络成功接口
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        // Each reply builds its full-screen panel, replaces CurrentActivity and clears
        // isHandleMess so clicks are accepted again.
        switch (name)
        {
            case NET_MSG_NAME.LAND_WAR_BOX_LIST:
                // Box ids are stored per medal type; types other than bronze, gold and diamond are
                // skipped, and a later box of the same type overwrites an earlier one.
                foreach (OneLandWarBoxList item in packet.body.landwarboxlist.boxlist)
                {

                    if (item.type == (int)GameManager.WAR_MEDAL_TYPE.BRONZE)
                    {
                        myGameManager.InLandStruct.bronzeID = item.id;
                    }
                    else if (item.type == (int)GameManager.WAR_MEDAL_TYPE.GOLD)
                    {

                        myGameManager.InLandStruct.goldID = item.id;
                    }
                    else if (item.type == (int)GameManager.WAR_MEDAL_TYPE.DIAMOND)
                    {
                        myGameManager.InLandStruct.diamondID = item.id;
                    }
                }
                GameObject InLand = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/InLand", "InLand");
                // Placed in FramePanel at its origin, like the other full-screen panels.
                InLand.transform.parent = frame.transform.parent;
                InLand.transform.localPosition = Vector3.zero;
                if (activityAdapter.ScaleX < activityAdapter.ScaleY)
                {
                    InLand.transform.localScale = new Vector3(activityAdapter.Multiple, activityAdapter.Multiple, activityAdapter.Multiple);
                }
                if (CurrentActivity != null)
                {
                    GameObject.Destroy(CurrentActivity);
                }
                CurrentActivity = InLand;
                isHandleMess = false;
                break;
            case NET_MSG_NAME.SIGNIN_INFO:
                // Sign-in counters and the flag are copied only when the reply carries sign-in
                // info; the panel below is built either way.
                SCLogicUserBase player = packet.body.actorList.baseInfo;
                if (player.signininfo != null)
                {
                    PBSignInStruct signIn = myGameManager.SignInStruct;
                    signIn.NowsignNum = player.signininfo.nowsignnum;
                    signIn.FirstSignNum = player.signininfo.firstsigninnum;
                    signIn.isSignIn = player.signininfo.signinflag;
                    // The per-day reward table is rebuilt only when the current sign-in count is
                    // 0, e.g. two days with three items each give two DaySignInfo entries of three
                    // rewards.
                    if (signIn.NowsignNum == 0)
                    {
                        signIn.AllDaysInfo.Clear();
                        for (int i = 0; i < player.signininfo.onedayinfo.Count; i++)
                        {
                            DaySignInfo daysign = new DaySignInfo();
                            for (int j = 0; j < player.signininfo.onedayinfo[i].oneiteminfo.Count; j++)
                            {
                                DaysignInRewardStruct dsignInfo = new DaysignInRewardStruct();
                                dsignInfo.itemID = player.signininfo.onedayinfo[i].oneiteminfo[j].itemid;
                                dsignInfo.itemNum = player.signininfo.onedayinfo[i].oneiteminfo[j].itemnun;
                                daysign.onedayInfo.Add(dsignInfo);
                            }
                            signIn.AllDaysInfo.Add(daysign);
                        }
                    }
                }

                GameObject SignInPanel = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/SignIn/SignInPanel", "SignInPanel");
                SignInPanel.transform.parent = frame.transform.parent;
                SignInPanel.transform.localPosition = Vector3.zero;
                if (activityAdapter.ScaleX < activityAdapter.ScaleY)
                {
                    SignInPanel.transform.localScale = new Vector3(activityAdapter.Multiple, activityAdapter.Multiple, activityAdapter.Multiple);
                }
                if (CurrentActivity != null)
                {
                    GameObject.Destroy(CurrentActivity);
                }
                CurrentActivity = SignInPanel;
                isHandleMess = false;
                // Once the sign-in flag reads 0, the has-activity state is checked again and the
                // whole button row is rebuilt, re-sorted, to reflect it.
                if (myGameManager.SignInStruct.isSignIn == 0)
                {
                    CommonFunctionControl.GetSignInHasActivity();
                    CreateActivityItem(SortActivity(myGameManager.ActivityList));

                }
                break;

        }
    }
    /// <summary>
    /// Every failure clears isHandleMess, so one failed request never leaves the page refusing
    /// clicks; only the logged text differs.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.LAND_WAR_BOX_LIST:
                isHandleMess = false;
                Debug.LogError("消息回调失败: LAND BOX  ERROR");
                break;
            case NET_MSG_NAME.SIGNIN_INFO:
                isHandleMess = false;
                Debug.LogError("消息回调失败: SIGNIN_INFO");
                break;
            default:
                isHandleMess = false;
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }
    /// <summary>
    /// Rebuilds the land-war panel after a battle without a request, parenting it to FramePanel by
    /// path; no position or scale is set here, and Start sets the scale afterwards.
    /// </summary>
    private void CreatInLandAfterBattle()
    {
        if (CurrentActivity == null || CurrentActivity.name != "InLand")
        {
            GameObject InLand = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/InLand", "InLand");
            InLand.transform.parent = GameObject.Find("ActivityPanel(Clone)/FramePanel").transform;
            if (CurrentActivity != null)
            {
                GameObject.Destroy(CurrentActivity);
            }
            CurrentActivity = InLand;
        }
    }
    /// <summary>
    /// Same as the grade-boss branch of ShowTheActivity minus the level check; the frame is looked
    /// up again before use.
    /// </summary>
    private void CreatGradeBossFrameAfterBattle()
    {
        if (CurrentActivity != null &&
                CurrentActivity.name != "GradeBossFrame(Clone)")
        {
            GameObject.Destroy(CurrentActivity);
            CurrentActivity = null;
        }
        if (CurrentActivity == null)
        {
            frame = GameObject.Find(frame_path);
            GameObject GradeBossFrame = LoadPrefab("Prefabs/ActivitySystem/GradeBoss/GradeBossFrame", frame.transform);
            GradeBossFrame.transform.localPosition = new Vector3(-145, 65, 0);
            CurrentActivity = GradeBossFrame;
        }
    }
    /// <summary>
    /// Builds a new ordering and does not reorder the list passed in: running activities first,
    /// then the others, followed by swaps that pull one entry to index 0.
    /// </summary>
    public PBActivityLists SortActivity(PBActivityLists list)
    {
        PBActivityLists SortedList = new PBActivityLists();
        PBActivityLists hasList = new PBActivityLists();
        PBActivityLists NothasList = new PBActivityLists();
        foreach (PBActivityStruct activity in list.activityStruct)
        {
            // Entries whose isHasActivity is neither 0 nor 1 are left out of the result.
            if (activity.isHasActivity == 1)
            {
                hasList.activityStruct.Add(activity);
            }
            else if (activity.isHasActivity == 0)
            {
                NothasList.activityStruct.Add(activity);
            }

        }
        foreach (PBActivityStruct activity in sortActivityBigSmall(hasList).activityStruct)
        {
            SortedList.activityStruct.Add(activity);
        }
        foreach (PBActivityStruct activity in sortActivityBigSmall(NothasList).activityStruct)
        {
            SortedList.activityStruct.Add(activity);
        }

        // Sign-in (id 4) goes first only while it has not been displayed and isSignIn is 0;
        // setting isdisplay here means this happens on one call only.
        if (myGameManager.SignInStruct.isdisplay == 0 && myGameManager.SignInStruct.isSignIn == 0)
        {
            PBActivityStruct temp = new PBActivityStruct();
            for (int i = 0; i < SortedList.activityStruct.Count; i++)
            {
                if (SortedList.activityStruct[i].id == 4)
                {
                    temp = SortedList.activityStruct[i];
                    // Each swap exchanges the found entry with index 0, so the previous first
                    // entry moves to the found slot; e.g. ids [1,5,4] become [4,5,1].
                    SortedList.activityStruct[i] = SortedList.activityStruct[0];
                    SortedList.activityStruct[0] = temp;
                    break;
                }
            }
            myGameManager.SignInStruct.isdisplay = 1;
        }

        // During a function-opening guide the guided activity is moved to the front; the loop has
        // no break, so every matching entry is swapped with index 0.
        if (PlayerOpenFucHelp.CurrentOpenGuidStruct.isOpenGuid)
        {
            PBActivityStruct temp = new PBActivityStruct();
            for (int i = 0; i < SortedList.activityStruct.Count; i++)
            {
                switch (PlayerOpenFucHelp.CurrentOpenGuidStruct.openProperty.ID)
                {
                    case (int)GameManager.PLAY_OPENTYPE.SKY://星力巨树	3
                        if (SortedList.activityStruct[i].id == 2)
                        {
                            temp = SortedList.activityStruct[i];
                            SortedList.activityStruct[i] = SortedList.activityStruct[0];
                            SortedList.activityStruct[0] = temp;
                        }
                        break;
                    case (int)GameManager.PLAY_OPENTYPE.GRADE://等级BOSS	4
                        if (SortedList.activityStruct[i].id == 1)
                        {

                            temp = SortedList.activityStruct[i];
                            SortedList.activityStruct[i] = SortedList.activityStruct[0];
                            SortedList.activityStruct[0] = temp;
                        }
                        break;
                    case (int)GameManager.PLAY_OPENTYPE.INLAND://部落战	5
                        if (SortedList.activityStruct[i].id == 3)
                        {
                            temp = SortedList.activityStruct[i];
                            SortedList.activityStruct[i] = SortedList.activityStruct[0];
                            SortedList.activityStruct[0] = temp;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

       


        // Activities below their guide level are removed after the swaps, so an entry moved to the
        // front earlier can still disappear here.
        if (myGameManager.UserInfo.lv < GetExcelLocalStruct.GetPlayProperty((int)GameManager.PLAY_OPENTYPE.SKY).GuideLv)
        {
            SortedList.activityStruct.Remove(GetExcelLocalStruct.GetAcitivityStruct(2));
        }
        if (myGameManager.UserInfo.lv < GetExcelLocalStruct.GetPlayProperty((int)GameManager.PLAY_OPENTYPE.GRADE).GuideLv)
        {
            SortedList.activityStruct.Remove(GetExcelLocalStruct.GetAcitivityStruct(1));
        }
        if (myGameManager.UserInfo.lv < GetExcelLocalStruct.GetPlayProperty((int)GameManager.PLAY_OPENTYPE.INLAND).GuideLv)
        {
            SortedList.activityStruct.Remove(GetExcelLocalStruct.GetAcitivityStruct(3));
        }

        // A firstActivity request is applied last, so it overrides every earlier swap; values
        // other than the four listed change nothing.
        if (firstActivity == "sky")
        {
            PBActivityStruct temp = new PBActivityStruct();
            for (int i = 0; i < SortedList.activityStruct.Count; i++)
            {
                if (SortedList.activityStruct[i].id == 2)
                {
                    temp = SortedList.activityStruct[i];
                    SortedList.activityStruct[i] = SortedList.activityStruct[0];
                    SortedList.activityStruct[0] = temp;
                    break;
                }
            }
        }
        else if (firstActivity == "gradeBoss")
        {
            PBActivityStruct temp = new PBActivityStruct();
            for (int i = 0; i < SortedList.activityStruct.Count; i++)
            {
                if (SortedList.activityStruct[i].id == 1)
                {
                    temp = SortedList.activityStruct[i];
                    SortedList.activityStruct[i] = SortedList.activityStruct[0];
                    SortedList.activityStruct[0] = temp;
                    break;
                }
            }
        }
        else if (firstActivity == "inLand")
        {
            PBActivityStruct temp = new PBActivityStruct();
            for (int i = 0; i < SortedList.activityStruct.Count; i++)
            {
                if (SortedList.activityStruct[i].id == 3)
                {
                    temp = SortedList.activityStruct[i];
                    SortedList.activityStruct[i] = SortedList.activityStruct[0];
                    SortedList.activityStruct[0] = temp;
                    break;
                }
            }
        }
        else if (firstActivity == "drink")
        {
            PBActivityStruct temp = new PBActivityStruct();
            for (int i = 0; i < SortedList.activityStruct.Count; i++)
            {
                if (SortedList.activityStruct[i].id == 5)
                {
                    temp = SortedList.activityStruct[i];
                    SortedList.activityStruct[i] = SortedList.activityStruct[0];
                    SortedList.activityStruct[0] = temp;
                    break;
                }
            }
        }

        return SortedList;
    }
    /// <summary>
    /// A single pass of adjacent swaps on the given list, not a full sort: a pair is swapped when
    /// the first Num is greater than or equal to the second, so the largest Num ends last. Nums
    /// [3,1,2] become [1,2,3], but [2,3,1] becomes [2,1,3]. A list of zero or one entry is returned
    /// as is.
    /// </summary>
    private PBActivityLists sortActivityBigSmall(PBActivityLists list)
    {

        PBActivityStruct temp = new PBActivityStruct();
        for (int i = 0; i < list.activityStruct.Count - 1; i++)
        {
            if (GetExcelLocalStruct.GetActivityItem(list.activityStruct[i].id).Num >= GetExcelLocalStruct.GetActivityItem(list.activityStruct[i + 1].id).Num)
            {
                temp = list.activityStruct[i];
                list.activityStruct[i] = list.activityStruct[i + 1];
                list.activityStruct[i + 1] = temp;

            }

        }


        return list;
    }

    /// <summary>
    /// Rebuilds the button row like CreateActivityItem, but shows every entry, including id 6, with
    /// no gap handling.
    /// </summary>
    public void CreateActivityItemAfterUpLv(PBActivityLists list)
    {
        GetExcelLocalStruct.activityItems.Clear();
        // Destroy is deferred to the end of the frame, so childCount and the child indices stay
        // stable while this loop runs.
        for (int i = 0; i < scrollview.transform.childCount; i++)
        {
            if (scrollview.transform.GetChild(i).name != "Bound")
            {
                GameObject.Destroy(scrollview.transform.GetChild(i).gameObject);
            }

        }
        for (int i = 0; i < list.activityStruct.Count; i++)
        {
            GameObject activityItem = LoadPrefab("Prefabs/ActivitySystem/Activity", scrollview.transform);
            // Buttons are spaced 128 units apart from x = -320, e.g. index 0 at -320 and index 3
            // at 64.
            activityItem.transform.localPosition = new Vector3(-320 + 128 * (i), -145, 0);

            activityItem.name = "ActivityItem" + list.activityStruct[i].id.ToString();

            activityItem.GetComponent<UISprite>().spriteName =
                GetExcelLocalStruct.GetActivityItem(list.activityStruct[i].id).Icon.ToString();
            activityItem.transform.FindChild("Name").GetComponent<UILabel>().text = GetExcelLocalStruct.GetActivityItem(list.activityStruct[i].id).Name;
            GetExcelLocalStruct.activityItems.Add(activityItem);
            // A running activity gets the "Exist" marker at its top right corner.
            if (list.activityStruct[i].isHasActivity == 1)
            {


                GameObject existEffect = LoadPrefab("Prefabs/ActivitySystem/Exist", activityItem.transform);
                existEffect.transform.localPosition = new Vector3(35, 33, 0);

            }

            UIEventListener.Get(activityItem).onClick = ClickButtonEffect;
            // Registers the click handler and draws the button unselected; the caller highlights
            // the chosen one afterwards.
            ClickTheActivityButton(list.activityStruct[i].id, false);
        }
    }


    /// <summary>
    /// Rebuilds the button row from the given order, hiding the upgrade-gift button (id 6) once the
    /// player's upgrade records reach the count of local upgrade entries.
    /// </summary>
    public void CreateActivityItem(PBActivityLists list)
    {
        GetExcelLocalStruct.activityItems.Clear();
        for (int i = 0; i < scrollview.transform.childCount; i++)
        {
            if (scrollview.transform.GetChild(i).name != "Bound")
            {
                GameObject.Destroy(scrollview.transform.GetChild(i).gameObject);
            }

        }
        // Cleared when id 6 is hidden, so the id 7 button can move left into its slot.
        bool flag = true;
        for (int i = 0; i < list.activityStruct.Count; i++)
        {
            if (list.activityStruct[i].id == 6)
            {
                // Id 6 stays only while uplvrecord holds fewer entries than LocalUpLv.UpLvList;
                // otherwise no button is made for it.
                if (myGameManager.UserInfo.uplvrecord.Count < myGameManager.LocalUpLv.UpLvList.Count)
                {
                    GameObject activityItem = LoadPrefab("Prefabs/ActivitySystem/Activity", scrollview.transform);
                    activityItem.transform.localPosition = new Vector3(-320 + 128 * (i), -145, 0);

                    activityItem.name = "ActivityItem" + list.activityStruct[i].id.ToString();

                    activityItem.GetComponent<UISprite>().spriteName =
                        GetExcelLocalStruct.GetActivityItem(list.activityStruct[i].id).Icon.ToString();
                    activityItem.transform.FindChild("Name").GetComponent<UILabel>().text = GetExcelLocalStruct.GetActivityItem(list.activityStruct[i].id).Name;


                    GetExcelLocalStruct.activityItems.Add(activityItem);
                    if (list.activityStruct[i].isHasActivity == 1)
                    {
                        GameObject existEffect = LoadPrefab("Prefabs/ActivitySystem/Exist", activityItem.transform);
                        existEffect.transform.localPosition = new Vector3(35, 33, 0);
                    }
                    UIEventListener.Get(activityItem).onClick = ClickButtonEffect;
                    ClickTheActivityButton(list.activityStruct[i].id, false);
                }
                else
                {
                    flag = false;
                }
            }
            else
            {
                GameObject activityItem = LoadPrefab("Prefabs/ActivitySystem/Activity", scrollview.transform);
                if (list.activityStruct[i].id == 7)
                {
                    if (flag)
                    {
                        activityItem.transform.localPosition = new Vector3(-320 + 128 * (i), -145, 0);
                    }
                    else
                    {
                        // Only id 7 closes the gap, and only when id 6 came earlier in the list;
                        // e.g. ids [4,6,7] with 6 hidden put id 7 at -320 + 128 * 1 = -192, while
                        // other later ids keep their original slot.
                        activityItem.transform.localPosition = new Vector3(-320 + 128 * (i - 1), -145, 0);
                    }
                }
                else
                {
                    activityItem.transform.localPosition = new Vector3(-320 + 128 * (i), -145, 0);
                }


                activityItem.name = "ActivityItem" + list.activityStruct[i].id.ToString();

                activityItem.GetComponent<UISprite>().spriteName = GetExcelLocalStruct.GetActivityItem(list.activityStruct[i].id).Icon.ToString();
                activityItem.transform.FindChild("Name").GetComponent<UILabel>().text = GetExcelLocalStruct.GetActivityItem(list.activityStruct[i].id).Name;


                GetExcelLocalStruct.activityItems.Add(activityItem);
                if (list.activityStruct[i].isHasActivity == 1)
                {
                    GameObject existEffect = LoadPrefab("Prefabs/ActivitySystem/Exist", activityItem.transform);
                    existEffect.transform.localPosition = new Vector3(35, 33, 0);
                }
                UIEventListener.Get(activityItem).onClick = ClickButtonEffect;
                ClickTheActivityButton(list.activityStruct[i].id, false);
            }
        }
    }
    /// <summary>
    /// Resets every registered button to its plain base and then, for isClick, gives the chosen
    /// button the pressed base and the single "Effect1" effect; with isClick false it only redraws
    /// that button unselected.
    /// </summary>
    public void ClickTheActivityButton(int id, bool isClick)
    {
        foreach (GameObject item in GetExcelLocalStruct.activityItems)
        {
            item.transform.FindChild("ClickBase").GetComponent<UISprite>().enabled = false;
            item.transform.FindChild("Base").GetComponent<UISprite>().enabled = true;
        }
        // Found by name among active objects, so the button for this id must exist; ids filtered
        // out by SortActivity or CreateActivityItem have none.
        GameObject Item = GameObject.Find("ActivityItem" + id.ToString());
        if (isClick)
        {
            // Only one "Effect1" is meant to exist; the old one is removed before the new one is
            // added to the chosen button.
            if (GameObject.Find("Effect1") != null)
            {
                GameObject.Destroy(GameObject.Find("Effect1"));
            }
            GameObject EffectButton = LoadPrefab("Prefabs/ActivitySystem/ActivityEffect", Item.transform);
            EffectButton.transform.localPosition = new Vector3(0, -10, 0);
            EffectButton.name = "Effect1";
            Item.transform.FindChild("ClickBase").GetComponent<UISprite>().enabled = true;
            Item.transform.FindChild("Base").GetComponent<UISprite>().enabled = false;
        }
        else
        {
            Item.transform.FindChild("ClickBase").GetComponent<UISprite>().enabled = false;
            Item.transform.FindChild("Base").GetComponent<UISprite>().enabled = true;
        }
    }


}
