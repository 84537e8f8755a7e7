/*
 * Drives the trading page. Awake caches the top-bar labels and button sprites by fixed hierarchy
 * paths. Start wires the buttons, draws cash, cargo, property and rank from GameManager.SellInfo,
 * and loads BuyFrame as the current subpage. Buy and sell switch subpages directly, while rank,
 * refresh and trades go through network requests. Their replies reach onMessageSuccessCallback,
 * which applies amounts staged in CommonFunctionControl static fields to SellInfo, redraws, and
 * then clears those fields. A coroutine plays queued radio messages one at a time.
 */
using Common.Audio;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using lolprotocol;

public class SellPageControl : GameBehaviour
{
    /// <summary>
    /// Every path starts at SellPagePanel(Clone), so renaming any node along one of them makes the
    /// matching GameObject.Find in Awake or AddButton return null.
    /// </summary>
    string property_path = "SellPagePanel(Clone)/FramePanel/Frame/TopFrame/PropertyNum";                  //资产     
    string cash_path = "SellPagePanel(Clone)/FramePanel/Frame/TopFrame/CashNum";                          //现金
    string cargo_path = "SellPagePanel(Clone)/FramePanel/Frame/TopFrame/CargoNum";                        //货物
    string rank_path = "SellPagePanel(Clone)/FramePanel/Frame/TopFrame/RankNum";                          //排名
    string upRank_path = "SellPagePanel(Clone)/FramePanel/Frame/TopFrame/UpRank";                         //排名升降
    string time_path = "SellPagePanel(Clone)/FramePanel/Frame/TopFrame/Time";                             //时间
    string gem_path = "SellPagePanel(Clone)/FramePanel/Frame/TopFrame/CostGem";                           //钻石消耗
    string exchange_btn_path = "SellPagePanel(Clone)/FramePanel/Frame/TopFrame/Exchange";                 //兑换
    string refresh_btn_path = "SellPagePanel(Clone)/FramePanel/Frame/TopFrame/Refresh";                   //刷新
    string return_btn_path = "SellPagePanel(Clone)/FramePanel/Frame/Return";                              //返回
    string rank_btn_path = "SellPagePanel(Clone)/FramePanel/Frame/RankBtn";                               //排行
    string sell_btn_path = "SellPagePanel(Clone)/FramePanel/Frame/SellBtn";                               //出售
    string buy_btn_path = "SellPagePanel(Clone)/FramePanel/Frame/BuyBtn";                                 //购买
    string help_btn_path = "SellPagePanel(Clone)/FramePanel/Frame/Help";                                  //帮助
    string frame_path = "SellPagePanel(Clone)/FramePanel/Frame";

    /// <summary>
    /// Cached result of CalculateCargoTotalNum, added to cash to show property. The exchange and
    /// free-money replies reuse it without recomputing.
    /// </summary>
    private int cargoTotal;                                                     //货物数量                                      
    /// <summary>
    /// Length in seconds of one radio cycle, including the 12 s the panel is shown. Int
    /// Random.Range excludes the maximum, so it is 30 to 89 from Start and 30 to 59 afterwards.
    /// </summary>
    private int RadioPlayTime;                                                  //播放游戏宣传的时间
    /// <summary>
    /// True while no radio cycle is running. UpdateRedioMessageControl starts a new cycle only when
    /// it is true, which keeps coroutines from overlapping.
    /// </summary>
    private bool radioEnd = true;                                               //游戏宣传是否结束

    private UILabel propertyLabel;                                              //财产  
    private UILabel cashLabel;                                                  //现金
    private UILabel cargoLabel;                                                 //货物
    private UILabel rankLabel;                                                  //排名
    private UILabel upRankLabel;                                                //上升或下降的排名
    private UILabel timeLabel;                                                  //剩余时间
    private UILabel gemLabel;                                                   //钻石消耗   

    private UISprite refreshSprite;                                             //刷新按钮精灵图片
    private UISprite exchangeSprite;                                            //兑换按钮精灵图片

