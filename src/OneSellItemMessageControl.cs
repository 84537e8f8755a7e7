/*
 * Builds one row of the sell list from the OneBuyTradeItem in myTrade. On Start it fills in the
 * buy price, the current sell price and the profit, splitting each by 10000 into two parts with
 * suffixes, and sets an "Up" indicator, the item name and icon from its cargo entry, and the sell
 * button. A click while the button shows its active sprite publishes the row on
 * CommonFunctionControl and sends a sell request. AfterSelledChange then marks the row sold here
 * and in the SellFrame list. SellFrameMessageControl.RefreshItemPrice calls RefreshTheItemPrice on
 * each row, which recomputes only unsold rows.
 */
using UnityEngine;
using GameData;
using lolprotocol;
using Common.Audio;

/// <summary>
/// Single sell item message control.
/// </summary>
public class OneSellItemMessageControl : GameBehaviour {

	/// <summary>
	/// a item sell group object.
	/// </summary>
	public OneBuyTradeItem myTrade;
	
	/// <summary>
	/// indicate whether item is selled.
	/// </summary>
	private bool isSelled;
	
	/// <summary>
	/// the local cargo.
	/// </summary>
	private PBCargo localCargo;
	
	/// <summary>
	/// sell price label.
	/// </summary>
	private UILabel sellPriceLabel;
	
	/// <summary>
	/// The profit label.
	/// </summary>
	private UILabel profitLabel;
	
	/// <summary>
	/// the sell button.
	/// </summary>
	private GameObject sellBtn;
	
	/// <summary>
	/// the profit.
	/// </summary>
	private int profit;
			
	// Use this for initialization
	void Start () {
		
		// Start builds the whole row once, so myTrade must be assigned before this object's Start
		// runs; every step below reads it.
		ControlBuyItemMessage();
	}
	
	void OnDestroy() {
		
		// OnDestroy drops this row's references before asking Unity to unload assets that nothing
		// references any more.
		myTrade = null;
		localCargo = null;
		sellPriceLabel = null;
		profitLabel = null;
		sellBtn = null;

		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Clicks the button effect.
	/// </summary>
	/// <param name='Button'>
	/// Button.
	/// </param>
	private void ClickButtonEffect(GameObject Button){
		
		string BtnName = Button.name;
		
		// The sprite test is what blocks a second sale. Sold rows get the grey sprite in
		// ControlBuyItemMessage or AfterSelledChange, so clicks on them fall through to the else
		// branch and only play the second sound.
		if(BtnName.Contains("Sell") && Button.GetComponentInChildren<UISprite>().spriteName == "rune land_btn_cai") {
				
			GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
			
			// Stores the row's current profit, trade and GameObject in static fields of
			// CommonFunctionControl before the request is sent.
			CommonFunctionControl.profit = profit;
			CommonFunctionControl.sellTrade = myTrade; 
			CommonFunctionControl.sellObj = this.gameObject;
			
			// flag ends up as the id of the first SellInfo.onebuytrade entry whose flag equals
			// myTrade.flag; if no entry matches, it stays 0 and 0 is sent.
			int flag = 0;

			for(int i = 0 ; i < GameManager.Instance.SellInfo.onebuytrade.Count ; i ++){
				
				if(GameManager.Instance.SellInfo.onebuytrade[i].flag == myTrade.flag){
					
					flag = GameManager.Instance.SellInfo.onebuytrade[i].id;
					break;
				}
				
			}

			LoadNetWork();

			GameManager.Instance.NetworkManager.SendBuyAndSellSellItemReq(CS_CMD.CS_REQ_CMD_TRADE_SELL_REQ, flag, 1);

		} else {
			
			GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);	
		}
	}
	
