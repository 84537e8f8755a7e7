/*
 * Drives the shop screen, which switches between a diamond-priced goods shop and an honour-priced
 * arena shop and links to the time tavern, recharge and help screens. Awake caches panel objects
 * by scene path. Start wires the button clicks to ClickButtonEffect and picks the opening tab.
 * Each tab switch rebuilds the paged scroll view through CreatEachGoodsMessage and refreshes the
 * currency label. Server replies arrive in onMessageSuccessCallback, which applies purchases to
 * the shared GameManager user, prop and shop-buy records, while SetPageNum recomputes the page
 * label from the scroll position every 0.2 seconds.
 */
using Common.Audio;
using GameData;
using lolprotocol;
using RechargeSystem;
using UnityEngine;
using XTool;

public class ShopPageControl : GameBehaviour
{
    /// <summary>
    /// Selects which goods list, currency and tab highlight the panel shows: Shop uses the local
    /// shop data and diamonds, and ArenaShop uses the honour goods list and honour points.
    /// </summary>
    public enum ShopType
    {
        Shop,
        ArenaShop
    }

    /// <summary>
    /// CreatEachGoodsMessage destroys and recreates this on every tab switch, and SetPageNum reads
    /// its x position.
    /// </summary>
    private GameObject scrollView;    // 滚动视图
    /// <summary>
    /// Counts four goods per page, so 10 goods give ceil(10/4) = 3; it is shown as the denominator
    /// of the page label.
    /// </summary>
    private int pageTotal;            //一个滚动条中总共的页数

    /// <summary>
    /// The goods cell that started the current purchase; both purchase replies read their component
    /// from it, so it must be set before a buy reply is handled.
    /// </summary>
    public GameObject buyItem; // 购物道具的实例

    /// <summary>
    /// Return reactivates and refreshes this page by matching its name, then clears the field; when
    /// it is null, Return builds a new HeroPanel instead.
    /// </summary>
    public GameObject heroPage; //是否从英雄界面【assistance panel】 

    /// <summary>
    /// When nonzero, SortShoopGoods moves startPageNum to the page holding the first visible good
    /// whose ItemID equals this value.
    /// </summary>
    public int buyPropid; //通过道具获得商品的道具Id
    private GameObject goodsGroup; //物品
    /// <summary>
    /// IDs of the goods the player may see, ordered by ascending Sort value; SortShoopGoods builds
    /// them and they are handed to the scroll view.
    /// </summary>
    public int[] RankGoodsId;
    /// <summary>
    /// Scratch copy of each filtered good's Sort value; the selection in SortShoopGoods overwrites
    /// an entry with 9999 once it has been taken.
    /// </summary>
    private int[] RankNum;
    /// <summary>
    /// Quantity applied in the BUY_SHOP_GOODS reply to the diamond cost, the wish points and the
    /// stored counts.
    /// </summary>
    public int buyNum; //购买数量
    private GameManager myGameManager; //GameManager

    private readonly string scrollview_path = "ShopPanel(Clone)/FramePanel/Frame/Scroll View";
    private readonly string return_btn_path = "ShopPanel(Clone)/FramePanel/Frame/Return";
    private readonly string help_btn_path = "ShopPanel(Clone)/FramePanel/Frame/Help";
    private readonly string recharge_btn_path = "ShopPanel(Clone)/FramePanel/Frame/Recharge";
    private readonly string pageNum_path = "ShopPanel(Clone)/FramePanel/Frame/PageLabel";
    private readonly string gem_path = "ShopPanel(Clone)/FramePanel/Frame/GemNum";
    private readonly string shop_btn_path = "ShopPanel(Clone)/FramePanel/Frame/ShopBtn";
    private readonly string frame_path = "ShopPanel(Clone)/FramePanel/Frame";
    private readonly string arenaShop_btn_path = "ShopPanel(Clone)/FramePanel/Frame/ArenaShopBtn";
    private readonly string timeTavern_btn_path = "ShopPanel(Clone)/FramePanel/Frame/TimeTavernBtn";
    private UILabel gemLabel;                   // 钻石数量
    private UILabel pageLabel;                  // 滑动到多少页
    private UISprite gemSprite;                   // gem或者荣誉图标
    private GameObject frameObj;                   // child frame gameObject

    private GameObject rechargeBtn; //充值按钮

    private GameObject redPoint_time;
    /// <summary>
    /// SetPageNum also adds this back in, so the label counts from this page while the view sits at
    /// x = 0.
    /// </summary>
    public int startPageNum;                       //开始滑动时的起始页
    private UILabel nameLabel; // 页面名称
    public bool isFrist = true;