    private Transform frame;                                                    //倒卖场内容节点
    /// <summary>
    /// The subpage now under frame. Click handlers and callbacks tell which subpage is showing by
    /// its name: BuyFrame(Clone), SellFrame(Clone) or RankFrame(Clone).
    /// </summary>
    private GameObject currentPage;                                             //当前页面
    private GameManager myGameManager;                                          //管理器
    /// <summary>
    /// Assigned from outside; the Return button reactivates it before destroying this page.
    /// </summary>
    public GameObject heroPage;    

    private static Dictionary<string, int> vi;

    /// <summary>
    /// Awake runs before Start, so every cached reference exists before Start draws values. The
    /// panel must already be instantiated under these names.
    /// </summary>
    void Awake()
    {
        //初始化管理器
        InitGameManager(GameManager.Instance);
        //初始化静态文本
        propertyLabel = GameObject.Find(property_path).GetComponent<UILabel>();
        cashLabel = GameObject.Find(cash_path).GetComponent<UILabel>();
        cargoLabel = GameObject.Find(cargo_path).GetComponent<UILabel>();
        rankLabel = GameObject.Find(rank_path).GetComponent<UILabel>();
        upRankLabel = GameObject.Find(upRank_path).GetComponent<UILabel>();
        timeLabel = GameObject.Find(time_path).GetComponent<UILabel>();
        gemLabel = GameObject.Find(gem_path).GetComponent<UILabel>();
        //初始化按钮精灵
        refreshSprite = GameObject.Find(refresh_btn_path).GetComponentInChildren<UISprite>();
        exchangeSprite = GameObject.Find(exchange_btn_path).GetComponentInChildren<UISprite>();
        //初始化倒卖场边框路径
        frame = GameObject.Find(frame_path).transform;
    }

    //初始化
    void Start()
    {
        AddAllButton();
        ShowTimeLabelMessage();

        //计算货物总价值
        cargoTotal = CommonFunctionControl.CalculateCargoTotalNum();
        //显示资产
        CommonFunctionControl.ShowPropertyMessage(propertyLabel, GameManager.Instance.SellInfo.cash + cargoTotal);
        //显示现金
        CommonFunctionControl.ShowPropertyMessage(cashLabel, GameManager.Instance.SellInfo.cash);
        //显示货物
        CommonFunctionControl.ShowPropertyMessage(cargoLabel, cargoTotal);
        //显示排名
        rankLabel.text = GameManager.Instance.SellInfo.rank.ToString();

        // The first BusinessList entry also provides the refresh threshold and the exchange
        // threshold used further down.
        gemLabel.text = "-" + GameManager.Instance.LocalBusiness.BusinessList[0].Diamond.ToString();

        //显示排名变化
        ShowUpRankMessage();

        //控制刷新按钮状态
        ControlRefreshBtnMessage();

        //控制兑换按钮状态
        ControlExchangeBtnMessage();

        //加载界面
        GameObject obj = LoadPrefab("Prefabs/SellSystem/BuyFrame", frame);
        obj.transform.localPosition = Vector3.zero;
        currentPage = obj;

        //定时播放宣传语
        if (GameManager.Instance.SellInfo.oneradio.Count > 0)
        {
            RadioPlayTime = UnityEngine.Random.Range(30, 90);
            radioEnd = false;
            StartCoroutine("ControlRadioMessage");
        }
    }

