/*
 * Runs the dialog that exchanges the player's trade cash for coins in blocks of 10000. Start
 * derives how many blocks are allowed from a level-based allowance in the first BusinessList
 * entry, minus what has already been exchanged. It caps that by what the cash covers at ShareRatio
 * per block, and greys the Ok sprite when nothing can be exchanged. The step buttons and the first
 * display go through ControlBuyShopGoodsPageMessage, which rewrites sprite names that
 * ClickButtonEffect reads back as enabled flags. Ok records the cost and coin totals in static
 * fields and sends the exchange request for exchangeNum times 10000 coins.
 */
using UnityEngine;
using Common;
using GameData;
using lolprotocol;
using Common.Audio;
public class ExchangeCoinsPageControl : GameBehaviour
{
    /// <summary>
    /// 出售钱币界面
    /// </summary>

    /// <summary>
    /// 需要这种物品的瓶数
    /// </summary>
    private int exchangeNum = 1;

    /// <summary>
    /// 玩家可以兑换的总量
    /// </summary>
    private int limitbuyNum;

    /// <summary>
    /// 玩家可以购买（最大值）
    /// </summary>
    private int canbuyNum;

    /// <summary>
    /// Lookups are by absolute name, so they resolve to whichever object named SellWindow1(Clone)
    /// Find reaches first.
    /// </summary>
    private string goodsNum_path = "SellWindow1(Clone)/FramePanel/Frame/GoodsNum";              //购买数量文本框路径
    private string price_path = "SellWindow1(Clone)/FramePanel/Frame/Consume";                    //需要金币文本框路径
    private string limit_path = "SellWindow1(Clone)/FramePanel/Frame/Limit";                    //描述文本框路径

    private string add_btn_path = "SellWindow1(Clone)/FramePanel/Frame/Add";                    //增加1个按钮路径
    private string addBig_btn_path = "SellWindow1(Clone)/FramePanel/Frame/AddBig";              //增加10个按钮路径
    private string cut_btn_path = "SellWindow1(Clone)/FramePanel/Frame/Cut";                    //减少1个按钮路径
    private string cutBig_btn_path = "SellWindow1(Clone)/FramePanel/Frame/CutBig";              //减少10个按钮路径
    private string return_btn_path = "SellWindow1(Clone)/FramePanel/Frame/Return";              //返回按钮路径
    private string ok_btn_path = "SellWindow1(Clone)/FramePanel/Frame/Ok";                      //确定按钮路径

    private UILabel goodNumLabel;                                                               //购买数量文本框
    private UILabel needGemLabel;                                                               //需要金币文本框
    private UISprite cutSprite;                                                                 //减法按钮
    private UISprite cutBigSprite;                                                              //大额减法按钮
    private UISprite addSprite;                                                                 //加法按钮
    private UISprite addBigSprite;                                                              //大额加法按钮
    private UILabel limitLabel;                                                                 //限制文本框