    /// <summary>
    /// Set before Start runs to choose the opening tab, unless the return page is ArenaPage; each
    /// tab switch updates it later.
    /// </summary>
    public ShopType myShopType;

    // 存商城或者是消耗物品获得界面
    private void Awake()
    {
        ChannelManager.Instance.profilerTool.ModelObserve(ProfilerTools.ModelName.MysticalShop);
        InitGameManager(GameManager.Instance);
        nameLabel = GameObject.Find("ShopPanel(Clone)/FramePanel/Frame/PageName").GetComponent<UILabel>();
        // Loaded once as an asset and reused as the item template for every scroll view built
        // later.
        goodsGroup = Resources.Load("Prefabs/ShopSystem/ShopGroup", typeof(GameObject)) as GameObject;
        redPoint_time = GameObject.Find(timeTavern_btn_path + "/redPoint");
        // The time tavern red dot starts hidden.
        redPoint_time.SetActive(false);
        scrollView = GameObject.Find(scrollview_path);
        gemLabel = GameObject.Find(gem_path).GetComponent<UILabel>();
        gemSprite = GameObject.Find(gem_path).GetComponentInChildren<UISprite>();
        pageLabel = GameObject.Find(pageNum_path).GetComponent<UILabel>();
        rechargeBtn = GameObject.Find(recharge_btn_path);
        frameObj = GameObject.Find(frame_path);
    }

    private void Start()
    {
        // Listeners are attached before the arena button may be destroyed below; AddButton skips
        // any path that is not found.
        AddAllButton();
        // Row 1 of the play property table supplies OpenLv, the level at which the honour shop tab
        // is kept.
        var playProperty = GetExcelLocalStruct.GetPlayProperty(1);
        //在购物页面生成摄像机..............不然界面上model显示不出来
        CommonFunctionControl.playerCamera = GameObject.Find("PlayerCamera");
        // The model preview needs a PlayerCamera, so one is created under the shop panel only if
        // none exists in the scene.
        if (CommonFunctionControl.playerCamera == null)
        {
            CommonFunctionControl.playerCamera = LoadPrefab("Prefabs/DropPage/PlayerCamera",
                GameObject.Find("ShopPanel(Clone)").transform);
            CommonFunctionControl.playerCamera.name = "PlayerCamera";
            CommonFunctionControl.playerCamera.transform.localScale = Vector3.one;
            CommonFunctionControl.playerCamera.transform.localPosition = Vector3.zero;
        }

        // Coming from the arena page always opens the honour tab and moves the two tab buttons so
        // that the arena tab sits above the shop tab.
        if (CommonFunctionControl.myReturnPage == CommonFunctionControl.ReturnPage.ArenaPage)
        {
            GameObject.Find(arenaShop_btn_path).transform.localPosition = new Vector3(455, 150, 0);
            GameObject.Find(shop_btn_path).transform.localPosition = new Vector3(455, 40, 0);
            ControlArenaShopPage();
        }
        else
        {
            if (myShopType == ShopType.Shop)
                ControlShopPage();
            else
                ControlArenaShopPage();
        }

        // Below the open level the honour tab is removed and the time tavern button is moved to
        // (455, 40).
        if (myGameManager.UserInfo.lv < playProperty.OpenLv) //等级达到开启等级::荣誉商店才会开启
        {
            DestroyImmediate(GameObject.Find(arenaShop_btn_path));
            GameObject.Find(timeTavern_btn_path).transform.localPosition = new Vector3(455, 40, 0);
        }
        InvokeRepeating("SetPageNum", 0f, 0.2f);
    }

    //控制切换到神秘商店界面
    public void ControlShopPage()
    {
        // The type is set first because CreatEachGoodsMessage and setPlayerGemMessage both branch
        // on myShopType.
        myShopType = ShopType.Shop;
        nameLabel.text = "神秘商店";
        // The chosen tab gets task_btn_cehong at depth 4, and the other two tabs get
        // task_btn_celan at depth 1.
        SetButtionState(shop_btn_path, "task_btn_cehong", 4);
        SetButtionState(arenaShop_btn_path, "task_btn_celan", 1);
        SetButtionState(timeTavern_btn_path, "task_btn_celan", 1);
        rechargeBtn.SetActive(true); //普通商店才会激活
        CreatEachGoodsMessage();
        setPlayerGemMessage();
    }

    //控制切换到荣誉界面
    public void ControlArenaShopPage()
    {
        // Same order as ControlShopPage: the type must be ArenaShop before the rebuild so that the
        // honour list and honour count are used. The recharge button is hidden on this tab.
        myShopType = ShopType.ArenaShop;
        nameLabel.text = "荣誉商城";
        SetButtionState(arenaShop_btn_path, "task_btn_cehong", 4);
        SetButtionState(shop_btn_path, "task_btn_celan", 1);
        SetButtionState(timeTavern_btn_path, "task_btn_celan", 1);
        rechargeBtn.SetActive(false);
        CreatEachGoodsMessage();
        setPlayerGemMessage();
    }

