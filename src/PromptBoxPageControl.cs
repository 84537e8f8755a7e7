/*
 * Drives a two-button prompt box (Return and Ok) whose behaviour depends on the name given to its
 * GameObject. The page that opened it is passed in through lastPage and the other public fields.
 * Ok dispatches on the box's name: it either checks the diamond balance and sends a network
 * request, opens a recharge, shop, team or life page, or calls back into lastPage. Server replies
 * arrive through onMessageSuccessCallback, which updates local data and closes the box. When the
 * balance is short, the box is renamed to "GemsNotEnough" or "NotReset", so the next Ok press
 * becomes a jump to the recharge page. Colliders on the pages underneath are switched off while
 * the box is open and back on when it closes; a star-tree guide flow is also wired through the
 * same Ok button.
 */
using UnityEngine;
using GameData;
using Common.Audio;

public class PromptBoxPageControl : GameBehaviour 
{
	
	/// <summary>
	/// The page that opened this box. Its name picks the branch in Return, in Ok and in the reply
	/// handler, and its collider is restored on close. Return, SetBattleHero and GemsNotEnough
	/// allow it to be null; the other branches read its name directly.
	/// </summary>
	public GameObject lastPage=null;
	public string changetxt = "";
	/// <summary>
	/// Diamond cost checked against UserInfo.diamond by ChangeTXT, RestWipeOut and RestBattle, and
	/// charged locally when the achieve-wall reply arrives.
	/// </summary>
	public int needGemNum;
	/// <summary>
	/// Matched against AchieveWallStruct.questid when the achieve-wall reply updates its entries.
	/// </summary>
	public int questID;
	public AchieveWallPageControl achievewallPage = null;
	public HeroPageControl heroPage = null;
	/// <summary>
	/// When null, ChangeName shows an error prompt instead of sending the rename request.
	/// </summary>
	public string changeName;

	private GameManager myGameManager = null;
	private UILabel contentLabel;
	/// <summary>
	/// Set only in the CostGemText SkyPanel branch; starTreeEvent_commonMethod reads it once the
	/// guide reaches step 4.
	/// </summary>
	private GameObject upPage;

	/// <summary>
	/// The button paths are joined to this object's name in AddButton. content_path is looked up
	/// scene-wide with GameObject.Find.
	/// </summary>
	private string return_btn_path = "FramePanel/Frame/Return";
	private string ok_btn_path = "FramePanel/Frame/Ok";
	private string content_path = "FramePanel/Frame/Content";