    //初始化游戏管理器
    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    /// <summary>
    /// Drops this object's references before asking Unity to unload assets that nothing references
    /// any more.
    /// </summary>
    void OnDestroy()
    {
        XTool.XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    private void ClearAll()
    {
        //静态文本
        propertyLabel = null;
        cashLabel = null;
        cargoLabel = null;
        rankLabel = null;
        upRankLabel = null;
        timeLabel = null;
        gemLabel = null;
        //按钮精灵
        refreshSprite = null;
        exchangeSprite = null;
        //倒卖场信息
        frame = null;
        currentPage = null;
        myGameManager = null;
        heroPage = null;
    }

    //点击倒卖场各个组件特效
    private void ClickButtonEffect(GameObject Button)
    {
        string name = Button.name;

        switch (name)
        {
            //打开帮助界面
            case "Help":
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                // Help moves this page off screen to y 2000 instead of destroying it. The help
                // panel receives it as lastPage.
                gameObject.transform.localPosition = new Vector3(0, 2000, 0);
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                GameObject help = LoadPrefab("Prefabs/HelpSystem/HelpPanel", GameObject.Find("UI Root/Camera").transform);
                HelpPageControl helpPageControl = help.GetComponent<HelpPageControl>();
                helpPageControl.lastPage = gameObject;
                helpPageControl.currentId = 13;
                break;

            //返回英雄界面
            case "Return":
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                heroPage.SetActive(true);
                // Destroying the GameObject also stops its running coroutines and triggers
                // OnDestroy.
                Destroy(gameObject);
                break;

            //点击购买按钮
            case "BuyBtn":
                //判断当前面板是否为购买面板
                if (currentPage.name != "BuyFrame(Clone)")
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    //设置本按钮状态
                    SetButtionState(buy_btn_path, "rune wear_icon_tbh", 1);
                    SetButtionState(sell_btn_path, "rune wear_icon_tbl", 1);
                    SetButtionState(rank_btn_path, "rune wear_icon_tbl", 1);

                    //销毁当前页面
                    Destroy(currentPage);

                    //加载购买页面
                    GameObject loadObj1 = LoadPrefab("Prefabs/SellSystem/BuyFrame", frame);
                    loadObj1.transform.localPosition = Vector3.zero;
                    currentPage = loadObj1;

                }
                else
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                }

                break;

            //点击订单按钮
            case "SellBtn":

                if (currentPage.name != "SellFrame(Clone)")
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    //设置本按钮状态
                    SetButtionState(buy_btn_path, "rune wear_icon_tbl", 1);
                    SetButtionState(sell_btn_path, "rune wear_icon_tbh", 1);
                    SetButtionState(rank_btn_path, "rune wear_icon_tbl", 1);

                    //销毁当前页面
                    Destroy(currentPage);

                    //加载订单页面
                    GameObject loadObj2 = LoadPrefab("Prefabs/SellSystem/SellFrame", frame);
                    // The order page sits 52 units lower, unlike the buy and rank pages at zero.
                    loadObj2.transform.localPosition = new Vector3(0, -52, 0);
                    currentPage = loadObj2;

                }
                else
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                }
                break;

            //点击排行榜按钮
            case "RankBtn":
                // Only sends the rank request. The tab swap and page load happen when
                // DRAG_SEll_RANK arrives in onMessageSuccessCallback.
                if (currentPage.name != "RankFrame(Clone)")
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    //加载提示网络界面
                    LoadNetWork();
                    myGameManager.NetworkManager.SendDragSellRankReq(CS_CMD.CS_REQ_CMD_TRADE_RANK_REQ, 1);
                }
                else
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                }

                break;

            //点击兑换按钮
            case "Exchange":

                // The sprite name set by ControlExchangeBtnMessage serves as the flag: it is this
                // one only when cash is at least ShareRatio.
                if (exchangeSprite.spriteName == "achieve wall_btn_huang")
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    // The DRAG_SEll_RANK-style reply for this window is EXCHANGE_COINS_SELL, which
                    // destroys SellWindow1(Clone) and applies the staged amounts.
                    LoadPrefab("Prefabs/SellSystem/SellWindow1", GameObject.Find("Camera").transform);
                }
                else
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                    // An error prompt is created only if none is open, so repeated clicks do not
                    // stack prompts.
                    if (GameObject.Find("ErrorPrompt(Clone)") == null)
                    {
                        //创建错误提示面板
                        GameObject errorPrefab = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
                        errorPrefab.GetComponent<ErrorPromptControl>().initErrorControl(gameObject, ErrorType.warning, ERRNO.CE_SELL_NOT_ENOUGH_MEIDAO);
                    }
                }

                break;

            //点击刷新按钮
            case "Refresh":
                //播放按钮音效
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                // Refresh does not send anything by itself. It opens a confirmation prompt showing
                // the diamond cost, with this page as lastPage and the name CostGemText, distinct
                // from the GemsNotEnough prompt.
                GameObject prefab = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
                SetBoxColliderActive("ArenaPagePanel(Clone)", false);
                int costGemNum = myGameManager.LocalBusiness.BusinessList[0].Diamond;
                prefab.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("是否确定消耗" + costGemNum.ToString() + "个钻石，直接刷新倒卖场信息？");
                prefab.GetComponent<PromptBoxPageControl>().lastPage = gameObject;
                prefab.name = "CostGemText";
                break;

            default:
                break;
        }
    }

    //  点击刷新按钮特效
    public void OnClickRefreshBtnEffect()
    {
        if (refreshSprite.spriteName == "achieve wall_btn_huang")
        {
            //更改常量值为true
            CommonFunctionControl.isCostGem = true;
            LoadNetWork();
            GameManager.Instance.NetworkManager.SendRefreshSellSystemReq(CS_CMD.CS_REQ_CMD_TRADE_FLUSH_REQ, 1);
        }
        else
        {
            //创建提示框
            GameObject prefab = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
            SetBoxColliderActive(gameObject.name, false);
            prefab.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("您的钻石不足，是否充值？");
            prefab.GetComponent<PromptBoxPageControl>().lastPage = gameObject;
            prefab.name = "GemsNotEnough";
        }
    }

    /// <summary>
    /// Applies a successful server reply. Trade cases read the amounts staged in
    /// CommonFunctionControl before the request, update SellInfo, redraw the labels and exchange
    /// button, then reset the staged values so a later reply cannot reuse them.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            //排行榜
            case NET_MSG_NAME.DRAG_SEll_RANK:

                // The first rank reply switches to RankFrame. Later replies while it is showing
                // refresh it in place through RankFrameControl.
                if (currentPage.name != "RankFrame(Clone)")
                {
                    SetButtionState(buy_btn_path, "rune wear_icon_tbl", 1);
                    SetButtionState(sell_btn_path, "rune wear_icon_tbl", 1);
                    SetButtionState(rank_btn_path, "rune wear_icon_tbh", 1);

                    //销毁当前界面
                    Destroy(currentPage);

                    //加载rank界面
                    GameObject loadObj1 = LoadPrefab("Prefabs/SellSystem/RankFrame", frame);
                    loadObj1.transform.localPosition = Vector3.zero;
                    currentPage = loadObj1;
                }
                else
                {
                    RankFrameControl rank = currentPage.GetComponent<RankFrameControl>();
                    rank.ContentClickBtnState();
                    rank.ControlRankItem();
                }

                break;

            //更新倒卖界面
            case NET_MSG_NAME.DRAG_SELL_MESSAGE:
                UpdateSellMessageControl();
                break;

            //购货
            case NET_MSG_NAME.BUY_SELL_ITEM:
                Destroy(GameObject.Find("SellWindow3(Clone)"));

                // Closing the buy window and re-enabling colliders comes before the local
                // bookkeeping.
                SetBoxColliderActive(gameObject.name, true);

                // Each unit bought becomes its own order at the current price, so buying three
                // adds three entries.
                for (int i = 0; i < CommonFunctionControl.buyNum; ++i)
                {
                    GameData.OneBuyTradeItem buy = new GameData.OneBuyTradeItem();
                    // Ids follow the list size at insert time, so after sells two trades can share
                    // an id; each new flag is kept above every existing flag.
                    buy.id = myGameManager.SellInfo.onebuytrade.Count + 1;
                    buy.itemid = CommonFunctionControl.buyTrade.itemid;
                    buy.buyprice = CommonFunctionControl.buyTrade.nowprice;
                    // Example: with three orders flagged 10, 11 and 15, the start value is 13; the
                    // loop meets 15 and raises it to 16.
                    buy.flag = myGameManager.SellInfo.onebuytrade.Count + 10;
                    foreach (GameData.OneBuyTradeItem other in myGameManager.SellInfo.onebuytrade)
                    {
                        if (other.flag >= buy.flag) buy.flag = other.flag + 1;
                    }

                    //添加订单
                    myGameManager.SellInfo.onebuytrade.Add(buy);
                }
                // Cash is debited once for the whole batch: three units at 50 cost 150.
                myGameManager.SellInfo.cash -= CommonFunctionControl.buyNum * CommonFunctionControl.buyTrade.nowprice;

                cargoTotal = CommonFunctionControl.CalculateCargoTotalNum();
                //显示资产
                CommonFunctionControl.ShowPropertyMessage(propertyLabel, GameManager.Instance.SellInfo.cash + cargoTotal);
                //显示现金
                CommonFunctionControl.ShowPropertyMessage(cashLabel, GameManager.Instance.SellInfo.cash);
                //显示货物
                CommonFunctionControl.ShowPropertyMessage(cargoLabel, cargoTotal);


                //控制兑换按钮状态
                ControlExchangeBtnMessage();

                //刷新购买界面的显示
                currentPage.GetComponent<BuyFrameControl>().RefreshBuyBtnMessage();

                //清空map数据
                CommonFunctionControl.buyNum = 0;
                CommonFunctionControl.buyTrade = null;

                break;

            //卖货
            case NET_MSG_NAME.SELL_SELL_ITEM:

                // Removes the sold order by flag with a swap: the last order's fields are copied
                // into the matched slot and the last slot is dropped. Selling A from A, B, C
                // leaves C, B.
                for (int i = 0; i < myGameManager.SellInfo.onebuytrade.Count; ++i)
                {
                    //修改本地save数据，完成卖货
                    if (myGameManager.SellInfo.onebuytrade[i].flag == CommonFunctionControl.sellTrade.flag)
                    {
                        myGameManager.SellInfo.onebuytrade[i].itemid = myGameManager.SellInfo.onebuytrade[myGameManager.SellInfo.onebuytrade.Count - 1].itemid;
                        myGameManager.SellInfo.onebuytrade[i].buyprice = myGameManager.SellInfo.onebuytrade[myGameManager.SellInfo.onebuytrade.Count - 1].buyprice;
                        myGameManager.SellInfo.onebuytrade[i].isSelled = myGameManager.SellInfo.onebuytrade[myGameManager.SellInfo.onebuytrade.Count - 1].isSelled;
                        myGameManager.SellInfo.onebuytrade[i].flag = myGameManager.SellInfo.onebuytrade[myGameManager.SellInfo.onebuytrade.Count - 1].flag;

                        myGameManager.SellInfo.onebuytrade.RemoveAt(myGameManager.SellInfo.onebuytrade.Count - 1);
                        break;
                    }
                }
                // Cash gains the purchase price plus the staged profit: an order bought at 50 sold
                // with profit 20 adds 70.
                myGameManager.SellInfo.cash += CommonFunctionControl.sellTrade.buyprice + CommonFunctionControl.profit;

                //更新财产信息
                cargoTotal = CommonFunctionControl.CalculateCargoTotalNum();
                CommonFunctionControl.ShowPropertyMessage(propertyLabel, myGameManager.SellInfo.cash + cargoTotal);
                CommonFunctionControl.ShowPropertyMessage(cashLabel, myGameManager.SellInfo.cash);
                CommonFunctionControl.ShowPropertyMessage(cargoLabel, cargoTotal);

                //控制兑换按钮状态
                ControlExchangeBtnMessage();

                //清空map数据
                CommonFunctionControl.profit = 0;
                CommonFunctionControl.sellTrade = null;

                //控制本页面的信息
                CommonFunctionControl.sellObj.GetComponent<OneSellItemMessageControl>().AfterSelledChange();

                break;

            //卖钱换币
            case NET_MSG_NAME.EXCHANGE_COINS_SELL:
                Destroy(GameObject.Find("SellWindow1(Clone)"));

                SetBoxColliderActive(gameObject.name, true);

                // Exchange converts trade cash into gold using the two staged amounts.
                myGameManager.SellInfo.cash -= CommonFunctionControl.costSellMoneyNum;
                myGameManager.UserInfo.gold += CommonFunctionControl.exchangeCoinsNum;

                //显示资产
                CommonFunctionControl.ShowPropertyMessage(propertyLabel, GameManager.Instance.SellInfo.cash + cargoTotal);
                //显示现金
                CommonFunctionControl.ShowPropertyMessage(cashLabel, GameManager.Instance.SellInfo.cash);

                //控制兑换按钮状态
                ControlExchangeBtnMessage();

                //清空数据
                CommonFunctionControl.costSellMoneyNum = 0;
                CommonFunctionControl.costSellMoneyNum = 0;

                break;

            //领取资金
            case NET_MSG_NAME.GAIN_FREE_MONEY:

                //显示资产
                CommonFunctionControl.ShowPropertyMessage(propertyLabel, GameManager.Instance.SellInfo.cash + cargoTotal);
                //显示现金
                CommonFunctionControl.ShowPropertyMessage(cashLabel, GameManager.Instance.SellInfo.cash);

                //控制兑换按钮状态
                ControlExchangeBtnMessage();

                break;

            // Any reply name not handled above is logged as an error.
            default: Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    /// <summary>
    /// On failure only the buy and exchange cases touch colliders; the other names are accepted and
    /// ignored.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.DRAG_SEll_RANK:
                break;

            case NET_MSG_NAME.DRAG_SELL_MESSAGE:
                break;

            case NET_MSG_NAME.SELL_SELL_ITEM:
                break;

            case NET_MSG_NAME.BUY_SELL_ITEM:

                SetBoxColliderActive(gameObject.name, false);
                break;

            case NET_MSG_NAME.EXCHANGE_COINS_SELL:

                SetBoxColliderActive(gameObject.name, false);
                break;

            case NET_MSG_NAME.GAIN_FREE_MONEY:

                break;

            default: Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    //初始化所有按钮
    void AddAllButton()
    {
        AddButton(exchange_btn_path);
        AddButton(refresh_btn_path);
        AddButton(sell_btn_path);
        AddButton(buy_btn_path);
        AddButton(rank_btn_path);
        AddButton(return_btn_path);
        AddButton(help_btn_path);
    }

    //添加按钮点击事件
    private void AddButton(string path)
    {
        // A path that is not found is skipped without an error.
        if (GameObject.Find(path) != null)
        {
            GameObject obj1 = GameObject.Find(path);
            UIEventListener.Get(obj1).onClick = ClickButtonEffect;
        }
    }

    //宣传语
    public void UpdateRedioMessageControl()
    {
        if (GameObject.Find("RadioPanel(Clone)") == null && GameManager.Instance.SellInfo.oneradio.Count > 0 && radioEnd)
        {
            RadioPlayTime = UnityEngine.Random.Range(30, 60);
            radioEnd = false;
            StartCoroutine("ControlRadioMessage");
        }
    }
    /// <summary>
    /// Shows the head of the queue for 12 s and removes it from the queue. It then waits
    /// RadioPlayTime minus 12 seconds: with RadioPlayTime 40, shown 12 s and idle 28 s. If messages
    /// remain, it restarts itself with a new length.
    /// </summary>
    IEnumerator ControlRadioMessage()
    {
        GameObject obj = LoadPrefab("Prefabs/SellSystem/RadioPanel", frame);
        obj.transform.localPosition = new Vector3(0, 115, 0);
        // Messages are consumed first in, first out. The callers check that the queue is not empty
        // before starting.
        obj.GetComponent<ControlRadioMessage>().myRadio = myGameManager.SellInfo.oneradio[0];
        myGameManager.SellInfo.oneradio.RemoveAt(0);

        yield return new WaitForSeconds(12);

        Destroy(obj);

        yield return new WaitForSeconds(RadioPlayTime - 12);
        radioEnd = true;
        if (GameManager.Instance.SellInfo.oneradio.Count > 0)
        {
            RadioPlayTime = UnityEngine.Random.Range(30, 60);
            radioEnd = false;

            // Stopping by name before starting leaves only the fresh instance running.
            StopCoroutine("ControlRadioMessage");
            StartCoroutine("ControlRadioMessage");
        }
    }

    //更新
    public void UpdateSellMessageControl()
    {
        cargoTotal = CommonFunctionControl.CalculateCargoTotalNum();
        CommonFunctionControl.ShowPropertyMessage(propertyLabel, GameManager.Instance.SellInfo.cash + cargoTotal);
        CommonFunctionControl.ShowPropertyMessage(cashLabel, GameManager.Instance.SellInfo.cash);
        CommonFunctionControl.ShowPropertyMessage(cargoLabel, cargoTotal);
        rankLabel.text = GameManager.Instance.SellInfo.rank.ToString();

        ControlExchangeBtnMessage();
        ControlRefreshBtnMessage();

        if (currentPage.name == "BuyFrame(Clone)")
        {
            currentPage.GetComponent<BuyFrameControl>().RefreshItemPrice();
        }
        else if (currentPage.name == "SellFrame(Clone)")
        {
            currentPage.GetComponent<SellFrameMessageControl>().ControlSellItem();
        }
    }

    //设置按钮的状态
    private void SetButtionState(string _path, string _spriteName, int _depth)
    {
        GameObject obj = GameObject.Find(_path);

        if (_depth == 3)
        {
            obj.GetComponentInChildren<UILabel>().color = new Color(0.99f, 0.93f, 0.81f, 1f);
        }
        else
        {
            obj.GetComponentInChildren<UILabel>().color = new Color(0.96f, 0.95f, 0.86f, 1f);
        }
        obj.GetComponentInChildren<UISprite>().spriteName = _spriteName;
    }

    //控制兑换按钮的状态和属性值
    private void ControlExchangeBtnMessage()
    {
        // Equal counts as enough: with ShareRatio 1000 and cash 1000 the button shows as active.
        if (myGameManager.SellInfo.cash >= myGameManager.LocalBusiness.BusinessList[0].ShareRatio)
        {
            exchangeSprite.spriteName = "achieve wall_btn_huang";
        }
        else
        {
            exchangeSprite.spriteName = "rune land_btn_hui";
        }
    }
    //控制刷新按钮的状态和属性值
    public void ControlRefreshBtnMessage()
    {
        // Same rule as the exchange button but for diamonds: diamonds equal to the cost enable
        // refresh.
        if (myGameManager.UserInfo.diamond >= myGameManager.LocalBusiness.BusinessList[0].Diamond)
        {
            refreshSprite.spriteName = "achieve wall_btn_huang";
        }
        else
        {
            refreshSprite.spriteName = "rune land_btn_hui";
        }
    }
    //显示时间
    public void ShowTimeLabelMessage()
    {
        // Example: lefttime 3725 gives hour 1, min 2, sec 5 and shows 1:02:05. Hours are never
        // padded. The value is drawn once per call and does not count down here.
        int hour = myGameManager.SellInfo.lefttime / 3600;
        int min = (myGameManager.SellInfo.lefttime % 3600) / 60;
        // The % 3600 before % 60 does not change the result, since 3600 is a multiple of 60.
        int sec = myGameManager.SellInfo.lefttime % 3600 % 60;

        if (hour != 0)
        {
            //分，秒均大于9
            if (min > 9 && sec > 9)
            {
                timeLabel.text = "刷新剩余时间：" + hour.ToString() + ":" + min.ToString() + ":" + sec.ToString();
            }
            else if (min < 10 && sec > 9)
            {
                timeLabel.text = "刷新剩余时间：" + hour.ToString() + ":" + "0" + min.ToString() + ":" + sec.ToString();
            }
            else if (min > 9 && sec < 10)
            {
                timeLabel.text = "刷新剩余时间：" + hour.ToString() + ":" + min.ToString() + ":" + "0" + sec.ToString();
            }
            else
            {
                timeLabel.text = "刷新剩余时间：" + hour.ToString() + ":" + "0" + min.ToString() + ":" + "0" + sec.ToString();
            }
        }
        else
        {
            // Under one hour the minutes are shown unpadded: 125 seconds shows 2:05.
            if (sec > 9)
            {
                timeLabel.text = "刷新剩余时间：" + min.ToString() + ":" + sec.ToString();
            }
            else
            {
                timeLabel.text = "刷新剩余时间：" + min.ToString() + ":" + "0" + sec.ToString();
            }
        }
    }

    //显示排名变化
    void ShowUpRankMessage()
    {
        // A smaller rank number counts as a rise: rank 5 after lastrank 8 shows a rise of 3.
        if (GameManager.Instance.SellInfo.rank < GameManager.Instance.SellInfo.lastrank)
        {
            upRankLabel.text = "比上次提升了" + (myGameManager.SellInfo.lastrank - myGameManager.SellInfo.rank).ToString() + "名";
        }
        else if (GameManager.Instance.SellInfo.rank > GameManager.Instance.SellInfo.lastrank)
        {
            upRankLabel.text = "比上次下降了" + (myGameManager.SellInfo.rank - myGameManager.SellInfo.lastrank).ToString() + "名";
        }
        else
        {
            upRankLabel.text = "排名和上次一样";
        }
    }
}
