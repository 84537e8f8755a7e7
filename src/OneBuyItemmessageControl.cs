/*
 * Drives one row of the trade list: it shows an item's name, icon, price and price-trend arrow,
 * and opens the quantity dialog when its buy button is pressed. Start picks the capacity from the
 * VIP tier, then ControlBuyItemMessage fills the row, caches buySprite and hooks the click.
 * Because of this, RefreshTheItemPrice and RefreshBuyBtnMessage must not run before Start. The buy
 * sprite name, set from whether cash covers nowprice, is the flag the click handler checks. When
 * the press is allowed and the player is under capacity, the click replaces any open SellWindow3
 * dialog and hands it the trade and the current count.
 */
using UnityEngine;
using GameData;
using Common.Audio;
public class OneBuyItemmessageControl : GameBehaviour
{
    public GameData.OneTrade myTrade;
    private GameData.PBCargo localCargo;
    private UILabel priceLabel;
    private UISprite buySprite;
    /// <summary>
    /// Capacity by VIP tier, compared against the count of entries in SellInfo.onebuytrade.
    /// </summary>
    private int totalNum;                           //该玩家背包容量

    private GameManager myGameManager;
    void Start()
    {
        myGameManager = GameManager.Instance;
        // Uses the same tier table as BuySellItemPageControl: below 2 gives 16, 2 to 3 gives 24, 4
        // to 5 gives 32, and 6 and up gives 40.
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
        else                       //大于5
        {
            totalNum = 40;
        }
        ControlBuyItemMessage();
    }
    void OnDestroy()
    {
        myTrade = null;
        localCargo = null;
        priceLabel = null;
        buySprite = null;
        myGameManager = null;
        Resources.UnloadUnusedAssets();
    }