    private GameManager myGameManager;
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
        limitLabel = GameObject.Find(limit_path).GetComponent<UILabel>();
    }

    void Start()
    {
        // Remaining allowance in coins is ParA times level, plus ParB, minus exchangemoney already
        // used: ParA 50000, level 10, ParB 100000 and 200000 used give 400000.
        limitbuyNum = myGameManager.LocalBusiness.BusinessList[0].ParA * myGameManager.UserInfo.lv + myGameManager.LocalBusiness.BusinessList[0].ParB - myGameManager.SellInfo.exchangemoney;           //可以兑换的金额
        // Counts the blocks the cash pays for at ShareRatio cash per 10000-coin block; cash 300
        // and ShareRatio 10 give 30.
        int num = myGameManager.SellInfo.cash / myGameManager.LocalBusiness.BusinessList[0].ShareRatio;
        // canbuyNum is the smaller of that count and the allowance in whole blocks. An allowance
        // of 400000 gives 40 blocks, so the example ends at 30; an allowance of 45000 would give
        // only 4, because the division truncates.
        if (num >= limitbuyNum / 10000)
        {
            canbuyNum = limitbuyNum / 10000;
        }
        else
        {
            canbuyNum = num;
        }
        // The limit label shows the raw coin allowance, not the block count.
        limitLabel.text = limitbuyNum.ToString();
        // Passes false for the list page behind the dialog; Return passes true for the same
        // object.
        SetBoxColliderActive("SellPagePanel(Clone)", false);
        AddAllButton();

        // The first refresh runs after canbuyNum is known, so the increase sprites start in the
        // right state.
        ControlBuyShopGoodsPageMessage(exchangeNum);
        // Ok is greyed only here, once; with 0 or fewer blocks available, the Ok case sends
        // nothing as long as this sprite name stays.
        if (canbuyNum <= 0)
        {
            GameObject.Find(ok_btn_path).GetComponentInChildren<UISprite>().spriteName = "strengt_btn_anniuhui";
        }
    }


    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    /// <summary>
    /// Clears the cached references, then asks Unity to unload unreferenced assets.
    /// </summary>
    void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }
    private void ClearAll()
    {
        goodNumLabel = null;
        needGemLabel = null;
        cutSprite = null;
        cutBigSprite = null;
        addSprite = null;
        addBigSprite = null;
        limitLabel = null;
        myGameManager = null;

    }

    /// <summary>
    /// Dispatches on the clicked object's name. Each step case acts only when its sprite carries
    /// the active name set by ControlBuyShopGoodsPageMessage: it then plays dianji1 and moves
    /// exchangeNum, and otherwise it only plays dianji2.
    /// </summary>
    public void ClickButtonEffect(GameObject Button)
    {
        switch (Button.name)
        {
            case "Add":
                if (addSprite.spriteName == "chip piece_btn_jia")        //如果需要购买的数量小于可购买的最大数量
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    exchangeNum += 1;
                    ControlBuyShopGoodsPageMessage(exchangeNum);                         //控制购买购买按钮的信息页面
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

                    // The large step clamps at canbuyNum: with canbuyNum 30, an amount of 25
                    // becomes 30 rather than 35.
                    if (canbuyNum <= exchangeNum + 10)
                    {
                        exchangeNum = canbuyNum;
                    }
                    else
                    {
                        exchangeNum += 10;
                    }
                    ControlBuyShopGoodsPageMessage(exchangeNum);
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
                    exchangeNum -= 1;
                    ControlBuyShopGoodsPageMessage(exchangeNum);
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
                    // The large decrease floors at 1: 15 becomes 5, and 7 becomes 1.
                    if (exchangeNum <= 10)
                    {
                        exchangeNum = 1;
                    }
                    else
                    {
                        exchangeNum -= 10;
                    }
                    ControlBuyShopGoodsPageMessage(exchangeNum);
                }
                else
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                }
                break;
            case "Return":
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                // Restores the list page flag and destroys this dialog, which runs OnDestroy.
                SetBoxColliderActive("SellPagePanel(Clone)", true);
                Object.Destroy(gameObject);
                break;
            case "Ok":
                // Checks the grey sprite name set in Start. When Ok is active, it stores the cash
                // cost (blocks times ShareRatio) and the coin amount (blocks times 10000) in
                // CommonFunctionControl, calls LoadNetWork, then sends the request; for example, 3
                // blocks at ShareRatio 10 cost 30 for 30000 coins.
                if (GameObject.Find(ok_btn_path).GetComponentInChildren<UISprite>().spriteName != "strengt_btn_anniuhui")
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    CommonFunctionControl.costSellMoneyNum = exchangeNum * myGameManager.LocalBusiness.BusinessList[0].ShareRatio;
                    CommonFunctionControl.exchangeCoinsNum = exchangeNum * 10000;
                    LoadNetWork();
                    myGameManager.NetworkManager.SendExchangeCoinsBySellMoneyReq(CS_CMD.CS_REQ_CMD_TRADE_EXCHANGE_REQ, exchangeNum * 10000);

                }
                else
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                }
                break;
            default:
                break;
        }
    }
    /**
     * Add button list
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
     * Add button to button list
     */
    private void AddButton(string path)
    {
        if (GameObject.Find(path) != null)
        {
            GameObject button = GameObject.Find(path);
            // The assignment replaces any existing onClick handler; paths that Find cannot resolve
            // are skipped.
            UIEventListener.Get(button).onClick = ClickButtonEffect;
        }
    }
    /**
     * Controller the message of the page
     */
    private void ControlBuyShopGoodsPageMessage(int num)                   //控制充值所需界面
    {
        // Shows the coin amount (num times 10000) and the cash cost (num times ShareRatio,
        // formatted by ShowPropertyMessage); num 2 with ShareRatio 10 shows 20000 and 20.
        goodNumLabel.text = (num * 10000).ToString();                            //购买数量文本框物体
        CommonFunctionControl.ShowPropertyMessage(needGemLabel, num * myGameManager.LocalBusiness.BusinessList[0].ShareRatio);//控制元宝的显示（大于10000 用中文）
        // The decrease sprites are active only above 1, which keeps exchangeNum at 1 or more.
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

        // The increase sprites go inactive once num reaches canbuyNum, so a canbuyNum of 1 or less
        // disables them from the start.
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
