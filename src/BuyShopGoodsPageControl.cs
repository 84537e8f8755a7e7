/*
 * Runs the quantity picker for buying a shop item with diamonds. Awake caches the count and price
 * labels and the four step-button sprites. Start finds the shop entry and computes the largest
 * count the player can afford, capped by the remaining daily limit when one is set. Every count
 * change goes through ControlBuyShopGoodsPageMessage, which swaps each step button's sprite
 * between an active and an inactive name. The click handler reads those names to allow or refuse a
 * step. Ok stores the count on the shop page and sends the purchase request.
 */
using UnityEngine;
using Common.Audio;

public class BuyShopGoodsPageControl : GameBehaviour {
	public int shopGoodsId;

	/// <summary>
	/// Starts at 1. The step buttons keep it between 1 and maxBuyNum, provided maxBuyNum is at
	/// least 1.
	/// </summary>
	private int buyGoodNum = 1;//购买的道具数量
	/// <summary>
	/// Index into LocalShoop.ShopList. It stays 0 if shopGoodsId is not found, so the first entry
	/// is used.
	/// </summary>
	private int goodsIndex_local;
	private string goodsNum_path = "BuyShopGoodsPanel(Clone)/FramePanel/Frame/GoodsNum";
	private string price_path = "BuyShopGoodsPanel(Clone)/FramePanel/Frame/Price";
	private string add_btn_path = "BuyShopGoodsPanel(Clone)/FramePanel/Frame/Add";
	private string addBig_btn_path = "BuyShopGoodsPanel(Clone)/FramePanel/Frame/AddBig";
	private string cut_btn_path = "BuyShopGoodsPanel(Clone)/FramePanel/Frame/Cut";
	private string cutBig_btn_path = "BuyShopGoodsPanel(Clone)/FramePanel/Frame/CutBig";
	private string return_btn_path = "BuyShopGoodsPanel(Clone)/FramePanel/Frame/Return";
	private string ok_btn_path = "BuyShopGoodsPanel(Clone)/FramePanel/Frame/Ok";
	private UILabel goodNumLabel;
	private UILabel needGemLabel;
	private UISprite cutSprite;
	private UISprite cutBigSprite;
	private UISprite addSprite;
	private UISprite addBigSprite;
	/// <summary>
	/// Times this item was already bought under its daily limit; stays 0 if no record exists.
	/// </summary>
	private int buyedGoodsNum;
	private int maxBuyNum;
	private GameManager myGameManager;