    //获得时间砂砾页面是否有活动
    private void UpdateGetTimeTavernIsHasActivity()
    {
        //如果在背景浏览的时候 在主页停留足够时长获得了可操作的活动 
        //刷新时就会看到时间酒馆的按钮上有红点
        if (CommonFunctionControl.GetTimeTavernIsCanOperate())
        {
            // The dot is shown only while CommonFunctionControl reports a tavern activity that can
            // be operated, and hidden otherwise.
            redPoint_time.SetActive(true);
        }
        else
        {
            redPoint_time.SetActive(false);
        }
    }

    //加载时间酒馆界面
    private void ControlTimeTavernPage()
    {
        // If a tavern panel already exists, it gets its colliders back, returns to the origin,
        // accepts clicks again and refreshes its label, and then the shop is destroyed.
        if (GameObject.Find("TimeTavernPanel(Clone)") != null)
        {
            SetBoxColliderActive("TimeTavernPanel(Clone)", true);
            GameObject.Find("TimeTavernPanel(Clone)").transform.localPosition = Vector3.zero;
            GameObject.Find("TimeTavernPanel(Clone)").GetComponent<TimeTavernPageControl>().canClick = true;
            GameObject.Find("TimeTavernPanel(Clone)").GetComponent<TimeTavernPageControl>().UpdateCreamLabel();
            DestroyImmediate(gameObject);
        }
        else
        {
            //如果还不在玩家界面时需要发消息请求玩家数据
            LoadNetWork();
            // Otherwise the tavern list is requested from the server, and the DRAG_REWARDLIST
            // reply builds the panel.
            myGameManager.NetworkManager.SendDragRewardListAndGainRewardReq(CS_CMD.CS_REQ_CMD_TAVERN_GET_LIST, 0, 0);
        }
    }

    //设置按钮的状态
    private void SetButtionState(string _path, string _spriteName, int _depth)
    {
        var buttonObj = GameObject.Find(_path);
        // Only a depth of exactly 3 takes the selected branch, which disables the click collider
        // and uses the first label colour. Every other depth re-enables the collider when one
        // exists and uses the second colour.
        if (_depth == 3) //选中
        {
            buttonObj.GetComponent<BoxCollider>().enabled = false;
            buttonObj.GetComponentInChildren<UILabel>().color = new Color(0.99f, 0.93f, 0.81f, 1f);
        }
        else
        {
            if (buttonObj.GetComponent<BoxCollider>() != null)
            {
                buttonObj.GetComponent<BoxCollider>().enabled = true;
            }
            buttonObj.GetComponentInChildren<UILabel>().color = new Color(0.96f, 0.95f, 0.86f, 1f);
        }
        // Whichever branch ran, the sprite and depth are written to the Background child.
        buttonObj.transform.FindChild("Background").GetComponent<UISprite>().spriteName = _spriteName;
        buttonObj.transform.FindChild("Background").GetComponent<UISprite>().depth = _depth;
    }

