/*
 * Fills one prop slot's UI (name colour, icon, grade frame, description, owned count and action
 * button) from the local item table, and handles clicks on that slot. SetPropBaseMessage must run
 * first, because it sets the game manager, the item table, the table index, the prop ID and the
 * count that every later method reads. Clicks on the icon or the Use button go through
 * ClickButtonEffect. The Use button leads to UsePropEvent, which branches on the item Type: 2
 * sends a use request, 3 opens only if SetIsBuy finds a key, and 4 opens by box count. Results
 * such as usePropID, keyID and openPageNum are handed to the PropPageControl found by the name
 * "PropPanel(Clone)".
 */
using XTool;
using UnityEngine;
using System.Collections.Generic;
using GameData;

public class PropBaseMessageControl : GameBehaviour
{

		#region 成员变量
		/// <summary>
		/// The gradeframe.
		/// </summary>
		private string[] gradeframe;
		/// <summary>
		/// The prop number label.
		/// </summary>
		private UILabel propNumLabel;
		/// <summary>
		/// The index.
		/// </summary>
		private int index;
		/// <summary>
		/// The is can buy.
		/// </summary>
		private bool isCanBuy;
		/// <summary>
		/// The red point.
		/// </summary>
		private GameObject redPoint;
		/// <summary>
		/// The prop local info.
		/// </summary>
		private GameData.PBItem localPropInfo;
		/// <summary>
		/// The max can open number.
		/// </summary>
		private int maxCanOpenNum;
		/// <summary>
		/// The prop I.
		/// </summary>
		private int propID;
		/// <summary>
		/// The prop number.
		/// </summary>
		private int propNum;
		/// <summary>
		/// The key I.
		/// </summary>
		private int keyID;
		/// <summary>
		/// The key number.
		/// </summary>
		private int keyNumber;
		/// <summary>
		/// The prop page.
		/// </summary>
		private PropPageControl propPage;
		/// <summary>
		/// The use button.
		/// </summary>
		private GameObject useBtn;
		/// <summary>
		/// My game manager.
		/// </summary>
		private GameManager myGameManager;
	
		private static Dictionary<string, int> tx; 
		private static Dictionary<string, int> ty; 
		private static Dictionary<string, int> tz; 
		#endregion

		#region MonoBehaviour Methods
	
	
		/// <summary>
		/// Finds the prop panel by name, so the panel must already exist when this prop is
		/// instantiated.
		/// </summary>
		private void Awake ()
		{
				propPage = GameObject.Find ("PropPanel(Clone)").GetComponent<PropPageControl> ();
				isCanBuy = false;
				propID = 0;
				propNum = 0;
				index = 0;
				// Indexed by Quality - 1 in SetPropIconMessage, so the order of entries must
				// follow quality 1 to 4.
				gradeframe = new string[]{"prop_icon_baikuang2","prop_icon_lvkuang2","prop_icon_lankuang2","prop_icon_zikuang2"};
		}
	

		private void Start ()
		{
		}

		private void InitGameManager (GameManager manager)
		{
				myGameManager = manager;
		}
		/// <summary>
		/// Raises the destroy event.
		/// </summary>
		private void OnDestroy ()
		{
				XDebug.Log ("Clear unused asset");
				// References are released before UnloadUnusedAssets so that this component no
				// longer points at them when the unload runs.
				ClearAll ();
				Resources.UnloadUnusedAssets ();
		}

		/// <summary>
		/// Clears all.
		/// </summary>
		private void ClearAll ()
		{
				gradeframe = null;
				propNumLabel = null;
				redPoint = null;
				localPropInfo = null;
				propPage = null;
				myGameManager = null;
		}
	
		#endregion