	/// <summary>
	/// Refreshs the the item price.
	/// </summary>
	public void RefreshTheItemPrice(){
		
		// Sold rows keep the prices they last showed; only unsold rows are recomputed.
		if(!isSelled){ 
			
			sellPriceLabel = this.transform.FindChild("SellPrice").GetComponent<UILabel>();
			
			int mysellprice = CommonFunctionControl.GetSellPiceByItemId(myTrade.itemid);
			
			// Splits the price by 10000. For example, 25000 gives 2 and 5000 and shows both parts
			// with their suffixes, 30000 shows only the upper part, and 4000 only the lower. With
			// a price of 0 no branch runs and the label keeps its previous text.
			int mysellupperprice = mysellprice / 10000;
			
			int mysellbelowprice = mysellprice % 10000;				
			
			if(mysellupperprice != 0 && mysellbelowprice != 0){
				
				sellPriceLabel.text = "卖价：" + mysellupperprice.ToString() + "亿" + mysellbelowprice.ToString() + "万";
				
			} else if(mysellupperprice == 0 && mysellbelowprice != 0){
				
				sellPriceLabel.text = "卖价：" + mysellbelowprice.ToString() + "万";
				
			} else if(mysellupperprice != 0 && mysellbelowprice == 0){
				
				sellPriceLabel.text = "卖价：" + mysellupperprice.ToString() + "亿";			
			}
			
			profitLabel = this.transform.FindChild("Profit").GetComponent<UILabel>();
			
			// Also updates the profit field, so a later click publishes the refreshed value.
			profit = mysellprice - myTrade.buyprice;
			
			// C# integer division truncates toward zero, so a loss of 15000 splits into -1 and
			// -5000 and both shown parts carry a minus sign. A profit of exactly 0 takes the
			// explicit else branch.
			int myprofitupperprice = profit / 10000;
			
			int myprofitbelowprice = profit % 10000;
			
			if(myprofitupperprice != 0 && myprofitbelowprice != 0){
				
				profitLabel.text = "利润：" + myprofitupperprice.ToString() + "亿" + myprofitbelowprice.ToString() + "万";
				
			} else if(myprofitupperprice == 0 && myprofitbelowprice != 0){
				
				profitLabel.text = "利润：" + myprofitbelowprice.ToString() + "万";
				
			} else if(myprofitupperprice != 0 && myprofitbelowprice == 0){
				
				profitLabel.text = "利润：" + myprofitupperprice.ToString() + "亿";
				
			} else {
				
				profitLabel.text = "利润：0";
			}
						
			// The "Up" sprite takes one of two sprite names when the sell price is above or below
			// the buy price, and is hidden when they are equal.
			if(mysellprice > myTrade.buyprice){
				
				this.transform.Find("Up").GetComponent<UISprite>().enabled = true;

				this.transform.Find("Up").GetComponent<UISprite>().spriteName = "sell_icon_jiantou";
				
			} else if(mysellprice < myTrade.buyprice){
				
				this.transform.Find("Up").GetComponent<UISprite>().enabled = true;

				this.transform.Find("Up").GetComponent<UISprite>().spriteName = "sell_icon_jiantou_02";
				
			} else {
				
				this.transform.Find("Up").GetComponent<UISprite>().enabled = false;

			}
	
		} 
		
	}
	
	/// <summary>
	/// Afters the selled change.
	/// </summary>
	public void AfterSelledChange(){ 

		// Once this is set, RefreshTheItemPrice leaves the row untouched. sellBtn must already be
		// set by ControlBuyItemMessage.
		isSelled = true;
		
		// The grey sprite makes the sprite check in ClickButtonEffect fail for later clicks.
		sellBtn.GetComponentInChildren<UISprite>().spriteName = "rune land_btn_hui";
		sellBtn.GetComponentInChildren<UILabel>().text = "已出售";	
		
		myTrade.isSelled = 1;
		
		// Needs an active object named "SellFrame(Clone)". GameObject.Find returns null otherwise,
		// and the GetComponent call then throws.
		SellFrameMessageControl sellFrame = GameObject.Find("SellFrame(Clone)").GetComponent<SellFrameMessageControl>();
		
		// Marks every entry with this id in the frame's list, which ControlSellItem copies from
		// SellInfo and hands to the scroll view as currentList.
		for(int i = 0 ; i < sellFrame.buyTradeItemList.Count ; i ++){
			
			if(sellFrame.buyTradeItemList[i].id == myTrade.id){ 
				
				sellFrame.buyTradeItemList[i].isSelled = 1;
				
			} 
			
		} 
		
	}
	