	/// <summary>
	/// Awake runs when the box is instantiated, before Start, so contentLabel is ready if the
	/// caller sets the text right after creating the box.
	/// </summary>
	void Awake()
	{
		InitGameManager(GameManager.Instance);
		CommonFunctionControl.AddTweenScale(transform.FindChild("FramePanel").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
		contentLabel = GameObject.Find(content_path).GetComponent<UILabel>();
	}

	/// <summary>
	/// Wires the buttons, then turns off the colliders of the opening page and of the hero panel so
	/// only the box takes clicks, and finally checks whether the star-tree guide should attach to
	/// Ok.
	/// </summary>
	void Start()
	{		
		AddAllButton();
		if(lastPage != null) SetBoxColliderActive (lastPage.name, false);
		SetBoxColliderActive ("HeroPanel(Clone)", false);//设置背包Collider关
		starTreeEvent_4_1();


	
	}
	/// <summary>
	/// Once OnClickOk renames the box to "GemsNotEnough", this rewrites the diamond-shortage text
	/// every frame.
	/// </summary>
	void Update()
	{
		if(gameObject.name == "GemsNotEnough")
			SetPromptBoxContent("您的钻石不足，是否充值？");
	}

	void InitGameManager(GameManager manager)
	{
		myGameManager = manager;
	}

	/// <summary>
	/// Gives the hero panel its collider back, drops the references, then asks Unity to unload
	/// assets that are no longer referenced.
	/// </summary>
	void OnDestroy()
	{
		XTool.XDebug.Log("Clear unused asset");
		SetBoxColliderActive ("HeroPanel(Clone)", true);
		ClearAll();
		Resources.UnloadUnusedAssets();
	}

	private void ClearAll()
	{
		lastPage = null;
		achievewallPage = null;
		heroPage = null;
		myGameManager = null;
		contentLabel = null;
	}
	/// <summary>
	/// Handles clicks on Return, Ok and the guide overlay. During guide type 2, step 3, any click
	/// is treated as guideBtn, the Ok button stored by starTreeEvent_4_1, so a click on the overlay
	/// runs the Ok branch.
	/// </summary>
	void ClickButtonEffect(GameObject Button)
	{
		myGameManager.AudioManager.PlaySoundEffect (AudioName.dianji1);
		if (FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 3) {
			Button = FunctionGuideControl.guideBtn;
		}
		switch (Button.name) {
		//取消返回按钮
		case "Return":
			// Destroy is deferred to the end of the frame, so the rest of this branch still runs
			// with lastPage and the other fields intact.
			Destroy (this.gameObject);
			if (lastPage != null) {
				//销毁消息板
				if(lastPage.name=="MessageCase")
				{
					Destroy (lastPage.gameObject);
					// Passes an empty string to the achieve-wall page after the message board is
					// destroyed.
					achievewallPage.ChangeMessageByCost("");
				}else if(lastPage.name=="SkyPanel")
				{
					// Reactivates the SkyPanel's grandparent object and lets the sky page accept
					// clicks again.
					lastPage.transform.parent.parent.gameObject.SetActive(true);
					lastPage.GetComponent<SkyPageSeting>().isClick = true;
					SetBoxColliderActive (lastPage.name, true);
				}else{
					//让主界面可以发战斗
					if(lastPage.name == "InLandMainPanel")
						lastPage.GetComponent<InLandMainUIControl>().isbattleWar = true;
					else if(lastPage.name == "AltarPanel(Clone)")
					{
						lastPage.GetComponent<AltarPageControl>().isCanClick = true;
					}
					else if(lastPage.name == "CarryPanel(Clone)")
					{
						lastPage.GetComponent<HeroCarryPageControl>().isCanClick = true;			
					}
					else if(lastPage.name == "RuneLandPanel(Clone)"){
						lastPage.GetComponent<RuneLandPageControl>().isCanClick = true;
					}
					else if(lastPage.name == "TimeTavernPanel(Clone)"){
						lastPage.GetComponent<TimeTavernPageControl>().canClick = true;
					}
					else if(lastPage.name == "TreasurePanel(Clone)")
					{
						lastPage.GetComponent<TreasurePageControl>().isCanClick = true;
					}
					// For every other page, the collider comes back on, the page is shown again
					// and it is moved back to local origin, which undoes the offscreen moves made
					// elsewhere.
					SetBoxColliderActive (lastPage.name, true);
					lastPage.SetActive (true);
					lastPage.transform.localPosition = Vector3.zero;
				}	
				
		}
			// This collider reset runs on every Return press, whether or not lastPage is set.
			SetBoxColliderActive ("ShopPanel(Clone)", true);
			SetBoxColliderActive ("RuneLandPanel(Clone)", true);
			SetBoxColliderActive ("HeroPanel(Clone)", true);
			SetBoxColliderActive ("DropPanel(Clone)", true);
			SetBoxColliderActive ("TimeTavernPanel(Clone)", true);
			SetBoxColliderActive ("GradeBossPanel(Clone)", true);
			SetBoxColliderActive ("DropPanel(Clone)", true);
			SetBoxColliderActive("InLandMainPanel", true);
			break;
		//确定按钮
		case "Ok":
			OnClickOk ();
			break;
		}	
	}
	/// <summary>
	/// In the star-tree guide at type 2, step 3, stores the Ok button as guideBtn and creates guide
	/// page 9 with fixed offsets; clicks on that overlay are routed to ClickButtonEffect.
	/// </summary>
	void starTreeEvent_4_1(){
		if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.StarTree)
		{
			XTool.XDebug.Log ("currentTye:" + FunctionGuideControl.guideType + "current step:" + FunctionGuideControl.guideStep);
			if (FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 3) {
				
				FunctionGuideControl.guideBtn = GameObject.Find(ok_btn_path);
				GameObject guideBox = FunctionGuideControl.CreatFunctionGuidePage(9,FunctionGuideControl.guideType,FunctionGuideControl.guideStep,new Vector3(100f,107f,0f),new Vector3(0,0,0),new Vector3(130f,-90f,0));
				UIEventListener.Get(guideBox).onClick = ClickButtonEffect;
			}
		}
	}
	/// <summary>
	/// Reached from CostGemText on a SkyPanel during guide step 3. It adds 20 diamonds locally,
	/// shows the loading layer and reports step 4 to the server; the reply is handled by
	/// starTreeEvent_commonMethod.
	/// </summary>
	void starTreeEvent_4_2(){
		if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.StarTree)
		{
			XTool.XDebug.Log ("currentTye:" + FunctionGuideControl.guideType + "current step:" + FunctionGuideControl.guideStep);
			if (FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 3) {
				GameManager.Instance.UserInfo.diamond+=20;
				LoadNetWork();
				GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType ,FunctionGuideControl.guideStep+1);
			}
		}
	}

	/// <summary>
	/// Dispatches on the box's current name. A branch that renames the box changes what the next
	/// press does.
	/// </summary>
	void OnClickOk()
	{
		switch (gameObject.name) {
		//改变文字
		case "ChangeTXT":
			// For example, with needGemNum 30 and 20 diamonds the box becomes GemsNotEnough; with
			// 30 diamonds the request is sent and its reply is handled under
			// ACHIEVECHANGE_MESSAGE.
			if(myGameManager.UserInfo.diamond < needGemNum){
				gameObject.name = "GemsNotEnough";
				SetPromptBoxContent("您的钻石不足，是否充值？");
			}else{
				LoadNetWork();
				GameManager.Instance.NetworkManager.SendAchieveWallInfo(lolprotocol.CS_CMD.CS_REQ_CMD_QUEST_ANNIVERSARY_SET_REQ,questID,lolprotocol.CS_MSGID.CS_REQ_MSGID_SG,changetxt);
			}
			break;
		//体力不足确认
		case "NotLife":
			Destroy (this.gameObject);
			// Opens the life page under the "Camera" object and gives it lastPage as its hero
			// page.
			GameObject InitLifeBox = LoadPrefab("Prefabs/HeroPage/AddLifePagePanel", GameObject.Find("Camera").transform);
			InitLifeBox.GetComponent<AddLifePageControl>().HeroPage = lastPage;
			break;
		//携带确认按钮
		case "HeroCarry":
			Destroy (this.gameObject);
			SetBoxColliderActive (lastPage.name, true);
			lastPage.GetComponent<HeroCarryPageControl>().SendCarryHeroMessage();
			break;
		//消费钻石确认按钮
		case "CostGemText":
			//当消费钻石是刷新掷骰子按钮的
			if(lastPage.name == "ArenaPagePanel(Clone)")
			{
				// lastPage is copied first because DestroyImmediate runs OnDestroy at once, and
				// ClearAll sets lastPage to null before the arena call.
				GameObject tempGameObject = lastPage;
				SetBoxColliderActive(tempGameObject.name,true);
				DestroyImmediate(this.gameObject);
				tempGameObject.GetComponent<ArenaPageMessageControl>().ClickReplenishButtonMessage();
			}else if(lastPage.name == "SkyPanel"){
			    // On the guide step the box is kept alive; starTreeEvent_commonMethod later
			    // finishes through upPage and destroys it.
			    upPage = lastPage;
			    SetBoxColliderActive(upPage.name,true);
			    if(FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 3){
					starTreeEvent_4_2();	
			    }else
			    {
				    upPage.GetComponent<SkyPageSeting>().OnClickDirectFinishBtn();
					DestroyImmediate(this.gameObject);
			    }
		    }else if(lastPage.name =="RuneLandPanel(Clone)")
			{
				GameObject tempgameObject = lastPage;
				SetBoxColliderActive(tempgameObject.name,true);			
				DestroyImmediate(this.gameObject);
				tempgameObject.GetComponent<RuneLandPageControl>().OnClickRefurbishBtnEffect();
			}
			else if(lastPage.name == "SellPagePanel(Clone)"){
                GameObject tempgameObject = lastPage;
				SetBoxColliderActive (tempgameObject.name,true);
				DestroyImmediate(this.gameObject);
				tempgameObject.GetComponent<SellPageControl>().OnClickRefreshBtnEffect();
			}
			break;

		//重刷竞技场敌人按钮
		case "ChangeArenaEnemy":
			if(lastPage.name == "ArenaPagePanel(Clone)")
			{
				// Copied for the same reason as above: DestroyImmediate clears lastPage.
				GameObject tempGameObject = lastPage;
				SetBoxColliderActive(tempGameObject.name,true);
				DestroyImmediate(this.gameObject);
				tempGameObject.GetComponent<ArenaPageMessageControl>().SendChangeArenaEnemy();
			}
			break;

		//上阵
		case "SetBattleHero":
			// With the deferred Destroy, lastPage can still be used below. The rune land panel is
			// moved off to y 2000 instead of being deactivated.
			Destroy(this.gameObject);
			if(lastPage!=null && lastPage.name != "InLandMainPanel"){
				SetBoxColliderActive(lastPage.name,true);
				GameObject loadGameObject = LoadPrefab ("Prefabs/DoubtfulPage/TeamPanel",GameObject.Find ("UI Root/Camera").transform);
				loadGameObject.GetComponent<UIHeroPartyView>().mainObject = lastPage;
				if(lastPage.name == "RuneLandPanel(Clone)")
					lastPage.transform.localPosition = new Vector3 (0, 2000, 0);
				else lastPage.SetActive(false);
			}else{
				// Taken when lastPage is null or is the main panel. If "InLandMainPanel" is not
				// found, the box simply closes and no team panel opens.
				GameObject tmp = GameObject.Find("InLandMainPanel");
				if(tmp != null){
					Destroy(this.gameObject);
					SetBoxColliderActive("InLandMainPanel",true);
					tmp.SetActive(false);
					GameObject loadGameObject = LoadPrefab ("Prefabs/DoubtfulPage/TeamPanel",GameObject.Find ("UI Root/Camera").transform);
					loadGameObject.GetComponent<UIHeroPartyView>().mainObject = tmp;
				}
			}
			break;

			//许愿树重置冷却时间
		case "RestWishCD":
			// Uses a fixed cost of 50 rather than needGemNum. For example, 40 diamonds renames the
			// box to NotReset, so the next Ok opens the recharge page.
			if(myGameManager.UserInfo.diamond < 50)
			{
				gameObject.name = "NotReset";
				SetPromptBoxContent("您的钻石不足，是否充值？");
			}else{
				LoadNetWork();
				myGameManager.NetworkManager.SendRestWishTreeReq();
			}
			break;

			//重置剿匪
		case "RestWipeOut":
			// The drop panel's collider is switched off before the check, so the box alone takes
			// input whichever outcome follows.
			SetBoxColliderActive("DropPanel(Clone)",false);
			if(myGameManager.UserInfo.diamond < needGemNum)
			{
				gameObject.name = "NotReset";
				SetPromptBoxContent("您的钻石不足，是否充值？");
			}else{
				LoadNetWork();
				// Wipe-out resets send 0 as the id, while the battle reset below sends
				// battleBoutId.
				myGameManager.NetworkManager.SendResetBattleOrWipeOutReq (lolprotocol.CS_CMD.CS_REQ_CMD_RESET_CLEAR_TIMES,0);
			}
			break;

			//重置已通关的boss
		case "RestBattle":
			SetBoxColliderActive ("DropPanel(Clone)",false);
			if(myGameManager.UserInfo.diamond < needGemNum)
			{
				gameObject.name = "NotReset";
				SetPromptBoxContent("您的钻石不足，是否充值？");
			}else{
				LoadNetWork();
				myGameManager.NetworkManager.SendResetBattleOrWipeOutReq (lolprotocol.CS_CMD.CS_REQ_CMD_RESET_ATTACK_TIMES,myGameManager.battleBoutId);
			}
			break;

		//修改名称收费
		case "ChangeName":
			// Renaming has a fixed price of 100 diamonds.
			if(myGameManager.UserInfo.diamond < 100)
			{
				gameObject.name = "GemsNotEnough";													//不够钱了
				SetPromptBoxContent("您的钻石不足，是否充值？");
			}
			else
			{
				if(changeName != null){
					LoadNetWork();
					myGameManager.NetworkManager.SendSetUserInfoReq(lolprotocol.CS_CMD.CS_REQ_CMD_SET_NAME,changeName);			
				}else if(GameObject.Find("ErrorPrompt(Clone)") == null){
					GameObject tmp = LoadPrefab("Prefabs/HeroPage/ErrorPrompt",GameObject.Find("BGPanel").transform);
					tmp.GetComponent<ErrorPromptControl>().initErrorControl(gameObject,ErrorType.warning,ERRNO.CE_NO_NAME);
				}
			}
			break;

		//倒腌菜礼盒进坛子材料不足
		case "TimeCreamNotEnough":
			// Closes the tavern panel if present and opens the shop, passing lastPage as its hero
			// page.
			Destroy(this.gameObject);
			if(GameObject.Find("TimeTavernPanel(Clone)") != null){
				Destroy(GameObject.Find("TimeTavernPanel(Clone)"));
			}
			GameObject InitBuyBox = LoadPrefab("Prefabs/ShopSystem/ShopPanel", GameObject.Find("Camera").transform);
			InitBuyBox.GetComponent<ShopPageControl>().heroPage = lastPage;
			break;

		//重置计数失败 -----钻石不足
		case "NotReset":
			// Reached after a failed reset: hides lastPage and opens the recharge page with
			// lastPage as its main object.
			Destroy(this.gameObject);
			SetBoxColliderActive(lastPage.name,true);
			lastPage.SetActive(false);
			GameObject reChargeBox = LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("Camera").transform);
			reChargeBox.GetComponent<RechargeSystem.RechargeUIControl>().mainObject = lastPage;
			break;

		//所有钻石不足的提示框跳转
		case "GemsNotEnough":
			// With no lastPage, only the colliders of four panels are restored. Otherwise lastPage
			// is hidden, moved away or left in place depending on its name, and the recharge page
			// is opened with it as main object. The first chain and the second if chain test
			// different names, so at most one branch runs.
			Destroy(this.gameObject);
			//如果是战斗的提示框
			if(lastPage == null)
			{
				SetBoxColliderActive ("TimeTavernPanel(Clone)", true);
				SetBoxColliderActive ("ArenaPagePanel(Clone)", true);
				SetBoxColliderActive ("RuneLandPanel(Clone)", true);
				SetBoxColliderActive ("DropPanel(Clone)", true);
			}
			else
			{
				if(lastPage.name == "ChangeNamePage(Clone)"){
					SetBoxColliderActive(lastPage.name,true);
					lastPage.SetActive(false);
					lastPage.GetComponent<ChangeNamePageControl>().lastPage.SetActive(false);
					GameObject InitReChargeBox = LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("Camera").transform);
					InitReChargeBox.GetComponent<RechargeSystem.RechargeUIControl>().mainObject = lastPage;
				}else if(lastPage.name == "ArenaPagePanel(Clone)")
				{
					SetBoxColliderActive(lastPage.name,true);
					lastPage.SetActive(false);
					GameObject InitReChargeBox = LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("Camera").transform);
					InitReChargeBox.GetComponent<RechargeSystem.RechargeUIControl>().mainObject = lastPage;
				}else if(lastPage.name == "ShopPanel(Clone)")
				{
					SetBoxColliderActive(lastPage.name,true);
					lastPage.SetActive(false);
					GameObject InitReChargeBox = LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("Camera").transform);
					InitReChargeBox.GetComponent<RechargeSystem.RechargeUIControl>().mainObject = lastPage;
				}else if(lastPage.name == "AddCoinsPagePanel(Clone)")
				{
					// Turns the effect camera back on if one exists before leaving the coins page.
					if(GameObject.Find ("EffectCamera") != null)GameObject.Find ("EffectCamera").GetComponent<Camera> ().enabled = true;
					SetBoxColliderActive(lastPage.name,true);
					lastPage.SetActive(false);
					lastPage.GetComponent<AddCoinsPagePanel>().HeroPage.SetActive(false);
					GameObject InitReChargeBox = LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("Camera").transform);
					InitReChargeBox.GetComponent<RechargeSystem.RechargeUIControl>().mainObject = lastPage;
				}else if(lastPage.name == "AddLifePagePanel(Clone)")
				{
					if(GameObject.Find ("EffectCamera") != null)GameObject.Find ("EffectCamera").GetComponent<Camera> ().enabled = true;
					SetBoxColliderActive(lastPage.name,true);
					lastPage.SetActive(false);
					lastPage.GetComponent<AddLifePageControl>().HeroPage.SetActive(false);
					GameObject InitReChargeBox = LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("Camera").transform);
					InitReChargeBox.GetComponent<RechargeSystem.RechargeUIControl>().mainObject = lastPage;
				}else if(lastPage.name == "VipPagePanel(Clone)"){
					SetBoxColliderActive(lastPage.name,true);
					lastPage.SetActive(false);
					GameObject InitReChargeBox = LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("Camera").transform);
					InitReChargeBox.GetComponent<RechargeSystem.RechargeUIControl>().mainObject = lastPage;
				}else if(lastPage.name == "TreasurePanel(Clone)"){
					SetBoxColliderActive(lastPage.name,true);
					lastPage.SetActive(false);
					GameObject InitReChargeBox = LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("Camera").transform);
					InitReChargeBox.GetComponent<RechargeSystem.RechargeUIControl>().mainObject = lastPage;
				}else if(lastPage.name == "AltarPanel(Clone)"){			//祭坛
					SetBoxColliderActive(lastPage.name,true);
					// Altar, sell and wish pages are moved to y 2000 instead of being deactivated.
					lastPage.transform.localPosition = new Vector3 (0, 2000, 0);
					GameObject InitReChargeBox = LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("Camera").transform);
					InitReChargeBox.GetComponent<RechargeSystem.RechargeUIControl>().mainObject = lastPage;
				}else if(lastPage.name == "SellPagePanel(Clone)"){
					SetBoxColliderActive(lastPage.name,true);
					lastPage.transform.localPosition = new Vector3 (0, 2000, 0);
					GameObject InitReChargeBox = LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("Camera").transform);
					InitReChargeBox.GetComponent<RechargeSystem.RechargeUIControl>().mainObject = lastPage;
				}else if(lastPage.name == "WishPanel(Clone)"){
					SetBoxColliderActive(lastPage.name,true);
					lastPage.transform.localPosition = new Vector3 (0, 2000, 0);
					GameObject InitReChargeBox = LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("Camera").transform);
					InitReChargeBox.GetComponent<RechargeSystem.RechargeUIControl>().mainObject = lastPage;
				}else if(lastPage.name == "TimeTavernPanel(Clone)"){
					SetBoxColliderActive(lastPage.name,true);
					GameObject InitReChargeBox = LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("Camera").transform);
					InitReChargeBox.GetComponent<RechargeSystem.RechargeUIControl>().mainObject = lastPage;
				}

				if(lastPage.name == "RuneLandPanel(Clone)")
				{
					SetBoxColliderActive(lastPage.name,true);
					GameObject InitReChargeBox = LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("Camera").transform);
					InitReChargeBox.GetComponent<RechargeSystem.RechargeUIControl>().mainObject = lastPage;
					lastPage.transform.localPosition = new Vector3 (20000, 0, 0);				//移动到屏幕外
				}else if(lastPage.name == "PromptlyFinishPromptBox(Clone)"){
					// Destroys the rune land panel at once before opening the recharge page.
					if(GameObject.Find("RuneLandPanel(Clone)") != null)
					{
						DestroyImmediate(GameObject.Find("RuneLandPanel(Clone)"));
					}
					GameObject InitReChargeBox = LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("Camera").transform);
					InitReChargeBox.GetComponent<RechargeSystem.RechargeUIControl>().mainObject = lastPage;
				}else if(lastPage.name=="MessageCase"){
					GameObject InitReChargeBox = LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("Camera").transform);
					InitReChargeBox.GetComponent<RechargeSystem.RechargeUIControl>().mainObject = lastPage;
					// Outside BattleScene, and when iswallpushGetUser is set, moves the new
					// recharge panel to the "Player" layer. The achieve-wall page, the dark page
					// and the message case are then hidden.
					if(Application.loadedLevelName!="BattleScene"&&GetExcelLocalStruct.iswallpushGetUser)GetExcelLocalStruct.SetLayer(GameObject.Find("RechargePanel(Clone)"),LayerMask.NameToLayer("Player"));
					achievewallPage.gameObject.SetActive(false);
					lastPage.GetComponent<MessageChangePageControl>().darkPage.SetActive(false);
					lastPage.SetActive(false);
				}else if(lastPage.name=="SkyPanel"){
					// Hides the SkyPanel's grandparent, the same object that Return reactivates.
					lastPage.transform.parent.parent.gameObject.SetActive(false);
					GameObject InitReChargeBox = LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("Camera").transform);
					InitReChargeBox.GetComponent<RechargeSystem.RechargeUIControl>().mainObject = lastPage;
				}
			}
			
			break;
			
		}
	}

	// Receive successful call, Execute the method with the packet
	protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
	{
		// Closes the box or updates the pages depending on which request succeeded.
		switch (name) {
				//修改名字
		case NET_MSG_NAME.SET_NAME_REQ:
			Destroy(this.gameObject);
			Destroy(GameObject.Find("ChangeNamePage(Clone)"));
			GameObject tempObejct = GameObject.Find("ChangeNameAndHeadPanel(Clone)");
			tempObejct.GetComponent<ChangeNameAndHeadPageControl>().updateInfo();
			// Reports the renamed role to the channel SDK, looking up the server name by the
			// user's serverID.
			ChannelManager.Instance.mChannel.SendExtData("createRole",GameManager.Instance.UserInfo.uid.ToString(),GameManager.Instance.UserInfo.name,GameManager.Instance.UserInfo.lv,GameManager.Instance.UserInfo.serverID,GameManager.Instance.LocalServer.PBServerNameList.Find(a => a.ID == GameManager.Instance.UserInfo.serverID).Name,GameManager.Instance.UserInfo.diamond,GameManager.Instance.UserInfo.vip,"无帮派");                      //SDK           
			break;

		//战力排行版消息改变消息回调
		case NET_MSG_NAME.ACHIEVECHANGE_MESSAGE:
			// Applies the charge locally. For example, with needGemNum 30, diamonds go down by 30
			// and wishPoint goes up by 30. Every wall entry with the same questid gets the new
			// text and the user's name, and its setTimes goes up by one.
			myGameManager.UserInfo.diamond -= needGemNum;
			myGameManager.UserInfo.wishPoint += needGemNum;
			foreach(AchieveWallStruct tmp in GameManager.Instance.AchieveWall.achieveWall){
				if(tmp.questid == questID){
					tmp.txt = changetxt;
					tmp.name = myGameManager.UserInfo.name;
					tmp.setTimes++;
				}
			}
			Destroy (this.gameObject);
			Destroy (lastPage.gameObject);
			achievewallPage.ChangeMessageByCost(changetxt);
			break;

		case NET_MSG_NAME.REST_WISH:
			// Refreshes the wish page, restores its collider and closes the box.
			lastPage.GetComponent<WishPageControl>().UpdateWishmessage();
			SetBoxColliderActive (lastPage.name, true);
			Destroy (this.gameObject);
			break;

		case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
			starTreeEvent_commonMethod();
			break;
		default:
			// Logs an error for any reply name that has no case here.
			Debug.LogError ("消息回调失败: 没有对应消息名");
			break;
		}
	}

	/// <summary>
	/// Handles the guide-progress reply. It bumps num on the first guide entry of the current type
	/// and advances guideStep, for example from 3 to 4. It then removes the guide overlay and shows
	/// guideBtn again.
	/// </summary>
	void starTreeEvent_commonMethod(){
		if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.StarTree)
		{
			for(int i = 0 ;i < GameManager.Instance.GuideInfo.oneguide.Count ; i++){
				if(GameManager.Instance.GuideInfo.oneguide[i].type == FunctionGuideControl.guideType)
				{
					GameManager.Instance.GuideInfo.oneguide[i].num +=1;
					FunctionGuideControl.guideStep += 1;
					break;
				}
			}
			if(FunctionGuideControl.guidePage != null){
				DestroyImmediate(FunctionGuideControl.guidePage);
			}
			if(FunctionGuideControl.guideBtn != null){
				FunctionGuideControl.guideBtn.SetActive(true);
			}
			if(FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 4){
				// upPage is non-null here only if Ok was pressed on a SkyPanel in the CostGemText
				// branch.
				upPage.GetComponent<SkyPageSeting>().OnClickDirectFinishBtn();

				DestroyImmediate(this.gameObject);
			}
		}
	}
	// Receive failure call, Execute the method
	protected override void onMessageFailCallback(NET_MSG_NAME name)
	{

	}

	/// <summary>
	/// Searches by "&lt;box name&gt;/&lt;path&gt;", so only buttons under this box get the click
	/// handler; a path that is not found is skipped.
	/// </summary>
	private void AddButton(string path)
	{
		if (GameObject.Find(this.gameObject.name + "/"+ path) != null)
		{
			GameObject sendButton = GameObject.Find(this.name + "/" + path);
			UIEventListener.Get(sendButton).onClick = ClickButtonEffect;
		}
	}

	private void AddAllButton()
	{
		AddButton(return_btn_path);
		AddButton(ok_btn_path);
	}

	/// <summary>
	/// Sets the label text; automatic alignment is applied only while the box is named
	/// GemsNotEnough.
	/// </summary>
	public void SetPromptBoxContent(string _content)
	{
		contentLabel.text = _content;
		if(this.gameObject.name == "GemsNotEnough")
			contentLabel.alignment = NGUIText.Alignment.Automatic;
	}
}
