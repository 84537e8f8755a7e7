/*
 * A popup that lets the player choose how many of one item to open at once, using +1/+10 and
 * -1/-10 buttons, then sends an item-open request. The button sprites double as enabled state:
 * ControlOpenManyPropPageMessage switches each button between its active and greyed sprite after
 * every change, and ClickButtonEffect only changes the count when the sprite is the active one.
 * The page finds the prop panel underneath by its scene name to hand it the chosen count and to
 * forward function-guide steps. Awake must run before Start, because Start's first refresh uses
 * the sprites cached in Awake.
 */
using UnityEngine; 
using XTool;
using lolprotocol;
using Common.Audio;
using Common;


public class OpenManyPropPageControl:GameBehaviour {
	
	private string propNum_path = "OpenManyPropPanel(Clone)/FramePanel/Frame/PropsNum"; 
	private string add_btn_path = "OpenManyPropPanel(Clone)/FramePanel/Frame/Add"; 
	private string addBig_btn_path = "OpenManyPropPanel(Clone)/FramePanel/Frame/AddBig";
	private string cut_btn_path = "OpenManyPropPanel(Clone)/FramePanel/Frame/Cut";
	private string cutBig_btn_path = "OpenManyPropPanel(Clone)/FramePanel/Frame/CutBig";
	private string return_btn_path = "OpenManyPropPanel(Clone)/FramePanel/Frame/Return";
	private string ok_btn_path = "OpenManyPropPanel(Clone)/FramePanel/Frame/Ok";
	
	/// <summary>
	/// Upper bound for openNum. It is public so it can be set before Start runs, and Start clamps
	/// it to 40.
	/// </summary>
	public int canOpenNum;
	
	public int propId;
	public bool isStone;
	
	/// <summary>
	/// The count currently chosen. It starts at 1 and stays between 1 and canOpenNum, because the
	/// buttons that would leave that range are greyed out.
	/// </summary>
	private int openNum = 1;
	private UILabel propNumLabel;
	
	private GameManager myGameManager;
	
	private UISprite addSprite;
	private UISprite addBigSprite;
	private UISprite cutSprite;
	private UISprite cutBigSprite;
	
	
	/// <summary>
	/// Points the function guide at the Ok button and routes clicks on the guide page into
	/// ClickButtonEffect.
	/// </summary>
	public void ControlFunctionGuideWhenUse(){
		FunctionGuideControl.guideBtn = GameObject.Find(ok_btn_path);
		GameObject guidePage = FunctionGuideControl.CreatFunctionGuidePage(9,FunctionGuideControl.guideType,FunctionGuideControl.guideStep , new Vector3(80f,100f,0f), Vector3.zero, new Vector3(0f,-200f,0f));
		UIEventListener.Get(guidePage).onClick = ClickButtonEffect;
	}
	
	void Awake(){
		InitGameManager(GameManager.Instance);
		CommonFunctionControl.AddTweenScale(transform.FindChild("FramePanel").gameObject , CommonFunctionControl.SurfaceType.Middle_small_page); 
		
		addSprite = GameObject.Find(add_btn_path).GetComponentInChildren<UISprite>();
		addBigSprite = GameObject.Find(addBig_btn_path).GetComponentInChildren<UISprite>();
		cutSprite = GameObject.Find(cut_btn_path).GetComponentInChildren<UISprite>();
		cutBigSprite = GameObject.Find(cutBig_btn_path).GetComponentInChildren<UISprite>();
	}
	
	void Start() {
		// For example, 57 becomes 40, while 12 stays 12.
		if(canOpenNum > 40){
			canOpenNum = 40;	
		};

		AddAllButton();
		propNumLabel = GameObject.Find(propNum_path).GetComponent<UILabel>();
		ControlOpenManyPropPageMessage(openNum);

		// At guide type 4, step 12, the guide highlights the AddBig button.
		if(FunctionGuideControl.guideType == 4 && FunctionGuideControl.guideStep ==12){
			FunctionGuideControl.guideBtn = GameObject.Find(addBig_btn_path);
			GameObject guidePage = FunctionGuideControl.CreatFunctionGuidePage(9,FunctionGuideControl.guideType,FunctionGuideControl.guideStep , new Vector3(-15f,140f,0f), Vector3.zero, new Vector3(145f,0,0));
			UIEventListener.Get(guidePage).onClick = ClickButtonEffect;
		}
	}
	
	private void InitGameManager(GameManager manager){
		myGameManager = manager;
	}
	
	/// <summary>
	/// Drops the cached references first, so Resources.UnloadUnusedAssets can also free what they
	/// held.
	/// </summary>
	void OnDestroy(){
		XDebug.Log("Clear unused asset");
		ClearAll();
		Resources.UnloadUnusedAssets();
	}

	private void ClearAll(){
		propNumLabel = null;
		myGameManager = null;
		addSprite = null;
		addBigSprite = null;
		cutSprite = null;
		cutBigSprite = null;
	}
	
