/*
 * Runs the buy-coins popup. On start it turns off input on the arena page behind it. It then reads
 * the player's VIP entry and the factor table to work out the daily purchase limit and the coin
 * amount, and fills the labels. Pressing Ok checks the limit and a 50-diamond balance, then either
 * sends the add-money request or swaps this popup for a top-up prompt box. The server reply
 * arrives in onMessageSuccessCallback, which shows a floating "+coins" prompt, refreshes the page
 * held in HeroPage and recomputes the labels. Start sets myGameManager before the first refresh,
 * and every refresh and click reads it.
 */
using UnityEngine;
using lolprotocol;
using Common.Audio;

public class AddCoinsPagePanel : GameBehaviour {
	
	//定义将要显示的金币数量
	private int coinNum;
	//使用当前元素的页面
	public GameObject HeroPage;
	//定义页面元素的路径
	string frame_path = "AddCoinsPagePanel(Clone)/FramePanel/Frame";
	/// <summary>
	/// These are absolute scene paths, so they resolve only while this page is active and still
	/// named "AddCoinsPagePanel(Clone)", the default name Unity gives an instantiated prefab.
	/// </summary>
	string gemNum_path = "AddCoinsPagePanel(Clone)/FramePanel/Frame/GemNum";
	string coinNum_path = "AddCoinsPagePanel(Clone)/FramePanel/Frame/CoinsNum";
	string times_path = "AddCoinsPagePanel(Clone)/FramePanel/Frame/Time";
	string ok_btn_path = "AddCoinsPagePanel(Clone)/FramePanel/Frame/Ok";
	string return_btn_path = "AddCoinsPagePanel(Clone)/FramePanel/Frame/Return";
	//定义本地元素
	UILabel gemLabel;
	UILabel coinLabel;
	UILabel timeLabel;
	GameObject error;
	//可购买次数
	int addLimit = 2;
	//游戏主控制
	GameManager myGameManager;
	
