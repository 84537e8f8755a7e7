/*
 * Drives the main hub screen under HeroPanel(Clone). Awake caches widgets by absolute path, and
 * one shared click handler, ClickButtonEffect, is attached to its buttons, while the top bar, red
 * points, parallax background and ambient effects follow GameManager data. A click either opens
 * another page at once or sends a network request. When a page opens, this GameObject is hidden
 * and usually handed to the new page as its return target; when a request is sent,
 * onMessageSuccessCallback opens the page once the reply arrives. At start, an achievement-list
 * request chains into an activity-list request whose reply can pop the activity and sign-in pages,
 * and isCanClick stays false until that chain, a failure or a no-request path enables input.
 * Static function-guide and new-lead tutorial state decides scroll position, highlighted buttons
 * and step counters, and OnEnable restarts the repeating invokes that OnDisable cancels, so the
 * page can be hidden and shown many times.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameData;
using GameTool;
using Common.Audio;
using Common.CachePool;
using PathologicalGames;
using lolprotocol;
using System;

/// <summary>
/// Overrides GameBehaviour's two network reply hooks; every request sent from this page is answered
/// through onMessageSuccessCallback or onMessageFailCallback, which is where pages open after a
/// round trip.
/// </summary>
public class HeroPageControl : GameBehaviour
{
   #region

    /// <summary>
    /// Holds the Transform returned by PlayBackgroundMusic in Start. It is static, so it is shared
    /// by every instance, and OnDestroy hands it back to the pool named by AudioManager.PoolName
    /// when it is set.
    /// </summary>
    public static Transform backgroundAudio = null;

    GameObject group;
    GameObject redPoint_mail;
    GameObject taskBtn;
    GameObject taskNumObject;
    GameObject doinBtn;
    bool isFristDragRuneLand;
    /// <summary>
    /// Each path below goes to GameObject.Find, which walks the hierarchy like a path name. The
    /// last segment is the object's name, and ClickButtonEffect and OnClickBuildBtn switch on that
    /// name, so renaming an object in the prefab needs the matching case label changed as well.
    /// </summary>
    string user_head_btn_path = "HeroPanel(Clone)/TopPanel/PlayerMessage/Head";//user_head_btn
    string headbase_btn_path = "HeroPanel(Clone)/TopPanel/PlayerMessage/Head/HeadBase";
    string user_lv_num_path = "HeroPanel(Clone)/TopPanel/PlayerMessage/LV";
    string user_name_path = "HeroPanel(Clone)/TopPanel/PlayerMessage/NameLabel";
    string coins_path = "HeroPanel(Clone)/TopPanel/Coins/NumLabel";
    string gems_path = "HeroPanel(Clone)/TopPanel/Gems/NumLabel";
    string life_path = "HeroPanel(Clone)/TopPanel/Lifes/NumLabel";
    string vip_path = "HeroPanel(Clone)/TopPanel/PlayerMessage/Vip";
    string power_path = "HeroPanel(Clone)/TopPanel/Power";
    string scrollView_path = "HeroPanel(Clone)/CenterPanel/CenterScrollView";
    string mail_btn_path = "HeroPanel(Clone)/CenterPanel/CenterScrollView/MailBtn";
    /// <summary>
    /// The public path fields can be read by other scripts, so they must stay in step with the
    /// prefab hierarchy just like the private ones.
    /// </summary>
    public string prop_btn_path = "HeroPanel(Clone)/BottomPanel/Group/PropBtn";
    public string buzhen_btn_path = "HeroPanel(Clone)/BottomPanel/Group/BuzhenBtn";
    public string equip_btn_path = "HeroPanel(Clone)/BottomPanel/Group/EquipBtn";
    string sign_btn_path = "HeroPanel(Clone)/BottomPanel/Group/SignBtn";
    string skill_btn_path = "HeroPanel(Clone)/BottomPanel/Group/SkillBtn";
    string task_btn_path = "HeroPanel(Clone)/BottomPanel/Group/TaskBtn";
    string expense_btn_path = "HeroPanel(Clone)/BottomPanel/ExpenseBtn";
    string chat_btn_path = "HeroPanel(Clone)/BottomPanel/ChatBtn";
    string collect_btn_path = "HeroPanel(Clone)/BottomPanel/CollectBtn";
    public string activity_btn_path = "HeroPanel(Clone)/CenterPanel/ActivityBtn";
    string rank_btn_path = "HeroPanel(Clone)/BottomPanel/Rank";
    string doinj_btn_path = "HeroPanel(Clone)/BottomPanel/DoinjBtn";
    string sell_btn_path = "HeroPanel(Clone)/BottomPanel/SellBtn";
    string group_path = "HeroPanel(Clone)/BottomPanel/Group";
    string addcoins_btn_path = "HeroPanel(Clone)/TopPanel/Coins/AddCoins";
    string addgems_btn_path = "HeroPanel(Clone)/TopPanel/Gems/AddGems";
    string addLifes_btn_path = "HeroPanel(Clone)/TopPanel/Lifes/AddLifes";
    string addLifes_btn_messPath = "HeroPanel(Clone)/TopPanel/Lifes/Life";
    public string maincity_btn_path = "HeroPanel(Clone)/CenterPanel/CenterScrollView/MainCity";
    string wish_btn_path = "HeroPanel(Clone)/CenterPanel/CenterScrollView/Wish";
    public string hero_btn_path = "HeroPanel(Clone)/CenterPanel/CenterScrollView/Hero";
    public string fate_btn_path = "HeroPanel(Clone)/CenterPanel/CenterScrollView/Fate";
    /// <summary>
    /// The trailing space is part of the object's name. The click handlers match the case label
    /// "ExercisRoom " with the same space, so trimming either side breaks the dispatch.
    /// </summary>
    string chip_btn_path = "HeroPanel(Clone)/CenterPanel/CenterScrollView/ExercisRoom ";
    string warn_btn_path = "HeroPanel(Clone)/CenterPanel/CenterScrollView/Warn";
    /// <summary>
    /// This path ends at the object named Chip, whose click goes through OnClickBuildBtn to the
    /// CheckPointPanel page.
    /// </summary>
    public string playbtn_btn_path = "HeroPanel(Clone)/CenterPanel/CenterScrollView/Chip";
    string athletics_btn_path = "HeroPanel(Clone)/CenterPanel/CenterScrollView/Athletics";
    string shop_btn_path = "HeroPanel(Clone)/CenterPanel/CenterScrollView/Shop";
    string memorial_btn_path = "HeroPanel(Clone)/CenterPanel/CenterScrollView/Memorial";
    string scrollBar_path = "HeroPanel(Clone)/TopPanel/Scroll Bar";
    /// <summary>
    /// BGObj, found from this path, is shifted horizontally in Update against the scroll bar value.
    /// </summary>
    string BG_path = "HeroPanel(Clone)/BGPanel/BG";
    

    UISprite headSprite;
    /// <summary>
    /// The two frame sprites around the head icon; SetUserLVAndExp picks their sprite names by VIP
    /// tier and hides the second one at VIP 0.
    /// </summary>
    UISprite headBaseSprite1;
    UISprite headBaseSprite2;
    UILabel lvLabel;
    UILabel vipLabel;
    UILabel nameLabel;
    UILabel coinsLabel;
    UILabel gemsLabel;
    UILabel lifeLabel;
    UILabel powerLabel;
    GameObject middleBg;
    /// <summary>
    /// Horizontal bar of the center scroll view. Its value, from 0 to 1, drives the parallax in
    /// Update and is animated in steps of 0.1 by the setScrollBarIs methods.
    /// </summary>
    UIScrollBar scrollBar;
    /// <summary>
    /// Red-point markers. Awake hides most of them, and OnEnable plus the one-second pollers turn
    /// them on or off from game state.
    /// </summary>
    GameObject redPoint_altar;
    GameObject redPoint_vip;
    GameObject redPoint_prop;
    GameObject redPoint_wish;
    Transform BGObj;

    public GameObject ChatBtn;
    /// <summary>
    /// Controller played on a building's Background child for 0.32 s in OnClickBuildBtn before the
    /// page switch; groupAnimation1 and groupAnimation2 are the two CollectBtn animations on the
    /// bottom group.
    /// </summary>
    public RuntimeAnimatorController bazhangAnimation;
    public RuntimeAnimatorController groupAnimation1;
    public RuntimeAnimatorController groupAnimation2;


    GameObject ActivityBtn;
    /// <summary>
    /// Anchor inside the middle background. Update copies its world position to ActivityBtn each
    /// frame, so the button moves with that parallax layer.
    /// </summary>
    Transform Point;

    public PBLv LocalLvInfo;
    /// <summary>
    /// Set by the TaskBtn and DoinjBtn clicks before their requests. The ACHIEVE_LISTINFO and
    /// DOINJ_LIST replies read them to choose between opening a page and continuing the startup
    /// request chain; the shown code never sets either back to false.
    /// </summary>
    bool isAchievePage;
    bool isDoinjPage;
    /// <summary>
    /// Whether the bottom button group counts as expanded. Each CollectBtn click flips it and picks
    /// groupAnimation1 when it becomes true and groupAnimation2 when it becomes false.
    /// </summary>
    bool isActive = true;
    /// <summary>
    /// Gate for ClickButtonEffect. It starts false, so clicks are ignored until GetAchieveMaskNum
    /// skips its request, a network reply or failure arrives, ShowActivityPage finishes or
    /// SetNewlbeLeadNews runs.
    /// </summary>
    bool isCanClick;
    bool isClickRank;

    /// <summary>
    /// Read by the USER_INFO reply and compared with "activity", "wish", "alter" and "RuneLand" to
    /// choose the page to open; the shown handlers only ever set it back to empty.
    /// </summary>
    string ActivityOrAltar = string.Empty;

    GameManager myGameManager;
    GameObject effect14;
    GameObject effect15;
    GameObject newChatMesEffect;
    GameObject scrollView;
    float currentScollValue;
    /// <summary>
    /// Ids of activities whose time window contains the server time and that have a picture id. It
    /// is rebuilt on each DOINJ_LIST reply and handed to the showActivity page.
    /// </summary>
    List<int> doinjItemids = new List<int>();
    /// <summary>
    /// Set when DOINJ_LIST adds an id to doinjItemids; cleared once the showActivity page has been
    /// opened.
    /// </summary>
    bool isShowActivity;
    #endregion
    /// <summary>
    /// The same scroll view object as scrollView, found a second time. Update pins its clip offset
    /// and position to zero while the new-lead tutorial runs.
    /// </summary>
    GameObject centerview;
    #region MonoBehaviour Messages

    /// <summary>
    /// Caches every widget this page reads later, so each path must exist when the prefab is
    /// instantiated. GameObject.Find returns null for a missing path, and the chained GetComponent
    /// or SetActive then throws. Awake runs before OnEnable, which already uses these references on
    /// the first activation.
    /// </summary>
    void Awake()
    {
        InitGameManager(GameManager.Instance);
        // Registers this page as the current main object before any other page is opened from it.
        GetExcelLocalStruct.currrentMainObject = gameObject;
        group = GameObject.Find(group_path);
        scrollView = GameObject.Find(scrollView_path);
        headSprite = GameObject.Find(user_head_btn_path).GetComponent<UISprite>();
        lvLabel = GameObject.Find(user_lv_num_path).GetComponent<UILabel>();
        vipLabel = GameObject.Find(vip_path).GetComponent<UILabel>();
        nameLabel = GameObject.Find(user_name_path).GetComponent<UILabel>();
        coinsLabel = GameObject.Find(coins_path).GetComponent<UILabel>();
        gemsLabel = GameObject.Find(gems_path).GetComponent<UILabel>();
        lifeLabel = GameObject.Find(life_path).GetComponent<UILabel>();
        scrollBar = GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>();
        headBaseSprite1 = GameObject.Find(headbase_btn_path).GetComponent<UISprite>();
        powerLabel = GameObject.Find(power_path).GetComponent<UILabel>();
        // The second frame sprite lives at the first one's path with "2" appended.
        headBaseSprite2 = GameObject.Find(headbase_btn_path + "2").GetComponent<UISprite>();
        redPoint_altar = GameObject.Find(fate_btn_path + "/Background/Background/redPoint");
        redPoint_vip = GameObject.Find(vip_path + "/redPoint");
        redPoint_prop = GameObject.Find(prop_btn_path + "/redPoint");
        redPoint_wish = GameObject.Find(wish_btn_path + "/redPoint");
        BGObj = GameObject.Find(BG_path).transform;
        ActivityBtn = GameObject.Find(activity_btn_path);
        Point = GameObject.Find("BGPanel/MiddleBG/Point").transform;

        // Red points start hidden; OnEnable, which runs right after Awake, recomputes the VIP and
        // prop points, and the altar point is set by its poller.
        redPoint_vip.SetActive(false);
        redPoint_prop.SetActive(false);
        redPoint_altar.SetActive(false);
        ChatBtn = GameObject.Find(chat_btn_path);
        middleBg = GameObject.Find("MiddleBG");

        redPoint_mail = GameObject.Find(mail_btn_path + "/Background/Background/Base/RedPoint");
        redPoint_mail.SetActive(false);
        centerview = GameObject.Find("HeroPanel(Clone)/CenterPanel/CenterScrollView");
        taskBtn = GameObject.Find(task_btn_path);
        // Looks for an existing counter child under the task button. SetAchieveNum creates a
        // red-point object under taskBtn when this stays null and one is needed.
        taskNumObject = HeroCommonFunctions.GetChildOfParent(taskBtn, "Num(Clone)");
        doinBtn = GameObject.Find(doinj_btn_path);
        // The Doinj button gets its click listener only here; AddAllButton does not include
        // doinj_btn_path.
        UIEventListener.Get(doinBtn).onClick = ClickButtonEffect;
        // Building effects are attached once for the page's lifetime. They are children of the
        // buttons, so they survive the page being hidden and shown again.
        AddEffect();
    }

    // Use this for initialization
    void Start()
    {
        XTool.XDebug.Log("current page name:" + gameObject.name);
        // Starts at once and repeats every 0.1 s, lowering the scroll bar by 0.1 per call until it
        // reaches 0, where setScrollBarIsZero cancels itself. Each scroll animator cancels the
        // other two when it runs, so a guide scroll started in OnEnable and this one cannot both
        // keep moving the bar.
        InvokeRepeating("setScrollBarIsZero", 0f, 0.1f);
        AddAllButton();
        // Either requests the achievement list, starting the reply chain that ends in
        // ShowActivityPage, or enables clicks at once.
        GetAchieveMaskNum();
        // OnEnable already called this. StartLogin is cleared on the first call, so this second
        // call sends nothing unless StartLogin was set back to 1 in between.
        LoadNewMailByLogin();
        myGameManager.AudioManager.GetSoundAndWordConfig();
        // The returned Transform is kept in the static field so OnDestroy can return it to the
        // audio pool.
        backgroundAudio = myGameManager.AudioManager.PlayBackgroundMusic(AudioName.zhujiemian);
        GameManager.Instance.NetworkHandle.initHeatBeat();
        CheckMaskAccoutTime();
        initStoreKit();

    }
    void initStoreKit()
    {
    }
    /// <summary>
    /// Shows a blocking warning when UserInfo.seallefttime, a count of seconds, is non-zero.
    /// Confirming plays a click sound and reloads the game, so the hub cannot be used while that
    /// time remains.
    /// </summary>
    void CheckMaskAccoutTime()
    {
        int lefttime = GameManager.Instance.UserInfo.seallefttime;
        if (lefttime != 0)
        {
            Action okCallBack = () =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                GameManager.Instance.reloadGame();
            };

            // Splits the seconds by successive division and remainder. For 90061 s: 90061 / 24 /
            // 3600 gives 1 day, leaving 3661; that gives 1 hour, leaving 61; then 1 minute and 1
            // second.
            int day = lefttime / 24 / 3600;
            lefttime = lefttime % (24 * 3600);
            int hour = lefttime / 3600;
            lefttime = lefttime % 3600;
            int min = lefttime / 60;
            lefttime = lefttime % 60;
            int sec = lefttime;
            string word = string.Format("还剩{0}天{1}小时{2}分{3}秒解封", day, hour, min, sec);
            Tool.CreateWarnView("行为异常", "确定", word, okCallBack);
        }
    }
    /// <summary>
    /// Runs after the DOINJ_LIST reply when the Doinj page was not requested. With no function
    /// guide page and guide module 0, and while the new-lead first-finish flag is false, it opens
    /// the showActivity page at most once (isFirstShowActivity is cleared after it) and then checks
    /// the sign-in page. When a guide is running, it instead marks both pop-ups as handled so they
    /// do not cover the guide. It always ends by enabling clicks.
    /// </summary>
    void ShowActivityPage()
    {
        if ((int)FunctionGuideControl.myFunctionGuidePage == 0 && GameManager.Instance.PlayerGuideSetupData.module == 0)
        {
            if (!GetExcelLocalStruct.isNewLeadFirstFinish)
            {
                if (isShowActivity && doinjItemids.Count > 0 && GetExcelLocalStruct.isFirstShowActivity)
                {
                    if (myGameManager.NewlbeLeadStruct.isNewlbeLead == 0)
                    {
                        var myPage = GetExcelLocalStruct.LoadPage("Prefabs/Doinj/showActivity", "showActivity");
                        myPage.GetComponent<showActivityPageControl>().doinjitemid = doinjItemids;
                        myPage = null;
                        isShowActivity = false;
                        GetExcelLocalStruct.isFirstShowActivity = false;
                    }
                }
                // Sign-in is checked even when the activity page was not shown in this pass.
                ShowSignInPage();
            }
        }
        else
        {
            // isdisplay = 1 makes ShowSignInPage's condition fail later, so the sign-in page stays
            // closed after a guide.
            GetExcelLocalStruct.isFirstShowActivity = false;
            myGameManager.SignInStruct.isdisplay = 1;
        }

        isCanClick = true;
    }

    /// <summary>
    /// Sums currentBattleValue over the battle team. For each battle hero it scans HeroListInfo for
    /// the same id and stops at the first match; a battle hero missing from the list adds 0. With
    /// battle ids 3 and 7, and list entries worth 100 for id 3 and 250 for id 7, the label shows
    /// 350.
    /// </summary>
    private void ControlPowerLabel()
    {
        var battleHero = myGameManager.BattleHeroInfo;
        var heroInfoList = myGameManager.HeroInfoList;
        int power = 0;
        for (int i = 0; i < battleHero.BattleHeroList.Count; i++)
        {
            for (int j = 0; j < heroInfoList.HeroListInfo.Count; j++)
            {
                if (heroInfoList.HeroListInfo[j].id == battleHero.BattleHeroList[i].ID)
                {
                    power += heroInfoList.HeroListInfo[j].currentBattleValue;
                    break;
                }
            }
        }
        powerLabel.text = power.ToString();
    }

    /// <summary>
    /// Opens the sign-in page only when the new-lead tutorial is off, sign-in has not been
    /// displayed (isdisplay 0) or done (isSignIn 0), and FunctionGuideControl.guideType is 0. The
    /// hub then hides itself, and the sign-in page is given no achieve page to return to.
    /// </summary>
    private void ShowSignInPage()
    {
        if (myGameManager.NewlbeLeadStruct.isNewlbeLead == 0 && myGameManager.SignInStruct.isdisplay == 0 && myGameManager.SignInStruct.isSignIn == 0 && FunctionGuideControl.guideType == 0)
        {
            var page = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/SignIn/signinPagePanel", "signinPagePanel");
            page.GetComponent<signInControl>().lastAchievePage = null;
            gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Removes the whole GameObject that carries the given SpeakUIControl.
    /// </summary>
    private void OnSpeakFinish(SpeakUIControl uiControl)
    {
        Destroy(uiControl.gameObject);
    }
    /// <summary>
    /// Called from Awake and again on every OnEnable, so myGameManager is read afresh from
    /// GameManager.Instance each time the page is shown.
    /// </summary>
    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }
    /// <summary>
    /// Teardown when the page object is destroyed; the steps run in this order so that nothing
    /// repeats after references are cleared.
    /// </summary>
    void OnDestroy()
    {
        // The background music Transform goes back to the audio pool rather than being destroyed.
        if (backgroundAudio != null)
        {
            PoolManager.Pools[AudioManager.PoolName].Despawn(backgroundAudio);
        }

        XTool.XDebug.Log("Clear unused asset");
        // Stops every Invoke and InvokeRepeating on this component, including the red-point
        // pollers and fish effects, before ClearAll nulls the fields they use.
        CancelInvoke();
        ClearAll();
        // Runs after ClearAll, so the fields cleared there no longer keep their objects reachable
        // while unused assets are unloaded.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Drops the cached references held by this component. Once it has run, any method reading
    /// these fields would throw, so it belongs only in teardown.
    /// </summary>
    void ClearAll()
    {
        myGameManager = null;
        redPoint_mail = group = taskBtn = taskNumObject = doinBtn = null;
        headSprite = headBaseSprite1 = headBaseSprite2 = null;
        lvLabel = vipLabel = nameLabel = null;
        coinsLabel = gemsLabel = lifeLabel = null;
        middleBg = null;
        scrollBar = null;
        redPoint_altar = redPoint_vip = redPoint_prop = redPoint_wish = null;
        BGObj = null;
        ChatBtn = null;
        bazhangAnimation = null;
        groupAnimation1 = groupAnimation2 = null;
        ActivityBtn = null;
        Point = null;
        LocalLvInfo = null;
        effect14 = null;
        effect15 = null;
        newChatMesEffect = null;
        centerview = null;
    }

    /// <summary>
    /// Runs on every show of the page, including the first one after Awake. Because OnDisable
    /// cancels all invokes whenever another page hides this one, the guide overlays, labels, red
    /// points, the one-second pollers and the fish effects are all restarted here.
    /// </summary>
    void OnEnable()
    {
        InitGameManager(GameManager.Instance);
        // Fish schedules are cancelled and leftover fish destroyed first, so the InvokeRepeating
        // calls at the end cannot stack a second schedule on top of one still pending.
        CancelInvoke("AddFishEffect");
        CancelInvoke("AddFishEffect1");
        if (effect14 != null)
        {
            Destroy(effect14);
        }
        if (effect15 != null)
        {
            Destroy(effect15);
        }
        // Guide restart first, then the main-city guide; either may start a scroll animation and
        // create a guide overlay whose click goes to ClickButtonEffect.
        ControlFunctionGuide2();
        ControlFunctionGuide();
        ControlNewChatMessage();
        ControlPowerLabel();
        updateUserInfoData();
        UpdateGetVipIsHasActivity();
        UpdateGetPropIsHasActivity();

        // Play property 7 gates the wish tree. Below its OpenLv the red point is hidden and no
        // polling starts; for example, with OpenLv 12 a level-11 player never gets the wish red
        // point.
        PBPlayOpenProperty enterWish = GetExcelLocalStruct.GetPlayProperty(7);
        if (myGameManager.UserInfo.lv >= enterWish.OpenLv)
        {
            CancelInvoke("UpdateGetWishTreeIsHasActivity");
            // Cancelling before InvokeRepeating keeps a single one-second poll across repeated
            // enables instead of adding another each time.
            InvokeRepeating("UpdateGetWishTreeIsHasActivity", 0, 1f);
        }
        else
        {
            redPoint_wish.SetActive(false);
        }
        LoadNewMailByLogin();
        CancelInvoke("UpdateGetAltarHaveRedPoint");
        InvokeRepeating("UpdateGetAltarHaveRedPoint", 0, 1f);

        // The first fish starts at 0.8 s and repeats every 2.5 s, the second at 1.6 s and every 4
        // s. Each fish lives 2 s, which is shorter than either period, so a schedule never finds
        // its previous fish still alive under normal timing.
        InvokeRepeating("AddFishEffect", 0.8f, 2.5f);
        InvokeRepeating("AddFishEffect1", 1.6f, 4f);
    }
    /// <summary>
    /// Keeps the chat notification effect in step with CommonFunctionControl.isNewChatMessage. It
    /// creates the effect once under the chat button when the flag is set and the button can be
    /// found, and removes it when the flag is cleared.
    /// </summary>
    public void ControlNewChatMessage()
    {
        if (CommonFunctionControl.isNewChatMessage && newChatMesEffect == null && GameObject.Find(chat_btn_path) != null)
        {
            newChatMesEffect = CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_xinxi_01", GameObject.Find(chat_btn_path).transform, 9000);
            newChatMesEffect.transform.localPosition = new Vector3(3, 3, 0);
        }
        else if (!CommonFunctionControl.isNewChatMessage && newChatMesEffect != null)
        {
            // DestroyImmediate makes the field compare equal to null straight away, so a later
            // call can create a fresh effect.
            DestroyImmediate(newChatMesEffect);
        }
    }

    /// <summary>
    /// Called repeatedly, every 0.02 s from the guide code, to move the bar toward 1 by 0.1 per
    /// call, after first cancelling the other two animators. From 0.75, three calls reach 0.95 and
    /// then at least 1; the following call sets exactly 1, forces the update and cancels itself.
    /// </summary>
    void setScrollBarIsOne()
    {
        if (IsInvoking("setScrollBarIsZero")  || IsInvoking("setScrollBarIsHalf") )
        {
            CancelInvoke("setScrollBarIsZero");
            CancelInvoke("setScrollBarIsHalf");
        }
        if (scrollBar.value < 1)
        {
            scrollBar.value += 0.1f;
            scrollBar.ForceUpdate();
        }
        else
        {
            scrollBar.value = 1;
            scrollBar.ForceUpdate();
            CancelInvoke("setScrollBarIsOne");
        }
    }

    /// <summary>
    /// Moves the bar toward 0.5 from either side and snaps once within 0.1 of it. From 0.85 the
    /// calls give 0.75, 0.65 and 0.55, and then the bar snaps to 0.5 and the schedule cancels
    /// itself. From 0.15 the calls give 0.25, 0.35 and 0.45, and then it snaps.
    /// </summary>
    void setScrollBarIsHalf()
    {
        if (IsInvoking("setScrollBarIsZero")  || IsInvoking("setScrollBarIsOne"))
        {
            CancelInvoke("setScrollBarIsZero");
            CancelInvoke("setScrollBarIsOne");
        }
        if (Mathf.Abs(scrollBar.value - 0.5f) <= 0.1f)
        {
            scrollBar.value = 0.5f;
            scrollBar.ForceUpdate();
            CancelInvoke("setScrollBarIsHalf");
        }
        else if (scrollBar.value > 0.5f)
        {
            scrollBar.value -= 0.1f;
            scrollBar.ForceUpdate();
        }
        else
        {
            scrollBar.value += 0.1f;
            scrollBar.ForceUpdate();
        }
    }

    /// <summary>
    /// Same stepping toward 0. On arrival it also resets the scroll view: the panel's clipOffset.x
    /// and the view's local x go to 0 while y is kept, so the NGUI content lines up with the bar
    /// again. Start runs it every 0.1 s, and the guide code every 0.02 s.
    /// </summary>
    void setScrollBarIsZero()
    {
        if (IsInvoking("setScrollBarIsHalf")  || IsInvoking("setScrollBarIsOne") )
        {
            CancelInvoke("setScrollBarIsHalf");
            CancelInvoke("setScrollBarIsOne");
        }
        if (scrollBar.value > 0)
        {
            scrollBar.value -= 0.1f;
            scrollBar.ForceUpdate();
        }
        else
        {
            scrollBar.value = 0;
            scrollBar.ForceUpdate();
            // clipOffset is a Vector2 copy, so the change to x only takes effect when it is
            // written back to the panel.
            var clipOffset = scrollView.GetComponent<UIPanel>().clipOffset;
            clipOffset.x = 0;
            scrollView.transform.localPosition = new Vector3(0, scrollView.transform.localPosition.y, 0);
            scrollView.GetComponent<UIPanel>().clipOffset = clipOffset;
            CancelInvoke("setScrollBarIsZero");
        }
    }

    /// <summary>
    /// Resumes a player-open module guide. A restart guide from AssertRestartGuide takes
    /// precedence; otherwise the normal guide from GetModelGuideSetup is used. Only the ACTIVITY
    /// module acts: it jumps the bar to 1, starts setScrollBarIsOne (whose first call cancels any
    /// other scroll animation and then stops itself at 1), and opens the guide panel while setup is
    /// below totalSetup. The other named modules do nothing, and unknown modules return.
    /// </summary>
    void ControlFunctionGuide2()
    {
        var pbPlayGuide = PlayerOpenModelGuideHelp.mInstance.AssertRestartGuide();
        if (pbPlayGuide != null)
        {
            switch (pbPlayGuide.module)
            {
                case (int)PlayerOpenModelGuideHelp.PlayerOpenModelState.ACTIVITY:
                    scrollBar.value = 1;
                    scrollBar.ForceUpdate();
                    InvokeRepeating("setScrollBarIsOne", 0, 0.02f);
                    // With setup equal to totalSetup the guide is over and no panel is shown;
                    // setup 2 of 3 still opens the restart panel.
                    if (pbPlayGuide.setup < pbPlayGuide.totalSetup)
                    {
                        PlayerOpenModelGuideHelp.mInstance.InitRestartPanel(pbPlayGuide);
                    }
                    break;
                case (int)PlayerOpenModelGuideHelp.PlayerOpenModelState.GUIDE_TASK:

                    break;
                case (int)PlayerOpenModelGuideHelp.PlayerOpenModelState.GUIDE_DONATE:

                    break;
                case (int)PlayerOpenModelGuideHelp.PlayerOpenModelState.GUIDE_SIGN_IN:

                    break;
                case (int)PlayerOpenModelGuideHelp.PlayerOpenModelState.GUIDE_SIGN_MINE:

                    break;
                default:
                    return;
            }

        }
        else
        {
            var playGuide = PlayerOpenModelGuideHelp.mInstance.GetModelGuideSetup();
            if (playGuide != null)
            {
                switch (playGuide.module)
                {
                    case (int)PlayerOpenModelGuideHelp.PlayerOpenModelState.ACTIVITY:
                        scrollBar.value = 1;
                        scrollBar.ForceUpdate();
                        InvokeRepeating("setScrollBarIsOne", 0, 0.02f);
                        if (playGuide.setup < playGuide.totalSetup)
                        {
                            PlayerOpenModelGuideHelp.mInstance.InitNormalPanel(playGuide);
                        }
                        break;
                    case (int)PlayerOpenModelGuideHelp.PlayerOpenModelState.GUIDE_TASK:

                        break;
                    case (int)PlayerOpenModelGuideHelp.PlayerOpenModelState.GUIDE_DONATE:

                        break;
                    case (int)PlayerOpenModelGuideHelp.PlayerOpenModelState.GUIDE_SIGN_IN:

                        break;
                    case (int)PlayerOpenModelGuideHelp.PlayerOpenModelState.GUIDE_SIGN_MINE:

                        break;
                    default:
                        return;
                }
            }
        }
    }
    #region  主城引导
    /// <summary>
    /// Refreshes the static guide state, then sets up the overlay for the current guide page. Each
    /// branch records the target in FunctionGuideControl.guideBtn, scrolls the view and routes the
    /// overlay's click to ClickButtonEffect. Steps are moved to fixed values within their band, so
    /// an interrupted guide resumes at a known step.
    /// </summary>
    void ControlFunctionGuide()
    {
        FunctionGuideControl.ControlFunctionGuideMessage();
        GameObject guideObject;
        switch (FunctionGuideControl.myFunctionGuidePage)
        {
            case FunctionGuideControl.FunctionGuidePage.Chip:

                break;
            case FunctionGuideControl.FunctionGuidePage.StarTree://2_1

                // Steps 5 to 9 become 6 before the branches below, so they all run the 7_1 part;
                // steps below 5 run the 2_1 part, and steps above 9 do nothing here.
                if (FunctionGuideControl.guideStep >= 5 && FunctionGuideControl.guideStep <= 9)
                {
                    FunctionGuideControl.guideStep = 6;
                }
                if (FunctionGuideControl.guideStep < 5)
                {
                    starTreeEvent_2_1();
                }
                else if (FunctionGuideControl.guideStep >= 5 && FunctionGuideControl.guideStep <= 9)//7_1
                {
                    starTreeEvent_7_1();
                }
                break;
            case FunctionGuideControl.FunctionGuidePage.InLand:

                FunctionGuideControl.guideBtn = GameObject.Find(athletics_btn_path);
                // One direct step toward 1, then the repeating half animation, whose first call
                // cancels any setScrollBarIsOne schedule and then settles the bar at 0.5.
                setScrollBarIsOne();
                InvokeRepeating("setScrollBarIsHalf", 0f, 0.02f);
                guideObject = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, 1, new Vector3(-149f, -70f, 0f), new Vector3(-51, 40, 0), new Vector3(119, -100, 0));
                UIEventListener.Get(guideObject).onClick = ClickButtonEffect;
                break;
            case FunctionGuideControl.FunctionGuidePage.RuneLand:
                // RuneLand steps fall into four bands. Up to 7: target Warn, bar to 1. From 8 to
                // 13: target PropBtn, bar to 0, and steps up to 10 become 10. From 14 to 19:
                // target the ExercisRoom button, bar to 1, and steps up to 16 become 16. Anything
                // higher becomes 22 and targets MainCity. Step 9 becomes 10, while step 12 stays
                // 12.
                if (FunctionGuideControl.guideStep <= 7)
                {
                    FunctionGuideControl.guideBtn = GameObject.Find(warn_btn_path);

                    InvokeRepeating("setScrollBarIsOne", 0f, 0.02f);
                    guideObject = FunctionGuideControl.CreatFunctionGuidePage(9, 4, 1, new Vector3(0, 200f, 0f), new Vector3(-10, 50, 0), new Vector3(299, -180, 0));
                    UIEventListener.Get(guideObject).onClick = ClickButtonEffect;
                }
                else if (FunctionGuideControl.guideStep <= 13 && FunctionGuideControl.guideStep > 7)
                {
                    if (FunctionGuideControl.guideStep <= 10)
                    {
                        FunctionGuideControl.guideStep = 10;
                    }

                    FunctionGuideControl.guideBtn = GameObject.Find(prop_btn_path);
                    InvokeRepeating("setScrollBarIsZero", 0, 0.02f);
                    guideObject = FunctionGuideControl.CreatFunctionGuidePage(9, 4, 10, new Vector3(-60, 140, 0), Vector3.zero, new Vector3(350, -250, 0));
                    UIEventListener.Get(guideObject).onClick = ClickButtonEffect;
                }
                else if (FunctionGuideControl.guideStep <= 19 && FunctionGuideControl.guideStep > 13)
                {
                    if (FunctionGuideControl.guideStep <= 16)
                    {
                        FunctionGuideControl.guideStep = 16;
                    }
                    FunctionGuideControl.guideBtn = GameObject.Find(chip_btn_path);
                    InvokeRepeating("setScrollBarIsOne", 0, 0.02f);
                    guideObject = FunctionGuideControl.CreatFunctionGuidePage(9, 4, 16, new Vector3(-18f, 205f, 0f), new Vector3(-10, 40, 0), new Vector3(-21, -105, 0));
                    UIEventListener.Get(guideObject).onClick = ClickButtonEffect;
                }
                else
                {
                    // Step 22 is the value the MainCity branch of OnClickBuildBtn checks before
                    // reporting step 23.
                    FunctionGuideControl.guideStep = 22;
                    FunctionGuideControl.guideBtn = GameObject.Find(maincity_btn_path);
                    InvokeRepeating("setScrollBarIsZero", 0, 0.02f);
                    guideObject = FunctionGuideControl.CreatFunctionGuidePage(9, 4, 22, new Vector3(17f, 225f, 0f), new Vector3(-10, 70, 0), new Vector3(149, -130, 0));
                    UIEventListener.Get(guideObject).onClick = ClickButtonEffect;
                }
                break;
            case FunctionGuideControl.FunctionGuidePage.WishTree:
                InvokeRepeating("setScrollBarIsZero", 0f, 0.02f);
                FunctionGuideControl.guideBtn = GameObject.Find(wish_btn_path);
                guideObject = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, 1, new Vector3(80, -137, 0), new Vector3(0, 0, 0), new Vector3(-421, 147, 0), true);
                UIEventListener.Get(guideObject).onClick = ClickButtonEffect;
                break;
            // With no guide page active, the guide state is reset and the six buttons the guides
            // point at get ClickButtonEffect. onClick is assigned rather than added, so this call
            // and AddAllButton together still leave a single listener per button.
            default:
                FunctionGuideControl.InitFunctionGuideMessage();
                AddButton(wish_btn_path); AddButton(warn_btn_path); AddButton(prop_btn_path);
                AddButton(chip_btn_path); AddButton(maincity_btn_path); AddButton(athletics_btn_path);
                break;
        }
    }
    #endregion
    /// <summary>
    /// The wish red point shows only when the wish tree table has entries, UserInfo.wishNum is
    /// below the first entry's Number, wishCD is 0, and wishPoint reaches the first '|'-separated
    /// field of that entry's Point. With Point "30|60", 30 points are enough; every other case
    /// hides the point.
    /// </summary>
    void UpdateGetWishTreeIsHasActivity()
    {
        if (myGameManager.LocalWishTree.PBWishTreeList.Count > 0 && myGameManager.UserInfo.wishNum < myGameManager.LocalWishTree.PBWishTreeList[0].Number)
        {
            if (myGameManager.UserInfo.wishCD == 0)
            {
                // int.Parse throws FormatException if the first field is not a whole number.
                if (myGameManager.UserInfo.wishPoint >= int.Parse(myGameManager.LocalWishTree.PBWishTreeList[0].Point.Split('|')[0]))
                {
                    redPoint_wish.SetActive(true);
                }
                else
                {
                    redPoint_wish.SetActive(false);
                }
            }
            else
            {
                redPoint_wish.SetActive(false);
            }
        }
        else
        {
            redPoint_wish.SetActive(false);
        }
    }
    /// <summary>
    /// Mirrors CommonFunctionControl.GetPropIsCanOperate on the prop button's red point; it is
    /// refreshed on each enable.
    /// </summary>
    void UpdateGetPropIsHasActivity()
    {
        if (CommonFunctionControl.GetPropIsCanOperate())
        {
            redPoint_prop.SetActive(true);
        }
        else
        {
            redPoint_prop.SetActive(false);
        }
    }
    /// <summary>
    /// Asks whether any VIP level from index 0 to the last index of LocalVip.VipList can be acted
    /// on. With an empty list the upper bound passed is -1.
    /// </summary>
    void UpdateGetVipIsHasActivity()
    {
        if (CommonFunctionControl.GetVipIsCanOperate(0, myGameManager.LocalVip.VipList.Count - 1))
        {
            redPoint_vip.SetActive(true);
        }
        else
        {
            redPoint_vip.SetActive(false);
        }
    }
    /// <summary>
    /// Polled once per second from OnEnable while the page is shown.
    /// </summary>
    void UpdateGetAltarHaveRedPoint()
    {
        if (CommonFunctionControl.GetAltarIsCanOperate())
        {
            redPoint_altar.SetActive(true);
        }
        else
        {
            redPoint_altar.SetActive(false);
        }
    }
    /// <summary>
    /// Spawns one short-lived fish effect under MiddleBG when none is alive; AddFishEffect1 does
    /// the same with a second effect and its own schedule.
    /// </summary>
    void AddFishEffect()
    {
        if (GameObject.Find("MiddleBG") != null && effect14 == null)
        {
            effect14 = CommonFunctionControl.LoadNGUIEffect("Common/ui_3/t_yu_01", GameObject.Find("MiddleBG").transform, 3006);
            // Random.Range with int arguments excludes the maximum, so x falls in -350..299 and y
            // in -100..-71 in MiddleBG's local space.
            effect14.transform.localPosition = new Vector3(UnityEngine.Random.Range(-350, 300), UnityEngine.Random.Range(-100, -70), 0);
            if (effect14 != null)
            {
                // Destruction is scheduled after 2 s. Once it happens, Unity's null comparison on
                // effect14 turns true, which lets a later tick spawn a new fish.
                Destroy(effect14, 2f);
            }

        }
        // Stops its own schedule if it runs while the page is inactive.
        if (!gameObject.activeSelf)
        {
            CancelInvoke("AddFishEffect");
        }
    }

    void AddFishEffect1()
    {
        if (GameObject.Find("MiddleBG") != null && effect15 == null)
        {
            effect15 = CommonFunctionControl.LoadNGUIEffect("Common/ui_3/t_yu_02", GameObject.Find("MiddleBG").transform, 3006);
            effect15.transform.localPosition = new Vector3(UnityEngine.Random.Range(-350, 300), UnityEngine.Random.Range(-100, -70), 0);
            if (effect15 != null)
            {
                Destroy(effect15, 2f);
            }
        }
        if (!gameObject.activeSelf)
        {
            CancelInvoke("AddFishEffect1");
        }
    }

    /// <summary>
    /// Cancels every pending invoke whenever the page is hidden, which is why OnEnable must restart
    /// the pollers and fish schedules.
    /// </summary>
    void OnDisable()
    {
        CancelInvoke();
    }

    #region 事件

    /// <summary>
    /// Prepares the hub for a new-lead tutorial step on pathBtn: it enables clicks, points the real
    /// button and its tutorial copy at ClickButtonEffect, and hides the lead overlay object. At
    /// tutorial id 49 the listener goes on the ActivityBtn child instead of the container passed
    /// in.
    /// </summary>
    public void SetNewlbeLeadNews(GameObject pathBtn,PBNoviceProperty novieite)
    {
        isCanClick = true;
        if (myGameManager.NewlbeLeadStruct.currentID == 49)
        {
            UIEventListener.Get(pathBtn.transform.FindChild("ActivityBtn").gameObject).onClick = ClickButtonEffect;
        }
        else
        {
            UIEventListener.Get(pathBtn).onClick = ClickButtonEffect;   
        }
        // CreatNewLeadPanel must run before the lines below, which use
        // PlayerOpenFucHelp.newCopyBtn and newLeadFather.
        HeroCommonFunctions.CreatNewLeadPanel(pathBtn, LayerMask.NameToLayer("Player"),novieite);
        if (myGameManager.NewlbeLeadStruct.currentID == 49)
        {
            UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn.transform.FindChild("ActivityBtn").gameObject).onClick = ClickButtonEffect;
            // At id 49 the collider on the BackBround object beside newLeadFather's parent is
            // turned off; the ActivityBtn click and the DRAG_ARENA_ENEMYLIST reply turn it back
            // on.
            PlayerOpenFucHelp.newLeadFather.transform.parent.FindChild("BackBround").GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = ClickButtonEffect;
            if (myGameManager.NewlbeLeadStruct.currentID == 32)
            {
                // At id 32 the copied button's inner panel is raised to depth 51 with an automatic
                // render queue.
                var hygDepth = PlayerOpenFucHelp.newCopyBtn.transform.FindChild("Background/Background/Panel").GetComponent<UIPanel>();
                hygDepth.depth = 51;
                hygDepth.renderQueue = UIPanel.RenderQueue.Automatic;
            }
        } 
        GetExcelLocalStruct.newleaedObject.SetActive(false);
        string effBg = string.Empty;
        // The copied Fate, Hero or MainCity button carries the building effect attached in
        // AddEffect as a child named after the effect plus "(Clone)". Its depth is raised to 9090
        // so it shows on the copy; other button names leave effBg empty and skip this step.
        switch (pathBtn.name)
        {
            case "Fate":
                 effBg = "t_jitan_01";
                break;
            case "Hero":
                effBg = "t_baozhang_01";
                PlayerOpenFucHelp.newCopyBtn.transform.FindChild("Background/Background/BoxPanel").GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.Automatic;
                break;
            case "MainCity":
                effBg = "t_yingxiongdating_01";
                break;
            default:break;
        }

        if (effBg != string.Empty)
        {
            var eff = PlayerOpenFucHelp.newCopyBtn.transform.FindChild("Background/" + effBg + "(Clone)");
            CommonFunctionControl.SetEffectDepth(eff, 9090);
        }
    }
    /// <summary>
    /// Starts the login request chain when the tutorial is off and no achievement list is cached.
    /// The ACHIEVE_LISTINFO reply then requests the activity list, whose DOINJ_LIST reply updates
    /// the task red point and calls ShowActivityPage. Otherwise clicks are enabled at once.
    /// </summary>
    void GetAchieveMaskNum()
    {
        if (myGameManager.NewlbeLeadStruct.isNewlbeLead == 0 && (myGameManager.AchieveList == null || myGameManager.AchieveList.achievelist.Count <= 0))
        {
            LoadNetWork();
            myGameManager.NetworkManager.SendAchieveOp(CS_CMD.CS_REQ_CMD_QUEST_ACHIEVEMENT_LIST_REQ, 0, CS_MSGID.CS_REQ_MSGID_QUEST);
        }
        else
        {
            isCanClick = true;
        }
      
    }

    /// <summary>
    /// Public refresh of the top bar. It clears the battle-end flag and bout id, re-enables
    /// colliders under HeroPanel(Clone) (the ChatBtn click disables them), and rewrites the head,
    /// name, coins, gems, life, mail, task point, level and VIP display from current data.
    /// </summary>
    public void updateUserInfoData()
    {
        myGameManager.isBattleEnd = 0;
        myGameManager.battleBoutId = 0;
        SetBoxColliderActive("HeroPanel(Clone)", true);
        SetUserHead();
        SetUserName();
        SetCoinsNum();
        SetGemsNum();
        SetLifeNum();
        SetMailNum();
        SetAchieveNum();
        SetUserLVAndExp();
   
    }
    /// <summary>
    /// Parallax: the middle background moves from x 0 to -400 as the bar goes from 0 to 1, and the
    /// back background from 100 to -100. At value 0.5, middleBg sits at -200 and BGObj at 0. Both
    /// keep their y.
    /// </summary>
    void Update()
    {
        middleBg.transform.localPosition = new Vector3(-scrollBar.value * 400, middleBg.transform.localPosition.y, 0);
   
        BGObj.transform.localPosition = new Vector3(100 - (scrollBar.value * 200), BGObj.transform.localPosition.y, 0);
        ActivityBtn.transform.position = Point.position;
        // During the new-lead tutorial the center view is held at its origin every frame, so
        // dragging cannot move the highlighted buildings.
        if (myGameManager.NewlbeLeadStruct != null && myGameManager.NewlbeLeadStruct.isNewlbeLead!=0)
        {
            centerview.GetComponent<UIPanel>().clipOffset = Vector2.zero;
            centerview.transform.localPosition = Vector3.zero;
        }

    }

    #endregion
    /// <summary>
    /// Attaches the permanent building effects, each under its button's Background child with a
    /// local offset. The button objects and their Background children must exist, because the
    /// chained FindChild calls are not checked.
    /// </summary>
    void AddEffect()
    {
        var effect1 = CommonFunctionControl.LoadNGUIEffect("Common/ui_3/t_baozhang_01", GameObject.Find(hero_btn_path).transform.FindChild("Background"), 4000);
        effect1.transform.localPosition = new Vector3(0, 55, 0);

        var effect2 = CommonFunctionControl.LoadNGUIEffect("Common/ui_3/t_jitan_01", GameObject.Find(fate_btn_path).transform.FindChild("Background"), 4000);
        effect2.transform.localPosition = new Vector3(8, 130, 0);

        var effect3 = CommonFunctionControl.LoadNGUIEffect("Common/ui_3/t_fuwenzhidi_01", GameObject.Find(warn_btn_path).transform.FindChild("Background"), 4000);
        effect3.transform.localPosition = new Vector3(3, 50, 0);

        var effect4 = CommonFunctionControl.LoadNGUIEffect("Common/ui_3/t_jingjichang_01", GameObject.Find(athletics_btn_path).transform.FindChild("Background"), 4000);
        effect4.transform.localPosition = new Vector3(-60, 115, 0);

        var effect5 = CommonFunctionControl.LoadNGUIEffect("Common/ui_3/t_shenmishangdian_01", GameObject.Find(shop_btn_path).transform.FindChild("Background"), 4000);
        effect5.transform.localPosition = new Vector3(-40, 60, 0);

        var effect6 = CommonFunctionControl.LoadNGUIEffect("Common/ui_3/t_shiguangjiuguan_01", GameObject.Find(chip_btn_path).transform.FindChild("Background"), 4000);
        effect6.transform.localPosition = new Vector3(-25, 75, 0);

        var effect7 = CommonFunctionControl.LoadNGUIEffect("Common/ui_3/t_shiguangjiuguan_02", GameObject.Find(chip_btn_path).transform.FindChild("Background"), 4000);
        effect7.transform.localPosition = new Vector3(45, 160, 0);

        // Ground1 and MiddleBG are looked up by object name alone, so they resolve wherever they
        // sit in the scene.
        var effect10 = CommonFunctionControl.LoadNGUIEffect("Common/ui_3/t_shuxia_01", GameObject.Find("Ground1").transform, 3006);
        effect10.transform.localPosition = new Vector3(-940, 30, 0);

        var effect11 = CommonFunctionControl.LoadNGUIEffect("Common/ui_3/t_yingxiongdating_01", GameObject.Find(maincity_btn_path).transform.FindChild("Background"), 4000);
        effect11.transform.localPosition = new Vector3(15, 35, 0);

        var effect12 = CommonFunctionControl.LoadNGUIEffect("Common/ui_3/t_jinianbei_01", GameObject.Find(memorial_btn_path).transform.FindChild("Background"), 4000);
        effect12.transform.localPosition = new Vector3(15, 83, 0);

        var effect13 = CommonFunctionControl.LoadNGUIEffect("Common/ui_3/t_zhucheng_01", GameObject.Find("MiddleBG").transform, 3005);
        effect13.transform.localPosition = new Vector3(282, 5, 0);

        var effect15 = CommonFunctionControl.LoadNGUIEffect("Common/ui_3/t_shuimian_01", GameObject.Find("MiddleBG").transform, 3005);
        effect15.transform.localPosition = new Vector3(130, -127, 0);



    }


    /// <summary>
    /// Handles the reply to each request this page sends. It first re-enables clicks, because
    /// clicks that send a request leave opening the page to this reply. Branches that open a page
    /// hide this GameObject, which cancels its invokes through OnDisable, and most pass it to the
    /// new page as the object to return to.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        isCanClick = true;
        switch (name)
        {
            // The USER_INFO reply opens the page chosen by ActivityOrAltar; with an empty or
            // unknown value nothing happens.
            case NET_MSG_NAME.USER_INFO:
                if (ActivityOrAltar == "activity")
                {
                    CancelInvoke("AddFishEffect");
                    CancelInvoke("AddFishEffect1");
                    gameObject.SetActive(false);
                    GetExcelLocalStruct.currrentMainObject = gameObject;
                    var activityPage = LoadPrefab("Prefabs/ActivitySystem/ActivityPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<ActivityPageControl>();
                    activityPage.HeroPage = gameObject;
                    ActivityOrAltar = string.Empty;

                }
                else if (ActivityOrAltar == "wish")
                {
                    CancelInvoke("AddFishEffect");
                    CancelInvoke("AddFishEffect1");
                    gameObject.SetActive(false);
                    LoadPrefab("Prefabs/WishSystem/WishPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<WishPageControl>().heroPage = gameObject;
                    ActivityOrAltar = string.Empty;
                }
                else if (ActivityOrAltar == "alter")
                {
                    // When entered during the new-lead tutorial, the altar branch advances the
                    // tutorial id, moves the real lead button back under newLeadFather, drops the
                    // copied button and shows the lead overlay again before hiding this page.
                    if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
                    {
                        myGameManager.NewlbeLeadStruct.currentID++;
                        PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                        DestroyImmediate(PlayerOpenFucHelp.newCopyBtn);
                        GetExcelLocalStruct.newleaedObject.SetActive(true);
                    }
                    CancelInvoke("AddFishEffect");
                    CancelInvoke("AddFishEffect1");
                    gameObject.SetActive(false);
                    LoadPrefab("Prefabs/AltarSystem/AltarPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<AltarPageControl>().heroPage = gameObject;
                    ActivityOrAltar = string.Empty;
                }
                else if (ActivityOrAltar == "RuneLand")
                {
                    gameObject.SetActive(false);
                    CancelInvoke("AddFishEffect");
                    CancelInvoke("AddFishEffect1");
                    var gameRuneObject = GameObject.Find("RuneLandPanel(Clone)");
                    if (gameRuneObject != null)
                    {
                        DestroyImmediate(gameRuneObject);
                    }
                    // The assignment chain stores gameObject into the new
                    // RuneLandPageControl.HeroPage and then into the local, which is only a
                    // temporary and is cleared on the next line.
                    gameRuneObject = LoadPrefab("Prefabs/RuneLandSystem/RuneLandPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<RuneLandPageControl>().HeroPage = gameObject;
                    gameRuneObject = null;
                }
                break;
            // Passes the reply to CommonFunctionControl and opens the rank page under the object
            // named Camera.
            case NET_MSG_NAME.RANK_LIST:
                CommonFunctionControl.UpDateDragRankListMessage(packet);
                LoadPrefab("Prefabs/RankSystem/RankPanel", GameObject.Find("Camera").transform).GetComponent<RankPageControl>().WallPage = gameObject;
                gameObject.SetActive(false);
                break;
            case NET_MSG_NAME.MAIL_LIST_REQUEST:
                SetMailNum();
                break;
            // Rebuilds the cached arena opponents from the reply, one PBUserArenaEnemy per server
            // entry; a reply with no body or no player list leaves the cache empty but still opens
            // the arena page.
            case NET_MSG_NAME.DRAG_ARENA_ENEMYLIST:
                myGameManager.ArenaInfo.oneEnemy.Clear();
                if (packet.body != null && packet.body.sportplayerlist != null)
                {
                    for (int i = 0; i < packet.body.sportplayerlist.sportplayer.Count; i++)
                    {
                        PBUserArenaEnemy mySportPlayer = new PBUserArenaEnemy();
                        mySportPlayer.battlePower = packet.body.sportplayerlist.sportplayer[i].cav;
                        mySportPlayer.etc = packet.body.sportplayerlist.sportplayer[i].alltimes;
                        mySportPlayer.etcWin = packet.body.sportplayerlist.sportplayer[i].wintimes;
                        mySportPlayer.grade = packet.body.sportplayerlist.sportplayer[i].lv;
                        mySportPlayer.heroId = packet.body.sportplayerlist.sportplayer[i].heroid;
                        mySportPlayer.name = packet.body.sportplayerlist.sportplayer[i].playername;
                        // sectionLv is derived from the raw sportexp through the local sport level
                        // table.
                        mySportPlayer.sectionLv = GetPlayerSectionByExp(packet.body.sportplayerlist.sportplayer[i].sportexp);
                        mySportPlayer.uid = packet.body.sportplayerlist.sportplayer[i].uin;
                        mySportPlayer.rank = packet.body.sportplayerlist.sportplayer[i].rank;
                        myGameManager.ArenaInfo.oneEnemy.Add(mySportPlayer);
                    }
                }
                gameObject.SetActive(false);
                CancelInvoke("AddFishEffect");
                CancelInvoke("AddFishEffect1");
                // An arena page left from an earlier visit is destroyed before a fresh one is
                // loaded. Destroy takes effect at the end of the frame, so the old and new pages
                // coexist briefly.
                if (GameObject.Find("ArenaPagePanel(Clone)") != null)
                {
                    Destroy(GameObject.Find("ArenaPagePanel(Clone)"));
                }
                LoadPrefab("Prefabs/ArenaSystem/ArenaPagePanel", GameObject.Find("UI Root/Camera").transform).GetComponent<ArenaPageMessageControl>().HeroPage = gameObject;
                // In the tutorial, the arena step re-enables the backdrop collider, restores the
                // real lead button, drops the copy, shows the lead overlay and advances the
                // tutorial id.
                if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
                {
                    PlayerOpenFucHelp.newLeadFather.transform.parent.FindChild("BackBround").GetComponent<BoxCollider>().enabled = true;
                    PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                    Destroy(PlayerOpenFucHelp.newCopyBtn);
                    GetExcelLocalStruct.newleaedObject.SetActive(true);
                    GameManager.Instance.NewlbeLeadStruct.currentID++;
                }
                break;
            case NET_MSG_NAME.DRAG_REWARDLIST:
                break;
            // Stores the rune land data, replaces any open rune land page immediately and opens a
            // new one with this page as its HeroPage.
            case NET_MSG_NAME.DRAG_RUNELANDLIST:
                CommonFunctionControl.UpDateDragRuneLandMessage(packet);
                gameObject.SetActive(false);
                CancelInvoke("AddFishEffect");
                CancelInvoke("AddFishEffect1");
                var runeObject = GameObject.Find("RuneLandPanel(Clone)");
                if (runeObject != null)
                {
                    Destroy(runeObject);
                }
                runeObject = LoadPrefab("Prefabs/RuneLandSystem/RuneLandPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<RuneLandPageControl>().HeroPage = gameObject;
                runeObject = null;
                break;
            // The server accepted a guide step report. The matching guide type's counter and
            // FunctionGuideControl.guideStep each advance by one, but only if an entry of that
            // type exists. The overlay is then removed and its target button shown again before
            // the new step chooses what to open.
            case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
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
                // Step 17 of type 4, reported by the ExercisRoom click at step 16, opens the chip
                // combine page.
                if (FunctionGuideControl.guideType == 4 && FunctionGuideControl.guideStep == 17)
                {
                    gameObject.SetActive(false);
                    CancelInvoke("AddFishEffect");
                    CancelInvoke("AddFishEffect1");
                    LoadPrefab("Prefabs/ChipPage/ChipCombinePanel", GameObject.Find("UI Root/Camera").transform).GetComponent<ChipCombineUIControl>().mainObject = gameObject;
                }
                XTool.XDebug.Log("currentTye:" + FunctionGuideControl.guideType + "current step:" + FunctionGuideControl.guideStep);
                // Step 2 of type 4 or type 2 follows a Warn click at step 1. It uses the same
                // three-way choice as the Warn branch of OnClickBuildBtn: open rune land when the
                // level meets play property 3, open it from cached data when rune land info
                // exists, or request the list and let DRAG_RUNELANDLIST open it.
                if ((FunctionGuideControl.guideType == 4 && FunctionGuideControl.guideStep == 2) || (FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 2))
                {
                    PBPlayOpenProperty playopenChip = GetExcelLocalStruct.GetPlayProperty(6);
                    PBPlayOpenProperty playopenStarTree = GetExcelLocalStruct.GetPlayProperty(3);
                    if (myGameManager.UserInfo.lv >= playopenStarTree.OpenLv)
                    {
                        gameObject.SetActive(false);
                        CancelInvoke("AddFishEffect");
                        CancelInvoke("AddFishEffect1");
                        var runeObject3 = GameObject.Find("RuneLandPanel(Clone)");
                        if (runeObject3 != null)
                        {
                            DestroyImmediate(runeObject3);
                        }
                        runeObject3 = LoadPrefab("Prefabs/RuneLandSystem/RuneLandPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<RuneLandPageControl>().HeroPage = gameObject;
                        runeObject3 = null;
                    }
                    else if (myGameManager.RuneLandInfo.oneRuneLand.Count > 0)
                    {
                        gameObject.SetActive(false);
                        CancelInvoke("AddFishEffect");
                        CancelInvoke("AddFishEffect1");
                        var runeObject1 = GameObject.Find("RuneLandPanel(Clone)");
                        if (runeObject1 != null)
                        {
                            DestroyImmediate(runeObject1);
                        }
                        runeObject1 = LoadPrefab("Prefabs/RuneLandSystem/RuneLandPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<RuneLandPageControl>().HeroPage = gameObject;
                        runeObject1 = null;
                    }
                    else
                    {
                        LoadNetWork();
                        myGameManager.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(CS_CMD.CS_REQ_CMD_SIGN_MINE_GET_INFO_REG, 0, 0, 0);
                    }
                }
                // Step 11 of type 4 follows the PropBtn click at step 10 and opens the prop page.
                if (FunctionGuideControl.guideStep == 11 && FunctionGuideControl.guideType == 4)
                {
                    gameObject.SetActive(false);
                    LoadPrefab("Prefabs/PropPage/PropPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<PropPageControl>().mainObject = gameObject;
                }
                // Step 23 of type 4 and step 7 of type 2 follow the MainCity clicks at steps 22
                // and 6. Failing that, guide type 3 opens InLand and type 5 opens the wish page,
                // whatever the new step is.
                if ((FunctionGuideControl.guideStep == 23 && FunctionGuideControl.guideType == 4) || (FunctionGuideControl.guideStep == 7 && FunctionGuideControl.guideType == 2))
                {
                    loadMainCity();
                }
                else if (FunctionGuideControl.guideType == 3)
                {
                    GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/InLandMainPanel", "InLandMainPanel").GetComponent<InLandMainUIControl>().activityObject = gameObject;
                    gameObject.SetActive(false);
                }
                else if (FunctionGuideControl.guideType == 5)
                {
                    CancelInvoke("AddFishEffect");
                    CancelInvoke("AddFishEffect1");
                    gameObject.SetActive(false);
                    LoadPrefab("Prefabs/WishSystem/WishPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<WishPageControl>().heroPage = gameObject;
                }
                break;
            // Stores the achievement list. If TaskBtn asked for it, the achievement page opens;
            // otherwise this is the startup chain from GetAchieveMaskNum, which goes on by
            // requesting the activity list answered by DOINJ_LIST.
            case NET_MSG_NAME.ACHIEVE_LISTINFO:
                DoinjPageHelp.GetAchieveList(packet);
                if (isAchievePage)
                {
                    GetExcelLocalStruct.LoadPage("Prefabs/Achieve/AchievePage", "AchievePage");
                    CancelInvoke("AddFishEffect");
                    CancelInvoke("AddFishEffect1");
                    gameObject.SetActive(false);
                }
                else
                {
                    LoadNetWork();
                    myGameManager.NetworkManager.SendAchieveOp(CS_CMD.CS_REQ_CMD_QUEST_ACTIVITY_LIST_REQ, 0, CS_MSGID.CS_REQ_MSGID_QUEST);
                }
                break;
            // Rebuilds the Doinj activity cache and collects the ids offered in the showActivity
            // pop-up from three sources: this reply, the accumulated-login activities and the sale
            // activities.
            case NET_MSG_NAME.DOINJ_LIST:

                myGameManager.DoinjList.doinjList.Clear();
                doinjItemids.Clear();
                myGameManager.DoinjList.doinjInfoCount = 0;
                // The server time from this reply is the clock for every time-window test in the
                // three passes below.
                myGameManager.DoinjList.nowTime = packet.body.activitylist.nowtime;
                //抵金有
                for (int i = 0; i < packet.body.activitylist.oneinfo.Count; i++)
                {
                    var myDoinjStruct = new DoinjStruct();
                    myDoinjStruct.id = packet.body.activitylist.oneinfo[i].id;
                    myDoinjStruct.val = packet.body.activitylist.oneinfo[i].val;
                    var doinjProperty = GetExcelLocalStruct.GetDoinjProperty(myDoinjStruct.id);
                    // Only FUND-type activities keep the server's end time; all others store 0.
                    if (doinjProperty.Type == (int)DoinjAct.FUND)
                    {
                        myDoinjStruct.endTime = packet.body.activitylist.oneinfo[i].endtime;
                    }
                    else
                    {
                        myDoinjStruct.endTime = 0;
                    }

                    var btime = DoinjPageControl.GetLongSecondsByString(doinjProperty.Time1);
                    var etime = DoinjPageControl.GetLongSecondsByString(doinjProperty.Time2);
                    // An activity is offered when nowTime lies strictly between its converted
                    // Time1 and Time2 and its PicID is non-zero. With Time1 at 1000, Time2 at 5000
                    // and nowTime 3000 it qualifies; nowTime equal to either bound does not.
                    if (btime < myGameManager.DoinjList.nowTime && etime > myGameManager.DoinjList.nowTime && doinjProperty.PicID != 0)
                    {
                        doinjItemids.Add(myDoinjStruct.id);
                        isShowActivity = true;
                    }
                    myDoinjStruct.canGet = packet.body.activitylist.oneinfo[i].flag;
                    var myStr = string.Empty;
                    string[] doinjRequirements = HeroCommonFunctions.GetStringsByString(GetExcelLocalStruct.GetDoinjProperty(myDoinjStruct.id).Need, '|');
                    // The requirement is the Need entry at index id % 1000. For id 2003 that is
                    // index 3, so Need needs at least four '|'-separated parts, and the activity
                    // enters doinjList only when that part is non-empty.
                    if (doinjRequirements.Length > myDoinjStruct.id % 1000)
                        myStr = doinjRequirements[myDoinjStruct.id % 1000];
                    if (myStr != string.Empty)
                    {
                        myGameManager.DoinjList.doinjList.Add(myDoinjStruct);
                    }
                }

                //累计登陆
                for (int j = 0; j < myGameManager.TotaldoinjList.totaldoinjList.Count; j++)
                {
                    // Each accumulated-login activity is added at most once, because the Contains
                    // check stops repeats from the inner loop; one with no actGiftInfo entries is
                    // never tested.
                    var totalDoinjOneAct = GetExcelLocalStruct.GetDoingServerProperty(myGameManager.TotaldoinjList.totaldoinjList[j].actid);
                    var btime = DoinjPageControl.GetLongSecondsByString(totalDoinjOneAct.time1);
                    var etime = DoinjPageControl.GetLongSecondsByString(totalDoinjOneAct.time2);
                    foreach (var value in myGameManager.TotaldoinjList.totaldoinjList[j].actGiftInfo)
                    {
                        if (btime < myGameManager.DoinjList.nowTime && myGameManager.DoinjList.nowTime < etime && totalDoinjOneAct.picID != 0 && !doinjItemids.Contains(myGameManager.TotaldoinjList.totaldoinjList[j].actid))
                        {
                            doinjItemids.Add(myGameManager.TotaldoinjList.totaldoinjList[j].actid);
                            isShowActivity = true;
                        }
                    }

                }

                //抵购有礼
                for (int j = 0; j < myGameManager.BuyDoinjList.buydoinjList.Count; j++)
                {
                    // DoinjSaleGiftList is cleared and filled with five entries for each sale
                    // activity in turn, so after the loop it holds only the entries built from the
                    // last one.
                    PBDoingsaleProperty property = GetExcelLocalStruct.GetDoingSaleProperty(myGameManager.BuyDoinjList.buydoinjList[j].actid);
                    DoinjPageHelp.DoinjSaleGiftList.Clear();
                    for (int i = 0; i < 5; i++)
                    {
                        DoinjPageHelp.DoinjSaleGiftList.Add(DoinjPageHelp.GetDoinsalegiftStruct(i, property));
                    }
                    long btime = DoinjPageControl.GetLongSecondsByString(property.time1);
                    long etime = DoinjPageControl.GetLongSecondsByString(property.time2);
                    if (myGameManager.DoinjList.nowTime > btime && myGameManager.DoinjList.nowTime < etime && property.picID != 0)
                    {
                        doinjItemids.Add(myGameManager.BuyDoinjList.buydoinjList[j].actid);
                        isShowActivity = true;
                    }

                }
                // After a DoinjBtn click the Doinj page opens; during the startup chain the task
                // red point is refreshed and the pop-up sequence in ShowActivityPage runs instead.
                if (isDoinjPage)
                {
                    GetExcelLocalStruct.LoadPage("Prefabs/Doinj/DoinjPage", "DoinjPage");
                    CancelInvoke("AddFishEffect");
                    CancelInvoke("AddFishEffect1");
                    gameObject.SetActive(false);
                }
                else
                {
                    SetAchieveNum();
                    ShowActivityPage();
                }
                break;
            // Merges the wall entries from the reply into the cached AchieveWall, then opens the
            // wall page and hides this one.
            case NET_MSG_NAME.ACHIEVEWALL_LIST:
                for (int i = 0; i < packet.body.anniversaryList.oneinfo.Count; i++)
                {
                    // Only quest ids of 500 and above go on the wall. A known id has its name and
                    // text refreshed; an unknown one is appended with default layout values: state
                    // 0, item position 1,1, no parent name, colour -1 and rotation 360.
                    if (packet.body.anniversaryList.oneinfo[i].questid >= 500)
                    {
                        if (isHasQuestID(packet.body.anniversaryList.oneinfo[i].questid))
                        {
                            for (int j = 0; j < myGameManager.AchieveWall.achieveWall.Count; j++)
                            {
                                if (packet.body.anniversaryList.oneinfo[i].questid == myGameManager.AchieveWall.achieveWall[j].questid)
                                {
                                    myGameManager.AchieveWall.achieveWall[j].name = packet.body.anniversaryList.oneinfo[i].name;
                                    myGameManager.AchieveWall.achieveWall[j].txt = packet.body.anniversaryList.oneinfo[i].txt;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            var achieveWall = new AchieveWallStruct();
                            achieveWall.name = packet.body.anniversaryList.oneinfo[i].name;
                            achieveWall.questid = packet.body.anniversaryList.oneinfo[i].questid;
                            achieveWall.state = 0;
                            achieveWall.itemX = 1;
                            achieveWall.itemY = 1;
                            achieveWall.itemParentName = string.Empty;
                            achieveWall.itemColor = -1;
                            achieveWall.itemRation = 360;
                            achieveWall.txt = packet.body.anniversaryList.oneinfo[i].txt;
                            achieveWall.uinid = packet.body.anniversaryList.oneinfo[i].uinid;
                            myGameManager.AchieveWall.achieveWall.Add(achieveWall);
                        }
                    }

                }
                GetExcelLocalStruct.LoadPage("Prefabs/Achieve/AchieveWall", "AchieveWall");
                CancelInvoke("AddFishEffect");
                CancelInvoke("AddFishEffect1");
                gameObject.SetActive(false);
                ActivityOrAltar = string.Empty;

                break;
            case NET_MSG_NAME.DRAG_SELL_MESSAGE:
                LoadPrefab("Prefabs/SellSystem/SellPagePanel", GameObject.Find("Camera").transform).GetComponent<SellPageControl>().heroPage = gameObject;
                gameObject.SetActive(false);
                CancelInvoke("AddFishEffect");
                CancelInvoke("AddFishEffect1");
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名:" + name);
                break;
        }
    }
    /// <summary>
    /// Each listed failure is ignored apart from a log for ACHIEVE_LISTINFO. Clicks are re-enabled
    /// after the switch in every case, so a failed request cannot leave the page unclickable.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {

            case NET_MSG_NAME.NEWLEAD:

                break;
            case NET_MSG_NAME.USER_INFO:
                break;
            case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
                break;
            case NET_MSG_NAME.MAIL_LIST_REQUEST:
                break;
            case NET_MSG_NAME.DRAG_ARENA_GIFTLIST:

                break;
            case NET_MSG_NAME.DRAG_ARENA_ENEMYLIST:

                break;
            case NET_MSG_NAME.DRAG_REWARDLIST:
                break;
            case NET_MSG_NAME.DRAG_RUNELANDLIST:

                break;
            case NET_MSG_NAME.DRAG_DRINK:

                break;
            case NET_MSG_NAME.ACHIEVE_LISTINFO:
                Debug.Log("ACHIEVE_LISTINFO  Fail");
                break;
            case NET_MSG_NAME.UPDATE_BATTLE_POWER:

                break;
            default:
                Debug.Log("消息回调失败: 没有对应消息名");
                break;
        }
        isCanClick = true;
    }
    /// <summary>
    /// Linear scan of the cached wall for the quest id; an empty wall returns false.
    /// </summary>
    bool isHasQuestID(int questid)
    {
        for (int i = 0; i < myGameManager.AchieveWall.achieveWall.Count; i++)
        {
            if (questid == myGameManager.AchieveWall.achieveWall[i].questid)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Maps arena experience to a section id from LocalSportLv.SportLvList, read as ascending
    /// AddExp thresholds. With AddExp 100, 300 and 600 for ids 1, 2 and 3: exp 50 gives 1, exp 150
    /// gives 2, exp 300 gives 3 and exp 700 gives 3 through the last-entry rule. An empty table
    /// returns 0.
    /// </summary>
    int GetPlayerSectionByExp(int exp)
    {
        for (int i = 0; i < myGameManager.LocalSportLv.SportLvList.Count; i++)
        {
            if (i == 0 && exp < myGameManager.LocalSportLv.SportLvList[i].AddExp)
            {
                return myGameManager.LocalSportLv.SportLvList[i].ID;
            }
            if (i == (myGameManager.LocalSportLv.SportLvList.Count - 1) && exp >= myGameManager.LocalSportLv.SportLvList[i].AddExp)
            {
                return myGameManager.LocalSportLv.SportLvList[i].ID;
            }
            if (i > 0 && exp >= myGameManager.LocalSportLv.SportLvList[i - 1].AddExp && exp < myGameManager.LocalSportLv.SportLvList[i].AddExp)
            {
                return myGameManager.LocalSportLv.SportLvList[i].ID;
            }
        }
        return 0;
    }
    /// <summary>
    /// Shows the not-open error prompt under BGPanel, skipping it while an ErrorPrompt(Clone)
    /// already exists so repeated calls do not stack prompts.
    /// </summary>
    void NotOpenPrompt()
    {
        if (GameObject.Find("ErrorPrompt(Clone)") == null)
        {
            GameObject errorObject = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
            errorObject.GetComponent<ErrorPromptControl>().initErrorControl(gameObject, ErrorType.warning, ERRNO.CE_NOT_OPEN);
        }
    }
    #region
    /// <summary>
    /// Plays groupAnimation1 on the bottom group for 0.84 s through a temporary Animator, then
    /// removes it; AddGroupAnimation2 does the same with groupAnimation2 for 1.34 s.
    /// </summary>
    IEnumerator AddGroupAnimation1()
    {
        // AddComponent by type name adds a new Animator. The CollectBtn case removes any earlier
        // one first, so GetComponent returns this new one.
        group.AddComponent("Animator");
        Animator myAnimator = group.GetComponent<Animator>();
        myAnimator.runtimeAnimatorController = groupAnimation1;
        yield return new WaitForSeconds(0.84f);
        Destroy(myAnimator);
    }
    IEnumerator AddGroupAnimation2()
    {
        group.AddComponent("Animator");
        Animator myAnimator = group.GetComponent<Animator>();
        myAnimator.runtimeAnimatorController = groupAnimation2;
        yield return new WaitForSeconds(1.34f);
        Destroy(myAnimator);
    }
    #endregion
    /// <summary>
    /// Single click handler for every hub button and guide overlay, dispatched on the clicked
    /// object's name. While isCanClick is false the click does nothing at all. Otherwise it first
    /// settles the player-open guide prompt, then runs the button's action.
    /// </summary>
    void ClickButtonEffect(GameObject Button)
    {
        if (isCanClick)
        {
            string btnName = Button.name;
            XTool.XDebug.Log("click : " + btnName);
            #region 去宝箱解任务新手引导
            // An open guide waiting for its first click (nextindex 1) checks whether the clicked
            // button is the one the guide expects.
            if (PlayerOpenFucHelp.CurrentOpenGuidStruct.isOpenGuid&&PlayerOpenFucHelp.CurrentOpenGuidStruct.nextindex==1)
            {
                int opennum=PlayerOpenFucHelp.CurrentOpenGuidStruct.openProperty.ID;
                // Guide property ids 1 to 7 expect, in order, ActivityBtn, "ExercisRoom ", Warn,
                // ActivityBtn, Athletics, Warn and Wish. The expected click moves the guide to
                // nextindex 2, any other click resets the guide data, and the prompt objects are
                // destroyed in both cases.
                switch (opennum)
                {
                    //增加活动图标
                    case 1:
                        if (Button.name == "ActivityBtn")
                        {
                            PlayerOpenFucHelp.CurrentOpenGuidStruct.nextindex = 2;
                        }
                        else
                            PlayerOpenFucHelp.initData();
                        break;
                    //开启7
                    case 2:
                        if (Button.name == "ExercisRoom ")
                        {
                            PlayerOpenFucHelp.CurrentOpenGuidStruct.nextindex = 2;
                        }
                        else
                            PlayerOpenFucHelp.initData();
                        break;
                    //开启31
                    case 3:
                        if (Button.name == "Warn")
                        {
                            PlayerOpenFucHelp.CurrentOpenGuidStruct.nextindex = 2;
                        }
                        else
                            PlayerOpenFucHelp.initData();
                        break;
                    //开启1
                    case 4:
                        if (Button.name == "ActivityBtn")
                        {
                            PlayerOpenFucHelp.CurrentOpenGuidStruct.nextindex = 2;
                        }
                        else
                            PlayerOpenFucHelp.initData();
                        break;
                    //开启6
                    case 5:
                        if (Button.name == "Athletics")
                        {
                            PlayerOpenFucHelp.CurrentOpenGuidStruct.nextindex = 2;
                        }
                        else
                            PlayerOpenFucHelp.initData();
                        break;
                    //开启2
                    case 6:
                        if (Button.name == "Warn")
                        {
                            PlayerOpenFucHelp.CurrentOpenGuidStruct.nextindex = 2;
                        }
                        else
                            PlayerOpenFucHelp.initData();
                        break;
                    //开启5
                    case 7:
                        if (Button.name == "Wish")
                        {
                            PlayerOpenFucHelp.CurrentOpenGuidStruct.nextindex = 2;
                        }
                        else
                            PlayerOpenFucHelp.initData();
                        break;
                    default:break;
                }
                Destroy(PlayerOpenFucHelp.openTxt);
                Destroy(PlayerOpenFucHelp.openGuidBtn);
                Destroy(PlayerOpenFucHelp.openCirtle);
            }
            else
            {
                // With no open guide waiting for its first click, the guide data is reset and
                // leftover prompts are removed.
                PlayerOpenFucHelp.initData();
                if (PlayerOpenFucHelp.openTxt!=null&&PlayerOpenFucHelp.openGuidBtn!=null)
                {
                    Destroy(PlayerOpenFucHelp.openTxt);
                    Destroy(PlayerOpenFucHelp.openGuidBtn);
                    Destroy(PlayerOpenFucHelp.openCirtle);
                }
                
            }
            #endregion
            switch (btnName)
            {
                // Reports the team's current power to the server before the rank page is shown.
                case "Rank":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);

                    #region
                    var pBBattleHero = myGameManager.BattleHeroInfo;
                    var pBHeroInfoList = myGameManager.HeroInfoList;
                    int power = 0;
                    for (int i = 0; i < pBBattleHero.BattleHeroList.Count; i++)
                    {
                        for (int j = 0; j < pBHeroInfoList.HeroListInfo.Count; j++)
                        {
                            if (pBHeroInfoList.HeroListInfo[j].id == pBBattleHero.BattleHeroList[i].ID)
                            {
                                power += pBHeroInfoList.HeroListInfo[j].currentBattleValue;
                            }
                        }
                    }
                    GameManager.Instance.NetworkManager.SendUpdateBattlePowerReq(power);
                    #endregion
                    // A cached, non-empty rank list opens the page now; otherwise the RANK_LIST
                    // reply opens it.
                    if (myGameManager.RankListInfo.oneRank.Count > 0)
                    {
                        LoadPrefab("Prefabs/RankSystem/RankPanel", GameObject.Find("Camera").transform).GetComponent<RankPageControl>().WallPage = gameObject;
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        LoadNetWork();
                        GameManager.Instance.NetworkManager.SendRankListReq(1);
                    }
                    break;
                // Toggles the bottom group. Any Animator left from an earlier toggle is removed at
                // once so the new coroutine attaches and drives its own; the button turns -90
                // degrees when folded and back to 0 when expanded.
                case "CollectBtn":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    isActive = !isActive;
                    if (group.GetComponent<Animator>() != null)
                    {
                        DestroyImmediate(group.GetComponent<Animator>());
                    }
                    if (isActive)
                    {
                        StartCoroutine(AddGroupAnimation1());
                        Button.transform.localRotation = Quaternion.Euler(Vector3.zero);
                    }
                    else
                    {
                        StartCoroutine(AddGroupAnimation2());
                        Button.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -90));
                    }

                    break;

                // Wish needs the level from play property 7; below it only a tip naming the
                // required level is shown.
                case "Wish":
                    PBPlayOpenProperty playopen = GetExcelLocalStruct.GetPlayProperty(7);
                    if (myGameManager.UserInfo.lv >= playopen.OpenLv)
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        // During guide type 5 at step 1 the click only reports step 2; the reply's
                        // type-5 branch then opens the wish page.
                        if (FunctionGuideControl.guidePage != null && FunctionGuideControl.guideStep == 1 && FunctionGuideControl.guideType == 5)
                        {
                            LoadNetWork();
                            myGameManager.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
                        }
                        else
                        {
                            if (FunctionGuideControl.guideBtn != null)
                            {
                                FunctionGuideControl.guideBtn.SetActive(true);
                            }
                            if (FunctionGuideControl.guidePage != null)
                            {
                                DestroyImmediate(FunctionGuideControl.guidePage);
                            }
                            CancelInvoke("AddFishEffect");
                            CancelInvoke("AddFishEffect1");
                            gameObject.SetActive(false);
                            LoadPrefab("Prefabs/WishSystem/WishPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<WishPageControl>().heroPage = gameObject;
                        }
                       
                    }
                    else
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                        GetExcelLocalStruct.CreatePlayOpenTips(playopen.OpenLv.ToString() + "级开启", 1.5f);
                    }
                    break;
                // isAchievePage makes the ACHIEVE_LISTINFO reply open the page instead of
                // continuing the startup chain; a cached list opens it at once.
                case "TaskBtn":
                    isAchievePage = true;

                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    if (myGameManager.AchieveList != null && myGameManager.AchieveList.achievelist.Count != 0)
                    {
                        GetExcelLocalStruct.LoadPage("Prefabs/Achieve/AchievePage", "AchievePage");
                        CancelInvoke("AddFishEffect");
                        CancelInvoke("AddFishEffect1");
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        LoadNetWork();
                        myGameManager.NetworkManager.SendAchieveOp(CS_CMD.CS_REQ_CMD_QUEST_ACHIEVEMENT_LIST_REQ, 0, CS_MSGID.CS_REQ_MSGID_QUEST);
                    }
                    break;
                // A cached activity list opens the Doinj page directly, with no click sound on
                // that path. Otherwise isDoinjPage makes the DOINJ_LIST reply open it.
                case "DoinjBtn":
                    if (myGameManager.DoinjList != null && myGameManager.DoinjList.doinjList.Count != 0)
                    {
                        GetExcelLocalStruct.LoadPage("Prefabs/Doinj/DoinjPage", "DoinjPage");
                        CancelInvoke("AddFishEffect");
                        CancelInvoke("AddFishEffect1");
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        isDoinjPage = true;
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        LoadNetWork();
                        myGameManager.NetworkManager.SendAchieveOp(CS_CMD.CS_REQ_CMD_QUEST_ACTIVITY_LIST_REQ, 0, CS_MSGID.CS_REQ_MSGID_QUEST);
                    }
                    break;
                // Building buttons go through OnClickBuildBtn, which plays the press animation
                // before acting on the click.
                case "Fate":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji3);
                    StartCoroutine(OnClickBuildBtn(Button));
                    break;
                case "Memorial":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji3);
                    StartCoroutine(OnClickBuildBtn(Button));
                    break;
                case "Shop":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji3);
                    StartCoroutine(OnClickBuildBtn(Button));
                    break;
                case "Vip":

                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    gameObject.SetActive(false);
                    CancelInvoke("AddFishEffect");
                    CancelInvoke("AddFishEffect1");
                    LoadPrefab("Prefabs/VipSystem/VipPagePanel", GameObject.Find("UI Root/Camera").transform).GetComponent<VipPageControl>().heroPage = gameObject;
                    break;
                case "Chip":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    StartCoroutine(OnClickBuildBtn(Button));
                    break;
                case "ExpenseBtn":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("UI Root/Camera").transform).GetComponent<RechargeSystem.RechargeUIControl>().mainObject = gameObject;
                    gameObject.SetActive(false);
                    CancelInvoke("AddFishEffect");
                    CancelInvoke("AddFishEffect1");
                    break;
                case "MailBtn":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    StartCoroutine(OnClickBuildBtn(Button));
                    break;
                case "Head":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    gameObject.SetActive(false);
                    CancelInvoke("AddFishEffect");
                    CancelInvoke("AddFishEffect1");
                    var changePanel = LoadPrefab("Prefabs/HeroPage/ChangeNameAndHeadPanel", GameObject.Find("UI Root/Camera").transform);
                    changePanel.GetComponent<ChangeNameAndHeadPageControl>().mainSceneObject = gameObject;
                    break;
                case "PropBtn":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
                    {
                        PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                        myGameManager.NewlbeLeadStruct.currentID++;
                        GetExcelLocalStruct.newleaedObject.SetActive(true);
                        PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                        PlayerOpenFucHelp.newLeadTxt.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                        DestroyImmediate(PlayerOpenFucHelp.newCopyBtn);
                    }
                    if (FunctionGuideControl.guideStep == 10 && FunctionGuideControl.guideType == 4 && FunctionGuideControl.guidePage != null)
                    {
                        LoadNetWork();
                        myGameManager.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
                    }
                    else
                    {
                        if (FunctionGuideControl.guidePage != null)
                        {
                            DestroyImmediate(FunctionGuideControl.guidePage);
                        }
                        if (FunctionGuideControl.guideBtn != null)
                        {
                            FunctionGuideControl.guideBtn.SetActive(true);
                        }
                        gameObject.SetActive(false);
                        CancelInvoke("AddFishEffect");
                        CancelInvoke("AddFishEffect1");
                        LoadPrefab("Prefabs/PropPage/PropPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<PropPageControl>().mainObject = gameObject;
                    }
                    break;
                case "ChatBtn":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    // Every collider under this page is disabled so the page behind the chat panel
                    // takes no input. The chat button's own collider is re-enabled before the
                    // button is hidden, so it works once shown again.
                    SetBoxColliderActive(gameObject.name, false);
                    ChatBtn.GetComponent<BoxCollider>().enabled = true;
                    ChatBtn.SetActive(false);
                    var chatObject = LoadPrefab("Prefabs/ChatSystem/ChatPanel", GameObject.Find("Camera").transform);
                    UISprite bgSprite = chatObject.GetComponent<ChatPageMessageControl>()._bgSprite;
                    chatObject.GetComponent<ChatPageMessageControl>().heroPage = gameObject;
                    if (bgSprite != null)
                    {
                        // With a background sprite, the panel starts half a screen width to the
                        // left, scaled by Adapter._Multiple; for width 960 and multiple 1 that is
                        // x = -480.
                        chatObject.transform.localPosition = new Vector3(-Config.ResolutionWidth / 2 * Adapter._Multiple, 0, 0);
                    }
                    chatObject = null;
                    break;
                // The arena needs the level from play property 1; below it a tip is shown instead.
                case "ActivityBtn":
                    PBPlayOpenProperty playInOne = GetExcelLocalStruct.GetPlayProperty(1);
                    if (myGameManager.UserInfo.lv >= playInOne.OpenLv)
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji3);
                        if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
                        {
                            // In the tutorial the id is pinned to 49 and saved under "NewLead"
                            // plus the user's uid string; the arena branch below, or the
                            // DRAG_ARENA_ENEMYLIST reply, then advances it.
                            GameManager.Instance.NewlbeLeadStruct.currentID = 49;
                            PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                        }
                        #region
                        var pBBattleHero1 = myGameManager.BattleHeroInfo;
                        var pBHeroInfoList1 = myGameManager.HeroInfoList;
                        int power1 = 0;
                        for (int i = 0; i < pBBattleHero1.BattleHeroList.Count; i++)
                        {
                            for (int j = 0; j < pBHeroInfoList1.HeroListInfo.Count; j++)
                            {
                                if (pBHeroInfoList1.HeroListInfo[j].id == pBBattleHero1.BattleHeroList[i].ID)
                                {
                                    power1 += pBHeroInfoList1.HeroListInfo[j].currentBattleValue;
                                }
                            }
                        }
                        // The team's power is summed from matching hero entries and sent to the
                        // server before the arena is shown.
                        GameManager.Instance.NetworkManager.SendUpdateBattlePowerReq(power1);

                        // Cached opponents open the arena at once; otherwise the
                        // DRAG_ARENA_ENEMYLIST reply fills the cache and opens it.
                        if (myGameManager.ArenaInfo.oneEnemy.Count > 0)
                        {
                            gameObject.SetActive(false);
                            CancelInvoke("AddFishEffect");
                            CancelInvoke("AddFishEffect1");
                            if (GameObject.Find("ArenaPagePanel(Clone)") != null)
                            {
                                Destroy(GameObject.Find("ArenaPagePanel(Clone)"));
                            }
                            LoadPrefab("Prefabs/ArenaSystem/ArenaPagePanel", GameObject.Find("UI Root/Camera").transform).GetComponent<ArenaPageMessageControl>().HeroPage = gameObject;
                            if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
                            {
                                PlayerOpenFucHelp.newLeadFather.transform.parent.FindChild("BackBround").GetComponent<BoxCollider>().enabled = true; 
                                PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                                Destroy(PlayerOpenFucHelp.newCopyBtn);
                                GetExcelLocalStruct.newleaedObject.SetActive(true);
                                GameManager.Instance.NewlbeLeadStruct.currentID++;
                            }
                        }
                        else
                        {
                            LoadNetWork();
                            myGameManager.NetworkManager.SendDragArenaEnemyListReq(CS_CMD.CS_REQ_CMD_SPORT_GET_PLAYER_LIST_REQ, 0, 0);
                        }
                        #endregion
                    }
                    else
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                        GetExcelLocalStruct.CreatePlayOpenTips(playInOne.OpenLv.ToString() + "级开启", 1.5f);
                    }
                    break;
                case "HelpBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    var helpPage = LoadPrefab("Prefabs/HelpSystem/HelpPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<HelpPageControl>();
                    helpPage.lastPage = gameObject;
                    helpPage.currentId = 1;
                    gameObject.SetActive(false);
                    CancelInvoke("AddFishEffect");
                    CancelInvoke("AddFishEffect1");
                    break;
                case "SellBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendDragSellSystemReq(CS_CMD.CS_REQ_CMD_TRADE_INFO_REQ);
                    break;
                case "Hero":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji3);
                    StartCoroutine(OnClickBuildBtn(Button));
                    break;
                case "Warn":
                    PBPlayOpenProperty playopenChip = GetExcelLocalStruct.GetPlayProperty(6);
                    PBPlayOpenProperty playopenCheck = GetExcelLocalStruct.GetPlayProperty(3);
                    // Warn opens at the lower of the two play property levels 6 and 3; with levels
                    // 15 and 10, a level-10 player gets through here. OnClickBuildBtn then decides
                    // how rune land is opened.
                    if (myGameManager.UserInfo.lv >= Mathf.Min(playopenChip.OpenLv, playopenCheck.OpenLv))
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji3);
                        StartCoroutine(OnClickBuildBtn(Button));
                    }
                    else
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                        GetExcelLocalStruct.CreatePlayOpenTips(Mathf.Min(playopenChip.OpenLv, playopenCheck.OpenLv).ToString() + "级开启", 1.5f);
                    }
                    break;
                // Athletics has no sound or level check here; both happen in OnClickBuildBtn after
                // the press animation, using play property 5.
                case "Athletics":
                    StartCoroutine(OnClickBuildBtn(Button));

                    break;
                // The ExercisRoom button needs the level from play property 2 before the press
                // animation runs.
                case "ExercisRoom ":
                    PBPlayOpenProperty playInLand = GetExcelLocalStruct.GetPlayProperty(2);
                    if (myGameManager.UserInfo.lv >= playInLand.OpenLv)
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji3);
                        StartCoroutine(OnClickBuildBtn(Button));
                    }
                    else
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                        GetExcelLocalStruct.CreatePlayOpenTips(playInLand.OpenLv.ToString() + "级开启", 1.5f);
                    }
                    break;
                case "SkillBtn":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    gameObject.SetActive(false);
                    CancelInvoke("AddFishEffect");
                    CancelInvoke("AddFishEffect1");
                    LoadPrefab("Prefabs/SkillSystem/SkillPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<SkillPageControl>().mainObject = gameObject;
                    break;
                // The life purchase panel opens on top without hiding this page, so the page's
                // invokes keep running.
                case "AddLifes":

                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    LoadPrefab("Prefabs/HeroPage/AddLifePagePanel", GameObject.Find("Camera").transform).GetComponent<AddLifePageControl>().HeroPage = gameObject;
                    break;
                case "AddGems":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    gameObject.SetActive(false);
                    CancelInvoke("AddFishEffect");
                    CancelInvoke("AddFishEffect1");
                    LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("UI Root/Camera").transform).GetComponent<RechargeSystem.RechargeUIControl>().mainObject = gameObject;
                    break;
                case "AddCoins":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    LoadPrefab("Prefabs/HeroPage/AddCoinsPagePanel", GameObject.Find("Camera").transform).GetComponent<AddCoinsPagePanel>().HeroPage = gameObject;
                    break;
                // In the tutorial the current id is saved and then decremented here, and the
                // story-level profiler moves from Story10 to Story11; the equip page then opens
                // through LoadPage with this page as current main object.
                case "EquipBtn":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
                    {
                        PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                        myGameManager.NewlbeLeadStruct.currentID--;
                        GetExcelLocalStruct.newleaedObject.SetActive(true);
                        PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                        DestroyImmediate(PlayerOpenFucHelp.newCopyBtn);
                        ChannelManager.Instance.profilerTool.FinishStoryLevel(ProfilerTools.NewHandStoryLevel.Story10);
                        ChannelManager.Instance.profilerTool.StartStoryLevel(ProfilerTools.NewHandStoryLevel.Story11);
                    }
                    gameObject.SetActive(false);
                    CancelInvoke("AddFishEffect");
                    CancelInvoke("AddFishEffect1");
                    GetExcelLocalStruct.currrentMainObject = gameObject;
                    GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/EquipPanel", "EquipPanel");
                    GetExcelLocalStruct.initEquipPageValue();
                    break;
                case "BuzhenBtn":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
                    {
                        PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                        myGameManager.NewlbeLeadStruct.currentID++;
                        GetExcelLocalStruct.newleaedObject.SetActive(true);
                        PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                        DestroyImmediate(PlayerOpenFucHelp.newCopyBtn);
                        ChannelManager.Instance.profilerTool.FinishStoryLevel(ProfilerTools.NewHandStoryLevel.Story10);
                        ChannelManager.Instance.profilerTool.StartStoryLevel(ProfilerTools.NewHandStoryLevel.Story11);
                    }
                    gameObject.SetActive(false);
                    CancelInvoke("AddFishEffect");
                    CancelInvoke("AddFishEffect1");
                    LoadPrefab("Prefabs/DoubtfulPage/TeamPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<UIHeroPartyView>().mainObject = gameObject;
                    break;
                case "MainCity":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji3);
                    StartCoroutine(OnClickBuildBtn(Button));
                    break;
                case "MainBtn":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    gameObject.SetActive(false);
                    CancelInvoke("AddFishEffect");
                    CancelInvoke("AddFishEffect1");
                    GetExcelLocalStruct.currrentMainObject = gameObject;
                    GetExcelLocalStruct.LoadPage("Prefabs/RuneSystem/RunePanel", "RunePanel");
                    break;
                // Same page as MainBtn, but RuneSystemHelp.InitData runs first to reset the rune
                // page's data.
                case "SignBtn":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    gameObject.SetActive(false);
                    CancelInvoke("AddFishEffect");
                    CancelInvoke("AddFishEffect1");
                    GetExcelLocalStruct.currrentMainObject = gameObject;
                    RuneSystemHelp.InitData();
                    GetExcelLocalStruct.LoadPage("Prefabs/RuneSystem/RunePanel", "RunePanel");
                    break;
                    
                default:
                    break;
            }

        }
        else
        {

        }
    }
    /// <summary>
    /// Plays the press animation on a building button and then acts on its name; each case ends the
    /// coroutine with yield break after opening a page or sending a request.
    /// </summary>
    IEnumerator OnClickBuildBtn(GameObject Button)
    {
        // A temporary Animator plays bazhangAnimation on the button's Background child for 0.32 s,
        // and only then does the page switch, so the press stays visible. The button must have a
        // Background child.
        Button.transform.Find("Background").gameObject.AddComponent("Animator");
        Animator myAnimator = Button.transform.Find("Background").GetComponent<Animator>();
        myAnimator.runtimeAnimatorController = bazhangAnimation;
        yield return new WaitForSeconds(0.32f);
        Destroy(myAnimator);

        switch (Button.name)
        {
            // In the tutorial the mail branch saves and advances the id, restores the lead button,
            // drops the copy, shows the lead overlay and then clears the
            // GetExcelLocalStruct.newleaedObject reference.
            case "MailBtn":
                if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
                {
                    PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                    myGameManager.NewlbeLeadStruct.currentID++;
                    PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                    DestroyImmediate(PlayerOpenFucHelp.newCopyBtn);
                    GetExcelLocalStruct.newleaedObject.SetActive(true);
                    GetExcelLocalStruct.newleaedObject = null;
                }
                gameObject.SetActive(false);
                CancelInvoke("AddFishEffect");
                CancelInvoke("AddFishEffect1");
                LoadPrefab("Prefabs/MailPage/MailPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<MailSystem.MailUIControl>().mainObject = gameObject;
                yield break;
            // In the tutorial the id is forced to 40 and saved, then advanced to 41 after the
            // treasure page is loaded.
            case "Hero":
                gameObject.SetActive(false);
                CancelInvoke("AddFishEffect");
                CancelInvoke("AddFishEffect1");
                LoadPrefab("Prefabs/Treasure/TreasurePanel", GameObject.Find("UI Root/Camera").transform).GetComponent<TreasurePageControl>().HeroPage = gameObject;
                if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
                {
                    myGameManager.NewlbeLeadStruct.currentID = 40;
                    PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);

                    myGameManager.NewlbeLeadStruct.currentID++;
                    PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                    PlayerOpenFucHelp.newLeadTxt.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                    DestroyImmediate(PlayerOpenFucHelp.newCopyBtn);
                    GetExcelLocalStruct.newleaedObject.SetActive(true);
                }
                yield break;
            // The saved tutorial id is the value before the increment that follows.
            case "Fate":
                if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
                {
                    PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                }
                if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
                {
                  
                    myGameManager.NewlbeLeadStruct.currentID++;
                    PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                    DestroyImmediate(PlayerOpenFucHelp.newCopyBtn);
                    GetExcelLocalStruct.newleaedObject.SetActive(true); 
                }
                CancelInvoke("AddFishEffect");
                CancelInvoke("AddFishEffect1");
                gameObject.SetActive(false);
                LoadPrefab("Prefabs/AltarSystem/AltarPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<AltarPageControl>().heroPage = gameObject;

                yield break;
            // A non-empty cached wall opens at once; otherwise the ACHIEVEWALL_LIST reply fills it
            // and opens the page.
            case "Memorial":
                if (myGameManager.AchieveWall != null && myGameManager.AchieveWall.achieveWall.Count != 0)
                {
                    GetExcelLocalStruct.LoadPage("Prefabs/Achieve/AchieveWall", "AchieveWall");
                    CancelInvoke("AddFishEffect");
                    CancelInvoke("AddFishEffect1");
                    gameObject.SetActive(false);
                    ActivityOrAltar = string.Empty;
                }
                else
                {
                    LoadNetWork();
                    myGameManager.NetworkManager.SendAchieveWallInfo(CS_CMD.CS_REQ_CMD_QUEST_ANNIVERSARY_LIST_REQ, 0, CS_MSGID.CS_REQ_MSGID_QUEST, string.Empty);
                }
                yield break;
            // The shop gets this page as its return target and starts at page number 0.
            case "Shop":
                gameObject.SetActive(false);
                CancelInvoke("AddFishEffect");
                CancelInvoke("AddFishEffect1");
                ShopPageControl myControl = LoadPrefab("Prefabs/ShopSystem/ShopPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<ShopPageControl>();
                myControl.heroPage = gameObject;
                CommonFunctionControl.myReturnPage = CommonFunctionControl.ReturnPage.HeroPage;
                myControl.startPageNum = 0;
                yield break;
            // In the tutorial the id is forced to 32 and saved, then advanced to 33 after the
            // check point page is loaded.
            case "Chip":
                gameObject.SetActive(false);
                CancelInvoke("AddFishEffect");
                CancelInvoke("AddFishEffect1");
                GameObject gObject = LoadPrefab("Prefabs/CheckPointPage/CheckPointPanel", GameObject.Find("UI Root/Camera").transform);
                gObject.GetComponent<CheckPointPageControl>().HeroPage = gameObject;
                if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
                {
                    myGameManager.NewlbeLeadStruct.currentID = 32;
                    PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);

                    myGameManager.NewlbeLeadStruct.currentID++;
                    GetExcelLocalStruct.newleaedObject.SetActive(true);
                    PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                    PlayerOpenFucHelp.newLeadTxt.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                    DestroyImmediate(PlayerOpenFucHelp.newCopyBtn);
                }
                yield break;
            // During guide type 4 or 2 at step 1 the click only reports step 2, and the
            // UPDATE_FUCTION_GUIDE reply opens rune land. Otherwise the guide overlay is cleared
            // and rune land opens directly or after a list request.
            case "Warn":
                if (FunctionGuideControl.guidePage != null && FunctionGuideControl.guideStep == 1 && (FunctionGuideControl.guideType == 4 || FunctionGuideControl.guideType == 2))
                {
                    LoadNetWork();
                    myGameManager.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
                }
                else
                {
                    if (FunctionGuideControl.guidePage != null)
                    {
                        DestroyImmediate(FunctionGuideControl.guidePage);
                    }
                    if (FunctionGuideControl.guideBtn != null)
                    {
                        FunctionGuideControl.guideBtn.SetActive(true);
                    }
                    PBPlayOpenProperty playopenChip = GetExcelLocalStruct.GetPlayProperty(6);
                    PBPlayOpenProperty playopenStarTree = GetExcelLocalStruct.GetPlayProperty(3);
                    // Reaching play property 3's level opens rune land without cached data; below
                    // it, cached rune land info is needed, or else the list is requested and the
                    // DRAG_RUNELANDLIST reply opens the page.
                    if (myGameManager.UserInfo.lv >= playopenStarTree.OpenLv)
                    {
                        gameObject.SetActive(false);
                        CancelInvoke("AddFishEffect");
                        CancelInvoke("AddFishEffect1");
                        GameObject runeObject3 = GameObject.Find("RuneLandPanel(Clone)");
                        if (runeObject3 != null)
                        {
                            DestroyImmediate(runeObject3);
                        }
                        runeObject3 = LoadPrefab("Prefabs/RuneLandSystem/RuneLandPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<RuneLandPageControl>().HeroPage = gameObject;
                        runeObject3 = null;
                    }
                    else if (myGameManager.RuneLandInfo.oneRuneLand.Count > 0)
                    {
                        gameObject.SetActive(false);
                        CancelInvoke("AddFishEffect");
                        CancelInvoke("AddFishEffect1");
                        GameObject runeObject3 = GameObject.Find("RuneLandPanel(Clone)");
                        if (runeObject3 != null)
                        {
                            DestroyImmediate(runeObject3);
                        }
                        runeObject3 = LoadPrefab("Prefabs/RuneLandSystem/RuneLandPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<RuneLandPageControl>().HeroPage = gameObject;
                        runeObject3 = null;
                    }
                    else
                    {
                        LoadNetWork();
                        myGameManager.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(CS_CMD.CS_REQ_CMD_SIGN_MINE_GET_INFO_REG, 0, 0, 0);
                    }
                }
 
                yield break;
            // The InLand page needs play property 5's level; during guide type 3 at step 1 the
            // click only reports step 2, and the reply's type-3 branch opens InLand.
            case "Athletics":
                PBPlayOpenProperty playInLand = GetExcelLocalStruct.GetPlayProperty(5);
                if (myGameManager.UserInfo.lv >= playInLand.OpenLv)
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji3);
                    if (FunctionGuideControl.guidePage != null && FunctionGuideControl.guideStep == 1 && FunctionGuideControl.guideType == 3)
                    {
                        LoadNetWork();
                        myGameManager.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
                    }
                    else
                    {
                        GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/InLandMainPanel", "InLandMainPanel").GetComponent<InLandMainUIControl>().activityObject = gameObject;
                        gameObject.SetActive(false);
                        if (FunctionGuideControl.guideBtn != null)
                        {
                            FunctionGuideControl.guideBtn.SetActive(true);
                        }
                        if (FunctionGuideControl.guidePage != null)
                        {
                            Destroy(FunctionGuideControl.guidePage);
                        }
                    }
                }
                else
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                    GetExcelLocalStruct.CreatePlayOpenTips(playInLand.OpenLv.ToString() + "级开启", 1.5f);
                }
                yield break;
            // During guide type 4 at step 16 the click reports step 17, and the reply opens chip
            // combine; otherwise the overlay is cleared and the page opens here.
            case "ExercisRoom ":
                if (FunctionGuideControl.guidePage != null && FunctionGuideControl.guideType == 4 && FunctionGuideControl.guideStep == 16)
                {
                    LoadNetWork();
                    myGameManager.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
                }
                else
                {
                    if (FunctionGuideControl.guidePage != null)
                    {
                        DestroyImmediate(FunctionGuideControl.guidePage);
                    }
                    if (FunctionGuideControl.guideBtn != null)
                    {
                        FunctionGuideControl.guideBtn.SetActive(true);
                    }
                    gameObject.SetActive(false);
                    CancelInvoke("AddFishEffect");
                    CancelInvoke("AddFishEffect1");
                    LoadPrefab("Prefabs/ChipPage/ChipCombinePanel", GameObject.Find("UI Root/Camera").transform).GetComponent<ChipCombineUIControl>().mainObject = gameObject;
                }
                yield break;
            // Reports the next step during guide type 4 at step 22 with an overlay, or guide type
            // 2 at step 6 even without one; the reply then calls loadMainCity. Any other click
            // clears the guide and opens it directly.
            case "MainCity":
                if ((FunctionGuideControl.guidePage != null && FunctionGuideControl.guideType == 4 && FunctionGuideControl.guideStep == 22) || (FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 6))
                {
                    LoadNetWork();
                    myGameManager.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
                }
                else
                {
                    if (FunctionGuideControl.guidePage != null)
                    {
                        DestroyImmediate(FunctionGuideControl.guidePage);
                    }
                    if (FunctionGuideControl.guideBtn != null)
                    {
                        FunctionGuideControl.guideBtn.SetActive(true);
                    }

                    loadMainCity();
                }
                yield break;
            default:
                yield break;
        }
    }
    /// <summary>
    /// Loads hero spine models into the spawn pool between StartLoad and EndLoad, waiting for that
    /// coroutine to finish before opening the hero container page.
    /// </summary>
    IEnumerator initLoadMainCity()
    {
        StartLoad();
        yield return StartCoroutine(CachePoolHelper.LoadSpineWithPool(myGameManager.HeroInfoList, myGameManager.MySpawnPool, myGameManager.LocalHero, "Prefabs/BattleScene/Actor"));
        loadMainCity();
        EndLoad();
    }
    /// <summary>
    /// Opens the hero container page with this page as current main object, hides the hub and, in
    /// the tutorial, saves and advances the id and restores the lead button and text under
    /// newLeadFather.
    /// </summary>
    void loadMainCity()
    {
        GetExcelLocalStruct.initHeroPageValue();
        GetExcelLocalStruct.currrentMainObject = gameObject;
        GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroContainerPanel", "HeroContainerPanel");
        gameObject.SetActive(false);
        CancelInvoke("AddFishEffect");
        CancelInvoke("AddFishEffect1");
        if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
        {
            PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);

            myGameManager.NewlbeLeadStruct.currentID++;
            GetExcelLocalStruct.newleaedObject.SetActive(true);
            PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
            PlayerOpenFucHelp.newLeadTxt.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
            DestroyImmediate(PlayerOpenFucHelp.newCopyBtn);
        }
    }
    /// <summary>
    /// Caches one hero model per frame: each hero's Model name from its item entry is loaded from
    /// the Actor prefab path into the spawn pool, then the coroutine yields until the next frame.
    /// </summary>
    IEnumerator loadmodle()
    {
        for (int i = 0; i < myGameManager.HeroInfoList.HeroListInfo.Count; i++)
        {
            PBHeroItem heroItem = GetExcelLocalStruct.GetPBHeroItem(myGameManager.HeroInfoList.HeroListInfo[i].itemid);
            string name = heroItem.Model;
            string path = "Prefabs/BattleScene/Actor";
            PrefabPool prefab = CachePoolHelper.GetSpinePrefab(name, path, myGameManager.MySpawnPool);
            CachePoolHelper.CachePrefabObjectWithPool(myGameManager.MySpawnPool, prefab, name);
            yield return 0;
        }
    }
    /// <summary>
    /// Runs loadmodle to completion, then opens the hero container page only when the pool holds
    /// one prefab option per hero; for 5 heroes it needs exactly 5 options, otherwise the page
    /// stays and only the loading state ends.
    /// </summary>
    IEnumerator LoadModel()
    {
        StartLoad();
        yield return StartCoroutine("loadmodle");
        if (myGameManager.MySpawnPool._perPrefabPoolOptions.Count == myGameManager.HeroInfoList.HeroListInfo.Count)
        {
            GetExcelLocalStruct.currrentMainObject = gameObject;
            GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroContainerPanel", "HeroContainerPanel");
            gameObject.SetActive(false);
            CancelInvoke("AddFishEffect");
            CancelInvoke("AddFishEffect1");
            Destroy(GameObject.Find("HeroModelLoading"));
        }
        EndLoad();
        yield return 0;
    }
    /// <summary>
    /// Attaches ClickButtonEffect when the path resolves and skips it silently otherwise. onClick
    /// is assigned, so calling this again for the same button replaces the listener rather than
    /// adding one.
    /// </summary>
    void AddButton(string path)
    {
        if (GameObject.Find(path) != null)
        {
            GameObject addBtn = GameObject.Find(path);
            UIEventListener.Get(addBtn).onClick = ClickButtonEffect;
        }
    }
    /// <summary>
    /// Wires the listener for the top bar, bottom bar and center buildings; ControlFunctionGuide
    /// may already have wired some of them, which is harmless because onClick is replaced.
    /// </summary>
    void AddAllButton()
    {
        AddButton(user_head_btn_path); AddButton(addcoins_btn_path); AddButton(addgems_btn_path); AddButton(addLifes_btn_path);
        AddButton(addLifes_btn_messPath); AddButton(vip_path); AddButton(mail_btn_path); AddButton(prop_btn_path);
        AddButton(buzhen_btn_path); AddButton(skill_btn_path); AddButton(equip_btn_path); AddButton(sign_btn_path); AddButton(playbtn_btn_path);
        AddButton(task_btn_path); AddButton(expense_btn_path); AddButton(chat_btn_path); AddButton(collect_btn_path);
        // The listener goes on the ActivityBtn child, whose name matches the "ActivityBtn" case;
        // the container at activity_btn_path is what Update moves.
        AddButton(activity_btn_path + "/ActivityBtn"); AddButton(sell_btn_path); AddButton(rank_btn_path); AddButton(hero_btn_path); AddButton(fate_btn_path); AddButton(warn_btn_path);
        AddButton(chip_btn_path); AddButton(athletics_btn_path); AddButton(shop_btn_path); AddButton(maincity_btn_path); AddButton(memorial_btn_path); AddButton(wish_btn_path);
    }

    void SetUserHead()
    {
        // The head sprite name is "hero_icon_p" plus the icon number, so icon 3 selects
        // "hero_icon_p3" in the atlas.
        headSprite.spriteName = "hero_icon_p" + myGameManager.UserInfo.icon;
    }

    /// <summary>
    /// Writes the level and "VIP" plus the VIP number, then picks the head frame by VIP tier: 0
    /// uses frame 01 and hides the second sprite; 1 to 4 use 02; 5 to 9 use 03; 10 to 14 use 04; 15
    /// and above, and any negative value, use 05. VIP 7 therefore shows frame 03.
    /// </summary>
    void SetUserLVAndExp()
    {
        lvLabel.text = myGameManager.UserInfo.lv.ToString();
        vipLabel.text = "VIP" + myGameManager.UserInfo.vip.ToString();

        if (myGameManager.UserInfo.vip == 0)
        {

            headBaseSprite1.spriteName = "hero_icon_yingxiongkuan_01";
            headBaseSprite2.gameObject.SetActive(false);
        }
        else if (myGameManager.UserInfo.vip > 0 && myGameManager.UserInfo.vip < 5)
        {
            headBaseSprite1.spriteName = "hero_icon_yingxiongkuan_02";
            headBaseSprite2.gameObject.SetActive(true);
            headBaseSprite2.spriteName = "hero_icon_yingxiongkuan_002";
        }
        else if (myGameManager.UserInfo.vip > 4 && myGameManager.UserInfo.vip < 10)
        {
            headBaseSprite1.spriteName = "hero_icon_yingxiongkuan_03";
            headBaseSprite2.gameObject.SetActive(true);
            headBaseSprite2.spriteName = "hero_icon_yingxiongkuan_003";
        }
        else if (myGameManager.UserInfo.vip > 9 && myGameManager.UserInfo.vip < 15)
        {
            headBaseSprite1.spriteName = "hero_icon_yingxiongkuan_04";
            headBaseSprite2.gameObject.SetActive(true);
            headBaseSprite2.spriteName = "hero_icon_yingxiongkuan_004";
        }
        else
        {
            headBaseSprite1.spriteName = "hero_icon_yingxiongkuan_05";
            headBaseSprite2.gameObject.SetActive(true);
            headBaseSprite2.spriteName = "hero_icon_yingxiongkuan_005";
        }

    }

    /// <summary>
    /// The name stays blank in the tutorial until the tutorial id reaches 17.
    /// </summary>
    void SetUserName()
    {
        if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0 && myGameManager.NewlbeLeadStruct.currentID < 17)
        {
            nameLabel.text = string.Empty;
        }
        else
        {
            nameLabel.text = myGameManager.UserInfo.name;
        }
    }

    public void SetCoinsNum()
    {
        coinsLabel.text = myGameManager.UserInfo.gold.ToString();
    }

    public void SetGemsNum()
    {
        gemsLabel.text = myGameManager.UserInfo.diamond.ToString();
    }

    public void SetMailNum()
    {
        int num = MailSystem.MailPageHelper.NewMailNum;

        if (num > 0)
        {
            redPoint_mail.SetActive(true);
        }
        else
        {
            redPoint_mail.SetActive(false);
        }
    }

    /// <summary>
    /// Shows current and maximum life as "current/limit", for example "45/120".
    /// </summary>
    public void SetLifeNum()
    {
        lifeLabel.text = myGameManager.UserInfo.phyRe + "/" + myGameManager.UserInfo.PhyReLimit;
    }

    /// <summary>
    /// Only acts while the page is active. A red point is created under the task button, at local
    /// (30, 25) and 14 by 14 pixels, when achievements are pending, sign-in is not done or eatstate
    /// is 1; otherwise an existing marker is destroyed. It is created only when none exists, so
    /// repeated calls never stack markers.
    /// </summary>
    public void SetAchieveNum()
    {
        if (gameObject.activeSelf)
        {
            if (myGameManager.UserInfo.AchieveInfoCount > 0 || myGameManager.SignInStruct.isSignIn == 0 || myGameManager.UserInfo.eatstate == 1)
            {
                if (taskNumObject == null)
                {
                    taskNumObject = Instantiate(Resources.Load("Prefabs/HeroContersPage/redPoint")) as GameObject;
                    taskNumObject.transform.parent = taskBtn.transform;
                    taskNumObject.transform.localPosition = new Vector3(30, 25, 0);
                    taskNumObject.transform.localScale = Vector3.one;
                    taskNumObject.GetComponent<UISprite>().width = 14;
                    taskNumObject.GetComponent<UISprite>().height = 14;
                }
            }
            else
            {
                if (taskNumObject != null)
                {
                    Destroy(taskNumObject);
                }
            }
        }
    }

    /// <summary>
    /// Loads the prop page under UI Root/Camera without replacing any existing page.
    /// </summary>
    void getPropInfoCallBack()
    {
        LoadNewPage(string.Empty, "Prefabs/PropPage/PropPanel", "UI Root/Camera");
    }

    /// <summary>
    /// With a destroy name, the new page loads only if an object with that name was found and
    /// destroyed. With an empty name it always loads, and a name given but not found loads nothing.
    /// </summary>
    void LoadNewPage(string _destroyName, string _loadName, string _parentName)
    {
        if (_destroyName != string.Empty && GameObject.Find(_destroyName) != null)
        {
            Destroy(GameObject.Find(_destroyName));
            LoadPrefab(_loadName, GameObject.Find(_parentName).transform, Vector3.zero);
        }
        else if (_destroyName == string.Empty)
        {
            LoadPrefab(_loadName, GameObject.Find(_parentName).transform, Vector3.zero);
        }
    }

    /// <summary>
    /// Instantiates a Resources prefab under the given parent and resets its local position to
    /// localPos, with zero rotation and unit scale; a name missing from Resources makes Instantiate
    /// fail.
    /// </summary>
    GameObject LoadPrefab(string name, Transform parent, Vector3 localPos)
    {
        GameObject loadPrefabObject = Resources.Load(name) as GameObject;
        GameObject clonePrefab = Instantiate(loadPrefabObject) as GameObject;
        clonePrefab.transform.parent = parent;
        clonePrefab.transform.localPosition = localPos;
        clonePrefab.transform.localRotation = Quaternion.Euler(Vector3.zero);
        clonePrefab.transform.localScale = Vector3.one;
        return clonePrefab;
    }
    /// <summary>
    /// Requests the mail list once per login, outside the tutorial. StartLogin is cleared before
    /// the request, so only the first call sends it, and the MAIL_LIST_REQUEST reply updates the
    /// mail red point.
    /// </summary>
    void LoadNewMailByLogin()
    {
        if (myGameManager.NewlbeLeadStruct.isNewlbeLead == 0)
        {
            if (MailSystem.MailPageHelper.StartLogin == 1)
            {
                MailSystem.MailPageHelper.StartLogin = 0;
                myGameManager.NetworkManager
                .SendMailListReq();
            }
        }
    }
    #region 活动功能开启控制

    /// <summary>
    /// Guide type 2 before step 5: scrolls to 1 and points the guide at Warn, whose click reports
    /// step 2 and leads to rune land.
    /// </summary>
    void starTreeEvent_2_1()
    {
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.StarTree)
        {
            XTool.XDebug.Log("currentTye:" + FunctionGuideControl.guideType + "current step:" + FunctionGuideControl.guideStep);
            if (FunctionGuideControl.guideType == 2)
            {
                InvokeRepeating("setScrollBarIsOne", 0f, 0.02f);
                FunctionGuideControl.guideBtn = GameObject.Find("HeroPanel(Clone)/CenterPanel/CenterScrollView/Warn");
                GameObject guideObject = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, 1, new Vector3(0f, 200f, 0f), new Vector3(-10, 50, 0), new Vector3(299, -180, 0));
                UIEventListener.Get(guideObject).onClick = ClickButtonEffect;
            }
        }
    }

    /// <summary>
    /// Guide type 2 at steps 5 to 9: scrolls to 0 and points the guide at MainCity, whose click at
    /// step 6 reports step 7 and loads the main city.
    /// </summary>
    void starTreeEvent_7_1()
    {
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.StarTree)
        {
            XTool.XDebug.Log("currentTye:" + FunctionGuideControl.guideType + "current step:" + FunctionGuideControl.guideStep);
            if (FunctionGuideControl.guideType == 2)
            {
                InvokeRepeating("setScrollBarIsZero", 0f, 0.02f);
                FunctionGuideControl.guideBtn = GameObject.Find("HeroPanel(Clone)/CenterPanel/CenterScrollView/MainCity");
                GameObject guideObject = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, 1, new Vector3(17, 225, 0), new Vector3(-10, 70, 0), new Vector3(149, -130, 0));
                UIEventListener.Get(guideObject).onClick = ClickButtonEffect;
            }
        }
    }
    #endregion
    #endregion
}
