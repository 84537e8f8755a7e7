/*
 * Fills one goods entry in the shop list and handles its Buy and Picture clicks.
 * ControlTheGoodsMessage is the entry point and must run before any click or refresh. It sets
 * myGameManager, finds the shop entry and its item record, fills the labels, price and the limit
 * or owned-count text, then registers the handlers. BuySucceedTheGoodsMessage refreshes the counts
 * and prices after a purchase. Buy opens the quantity picker or a recharge prompt. Picture opens a
 * resource, gift or item detail page depending on the item.
 */
using UnityEngine;
using Common.Audio;

public class ShopGoodsMessageControl : GameBehaviour {
	private GameData.PBItemProperty goodsPropItem;
	private int goodsId;
	/// <summary>
	/// Unit price, copied from NowPce in ControlTheGoodsMessage and compared with the player's
	/// diamonds on Buy.
	/// </summary>
	private int needGem;//购买道具需要的钻石
	/// <summary>
	/// Set by the search in ControlTheGoodsMessage and reused by BuySucceedTheGoodsMessage.
	/// </summary>
	public int goodsIndex_local;
	private UISprite buySprite;
	private GameManager myGameManager;

	// Use this for initialization
	void Start () {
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
		goodsPropItem = null;
		buySprite = null;
		myGameManager = null;
	}
	//点击事件
	void ClickButtonEffect(GameObject Button)
	{
		string btnName = Button.name;
		// The click sound plays for every button before the case is chosen.
		myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
		switch(btnName)
		{
		case "Buy":
			if(myGameManager.UserInfo.diamond >= needGem)//如果钻石数量小于要求，弹出提示，引导玩家充值
			{
				// buySprite is cached lazily. Entries without a daily limit have not set it before
				// their first Buy click.
				if(buySprite == null)
				{
					buySprite = transform.FindChild("Buy").GetComponentInChildren<UISprite>();
				}
				// Only the active sprite opens the picker. With the grey sprite the click does
				// nothing beyond the sound.
				if(buySprite.spriteName == "landing_btn_slv")
				{
					// The shop's colliders are disabled while the picker is open, and the shop
					// records this entry as the one being bought. The picker's Return button
					// re-enables the colliders.
					SetBoxColliderActive("ShopPanel(Clone)", false);
					GameObject.Find("ShopPanel(Clone)").GetComponent<ShopPageControl>().buyItem = this.gameObject;
					BuyShopGoodsPageControl buyGoods = LoadPrefab("Prefabs/ShopSystem/BuyShopGoodsPanel", GameObject.Find("Camera").transform).GetComponent<BuyShopGoodsPageControl>();
					buyGoods.shopGoodsId = goodsId;
				}
			}
			else
			{
				SetBoxColliderActive("ShopPanel(Clone)", false);
				// The prompt is centred, named so it can be found, and given the shop as the page
				// to return to.
				GameObject prompt = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
				prompt.transform.localPosition = Vector3.zero;
				prompt.name = "GemsNotEnough";
				prompt.GetComponent<PromptBoxPageControl>().lastPage = GameObject.Find("ShopPanel(Clone)");
				prompt.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("您的钻石不足，是否充值？");
			}
			break;
		case "Picture":
			// For ids 1 to 10 the amount comes from the player's data. Ids 11 to 99 also enter
			// this branch, with resourceNum 0.
			if(goodsPropItem.ID < 100 && goodsPropItem.ID > 0)
			{
				int resourceNum = 0;
				switch(goodsPropItem.ID)
				{
				case 1:
					resourceNum = GameManager.Instance.UserInfo.gold;
					break;
				case 2:
					resourceNum = GameManager.Instance.UserInfo.diamond;
					break;
				case 3:
					resourceNum = GameManager.Instance.UserInfo.starChip;
					break;
				case 4:
					resourceNum = GameManager.Instance.UserInfo.SmeltNum;
					break;
				case 5:
					resourceNum = GameManager.Instance.UserInfo.exp;
					break;
				case 6:
					resourceNum = GameManager.Instance.UserInfo.phyRe;
					break;
				case 7:
					resourceNum = GameManager.Instance.UserInfo.expendGemNum;
					break;
				case 8:
					resourceNum = GameManager.Instance.UserInfo.honor;
					break;
				case 9:
					resourceNum = GameManager.Instance.ChipPageInfo.robPoint;
					break;
				case 10:
					resourceNum = GameManager.Instance.UserInfo.expSection;
					break;
				}
				PropShowPageControl propShow = GetExcelLocalStruct.LoadPage("Prefabs/ShowPage/PropShowPage", "resourceShow").GetComponent<PropShowPageControl>();
				propShow.propStruct = GetExcelLocalStruct.Getprop(goodsPropItem.ID);
				propShow.prop = goodsPropItem;
				propShow.resourceNum = resourceNum;
			}
			else if(goodsPropItem.Type == 2)
			{
				GameObject showPage = LoadPrefab("Prefabs/ActivitySystem/GradeBoss/GiftShowPage", GameObject.Find("Camera").transform);
				showPage.GetComponent<GiftShowPageControl>().CreatGiftContainItemShowControl(goodsPropItem.Contain, goodsPropItem.ID, false);
			}
			else if(goodsPropItem.Type == 1 || goodsPropItem.Type == 3 || goodsPropItem.Type == 4 || goodsPropItem.Type == 5)
			{
				PropShowPageControl propShow = GetExcelLocalStruct.LoadPage("Prefabs/ShowPage/PropShowPage", "propShow").GetComponent<PropShowPageControl>();
				propShow.propStruct = GetExcelLocalStruct.Getprop(goodsPropItem.ID);
				propShow.prop = goodsPropItem;
			}
			break;
		}
	}
	//刷新界面上该道具已购买的数量
	public void BuySucceedTheGoodsMessage()
	{
		// With no limit, the text shows how many the player owns, found by ItemID. With a limit,
		// it shows bought/limit, e.g. 3/3, and the Buy button turns grey once the limit is
		// reached.
		if(myGameManager.LocalShoop.ShopList[goodsIndex_local].LimitBuy == 0)
		{
			int propNum = 0;
			for(int i=0;i<myGameManager.PropInfo.PropList.Count;i++)
			{
				if(myGameManager.PropInfo.PropList[i].ID == myGameManager.LocalShoop.ShopList[goodsIndex_local].ItemID)
				{
					propNum = myGameManager.PropInfo.PropList[i].Number;
					break;
				}
			}
			transform.FindChild("Describe").GetComponent<UILabel>().text = "已有：" + propNum.ToString();
		}
		else
		{
			int buyNum = 0;
			for(int i=0;i<myGameManager.UserInfo.shopBuyInfo.oneGoods.Count;i++)
			{
				if(myGameManager.UserInfo.shopBuyInfo.oneGoods[i].id == goodsId)
				{
					buyNum = myGameManager.UserInfo.shopBuyInfo.oneGoods[i].num;
					break;
				}
			}
			transform.FindChild("Describe").GetComponent<UILabel>().text = "每日限购" + buyNum.ToString() + "/" + myGameManager.LocalShoop.ShopList[goodsIndex_local].LimitBuy.ToString() + "次";
			if(buySprite == null)
			{
				buySprite = transform.FindChild("Buy").GetComponentInChildren<UISprite>();
			}
			if(buyNum < myGameManager.LocalShoop.ShopList[goodsIndex_local].LimitBuy)
			{
				buySprite.spriteName = "landing_btn_slv";
			}
			else
			{
				buySprite.spriteName = "strengt_btn_anniuhui";
			}
		}
		// ControlTheGoodsMessage destroyed whichever of PropNum1 and PropNum2 was unused, so this
		// refresh relies on taking the same branch.
		if(myGameManager.LocalShoop.ShopList[goodsIndex_local].OriPce == 0)
		{
			transform.FindChild("PropNum1").GetComponent<UILabel>().text = myGameManager.LocalShoop.ShopList[goodsIndex_local].NowPce.ToString();
		}
		else
		{
			transform.FindChild("PropNum2").GetComponent<UILabel>().text = myGameManager.LocalShoop.ShopList[goodsIndex_local].NowPce.ToString();
			transform.FindChild("PropNum2").FindChild("PropNum1").GetComponent<UILabel>().text = myGameManager.LocalShoop.ShopList[goodsIndex_local].OriPce.ToString();
		}
	}
	//生成商品信息
	public void ControlTheGoodsMessage(int _propId)
	{
		InitGameManager(GameManager.Instance);
		goodsId = _propId;
		// t stays 0 when no item record matches, so the first record's name, icon and text are
		// shown.
		int t = 0;
		// A See marker is loaded under each entry at a fixed offset and scale.
		GameObject see = LoadPrefab("Prefabs/ArenaSystem/See", transform);
		see.transform.localPosition = new Vector3(32f, 92f, 0f);
		see.transform.localScale = new Vector3(0.9596874f, 1f, 1f);
		// Nested search: the shop entry by its ID, then the item record by that entry's ItemID.
		for(int i=0;i<myGameManager.LocalShoop.ShopList.Count;i++)
		{
			if(myGameManager.LocalShoop.ShopList[i].ID == _propId)//物品ID相同
			{
				goodsIndex_local = i;
				for(int a=0;a<myGameManager.LocalItem.itemProperty.Count;a++)
				{
					if(myGameManager.LocalItem.itemProperty[a].ID == myGameManager.LocalShoop.ShopList[i].ItemID)//扫描NPCItem表
					{
						t = a;
						goodsPropItem = myGameManager.LocalItem.itemProperty[a];
						break;
					}
				}
				break;
			}
		}
		transform.FindChild("PropName").GetComponent<UILabel>().text = myGameManager.LocalItem.itemProperty[t].Name;

		SetLabelColor(transform.FindChild("PropName").GetComponent<UILabel>(), myGameManager.LocalItem.itemProperty[t].Quality);
		
		// Same owned-count or bought/limit text and Buy sprite logic as BuySucceedTheGoodsMessage,
		// matched on _propId.
		if(myGameManager.LocalShoop.ShopList[goodsIndex_local].LimitBuy == 0)
		{
			int propNum = 0;
			for(int i=0;i<myGameManager.PropInfo.PropList.Count;i++)
			{
				if(myGameManager.PropInfo.PropList[i].ID == myGameManager.LocalShoop.ShopList[goodsIndex_local].ItemID)
				{
					propNum = myGameManager.PropInfo.PropList[i].Number;
					break;
				}
			}
			transform.FindChild("Describe").GetComponent<UILabel>().text = "已有：" + propNum.ToString();
		}
		else
		{
			int buyNum = 0;
			for(int i=0;i<myGameManager.UserInfo.shopBuyInfo.oneGoods.Count;i++)
			{
				if(myGameManager.UserInfo.shopBuyInfo.oneGoods[i].id == _propId)
				{
					buyNum = myGameManager.UserInfo.shopBuyInfo.oneGoods[i].num;
					break;
				}
			}
			transform.FindChild("Describe").GetComponent<UILabel>().text = "每日限购" + buyNum.ToString() + "/" + myGameManager.LocalShoop.ShopList[goodsIndex_local].LimitBuy.ToString() + "次";
			if(buySprite == null)
			{
				buySprite = transform.FindChild("Buy").GetComponentInChildren<UISprite>();
			}
			if(buyNum < myGameManager.LocalShoop.ShopList[goodsIndex_local].LimitBuy)
			{
				buySprite.spriteName = "landing_btn_slv";
			}
			else
			{
				buySprite.spriteName = "strengt_btn_anniuhui";
			}
		}
		transform.FindChild("Picture").GetComponent<UISprite>().spriteName = myGameManager.LocalItem.itemProperty[t].Icon.ToString();
		// Quality 1 maps to IconFrameColor[0], quality 2 to [1], and so on.
		transform.FindChild("Base").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[myGameManager.LocalItem.itemProperty[t].Quality-1];
		if(myGameManager.LocalShoop.ShopList[goodsIndex_local].OriPce == 0)//道具原价为0，证明没讲价
		{
			// Without an original price only the single price label is kept. Otherwise PropNum2
			// shows the current price and its child PropNum1 the original price.
			Destroy(transform.FindChild("PropNum2").gameObject);
			transform.FindChild("PropNum1").GetComponent<UILabel>().text = myGameManager.LocalShoop.ShopList[goodsIndex_local].NowPce.ToString();
		}
		else
		{
			Destroy(transform.FindChild("PropNum1").gameObject);
			transform.FindChild("PropNum2").GetComponent<UILabel>().text = myGameManager.LocalShoop.ShopList[goodsIndex_local].NowPce.ToString();
			transform.FindChild("PropNum2").FindChild("PropNum1").GetComponent<UILabel>().text = myGameManager.LocalShoop.ShopList[goodsIndex_local].OriPce.ToString();
		}
		transform.FindChild("Speak").GetComponent<UILabel>().text = myGameManager.LocalItem.itemProperty[t].Speak;
		// needGem is set only here, so Buy compares against this entry's current price.
		needGem = myGameManager.LocalShoop.ShopList[goodsIndex_local].NowPce;
		// Handlers are registered last, after myGameManager and goodsPropItem are set, since the
		// click code reads both.
		UIEventListener.Get(transform.FindChild("Buy").gameObject).onClick = ClickButtonEffect;
		UIEventListener.Get(transform.FindChild("Picture").gameObject).onClick = ClickButtonEffect;
	}
	//为文本设置颜色
	void SetLabelColor(UILabel _item, int _grade)
	{
		Color whiteColor = new Color(0.68f, 0.68f, 0.68f, 1f);
		Color greenColor = new Color(0.66f, 1f, 0f, 1f);
		Color blueColor = new Color(0f, 0.71f, 1f, 1f);
		Color orangeColor = new Color(1f, 0.49f, 0f, 1f);
		
		// Only the label's bottom gradient colour is set. Grades outside 1 to 4 leave it
		// unchanged.
		switch(_grade)
		{
		case 1:
			_item.gradientBottom = whiteColor;
			break;
		case 2:
			_item.gradientBottom = greenColor;
			break;
		case 3:
			_item.gradientBottom = blueColor;
			break;
		case 4:
			_item.gradientBottom = orangeColor;
			break;
		}
	}
}