	/// <summary>
	/// 初始化方法
	/// </summary>
	void Awake()
	{
		// The labels are cached in Awake so they exist before Start's first refresh;
		// GameObject.Find returns only active objects, so the panel must be active at this point.
		CommonFunctionControl.AddTweenScale(transform.FindChild("FramePanel").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
		//加载元素
		gemLabel = GameObject.Find(gemNum_path)
			.GetComponent<UILabel>();
		coinLabel = GameObject.Find(coinNum_path)
			.GetComponent<UILabel>();
		timeLabel = GameObject.Find(times_path)
			.GetComponent<UILabel>();
	}
	
	// Use this for initialization
	void Start () {
		//减少界面响应
		SetBoxColliderActive("ArenaPagePanel(Clone)", false);
		//获取游戏主控
		InitGameManager (GameManager.Instance);
		//进行购买次数的刷新
		ControlAddCoinsMessage ();
	}
	
	void OnEnable()
	{
	}
	
	/// <summary>
	/// 获取游戏主控
	/// </summary>
	/// <param name="manager">游戏主控</param>
	void InitGameManager (GameManager manager) {
		myGameManager = manager;
	}
	
	/// <summary>
	/// 清理方法
	/// </summary>
	void OnDestroy()
	{
		
		// The cached references are cleared before Resources.UnloadUnusedAssets runs, so this
		// component no longer points at them when Unity looks for unreferenced assets.
		XTool.XDebug.Log ("Clear unused asset");
		ClearAll();
		Resources.UnloadUnusedAssets();
	}
	
	void ClearAll()
	{
		
		HeroPage = null;
		gemLabel = null;
		coinLabel = null;
		timeLabel = null;
		error = null;
		myGameManager = null;
	}
	
	/// <summary>
	/// 点击按钮特效
	/// </summary>
	/// <param name="Button">按下的按钮</param>
	void ClickButtonEffect(GameObject Button)
	{
		// Both buttons share this handler, and it dispatches on the GameObject's name, so renaming
		// Ok or Return in the prefab sends the click to the default case.
		myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
		string BT_name = Button.name;
		switch (BT_name) 
			{
			case "Ok":
			// Any "+coins" prompt still on screen from the previous purchase is removed before a
			// new attempt.
			if (error != (GameObject)null)
			{
				Destroy(error);
			}
			// The daily count and the 50-diamond price are both checked on the client. For
			// example, with addLimit 2 and addCoinNum 2 no request is sent and the warning prompt
			// appears instead.
			if(myGameManager.UserInfo.addCoinNum < addLimit)
			{
				if (myGameManager.UserInfo.diamond >= 50) 
				{
					// LoadNetWork runs before the request is sent, and the outcome comes back
					// through onMessageSuccessCallback or onMessageFailCallback rather than being
					// returned here.
					LoadNetWork();
					myGameManager.NetworkManager.SendAddCoinsAddDrinkmReq (CS_CMD.CS_REQ_CMD_ADD_MONEY_REQ);
				}
				else
				{
					// This popup is hidden rather than destroyed, and it is handed to the prompt
					// box as lastPage so the box keeps a reference back to it.
					this.gameObject.SetActive(false);
					GameObject prePage = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
					prePage.transform.localPosition = Vector3.zero;
					prePage.name = "GemsNotEnough";
					prePage.GetComponent<PromptBoxPageControl>().lastPage = this.gameObject;
					prePage.GetComponent<PromptBoxPageControl> ().SetPromptBoxContent("您的钻石不足，是否充值？");
				}
			}
			else
			{
				ErrorPromptMessageContrpl (ERRNO.CE_NOT_ENOUGH_ADDCOIN);
			}
				break;
			case "Return":
			if (error != (GameObject)null)
			{
				Destroy(error);
			}
			// Unity defers Destroy to the end of the frame, so the collider calls below still run;
			// they give input back to the pages that Start and the refreshes turned off.
			Destroy (gameObject);
			SetBoxColliderActive("ArenaPagePanel(Clone)", true);
			SetBoxColliderActive("HeroPanel(Clone)", true);
				break;	
			default:
				break;
			}
	}
	
	/// <summary>
	/// 重载消息成功接收方法
	/// </summary>
	/// <param name="name">消息名称</param>
	/// <param name="packet">消息包</param>
	protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet){
		switch (name)
			{
			case NET_MSG_NAME.ADD_COIN:
				myGameManager.AudioManager.PlaySoundEffect(AudioName.jinbi);
				// The prompt is parented under the frame and kept in error, so a later Ok or
				// Return click can remove it early.
				error = LoadPrefab("Prefabs/HeroPage/AddCoinsPrompt", GameObject.Find(frame_path).transform);
				error.transform.FindChild ("PromptLabel").GetComponent<UILabel>().text = "+"+coinNum.ToString();
				// HeroPage is assigned from outside. The arena page and the hero page expose
				// different refresh methods, so the object's name decides which component is
				// called.
				if (HeroPage != (GameObject)null)
				{
					if(HeroPage.name == "ArenaPagePanel(Clone)")
					{
						//进行index对象刷新   
						HeroPage.GetComponent<ArenaPageMessageControl>().UpdateGemAndCoinsLabel();
					}
					else
					{
						//进行index对象刷新   
						HeroPage.GetComponent<HeroPageControl>().SetGemsNum();
						HeroPage.GetComponent<HeroPageControl>().SetCoinsNum();
					}
				}
				// Recomputes the limit, coin amount and colours from the updated user info, and
				// registers the button handlers again.
				ControlAddCoinsMessage ();
				if(error != (GameObject)null){
					// If no click removes it first, the prompt destroys itself after 1.5 seconds.
					GameObject.Destroy(error,1.5f);
				}
	           	ChannelManager.Instance.profilerTool.Buy(1000001, 1, 50.0);
				break;
			default:
				Debug.LogError ("消息回调失败: 没有对应消息名");
				break;
			}
	}
	
