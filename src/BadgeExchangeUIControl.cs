/*
 * Runs a two-way badge trade panel: one side turns item 1400034 into 1400035, the other turns
 * 1400035 into 1400036, with costs read from the first levy entry. Start builds widget paths,
 * initSprite binds widgets and clicks, and setSprite draws counts and button states from the
 * player's item list. Clicks go to handleBtnEvent, which sends a trade or guide request and sets
 * isExchange so no second request is sent while one is pending. The success callback applies the
 * trade to the local item list and calls setSprite again. At guide steps 5 and 6 the exchange and
 * Close clicks go through a guide request first.
 */
using UnityEngine;
using lolprotocol;
using GameData;
public class BadgeExchangeUIControl : InLandCommonFuc {
	//背景
	public GameObject inLandMain;
	/// <summary>
	/// Root path under which both trade panels are found; Start appends the GoldBadge and
	/// DiamondBadge subpaths to build goldPath and diaPath.
	/// </summary>
	private string commonPath = "BadgeExchange/contentCase/back/BadgeContents/";
	private string goldPath;
	private string diaPath;
	//icon图层
	private UISprite goldIconFrame;
	private UISprite diaIconFrame;
	//物件图标
	private UISprite goldIcon;
	private UISprite diaIcon;
	//兑换按钮
	private UISprite goldChangeBack;
	private UISprite diamChangeBack;
	//需要与拥有个数
	private UILabel ownBronze;
	private UILabel ownGold;
	/// <summary>
	/// Counts cached by setSprite and read by handleBtnEvent to allow or refuse a trade; they stay
	/// 0 if the item is not in the list.
	/// </summary>
	private int ownbronzeNum;
	private int owngoldNum;
	/// <summary>
	/// Sprite names swapped onto the exchange button backgrounds to show whether the player holds
	/// enough to trade.
	/// </summary>
	private string btnActive = "landing_btn_slv";
	private string btnNoActive = "strengt_btn_anniuhui";
	//字体颜色
	private Vector4 normalColor;
	//当前引导对象
	private string currGuidName = string.Empty;
	//当前兑换类型
	private bool isExchangeGold;
	/// <summary>
	/// True while a trade or guide request is pending; handleBtnEvent ignores every click, Close
	/// included, until a response clears it.
	/// </summary>
	private bool isExchange;
	
