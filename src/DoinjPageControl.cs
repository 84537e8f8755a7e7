/*
 * Builds and runs the activity page. Start keeps the local activity rows that have server progress
 * records, sorts them, and lists regular, buy-gift and whole-server entries in one column. It then
 * fills the centre scroll view with the selected entry's description and reward rows.
 * HandleBtnEvent handles every click and dispatches on the clicked object's name. Claims send a
 * request and set issendMessage. The matching reply in onMessageSuccessCallback updates the cached
 * GameManager lists, the button and the player's local resources. currentDoinj's name ("BuyItem",
 * "SeverItem" or the prefab clone name) selects which dictionary and rebuild method apply.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;
using GameTool;
using lolprotocol;
using XTool;
using System;

/// <summary>
/// Network replies arrive through the two overridden callbacks below. LoadNetWork and LoadPrefab
/// are used without qualification and are not declared in this class, so they come from
/// GameBehaviour or its bases.
/// </summary>
public class DoinjPageControl : GameBehaviour
{
    /// <summary>
    /// 字段区
    /// </summary>
    #region
    //公共字段区
    private List<GameObject> doinjEffectsCopy = new List<GameObject>();
    /// <summary>
    /// Hierarchy prefix of the centre frame. Start and initLable append child names such as "Scroll
    /// View", "CurrTime", "Go" and the corner markers "GameObject1"/"GameObject2". Renaming those
    /// scene objects breaks the GameObject.Find calls here.
    /// </summary>
    private string comCenterPath = "DoinjPage/FramePanel/Frame/Frame1/";
    /// <summary>
    /// The four atlases are public fields of the component. SetIconItemMessage picks one by item id
    /// bucket: propAtla for buckets 0 and 14, equipAtla for 11, skillAtla for 13 and herosoulAtla
    /// for 17. ClearAll sets all of them to null.
    /// </summary>
    public UIAtlas propAtla;
    public UIAtlas equipAtla;
    public UIAtlas skillAtla;
    public UIAtlas herosoulAtla;
    /// <summary>
    /// rightViewParent holds the activity entries, and SetCurrentDoinjState walks its children.
    /// centerViewParent holds the description label and the reward rows. Both are found once in
    /// Start.
    /// </summary>
    GameObject rightViewParent;
    GameObject centerViewParent;
    /// <summary>
    /// Prefabs for the activity entry, the regular or server reward row, the buy row and the reward
    /// icon. Start loads them, and ClearAll drops the references.
    /// </summary>
    GameObject doinjItemPre;
    GameObject rewardGrounpPre;
    GameObject buyrewardGroupPre;
    GameObject rewardItemPre;
    GameObject goBtn;
    /// <summary>
    /// Reset to 0 after every rebuild of the centre view.
    /// </summary>
    UIScrollBar centerScollBar;
    /// <summary>
    /// dateTime shows the server date taken in Start. currentActivity shows the selected activity's
    /// name and is rewritten by every rebuild method.
    /// </summary>
    UILabel dateTime;
    UILabel currentActivity;
    /// <summary>
    /// 当前选中的活动
    /// </summary>
    GameObject currentDoinj;
    /// <summary>
    /// 点击的奖励领取按钮的活动
    /// </summary>
    GameData.DoinjStruct isgetDoinjStruct;
    /// <summary>
    /// Working copy of the activity table. handleDoinjList refills its list with the rows that have
    /// server records, SordDoinjList reorders it in place, and CreatDoinjItem turns each row into a
    /// list entry.
    /// </summary>
    GameData.PBDoinj tempProperty = new GameData.PBDoinj();
    /// <summary>
    /// Maps each kept table row to its server progress records, sorted by ascending id. The k-th
    /// record therefore pairs with reward row k and with the k-th '|' piece of Need.
    /// </summary>
    Dictionary<GameData.PBDoinjProperty, DoinjTempStruct> tempStructByProperty = new Dictionary<GameData.PBDoinjProperty, DoinjTempStruct>();
    /// <summary>
    /// Regular list entry GameObject to its table row. CreatRewardGrounp, SetCurrentDoinjState, Go
    /// and the regular claim path read it.
    /// </summary>
    Dictionary<GameObject, GameData.PBDoinjProperty> propertyByObject = new Dictionary<GameObject, GameData.PBDoinjProperty>();
    /// <summary>
    /// Reward rows currently in the centre view. Each Creat*Group method destroys and empties it
    /// before building new rows.
    /// </summary>
    List<GameObject> rewardGroup = new List<GameObject>();
    /// <summary>
    /// Reward strings Reward1 to Reward7 of the selected regular or server activity, in order. A
    /// regular row indexes it by row number, and a server row by giftid-1. Claim handlers copy one
    /// entry into isGetString.
    /// </summary>
    List<string> rewardStrings = new List<string>();
    /// <summary>
    /// Claim button to progress record, filled by SetReardGroupMessage. Dictionary.Add throws on a
    /// duplicate key, so CreatRewardGrounp clears it first.
    /// </summary>
    Dictionary<GameObject, GameData.DoinjStruct> doinjStructByRewardBtn = new Dictionary<GameObject, GameData.DoinjStruct>();
    //储存图标和其对击的id
    Dictionary<GameObject, int> iconItemidByObject = new Dictionary<GameObject, int>();

    //预处理活动逻辑
    long twoDaysTo = 2 * 24 * 60 * 60;
    /// <summary>
    /// Taken once in Start from nowTime scaled by 1000. Elsewhere nowTime is compared with second
    /// counts. GetTimeString derives today's 00:00:00 and 23:59:59 from this value, so the "today"
    /// and "tomorrow" labels follow the time the page opened.
    /// </summary>
    DateTime currentDatetime = default(DateTime);
    /// <summary>
    /// Buy entry GameObject to its sale row. CreatDoinjItem fills it, and CreatBuyRewardGroup, the
    /// buy claim path and SetCurrentDoinjState read it.
    /// </summary>
    private Dictionary<GameObject, PBDoingsaleProperty> buyPropertyByObject = new Dictionary<GameObject, PBDoingsaleProperty>();
    /// <summary>
    /// The IsGet button of the request in flight. The reply handlers restyle it and destroy the
    /// effect beside it. issendMessage keeps another click from replacing it before the reply
    /// arrives.
    /// </summary>
    private GameObject isgetCurrentBtn;
    /// <summary>
    /// True from sending a request until its reply or failure. HandleBtnEvent ignores every click
    /// meanwhile, Return included. It is cleared by onMessageFailCallback, by the DOINJ_SAVE_DATE
    /// and default branches, by handleIconEvent, and by the buy branch of handleSeverBuyEvent.
    /// </summary>
    private bool issendMessage;
    /// <summary>
    /// Reward string of the row being claimed, in the form "id:num|id:num|". handleIconEvent parses
    /// it after a successful claim.
    /// </summary>
    private string isGetString = string.Empty;
    /// <summary>
    /// Server entry GameObject to its table row. Selection, claim, Go and DOINJ_SAVE_DATE all look
    /// up currentDoinj in it.
    /// </summary>
    private Dictionary<GameObject, PBDoingallseverProperty> severPropertyByObject = new Dictionary<GameObject, PBDoingallseverProperty>();
    /// <summary>
    /// Prefix of the PlayerPrefs red-dot keys. setBuyItemMessage and setSeverItemMessage build the
    /// same prefix directly from UserInfo.uid.
    /// </summary>
    private string uidstring = string.Empty;
    /// <summary>
    /// Shared scene camera whose UIViewport this page binds to the centre frame. Several paths
    /// reset it to full screen, and OnDestroy resets it last.
    /// </summary>
    private GameObject PlayerCamera;

    #endregion
    /// <summary>
    /// 主页面函数
    /// </summary>
    void Start()
    {
        // Registers the activity module with the profiler, then builds the page. Order matters
        // below: initLable must find dateTime before it is written, handleDoinjList must fill
        // tempProperty before sorting, and CreatDoinjItem must choose currentDoinj before the
        // first reward group is built.
        ChannelManager.Instance.profilerTool.ModelObserve(ProfilerTools.ModelName.Activity);

        // Clips the camera to the rectangle between two corner markers of the centre frame. Update
        // re-evaluates this binding every frame through SetCamaraViewPort.
        PlayerCamera = GameObject.Find("PlayerCamera");
        UIViewport viewport = PlayerCamera.GetComponent<UIViewport>();
        viewport.topLeft = GameObject.Find(comCenterPath + "GameObject1").transform;
        viewport.bottomRight = GameObject.Find(comCenterPath + "GameObject2").transform;
        // Cached once because SetDoinjItemMessage and SetCurrentDoinjState build PlayerPrefs keys
        // from it.
        uidstring = GameManager.Instance.UserInfo.uid.ToString();

        // Each rebuild resets this bar to 0.
        centerScollBar = GameObject.Find(comCenterPath + "Scroll Bar").GetComponent<UIScrollBar>();

        //提前加载需要的预制件
        doinjItemPre = Resources.Load("Prefabs/Doinj/doinjItem") as GameObject;
        // The prefabs are loaded once and instantiated per row. The as cast yields null if nothing
        // exists at a path.
        rewardGrounpPre = Resources.Load("Prefabs/Doinj/doinjRewardItem") as GameObject;
        buyrewardGroupPre = Resources.Load("Prefabs/Doinj/buyRewardItem") as GameObject;
        rewardItemPre = Resources.Load("Prefabs/Doinj/rewardIconItem") as GameObject;
        //获取父控件
        rightViewParent = GameObject.Find("DoinjPage/FramePanel/Frame/Frame2/Scroll View");
        // Parent of the description label and reward rows. The rebuild methods also look up the
        // old description label under it by name.
        centerViewParent = GameObject.Find(comCenterPath + "Scroll View");
        //初始化按钮和文本
        initLable();
        //获取当前时间，显示时间
        currentDatetime = Tool.CovertDataTime(GameManager.Instance.DoinjList.nowTime * 1000);
        //初始化日期
        dateTime.text = currentDatetime.Year.ToString() + "年" + currentDatetime.Month.ToString() + "月" + currentDatetime.Day.ToString() + "日";
        //处理活动逻辑
        handleDoinjList();
        //排序方法
        PBDoinj doing = SordDoinjList(tempProperty);
        //创建活动列表
        CreatDoinjItem(doing);

        // Builds the centre view for the entry CreatDoinjItem selected. Regular entries are
        // created first, so a buy or server entry is selected only when no regular row was kept. A
        // server entry built here uses the cached total value, with no sync request. The names
        // tested are the ones CreatDoinjItem assigns.
        if (currentDoinj.name == "BuyItem")
        {
            CreatBuyRewardGroup(currentDoinj);
        }
        else
        {
            if (currentDoinj.name == "SeverItem")
            {
                CreatSeverRewardGroup(currentDoinj);
            }
            else
            {
                CreatRewardGrounp(currentDoinj);
            }
        }
        // Highlights the selected entry and stores its red-dot flag.
        SetCurrentDoinjState();
        // Starts the centre view at the top.
        centerScollBar.value = 0;
    }
    /// <summary>
    /// Set by the Go branch to "shop" or "Recharge" just before this page is hidden. It is never
    /// reset afterwards, so every later OnEnable repeats the check with the same page name.
    /// </summary>
    private string currentReturnPageName = string.Empty;

    /// <summary>
    /// Runs on each activation, including the first one before Start. The empty-name test skips
    /// that first call, when currentDoinj is still null. After a return from the shop or recharge
    /// page, it refreshes the selected activity when the counters set by Go show a change.
    /// </summary>
    void OnEnable()
    {
        if (currentReturnPageName != string.Empty)
        {
            if (currentDoinj.name == "SeverItem")
            {
                // && binds tighter than ||. The test is therefore (doinjAddNum > 0 and back from
                // "shop") or (doinjAddNum - beforeExpendGie > 0 and back from "Recharge"). The Go
                // branch zeroes doinjAddNum and, for recharge, stores beforeExpendGie before
                // leaving.
                if (GetExcelLocalStruct.doinjAddNum > 0 && currentReturnPageName == "shop"
                    || (GetExcelLocalStruct.doinjAddNum - beforeExpendGie) > 0 && currentReturnPageName == "Recharge") //是否使用元宝
                {
                    // Finds the first server record whose actid modulo 1100 equals the table ID;
                    // for example, actid 1103 matches ID 3. If no record matches, SaveSeverDataid
                    // keeps the value from the previous request.
                    PBDoingallseverProperty property = severPropertyByObject[currentDoinj];
                    foreach (TotaldoinjStruct s in GameManager.Instance.TotaldoinjList.totaldoinjList)
                    {
                        if (s.actid % 1100 == property.ID)
                        {
                            SaveSeverDataid = s.actid;
                            break;
                        }
                    }

                    // The reply is DOINJ_SAVE_DATE. Its handler stores the new value, rebuilds the
                    // server rows and clears issendMessage.
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendActOp(CS_CMD.CS_REQ_CMD_SYNC_SER_ACT_REQ, SaveSeverDataid, 0);
                    issendMessage = true;
                }
            }
            else
            {
                // Only regular entries are refreshed after a recharge, and buy entries are left as
                // they are. The rebuild runs if the counter difference is positive or, failing
                // that, whenever the entry has Type 6.
                if (currentDoinj.name != "BuyItem" && currentReturnPageName == "Recharge")
                {
                    if (GetExcelLocalStruct.doinjAddNum - beforeExpendGie > 0)
                    {
                        CreatRewardGrounp(currentDoinj);
                        centerScollBar.value = 0;
                        SetCurrentDoinjState();
                    }
                    else
                    {
                        // propertyByObject is keyed only by regular entries. The BuyItem test
                        // above keeps this lookup from throwing KeyNotFoundException.
                        if (propertyByObject[currentDoinj].Type == 6)
                        {
                            CreatRewardGrounp(currentDoinj);
                            centerScollBar.value = 0;
                            SetCurrentDoinjState();
                        }
                    }
                    
                }
            }
        }
    }
    #region

    /// <summary>
    /// 设置摄像机view端口
    /// </summary>
    void SetCamaraViewPort()
    {
        // Checks every frame whether any of these named panels exists. The icon click, Go and the
        // reward pages create objects with these names. While one exists, the viewport is
        // released, the camera is set to full screen with orthographic size 1, and all tracked
        // effects are moved to local zero.
        if (GameObject.Find("propShow") != null || GameObject.Find("EquipChangePanel") != null
            || GameObject.Find("SkillChangePanel") != null || GameObject.Find("OpenGainItemShowPage(Clone)") != null
            || GameObject.Find("GiftShowPage(Clone)") != null || GameObject.Find("showActivity") != null)
        {
            PlayerCamera.GetComponent<UIViewport>().topLeft = null;
            PlayerCamera.GetComponent<UIViewport>().bottomRight = null;
            PlayerCamera.GetComponent<Camera>().orthographicSize = 1f;
            PlayerCamera.GetComponent<Camera>().rect = new Rect(0, 0, 1, 1);
            foreach (var e in doinjEffectsCopy)
            {
                if (e != null)
                {
                    e.transform.localPosition = Vector3.zero;
                }
            }
            // The gain page is moved to the Player layer on every frame while it exists.
            GameObject gainShowPage = GameObject.Find("OpenGainItemShowPage(Clone)");
            if (gainShowPage != null)
            {
                GetExcelLocalStruct.SetLayer(gainShowPage, LayerMask.NameToLayer("Player"));
            }
        }
        else
        {
            // With no overlay, the viewport is re-bound to the corner markers every frame. The
            // effects return to the 50-unit upward offset they get when created.
            PlayerCamera.GetComponent<UIViewport>().topLeft = GameObject.Find(comCenterPath + "GameObject1").transform;
            PlayerCamera.GetComponent<UIViewport>().bottomRight = GameObject.Find(comCenterPath + "GameObject2").transform;
            foreach (var e in doinjEffectsCopy)
            {
                if (e != null)
                {
                    e.transform.localPosition = Vector3.up * 50f;
                }
            }
        }
    }

    /// <summary>
    /// Camera state is recomputed every frame rather than on panel open or close.
    /// </summary>
    void Update()
    {
        SetCamaraViewPort();
    }

    #endregion
    /// <summary>
    /// 页面初始化
    /// </summary>
    #region

    /// <summary>
    /// 初始化按钮和文本
    /// </summary>
    void initLable()
    {
        // Go and Return both route to HandleBtnEvent, which dispatches on the object name. The
        // scene objects must keep the names "Go" and "Return".
        dateTime = GameObject.Find(comCenterPath + "CurrTime").GetComponent<UILabel>();
        currentActivity = GameObject.Find(comCenterPath + "CurrAcName").GetComponent<UILabel>();
        goBtn = GameObject.Find(comCenterPath + "Go");
        UIEventListener.Get(goBtn).onClick = HandleBtnEvent;
        UIEventListener.Get(GameObject.Find("DoinjPage/FramePanel/Frame/Return")).onClick = HandleBtnEvent;
    }

    #endregion
    /// <summary>
    /// 所有事件方法
    /// </summary>
    #region

    private int beforeExpendGie;
    /// <summary>
    /// Reports a gift purchase to the profiler. Index 1 to 5 selects bagN and priceN from the sale
    /// row. An index of 0 or below, or a null row, reports nothing. An index above 5 still reports,
    /// with item 0 and price 0. HandleBtnEvent passes the buyid parsed from the row name.
    /// </summary>
    private void PropProfilerTool(int index, PBDoingsaleProperty saleProperty9)
    {
        int itemid = 0;
        int price = 0;
        if (index > 0 && saleProperty9 != null)
        {
            switch (index)
            {
                case 1:
                    itemid = saleProperty9.bag1;
                    price = saleProperty9.price1;
                    break;
                case 2:
                    itemid = saleProperty9.bag2;
                    price = saleProperty9.price2;
                    break;
                case 3:
                    itemid = saleProperty9.bag3;
                    price = saleProperty9.price3;
                    break;
                case 4:
                    itemid = saleProperty9.bag4;
                    price = saleProperty9.price4;
                    break;
                case 5:
                    itemid = saleProperty9.bag5;
                    price = saleProperty9.price5;
                    break;
                default:
                    break;
            }
            ChannelManager.Instance.profilerTool.BuyGif(itemid, 1, price);
        }
    }
    /// <summary>
    /// 按钮点击事件方法
    /// </summary>
    /// <param name="btn"></param>
    void HandleBtnEvent(GameObject btn)
    {
        // While a request is pending, every click is dropped. This keeps isgetCurrentBtn,
        // currentDoinj and the current* ids pointing at the request in flight.
        if (issendMessage)
        {
            return;
        }
        switch (btn.name)
        {
            // A server entry does not build its rows on selection. It first asks for the current
            // total value, and the DOINJ_SAVE_DATE reply builds them. Re-clicking the selected
            // entry does nothing.
            case "SeverItem":
                if (currentDoinj!= btn)
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    currentDoinj = btn;

                    PBDoingallseverProperty property = severPropertyByObject[currentDoinj];
                    foreach (TotaldoinjStruct s in GameManager.Instance.TotaldoinjList.totaldoinjList)
                    {
                        if (s.actid % 1100 == property.ID)
                        {
                            SaveSeverDataid = s.actid;
                            break;
                        }
                    }

                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendActOp(CS_CMD.CS_REQ_CMD_SYNC_SER_ACT_REQ, SaveSeverDataid, 0);
                    issendMessage = true;
                }
                break;
            // Buy entries build at once from the cached purchase records.
            case "BuyItem":
                if (currentDoinj != btn)
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    currentDoinj = btn;
                    CreatBuyRewardGroup(btn);
                    centerScollBar.value = 0;
                    SetCurrentDoinjState();
                }
                break;
            // The claim path depends on the row's name from build time. Buy rows are named
            // "buy"+buyid, server rows "sever"+giftid, and regular rows carry a bare index. A
            // request is sent only when the button shows the "activity_btn_lu" sprite. Any other
            // state plays dianji2 and does nothing.
            case "IsGet":
                isgetCurrentBtn = btn;
                // Regular rows are named by digits only, so they never match "buy" or "sever".
                if (btn.transform.parent.name.Contains("buy"))
                {
                    if (btn.transform.FindChild("Background").GetComponent<UISprite>().spriteName == "activity_btn_lu")
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        // Finds the purchase record by actid modulo 1200. currentGetID keeps its
                        // previous value if nothing matches. handleSeverBuyEvent later branches on
                        // currentGetID > 1200.
                        PBDoingsaleProperty saleProperty9 = buyPropertyByObject[currentDoinj];
                        foreach (BuyGiftDoinjStruct t in GameManager.Instance.BuyDoinjList.buydoinjList)
                        {
                            if (t.actid % 1200 == saleProperty9.ID)
                            {
                                currentGetID = t.actid;
                                break;
                            }
                        }
                        // Substring(3) drops "buy": "buy2" gives 2. The reply indexes
                        // DoinjSaleGiftList[buyid-1] with this number.
                        currentGetGiftID = int.Parse(btn.transform.parent.name.Substring(3));
                        PropProfilerTool(currentGetGiftID, saleProperty9);
                        LoadNetWork();
                        // Sends the activity id and gift number. The reply is DOINJ_BUY_GIFT.
                        GameManager.Instance.NetworkManager.SendActOp(CS_CMD.CS_REQ_CMD_ACT_BUY_REQ, currentGetID, currentGetGiftID);
                        issendMessage = true;
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    }
                }
                else
                {
                    if (btn.transform.parent.name.Contains("sever"))
                    {
                        if (btn.transform.FindChild("Background").GetComponent<UISprite>().spriteName == "activity_btn_lu")
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                            // Looks up the server record with the same modulo-1100 match used on
                            // selection.
                            PBDoingallseverProperty sallPro = severPropertyByObject[currentDoinj];
                            foreach (TotaldoinjStruct s in GameManager.Instance.TotaldoinjList.totaldoinjList)
                            {
                                if (s.actid % 1100 == sallPro.ID)
                                {
                                    currentGetID = s.actid;
                                    break;
                                }
                            }
                            // Substring(5) drops "sever": "sever4" gives 4. That selects
                            // rewardStrings[3], the same giftid-1 mapping CreatSeverRewardGroup
                            // uses. The reply is DOINJ_SERVER_REWARD.
                            currentGetGiftID = int.Parse(btn.transform.parent.name.Substring(5));
                            isGetString = rewardStrings[currentGetGiftID - 1];
                            LoadNetWork();
                            GameManager.Instance.NetworkManager.SendActOp(CS_CMD.CS_REQ_CMD_SERVER_ACT_REQ, currentGetID, currentGetGiftID);
                            issendMessage = true;
                        }
                        else
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                        }
                    }
                    else
                    {
                        if (btn.transform.FindChild("Background").GetComponent<UISprite>().spriteName == "activity_btn_lu")
                        {
                            //获取当前点击行数
                            int curIndex = int.Parse(btn.transform.parent.name);
                            // The row name is an index into both the sorted records and the '|'
                            // pieces of Need: row 2 reads doinjTemp[2] and the third Need piece.
                            // An empty piece leaves totalNeed at 0, so any value qualifies.
                            isgetDoinjStruct = tempStructByProperty[propertyByObject[currentDoinj]].doinjTemp[curIndex];
                            int totalNeed = 0;
                            if (HeroCommonFunctions.GetStringsByString(propertyByObject[currentDoinj].Need, '|')[curIndex] != string.Empty)
                            {
                                totalNeed = int.Parse(HeroCommonFunctions.GetStringsByString(propertyByObject[currentDoinj].Need, '|')[curIndex]);
                            }

                            isGetString = rewardStrings[curIndex];
                            // canGet 0 means unclaimed, and HandleRewardEvent sets it to 1. The
                            // value-versus-need test is repeated here before the request goes out.
                            if (isgetDoinjStruct.canGet == 0)
                            {
                                if (isgetDoinjStruct.val >= totalNeed)
                                {
                                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                                    LoadNetWork();
                                    // Sends the record id. The reply ACHIEVE_REWARD is handled by
                                    // HandleRewardEvent.
                                    GameManager.Instance.NetworkManager.SendAchieveOp(CS_CMD.CS_REQ_CMD_QUEST_REWARD_REQ, isgetDoinjStruct.id, CS_MSGID.CS_REQ_MSGID_SG);
                                    issendMessage = true;
                                }
                                else
                                {
                                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                                }
                            }
                            else
                            {
                                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                            }
                        }
                        else
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                        }
                    }
                }
                break;
            // Reward icons open a detail page chosen by item id / 100000, so 1400123 gives 14. In
            // bucket 14, Types 1, 3 and 4 open the prop page and Type 2 opens the gift contents
            // page. Bucket 11 opens the equipment panel and 13 the skill panel, each with its
            // *ChangePage flag false. Other buckets only reset the camera.
            case "rewardIconItem(Clone)":
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                int itemId = iconItemidByObject[btn];
                // Same full-screen reset as the overlay branch of SetCamaraViewPort. The page
                // names opened below are among those it looks for, so it keeps this state while
                // they exist.
                PlayerCamera.GetComponent<UIViewport>().topLeft = null;
                PlayerCamera.GetComponent<UIViewport>().bottomRight = null;
                PlayerCamera.GetComponent<Camera>().orthographicSize = 1f;
                PlayerCamera.GetComponent<Camera>().rect = new Rect(0, 0, 1, 1);
                foreach (var e in doinjEffectsCopy)
                {
                    if (e != null)
                    {
                        e.transform.localPosition = Vector3.zero;
                    }
                }
                switch (itemId / 100000)
                {
                    case 14:
                        PBItemProperty ite = GetExcelLocalStruct.GetPBItemProperty(itemId);
                        if (ite.Type == 1 || ite.Type == 3 || ite.Type == 4)
                        {
                            PropShowPageControl pro = GetExcelLocalStruct.LoadPage("Prefabs/ShowPage/PropShowPage", "propShow").GetComponent<PropShowPageControl>();
                            pro.propStruct = GetExcelLocalStruct.Getprop(itemId);
                            pro.prop = ite;
                        }
                        else if (ite.Type == 2)
                        {
                            GameObject giftShowPage = GameTool.Tool.LoadPrefab("Prefabs/ActivitySystem/GradeBoss/GiftShowPage",GameObject.Find("UI Root").transform);
                            giftShowPage.GetComponent<GiftShowPageControl>().CreatGiftContainItemShowControl(ite.Contain, ite.ID, false);
                            GetExcelLocalStruct.SetLayer(giftShowPage, LayerMask.NameToLayer("Player"));
                        }
                        break;
                    case 11:
                        equipChangeSeting eqe = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/EquipChange/EquipChangePanel", "EquipChangePanel").GetComponent<equipChangeSeting>();
                        eqe.IsEquipChangePage = false;
                        eqe.equipitem = GetExcelLocalStruct.GetPBEquipItem(itemId);
                        break;
                    case 13:
                        SkillChangeSeting ske = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/SkillChange/SkillChangePanel", "SkillChangePanel").GetComponent<SkillChangeSeting>();
                        ske.IsSkillChangePage = false;
                        ske.skillItem = GetExcelLocalStruct.GetSkillItem(itemId);
                        break;
                    default:
                        break;
                }
                break;
            // Regular entries keep the prefab clone name, because CreatDoinjItem renames only buy
            // and server entries.
            case "doinjItem(Clone)":
                if (currentDoinj != btn)
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    currentDoinj = btn;
                    CreatRewardGrounp(currentDoinj);
                    centerScollBar.value = 0;
                    SetCurrentDoinjState();
                }
                break;
            // Releases the camera, then jumps to the page named by the selected row's Go text. Buy
            // entries leave goString empty, so no case matches, and CreatBuyRewardGroup hides Go
            // for them anyway.
            case "Go":
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                PlayerCamera.GetComponent<UIViewport>().topLeft = null;
                PlayerCamera.GetComponent<UIViewport>().bottomRight = null;
                PlayerCamera.GetComponent<Camera>().orthographicSize = 1f;
                PlayerCamera.GetComponent<Camera>().rect = new Rect(0, 0, 1, 1);
                foreach (var e in doinjEffectsCopy)
                {
                    if (e != null)
                    {
                        e.transform.localPosition = Vector3.zero;
                    }
                }
                string goString = string.Empty;
                if (currentDoinj.name == "SeverItem")
                {
                    goString = severPropertyByObject[currentDoinj].Go;
                }
                else
                {
                    if (currentDoinj.name != "BuyItem")
                    {
                        goString = propertyByObject[currentDoinj].Go;
                    }
                }
                switch (goString)
                {
                    // Zeroes doinjAddNum, which OnEnable checks on return. The shop receives this
                    // page's GameObject and this page is hidden, so it is re-activated rather than
                    // rebuilt later.
                    case "神秘商店":
                        currentReturnPageName = "shop";
                        GetExcelLocalStruct.doinjAddNum = 0;
                        ShopPageControl shopCon = LoadPrefab("Prefabs/ShopSystem/ShopPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<ShopPageControl>();
                        shopCon.buyPropid = 0;
                        shopCon.heroPage = this.gameObject;
                        this.gameObject.SetActive(false);
                        break;
                    // Stores expendGemNum in beforeExpendGie. On return, OnEnable compares
                    // doinjAddNum minus that snapshot against 0.
                    case "充值":
                        GetExcelLocalStruct.doinjAddNum = 0;
                        beforeExpendGie = GameManager.Instance.UserInfo.expendGemNum;
                        currentReturnPageName = "Recharge";
                        
                        GameObject rechargeW = GameTool.Tool.LoadPrefab("Prefabs/Recharge/RechargePanel",GameObject.Find("Camera").transform);
                        rechargeW.GetComponent<RechargeSystem.RechargeUIControl>().mainObject = this.gameObject;
                        this.gameObject.SetActive(false);
                        break;
                    case "征战":
                        //计算当前征战章节
                        if (GameManager.Instance.BattleInfo.battle.Count > 0)
                        {
                            // Chapter number for the battle page, taken from the last battle
                            // entry. The method counts maps whose Seat equals its bid and whose
                            // Difficulty equals its first battle type. If all those maps were
                            // attacked and the last attack has stars, the next chapter opens.
                            // Example: 3 entries, 5 maps, 5 attacks, last starlv 2 gives chapter
                            // 4. A zero starlv gives 3. An empty battle list gives 1.
                            PBMap lastChapterMap = new PBMap();
                            foreach (PBMapProperty mapProperty in GameManager.Instance.LocalMap.MapList)
                            {
                                if (mapProperty.Seat == GameManager.Instance.BattleInfo.battle[GameManager.Instance.BattleInfo.battle.Count - 1].bid
                                    && mapProperty.Difficulty == GameManager.Instance.BattleInfo.battle[GameManager.Instance.BattleInfo.battle.Count - 1].battleType[0].type)
                                {
                                    lastChapterMap.MapList.Add(mapProperty);
                                }
                            }
                            int Num = GameManager.Instance.BattleInfo.battle[GameManager.Instance.BattleInfo.battle.Count - 1].battleType[0].attack.Count;
                            if (Num == lastChapterMap.MapList.Count)
                            {
                                if (GameManager.Instance.BattleInfo.battle[GameManager.Instance.BattleInfo.battle.Count - 1].battleType[0].attack[Num - 1].starlv > 0)
                                {
                                    GameManager.Instance.battleChapterNum = GameManager.Instance.BattleInfo.battle.Count + 1;
                                }
                                else
                                {
                                    GameManager.Instance.battleChapterNum = GameManager.Instance.BattleInfo.battle.Count;
                                }
                            }
                            else
                            {
                                GameManager.Instance.battleChapterNum = GameManager.Instance.BattleInfo.battle.Count;
                            }
                        }
                        else
                        {
                            GameManager.Instance.battleChapterNum = 1;
                        }

                        // Clears heroAccess, loads the drop page, and then stores this page in
                        // heroAccess. The drop page is flagged with isDoinjGo, and the battle
                        // round counters are zeroed before this page is hidden.
                        GetExcelLocalStruct.heroAccess = null;
                        GameObject dropPage = LoadPrefab("Prefabs/DropPage/DropPanel", GameObject.Find("UI Root/Camera/Anchor/UIPanel").transform);
                        GameManager.Instance.battleBoutId = 0;
                        GameManager.Instance.isBattleEnd = 0;
                        dropPage.GetComponent<DropPageControl>().isDoinjGo = true;
                        GetExcelLocalStruct.heroAccess = this.gameObject;
                        this.gameObject.SetActive(false);
                        break;
                    default:
                        break;
                }
                break;
            // Re-activates the main object and destroys this page, which runs OnDestroy to restore
            // the camera.
            case "Return":
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                GetExcelLocalStruct.heroAccess = null;
                GetExcelLocalStruct.currrentMainObject.SetActive(true);
                Destroy(this.gameObject);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Every reward reply ends by clearing issendMessage inside the method it calls.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.ACHIEVE_REWARD:
                HandleRewardEvent();
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.choujiang2);
                break;
            // Buy-gift and server-reward replies share one handler, which tells them apart by
            // currentGetID alone.
            case NET_MSG_NAME.DOINJ_BUY_GIFT:
                handleSeverBuyEvent();
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.choujiang2);
                break;
            case NET_MSG_NAME.DOINJ_SERVER_REWARD:
                handleSeverBuyEvent();
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.choujiang2);
                break;
            // Reply to a sync request from server-entry selection or OnEnable. It writes the new
            // total into the record with actid SaveSeverDataid. Gift j gets isTotal 1 once val
            // reaches the j-th Need piece: with pieces 100 and 500 and val 300, only
            // actGiftInfo[0] is marked. isTotal is only ever set to 1 here, never cleared.
            case NET_MSG_NAME.DOINJ_SAVE_DATE:
                //设置数据：
                for (int i = 0; i < GameManager.Instance.TotaldoinjList.totaldoinjList.Count; i++)
                {
                    if (GameManager.Instance.TotaldoinjList.totaldoinjList[i].actid == SaveSeverDataid)
                    {
                        GameManager.Instance.TotaldoinjList.totaldoinjList[i].val = packet.body.actsyncval.val;
                        // Relies on currentDoinj still being the entry that sent the request,
                        // which the issendMessage guard ensures.
                        PBDoingallseverProperty property = severPropertyByObject[currentDoinj];
                        string[] needArray = HeroCommonFunctions.GetStringsByString(property.Need, '|');
                        for (int j = 0; j < GameManager.Instance.TotaldoinjList.totaldoinjList[i].actGiftInfo.Count; j++)
                        {
                            if (GameManager.Instance.TotaldoinjList.totaldoinjList[i].val >= int.Parse(needArray[j]))
                            {
                                GameManager.Instance.TotaldoinjList.totaldoinjList[i].actGiftInfo[j].isTotal = 1;
                            }
                        }
                        break;
                    }
                }
                // The rows are rebuilt even when no record matched SaveSeverDataid.
                CreatSeverRewardGroup(currentDoinj);
                centerScollBar.value = 0;
                SetCurrentDoinjState();
                issendMessage = false;
                break;
            // Any other successful message also re-enables clicks.
            default:
                issendMessage =false;
                break;
        }
    }

    /// <summary>
    /// A failed request only re-enables clicks. The button and cached data stay as they were, so
    /// the user can retry.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        issendMessage = false;
    }
    /// <summary>
    /// currentGetID holds the activity id of the pending claim, and currentGetGiftID the buyid or
    /// giftid parsed from the row name. Both are written before sending and read by
    /// handleSeverBuyEvent.
    /// </summary>
    int currentGetID;
    int currentGetGiftID;
    /// <summary>
    /// 礼包购买
    /// </summary>
    void handleSeverBuyEvent()
    {
        // Values above 1200 are handled as a gift purchase, and all others as a server gift claim.
        if (currentGetID > 1200)
        {
            //截取关键数据：
            OneBuyInfo info = GameManager.Instance.BuyDoinjList.buydoinjList.Find(a => a.actid == currentGetID).buyGiftInfo.Find(b => b.buyid == currentGetGiftID);
            // A purchase record for this buyid may not exist.
            if (info != null)//作为加保护，一般不会为空
            {
                // Counts the purchase locally and clamps it at the row's amount. Reaching the
                // limit restyles the button as sold out. The sibling effect is removed from
                // doinjEffectsCopy before it is destroyed, so the viewport loop stops moving it.
                info.buyNum += 1;
                if (DoinjPageHelp.DoinjSaleGiftList[currentGetGiftID - 1].amount <= info.buyNum)
                {
                    info.buyNum = DoinjPageHelp.DoinjSaleGiftList[currentGetGiftID - 1].amount;
                    isgetCurrentBtn.transform.FindChild("Label").GetComponent<UILabel>().text = "已售完";
                    isgetCurrentBtn.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(252 / 255f, 250 / 255f, 129 / 255f);
                    isgetCurrentBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "activity_btn_hong";
                    GameObject effect = isgetCurrentBtn.transform.parent.FindChild("t_jingcaihuodong_01(Clone)").gameObject;
                    doinjEffectsCopy.Remove(effect);
                    GameObject.Destroy(effect);
                }
                // Refreshes the remaining count: amount 3 and buyNum 1 show 2.
                isgetCurrentBtn.transform.parent.FindChild("instro").GetComponent<UILabel>().text = "您还可以购买" + (DoinjPageHelp.DoinjSaleGiftList[currentGetGiftID - 1].amount - info.buyNum) + "个";
            }

            //处理显示
            AddDateByItemid(DoinjPageHelp.DoinjSaleGiftList[currentGetGiftID - 1].giftid, 1);
            // Credits the gift item locally, then shows the gain page for "giftid:1|". This is the
            // same "id:num|" form that handleIconEvent parses.
            OpenManyPropSucceedPageControl openProp = GameTool.Tool.LoadPrefab("Prefabs/PropPage/OpenGainItemShowPage", GameObject.Find("UI Root/Camera").transform).GetComponent<OpenManyPropSucceedPageControl>();
            openProp.typeString = "t_choujiang_01_02";
            doinjSaleGiftStruct giftStruct = DoinjPageHelp.DoinjSaleGiftList[currentGetGiftID - 1];
            openProp.CreatGiftContainItemShowControl(giftStruct.giftid + ":" + 1 + "|", 0);
            issendMessage = false;
        }
        else
        {
            // Server gift claim. Only one gift was claimed, so the button reads "claimed" rather
            // than "sold out".
            isgetCurrentBtn.transform.FindChild("Label").GetComponent<UILabel>().text = "已领取";
            isgetCurrentBtn.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(252 / 255f, 250 / 255f, 129 / 255f);
            isgetCurrentBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "activity_btn_hong";
            GameObject effect = isgetCurrentBtn.transform.parent.FindChild("t_jingcaihuodong_01(Clone)").gameObject;
            doinjEffectsCopy.Remove(effect);
            GameObject.Destroy(effect);
            //截取关键数据：
            TotaldoinjStruct currentDoinjStruct =GameManager.Instance.TotaldoinjList.totaldoinjList.Find(a => a.actid == currentGetID);
            // Marks the gift whose giftid equals the number parsed from "sever"+giftid.
            // handleIconEvent then credits isGetString and clears issendMessage.
            TotoalDoinjOneAct currentt = currentDoinjStruct.actGiftInfo.Find(a => a.giftid == currentGetGiftID);
            currentt.hasGet = 1;

            handleIconEvent();
        }
    }
    /// <summary>
    /// 为道具增加数量方法
    /// </summary>
    /// <param name="itemid"></param>
    /// <param name="num"></param>
    private void AddDateByItemid(int itemid, int num)
    {
        // Applies a reward to local state by item id / 100000. Bucket 0 switches on the full id, 1
        // to 9, each updating one UserInfo or ChipPageInfo counter. Buckets 14 and 17 call
        // AddOnePropToLocal with type 1 or 4. Buckets 11 and 13 send SendUpdateUserInfoReq with 2
        // or 4. Any other bucket changes nothing.
        switch (itemid / 100000)
        {
            case 0:
                switch (itemid)
                {
                    case 1:
                        GameManager.Instance.UserInfo.gold += num;
                        break;
                    case 2:
                        GameManager.Instance.UserInfo.diamond += num;
                        break;
                    case 3:
                        GameManager.Instance.UserInfo.starChip += num;
                        break;
                    case 4:
                        GameManager.Instance.UserInfo.SmeltNum += num;
                        break;
                    case 5:
                        GameManager.Instance.UserInfo.exp += num;
                        // Records the level before the experience gain. The grade is then
                        // recomputed from the new experience, and SetPhyReLimitByLv receives the
                        // earlier level.
                        int currGrade = GameManager.Instance.UserInfo.lv;
                        InLandCommonFuc.GetGradeByCurrExp(GameManager.Instance.UserInfo.exp);
                        InLandCommonFuc.SetPhyReLimitByLv(currGrade);
                        break;
                    case 6:
                        GameManager.Instance.UserInfo.phyRe += num;
                        break;
                    case 7:
                        GameManager.Instance.UserInfo.vip += num;
                        break;
                    case 8:
                        GameManager.Instance.UserInfo.honor += num;
                        break;
                    case 9:
                        GameManager.Instance.ChipPageInfo.robPoint += num;
                        break;
                    default:
                        break;
                }
                break;
            case 14:
                // Buckets 11 and 13 send a request with zero amounts. num is not used for them.
                TeatureOpenUIControl.AddOnePropToLocal(1, itemid, num);
                break;
            case 11:
                GameManager.Instance.NetworkManager.SendUpdateUserInfoReq(GameManager.Instance.UserInfo.uid, 4, 0, 0);
                break;
            case 13:
                GameManager.Instance.NetworkManager.SendUpdateUserInfoReq(GameManager.Instance.UserInfo.uid, 2, 0, 0);
                break;
            case 17:
                TeatureOpenUIControl.AddOnePropToLocal(4, itemid, num);
                break;
        }
    }
    /// <summary>
    /// 奖励图标播放特效。
    /// </summary>
    void handleIconEvent()
    {
        // Parses isGetString as "id:num" pieces separated by '|', and the helper's last piece is
        // not read. For "1:500|1400123:2|", this adds 500 in bucket-0 case 1 (gold) and 2 of item
        // 1400123. Each piece must hold two integers, or int.Parse throws.
        string[] currentGetString = HeroCommonFunctions.GetStringsByString(isGetString, '|');
        for (int i = 0; i < currentGetString.Length - 1; i++)
        {
            string[] IsgetItemArr = HeroCommonFunctions.GetStringsByString(currentGetString[i], ':');
            int IsgetItemid = int.Parse(IsgetItemArr[0]);
            int IsgetNum = int.Parse(IsgetItemArr[1]);
            AddDateByItemid(IsgetItemid, IsgetNum);
        }
        OpenManyPropSucceedPageControl openProp = GameTool.Tool.LoadPrefab("Prefabs/PropPage/OpenGainItemShowPage", GameObject.Find("UI Root/Camera").transform).GetComponent<OpenManyPropSucceedPageControl>();
        openProp.typeString = "t_choujiang_01_02";
        openProp.CreatGiftContainItemShowControl(isGetString, 0);
        // Final step of both claim paths that use it. From here the page accepts clicks again.
        issendMessage = false;
    }
    /// <summary>
    /// 领取奖励按钮控制
    /// </summary>
    void HandleRewardEvent()
    {
        // Restyles the claimed button and drops its effect, as the sold-out path does.
        isgetCurrentBtn.transform.FindChild("Label").GetComponent<UILabel>().text = "已领取";
        isgetCurrentBtn.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(252 / 255f, 250 / 255f, 129 / 255f);
        isgetCurrentBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "activity_btn_hong";
        GameObject effect = isgetCurrentBtn.transform.parent.FindChild("t_jingcaihuodong_01(Clone)").gameObject;
        doinjEffectsCopy.Remove(effect);
        GameObject.Destroy(effect);
        //点击领取之后修改对应物品的状态
        int index = GameManager.Instance.DoinjList.doinjList.FindIndex(a => a.id == isgetDoinjStruct.id);
        // doinjTemp holds the same DoinjStruct references as this global list, because it is
        // filled from it. Setting canGet here therefore also updates the record the rows read.
        if (index >= 0)
        {
            GameManager.Instance.DoinjList.doinjList[index].canGet = 1;
        }
        // Decremented once per successful claim.
        GameManager.Instance.DoinjList.doinjInfoCount -= 1;
        handleIconEvent();
    }
    /// <summary>
    /// 设置点击活动的背景朝向
    /// </summary>
    void SetCurrentDoinjState()
    {
        // Walks every list entry. The selected entry gets the "activity_icon_duihuakuang" sprite
        // and the rest "activity_icon_landuankuang". Every child must carry a UISprite.
        for (int i = 0; i < rightViewParent.transform.childCount; i++)
        {
            if (rightViewParent.transform.GetChild(i).gameObject != currentDoinj)
            {
                rightViewParent.transform.GetChild(i).gameObject.GetComponent<UISprite>().spriteName = "activity_icon_landuankuang";
            }
            else
            {
                rightViewParent.transform.GetChild(i).gameObject.GetComponent<UISprite>().spriteName = "activity_icon_duihuakuang";
                // If the selected entry still has a red dot, it is destroyed and the PlayerPrefs
                // flag is set to 1. The flag changes only when its key exists. The set*Message
                // methods then show the dot next time only if progress still calls for it.
                GameObject redPoint = HeroCommonFunctions.GetChildOfParent(rightViewParent.transform.GetChild(i).gameObject, "redPoint(Clone)");
                if (redPoint != null)
                {
                    GameObject.Destroy(redPoint);
                    if (currentDoinj.name == "BuyItem")//处理按钮按下去后之后的信息；当按下去之后修改该条信息｛存数据，并且隐藏该红点也就是刷新｝
                    {
                        if (PlayerPrefs.HasKey(uidstring + "DoinjBuy" + buyPropertyByObject[currentDoinj].ID))
                        {
                            PlayerPrefs.SetInt(uidstring + "DoinjBuy" + buyPropertyByObject[currentDoinj].ID, 1);
                        }
                    }
                    else
                    {
                        if (currentDoinj.name == "SeverItem")
                        {
                            if (PlayerPrefs.HasKey(uidstring + "DoinjSever" + severPropertyByObject[currentDoinj].ID))
                            {
                                PlayerPrefs.SetInt(uidstring + "DoinjSever" + severPropertyByObject[currentDoinj].ID, 1);
                            }
                        }
                        else
                        {
                            if (PlayerPrefs.HasKey(uidstring + "DoinjStruct" + propertyByObject[currentDoinj].ID))
                            {
                                PlayerPrefs.SetInt(uidstring + "DoinjStruct" + propertyByObject[currentDoinj].ID, 1);
                            }
                        }
                    }
                }
            }
        }
    }
    #endregion
    /// <summary>
    /// 属性创建部分
    /// </summary>
    #region

    /// <summary>
    /// 创建活动Item项
    /// </summary>
    /// <param name="doinjList"></param>
    void CreatDoinjItem(PBDoinj doinjList)
    {
        //左边缩小后的活动项目。
        propertyByObject.Clear();
        // Regular entries stack downward from y 109 in 91-unit steps: i = 3 sits at 109 - 273 =
        // -164. The first entry created becomes currentDoinj when nothing is selected yet.
        for (int i = 0; i < doinjList.PBDoinjList.Count; i++)
        {
            GameObject doinjGrounp = Instantiate(doinjItemPre) as GameObject;
            doinjGrounp.transform.parent = rightViewParent.transform;
            doinjGrounp.transform.localPosition = new Vector3(2, 109 - i * 91, 0);
            doinjGrounp.transform.localScale = Vector3.one;
            propertyByObject.Add(doinjGrounp, doinjList.PBDoinjList[i]);
            SetDoinjItemMessage(doinjGrounp, doinjList.PBDoinjList[i]);
            UIEventListener.Get(doinjGrounp).onClick = HandleBtnEvent;
            if (currentDoinj == null)
            {
                currentDoinj = doinjGrounp;
            }
        }
        //礼包项目
        buyPropertyByObject.Clear();
        // Buy and server records are kept when now lies within their table times widened by 172800
        // seconds on each side. An empty time parses to 0, so for any nowTime above 172800 the end
        // test fails and the record is dropped.
        BuyGiftDoinjList buytempary = new BuyGiftDoinjList();
        TotalDoinjList totalList = new TotalDoinjList();
        buytempary.buydoinjList.Clear();
        totalList.totaldoinjList.Clear();
        foreach (BuyGiftDoinjStruct d in GameManager.Instance.BuyDoinjList.buydoinjList)
        {
            PBDoingsaleProperty saleProperty = GetExcelLocalStruct.GetDoingSaleProperty(d.actid);
            long starttme = GetLongSecondsByString(saleProperty.time1);
            long endtime = GetLongSecondsByString(saleProperty.time2);
            if (starttme - twoDaysTo <= GameManager.Instance.DoinjList.nowTime && GameManager.Instance.DoinjList.nowTime <= endtime + twoDaysTo)
            {
                buytempary.buydoinjList.Add(d);
            }
        }
        foreach (TotaldoinjStruct s in GameManager.Instance.TotaldoinjList.totaldoinjList)
        {
            PBDoingallseverProperty severProperty = GetExcelLocalStruct.GetDoingServerProperty(s.actid);
            long starttme = GetLongSecondsByString(severProperty.time1);
            long endtime = GetLongSecondsByString(severProperty.time2);
            if (starttme - twoDaysTo <= GameManager.Instance.DoinjList.nowTime && GameManager.Instance.DoinjList.nowTime <= endtime + twoDaysTo)
            {
                totalList.totaldoinjList.Add(s);
            }
        }
        //创建礼包项目
        for (int i = 0; i < buytempary.buydoinjList.Count; i++)
        {
            //获取对应的数据
            PBDoingsaleProperty saleProperty = GetExcelLocalStruct.GetDoingSaleProperty(buytempary.buydoinjList[i].actid);
            // Buy entries continue the column after the regular ones, at slot i plus the regular
            // count.
            GameObject doinjGrounp = Instantiate(doinjItemPre) as GameObject;
            doinjGrounp.transform.parent = rightViewParent.transform;
            doinjGrounp.transform.localPosition = new Vector3(2, 109 - ((i + doinjList.PBDoinjList.Count) * 91), 0);
            doinjGrounp.transform.localScale = Vector3.one;
            //给相应的游戏物体加载标记，好让点击时好判断和相应的操作
            doinjGrounp.name = "BuyItem";
            // Add throws on a duplicate key, so the map is cleared before this loop.
            buyPropertyByObject.Add(doinjGrounp, saleProperty);
            setBuyItemMessage(doinjGrounp, saleProperty);
            UIEventListener.Get(doinjGrounp).onClick = HandleBtnEvent;
            if (currentDoinj == null)
            {
                currentDoinj = doinjGrounp;
            }
        }
        ///多人礼包项目
        severPropertyByObject.Clear();
        // Server entries follow both earlier groups in the same column.
        for (int i = 0; i < totalList.totaldoinjList.Count; i++)
        {
            //获取对应的数据
            PBDoingallseverProperty severProperty = GetExcelLocalStruct.GetDoingServerProperty(totalList.totaldoinjList[i].actid);
            GameObject doinjGrounp = Instantiate(doinjItemPre) as GameObject;
            doinjGrounp.transform.parent = rightViewParent.transform;
            doinjGrounp.transform.localPosition = new Vector3(2, 109 - ((i + buytempary.buydoinjList.Count + doinjList.PBDoinjList.Count) * 91), 0);
            doinjGrounp.transform.localScale = Vector3.one;
            //给相应的游戏物体加载标记，好让点击时好判断和相应的操作
            doinjGrounp.name = "SeverItem";
            // Server entries are dispatched by this name in HandleBtnEvent and OnEnable.
            severPropertyByObject.Add(doinjGrounp, severProperty);
            setSeverItemMessage(doinjGrounp, severProperty);
            UIEventListener.Get(doinjGrounp).onClick = HandleBtnEvent;
            if (currentDoinj == null)
            {
                currentDoinj = doinjGrounp;
            }
        }
    }

    /// <summary>
    /// 创建礼包项目奖励组
    /// </summary>
    /// <param name="item"></param>
    void CreatBuyRewardGroup(GameObject item)
    {
        // Rebuilds the centre view for a buy entry. item must be a key of buyPropertyByObject, or
        // the lookup below throws KeyNotFoundException.
        centerScollBar.value = 0;
        //清空原有在右边滚动条中的奖励组
        if (rewardGroup.Count != 0)
        {
            // The i--, i++ step leaves i at 0. Each pass therefore destroys the first row and
            // removes it from the list until the list is empty. DestroyImmediate removes the row
            // at once, not at the end of the frame.
            for (int i = 0; i < rewardGroup.Count; i--, i++)
            {
                DestroyImmediate(rewardGroup[i]);
                rewardGroup.Remove(rewardGroup[i]);
            }
        }
        // The list is empty after the loop. icon ids are cleared with it.
        rewardGroup.Clear();
        iconItemidByObject.Clear();
        PBDoingsaleProperty saleProperty = buyPropertyByObject[item];
        BuyGiftDoinjStruct buyInfo = null;
        currentActivity.text = saleProperty.name;
        foreach (BuyGiftDoinjStruct t in GameManager.Instance.BuyDoinjList.buydoinjList)
        {
            // Takes the first purchase record whose actid modulo 1200 equals the sale row's ID.
            if (t.actid % 1200 == saleProperty.ID)
            {
                buyInfo = t;
                break;
            }
        }
        //创建活动内容和活动奖励说明
        GameObject oldContent = HeroCommonFunctions.GetChildOfParent(centerViewParent, "currDoinjContent(Clone)");
        // Removes the previous description label, found by its clone name. Destroy defers removal
        // to the end of the frame.
        if (oldContent != null)
        {
            Destroy(oldContent);
        }
        // The label's height is counted in 20-unit lines. It starts at 2 lines (heading and
        // blank), or 6 with the time header. Each content piece adds ceil(length/23), and 2 more
        // follow for the reward heading. With times and one 50-character piece: 6 + 3 + 2 = 11
        // lines, so height 220.
        float basicHeigh = 102f;
        int lineSum = 2;
        string doinjString = "活动内容：" + Environment.NewLine + string.Empty + Environment.NewLine;
        // Dates are cut from fixed positions of the time string: year at 0–3, month at 5–6, day at
        // 8–9.
        if (saleProperty.time1 != string.Empty && saleProperty.time2 != string.Empty)
        {
            lineSum = 6;
            doinjString = "活动时间：" + Environment.NewLine + string.Empty + Environment.NewLine + GetNewStringByOld(saleProperty.time1, 4, 0) + "年" +
                 GetNewStringByOld(saleProperty.time1, 2, 5) + "月" + GetNewStringByOld(saleProperty.time1, 2, 8) + "日-" + GetNewStringByOld(saleProperty.time2, 4, 0) + "年" +
                 GetNewStringByOld(saleProperty.time2, 2, 5) + "月" + GetNewStringByOld(saleProperty.time2, 2, 8) + "日" + Environment.NewLine + string.Empty + Environment.NewLine + doinjString;
        }
        // Each '|' piece is its own line and wraps every 23 characters: 46 characters count as 2
        // lines, 47 as 3.
        if (saleProperty.Content.Contains("|"))
        {
            string[] arr = HeroCommonFunctions.GetStringsByString(saleProperty.Content, '|');
            for (int i = 0; i < arr.Length; i++)
            {
                doinjString += arr[i] + Environment.NewLine;
                lineSum += Mathf.CeilToInt((arr[i].Length / 23f));
            }
        }
        else
        {
            doinjString += saleProperty.Content + Environment.NewLine;
            lineSum += Mathf.CeilToInt((saleProperty.Content.Length / 23f));
        }
        lineSum += 2;
        string test = doinjString;
        doinjString = test + string.Empty + Environment.NewLine + "购买礼包:" + Environment.NewLine;
        GameObject content = (GameObject)Instantiate(Resources.Load("Prefabs/Doinj/currDoinjContent"));
        content.transform.parent = centerViewParent.transform;
        // maxLineCount and the collider height follow the counted lines, so text beyond that count
        // is not shown.
        content.GetComponent<UILabel>().height = 20 * lineSum;
        content.GetComponent<UILabel>().maxLineCount = lineSum;
        content.GetComponent<BoxCollider>().size = new Vector3(500f, 20 * lineSum, 0);
        // Places the label's centre half its height below 102. For 11 lines that is y = -8.
        basicHeigh -= lineSum * 10;
        content.transform.localPosition = new Vector3(0, basicHeigh, 0); ;
        content.transform.localScale = Vector3.one;
        content.GetComponent<UILabel>().text = doinjString;
        // Rows start 75 units below the label's lower edge, then step down by 125: for 11 lines,
        // -193, -318 and so on.
        basicHeigh = 102 - lineSum * 20 - 75;
        // Rebuilds the shared list with exactly five sale gifts, indexed by buyid-1.
        // SetBuyGroupMessage and handleSeverBuyEvent both read it, so buyid must be 1 to 5.
        DoinjPageHelp.DoinjSaleGiftList.Clear();
        for (int i = 0; i < 5; i++)
        {
            DoinjPageHelp.DoinjSaleGiftList.Add(DoinjPageHelp.GetDoinsalegiftStruct(i, saleProperty));
        }
        // One row per purchase record of this activity, named "buy"+buyid for the claim click to
        // parse.
        for (int i = 0; i < buyInfo.buyGiftInfo.Count; i++)
        {
            GameObject rewardGroup = Instantiate(buyrewardGroupPre) as GameObject;
            rewardGroup.transform.parent = centerViewParent.transform;
            rewardGroup.transform.localPosition = new Vector3(0, basicHeigh - i * 125, 0);
            rewardGroup.transform.localScale = Vector3.one;
            rewardGroup.transform.name = "buy" + buyInfo.buyGiftInfo[i].buyid;
            this.rewardGroup.Add(rewardGroup);
            SetBuyGroupMessage(rewardGroup, buyInfo.buyGiftInfo[i], DoinjPageHelp.DoinjSaleGiftList[buyInfo.buyGiftInfo[i].buyid - 1],
                buyInfo.buyGiftInfo[i].buyid - 1, GetLongSecondsByString(saleProperty.time1), GetLongSecondsByString(saleProperty.time2));
        }
        // Buy activities never show Go.
        goBtn.SetActive(false);
    }
    /// <summary>
    /// 设置礼包项目
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="buyinfo"></param>
    /// <param name="giftStruct"></param>
    /// <param name="index"></param>
    void SetBuyGroupMessage(GameObject parent, OneBuyInfo buyinfo, doinjSaleGiftStruct giftStruct, int index,
        long buystartTime1, long buyendTime2)
    {
        // The row title is the gift item's name from the item table.
        UILabel nameLable = parent.transform.FindChild("rewardName").GetComponent<UILabel>();
        nameLable.text = GetExcelLocalStruct.GetPBItemProperty(giftStruct.giftid).Name;
        GameObject IsGetButton = parent.transform.FindChild("IsGet").gameObject;
        UILabel isgetLabel = IsGetButton.transform.FindChild("Label").GetComponent<UILabel>();
        UISprite background = IsGetButton.transform.FindChild("Background").GetComponent<UISprite>();
        UIEventListener.Get(IsGetButton).onClick = HandleBtnEvent;
        parent.transform.FindChild("price").GetComponent<UILabel>().text = giftStruct.price.ToString();
        UILabel instruct = parent.transform.FindChild("instro").GetComponent<UILabel>();
        // Purchases are open in the half-open window [start, end), so a row at exactly the end
        // time shows expired. With empty times both values are 0, so every row shows expired.
        if (GameManager.Instance.DoinjList.nowTime >= buystartTime1 &&
            GameManager.Instance.DoinjList.nowTime < buyendTime2)
        {
            // Buyable while purchases are below amount. Only this state gets the "activity_btn_lu"
            // sprite that HandleBtnEvent accepts.
            if (giftStruct.amount > buyinfo.buyNum)//未购买
            {
                isgetLabel.text = "购买";
                background.spriteName = "activity_btn_lu";
                instruct.text = "您还可以购买" + (giftStruct.amount - buyinfo.buyNum) + "个";
                isgetLabel.color = new Color(1, 1, 1, 1);
                //加载动画
                GameObject effect = CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_jingcaihuodong_01", parent.transform, 6000);
                // The effect sits 50 units up, the same offset SetCamaraViewPort restores. It is
                // tracked in doinjEffectsCopy and moved to the Player layer.
                effect.transform.localPosition = Vector3.up * 50f;
                doinjEffectsCopy.Add(effect);
                GetExcelLocalStruct.SetLayer(effect,LayerMask.NameToLayer("Player")); 
            }
            else//已售完
            {
                isgetLabel.text = "已售完";
                isgetLabel.color = new Color(252 / 255f, 250 / 255f, 129 / 255f);
                background.spriteName = "activity_btn_hong";
                instruct.text = "您还可以购买0个";
            }
        }
        else//已过期
        {
            isgetLabel.text = "已过期";
            isgetLabel.color = new Color(252 / 255f, 250 / 255f, 129 / 255f);
            background.spriteName = "activity_btn_hong";
            instruct.text = "您还可以购买0个";
        }
        //设置礼包图标
        GameObject rewardIcon = parent.transform.FindChild("rewardIconItem(Clone)").gameObject;
        // The row prefab carries its own icon child, named like a cloned icon. Its click therefore
        // reaches the icon case of HandleBtnEvent.
        UIEventListener.Get(rewardIcon).onClick = HandleBtnEvent;
        iconItemidByObject.Add(rewardIcon, giftStruct.giftid);
        SetIconItemMessage(rewardIcon, giftStruct.giftid, 1);
        // Clears the "X1" count SetIconItemMessage just wrote, since a gift row always holds one
        // gift.
        rewardIcon.transform.FindChild("num").GetComponent<UILabel>().text = string.Empty;
    }
    /// <summary>
    /// 创建多人领取项目
    /// </summary>
    /// <param name="item">活动项目的游戏物体</param>
    void CreatSeverRewardGroup(GameObject item)
    {
        // Same clearing and layout as CreatBuyRewardGroup, but reward strings are rebuilt and rows
        // come from the server record's gift list.
        centerScollBar.value = 0;
        //清空原有在右边滚动条中的奖励组
        if (rewardGroup.Count != 0)
        {
            for (int i = 0; i < rewardGroup.Count; i--, i++)
            {
                DestroyImmediate(rewardGroup[i]);
                rewardGroup.Remove(rewardGroup[i]);
            }
        }
        rewardGroup.Clear();
        iconItemidByObject.Clear();
        rewardStrings.Clear();
        // item must be a server entry. Its record is the first whose actid modulo 1100 equals the
        // table ID.
        PBDoingallseverProperty severProperty = severPropertyByObject[item];
        TotaldoinjStruct totaldoinjStruct = null;
        currentActivity.text = severProperty.name;
        foreach (TotaldoinjStruct t in GameManager.Instance.TotaldoinjList.totaldoinjList)
        {
            if (t.actid % 1100 == severProperty.ID)
            {
                totaldoinjStruct = t;
                break;
            }
        }
        //获取所有奖励；
        rewardStrings.Add(severProperty.Reward1);
        // Seven slots, indexed by giftid-1, so giftid must be 1 to 7.
        rewardStrings.Add(severProperty.Reward2);
        rewardStrings.Add(severProperty.Reward3);
        rewardStrings.Add(severProperty.Reward4);
        rewardStrings.Add(severProperty.Reward5);
        rewardStrings.Add(severProperty.Reward6);
        rewardStrings.Add(severProperty.Reward7);
        //创建活动内容和活动奖励说明
        GameObject oldContent = HeroCommonFunctions.GetChildOfParent(centerViewParent, "currDoinjContent(Clone)");
        if (oldContent != null)
        {
            Destroy(oldContent);
        }
        float basicHeigh = 102f;
        int lineSum = 2;
        string doinjString = "活动内容：" + Environment.NewLine + string.Empty + Environment.NewLine;
        // Builds the same optional time header from fixed string positions.
        if (severProperty.time1 != string.Empty && severProperty.time2 != string.Empty)
        {
            lineSum = 6;
            doinjString = "活动时间：" + Environment.NewLine + string.Empty + Environment.NewLine + GetNewStringByOld(severProperty.time1, 4, 0) + "年" +
                 GetNewStringByOld(severProperty.time1, 2, 5) + "月" + GetNewStringByOld(severProperty.time1, 2, 8) + "日-" + GetNewStringByOld(severProperty.time2, 4, 0) + "年" +
                 GetNewStringByOld(severProperty.time2, 2, 5) + "月" + GetNewStringByOld(severProperty.time2, 2, 8) + "日" + Environment.NewLine + string.Empty + Environment.NewLine + doinjString;
        }
        if (severProperty.Content.Contains("|"))
        {
            string[] arr = HeroCommonFunctions.GetStringsByString(severProperty.Content, '|');
            for (int i = 0; i < arr.Length; i++)
            {
                doinjString += arr[i] + Environment.NewLine;
                lineSum += Mathf.CeilToInt((arr[i].Length / 23f));
            }
        }
        else
        {
            doinjString += severProperty.Content + Environment.NewLine;
            lineSum += Mathf.CeilToInt((severProperty.Content.Length / 23f));
        }
        lineSum += 2;
        string test = doinjString;
        doinjString = test + string.Empty + Environment.NewLine + "活动奖励:" + Environment.NewLine;
        GameObject content = (GameObject)Instantiate(Resources.Load("Prefabs/Doinj/currDoinjContent"));
        content.transform.parent = centerViewParent.transform;
        content.GetComponent<UILabel>().height = 20 * lineSum;
        content.GetComponent<UILabel>().maxLineCount = lineSum;
        content.GetComponent<BoxCollider>().size = new Vector3(500f, 20 * lineSum, 0);
        basicHeigh -= lineSum * 10;
        content.transform.localPosition = new Vector3(0, basicHeigh, 0); ;
        content.transform.localScale = Vector3.one;
        content.GetComponent<UILabel>().text = doinjString;
        basicHeigh = 102 - lineSum * 20 - 75;
        // One row per gift in the record, named "sever"+giftid. giftid 3 takes Reward3 and the
        // third Need piece.
        for (int i = 0; i < totaldoinjStruct.actGiftInfo.Count; i++)
        {
            GameObject rewardGroup = Instantiate(rewardGrounpPre) as GameObject;
            rewardGroup.transform.parent = centerViewParent.transform;
            rewardGroup.transform.localPosition = new Vector3(0, basicHeigh - i * 125, 0);
            rewardGroup.transform.localScale = Vector3.one;
            rewardGroup.transform.name = "sever" + totaldoinjStruct.actGiftInfo[i].giftid;
            this.rewardGroup.Add(rewardGroup);
            SetSeverRewardGroup(rewardStrings[totaldoinjStruct.actGiftInfo[i].giftid - 1], rewardGroup, totaldoinjStruct, severProperty,
                totaldoinjStruct.actGiftInfo[i].giftid - 1, totaldoinjStruct.actGiftInfo[i]);
        }
        // Go is shown only when the row has Go text.
        if (severProperty.Go != string.Empty)
        {
            goBtn.SetActive(true);
        }
        else
        {
            goBtn.SetActive(false);
        }
    }

    /// <summary>
    /// 设置多人领取项目
    /// </summary>
    /// <param name="currentseverString"></param>
    /// <param name="severgoup"></param>
    /// <param name="totalstruct"></param>
    /// <param name="totalProperty"></param>
    /// <param name="index"></param>
    /// <param name="totalgiftStruct"></param>
    void SetSeverRewardGroup(string currentseverString, GameObject severgoup, TotaldoinjStruct totalstruct, PBDoingallseverProperty totalProperty, int index, TotoalDoinjOneAct totalgiftStruct)
    {
        // Fills one server reward row. index selects the Need piece and totalgiftStruct supplies
        // hasGet and isTotal.
        string canShowString = string.Empty;
        UILabel nameLable = severgoup.transform.FindChild("rewardName").GetComponent<UILabel>();
        GameObject IsGetButton = severgoup.transform.FindChild("IsGet").gameObject;
        UILabel isgetLabel = IsGetButton.transform.FindChild("Label").GetComponent<UILabel>();
        UISprite background = IsGetButton.transform.FindChild("Background").GetComponent<UISprite>();
        UIEventListener.Get(IsGetButton).onClick = HandleBtnEvent;
        
        //设置文本
        string needString = HeroCommonFunctions.GetStringsByString(totalProperty.Need, '|')[index];
        string needText = string.Empty;
        // Needs of 10000 or more are shown in units of ten thousand with one decimal: 25000
        // becomes "2.5万". Each Need piece must parse as an integer.
        if (int.Parse(needString) >= 10000)
        {
            float needTotal = int.Parse(needString) / 10000f;
            needText = needTotal.ToString("f1") + "万";
        }
        else
        {
            needText = needString;
        }
        // NeedText is split on '#', and the middle piece is replaced by the need text: "A#x#B"
        // becomes "A" + need + "B". arr[1] is ignored.
        if (totalProperty.NeedText.Contains("#"))
        {
            string[] arr = HeroCommonFunctions.GetStringsByString(totalProperty.NeedText, '#');
            canShowString = arr[0] + needText + arr[2];
        }
        else
        {
            canShowString = totalProperty.NeedText;
        }

        //判断当前的文本.
        //多人领取活动只判断是否达成。时间是固定全程的。
        if (totalgiftStruct.hasGet == 1)
        {
            isgetLabel.text = "已领取";
            isgetLabel.color = new Color(252 / 255f, 250 / 255f, 129 / 255f);
            background.spriteName = "activity_btn_hong";
            // Claimed rows show need/need as their progress.
            canShowString = canShowString + "(" + needText + "/" + needText + ")";
        }
        else
        {
            // Reached but unclaimed rows get the sprite the claim click accepts, plus a tracked
            // effect.
            if (totalgiftStruct.isTotal == 1)
            {
                isgetLabel.text = "可领取";
                isgetLabel.color = new Color(1, 1, 1, 1);
                background.spriteName = "activity_btn_lu";
                canShowString = canShowString + "(" + needText + "/" + needText + ")";
                GameObject effect = CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_jingcaihuodong_01", severgoup.transform, 6000);
                effect.transform.localPosition = Vector3.up * 50f;
                doinjEffectsCopy.Add(effect);
                GetExcelLocalStruct.SetLayer(effect, LayerMask.NameToLayer("Player"));
            }
            else
            {
                isgetLabel.text = "未达成";
                isgetLabel.color = new Color(218 / 255f, 218 / 255f, 218 / 255f, 218 / 255f);
                background.spriteName = "activity_btn_lan";
                // Unreached rows show the server total against the need. A total of 12345 shows
                // "1.2万" because of the one-decimal format.
                if (totalstruct.val >= 10000)
                {
                    canShowString = canShowString + "(" + (totalstruct.val / 10000f).ToString("f1") + "万/" + needText + ")";
                }
                else
                {
                    canShowString = canShowString + "(" + totalstruct.val.ToString() + "/" + needText + ")";
                }
            }
        }
        nameLable.text = canShowString;
        //copy道具图像
        string[] currentRewardStrings = HeroCommonFunctions.GetStringsByString(currentseverString, '|');
        // Adds one icon per reward piece of the row's reward string.
        copyrewardIcon(currentRewardStrings, severgoup);
    }
    /// <summary>
    /// 创建奖励组
    /// </summary>
    /// <param name="doinjitem"></param>
    void CreatRewardGrounp(GameObject doinjitem)
    {
        // Rebuilds the centre view for a regular entry. The row count comes from the Need pieces,
        // not from Reward1 to Reward7.
        centerScollBar.value = 0;
        //清空原有在右边滚动条中的奖励组
        if (rewardGroup.Count != 0)
        {
            for (int i = 0; i < rewardGroup.Count; i--, i++)
            {
                // Destroy removes the old rows at the end of the frame. Until then they still sit
                // under centerViewParent next to the new ones.
                Destroy(rewardGroup[i]);
                rewardGroup.Remove(rewardGroup[i]);
            }
        }
        rewardGroup.Clear();
        rewardStrings.Clear();
        doinjStructByRewardBtn.Clear();
        iconItemidByObject.Clear();

        // Every regular entry came from tempStructByProperty's keys, so this lookup finds a value.
        PBDoinjProperty doinjProperty = propertyByObject[doinjitem];
        DoinjTempStruct tempdoinjStruct = tempStructByProperty[doinjProperty];

        //获取所有奖励；
        rewardStrings.Add(doinjProperty.Reward1);
        rewardStrings.Add(doinjProperty.Reward2);
        rewardStrings.Add(doinjProperty.Reward3);
        rewardStrings.Add(doinjProperty.Reward4);
        rewardStrings.Add(doinjProperty.Reward5);
        rewardStrings.Add(doinjProperty.Reward6);
        rewardStrings.Add(doinjProperty.Reward7);
        //创建活动内容和活动奖励说明
        GameObject oldContent = HeroCommonFunctions.GetChildOfParent(centerViewParent, "currDoinjContent(Clone)");
        if (oldContent != null)
        {
            Destroy(oldContent);
        }
        float basicHeigh = 102f;
        int lineSum = 2;
        string doinjString = "活动内容：" + Environment.NewLine + string.Empty + Environment.NewLine;
        // Builds the same optional time header from fixed string positions.
        if (doinjProperty.Time1 != string.Empty && doinjProperty.Time2 != string.Empty)
        {
            lineSum = 6;
            doinjString = "活动时间：" + Environment.NewLine + string.Empty + Environment.NewLine + GetNewStringByOld(doinjProperty.Time1, 4, 0) + "年" +
                 GetNewStringByOld(doinjProperty.Time1, 2, 5) + "月" + GetNewStringByOld(doinjProperty.Time1, 2, 8) + "日-" + GetNewStringByOld(doinjProperty.Time2, 4, 0) + "年" +
                 GetNewStringByOld(doinjProperty.Time2, 2, 5) + "月" + GetNewStringByOld(doinjProperty.Time2, 2, 8) + "日" + Environment.NewLine + string.Empty + Environment.NewLine + doinjString;
        }
        if (doinjProperty.Content.Contains("|"))
        {
            string[] arr = HeroCommonFunctions.GetStringsByString(doinjProperty.Content, '|');
            for (int i = 0; i < arr.Length; i++)
            {
                doinjString += arr[i] + Environment.NewLine;
                lineSum += Mathf.CeilToInt((arr[i].Length / 23f));
            }
        }
        else
        {
            doinjString += doinjProperty.Content + Environment.NewLine;
            lineSum += Mathf.CeilToInt((doinjProperty.Content.Length / 23f));
        }
        lineSum += 2;
        string test = doinjString;
        doinjString = test + string.Empty + Environment.NewLine + "活动奖励:" + Environment.NewLine;
        GameObject content = (GameObject)Instantiate(Resources.Load("Prefabs/Doinj/currDoinjContent"));
        content.transform.parent = centerViewParent.transform;
        content.GetComponent<UILabel>().height = 20 * lineSum;
        content.GetComponent<UILabel>().maxLineCount = lineSum;
        content.GetComponent<BoxCollider>().size = new Vector3(500f, 20 * lineSum, 0);
        basicHeigh -= lineSum * 10;
        content.transform.localPosition = new Vector3(0, basicHeigh, 0); ;
        content.transform.localScale = Vector3.one;
        content.GetComponent<UILabel>().text = doinjString;
        basicHeigh = 102 - lineSum * 20 - 75;
        // One row per Need piece except the helper's last one. Row i also takes Reward(i+1) and
        // doinjTemp[i], so the table must supply at least that many records and reward strings.
        string[] needArray = HeroCommonFunctions.GetStringsByString(doinjProperty.Need, '|');

        for (int i = 0; i < needArray.Length - 1; i++)
        {
            GameObject rewardGroup = Instantiate(rewardGrounpPre) as GameObject;
            rewardGroup.transform.parent = centerViewParent.transform;
            rewardGroup.transform.localPosition = new Vector3(0, basicHeigh - i * 125, 0);
            rewardGroup.transform.localScale = Vector3.one;
            // The bare index name is parsed back to an int by the regular claim path.
            rewardGroup.transform.name = i.ToString();
            this.rewardGroup.Add(rewardGroup);
            SetReardGroupMessage(rewardStrings[i], rewardGroup, tempdoinjStruct.doinjTemp[i], i, int.Parse(needArray[i]),
                doinjProperty);
        }

        if (doinjProperty.Go != string.Empty)
        {
            goBtn.SetActive(true);
        }
        else
        {
            goBtn.SetActive(false);
        }
    }
    /// <summary>
    /// 设置奖励组
    /// </summary>
    /// <param name="reardStrings"></param>
    /// <param name="parent"></param>
    /// <param name="doinjStruct0"></param>
    void SetReardGroupMessage(string reardStrings, GameObject parent, GameData.DoinjStruct doinjStruct0, int index, int totalNeed,
        GameData.PBDoinjProperty proerty)
    {
        // Every row writes the same activity name into the shared label.
        currentActivity.text = proerty.Name;
        string canShowString = string.Empty;
        UILabel nameLable = parent.transform.FindChild("rewardName").GetComponent<UILabel>();
        GameObject IsGetButton = parent.transform.FindChild("IsGet").gameObject;
        UILabel isgetLabel = IsGetButton.transform.FindChild("Label").GetComponent<UILabel>();
        UISprite background = IsGetButton.transform.FindChild("Background").GetComponent<UISprite>();
        UIEventListener.Get(IsGetButton).onClick = HandleBtnEvent;

        // Add throws on a duplicate key. CreatRewardGrounp clears the map before building.
        doinjStructByRewardBtn.Add(IsGetButton, doinjStruct0);

        //判断字符格式，适用于所有；
        if (proerty.NeedText.Contains("#"))
        {
            string[] arr = HeroCommonFunctions.GetStringsByString(proerty.NeedText, '#');
            canShowString = arr[0] + HeroCommonFunctions.GetStringsByString(proerty.Need, '|')[index];
            canShowString += arr[2];
        }
        else
        {
            canShowString = proerty.NeedText;
        }

        //判断当前的文本.
        string needString = string.Empty;
        // 15000 becomes "1.5万", and values below 10000 stay plain.
        if (totalNeed >= 10000)
        {
            float needTotal = totalNeed / 10000f;
            needString = needTotal.ToString("f1") + "万";
        }
        else
        {
            needString = totalNeed.ToString();
        }
        // Claimed rows show "(1/1)" for Type 4, otherwise need/need.
        if (doinjStruct0.canGet == 1)
        {
            isgetLabel.text = "已领取";
            isgetLabel.color = new Color(252 / 255f, 250 / 255f, 129 / 255f);
            background.spriteName = "activity_btn_hong";
            if (proerty.Type == 4)
            {
                canShowString += "(1/1)";
            }
            else
            {
                canShowString = canShowString + "(" + needString + "/" + needString + ")";
            }
        }
        else
        {
            //进行时间判定：
            if (doinjStruct0.val >= totalNeed)
            {
                // A reached row is claimable only inside [Time1, Time2) when both times are set,
                // and otherwise "expired". Rows without times are claimable at any time.
                if (proerty.Time1 != string.Empty && proerty.Time2 != string.Empty)
                {
                    if (GameManager.Instance.DoinjList.nowTime >= GetLongSecondsByString(proerty.Time1) &&
                        GameManager.Instance.DoinjList.nowTime < GetLongSecondsByString(proerty.Time2))
                    {
                        isgetLabel.text = "可领取";
                        GameObject effect = CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_jingcaihuodong_01", parent.transform, 6000);
                        effect.transform.localPosition = Vector3.up * 50f;
                        doinjEffectsCopy.Add(effect);
                        GetExcelLocalStruct.SetLayer(effect,LayerMask.NameToLayer("Player"));
                        isgetLabel.color = new Color(1, 1, 1, 1);
                        background.spriteName = "activity_btn_lu";
                    }
                    else
                    {
                        isgetLabel.text = "已过期";
                        isgetLabel.color = new Color(252 / 255f, 250 / 255f, 129 / 255f);
                        background.spriteName = "activity_btn_hong";
                    }
                }
                else
                {
                    isgetLabel.text = "可领取";
                    GameObject effect = CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_jingcaihuodong_01", parent.transform, 6000);
                    effect.transform.localPosition = Vector3.up * 50f;
                    doinjEffectsCopy.Add(effect);
                    GetExcelLocalStruct.SetLayer(effect, LayerMask.NameToLayer("Player"));
                    isgetLabel.color = new Color(1, 1, 1, 1);
                    background.spriteName = "activity_btn_lu";
                }
                // Progress shows complete even when the row is expired.
                if (proerty.Type == 4)
                {
                    canShowString += "(1/1)";
                }
                else
                {
                    canShowString = canShowString + "(" + needString + "/" + needString + ")";
                }
            }
            else
            {
                
                // Unreached rows show the current value against the need, or "(0/1)" for Type 4.
                isgetLabel.text = "未达成";
                isgetLabel.color = new Color(218 / 255f, 218 / 255f, 218 / 255f, 218 / 255f);
                background.spriteName = "activity_btn_lan";
                if (proerty.Type == 4)
                {
                    canShowString += "(0/1)";
                }
                else
                {
                    // val 12345 shows "1.2万" against the need.
                    float needTotal = doinjStruct0.val / 10000f;
                    if (doinjStruct0.val >= 10000)
                    {
                        canShowString = canShowString + "(" + needTotal.ToString("f1") + "万/" + needString + ")";
                    }
                    else
                    {
                        canShowString = canShowString + "(" + doinjStruct0.val.ToString() + "/" + needString + ")";
                    }
                }
            }
            
        }
        nameLable.text = canShowString;
        //copy道具图像
        string[] currentRewardStrings = HeroCommonFunctions.GetStringsByString(reardStrings, '|');
        // The helper's last piece of the reward string is skipped, as in handleIconEvent.
        copyrewardIcon(currentRewardStrings, parent);
    }
    /// <summary>
    /// 当前奖励图标的复制
    /// </summary>
    /// <param name="currentRewardStrings"></param>
    void copyrewardIcon(string[] currentRewardStrings, GameObject parent)
    {
        // Icons step right from x -170 in 100-unit steps: -170, -70, 30, 130. Each click maps back
        // to its item id through iconItemidByObject.
        for (int i = 0; i < currentRewardStrings.Length - 1; i++)
        {
            GameObject item = Instantiate(rewardItemPre) as GameObject;
            item.transform.parent = parent.transform;
            item.transform.localPosition = new Vector3(-170 + i * 100, 0, 0);
            item.transform.localScale = Vector3.one;
            string[] curArray = HeroCommonFunctions.GetStringsByString(currentRewardStrings[i], ':');
            SetIconItemMessage(item, int.Parse(curArray[0]), int.Parse(curArray[1]));
            UIEventListener.Get(item).onClick = HandleBtnEvent;
            iconItemidByObject.Add(item, int.Parse(curArray[0]));
        }
    }
    /// <summary>
    /// 设置icon图标
    /// </summary>
    /// <param name="item"></param>
    /// <param name="itemid"></param>
    /// <param name="num"></param>
    void SetIconItemMessage(GameObject item, int itemid, int num)
    {
        // Shows the count as "X" plus the number, in ten-thousands from 10000 up: 15000 becomes
        // "X1.5万". The frame color is IconFrameColor[Quality - 1], or [Type - 1] for skills, so
        // quality must start at 1.
        UISprite color = item.GetComponent<UISprite>();
        UISprite icon = item.transform.FindChild("icon").GetComponent<UISprite>();
        string numSrting = string.Empty;
        if (num >= 10000)
        {
            numSrting = (num / 10000f).ToString("f1") + "万";
        }
        else
        {
            numSrting = num.ToString();
        }
        item.transform.FindChild("num").GetComponent<UILabel>().text = "X" + numSrting;
        // Only bucket 17 leaves the soulIcon child as the prefab has it. Every other bucket hides
        // it.
        switch (itemid / 100000)
        {
            case 0://资源
                PBItemProperty p0 = GetExcelLocalStruct.GetPBItemProperty(itemid);
                color.color = HeroCommonFunctions.IconFrameColor[p0.Quality - 1];
                icon.atlas = propAtla;
                icon.spriteName = p0.Icon.ToString();
                item.transform.FindChild("soulIcon").gameObject.SetActive(false);
                break;
            case 14://道具
                PBItemProperty p = GetExcelLocalStruct.GetPBItemProperty(itemid);
                color.color = HeroCommonFunctions.IconFrameColor[p.Quality - 1];
                icon.atlas = propAtla;
                icon.spriteName = p.Icon.ToString();
                item.transform.FindChild("soulIcon").gameObject.SetActive(false);
                break;
            case 13:
                //技能；
                PBSkillItem PBSkillItem = GetExcelLocalStruct.GetSkillItem(itemid);
                color.color = HeroCommonFunctions.IconFrameColor[PBSkillItem.Type - 1];
                icon.atlas = skillAtla;
                icon.spriteName = PBSkillItem.Icon.ToString();
                item.transform.FindChild("soulIcon").gameObject.SetActive(false);
                break;
            case 11:
                //装备
                PBEquipItem PBEquipItem = GetExcelLocalStruct.GetPBEquipItem(itemid);
                color.color = HeroCommonFunctions.IconFrameColor[PBEquipItem.Quality - 1];
                icon.atlas = equipAtla;
                icon.spriteName = PBEquipItem.Icon.ToString();
                item.transform.FindChild("soulIcon").gameObject.SetActive(false);
                break;
            case 17:
                //英魂；
                PBHeroSoulProperty PBHeroSoulProperty = GetExcelLocalStruct.GetHeroSoulItem(itemid);
                color.color = HeroCommonFunctions.IconFrameColor[PBHeroSoulProperty.Quality - 1];
                icon.atlas = herosoulAtla;
                // Hero soul sprites carry the "changehead_icon_" prefix before the numeric icon.
                icon.spriteName = "changehead_icon_" + PBHeroSoulProperty.Icon.ToString();
                break;
            default:
                item.transform.FindChild("soulIcon").gameObject.SetActive(false);
                break;
        }
    }
    /// <summary>
    /// Fills a buy entry's name, icon and time label and hides the isReturn badge. Shows a red dot
    /// when the PlayerPrefs flag is 0 or absent, and writes 0 when it is absent.
    /// SetCurrentDoinjState turns the flag to 1 once the entry is selected.
    /// </summary>
    void setBuyItemMessage(GameObject item, PBDoingsaleProperty salepro)
    {
        item.transform.FindChild("doinjName").GetComponent<UILabel>().text = salepro.name;
        item.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = "activity_icon_xianshilibao";
        item.transform.FindChild("isReturn").gameObject.SetActive(false);
        long start = GetLongSecondsByString(salepro.time1);
        long end = GetLongSecondsByString(salepro.time2);
        item.transform.FindChild("openTime").GetComponent<UILabel>().text = GetTimeString(start, end, salepro.time1, salepro.time2);
        //判断红点，这样好备注使用；
        bool showDot = false;
        // The key is the uid, "DoinjBuy" and the sale ID, the same key SetCurrentDoinjState
        // updates.
        if (PlayerPrefs.HasKey(GameManager.Instance.UserInfo.uid.ToString() + "DoinjBuy" + salepro.ID))
        {
            if (PlayerPrefs.GetInt(GameManager.Instance.UserInfo.uid.ToString() + "DoinjBuy" + salepro.ID) == 0)
            {
                showDot = true;
            }
        }
        else
        {
            PlayerPrefs.SetInt(GameManager.Instance.UserInfo.uid.ToString() + "DoinjBuy" + salepro.ID, 0);
            showDot = true;
        }
        if (showDot)
        {
            GameObject red = (GameObject)Instantiate(Resources.Load("Prefabs/HeroContersPage/redPoint"));
            red.transform.parent = item.transform;
            red.transform.localPosition = new Vector3(107, 34, 0);
            red.transform.localScale = Vector3.one;
        }
    }
    /// <summary>
    /// Same as setBuyItemMessage with the "DoinjSever" key, plus an extra rule below.
    /// </summary>
    void setSeverItemMessage(GameObject item, PBDoingallseverProperty severpro)
    {
        item.transform.FindChild("doinjName").GetComponent<UILabel>().text = severpro.name;
        item.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = "activity_icon_quanfuhuoyue";
        item.transform.FindChild("isReturn").gameObject.SetActive(false);
        long start = GetLongSecondsByString(severpro.time1);
        long end = GetLongSecondsByString(severpro.time2);
        item.transform.FindChild("openTime").GetComponent<UILabel>().text = GetTimeString(start, end, severpro.time1, severpro.time2);
        //判断红点，这样好备注使用；
        bool showDot = false;
        if (PlayerPrefs.HasKey(GameManager.Instance.UserInfo.uid.ToString() + "DoinjSever" + severpro.ID))
        {
            if (PlayerPrefs.GetInt(GameManager.Instance.UserInfo.uid.ToString() + "DoinjSever" + severpro.ID) == 0)
            {
                showDot = true;
            }
        }
        else
        {
            PlayerPrefs.SetInt(GameManager.Instance.UserInfo.uid.ToString() + "DoinjSever" + severpro.ID, 0);
            showDot = true;
        }
        // A reached but unclaimed gift in the matching record also forces the dot, whatever the
        // stored flag says.
        foreach (TotaldoinjStruct s in GameManager.Instance.TotaldoinjList.totaldoinjList)
        {
            if (s.actid % 1100 == severpro.ID)
            {
                foreach (TotoalDoinjOneAct t in s.actGiftInfo)
                {
                    if (t.hasGet == 0 && t.isTotal == 1)
                    {
                        showDot = true;
                        break;
                    }
                }
                break;
            }
        }
        
        if (showDot)
        {
            GameObject red = (GameObject)Instantiate(Resources.Load("Prefabs/HeroContersPage/redPoint"));
            red.transform.parent = item.transform;
            red.transform.localPosition = new Vector3(107, 34, 0);
            red.transform.localScale = Vector3.one;
        }
    }
    /// <summary>
    /// Fills a regular entry and decides its red dot. The stored flag gives the first answer, and
    /// progress can add a dot for any type other than month cards.
    /// </summary>
    void SetDoinjItemMessage(GameObject item, PBDoinjProperty doinjProProerty)
    {
        //判断红点信息
        bool showDot = false;
        // A key absent from PlayerPrefs is created with 0 and shows the dot.
        if (PlayerPrefs.HasKey(uidstring + "DoinjStruct" + doinjProProerty.ID))
        {
            if (PlayerPrefs.GetInt(uidstring + "DoinjStruct" + doinjProProerty.ID) == 0)
            {
                showDot = true;
            }
        }
        else
        {
            PlayerPrefs.SetInt(uidstring + "DoinjStruct" + doinjProProerty.ID, 0);
            showDot = true;
        }

        //根据： tempStructByProperty。当前列表已经按要求排序了的。所以直接拿第一个的数据；
        //进一步判断几种类型。可以隐藏红点或者计算有效期时间和是否永久。
        if (doinjProProerty.Type == 6) //月卡
        {
            // For Type 6 this test leaves showDot as the stored flag set it.
            if (tempStructByProperty[doinjProProerty].doinjTemp[0].endTime < GameManager.Instance.DoinjList.nowTime && showDot)
            {
                showDot = true;
            }
        }
        else
        {
            // A record's row is d.id % 1000: id 5002 belongs to table ID 5 and reads Need piece 2.
            // The dot shows when a row is unclaimed, its piece is non-empty and met, and now is
            // within [Time1, Time2). With empty times that window is [0, 0), so no row qualifies.
            string[] needArray = HeroCommonFunctions.GetStringsByString(doinjProProerty.Need, '|');
            foreach (DoinjStruct d in tempStructByProperty[doinjProProerty].doinjTemp)
            {
                if (d.canGet == 0 && needArray[d.id % 1000] != string.Empty && d.val >= int.Parse(needArray[d.id % 1000]) &&
                    GameManager.Instance.DoinjList.nowTime >= GetLongSecondsByString(doinjProProerty.Time1) &&
                    GameManager.Instance.DoinjList.nowTime < GetLongSecondsByString(doinjProProerty.Time2))
                {
                    showDot = true;
                    break;
                }
            }
        }

        item.transform.FindChild("doinjName").GetComponent<UILabel>().text = doinjProProerty.Name;
        UISprite image = item.transform.FindChild("Icon").GetComponent<UISprite>();
        // Picks the entry icon by Type and hides the isReturn badge for types 3, 4, 5, 7 and 8.
        // Type 6 relabels the badge. Types 1, 2 and unknown types leave it as the prefab has it.
        switch (doinjProProerty.Type)
        {
            case 1://武器
                image.spriteName = "activity_icon_wuqi";
                break;
            case 2://钻石宝箱
                image.spriteName = "activity_icon_baoxiangzuanshi";
                break;
            case 3://宝藏
                image.spriteName = "activity_icon_baozang";
                item.transform.FindChild("isReturn").gameObject.SetActive(false);
                break;
            case 4://金币
                image.spriteName = "activity_icon_jinbi";
                item.transform.FindChild("isReturn").gameObject.SetActive(false);
                break;
            case 5://英雄
                image.spriteName = "activity_icon_yingxiong";
                item.transform.FindChild("isReturn").gameObject.SetActive(false);
                break;
            case 6://月卡
                image.spriteName = "activity_icon_yueka";
                item.transform.FindChild("isReturn/Label").GetComponent<UILabel>().text = "月卡";
                break;
            case 7://首充，永久
                image.spriteName = "activity_icon_shouchong";
                item.transform.FindChild("isReturn").gameObject.SetActive(false);
                break;
            case 8://送道具
                image.spriteName = "activity_icon_songdaoju";
                item.transform.FindChild("isReturn").gameObject.SetActive(false);
                break;
            default:
                break;
        }
        // Resizes the icon to the chosen sprite's native size.
        image.MakePixelPerfect();
        //几个判定，显示有效时间和是否永久。
        string timeString = string.Empty;

        long startTimeString = GetLongSecondsByString(doinjProProerty.Time1);
        long endTimeString = GetLongSecondsByString(doinjProProerty.Time2);
        // With both times set, GetTimeString builds the label. Otherwise Type 6 counts the
        // remaining days of its first record and Type 7 gets a fixed label. Any other type without
        // times gets an empty label.
        if (startTimeString != 0 && endTimeString != 0)
        {
            timeString = GetTimeString(startTimeString, endTimeString, doinjProProerty.Time1, doinjProProerty.Time2);
        }
        else
        {
            if (doinjProProerty.Type == 6)
            {
                DoinjStruct currentDoinjStruct = tempStructByProperty[doinjProProerty].doinjTemp[0];
                if (currentDoinjStruct.endTime < GameManager.Instance.DoinjList.nowTime)
                {
                    timeString = "永久";
                }
                else
                {
                    // Remaining days are rounded up: 100000 seconds left gives 1 + 1 = 2 days, and
                    // exactly 86400 gives 1.
                    if ((currentDoinjStruct.endTime - GameManager.Instance.DoinjList.nowTime) % (twoDaysTo / 2) == 0)
                    {
                        timeString = "剩余" + ((currentDoinjStruct.endTime - GameManager.Instance.DoinjList.nowTime) / (twoDaysTo / 2)) + "天";
                    }
                    else
                    {
                        timeString = "剩余" + ((currentDoinjStruct.endTime - GameManager.Instance.DoinjList.nowTime) /
                            (twoDaysTo / 2) + 1) + "天";
                    }
                    // An active, unclaimed month card also shows the dot.
                    if (!showDot && currentDoinjStruct.canGet == 0)
                    {
                        showDot = true;
                    }
                }
            }
            else
            {
                if (doinjProProerty.Type == 7)
                {
                    timeString = "永久";
                }
            }
        }
        if (showDot)
        {
            GameObject red = (GameObject)Instantiate(Resources.Load("Prefabs/HeroContersPage/redPoint"));
            red.transform.parent = item.transform;
            red.transform.localPosition = new Vector3(107, 34, 0);
            red.transform.localScale = Vector3.one;
        }
        // Written last, after the red dot may have been added.
        item.transform.FindChild("openTime").GetComponent<UILabel>().text = timeString;
    }
    /// <summary>
    /// 返回有效时间
    /// </summary>
    /// <param name="startTime">开始时间戳</param>
    /// <param name="endTime">结束时间戳</param>
    /// <param name="startTimeString">开始时间字符串</param>
    /// <param name="endTimeString">结束时间字符串</param>
    /// <returns></returns>
    string GetTimeString(long startTime, long endTime,string startTimeString,string endTimeString)
    {
        // Each check below can overwrite the label set by an earlier one, so the last matching
        // case wins. Start-time cases follow end-time cases, so "starts today" or "starts
        // tomorrow" overrides an end label.
        string timeString = string.Empty;
        
        if (endTime <= GameManager.Instance.DoinjList.nowTime)
        {
            timeString = "已结束";
        }
        // Bounds of the day in currentDatetime, fixed when the page opened. tomorrowEnd adds 86400
        // seconds to today's 23:59:59.
        long todayStart = Tool.DateTimeToUnixTimestamp(new DateTime(currentDatetime.Year, currentDatetime.Month, currentDatetime.Day, 0, 0, 0));
        long todayEnd = Tool.DateTimeToUnixTimestamp(new DateTime(currentDatetime.Year, currentDatetime.Month, currentDatetime.Day, 23, 59, 59));
        long tomorrowEnd = todayEnd + (twoDaysTo / 2);
        // Days until the end, rounded up: 90000 seconds left gives 1 + 1 = 2.
        if (endTime > tomorrowEnd)
        {
            if ((endTime - GameManager.Instance.DoinjList.nowTime) % (twoDaysTo / 2) == 0)
            {
                timeString = (endTime - GameManager.Instance.DoinjList.nowTime) / (twoDaysTo / 2) + "天后结束";
            }
            else
            {
                timeString = (endTime - GameManager.Instance.DoinjList.nowTime) / (twoDaysTo / 2) + 1 + "天后结束";
            }
        }
        // Ends tomorrow, labelled with the hour and minute cut from positions 11–12 and 14–15 of
        // the end string.
        if (endTime > todayEnd && endTime <= tomorrowEnd)
        {
            timeString = "明天" + GetNewStringByOld(endTimeString, 2, 11) + ":" + GetNewStringByOld(endTimeString, 2, 14) + "结束";
        }
        // Ends today and has not ended yet.
        if (endTime <= todayEnd && endTime > todayStart)
        {
            if (GameManager.Instance.DoinjList.nowTime <= endTime)//结束是未来的。
            {
                timeString = "今天" + GetNewStringByOld(endTimeString, 2, 11) + ":" + GetNewStringByOld(endTimeString, 2, 14) + "结束";
            }
        }
        // Starts later today.
        if (startTime >= todayStart && startTime < todayEnd)
        {
            if (GameManager.Instance.DoinjList.nowTime <= startTime)//开始是未来的
            {
                timeString = "今天" + GetNewStringByOld(startTimeString, 2, 11) + ":" + GetNewStringByOld(startTimeString, 2, 14) + "开始";
            }
        }
        // Starts tomorrow.
        if (startTime >= todayEnd && startTime <= tomorrowEnd)
        {
            timeString = "明天" + GetNewStringByOld(startTimeString, 2, 11) + ":" + GetNewStringByOld(startTimeString, 2, 14) + "开始";
        }
        // Starts after tomorrow, in days rounded up as for the end.
        if (startTime > tomorrowEnd)
        {
            if ((startTime - GameManager.Instance.DoinjList.nowTime) % (twoDaysTo / 2) == 0)
            {
                timeString = (startTime - GameManager.Instance.DoinjList.nowTime) / (twoDaysTo / 2) + "天后开始";
            }
            else
            {
                timeString = (startTime - GameManager.Instance.DoinjList.nowTime) / (twoDaysTo / 2) + 1 + "天后开始";
            }
        }
        return timeString;
    }

    #endregion
    /// <summary>
    /// 网络数据处理部分
    /// </summary>
    #region

    /// <summary>
    /// 排序方法
    /// </summary>
    /// <param name="currentDoinjList"></param>
    /// <returns></returns>
    PBDoinj SordDoinjList(PBDoinj currentDoinjList)
    {
        // Sorts in place and returns the same object. The first Type 6 row is lifted out and
        // re-appended last, and only that one is moved.
        PBDoinjProperty p = new PBDoinjProperty();
        PBDoinjProperty monthKaProperty = new PBDoinjProperty();
        bool hasMonthKa = false;
        for (int i = 0; i < currentDoinjList.PBDoinjList.Count; i++)
        {
            if (currentDoinjList.PBDoinjList[i].Type == 6)//月卡放到最后
            {
                monthKaProperty = currentDoinjList.PBDoinjList[i];
                hasMonthKa = true;
                currentDoinjList.PBDoinjList.Remove(currentDoinjList.PBDoinjList[i]);
                break;
            }
        }
        // Bubble sort from the end of the list by Time1 in seconds, earliest first, with ties
        // broken by lower ID. An empty Time1 counts as 0, so such rows come first.
        for (int i = 0; i < currentDoinjList.PBDoinjList.Count; i++)
        {
            for (int j = currentDoinjList.PBDoinjList.Count - 2; j >= i; j--)
            {
                long timetwo = GetLongSecondsByString(currentDoinjList.PBDoinjList[j].Time1);
                long timeone = GetLongSecondsByString(currentDoinjList.PBDoinjList[j + 1].Time1);
                if (timetwo > timeone)
                {
                    p = currentDoinjList.PBDoinjList[j + 1];
                    currentDoinjList.PBDoinjList[j + 1] = currentDoinjList.PBDoinjList[j];
                    currentDoinjList.PBDoinjList[j] = p;
                }
                else
                {
                    if (timetwo == timeone)
                    {
                        if (currentDoinjList.PBDoinjList[j].ID > currentDoinjList.PBDoinjList[j + 1].ID)
                        {
                            p = currentDoinjList.PBDoinjList[j + 1];
                            currentDoinjList.PBDoinjList[j + 1] = currentDoinjList.PBDoinjList[j];
                            currentDoinjList.PBDoinjList[j] = p;
                        }
                    }
                }
            }
        }
        if (hasMonthKa)
        {
            // The month card is re-added after sorting, so it is always the last regular entry.
            currentDoinjList.PBDoinjList.Add(monthKaProperty);
        }
        return currentDoinjList;
    }
    /// <summary>
    /// 处理活动组；
    /// </summary>
    void handleDoinjList()
    {
        //本地活动表按照时间筛选
        tempProperty.PBDoinjList.Clear();
        // Keeps table rows whose times, widened by 172800 seconds on each side, contain now. Rows
        // lacking either time are always kept.
        for (int i = 0; i < GameManager.Instance.LocalDoinj.PBDoinjList.Count; i++)
        {
            string time1 = GameManager.Instance.LocalDoinj.PBDoinjList[i].Time1;
            string time2 = GameManager.Instance.LocalDoinj.PBDoinjList[i].Time2;
            if (time1 != string.Empty && time2 != string.Empty)
            {
                if (GetLongSecondsByString(time1) - twoDaysTo <= GameManager.Instance.DoinjList.nowTime &&
                GameManager.Instance.DoinjList.nowTime <= GetLongSecondsByString(time2) + twoDaysTo)
                {
                    tempProperty.PBDoinjList.Add(GameManager.Instance.LocalDoinj.PBDoinjList[i]);
                }
            }
            else
            {
                tempProperty.PBDoinjList.Add(GameManager.Instance.LocalDoinj.PBDoinjList[i]);
            }
        }
        //筛选出每个id对应的活动列表
        tempStructByProperty.Clear();
        for (int i = 0; i < tempProperty.PBDoinjList.Count; i++)
        {
            //每个活动结构
            DoinjTempStruct dts;
            dts = new DoinjTempStruct();
            dts.doinjTemp = new List<DoinjStruct>();
            foreach (DoinjStruct d in GameManager.Instance.DoinjList.doinjList)
            {
                // A record belongs to a table row when its id divided by 1000 equals the row ID:
                // 5002 / 1000 = 5.
                if (d.id / 1000 == tempProperty.PBDoinjList[i].ID)
                {
                    dts.doinjTemp.Add(d);
                }
            }
            if (dts.doinjTemp.Count > 0)
            {
                DoinjStruct p = new DoinjStruct();
                // Bubble sort by id, so records line up with reward rows and Need pieces by
                // position.
                for (int j = 0; j < dts.doinjTemp.Count; j++)
                {
                    for (int k = dts.doinjTemp.Count - 2; k >= j; k--)
                    {
                        if (dts.doinjTemp[k].id > dts.doinjTemp[k + 1].id)
                        {
                            p = dts.doinjTemp[k];
                            dts.doinjTemp[k] = dts.doinjTemp[k + 1];
                            dts.doinjTemp[k + 1] = p;
                        }
                    }
                }
                // Rows without server records are left out of the map and therefore out of the
                // page.
                tempStructByProperty.Add(tempProperty.PBDoinjList[i], dts);
            }
        }
        //处理过后的属性集合。
        tempProperty.PBDoinjList.Clear();
        // Rebuilds the list from the kept keys. SordDoinjList then sets the display order.
        foreach (PBDoinjProperty t in tempStructByProperty.Keys)
        {
            tempProperty.PBDoinjList.Add(t);
        }
    }
    /// <summary>
    /// Activity id of the pending sync request, matched against actid in the DOINJ_SAVE_DATE reply.
    /// </summary>
    private int SaveSeverDataid = 0;
    #endregion
    /// <summary>
    /// 获得相应的long数值
    /// </summary>
    /// <param name="dateString">年/月/日</param>
    /// <returns></returns>
    public static long GetLongSecondsByString(string dateString)
    {
        // Reads a fixed layout: year at 0–3, month 5–6, day 8–9, hour 11–12, minute 14–15, second
        // 17–18. The string needs at least 19 characters with digits at those positions, or the
        // parsing or DateTime constructor throws.
        if (dateString != string.Empty)
        {
            return Tool.DateTimeToUnixTimestamp(new DateTime(int.Parse(GetNewStringByOld(dateString, 4, 0)), int.Parse(GetNewStringByOld(dateString, 2, 5)), int.Parse(GetNewStringByOld(dateString, 2, 8)),
                int.Parse(GetNewStringByOld(dateString, 2, 11)), int.Parse(GetNewStringByOld(dateString, 2, 14)), int.Parse(GetNewStringByOld(dateString, 2, 17))));
        }
        else
        {
            // An empty string yields 0, which SetDoinjItemMessage treats as "no time set".
            return 0;
        }
    }
    /// <summary>
    /// 截取字符
    /// </summary>
    /// <param name="getLength"></param>
    /// <param name="startIndex"></param>
    /// <param name="oldString"></param>
    /// <returns></returns>
    public static string GetNewStringByOld(string oldString, int getLength, int startIndex)
    {
        // Copies getLength characters from startIndex, so (s, 2, 5) returns s[5] and s[6]. Reading
        // past the end throws IndexOutOfRangeException.
        string newString = string.Empty;
        for (int i = startIndex; i < startIndex + getLength; i++)
        {
            newString += oldString[i];
        }
        return newString;
    }

    #region 释放资源
    void OnDestroy()
    {
        // Returns the shared camera to full screen before dropping references.
        PlayerCamera.GetComponent<UIViewport>().topLeft = null;
        PlayerCamera.GetComponent<UIViewport>().bottomRight = null;
        PlayerCamera.GetComponent<Camera>().orthographicSize = 1f;
        PlayerCamera.GetComponent<Camera>().rect = new Rect(0, 0, 1, 1);
        ClearAll();
        // Releases assets no longer referenced, such as the prefabs and atlases dropped by
        // ClearAll.
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
        // Sets fields and collections to null or empties them. The GameObjects themselves are not
        // destroyed here, since they are children of this page and go with it.
        propAtla = null;
        equipAtla = null;
        skillAtla = null;
        herosoulAtla = null;
        tempProperty = null;
        rewardStrings.Clear();
        rightViewParent = null;
        centerViewParent = null;
        doinjItemPre = null;
        rewardGrounpPre = null;
        rewardItemPre = null;
        goBtn = null;
        buyrewardGroupPre = null;
        centerScollBar = null;
        dateTime = null;
        currentActivity = null;
        currentDoinj = null;
        isgetDoinjStruct = null;
        isgetCurrentBtn = null;
        PlayerCamera = null;
        
        // Empties each slot before dropping the list.
        for (int i = 0; i < rewardGroup.Count; i++)
        {
            rewardGroup[i] = null;
        }
        rewardGroup = null;

        for (int i = 0; i < doinjEffectsCopy.Count; i++)
        {
            doinjEffectsCopy[i] = null;
        }
        doinjEffectsCopy = null;

        // Gathers the keys of three maps into a local list and nulls its slots. This changes
        // nothing in the maps, which are dropped just below.
        List<GameObject> allList = new List<GameObject>();


        foreach (GameObject key in propertyByObject.Keys)
        {
            allList.Add(key);
        }
        // Logs the running key count after each map is added.
        XDebug.Log(allList.Count + "--------------1" + propertyByObject.Keys.Count);
        foreach (GameObject key in doinjStructByRewardBtn.Keys)
        {
            allList.Add(key);
        }
        XDebug.Log(allList.Count + "--------------2" + doinjStructByRewardBtn.Keys.Count);
        foreach (GameObject key in iconItemidByObject.Keys)
        {
            allList.Add(key);
        }
        XDebug.Log(allList.Count + "--------------3" + iconItemidByObject.Keys.Count);
        for (int i = 0; i < allList.Count; i++)
        {
            allList[i] = null;
        }
        allList = null;

        propertyByObject = null;
        doinjStructByRewardBtn = null;
        iconItemidByObject = null;

        // These two maps and the shared static gift list are emptied rather than set to null. The
        // static list outlives the page.
        buyPropertyByObject.Clear();
        severPropertyByObject.Clear();
        DoinjPageHelp.DoinjSaleGiftList.Clear();


        // Empties each record list while keeping the DoinjStruct objects. Those are the same
        // references held in GameManager's global list.
        foreach (PBDoinjProperty key in tempStructByProperty.Keys)
        {
            tempStructByProperty[key].doinjTemp.Clear();
        }
        tempStructByProperty = null;
    }

    #endregion
}
