/*
 * Runs the quantity dialog for buying one traded item: the player steps an amount up or down, sees
 * the total price, and confirms to send a buy request. Awake caches the labels and button sprites
 * by scene path. Start reads myTrade and buyedNum to set the purchase cap before the first
 * refresh, so whoever creates the dialog must assign both fields before Start runs. Every step
 * press and the first display go through ControlBuyShopGoodsPageMessage, which rewrites the button
 * sprite names that ClickButtonEffect later reads back to decide whether a press is allowed.
 * Return re-enables the list page and destroys the dialog; Ok stores the choice in static fields
 * and sends the request.
 */
using UnityEngine;
using GameData;
using Common.Audio;
using lolprotocol;

public class BuySellItemPageControl : GameBehaviour
{

    /// <summary>
    /// Trade being bought; its itemid goes into the request, and its nowprice sets both the
    /// affordable count and the shown total.
    /// </summary>
    public GameData.OneTrade myTrade;
    /// <summary>
    /// Number of entries already taken, set by the creator before Start; it is subtracted from
    /// totalNum to get the remaining room.
    /// </summary>
    public int buyedNum = 0;

    /// <summary>
    /// Capacity from the VIP tier chosen in Start: 16, 24, 32 or 40.
    /// </summary>
    private int totalNum;                                                                   //玩家空间
    /// <summary>
    /// Upper bound for needBuyNum: the smaller of what the cash covers and the room left under
    /// totalNum.
    /// </summary>
    private int canbuyNum;                                                                  //可购买的数量
    /// <summary>
    /// All lookups use these absolute names, so they resolve to whichever object named
    /// SellWindow3(Clone) Find reaches first; OneBuyItemmessageControl destroys any earlier
    /// instance before making a new one.
    /// </summary>
    private string goodsNum_path = "SellWindow3(Clone)/FramePanel/Frame/GoodsNum";          //购买数量文本框路径
    private string price_path = "SellWindow3(Clone)/FramePanel/Frame/Price";                //需要金币文本框路径
    private string describe_path = "SellWindow3(Clone)/FramePanel/Frame/Describe";          // 描述文本框路径
    private string add_btn_path = "SellWindow3(Clone)/FramePanel/Frame/Add";                //增加1个按钮路径
    private string addBig_btn_path = "SellWindow3(Clone)/FramePanel/Frame/AddBig";          //增加10个按钮路径
    private string cut_btn_path = "SellWindow3(Clone)/FramePanel/Frame/Cut";                //减少1个按钮路径
    private string cutBig_btn_path = "SellWindow3(Clone)/FramePanel/Frame/CutBig";          //减少10个按钮路径
    private string return_btn_path = "SellWindow3(Clone)/FramePanel/Frame/Return";          //返回按钮路径
    private string ok_btn_path = "SellWindow3(Clone)/FramePanel/Frame/Ok";                  //确定按钮路径
    /// <summary>
    /// Amount shown in the dialog; it starts at 1, and the step buttons never move it below 1 or
    /// above canbuyNum.
    /// </summary>
    private int needBuyNum = 1;                                                             //需要购买的数量
    private UILabel goodNumLabel;                                                           //购买数量文本框
    private UILabel needGemLabel;                                                           //需要金币文本框
    private UISprite cutSprite;                                                             //减法按钮
    private UISprite cutBigSprite;                                                          //大额减法按钮
    private UISprite addSprite;                                                             //加法按钮
    private UISprite addBigSprite;                                                          //大额加法按钮
    private UILabel describeLabel;                                                          // 描述文本框
    private GameManager myGameManager;
    /// <summary>
    /// GetComponentInChildren is used for the buttons because the sprite whose name is swapped sits
    /// either on the button object itself or under it.
    /// </summary>
    void Awake()
    {
        CommonFunctionControl.AddTweenScale(transform.FindChild("FramePanel").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
        InitGameManager(GameManager.Instance);
        goodNumLabel = GameObject.Find(goodsNum_path).GetComponent<UILabel>();
        needGemLabel = GameObject.Find(price_path).GetComponent<UILabel>();
        cutSprite = GameObject.Find(cut_btn_path).GetComponentInChildren<UISprite>();
        cutBigSprite = GameObject.Find(cutBig_btn_path).GetComponentInChildren<UISprite>();
        addSprite = GameObject.Find(add_btn_path).GetComponentInChildren<UISprite>();
        addBigSprite = GameObject.Find(addBig_btn_path).GetComponentInChildren<UISprite>();
        describeLabel = GameObject.Find(describe_path).GetComponent<UILabel>();
    }

    void Start()
    {
        // VIP level below 2 gives 16, 2 to 3 gives 24, 4 to 5 gives 32, and 6 and up gives 40;
        // OneBuyItemmessageControl uses the same table for its limit check.
        if (myGameManager.UserInfo.vip < 2)          //计算此玩家vip空间
        {
            totalNum = 16;
        }
        else if (myGameManager.UserInfo.vip >= 2 && myGameManager.UserInfo.vip < 4)
        {
            totalNum = 24;
        }
        else if (myGameManager.UserInfo.vip >= 4 && myGameManager.UserInfo.vip < 6)
        {
            totalNum = 32;
        }
        else                                        //vip大于5可以购买最大数量
        {
            totalNum = 40;
        }

        // Affordable count is cash divided by unit price, for example cash 1000 and nowprice 150
        // give 6.
        int num = Mathf.FloorToInt(GameManager.Instance.SellInfo.cash / myTrade.nowprice);       //计算根据拥有金币可以购买的最大数量
        // Takes the smaller of affordable count and remaining room: with totalNum 24 and buyedNum
        // 20 the room is 4, so 6 affordable becomes canbuyNum 4.
        if (num >= totalNum - buyedNum)
        {
            canbuyNum = totalNum - buyedNum;
        }
        else
        {
            canbuyNum = num;
        }

        // Passes false for the list page behind this dialog; the Return case passes true for the
        // same object when the dialog closes.
        SetBoxColliderActive("SellPagePanel(Clone)", false);
        AddAllButton();
        describeLabel.text = "仓库容量：" + buyedNum.ToString() + "/" + totalNum.ToString();       //添加文本框说明
        // The first refresh must come after canbuyNum is set, because canbuyNum decides whether
        // the add buttons start active.
        ControlBuyShopGoodsPageMessage(needBuyNum);                                                 //控制弹出框dialog的信息

    }


    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    /// <summary>
    /// Drops the cached references, then asks Unity to unload assets that nothing refers to
    /// anymore.
    /// </summary>
    void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }
    private void ClearAll()
    {
        myTrade = null;
        goodNumLabel = null;
        needGemLabel = null;
        cutSprite = null;
        cutBigSprite = null;
        addSprite = null;
        addBigSprite = null;
        describeLabel = null;
        myGameManager = null;
    }
    /// <summary>
    /// Dispatches on the clicked object's name. Each step case treats the current sprite name as an
    /// enabled flag. When the sprite matches the active name that ControlBuyShopGoodsPageMessage
    /// set, it plays dianji1 and changes the amount; otherwise it only plays dianji2.
    /// </summary>
    public void ClickButtonEffect(GameObject Button)
    {
        switch (Button.name)
        {
            case "Add":
                if (addSprite.spriteName == "chip piece_btn_jia")        //如果需要购买的数量小于可购买的最大数量
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    needBuyNum += 1;
                    ControlBuyShopGoodsPageMessage(needBuyNum);                         //控制购买购买按钮的信息页面
                }
                else
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                }
                break;
            case "AddBig":
                if (addBigSprite.spriteName == "chip piece_btn_jia2")
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);

                    // The large step clamps to canbuyNum: with canbuyNum 15, an amount of 3
                    // becomes 13, and the next press gives 15 instead of 23.
                    if (canbuyNum <= needBuyNum + 10)
                    {
                        needBuyNum = canbuyNum;
                    }
                    else
                    {
                        needBuyNum += 10;
                    }
                    ControlBuyShopGoodsPageMessage(needBuyNum);
                }
                else
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                }
                break;
            case "Cut":
                if (cutSprite.spriteName == "chip piece_btn_jian")
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    needBuyNum -= 1;
                    ControlBuyShopGoodsPageMessage(needBuyNum);
                }
                else
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                }
                break;
            case "CutBig":
                if (cutBigSprite.spriteName == "chip piece_btn_jian2")
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    // The large decrease floors at 1: 13 becomes 3, and 8 becomes 1 rather than
                    // -2.
                    if (needBuyNum <= 10)
                    {
                        needBuyNum = 1;
                    }
                    else
                    {
                        needBuyNum -= 10;
                    }
                    ControlBuyShopGoodsPageMessage(needBuyNum);
                }
                else
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                }
                break;
            // Return restores the list page flag and destroys this dialog, which in turn runs
            // OnDestroy.
            case "Return":
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                SetBoxColliderActive("SellPagePanel(Clone)", true);
                Object.Destroy(gameObject);
                break;
            case "Ok":
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                // Saves the amount and the trade into CommonFunctionControl's static fields, calls
                // LoadNetWork, then sends the buy request with the item id and amount.
                CommonFunctionControl.buyNum = needBuyNum;
                CommonFunctionControl.buyTrade = myTrade;
                LoadNetWork();
                myGameManager.NetworkManager.SendBuyAndSellSellItemReq(CS_CMD.CS_REQ_CMD_TRADE_BUY_REQ, myTrade.itemid, needBuyNum);
                break;
            default:
                break;
        }
    }
    /**
     * Add all buttons to the btnlist
     */
    private void AddAllButton()
    {
        AddButton(return_btn_path);
        AddButton(ok_btn_path);
        AddButton(add_btn_path);
        AddButton(addBig_btn_path);
        AddButton(cut_btn_path);
        AddButton(cutBig_btn_path);
    }
    /**
     * Add button to the btnlist
     */
    private void AddButton(string path)
    {
        if (GameObject.Find(path) != null)
        {
            GameObject button = GameObject.Find(path);
            // The assignment replaces any onClick handler already on the button rather than adding
            // another; paths that Find cannot resolve are skipped.
            UIEventListener.Get(button).onClick = ClickButtonEffect;
        }
    }
    /// <summary>
    /// Redraws the quantity, the total price (nowprice times num, formatted by ShowPropertyMessage)
    /// and the four step sprites; these sprite names are the state that ClickButtonEffect checks
    /// later.
    /// </summary>
    private void ControlBuyShopGoodsPageMessage(int num)                   //控制充值所需界面
    {
        goodNumLabel.text = num.ToString();                            //购买数量文本框物体
        CommonFunctionControl.ShowPropertyMessage(needGemLabel, myTrade.nowprice * num);//控制金币的显示（大于10000 用中文）
        // The decrease buttons are active only above 1, which keeps the amount from dropping below
        // 1; at num 1 both show their inactive sprites.
        if (num > 1)
        {
            cutSprite.spriteName = "chip piece_btn_jian";          //减法按钮
            cutBigSprite.spriteName = "chip piece_btn_jian2";          //大额减法按钮
        }
        else
        {
            cutSprite.spriteName = "chip piece_btn_jian3";          //减法按钮
            cutBigSprite.spriteName = "chip piece_btn_jian4";          //大额减法按钮
        }
        // The increase buttons go inactive once num reaches canbuyNum; if canbuyNum is 0 or less,
        // they are inactive from the first refresh.
        if (canbuyNum <= num)
        {
            addSprite.spriteName = "chip piece_btn_jia3"; ;          //加法按钮
            addBigSprite.spriteName = "chip piece_btn_jia4";          //大额加法按钮
        }
        else
        {
            addSprite.spriteName = "chip piece_btn_jia";          //加法按钮
            addBigSprite.spriteName = "chip piece_btn_jia2";          //大额加法按钮
        }
    }
}