	void Start () {
		//缩放动画
		CommonFunctionControl.AddTweenScale(transform.FindChild("contentCase").gameObject,CommonFunctionControl.SurfaceType.Middle_small_page);
		// Components are on a 0 to 255 scale; GetColorByV4 divides each by 255, giving about
		// (0.725, 1, 0.992, 1).
		normalColor = new Vector4(185,255,253,255);
		goldPath = commonPath+"GoldBadge/";
		diaPath = commonPath+"DiamondBadge/";
		// The paths must be set before initSprite looks up widgets, and the widgets must exist
		// before setSprite writes to them.
		initSprite();
		setSprite();
	}
	void OnDestroy () {
		// Drops the widget references, then asks Unity to unload assets that nothing references
		// any more.
		ClearAll();
		Resources.UnloadUnusedAssets();
	}
	//销毁数据
	void ClearAll() {
		inLandMain = null;
		goldIconFrame = null;
		diaIconFrame = null;
		diaIcon = null;
		goldIcon = null;
		goldChangeBack = null;
		diamChangeBack = null;
		ownBronze = null;
		ownGold = null;
	}
	//初始化
	void initSprite() {
		goldIconFrame = initOnesprite(goldPath+"iconFrame");
		goldIcon = initOnesprite(goldPath+"iconFrame/icon");
		goldChangeBack = initOnesprite(goldPath+"ExchangeBtn/Background");
		// The listener sits on the parent of Background, so the handler receives the object named
		// ExchangeBtn; its own parent's name (GoldBadge or DiamondBadge) then picks the trade.
		UIEventListener.Get(goldChangeBack.transform.parent.gameObject).onClick = handleBtnEvent;
		ownBronze = initOneLable(goldPath+"num");
		diaIconFrame = initOnesprite(diaPath+"iconFrame");
		diaIcon = initOnesprite(diaPath+"iconFrame/icon");
		diamChangeBack = initOnesprite(diaPath+"ExchangeBtn/Background");
		UIEventListener.Get(diamChangeBack.transform.parent.gameObject).onClick = handleBtnEvent;
		ownGold = initOneLable(diaPath+"num");
		// Close shares the same handler and is matched by its object name "Close".
		UIEventListener.Get(GameObject.Find("BadgeExchange/contentCase/Close")).onClick = handleBtnEvent;
	}
	//设置器物图标
	void setSprite() {
		// Defaults set before the scan: if an item is missing from the list, its label keeps "10"
		// and its button stays inactive.
		ownBronze.text = 10.ToString();
		goldChangeBack.spriteName = btnNoActive;
		ownGold.text = 10.ToString();
		diamChangeBack.spriteName = btnNoActive;
		
		foreach (PBUserPropList item in GameManager.Instance.PropInfo.PropList) {
			if(item.ID == 1400034)
			{
				// The label reads "need/own": with GoldenNeed 5 and 3 held it shows "5/3", and the
				// button stays inactive because 3 < 5.
				ownBronze.text = GameManager.Instance.LocalLevy.LevyList[0].GoldenNeed.ToString()+"/"+item.Number.ToString();
				ownbronzeNum = item.Number;
				if(item.Number<GameManager.Instance.LocalLevy.LevyList[0].GoldenNeed)
				{
					goldChangeBack.spriteName = btnNoActive;
				}
				else
				{
					ownBronze.color = GetColorByV4(normalColor);
					goldChangeBack.spriteName = btnActive;
				}
			}
			else if(item.ID == 1400035)
			{
				ownGold.text = GameManager.Instance.LocalLevy.LevyList[0].DiamondNeed.ToString()+"/"+item.Number.ToString();
				owngoldNum = item.Number;
				// The gold panel also shows the count and icon of item 1400035, which its trade
				// produces; the diamond panel does the same for 1400036 below.
				GameObject.Find(goldPath+"godnum").GetComponent<UILabel>().text = owngoldNum.ToString();
				PBItemProperty goldItem = GetExcelLocalStruct.GetPBItemProperty(item.ID);
				// Quality is 1-based, so quality 1 takes IconFrameColor[0].
				goldIconFrame.color = HeroCommonFunctions.IconFrameColor[goldItem.Quality-1];
				goldIcon.spriteName = goldItem.Icon.ToString();
				if(item.Number<GameManager.Instance.LocalLevy.LevyList[0].DiamondNeed)
				{
					diamChangeBack.spriteName = btnNoActive;
				}
				else
				{
					ownGold.color = GetColorByV4(normalColor);
					diamChangeBack.spriteName = btnActive;
				}

			}
			else if(item.ID == 1400036)
			{
				GameObject.Find(diaPath+"dianum").GetComponent<UILabel>().text = item.Number.ToString();
				PBItemProperty diaItem = GetExcelLocalStruct.GetPBItemProperty(item.ID);
				diaIconFrame.color = HeroCommonFunctions.IconFrameColor[diaItem.Quality-1];
				diaIcon.spriteName = diaItem.Icon.ToString();
			}
		}
		
		
		// At guide step 5 on the InLand page, an overlay points at the gold exchange button, and
		// its clicks also go to handleBtnEvent.
		if(FunctionGuideControl.myFunctionGuidePage==FunctionGuideControl.FunctionGuidePage.InLand&&FunctionGuideControl.guideStep==5)
		{
			FunctionGuideControl.guideBtn = GameObject.Find(goldPath+"ExchangeBtn");
			Vector3 offset = Vector3.zero;
			// When ScaX < ScaY, the offset and the overlay scale are divided by FitScreen.Size;
			// with Size 2 the overlay is drawn at half scale.
			if(FitScreen.ScaX<FitScreen.ScaY)
			{
				offset = new Vector3(-121/FitScreen.Size,-111/FitScreen.Size,0);
			}
			else
			{
				offset = new Vector3(-121,-111,0);
			}
			GameObject guide = FunctionGuideControl.CreatFunctionGuidePage(9,FunctionGuideControl.guideType,
				FunctionGuideControl.guideStep,new Vector3(221,-40,0),new Vector3(0,0,0),offset,true);
			if(FitScreen.ScaX<FitScreen.ScaY)
			{
				guide.transform.localScale = Vector3.one/FitScreen.Size;
			}
			UIEventListener.Get(guide).onClick = handleBtnEvent;
		}
	}
	//按键消息回调
	void handleBtnEvent (GameObject btn) {
		// Every branch runs only when no request is pending.
		if(!isExchange)
		{
			switch (btn.name) {
			case "Close":
				GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
				// At guide step 6, Close first reports guide progress; the panel closes only when
				// the UPDATE_FUCTION_GUIDE response arrives.
				if(FunctionGuideControl.guidePage!=null&&FunctionGuideControl.guideStep == 6)
				{
					LoadNetWork();
					currGuidName = "Close";
					isExchange = true;
					GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType,FunctionGuideControl.guideStep+1);
				}
				else
				{
					inLandMain.SetActive(true);
					inLandMain.GetComponent<InLandMainUIControl>().SetRedPoint();
					Destroy(gameObject);
				}
				
				break;
			case "ExchangeBtn":
				// At guide step 5 any ExchangeBtn click advances the guide; the trade itself is
				// sent later from the guide response, with isExchangeGold already set to true.
				if(FunctionGuideControl.guidePage!=null&&FunctionGuideControl.guideStep == 5)
				{
					GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
					isExchange = true;
					isExchangeGold = true;
					LoadNetWork();
					currGuidName = "ExchangeBtn";
					GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType,FunctionGuideControl.guideStep+1);
				}
				else if(btn.transform.parent.name=="GoldBadge"){
					// Checked against the cached count; when too few are held, it plays dianji2
					// and sends nothing.
					if(ownbronzeNum >= GameManager.Instance.LocalLevy.LevyList[0].GoldenNeed) {	
						GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
						isExchange = true;
						isExchangeGold = true;
						// The gold panel requests item 1400035 and the diamond panel requests
						// 1400036, one at a time.
						GameManager.Instance.NetworkManager.SendLandWarInfo(CS_CMD.CS_REQ_CMD_LAND_WAR_BADGE_TRADE, 0,1400035,1);
					}
					else{
						GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
					}
				}
				else if(btn.transform.parent.name=="DiamondBadge"){
					if(owngoldNum >= GameManager.Instance.LocalLevy.LevyList[0].DiamondNeed) {
						GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
						isExchange = true;
						isExchangeGold = false;
						GameManager.Instance.NetworkManager.SendLandWarInfo(CS_CMD.CS_REQ_CMD_LAND_WAR_BADGE_TRADE, 0,1400036,1);
					}
					else{
						GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
					}
				}else{
					GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
				}
				break;
			}
		}
	}
	//请求成功回调
	override protected void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet) {
		switch (name) {
			case NET_MSG_NAME.LAND_WAR_BADGE_TRADE:
				// Clears the pending flag, then applies the trade locally and redraws the panel.
				isExchange = false;
				handleExchange();
				// Guide step 6 is reached after the step 5 guide response; the overlay then moves
				// to the Close button.
				if(FunctionGuideControl.myFunctionGuidePage==FunctionGuideControl.FunctionGuidePage.InLand&&FunctionGuideControl.guideStep == 6)
				{
					FunctionGuideControl.guideBtn = GameObject.Find("BadgeExchange/contentCase/Close");
					Vector3 offset = Vector3.zero;
					if(FitScreen.ScaX<FitScreen.ScaY)
					{
						offset = new Vector3(308/FitScreen.Size,174/FitScreen.Size,0);
					}
					else
					{
						offset = new Vector3(308,174,0);
					}
					GameObject guide = FunctionGuideControl.CreatFunctionGuidePage(9,FunctionGuideControl.guideType,
						FunctionGuideControl.guideStep,new Vector3(-208,-104,0),new Vector3(0,0,0),offset);
					if(FitScreen.ScaX<FitScreen.ScaY)
					{
						guide.transform.localScale = Vector3.one/FitScreen.Size;
					}
					UIEventListener.Get(guide).onClick = handleBtnEvent;
				}
				break;
			case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
				// Advances the guide counter of the first entry whose type matches the current
				// guide type, and the shared step with it.
				for(int i = 0;i<GameManager.Instance.GuideInfo.oneguide.Count;i++)
				{
					if(GameManager.Instance.GuideInfo.oneguide[i].type == FunctionGuideControl.guideType)
					{
						GameManager.Instance.GuideInfo.oneguide[i].num ++;
						FunctionGuideControl.guideStep ++;
						break;
					}
				}
				if(FunctionGuideControl.guidePage!=null)
				{
					DestroyImmediate(FunctionGuideControl.guidePage);
				}
				if(FunctionGuideControl.guideBtn!=null)
				{
					FunctionGuideControl.guideBtn.SetActive(true);
				}
				// currGuidName chooses the follow-up: a guided exchange now sends the real trade,
				// and a guided Close shows the main panel, passes the new step to it and destroys
				// this panel.
				if(currGuidName=="ExchangeBtn")
				{
					GameManager.Instance.NetworkManager.SendLandWarInfo(CS_CMD.CS_REQ_CMD_LAND_WAR_BADGE_TRADE, 0,1400035,1);
				}
				else if(currGuidName=="Close")
				{
					inLandMain.SetActive(true);
					isExchange = false;
					inLandMain.GetComponent<InLandMainUIControl>().SetRedPoint();
					inLandMain.GetComponent<InLandMainUIControl>().fuctionStep = FunctionGuideControl.guideStep;
					inLandMain.GetComponent<InLandMainUIControl>().FunctionGuid();
					Destroy(gameObject);
				}
				// Cleared so that a later guide response does not repeat the follow-up.
				currGuidName = string.Empty;
				break;
		default:
			break;
 		}
	}
	//请求失败回调
	override protected void onMessageFailCallback(NET_MSG_NAME name) {
		switch (name) {
			case NET_MSG_NAME.LAND_WAR_BADGE_TRADE:
				// Clears the pending flag so the panel accepts clicks again.
				isExchange = false;
				Debug.Log("消息回调失败: LAND_WAR_BADGE_TRADE ERROR");
				break;
			default:
				// Failures of any other message, guide requests included, also unlock the panel.
				isExchange = false;
				Debug.Log("消息回调失败: 没有对应消息名");
				break;
		}
	}
	//兑换处理
	void handleExchange() {
		// Mirrors the server's trade in the local item list; isExchangeGold, set when the request
		// was sent, picks the direction.
		if(isExchangeGold)
		{
			foreach (PBUserPropList item in GameManager.Instance.PropInfo.PropList) 
			{
				if(item.ID == 1400034)
				{
					// With 12 held and GoldenNeed 5, this leaves 7, and 1400035 then rises by 1;
					// only the first matching entry is reduced, and nothing is taken if none
					// exists.
					item.Number -= GameManager.Instance.LocalLevy.LevyList[0].GoldenNeed;
					break;
				}
			}
			PBUserPropList goldItem = GameManager.Instance.PropInfo.PropList.Find(a=>a.ID==1400035);
			if(goldItem!=null)
			{
				goldItem.Number ++;
			}
			else
			{
				// If the player held none of the product, a new entry is added with Number 1 and
				// flag 1.
				PBUserPropList goldNewItem = new PBUserPropList();
				goldNewItem.ID = 1400035;
				goldNewItem.Number = 1;
				goldNewItem.flag = 1;
				GameManager.Instance.PropInfo.PropList.Add(goldNewItem);
			}
		}
		else
		{
			foreach (PBUserPropList item in GameManager.Instance.PropInfo.PropList) 
			{
				if(item.ID == 1400035)
				{
					item.Number -= GameManager.Instance.LocalLevy.LevyList[0].DiamondNeed;
					break;
				}
			}
			PBUserPropList diaItem = GameManager.Instance.PropInfo.PropList.Find(a=>a.ID==1400036);
			if(diaItem!=null)
			{
				diaItem.Number ++;
			}
			else
			{
				PBUserPropList diaNewItem = new PBUserPropList();
				diaNewItem.ID = 1400036;
				diaNewItem.Number = 1;
				diaNewItem.flag = 1;
				GameManager.Instance.PropInfo.PropList.Add(diaNewItem);
			}
		}
		// Redraws counts and button states from the updated list.
		setSprite();
	}
}
