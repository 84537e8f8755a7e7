/*
 * Runs the buy-stamina popup. It works like the coin popup but refreshes in OnEnable, so it
 * recomputes every time the page is activated again. The refresh turns off colliders on the hero,
 * drop, grade-boss and inland panels behind it, uses the VIP entry's Physical value as the daily
 * limit, and fills the diamond and count labels. Ok checks the limit and the 50-diamond price
 * before sending the add-HP request. The success reply shows a prompt, updates whichever host
 * panel it finds, and refreshes again.
 */
using UnityEngine;
using lolprotocol;
using Common.Audio;

public class AddLifePageControl : GameBehaviour {
	
	//使用当前元素的页面
	public GameObject HeroPage;
	//定义页面元素的路径
	string frame_path = "AddLifePagePanel(Clone)/FramePanel/Frame";
	string gemNum_path = "AddLifePagePanel(Clone)/FramePanel/Frame/GemNum";
	string times_path = "AddLifePagePanel(Clone)/FramePanel/Frame/Time";
	string ok_btn_path = "AddLifePagePanel(Clone)/FramePanel/Frame/Ok";
	string return_btn_path = "AddLifePagePanel(Clone)/FramePanel/Frame/Return";
	//定义本地元素
	UILabel gemLabel;
	UILabel timeLabel;
	GameObject error;
	//可购买次数
	int addLimit = 1;
	//游戏主控制
	GameManager myGameManager;
	