    // 初始化Manger
    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    /// <summary>
    /// 从内存中清出所有的资源文件
    /// </summary>
    void OnDestroy()
    {
        XDebug.Log("Clear unused asset");
        // References are dropped before UnloadUnusedAssets, so assets reachable only through these
        // fields no longer count as in use.
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    private void ClearAll()
    {
        redPoint_time = null;
        scrollView = null;
        buyItem = null;
        heroPage = null;
        goodsGroup = null;
        RankGoodsId = null;
        RankNum = null;
        myGameManager = null;
        gemLabel = null;
        pageLabel = null;
    }

    //点击按钮的处理
    private void ClickButtonEffect(GameObject Button)
    {
        // Dispatches on the clicked object's name, so the buttons in the scene must keep exactly
        // these names.
        var buttonName = Button.name;
        switch (buttonName)
        {
            // 返回按钮
            case "Return":
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                // From the arena page, the shop is torn down and a fresh arena panel is loaded.
                // The return page is then reset to HeroPage so that later shop openings use the
                // default return path.
                if (CommonFunctionControl.myReturnPage == CommonFunctionControl.ReturnPage.ArenaPage)
                {
                    DestroyImmediate(gameObject);
                    LoadPrefab("Prefabs/ArenaSystem/ArenaPagePanel", GameObject.Find("UI Root/Camera").transform);
                    CommonFunctionControl.myReturnPage = CommonFunctionControl.ReturnPage.HeroPage;
                }
                else if (CommonFunctionControl.myReturnPage == CommonFunctionControl.ReturnPage.DropPage)
                {
                    // From the drop page, Return acts only when a TimeTavernPanel exists;
                    // otherwise the click only plays the sound and the shop stays open.
                    if (GameObject.Find("TimeTavernPanel(Clone)") != null)
                    {
                        SetBoxColliderActive("TimeTavernPanel(Clone)", true);
                        GameObject.Find("TimeTavernPanel(Clone)").transform.localPosition = Vector3.zero;
                        GameObject.Find("TimeTavernPanel(Clone)").GetComponent<TimeTavernPageControl>().canClick = true;
                        GameObject.Find("TimeTavernPanel(Clone)").GetComponent<TimeTavernPageControl>().UpdateCreamLabel();
                        DestroyImmediate(gameObject);
                        CommonFunctionControl.myReturnPage = CommonFunctionControl.ReturnPage.HeroPage;
                    }
                }
                else
                {
                    {
                        // Otherwise the page stored in heroPage is restored, and each known panel
                        // name gets its own refresh so that counts changed by purchases show up.
                        if (heroPage != null)
                        {
                            SetBoxColliderActive(heroPage.name, true);
                            //如果是道具的界面
                            if (heroPage.name == "PropPanel(Clone)")
                            {
                                heroPage.SetActive(true);
                                var propPageControl = heroPage.GetComponent<PropPageControl>();
                                propPageControl.getCurrentPropList();
                                propPageControl.AchieveEachPropRank();
                                propPageControl.SetPropRankID();
                                propPageControl.GainThePropNum();
                                // Looks up how many of the prop that the prop panel was using the
                                // player now holds; it stays 0 if the prop is not in the list.
                                int num = 0;
                                for (int i = 0; i < myGameManager.PropInfo.PropList.Count; i++)
                                {
                                    if (myGameManager.PropInfo.PropList[i].ID == propPageControl.usePropID)
                                    {
                                        num = myGameManager.PropInfo.PropList[i].Number;
                                        break;
                                    }
                                }
                                // If some are held, the prop panel starts on the page of that
                                // prop, four per page; for example, index j = 5 in propRankId
                                // gives page floor(5/4) = 1.
                                if (num > 0)
                                {
                                    for (int j = 0; j < propPageControl.propRankId.Length; j++)
                                    {
                                        if (propPageControl.propRankId[j] == propPageControl.usePropID)
                                        {
                                            int locationInt = Mathf.FloorToInt(j / 4f);
                                            propPageControl.startPageNum = locationInt;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // If none are held and the saved start page lies past the end,
                                    // it falls back to the last page; for example, 8 props with
                                    // startPageNum 2 give 8 <= 8, so the page becomes ceil(8/4) -
                                    // 1 = 1.
                                    if (propPageControl.propRankId.Length <= 4 * propPageControl.startPageNum)
                                    {
                                        propPageControl.startPageNum = (-1 + Mathf.CeilToInt(propPageControl.propRankId.Length / 4f));
                                    }
                                }
                                // Called last, after the prop list, ranks, counts and start page
                                // have all been refreshed.
                                propPageControl.GroupingWithProp();
                            }
                            else if (heroPage.name == "RuneLandPanel(Clone)")
                            {
                                heroPage.transform.localPosition = Vector3.zero;
                                var runeLandPageControl = heroPage.GetComponent<RuneLandPageControl>();
                                runeLandPageControl.SetGemNum();
                                runeLandPageControl.ControlRefreshMessage();
                            }
                            else if (heroPage.name == "WishPanel(Clone)")
                            {
                                heroPage.SetActive(true);
                                heroPage.GetComponent<WishPageControl>().UpdateWishmessage();
                            }
                            else if (heroPage.name == "HeroPanel(Clone)")
                            {
                                heroPage.SetActive(true);
                                heroPage.GetComponent<HeroPageControl>().SetGemsNum();
                            }
                            else if (heroPage.name == "HeroCoreSkillPanel")
                            {
                                heroPage.SetActive(true);
                                heroPage.GetComponent<HeroCoreSkillSeting>().ChangeCoreNumAfterBuy();
                            }
                            else if (heroPage.name == "HeroCoreEquipPanel")
                            {
                                heroPage.SetActive(true);
                                heroPage.GetComponent<HeroCoreEquipPageSetting>().ChangeCoreNumAfterBuy();
                            }
                            else if (heroPage.name == "CarryPanel(Clone)")
                            {
                                heroPage.SetActive(true);
                                heroPage.GetComponent<HeroCarryPageControl>().UpdateMessageAfterBuyShoop();
                            }
                            else if (heroPage.name == "HeroCommonPanel")
                            {
                                heroPage.SetActive(true);
                                // Only the sub-page currently shown, stars or sign contents, is
                                // refreshed; any other sub-page gets no refresh.
                                if (heroPage.GetComponent<HeroCommonPannelSet>().CurrentPannel.name == "StarContents")
                                {
                                    heroPage.GetComponent<HeroCommonPannelSet>().UpDatestar();
                                }
                                else if (heroPage.GetComponent<HeroCommonPannelSet>().CurrentPannel.name == "SignContents")
                                {
                                    heroPage.GetComponent<HeroCommonPannelSet>().UpdateSmelt();
                                }
                            }
                            else if (heroPage.name == "StrengtForgePanel")
                            {
                                heroPage.SetActive(true);
                                heroPage.GetComponent<ForgePageSetting>().UpdateMessageAfterBuy();
                            }
                            else if (heroPage.name == "ArenaPagePanel(Clone)")
                            {
                                heroPage.SetActive(true);
                                heroPage.GetComponent<ArenaPageMessageControl>().UpdateMessageAfterBuy();
                            }
                            else if (heroPage.name == "ChatPanel(Clone)")
                            {
                                heroPage.SetActive(true);
                                heroPage.GetComponent<ChatPageMessageControl>().UpdateMessageAfterBuy();
                            }
                            else if (heroPage.name == "TimeTavernPanel(Clone)")
                            {
                                // The tavern panel is moved back to the origin rather than
                                // activated, and its cream label is refreshed.
                                heroPage.transform.localPosition = Vector3.zero;
                                heroPage.GetComponent<TimeTavernPageControl>().LastPage = heroPage;
                                heroPage.GetComponent<TimeTavernPageControl>().UpdateCreamLabel();
                            }
                            else if (heroPage.name == "PickSignPage")
                            {
                                heroPage.SetActive(true);
                                heroPage.GetComponent<PickSignPageSeting>().BuySucceedEffect();
                            }
                            else if(heroPage.name == "DoinjPage" || heroPage.name == "AchievePage")
                            {
                                heroPage.SetActive(true);
                            }
                            // Destroy takes effect at the end of the frame, so clearing heroPage
                            // afterwards still runs on this object.
                            Destroy(gameObject);
                            heroPage = null;
                        }
                        else
                        {
                            //如果没有点击过英雄界面
                            heroPage = LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera").transform);
                            heroPage.GetComponent<HeroPageControl>().updateUserInfoData();
                            Destroy(gameObject);
                            heroPage = null;
                        }
                    }
                }
                break;

            //充值界面
            case "Recharge":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                // The shop is only hidden, and the recharge panel keeps a reference to it as
                // mainObject.
                gameObject.SetActive(false);
                var rechargeScript = LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("UI Root/Camera").transform).GetComponent<RechargeUIControl>();
                rechargeScript.mainObject = gameObject;
                break;
            //帮助界面
            case "Help":
                // Help likewise hides the shop and passes it as lastPage, together with help id 8.
                gameObject.SetActive(false);
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                var helpPageControl = LoadPrefab("Prefabs/HelpSystem/HelpPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<HelpPageControl>();
                helpPageControl.lastPage = gameObject;
                helpPageControl.currentId = 8;
                break;

            //神秘商店按钮
            case "ShopBtn":
                //当界面处于非神秘商城界面时
                if (myShopType != ShopType.Shop)
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    ControlShopPage();
                }
                else
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                }
                break;

            //荣誉商店按钮
            case "ArenaShopBtn":
                //当界面处于非荣誉商城界面时
                if (myShopType != ShopType.ArenaShop)
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    //如果此时的队列为空
                    if (myGameManager.HonourShoopInfo.oneHonourGoods.Count == 0)
                    {
                        LoadNetWork();
                        myGameManager.NetworkManager.SendDragShoopListReqAndBuyItem(
                            CS_CMD.CS_REQ_CMD_SPORT_HONOR_SHOP_REQ, 0);
                    }
                    else
                    {
                        ControlArenaShopPage();
                    }
                }
                else
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                }
                break;

            // Unlike the other buttons, this one plays no sound here.
            case "TimeTavernBtn":
                ControlTimeTavernPage();
                break;
            default:
                break;
        }
    }

    // 消息回调
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
    {
        switch (name)
        {
            //拉取荣誉商店物品信息
            case NET_MSG_NAME.DRAG_HONOUR_SHOOP:
                {
                    // Stores the honour goods before ControlArenaShopPage reads their count for
                    // the page total.
                    CommonFunctionControl.DragArenaShopMessage(packet);
                    ControlArenaShopPage();
                }
                break;
            //荣誉界面购买物品
            case NET_MSG_NAME.BUY_ITEM_ANENA:
                {
                    // Arena purchases are finished by the goods cell held in buyItem.
                    buyItem.GetComponent<EachGoodMessageControl>().BuyTheItemAfterEffect(packet);
                }
                break;
            //当拉取时间酒馆数据成功时
            case NET_MSG_NAME.DRAG_REWARDLIST:
                {
                    // Once the tavern data is stored, the shop is hidden, any old tavern panel is
                    // replaced, and the new panel keeps this shop as its HeroPage.
                    CommonFunctionControl.UpDateDragTimeTavernMessage(packet, false);
                    gameObject.SetActive(false);
                    if (GameObject.Find("TimeTavernPanel(Clone)") != null)
                    {
                        Destroy(GameObject.Find("TimeTavernPanel(Clone)"));
                    }
                    //让时间酒馆界面生成出来
                    TimeTavernPageControl timeTavernPageControl =
                    LoadPrefab("Prefabs/TimeTavernSystem/TimeTavernPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<TimeTavernPageControl>();
                    timeTavernPageControl.HeroPage = gameObject;
                }
                break;

            //当购买成功时
            case NET_MSG_NAME.BUY_SHOP_GOODS:
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.goumai);
                    // The cell's local index points into LocalShoop.ShopList, not into the sorted
                    // RankGoodsId order.
                    var index = buyItem.GetComponent<ShopGoodsMessageControl>().goodsIndex_local; //记录购物信息、并显示购物成功物品的信息
                    var prop_id = myGameManager.LocalShoop.ShopList[index].ItemID;                //物品道具Id
                    // The cost is charged locally, and the same amount is added to wish points;
                    // for example, price 50 with buyNum 3 removes 150 diamonds and adds 150 wish
                    // points.
                    myGameManager.UserInfo.diamond -= myGameManager.LocalShoop.ShopList[index].NowPce * buyNum;
                    myGameManager.UserInfo.wishPoint += myGameManager.LocalShoop.ShopList[index].NowPce * buyNum;
                    if (heroPage != null)
                    {
                        if (heroPage.name == "DoinjPage")
                        {
                            // When the shop was opened from DoinjPage, the spent amount is also
                            // added to doinjAddNum.
                            GetExcelLocalStruct.doinjAddNum += myGameManager.LocalShoop.ShopList[index].NowPce * buyNum;
                        }
                    }
                    // Runs after the deduction so that the label shows the new balance.
                    setPlayerGemMessage();
                    if (GameObject.Find("BuyShopGoodsPanel(Clone)") != null)
                    {
                        Destroy(GameObject.Find("BuyShopGoodsPanel(Clone)"));
                    }
                    // Both helpers add buyNum in place and return true when a matching entry
                    // exists; only a miss makes the caller append a new record.
                    bool isHasGoods = isContainTheGoodsInBuyInfo(index, buyNum);
                    if (!isHasGoods)
                    {
                        PBOneShoopGoods goods = new PBOneShoopGoods();
                        goods.id = myGameManager.LocalShoop.ShopList[index].ID;
                        goods.num = buyNum;
                        myGameManager.UserInfo.shopBuyInfo.oneGoods.Add(goods);
                    }
                    bool isHasPropID = isContainTheProp(prop_id, buyNum);
                    if (!isHasPropID)
                    {
                        PBUserPropList prop = new PBUserPropList();
                        prop.ID = prop_id;
                        prop.Number = buyNum;
                        prop.flag = 1;
                        myGameManager.PropInfo.PropList.Add(prop);
                    }
                    // The cell refreshes itself before the success panel opens with the bought
                    // prop id and count.
                    buyItem.GetComponent<ShopGoodsMessageControl>().BuySucceedTheGoodsMessage();
                    var buyGoodSucceed = LoadPrefab("Prefabs/ShopSystem/ShopBuyGoodsSucceedPanel", GameObject.Find("Camera").transform).GetComponent<BuyGoodsSucceedPageControl>();
                    buyGoodSucceed.propId = prop_id;
                    buyGoodSucceed.propNum = buyNum;
                    XDebug.Log(prop_id + "," + buyNum);
                    // The profiler receives the unit price together with the count, not the total.
                    ChannelManager.Instance.profilerTool.Buy(prop_id, buyNum, myGameManager.LocalShoop.ShopList[index].NowPce);
                    if (heroPage != null)
                    {
                        // An AchievePage opener counts each successful purchase once, whatever
                        // buyNum is.
                        if (heroPage.name == "AchievePage")
                        {
                            GetExcelLocalStruct.taskAddNum++;
                        }
                    }
                }
                break;
            default:
                // Any other message name is logged as an error.
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    // 消息回调失败
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            // A failed shop purchase is ignored without logging, while any other failure name is
            // logged.
            case NET_MSG_NAME.BUY_SHOP_GOODS:
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    /*判断购买信息中是否包含产品*/
    private bool isContainTheGoodsInBuyInfo(int indexGoods, int num)
    {
        for (int i = 0; i < myGameManager.UserInfo.shopBuyInfo.oneGoods.Count; i++)
        {
            // Matches on the ID of the shop entry at indexGoods. On the first match the stored
            // count grows by num as a side effect, so a false result tells the caller to add the
            // record itself.
            if (myGameManager.UserInfo.shopBuyInfo.oneGoods[i].id == myGameManager.LocalShoop.ShopList[indexGoods].ID)
            {
                myGameManager.UserInfo.shopBuyInfo.oneGoods[i].num += num;
                return true;
            }
        }
        return false;
    }

    /*判断是否已经拥有了该道具*/
    private bool isContainTheProp(int propId, int num)
    {
        for (int i = 0; i < myGameManager.PropInfo.PropList.Count; i++)
        {
            // Same pattern keyed by prop ID: the first matching PropList entry gains num and true
            // is returned.
            if (myGameManager.PropInfo.PropList[i].ID == propId)
            {
                myGameManager.PropInfo.PropList[i].Number += num;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 为按钮添加监听
    /// </summary>
    private void AddAllButton()
    {
        AddButton(return_btn_path);
        AddButton(recharge_btn_path);
        AddButton(help_btn_path);
        AddButton(shop_btn_path);
        AddButton(arenaShop_btn_path);
        AddButton(timeTavern_btn_path);
    }

    /// <summary>
    /// 为path按钮添加监听
    /// </summary>
    /// <param name="path"></param>
    private void AddButton(string path)
    {
        if (GameObject.Find(path)!=null)
        {
            var objButton = GameObject.Find(path);
            // Assigning replaces any earlier onClick handler on that object rather than adding to
            // it.
            UIEventListener.Get(objButton).onClick = ClickButtonEffect;
        }
    }

    /// <summary>
    /// 设置玩家拥有的钻石数目,荣誉数目
    /// </summary>
    public void setPlayerGemMessage()
    {
        // The shop tab shows diamonds and the honour tab shows honour points, each with its own
        // sprite.
        if (myShopType == ShopType.Shop)
        {
            gemSprite.spriteName = "2";
            gemLabel.text = myGameManager.UserInfo.diamond.ToString();
        }
        else
        {
            gemSprite.spriteName = "8";
            gemLabel.text = myGameManager.UserInfo.honor.ToString();
        }
    }

    /// <summary>
    /// 设置显示界面的页数
    /// </summary>
    private void SetPageNum()
    {
        if (scrollView != null)
        {
            // Pages are 784 units wide. The offset is how far the view has moved left, counted
            // from the start page, so x = 0 with startPageNum 1 reads as an offset of 784.
            float offset = -(scrollView.transform.localPosition.x - 784 * startPageNum);
            // num_1 truncates to the page the offset lies in, and num_2 does the same after adding
            // half a page (392), which rounds to the nearest page.
            int num_1 = (int)(offset / 784f);
            int num_2 = (int)(-(scrollView.transform.localPosition.x - 784 * startPageNum - 392f) / 784f);
            // Example with startPageNum 0: x = -1200 gives offset 1200, num_1 = 1 and num_2 =
            // trunc(1592/784) = 2. Since 1200 % 392 = 24 and |24 - 1| > 0.5, the label reads
            // 3/pageTotal; at x = -1000, num_2 stays 1 and the label reads 2/pageTotal.
            if (Mathf.Abs(offset % 392f - num_1) > 0.5f)
            {
                if (num_2 > num_1)
                {
                    pageLabel.text = (num_2 + 1) + "/" + pageTotal;
                }
                else
                {
                    pageLabel.text = (num_1 + 1) + "/" + pageTotal;
                }
            }
            else
            {
                pageLabel.text = (num_1 + 1) + "/" + pageTotal;
            }
        }
    }

    /// <summary>
    /// Filters the local shop goods by VIP and level, orders their IDs by Sort, and derives the
    /// start page and page total used by the scroll view.
    /// </summary>
    private void SortShoopGoods()
    {
        PBShop shoopFilte = new PBShop();
        for (var i = 0; i < myGameManager.LocalShoop.ShopList.Count; i++)
        {
            // A good is shown only when both the player's VIP and level meet its limits.
            if (myGameManager.UserInfo.vip >= myGameManager.LocalShoop.ShopList[i].LimitVip &&
                myGameManager.UserInfo.lv >= myGameManager.LocalShoop.ShopList[i].LimitLv)
            {
                shoopFilte.ShopList.Add(myGameManager.LocalShoop.ShopList[i]);
            }
        }
        RankGoodsId = new int[shoopFilte.ShopList.Count];
        RankNum = new int[shoopFilte.ShopList.Count];
        for (int i = 0; i < shoopFilte.ShopList.Count; i++)
        {
            RankNum[i] = shoopFilte.ShopList[i].Sort;
        }
        // Each pass finds the smallest remaining Sort value and marks it 9999 so that later passes
        // skip it, which relies on real Sort values being below 9999. For example, Sort values 3,
        // 1, 2 yield the IDs of entries 1, 2 and 0 in that order.
        for (int i = 0; i < RankGoodsId.Length; i++)
        {
            int tempNum = i;
            for (int j = 0; j < RankNum.Length; j++)
            {
                if (RankNum[tempNum] > RankNum[j])
                {
                    tempNum = j;
                }
            }
            RankGoodsId[i] = shoopFilte.ShopList[tempNum].ID;
            RankNum[tempNum] = 9999;
        }
        // buyPropid overrides the start page with the page of the matching good; for example, rank
        // position 6 gives floor(6/4) = 1.
        if (buyPropid != 0)
        {
            for (int i = 0; i < shoopFilte.ShopList.Count; i++)
            {
                if (shoopFilte.ShopList[i].ItemID == buyPropid)
                {
                    for (int j = 0; j < RankGoodsId.Length; j++)
                    {
                        if (RankGoodsId[j] == shoopFilte.ShopList[i].ID)
                        {
                            int locationInt = Mathf.FloorToInt(j / 4f);
                            startPageNum = locationInt;
                            break;
                        }
                    }
                    break;
                }
            }
        }
        // Negative start pages are clamped to 0.
        if (startPageNum < 0)
        {
            startPageNum = 0;
        }
        // Counts only the filtered goods, so 9 visible goods give 3 pages.
        pageTotal = Mathf.CeilToInt(shoopFilte.ShopList.Count / 4f);
    }

    /*创建生成物品信息*/
    public void CreatEachGoodsMessage()
    {
        if (scrollView != null)
        {
            // DestroyImmediate removes the old view at once, before its replacement is loaded
            // under the same frame object.
            DestroyImmediate(scrollView);
        }
        scrollView = LoadPrefab("Prefabs/ShopSystem/Scroll View", frameObj.transform);
        scrollView.transform.localPosition = Vector3.zero;
        if (myShopType == ShopType.ArenaShop)
        {
            scrollView.AddComponent<HonourScrollViewSortPage>();
            // The enabled flags are set on the loaded prefab asset itself, so groups created from
            // it carry the controller that matches this tab.
            goodsGroup.GetComponent<ShopGroupControl>().enabled = false;
            goodsGroup.GetComponent<GoodGroupMessageControl>().enabled = true;
            // Honour goods are paged straight from the stored list, four per page, with no
            // filtering, no sorting and no start page.
            pageTotal = Mathf.CeilToInt(myGameManager.HonourShoopInfo.oneHonourGoods.Count / 4f);
            HonourScrollViewSortPage scrollViewScript = scrollView.GetComponent<HonourScrollViewSortPage>();
            if (scrollViewScript.itemsList != null)
            {
                scrollViewScript.itemsList.Clear();
            }
            scrollViewScript.currentList = myGameManager.HonourShoopInfo;
            scrollViewScript.scrollView = scrollView.GetComponent<UIScrollView>();
            scrollViewScript.itemParent = scrollView;
            scrollViewScript.itemPrefab = goodsGroup;
            scrollViewScript.pageCout = pageTotal;
            scrollViewScript.StartSet();
        }
        else
        {
            // Must run first, because it fills RankGoodsId, startPageNum and pageTotal, all of
            // which are passed to the scroll script below.
            SortShoopGoods();
            scrollView.AddComponent<ShopGoodsSortScrollView>();
            goodsGroup.GetComponent<ShopGroupControl>().enabled = true;
            goodsGroup.GetComponent<GoodGroupMessageControl>().enabled = false;
            ShopGoodsSortScrollView scrollViewScript = scrollView.GetComponent<ShopGoodsSortScrollView>();
            if (scrollViewScript.itemsList != null)
            {
                scrollViewScript.itemsList.Clear();
            }
            scrollViewScript.currentList = RankGoodsId;
            scrollViewScript.scrollView = scrollView.GetComponent<UIScrollView>();
            scrollViewScript.itemParent = scrollView;
            scrollViewScript.itemPrefab = goodsGroup;
            scrollViewScript.startPageNum = startPageNum;
            scrollViewScript.pageCout = pageTotal;
            // Called last, after every input field of the scroll script has been assigned.
            scrollViewScript.StartSet();
        }
    }
}