	/// <summary>
	/// Controls the buy item message.
	/// </summary>
	private void ControlBuyItemMessage(){
				
		localCargo = GameManager.Instance.LocalCargo;	
		
		// The returned index is used below to read the name and icon from localCargo.CargoList, so
		// it must be a valid index into that list.
		int itemIndex = CommonFunctionControl.GetSellIndexByItemId(myTrade.itemid);

		// The buy price uses the same split by 10000. A buy price of 0 matches no branch and
		// leaves the label's existing text.
		int mybuyupperprice =  myTrade.buyprice / 10000;
		
		int mybuybelowprice =  myTrade.buyprice % 10000;
		
		if(mybuyupperprice != 0 && mybuybelowprice != 0){
			
			this.transform.FindChild("BuyPrice").GetComponent<UILabel>().text = "买价：" + mybuyupperprice.ToString() + "亿" + mybuybelowprice.ToString() + "万";
			
		} else if(mybuyupperprice == 0 && mybuybelowprice != 0){
			
			this.transform.FindChild("BuyPrice").GetComponent<UILabel>().text = "买价：" + mybuybelowprice.ToString() + "万";
			
		} else if(mybuyupperprice != 0 && mybuybelowprice == 0){
			
			this.transform.FindChild("BuyPrice").GetComponent<UILabel>().text = "买价：" + mybuyupperprice.ToString() + "亿";			
		}
			
		sellPriceLabel = this.transform.FindChild("SellPrice").GetComponent<UILabel>();
		
		int mysellprice = CommonFunctionControl.GetSellPiceByItemId(myTrade.itemid);
		
		int mysellupperprice = mysellprice / 10000;
		
		int mysellbelowprice = mysellprice % 10000;				
		
		if(mysellupperprice != 0 && mysellbelowprice != 0){
			
			sellPriceLabel.text = "卖价：" + mysellupperprice.ToString() + "亿" + mysellbelowprice.ToString() + "万";
			
		} else if(mysellupperprice == 0 && mysellbelowprice != 0){
			
			sellPriceLabel.text = "卖价：" + mysellbelowprice.ToString() + "万";
			
		} else if(mysellupperprice != 0 && mysellbelowprice == 0){
			
			sellPriceLabel.text = "卖价：" + mysellupperprice.ToString() + "亿";			
		}
		
		profitLabel = this.transform.FindChild("Profit").GetComponent<UILabel>();
		
		profit = mysellprice - myTrade.buyprice;
		
		int myprofitupperprice = profit / 10000;
		
		int myprofitbelowprice = profit % 10000;
		
		if(myprofitupperprice != 0 && myprofitbelowprice != 0){
			
			profitLabel.text = "利润：" + myprofitupperprice.ToString() + "亿" + myprofitbelowprice.ToString() + "万";
			
		} else if(myprofitupperprice == 0 && myprofitbelowprice != 0){
			
			profitLabel.text = "利润：" + myprofitbelowprice.ToString() + "万";
			
		} else if(myprofitupperprice != 0 && myprofitbelowprice == 0){
			
			profitLabel.text = "利润：" + myprofitupperprice.ToString() + "亿";
			
		} else {
			
			profitLabel.text = "利润：0";
		}
			
		if(mysellprice > myTrade.buyprice){
			
			this.transform.Find("Up").GetComponent<UISprite>().enabled = true;

			this.transform.Find("Up").GetComponent<UISprite>().spriteName = "sell_icon_jiantou";
			
		} else if(mysellprice < myTrade.buyprice){
			
			this.transform.Find("Up").GetComponent<UISprite>().enabled = true;

			this.transform.Find("Up").GetComponent<UISprite>().spriteName = "sell_icon_jiantou_02";
			
		} else {
			
			this.transform.Find("Up").GetComponent<UISprite>().enabled = false;

		}
		
		this.transform.FindChild("Name").GetComponent<UILabel>().text = localCargo.CargoList[itemIndex].Name;

		this.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = localCargo.CargoList[itemIndex].Icon.ToString();
		
		//Sell Btn Message
		sellBtn = this.transform.FindChild("Sell").gameObject;
		
		// An isSelled of 0 means unsold; any other value shows the grey sprite and the sold text.
		if(myTrade.isSelled == 0){
			
			sellBtn.GetComponentInChildren<UISprite>().spriteName = "rune land_btn_cai";
			sellBtn.GetComponentInChildren<UILabel>().text = "出售";
			
		} else {
			
			sellBtn.GetComponentInChildren<UISprite>().spriteName = "rune land_btn_hui";
			sellBtn.GetComponentInChildren<UILabel>().text = "已出售";			
		}
		
		// onClick is assigned, not added to, so this replaces any handler already set on the
		// button.
		UIEventListener.Get(sellBtn).onClick = (UIEventListener.VoidDelegate)ClickButtonEffect;	
	}
}