	/// <summary>
	/// 页面初始化方法
	/// </summary>
	void Awake()
	{
		// Awake runs before the first OnEnable, so the refresh there can already use these labels;
		// the lookups need this object active and named "AddLifePagePanel(Clone)".
		CommonFunctionControl.AddTweenScale(transform.FindChild("FramePanel").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
		//加载元素
		gemLabel = GameObject.Find(gemNum_path)
			.GetComponent<UILabel>();
		timeLabel = GameObject.Find(times_path)
			.GetComponent<UILabel>();
	}
	
	/// <summary>
	/// 自定义的页面控制组建预加载方法
	/// </summary>
	void OnEnable () {
		//获取游戏主控
		InitGameManager (GameManager.Instance);
		//进行购买次数的刷新
		ControlAddLifeMessage ();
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
		// The references are dropped before Resources.UnloadUnusedAssets scans for unreferenced
		// assets.
		XTool.XDebug.Log ("Clear unused asset");
		ClearAll();
		Resources.UnloadUnusedAssets();
	}
	
	void ClearAll()
	{
		HeroPage = null;
		gemLabel = null;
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
		// Clicks are told apart only by the button object's name.
		string BT_name = Button.name;
		myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
		switch (BT_name) 
			{
			case "Ok":
			if (error != (GameObject)null)
			{
				Destroy(error);
			}
			// For example, with addLimit 1, addPhyNum 0 and 60 diamonds the request is sent; with
			// 40 diamonds the top-up prompt box opens instead.
			if(myGameManager.UserInfo.addPhyNum < addLimit){
				if(myGameManager.UserInfo.diamond >= 50)
				{	
					LoadNetWork();
					// The second argument is sent as given. The reply returns through
					// onMessageSuccessCallback under ADD_HP_REQ.
					myGameManager.NetworkManager.SendSetUserInfoReq(CS_CMD.CS_REQ_CMD_ADD_HP, 120);
				}
				else
				{
					
					// The popup is only deactivated, so if it is activated again later, OnEnable
					// runs the refresh again.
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
				// Only this branch uses the add-stamina error code; no request is sent.
				ErrorPromptMessageContrpl (ERRNO.CE_NOT_ENOUGH_ADDPHY);
			}
				break;
			case "Return":
			if (error != (GameObject)null)
			{
				Destroy(error);
			}
			// Destroy takes effect at the end of the frame, so all four host panels still get
			// their colliders back here.
			Destroy (gameObject);
			SetBoxColliderActive("HeroPanel(Clone)", true);
			SetBoxColliderActive("DropPanel(Clone)", true);
			SetBoxColliderActive("GradeBossPanel(Clone)", true);	
			SetBoxColliderActive("InLandMainPanel(Clone)", true);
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
			case NET_MSG_NAME.ADD_HP_REQ:
				myGameManager.AudioManager.PlaySoundEffect(AudioName.jinbi);
				// After the prompt loads, the host to refresh is chosen in this order: the hero
				// panel held in HeroPage, then the first of the drop, grade-boss or inland panel
				// found in the scene. Only one branch runs.
				error = LoadPrefab("Prefabs/HeroPage/AddLifePrompt", GameObject.Find(frame_path).transform);
				//进行index对象刷新   
				if(HeroPage.name == "HeroPanel(Clone)")
				{
					//进行index对象刷新   
					HeroPage.GetComponent<HeroPageControl>().SetGemsNum();
					HeroPage.GetComponent<HeroPageControl>().SetLifeNum();
				}
				//进行index对象刷新 
				else if(GameObject.Find("DropPanel(Clone)") != null)
				{
					// The drop panel gets its colliders turned on and its life display updated.
					SetBoxColliderActive("DropPanel(Clone)", true);
					GameObject.Find("DropPanel(Clone)").GetComponent<DropPageControl>().SetPlayerLife();
				}
				//进行index对象刷新 
				else if(GameObject.Find("GradeBossPanel(Clone)") != null)
				{
					SetBoxColliderActive("GradeBossPanel(Clone)", true);
					GameObject.Find("GradeBossPanel(Clone)").GetComponent<GradeBossPageControl>().SetPlayerLife();
				}
				//进行index对象刷新
				else if(GameObject.Find("InLandMainPanel") != null)
				{
					SetBoxColliderActive("InLandMainPanel",true);
				}
				// Recomputes the labels from the updated counts and registers the button handlers
				// again.
				ControlAddLifeMessage ();
				if(error != (GameObject)null){
					// If a click does not remove it first, the prompt destroys itself after 1.5
					// seconds.
					GameObject.Destroy(error,1.5f);
				}
	           	ChannelManager.Instance.profilerTool.Buy(1000002, 1, 50.0);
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
			// A failed add-HP request leaves the popup as it is.
			case NET_MSG_NAME.ADD_HP_REQ:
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
		// Only one ErrorPrompt exists at a time, and it is parented to the object named BGPanel.
		if(GameObject.Find("ErrorPrompt(Clone)") == null)
		{
			GameObject load = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
			load.GetComponent<ErrorPromptControl>().initErrorControl(this.gameObject, ErrorType.warning, _errno);
		}
	}
	
	
	/// <summary>
	/// 执行购买体力后特效方法,包括改变钻石可使用状态
	/// </summary>
	public void AfterAddGemEffect()
	{
		// Turns off the host panels' colliders again and recolours the diamond count against the
		// 50-diamond price.
		SetBoxColliderActive("HeroPanel(Clone)", false);
		SetBoxColliderActive("DropPanel(Clone)", false);
		SetBoxColliderActive("GradeBossPanel(Clone)", false);
		if(myGameManager.UserInfo.diamond < 50)
			gemLabel.color = new Color(1f,0f,0f,1f);
		else
			gemLabel.color = Color.white;
	}
	
	/// <summary>
	/// 根据次数控制按钮变色
	/// </summary>
	void ControlAddLifeMessage()
	{
		// Runs on every OnEnable and after each successful purchase. It first blocks input on each
		// host panel behind the popup.
		SetBoxColliderActive("HeroPanel(Clone)", false);
		SetBoxColliderActive("DropPanel(Clone)", false);
		SetBoxColliderActive("GradeBossPanel(Clone)", false);
		SetBoxColliderActive("InLandMainPanel(Clone)", false);
		for (int i = 0; i < myGameManager.LocalVip.VipList.Count; i++)
		{
			if(myGameManager.LocalVip.VipList[i].ID == myGameManager.UserInfo.vip)
			{
				// The last matching VIP entry wins. With no match, addLimit keeps its current
				// value, which starts at 1.
				addLimit = myGameManager.LocalVip.VipList[i].Physical;
			}
		}
		
		if(myGameManager.UserInfo.diamond < 50)
			gemLabel.color = new Color(1f,0f,0f,1f);
		else
			gemLabel.color = Color.white;
		// For example, addPhyNum 1 and addLimit 3 show "今日次数：1/3".
		timeLabel.text = "今日次数："+myGameManager.UserInfo.addPhyNum.ToString()+"/"+addLimit.ToString();
		// The counter turns grey once the count reaches the limit. The handler assignments that
		// follow replace any earlier ones rather than adding to them.
		if(myGameManager.UserInfo.addPhyNum >= addLimit)
			timeLabel.color = new Color(0.68f,0.68f,0.68f,1f);
		//按钮点击添加事件
		//确定按钮		
		UIEventListener.Get(GameObject.Find(ok_btn_path)).onClick = ClickButtonEffect;
		//关闭按钮
		UIEventListener.Get(GameObject.Find(return_btn_path)).onClick = ClickButtonEffect;
	}
}