		#region 功能引导开启宝石后的使用状态
		/// <summary>
		/// 功能引导开启宝石后的使用状态
		/// </summary>
		public void ControlFunctionGuideOpenStone ()
		{
				// If the Use button already exists, the guide page is created now and its click is
				// routed to ClickButtonEffect, exactly as a real Use press would be.
				if (useBtn != null) {
						FunctionGuideControl.guideBtn = useBtn;
						GameObject ba = 	FunctionGuideControl.CreatFunctionGuidePage (9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3 (110, 150, 0), Vector3.zero, new Vector3 (-98, -190, 0));
						UIEventListener.Get (ba).onClick = ClickButtonEffect;
				} else {
			// Polls every 0.02 s until SetButtonState assigns useBtn; the polled method cancels
			// itself once it succeeds.
			InvokeRepeating ("CreatFunctionGuideWhenUseActive", 0, 0.02f);
				}


		}

		/// <summary>
		/// 创建出现使用按钮后要出现的功能引导
		/// </summary>
		private void CreatFunctionGuideWhenUseActive ()
		{
				if (useBtn != null) {
						FunctionGuideControl.guideBtn = useBtn;
						GameObject ba = 	FunctionGuideControl.CreatFunctionGuidePage (9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3 (110, 150, 0), Vector3.zero, new Vector3 (-98, -190, 0));
						UIEventListener.Get (ba).onClick = ClickButtonEffect;
						// Without this cancel, a new guide page would be created every 0.02 s.
						CancelInvoke ("CreatFunctionGuideWhenUseActive");
						
				}
		}

		#endregion
	