    private void ClickButtonEffect(GameObject Button)       //点击购买按钮的效果
    {
        string buyName = Button.name;
        // Acts only on the buy button while it shows the affordable sprite; the renamed button
        // still contains Buy, and every other press plays dianji2.
        if (buyName.Contains("Buy") && buySprite.spriteName == "rune land_btn_cai")
        {
            // At capacity, the click shows a warning prompt instead, and creates one only if none
            // is already in the scene.
            if (myGameManager.SellInfo.onebuytrade.Count >= totalNum)           //如果已经达到购买数量上限
            {
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                if (GameObject.Find("ErrorPrompt(Clone)") == null)
                {
                    GameObject errorPage = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
                    errorPage.GetComponent<ErrorPromptControl>().initErrorControl(gameObject,ErrorType.warning,ERRNO.EMRI_TRADE_BUY_ITEM_NUM_LIMIT);
                }
            }
            else
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                if (GameObject.Find("SellWindow3(Clone)") != null)
                {
                    // DestroyImmediate removes the old dialog right away, so the new dialog's
                    // Awake, which looks up its parts by the same SellWindow3(Clone) paths, cannot
                    // resolve them to the old one.
                    DestroyImmediate(GameObject.Find("SellWindow3(Clone)"));
                }
                BuySellItemPageControl controller = LoadPrefab("Prefabs/SellSystem/SellWindow3", GameObject.Find("Camera").transform).GetComponent<BuySellItemPageControl>();                 //生成购买页面
                // Both fields are assigned before the dialog's Start runs, and Start reads them to
                // compute its limits.
                controller.myTrade = myTrade;                                             //交易类赋值给预制中的这个交易类
                controller.buyedNum = GameManager.Instance.SellInfo.onebuytrade.Count;     //当前市场所拥有该商品数量
            }
        }
        else
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
        }
    }
    /// <summary>
    /// 刷新交易条的价格
    /// </summary>
    public void RefreshTheItemPrice()
    {
        // Reloads the trade by item id, so the price and last price are current before redrawing.
        myTrade = CommonFunctionControl.GetSellItemByItemId(myTrade.itemid);
        //展示出来
        int hundredMillions = myTrade.nowprice / 10000;
        int tenThousands = myTrade.nowprice % 10000;
        priceLabel = transform.FindChild("Price").GetComponent<UILabel>();

        // The price is shown in 亿 and 万 parts split at 10000: 12345 shows 1亿2345万, 30000 shows 3亿,
        // and 500 shows 500万. At 0 no branch runs, and the label keeps its previous text.
        if (hundredMillions != 0 && tenThousands != 0)
        {
            priceLabel.text = hundredMillions.ToString() + "亿" + tenThousands.ToString() + "万";
        }
        else if (hundredMillions == 0 && tenThousands != 0)
        {
            priceLabel.text = tenThousands.ToString() + "万";
        }
        else if (hundredMillions != 0 && tenThousands == 0)
        {
            priceLabel.text = hundredMillions.ToString() + "亿";
        }
        // The arrow shows one sprite when the price rose, another when it fell, and is hidden when
        // the price is unchanged.
        if (myTrade.nowprice > myTrade.lastprice)
        {
            transform.Find("Up").GetComponent<UISprite>().enabled = true;
            transform.Find("Up").GetComponent<UISprite>().spriteName = "sell_icon_jiantou";
        }
        else
        {
            if (myTrade.nowprice < myTrade.lastprice)
            {
                transform.Find("Up").GetComponent<UISprite>().enabled = true;
                transform.Find("Up").GetComponent<UISprite>().spriteName = "sell_icon_jiantou_02";
            }
            else
            {
                transform.Find("Up").GetComponent<UISprite>().enabled = false;
            }
        }
        RefreshBuyBtnMessage();
    }
    /// <summary>
    /// 根据玩家不同的钱币显示是否可以购买
    /// </summary>
    public void RefreshBuyBtnMessage()
    {
        // Uses the buySprite cached by ControlBuyItemMessage; cash equal to nowprice still counts
        // as affordable.
        if (GameManager.Instance.SellInfo.cash >= myTrade.nowprice)            //玩家钱充足可以购买
        {
            buySprite.spriteName = "rune land_btn_cai";
        }
        else
        {
            buySprite.spriteName = "rune land_btn_hui";
        }
    }

    /// <summary>
    /// Builds the row once: the name and icon come from LocalCargo at the index found for the item
    /// id, the price and arrow are drawn as in RefreshTheItemPrice, and the buy sprite is set from
    /// cash.
    /// </summary>
    private void ControlBuyItemMessage()                                //控制购买按钮的预制信息
    {
        localCargo = GameManager.Instance.LocalCargo;
        int cargoIndex = CommonFunctionControl.GetSellIndexByItemId(myTrade.itemid);     //得到此购买按钮的物品名称
        int hundredMillions = myTrade.nowprice / 10000;
        int tenThousands = myTrade.nowprice % 10000;
        priceLabel = transform.FindChild("Price").GetComponent<UILabel>();


        if (hundredMillions != 0 && tenThousands != 0)
        {
            priceLabel.text = hundredMillions.ToString() + "亿" + tenThousands.ToString() + "万";
        }
        else if (hundredMillions == 0 && tenThousands != 0)
        {
            priceLabel.text = tenThousands.ToString() + "万";
        }
        else if (hundredMillions != 0 && tenThousands == 0)
        {
            priceLabel.text = hundredMillions.ToString() + "亿";
        }


        transform.Find("Name").GetComponent<UILabel>().text = localCargo.CargoList[cargoIndex].Name;   //赋值到名字文本内
        transform.Find("Icon").GetComponent<UISprite>().spriteName = localCargo.CargoList[cargoIndex].Icon.ToString();   //赋值到图标内
        if (myTrade.nowprice > myTrade.lastprice)
        {
            transform.Find("Up").GetComponent<UISprite>().enabled = true;
            transform.Find("Up").GetComponent<UISprite>().spriteName = "sell_icon_jiantou";
        }
        else
        {
            if (myTrade.nowprice < myTrade.lastprice)
            {
                transform.Find("Up").GetComponent<UISprite>().enabled = true;
                transform.Find("Up").GetComponent<UISprite>().spriteName = "sell_icon_jiantou_02";
            }
            else
            {
                transform.Find("Up").GetComponent<UISprite>().enabled = false;
            }
        }
        buySprite = transform.Find("Buy").GetComponentInChildren<UISprite>();
        if (GameManager.Instance.SellInfo.cash >= myTrade.nowprice)            //玩家钱充足可以购买
        {
            buySprite.spriteName = "rune land_btn_cai";
        }
        else
        {
            buySprite.spriteName = "rune land_btn_hui";
        }

        // The click handler is hooked before the rename; the new name, Buy plus the item id, keeps
        // the Buy substring that the handler tests for.
        UIEventListener.Get(transform.Find("Buy").gameObject).onClick = ClickButtonEffect;
        transform.Find("Buy").name = "Buy" + myTrade.itemid.ToString();
    }
}