	public void ClickButtonEffect(GameObject Button){
		string buttonName = Button.name;
		switch(buttonName){
		case "Add":
			// A greyed sprite means the button is at its limit: it plays a different sound and
			// leaves the count unchanged.
			if(addSprite.spriteName == "chip piece_btn_jia"){
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
				openNum++;
				ControlOpenManyPropPageMessage(openNum);
			}else{
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
			}
			break;
		case "AddBig":	
			if(addBigSprite.spriteName == "chip piece_btn_jia2"){
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
				// During guide step 12, the button jumps straight to the cap and tells
				// PropPageControl to advance the guide.
				if(FunctionGuideControl.guideType == 4 && FunctionGuideControl.guideStep == 12 && FunctionGuideControl.guidePage != null){
					openNum = canOpenNum;
					GameObject.Find("PropPanel(Clone)").GetComponent<PropPageControl>().SendFunctionGuideReq();
				}else if(canOpenNum <= openNum + 10){
					openNum = canOpenNum;
				}else{
					openNum += 10;
				}
				ControlOpenManyPropPageMessage(openNum);
			}else{
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
			}
			break;
		case "Cut":
			if(cutSprite.spriteName == "chip piece_btn_jian"){
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
				openNum--;
				ControlOpenManyPropPageMessage(openNum);
			}else{
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
			}
			break;
		case "CutBig":	
			if(cutBigSprite.spriteName == "chip piece_btn_jian2"){
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
				// For example, 8 becomes 1 and 23 becomes 13, so the count never drops below 1.
				if(openNum <= 10){
					openNum = 1;
				}else{
					openNum -= 10;
				}
				ControlOpenManyPropPageMessage(openNum);
			}else{
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
			}
			break;
		case "Return":
			myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);	
			SetBoxColliderActive("PropPanel(Clone)" , true);
			Destroy(gameObject);
			break;
		case "Ok":
			myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
			// At guide step 13, the guide request is only forwarded and nothing is sent here;
			// ControlFunctionGuideWhenUserStone sends the open request.
			if(FunctionGuideControl.guideType == 4 && FunctionGuideControl.guideStep == 13 && FunctionGuideControl.guidePage != null){
				GameObject.Find("PropPanel(Clone)").GetComponent<PropPageControl>().SendFunctionGuideReq();
			}else{
				// The count is copied to PropPageControl before the request goes out, so that
				// panel holds the count that was sent.
				GameObject.Find("PropPanel(Clone)").GetComponent<PropPageControl>().openNum = openNum;
				if(isStone){
					LoadNetWork();
					myGameManager.NetworkManager.SendUseItemReq(myGameManager.UserInfo.uid, propId, openNum, CS_CMD.CS_REQ_CMD_ITEM_OPEN);
				}else{
					// Non-stone items are refused when current skills or equipment plus openNum
					// would exceed 630. For example, 625 skills plus 6 gives 631, which shows
					// CE_SKILL_FULL and sends nothing.
					if(myGameManager.SkillInfo.SkillList.Count + openNum > 630){
						ErrorPromptMessageContrpl(ERRNO.CE_SKILL_FULL);
					}else if(myGameManager.EquipInfoList.EquipInfoList.Count + openNum > 630){
						ErrorPromptMessageContrpl(ERRNO.CE_EQUIP_FULL);
					}else{
						LoadNetWork();
						myGameManager.NetworkManager.SendUseItemReq(myGameManager.UserInfo.uid, propId, openNum, CS_CMD.CS_REQ_CMD_ITEM_OPEN);
					}

				}
			}
			break;
		}
	}
	
	/// <summary>
	/// Sends the same request as the stone branch of Ok, without the 630 capacity checks.
	/// </summary>
	public void ControlFunctionGuideWhenUserStone(){
		GameObject.Find("PropPanel(Clone)").GetComponent<PropPageControl>().openNum = openNum;
		LoadNetWork();
		myGameManager.NetworkManager.SendUseItemReq(myGameManager.UserInfo.uid, propId, openNum, CS_CMD.CS_REQ_CMD_ITEM_OPEN);
	}
	private void ErrorPromptMessageContrpl(ERRNO _errno){
		// Only one error prompt is shown at a time.
		if(GameObject.Find("ErrorPrompt(Clone)") == null){
			GameObject errorPrompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt" , GameObject.Find("BGPanel").transform);
			errorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(gameObject , ErrorType.warning , _errno);
		}
	}
	
	private void AddAllButton(){
		AddButton(return_btn_path);
		AddButton(ok_btn_path);
		AddButton(add_btn_path);
		AddButton(addBig_btn_path);
		AddButton(cut_btn_path);
		AddButton(cutBig_btn_path);
	}
	
	private void AddButton(string path){
		// Paths that find nothing are skipped, so that button simply has no click handler.
		if(GameObject.Find(path) != null){
			GameObject button = GameObject.Find(path);
			UIEventListener.Get(button).onClick = ClickButtonEffect;
		}
	}
	
	/// <summary>
	/// Updates the label, greys the cut buttons when num &lt;= 1, and greys the add buttons when
	/// num &gt;= canOpenNum.
	/// </summary>
	private void ControlOpenManyPropPageMessage(int num){
		propNumLabel.text = num.ToString();
		if(num > 1){
			cutSprite.spriteName = "chip piece_btn_jian";
			cutBigSprite.spriteName = "chip piece_btn_jian2";
		}else{
			cutSprite.spriteName = "chip piece_btn_jian3";
			cutBigSprite.spriteName = "chip piece_btn_jian4";
		}
		
		if( canOpenNum <= num){
			addSprite.spriteName = "chip piece_btn_jia3";
			addBigSprite.spriteName = "chip piece_btn_jia4";
		}else{
			addSprite.spriteName = "chip piece_btn_jia";
			addBigSprite.spriteName = "chip piece_btn_jia2";
		}
	}
}