		#region 使用道具
		/// <summary>
		/// 使用道具事件
		/// </summary>
		private void UsePropEvent ()
		{
				PropPageControl myPropPage = GameObject.Find ("PropPanel(Clone)").GetComponent<PropPageControl> ();
				// isCanClick is cleared before each network request below, which blocks repeated
				// uses until the panel sets it again.
				if (myPropPage.isCanClick) {
						//拿到道具拥有数量
						for (int j = 0; j < myGameManager.PropInfo.PropList.Count; j++) {
								if (myGameManager.PropInfo.PropList [j].ID == localPropInfo.itemProperty [index].ID) {
										propNum = myGameManager.PropInfo.PropList [j].Number;
										break;
								}
						}
						//如果从英雄升级入口进入
						if (propPage.isActivityEnter) {
								propPage.ActivityObject.SetActive (true);
								propPage.ActivityObject.transform.FindChild ("FramePanel/SkyPanel").GetComponent<SkyPageSeting> ().isDirectFinish = false;
								propPage.ActivityObject.transform.FindChild ("FramePanel/SkyPanel").GetComponent<SkyPageSeting> ().SelectedID = propID;
								Destroy (GameObject.Find ("PropPanel(Clone)"));
						} 
						//非从英雄升级入口进入道具使用或开启宝箱
						else {
								//道具为消耗品
								if (localPropInfo.itemProperty [index].Type == 2) {
										LoadNetWork ();
										// The page label holds "current/total", so "3/5" gives
										// openPageNum 2, a zero-based page index.
										myPropPage.openPageNum = int.Parse (myPropPage.pageLabel.text.Split ('/') [0]) - 1;
										myPropPage.usePropID = localPropInfo.itemProperty [index].ID;
										myPropPage.keyID = 0;
										myPropPage.userPropContain = localPropInfo.itemProperty [index].Contain;
										myPropPage.isCanClick = false;
										// Consumables always send quantity 1 with the ITEM_USE
										// command, while single box opens send ITEM_OPEN.
										myGameManager.NetworkManager.SendUseItemReq (myGameManager.UserInfo.uid, propID, 1, lolprotocol.CS_CMD.CS_REQ_CMD_ITEM_USE);
									
								} 
								//道具为普通宝箱（需要钥匙）
								else if (localPropInfo.itemProperty [index].Type == 3) {
										// SetIsBuy recomputes isCanBuy and maxCanOpenNum from
										// the current key count on every call, so this branch
										// follows the live inventory.
										SetIsBuy (localPropInfo.itemProperty [index].OpnNeed);
										myPropPage.openPageNum = int.Parse (myPropPage.pageLabel.text.Split ('/') [0]) - 1;
										//如果钥匙道具数量大于0
										if (isCanBuy) {
												//如果钥匙道具为多个，建一个多个页面
												if (maxCanOpenNum > 1) {
														// Disables the prop panel's colliders while the
														// multi-open dialog sits on top; that dialog may
														// open up to maxCanOpenNum boxes.
														SetBoxColliderActive ("PropPanel(Clone)", false);
														OpenManyPropPageControl ManyPropPage = LoadPrefab ("Prefabs/PropPage/OpenManyPropPanel", GameObject.Find ("Camera").transform).GetComponent<OpenManyPropPageControl> ();
														ManyPropPage.propId = propID;
														ManyPropPage.canOpenNum = maxCanOpenNum;
														ManyPropPage.isStone = false;
												}
												//钥匙道具为一个
												else {
														myPropPage.openNum = 1;
														LoadNetWork ();
														myPropPage.isCanClick = false;
														myGameManager.NetworkManager.SendUseItemReq (myGameManager.UserInfo.uid, propID, 1, lolprotocol.CS_CMD.CS_REQ_CMD_ITEM_OPEN);
												}
												myPropPage.usePropID = propID;
												// keyID was set by SetIsBuy, so the panel learns
												// which key item the open consumes.
												myPropPage.keyID = keyID;
										} 
										//如果没有可用的钥匙道具
										else {
												myPropPage.usePropID = propID;
												CannotOpenThirdPropPage CannotOpenThirdPage = LoadPrefab ("Prefabs/PropPage/PropWindowPanel3", GameObject.Find ("UI Root/Camera/Anchor/UIPanel").transform).GetComponent<CannotOpenThirdPropPage> ();
												// Gives the key item's position in the local table,
												// or -1 if the key is not in it, and passes it to
												// the dialog's SetLabelContent.
												int ji = getPropListIndexWithId (localPropInfo.itemProperty [index].OpnNeed);
												CannotOpenThirdPage.SetLabelContent (ji);
												CannotOpenThirdPage.lastPage = GameObject.Find ("PropPanel(Clone)");
											
										}
								} 
								//道具为宝石宝箱
								else if (localPropInfo.itemProperty [index].Type == 4) {
										// Stone boxes need no key, so only their own count, looked
										// up again by propID, decides the path.
										for (int j = 0; j < myGameManager.PropInfo.PropList.Count; j++) {
												if (myGameManager.PropInfo.PropList [j].ID == propID) {
														//拿到宝石宝箱的数量
														propNum = myGameManager.PropInfo.PropList [j].Number;
														break;
												}
										}
										myPropPage.openPageNum = int.Parse (myPropPage.pageLabel.text.Split ('/') [0]) - 1;
										//如果宝箱的数量大于1
										if (propNum > 1) {
												//如果是在进行功能引导
												if (FunctionGuideControl.guideType == 4 && FunctionGuideControl.guideStep == 11 && FunctionGuideControl.guidePage != null) {
														myPropPage.SendFunctionGuideReq ();
												} else {
														//否则打开多个开启页面
														SetBoxColliderActive ("PropPanel(Clone)", false);
														OpenManyPropPageControl ManyPropPage = LoadPrefab ("Prefabs/PropPage/OpenManyPropPanel", GameObject.Find ("Camera").transform).GetComponent<OpenManyPropPageControl> ();
														ManyPropPage.propId = propID;
														ManyPropPage.canOpenNum = propNum;
														ManyPropPage.isStone = true;
												}

										} 
										//否则，如果宝箱数量只有1个
										else {
												// With exactly one box (or a count of zero or less),
												// a single open request for quantity 1 is sent
												// directly.
												myPropPage.openNum = 1;
												LoadNetWork ();
												myPropPage.isCanClick = false;
												myGameManager.NetworkManager.SendUseItemReq (myGameManager.UserInfo.uid, propID, 1, lolprotocol.CS_CMD.CS_REQ_CMD_ITEM_OPEN);
										}
										myPropPage.usePropID = propID;
										myPropPage.keyID = 0;
								}
						}
				}
				//新手引导阶段
				if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0) {
						PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
						
						Destroy (PlayerOpenFucHelp.newCopyBtn);
						GetExcelLocalStruct.newleaedObject.SetActive (true);
						myGameManager.NewlbeLeadStruct.currentID++;
					
				}
		}

		/// <summary>
		/// 点击宝石使用（功能引导点击宝石开启点击条用，不是创建个对象实质性开启宝石），避免有多个表现对象
		/// </summary>
		public void ClickStoneUse ()
		{
				// Same as the multi-open branch for stone boxes, but without the guide check; it
				// uses propNum as it was last refreshed.
				SetBoxColliderActive ("PropPanel(Clone)", false);
				OpenManyPropPageControl ManyPropPage = LoadPrefab ("Prefabs/PropPage/OpenManyPropPanel", GameObject.Find ("Camera").transform).GetComponent<OpenManyPropPageControl> ();
				ManyPropPage.propId = propID;
				ManyPropPage.canOpenNum = propNum;
				ManyPropPage.isStone = true;
		}

		/// <summary>
		/// 点击使用
		/// </summary>
		/// <param name="Button">Button.</param>
		private void ClickButtonEffect (GameObject Button)
		{
				// Dispatches on the clicked object's name, so the prefab children must keep the
				// names "Icon" and "Use".
				string name = Button.name;
				myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji1);
				switch (name) {
				case "Icon":
						GameObject giftShow = LoadPrefab ("Prefabs/ActivitySystem/GradeBoss/GiftShowPage", GameObject.Find ("Camera").transform);
						// Shows the item's Contain list; only consumables get this click handler
						// on their icon.
						giftShow.GetComponent<GiftShowPageControl> ().CreatGiftContainItemShowControl (localPropInfo.itemProperty [index].Contain, propID, true);
						break;
				case "Use":
						if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0) {
								// Saves the current guide step per user before UsePropEvent
								// increments it.
								PlayerPrefs.SetInt ("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
						}
						UsePropEvent ();
						break;
				default:
						break;
				}
		}


		#endregion

		#region 设置左侧道具信息
		/// <summary>
		/// 设置道具属性是开启还是使用
		/// </summary>
		/// <param name="id">Identifier.</param>
		private void SetIsBuy (int id)
		{
				// Reset first, so a missing key or a zero count leaves isCanBuy false and
				// maxCanOpenNum 0; keyID keeps its previous value in that case.
				isCanBuy = false;
				maxCanOpenNum = 0;
				for (int i = 0; i < myGameManager.PropInfo.PropList.Count; i++) {
						//ID为【id】道具的数量>0且当前道具的数量>0
						if (myGameManager.PropInfo.PropList [i].ID == id && myGameManager.PropInfo.PropList [i].Number > 0 && propNum > 0) {
								isCanBuy = true;
								// Limited by both counts: with 5 keys and 3 boxes, maxCanOpenNum
								// is 3.
								maxCanOpenNum = Mathf.Min (myGameManager.PropInfo.PropList [i].Number, propNum);
								keyID = myGameManager.PropInfo.PropList [i].ID;
								break;
						}
				}
		}

		/// <summary>
		/// 通过具体道具ID拿到本地道具结构体数组的下标
		/// </summary>
		/// <returns>The prop list index with identifier.</returns>
		/// <param name="id">The identifier.</param>
		private int getPropListIndexWithId (int id)
		{
				// Linear search by ID that returns the first match; -1 means the ID is absent, and
				// callers that index itemProperty with it would throw.
				for (int i = 0; i < localPropInfo.itemProperty.Count; i++) {
						if (localPropInfo.itemProperty [i].ID == id) {
								return i;
						}
				}
				return -1;
		}

		/// <summary>
		/// 设置左侧道具信息
		/// </summary>
		/// <param name="_propID">道具ID</param>
		/// <param name="_num">道具数量</param>
		public void SetPropBaseMessage (int _propID, int _num)
		{

				// Must be called before any click, because myGameManager and localPropInfo are
				// only set here.
				InitGameManager (GameManager.Instance);
				propID = _propID;
				propNum = _num;
				localPropInfo = myGameManager.LocalItem;
				// An index of -1 makes the loop below skip every child, so the prefab keeps its
				// default content.
				index = getPropListIndexWithId (_propID);
				//根据ID加载道具信息
				for (int i = 0; i < transform.childCount && index >= 0; i++) {
						string item = transform.GetChild (i).name;
						switch (item) {
						case "PropName":
								SetLabelColorName (transform.GetChild (i).GetComponent<UILabel> (), localPropInfo.itemProperty [index].Quality);
								transform.GetChild (i).GetComponent<UILabel> ().text = localPropInfo.itemProperty [index].Name;
								break;
						case "Icon":
								SetPropIconMessage (transform.GetChild (i), index);
								break;
						case "PropDescribe":
								transform.GetChild (i).GetComponent<UILabel> ().text = localPropInfo.itemProperty [index].Speak;
								break;
						case "PropNum":
								propNumLabel = transform.GetChild (i).GetComponent<UILabel> ();
								// setPropNumWhenOpen later parses the number that follows this
								// prefix.
								propNumLabel.text = "拥有数量：" + _num.ToString ();
								break;
						case "Use":
								// SetButtonState also assigns useBtn, which the guide polling
								// waits for.
								SetButtonState (localPropInfo.itemProperty [index].Type, transform.GetChild (i));
					//如果是处于新手引导链接，ID为1400078的道具才是新手引导中的宝箱
					if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0 && localPropInfo.itemProperty [index].ID == 1400078) {
					// Sets the guide step to 22, builds the guide panel over the Use button,
					// routes the copied button to ClickButtonEffect and hides the real button.
					GameManager.Instance.NewlbeLeadStruct.currentID = 22;
					GetExcelLocalStruct.newleaedObject = transform.GetChild (i).gameObject;
					HeroCommonFunctions.CreatNewLeadPanel (GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer ("Player"), GetExcelLocalStruct.GetNoviceItem (GameManager.Instance.NewlbeLeadStruct.currentID));
					UIEventListener.Get (PlayerOpenFucHelp.newCopyBtn).onClick = ClickButtonEffect;
					GetExcelLocalStruct.newleaedObject.SetActive (false);
					ChannelManager.Instance.profilerTool.FinishStoryLevel (ProfilerTools.NewHandStoryLevel.Story20);
					ChannelManager.Instance.profilerTool.StartStoryLevel (ProfilerTools.NewHandStoryLevel.Story21);
					
				}
								break;
						default:
								break;
						}
				}
		}
		#endregion
		public void setPropNumWhenOpen ()
		{
				PropPageControl myControl = GameObject.Find ("PropPanel(Clone)").GetComponent<PropPageControl> ();
				// Strips the five-character prefix written in SetPropBaseMessage and subtracts the
				// opened amount: "拥有数量：7" with openNum 3 becomes "拥有数量：4".
				propNumLabel.text = "拥有数量：" + (int.Parse (propNumLabel.text.Substring (5)) - myControl.openNum).ToString ();
		}

		#region 设置道具使用状态
		/// <summary>
		/// Sets the state of the button.
		/// </summary>
		/// <param name="_type">Type.</param>
		/// <param name="_item">Item.</param>
		private void SetButtonState (int _type, Transform _item)
		{
				// useBtn is assigned in both branches, which allows the guide code to find it.
				useBtn = _item.gameObject;
				redPoint = _item.FindChild ("redPoint").gameObject;
				redPoint.SetActive (false);
				// On activity entry every item type gets a clickable "choose" button, with no red
				// point.
				if (propPage.isActivityEnter) {
						_item.GetComponentInChildren<UILabel> ().text = "选择";
						UIEventListener.Get (_item.gameObject).onClick = ClickButtonEffect;
				} else {
						// Destroy takes effect at the end of the frame, so the branch below still
						// runs on this object for types 1 and 5.
						if (_type == 1 || _type == 5) {
								Destroy (_item.gameObject);
						}
						// Type 2 always shows the red point. Type 3 shows it only when SetIsBuy
						// finds a key with a nonzero count. Every other type shows it always.
						if (_type == 2) {
								redPoint.SetActive (true);
								_item.GetComponentInChildren<UILabel> ().text = "使用";
								UIEventListener.Get (_item.gameObject).onClick = ClickButtonEffect;
						} else {
								_item.GetComponentInChildren<UILabel> ().text = "开启";
								SetIsBuy (localPropInfo.itemProperty [index].OpnNeed);
								if (_type == 3) {
										if (isCanBuy) {
												redPoint.SetActive (true);
										}
								} else {
										redPoint.SetActive (true);
								}
								UIEventListener.Get (_item.gameObject).onClick = ClickButtonEffect;
						}
				}
		}
		#endregion
		#region 设置右侧道具信息
		/// <summary>
		/// 设置右侧道具信息
		/// </summary>
		/// <param name="_parent">Parent.</param>
		/// <param name="_index">Index.</param>
		private void SetPropIconMessage (Transform _parent, int _index)
		{
				// Only consumables (type 2) get a clickable icon; for other types the icon's
				// collider is disabled.
				if (localPropInfo.itemProperty [_index].Type == 2) {
						UIEventListener.Get (_parent.gameObject).onClick = ClickButtonEffect;
				} else {
						_parent.GetComponent<BoxCollider> ().enabled = false;
				}
				//加载道具显示信息
				for (int i = 0; i < _parent.childCount; i++) {
						string item = _parent.GetChild (i).name;
						switch (item) {
						//道具图标
						case "Picture":
								_parent.GetChild (i).GetComponent<UISprite> ().spriteName = (localPropInfo.itemProperty [_index].Icon).ToString ();
								break;
				//配件级别框的图片
						case "PropGrade":
								// Quality 1 to 4 maps to indexes 0 to 3; any other quality throws
								// an index error.
								_parent.GetChild (i).GetComponent<UISprite> ().spriteName = gradeframe [localPropInfo.itemProperty [_index].Quality - 1];
								break;
				//品级的颜色框
						case "Base":
								// Uses the same Quality - 1 mapping into the shared frame colour
								// table.
								_parent.GetChild (i).GetComponent<UISprite> ().color = HeroCommonFunctions.IconFrameColor [localPropInfo.itemProperty [_index].Quality - 1];
								break;
						default:
								break;
						}
				}
		}

		/// <summary>
		/// 设置左下角名字颜色
		/// </summary>
		/// 颜色渐变底部颜色，
		/// <param name="_item">Item.</param>
		/// <param name="_grade">Grade.</param>
		private void SetLabelColorName (UILabel _item, int _grade)
		{
				// Quality 1 gets a grey bottom gradient, 2 yellow-green, 3 sky blue and 4 orange;
				// other grades leave the label unchanged.
				Color colorOrange = new Color (0.68f, 0.68f, 0.68f, 1f);
				Color colorGreen = new Color (0.66f, 1f, 0f, 1f);
				Color colorBlue = new Color (0f, 0.71f, 1f, 1f);
				Color colorPurple = new Color (1f, 0.49f, 0f, 1f);
				switch (_grade) {
				case 1:
						_item.gradientBottom = colorOrange;
						break;
				case 2:
						_item.gradientBottom = colorGreen;
						break;
				case 3:
						_item.gradientBottom = colorBlue;
						break;
				case 4:
						_item.gradientBottom = colorPurple;
						break;
				default:
						break;
				}
		}
		#endregion
}