	/// <summary>
	/// 重载消息失败回调方法
	/// </summary>
	/// <param name="name">消息名称</param>
	protected override void onMessageFailCallback(NET_MSG_NAME name){
		switch (name)
			{
			// A failed add-money reply leaves this page unchanged.
			case NET_MSG_NAME.ADD_COIN:
				break;
			default:
				Debug.LogError ("消息回调失败: 没有对应消息名");
				break;
			}
	}
	
	/// <summary>
	/// 提示信息生成
	/// </summary>
	/// <param name="_errno">错误代码</param>
	void ErrorPromptMessageContrpl(ERRNO _errno)
	{
		// Only one error prompt exists at a time, so a repeated click while one is showing does
		// nothing.
		if(GameObject.Find("ErrorPrompt(Clone)") == null)
		{
			GameObject load = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
			load.GetComponent<ErrorPromptControl>().initErrorControl(this.gameObject, ErrorType.warning, _errno);
		}
	}
	
	/// <summary>
	/// 执行购买金币后特效方法,包括改变钻石可使用状态
	/// </summary>
	public void AfterAddGemEffect()
	{
		SetBoxColliderActive("HeroPanel(Clone)", false);
		// The diamond count turns red when the balance is below the 50-diamond price and white
		// otherwise.
		if(myGameManager.UserInfo.diamond < 50)
			gemLabel.color = new Color(1f,0f,0f,1f);
		else
			gemLabel.color = Color.white;
	}
	
	/// <summary>
	/// 根据次数控制按钮变色
	/// </summary>
	void ControlAddCoinsMessage()
	{
		// Runs from Start and after each successful purchase. It first turns off the hero panel's
		// colliders so clicks do not reach that panel while the popup is open.
		SetBoxColliderActive("HeroPanel(Clone)", false);
		for(int i = 0; i < myGameManager.LocalVip.VipList.Count; i++)
		{
			if(myGameManager.LocalVip.VipList[i].ID == myGameManager.UserInfo.vip)
			{
				// If several entries share the ID, the last one wins. If none match, addLimit
				// keeps its previous value, which starts at 2.
				addLimit = myGameManager.LocalVip.VipList[i].Money;
			}
		}
		
		float ratedVal = 0;
		float constVal = 0;	
		// The entries with IDs 36 and 37 supply the per-level multiplier and the constant. Both
		// start at 0, so a missing entry leaves only the other term.
		for(int i = 0; i < myGameManager.LocalFator.fatoritem.Count; i ++)
		{
			if(myGameManager.LocalFator.fatoritem[i].ID == 36)
			{
				ratedVal = myGameManager.LocalFator.fatoritem[i].RatioVal;
			}else if(myGameManager.LocalFator.fatoritem[i].ID == 37)
			{
				constVal = myGameManager.LocalFator.fatoritem[i].RatioVal;
			}
		}
		
		// The cast truncates toward zero. For example, ratedVal 1.5, lv 20 and constVal 100 give
		// 130. The success callback reads this value for its "+N" prompt before the post-purchase
		// refresh recomputes it.
		coinNum = 	(int)(ratedVal * myGameManager.UserInfo.lv + constVal);
		coinLabel.text = "+"+coinNum.ToString();
		if(myGameManager.UserInfo.diamond < 50)
		gemLabel.color = new Color(1f,0f,0f,1f);
		else 
		gemLabel.color = Color.white;
		timeLabel.text = "今日次数："+myGameManager.UserInfo.addCoinNum.ToString()+"/"+addLimit.ToString();
		// The counter turns grey once the limit is reached, and this method sets no other colour
		// for it. The handler assignments below use =, so repeated refreshes replace the click
		// handler instead of stacking it.
		if(myGameManager.UserInfo.addCoinNum >= addLimit)
			timeLabel.color = new Color(0.68f,0.68f,0.68f,1f);
		//按钮点击添加事件
		//确定按钮		
		UIEventListener.Get(GameObject.Find(ok_btn_path)).onClick = ClickButtonEffect;
		//关闭按钮
		UIEventListener.Get(GameObject.Find(return_btn_path)).onClick = ClickButtonEffect;
	}
}