	// Use this for initialization
	void Awake () {
		CommonFunctionControl.AddTweenScale(transform.FindChild("FramePanel").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
		InitGameManager(GameManager.Instance);
		goodNumLabel = GameObject.Find(goodsNum_path).GetComponent<UILabel>();
		needGemLabel = GameObject.Find(price_path).GetComponent<UILabel>();
		cutSprite = GameObject.Find(cut_btn_path).GetComponentInChildren<UISprite>();
		cutBigSprite = GameObject.Find(cutBig_btn_path).GetComponentInChildren<UISprite>();
		addSprite = GameObject.Find(add_btn_path).GetComponentInChildren<UISprite>();
		addBigSprite = GameObject.Find(addBig_btn_path).GetComponentInChildren<UISprite>();
	}
	void Start()
	{
		for(int i=0;i<myGameManager.LocalShoop.ShopList.Count;i++)
		{
			if(myGameManager.LocalShoop.ShopList[i].ID == shopGoodsId)
			{
				goodsIndex_local = i;
				break;
			}
		}
		// Whole units affordable: 250 diamonds at price 30 gives floor(8.33) = 8.
		int canBuyNum = Mathf.FloorToInt((float)myGameManager.UserInfo.diamond/(float)myGameManager.LocalShoop.ShopList[goodsIndex_local].NowPce);
		if(myGameManager.LocalShoop.ShopList[goodsIndex_local].LimitBuy != 0)
		{
			for(int i=0;i<myGameManager.UserInfo.shopBuyInfo.oneGoods.Count;i++)
			{
				if(myGameManager.UserInfo.shopBuyInfo.oneGoods[i].id == shopGoodsId)
				{
					buyedGoodsNum = myGameManager.UserInfo.shopBuyInfo.oneGoods[i].num;
					break;
				}
			}
			// The maximum is the smaller of the affordable count and the remaining limit: limit 5,
			// bought 2, affordable 8 gives 3.
			if(canBuyNum <= (myGameManager.LocalShoop.ShopList[goodsIndex_local].LimitBuy - buyedGoodsNum))
			{
				maxBuyNum = canBuyNum;
			}
			else
			{
				maxBuyNum = myGameManager.LocalShoop.ShopList[goodsIndex_local].LimitBuy - buyedGoodsNum;
			}
		}
		else
		{
			maxBuyNum = canBuyNum;
		}
		// The first refresh sets the sprite names that the click handler checks, so it must run
		// before any click.
		AddAllButton();
		ControlBuyShopGoodsPageMessage(buyGoodNum);
	}
	private void InitGameManager(GameManager manager)
	{
		myGameManager = manager;
	}

	void OnDestroy()
	{
		XTool.XDebug.Log("Clear unused asset");
		ClearAll();
		Resources.UnloadUnusedAssets();
	}
	void ClearAll()
	{
		goodNumLabel = null;
		needGemLabel = null;
		cutSprite = null;
		cutBigSprite = null;
		addSprite = null;
		addBigSprite = null;
		myGameManager = null;
	}
	//点击事件
	public void ClickButtonEffect(GameObject Button)
	{
		string btnName = Button.name;
		switch(btnName)
		{
		case "Add":
			// The sprite name serves as the enabled flag. Only the active sprite lets a click
			// change the count; otherwise a different sound plays.
			if(addSprite.spriteName == "chip piece_btn_jia")
			{
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
				buyGoodNum ++;
				ControlBuyShopGoodsPageMessage(buyGoodNum);
			}
			else
			{
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
			}
			break;
		case "AddBig":
			if(addBigSprite.spriteName == "chip piece_btn_jia2")
			{
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
				// Step of 10, clamped to the maximum: count 4 with max 12 gives 12, count 1 with
				// max 20 gives 11.
				if(maxBuyNum <= buyGoodNum + 10)
				{
					buyGoodNum = maxBuyNum;
				}
				else
				{
					buyGoodNum += 10;
				}
				ControlBuyShopGoodsPageMessage(buyGoodNum);
			}
			else
			{
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
			}
			break;
		case "Cut":
			if(cutSprite.spriteName == "chip piece_btn_jian")
			{
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
				buyGoodNum --;
				ControlBuyShopGoodsPageMessage(buyGoodNum);
			}
			else
			{
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
			}
			break;
		case "CutBig":
			if(cutBigSprite.spriteName == "chip piece_btn_jian2")
			{
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
				// Step down, clamped to 1: count 7 goes to 1, count 15 goes to 5.
				if(buyGoodNum <= 10)
				{
					buyGoodNum = 1;
				}
				else
				{
					buyGoodNum -= 10;
				}
				ControlBuyShopGoodsPageMessage(buyGoodNum);
			}
			else
			{
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
			}
			break;
		case "Return":
			myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
			SetBoxColliderActive("ShopPanel(Clone)", true);
			Destroy(this.gameObject);
			break;
		case "Ok":
			myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
			// The chosen count is stored on the shop page before the request is sent; this picker
			// is not destroyed here.
			GameObject.Find("ShopPanel(Clone)").GetComponent<ShopPageControl>().buyNum = buyGoodNum;
			LoadNetWork();
			myGameManager.NetworkManager.SendBuyShopGoodsReq(lolprotocol.CS_CMD.CS_REQ_CMD_SHOP_BUY, shopGoodsId, buyGoodNum);
			break;

		}
	}
	//检测注册所有按钮
	private void AddAllButton()
	{
		AddButton(return_btn_path);
		AddButton(ok_btn_path);
		AddButton(add_btn_path);
		AddButton(addBig_btn_path);
		AddButton(cut_btn_path);
		AddButton(cutBig_btn_path);
	}
	//注册按键
	private void AddButton(string path)
	{
		if(GameObject.Find(path) != null)
		{
			GameObject button = GameObject.Find(path);
			UIEventListener.Get(button).onClick = ClickButtonEffect;
		}
	}
	//控制刷新购买界面
	void ControlBuyShopGoodsPageMessage(int num)
	{
		goodNumLabel.text = num.ToString();
		// Total shown is the unit price times the count, e.g. 30 × 3 = 90.
		needGemLabel.text = (myGameManager.LocalShoop.ShopList[goodsIndex_local].NowPce * num).ToString();
		// At count 1 both decrease buttons get inactive sprites. At or above maxBuyNum both
		// increase buttons do.
		if(num > 1)
		{
			cutSprite.spriteName = "chip piece_btn_jian";
			cutBigSprite.spriteName = "chip piece_btn_jian2";
		}
		else
		{
			cutSprite.spriteName = "chip piece_btn_jian3";
			cutBigSprite.spriteName = "chip piece_btn_jian4";
		}
		if(maxBuyNum <= num)
		{
			addSprite.spriteName = "chip piece_btn_jia3";
			addBigSprite.spriteName = "chip piece_btn_jia4";
		}
		else
		{
			addSprite.spriteName = "chip piece_btn_jia";
			addBigSprite.spriteName = "chip piece_btn_jia2";
		}
	}
}
