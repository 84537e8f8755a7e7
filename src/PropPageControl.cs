/*
 * Displays the player's props as pages of four in a scroll view, then applies server replies for
 * using or opening props to the shared data on GameManager. Awake picks the prop list to show.
 * Start then runs a fixed pipeline: rank each prop from the local item table, build sorted ID and
 * count arrays, and hand them to a freshly loaded scroll view. Replies arrive in
 * onMessageSuccessCallback, which changes the prop, equipment, skill, sign chip and currency data,
 * shows result pages and calls PropProfilerTool. The same callback advances the rune stone guide
 * and the novice lead, which share static step counters with other pages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Common.Audio;
using System;
using GameData;
using lolprotocol;

public class PropPageControl : GameBehaviour
{
		private string frame_path = "PropPanel(Clone)/FramePanel/Frame";//框的路径
		private string return_btn_path = "PropPanel(Clone)/FramePanel/Frame/Return";//返回按钮路径
		private string pageNum_path = "PropPanel(Clone)/FramePanel/Frame/PageLabel";//页数标签路径
		/// <summary>
		/// Rank from the local item table for each shown prop; Start rebuilds it, and SetPropRankID
		/// overwrites its used slots with 9999, so it is only good once per rebuild.
		/// </summary>
		private int [] propRankNum;//每种物品排序值
		/// <summary>
		/// IDs in display order, same length as currentPropList; position i belongs to page i / 4.
		/// </summary>
		public int [] propRankId;//物品ID
		/// <summary>
		/// Counts kept parallel to propRankId, so propNum[i] is the count for propRankId[i].
		/// </summary>
		public int [] propNum;//物品数量
		private GameData.PBItem localPropInfo;//道具信息表
		/// <summary>
		/// Reward string that USE_PROP_REQ parses, in the form "id:num|id:num|".
		/// </summary>
		public string userPropContain = string.Empty;//获得道具的字符串
		public GameObject mainObject;
		public int keyID;
		public int usePropID;
		public int openNum;
		public bool isCut;
		public bool isFrist = true;//第一次初始化
		public bool isCanClick = true;
		/// <summary>
		/// Page the scroll view opens on; SetPageNum also uses it to offset its page arithmetic.
		/// </summary>
		public int startPageNum;//从哪页开始
		public int openPageNum;//最大值
		private GameObject scrollView;//滚动视图
		private GameObject propGroup;//组
		private GameManager myGameManager;
		private string itemName = string.Empty;//物品
		/// <summary>
		/// Page count, ceil(propRankId.Length / 4), shown after the slash in the page label.
		/// </summary>
		private int groupNum = 1;//定义显示组的数值
		public int buyPropId;//购买物品ID
		public UILabel pageLabel;//页数标签
		public bool isActivityEnter = false;
		public GameObject ActivityObject;
		public int ActivityItemid = 0;
		/// <summary>
		/// Either a filtered copy or the same list instance as PropInfo.PropList, as Awake decides.
		/// </summary>
		private List<PBUserPropList> currentPropList = new List<PBUserPropList>();
		/// <summary>
		/// Awake reads isActivityEnter and ActivityItemid, so they only take effect if they are set
		/// before it runs.
		/// </summary>
		void Awake()
		{
				//添加数据采集
				ChannelManager.Instance.profilerTool.ModelObserve (ProfilerTools.ModelName.Prop);

				//添加适配器
				gameObject.AddComponent ("Adapter");

				//初始化物品标签
				pageLabel = GameObject.Find (pageNum_path).GetComponent<UILabel> ();
				InitGameManager (GameManager.Instance);
				if (isActivityEnter) {
						foreach (PBUserPropList item in myGameManager.PropInfo.PropList) {
								if (item.ID == ActivityItemid) {
										currentPropList.Add (item);
								}
						}
				} else {
						// A list is a reference type, so outside an activity this shares the
						// instance: removals from PropInfo.PropList elsewhere in this class also
						// change what is shown.
						currentPropList = myGameManager.PropInfo.PropList;
				}
				propGroup = Resources.Load ("Prefabs/PropPage/Group", typeof(GameObject)) as GameObject;
		}

		// Use this for initialization
		void Start ()
		{
				// Must be set before AchieveEachPropRank, because AchieveIndexWithId reads
				// localPropInfo; each step after it reads the array the step before built.
				localPropInfo = myGameManager.LocalItem;
				//绑定返回按钮
				AddButton (return_btn_path);
				//获得各种物品的排序值
				AchieveEachPropRank ();
				//设置物品ID
				SetPropRankID ();
				//获得物品的数量
				GainThePropNum ();
				//对物品进行分组
				GroupingWithProp ();
				// Runs last because it may set buyPropId and call GroupingWithProp a second time
				// to jump to the guided stone's page.
				ControlFunctionGuideOpenStone ();
		}

		void OnEnable ()
		{
				// Re-enables the colliders of the object named after this panel each time it
				// becomes active.
				SetBoxColliderActive (gameObject.name, true);
		}
	
		/// <summary>
		/// 调用一定时间找到物品
		/// </summary>
		private void  FindTheItem ()
		{
				// Polled every 0.1 s by InvokeRepeating until an object named after the guided
				// prop ID exists; then it hands the guide to that item and cancels its own
				// polling.
				if (GameObject.Find (itemName) != null) {
						GameObject.Find (itemName).GetComponent<PropBaseMessageControl> ().ControlFunctionGuideOpenStone ();
						CancelInvoke ("FindTheItem");
				}
		}

		/// <summary>
		/// 发送功能引导协议
		/// </summary>
		public void SendFunctionGuideReq ()
		{
				loadNetwork ();
				// Asks for the next step only; guideStep itself moves forward in the
				// UPDATE_FUCTION_GUIDE success callback.
				myGameManager.NetworkManager.SendFunctionGuideReq (FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
		}

		/// <summary>
		/// 控制功能引导
		/// </summary>
		private void ControlFunctionGuideOpenStone ()
		{
				if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.RuneLand) {
						switch (FunctionGuideControl.guideStep) {
						case 11:
						case 12:
						case 13:
								// Any of steps 11 to 13 restarts at 11, so reopening the page in
								// the middle of the rune land guide begins again at its first prop
								// step.
								FunctionGuideControl.guideStep = 11;
								//获得最高星星等级开启1次的ID；
								buyPropId = GetMaxRuneStoneByNumber ();
								
								//绑定物品ID
								itemName = buyPropId.ToString ();
								//对物品进行分组
								GroupingWithProp ();
								//调用一定时间找到第一个物品
								InvokeRepeating ("FindTheItem", 0f, 0.1f);
								break;
						}
				}
		}

		private void InitGameManager (GameManager manager)
		{
				myGameManager = manager;
		}
		
		void OnDestroy ()
		{
				XTool.XDebug.Log ("Clear unused asset");
				ClearAll ();
				//强制释放未使用的资源
				Resources.UnloadUnusedAssets ();
		}

		/// <summary>
		/// Returns the ID of the prop with the highest count among IDs 1400016 through 1400027. The
		/// comparison is strict, so on equal counts the first in PropList wins, and a count must be
		/// above 0. With no match it returns 0.
		/// </summary>
		private int  GetMaxRuneStoneByNumber ()
		{
				PBUserPropList temp = new PBUserPropList ();
				temp.ID = 0;
				temp.Number = 0;
				for (int i = 0; i < myGameManager.PropInfo.PropList.Count; i++) {
						for (int j = 1400016; j < 1400028; j++) {
								if (myGameManager.PropInfo.PropList [i].ID == j && myGameManager.PropInfo.PropList [i].Number > temp.Number) {
										temp.ID = myGameManager.PropInfo.PropList [i].ID;
										temp.Number = myGameManager.PropInfo.PropList [i].Number;
								}
						}
				}
				return temp.ID;
		}

		#region 清理并释放内存

		/// <summary>
		/// Drops references once this object is destroyed, so the UnloadUnusedAssets call that
		/// follows can release what only this page held.
		/// </summary>
		private void ClearAll ()
		{
				propRankNum = null;
				propRankId = null;
				propNum = null;
				localPropInfo = null;
				mainObject = null;
				scrollView = null;
				propGroup = null;
				myGameManager = null;
				pageLabel = null;
				ActivityObject = null;
				currentPropList = null;

		}
		#endregion
		
		#region 服务器交互
		/// <summary>
		/// 物品操作数据采集
		/// </summary>
		private void PropProfilerTool ()
		{
				// Reports the key and the used prop as two separate entries. A zero openNum counts
				// as one use, and the price is NowPce from the matching shop entry, or 0 when the
				// item is not in the shop.
				if (keyID > 0) {
						PBShopProperty shopData = GameManager.Instance.LocalShoop.ShopList.Find (a => a.ItemID == keyID);
						if (shopData != null)
								ChannelManager.Instance.profilerTool.Use (keyID, (openNum == 0) ? 1 : openNum, shopData.NowPce);
						else
								ChannelManager.Instance.profilerTool.Use (keyID, (openNum == 0) ? 1 : openNum, 0);
				}
		
				if (usePropID > 0) {
						PBShopProperty shopData = GameManager.Instance.LocalShoop.ShopList.Find (a => a.ItemID == usePropID);
						if (shopData != null)
								ChannelManager.Instance.profilerTool.Use (usePropID, (openNum == 0) ? 1 : openNum, shopData.NowPce);
						else
								ChannelManager.Instance.profilerTool.Use (usePropID, (openNum == 0) ? 1 : openNum, 0);
				
				}
		
		}

		protected override void onMessageSuccessCallback (NET_MSG_NAME name, SCPackage packet)
		{
				switch (name) {
				case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
						// Only the first guide entry whose type matches is counted and advances
						// guideStep. If no entry matches, the step stays where it was, and the
						// step checks below see the old value.
						for (int i = 0; i < myGameManager.GuideInfo.oneguide.Count; i++) {
								if (myGameManager.GuideInfo.oneguide [i].type == FunctionGuideControl.guideType) {
										myGameManager.GuideInfo.oneguide [i].num++;
										FunctionGuideControl.guideStep++;
										break;
								}
						}
						//销毁页面
						if (FunctionGuideControl.guidePage != null) {
								DestroyImmediate (FunctionGuideControl.guidePage);
						}
						//按钮可以点击
						if (FunctionGuideControl.guideBtn != null) {
								FunctionGuideControl.guideBtn.SetActive (true);
						}
						//引导
						if (FunctionGuideControl.guideType == 4 && FunctionGuideControl.guideStep == 12) {
								GameObject.Find (itemName).GetComponent<PropBaseMessageControl> ().ClickStoneUse ();
						}
						//引导
						if (FunctionGuideControl.guideType == 4 && FunctionGuideControl.guideStep == 13) {
								GameObject.Find ("OpenManyPropPanel(Clone)").GetComponent<OpenManyPropPageControl> ().ControlFunctionGuideWhenUse ();
						}
						//引导
						if (FunctionGuideControl.guideType == 4 && FunctionGuideControl.guideStep == 14) {
								GameObject.Find ("OpenManyPropPanel(Clone)").GetComponent<OpenManyPropPageControl> ().ControlFunctionGuideWhenUserStone ();
						}
						//引导
						if (FunctionGuideControl.guideType == 4 && FunctionGuideControl.guideStep == 15) {
								FunctionGuideControl.guideBtn = GameObject.Find (return_btn_path);
								GameObject guideReturn = FunctionGuideControl.CreatFunctionGuidePage (9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3 (-205, -75), Vector3.zero, new Vector3 (405, 235));
								// Clicking the overlay goes to ClickButtonEffect; Return's name
								// takes the step 15 branch there only while the overlay is set.
								UIEventListener.Get (guideReturn).onClick = ClickButtonEffect;
						}
						//引导
						if (FunctionGuideControl.guideType == 4 && FunctionGuideControl.guideStep == 16) {
								OnClickReturnBtnEffect ();	
						}
						break;
				case NET_MSG_NAME.USE_PROP_REQ:
						// Each use takes one off the used prop's count, and the entry is removed
						// when it reaches zero.
						for (int i = 0; i < myGameManager.PropInfo.PropList.Count; i++) {
								if (myGameManager.PropInfo.PropList [i].ID == usePropID) {
										myGameManager.PropInfo.PropList [i].Number--;
										if (myGameManager.PropInfo.PropList [i].Number == 0) {
												myGameManager.PropInfo.PropList.RemoveAt (i);
										}
								}
						}
						
						//播放宝箱效果
			if(GameObject.Find("GiftShowPage(Clone)")!=null)
			{
				Destroy (GameObject.Find("GiftShowPage(Clone)"));
			}
			GameObject obj=LoadPrefab("Prefabs/PropPage/OpenGainItemShowPage",GameObject.Find("UI Root/Camera").transform);
			obj.transform.localScale=new Vector3(1,1,1);
			obj.transform.localPosition=new Vector3(0,0,0);
						obj.GetComponent<OpenManyPropSucceedPageControl>().CreatGiftContainItemShowControl (userPropContain,usePropID);
						if (packet.body.actorList.equipInfo != null) {
								for (int i = 0; i < packet.body.actorList.equipInfo.equipList.Count; i++) {
										PBEquipListStruct equip = new PBEquipListStruct ();
										equip.id = packet.body.actorList.equipInfo.equipList [i].id;
										equip.itemid = packet.body.actorList.equipInfo.equipList [i].itemid;
										equip.equiplv = packet.body.actorList.equipInfo.equipList [i].stronglv;
										// Quality arrives scaled by 100, so an iplanx of 150
										// becomes 1.5.
										equip.equipQuality = ((float)packet.body.actorList.equipInfo.equipList [i].iplanx / 100);
										equip.isequiped = packet.body.actorList.equipInfo.equipList [i].flag;
										//装备的战斗力计算
										if (equip.id != 0) {
												myGameManager.EquipInfoList.EquipInfoList.Add (equip);
										}
										equip.BattleValue = (int)(EquipCommonFunctions.GetBaseEquipValue (equip.equiplv, equip.id) * EquipCommonFunctions.GetBattleFator (equip.id));
								}
						}
						if (packet.body.actorList.skillInfo != null) {
								for (int i = 0; i < packet.body.actorList.skillInfo.skillList.Count; i++) {
										PBUserSkillList skill = new PBUserSkillList ();
										skill.ID = packet.body.actorList.skillInfo.skillList [i].id;
										skill.ItemId = packet.body.actorList.skillInfo.skillList [i].itemid;
										skill.Grade = packet.body.actorList.skillInfo.skillList [i].skilllv;
										skill.Dress = packet.body.actorList.skillInfo.skillList [i].flag;
										myGameManager.SkillInfo.SkillList.Add (skill);
								}
						}
						// The loop stops at Length - 1 because the string ends with '|'. For
						// example "1:100|1400020:2|" splits into three parts, the last empty: gold
						// goes up by 100 and prop 1400020 by 2. int.Parse throws on a segment that
						// is not a number.
						string [] userPropArr = userPropContain.Split (new char [] {'|'});
						for (int i = 0; i < userPropArr.Length - 1; i++) {
								string [] singleProp = userPropArr [i].Split (':');
								int itemid = int.Parse (singleProp [0]);
								int num = int.Parse (singleProp [1]);
								// IDs under 100 that have no case, and IDs on a range boundary
								// such as exactly 1500000, change nothing.
								if (itemid < 100) {
										switch (itemid) {
										case 1:
												myGameManager.UserInfo.gold += num;
												break;
										case 2:
												myGameManager.UserInfo.diamond += num;
												break;
										case 3:
												myGameManager.UserInfo.starChip += num;
												break;
										case 4:
												myGameManager.UserInfo.SmeltNum += num;
												break;
										case 8:
												myGameManager.UserInfo.honor += num;
												break;
										case 9:
												myGameManager.ChipPageInfo.robPoint += num;
												break;
										}
								} else if (itemid > 1400000 && itemid < 1500000) {
										CommonFunctionControl.AddPropInPropList (itemid, num);
								} else if (itemid > 1500000 && itemid < 1600000) {
										CommonFunctionControl.AddEquipChipInEquipChipList (itemid, num);
								} else if (itemid > 1600000 && itemid < 1700000) {
										CommonFunctionControl.AddSkillChipInSkillChipList (itemid, num);
								} else if (itemid > 1700000 && itemid < 1800000) {
										CommonFunctionControl.AddHeroSoulInHeroSoulList (itemid, num);
								} else if (itemid > 1900000 && itemid < 2000000) {
										CommonFunctionControl.AddSignChipInSignChipList (itemid, num);
								}
						}
						//物品操作数据采集
						PropProfilerTool ();
						break;
				case NET_MSG_NAME.OPEN_PROP_REQ:
						// The bulk-open panel is removed on success; on failure
						// onMessageFailCallback only re-enables its colliders.
						if (GameObject.Find ("OpenManyPropPanel(Clone)") != null) {
								Destroy (GameObject.Find ("OpenManyPropPanel(Clone)"));
						}
						// Takes openNum off the opened prop's count, and if a key was needed, off
						// the key as well; then keyed boxes and keyless stones show different
						// result pages.
						setPropNumById (usePropID);
						isCanClick = true;
						//播放宝箱效果			
						if (keyID != 0) {
								setPropNumById (keyID);
								AddBoxMessageWhenOpenManyProp (packet);
						} else {
								ControlRechiveSignChipMessageWhenOpenManyStone (packet);
						}
						//物品操作数据采集
						PropProfilerTool ();
						break;
				}
		}
		
		protected override void onMessageFailCallback (NET_MSG_NAME name)
		{
				switch (name) {
				// A failed use or guide request re-enables clicks; a failed open restores the
				// bulk-open panel's colliders.
				case NET_MSG_NAME.USE_PROP_REQ:
						isCanClick = true;
						break;
				case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
						isCanClick = true;
						break;
				case NET_MSG_NAME.OPEN_PROP_REQ:
						SetBoxColliderActive ("OpenManyPropPanel(Clone)", true);
						break;
				}
		}

		/// <summary>
		/// 接受到鸿雁符会条状到鸿雁谱的符石面板
		/// </summary>
		/// <param name="packet">Packet.</param>
		private void ControlRechiveSignChipMessageWhenOpenManyStone (SCPackage packet)
		{
				GameObject obj = Resources.Load ("Prefabs/PropPage/OpenGainItemShowPage") as GameObject; 
				GameObject obj_item = (GameObject)Instantiate (obj);
				obj_item.transform.parent = GameObject.Find ("UI Root/Camera/Anchor/UIPanel").transform;
				obj_item.transform.localScale = new Vector3 (1, 1, 1);
				obj_item.transform.localPosition = new Vector3 (0, 0, 0);
				// The result page is placed at the origin at once, with no chest animation, unlike
				// the keyed path.
				obj_item.GetComponent<OpenManyPropSucceedPageControl> ().ControlOpenManyStoneSucceedMessage (packet.body.actorList);
				if (packet.body != null && packet.body.actorList.itemInfo != null) {
						for (int i = 0; i < packet.body.actorList.itemInfo.itemList.Count; i++) {
								// Returns true after adding num to the first sign chip with the
								// same ID; otherwise a new entry is made.
								bool flag = isContainTheSignChip (packet.body.actorList.itemInfo.itemList [i].id, packet.body.actorList.itemInfo.itemList [i].num);
								if (!flag) {
										PBUserSignChipList signChip = new PBUserSignChipList ();
										signChip.ID = packet.body.actorList.itemInfo.itemList [i].id;
										signChip.Number = packet.body.actorList.itemInfo.itemList [i].num;
										// New sign chips start with flag 5 and selectedOneNem 0;
										// entries with ID 0 are not added.
										signChip.flag = 5;
										signChip.selectedOneNem = 0;
										if (signChip.ID != 0) {
												myGameManager.PropInfo.SignChipList.Add (signChip);
										}
								}
						}
				}
		}

		/// <summary>
		/// 接受到鸿雁符会条状到鸿雁谱的符石面板
		/// </summary>
		/// <param name="packet">Packet.</param>
		private void ControlRechiveSignChipMessageWhenOpenOneStone (SCPackage packet)
		{
				GameObject obj = Resources.Load ("Prefabs/PropPage/PropWindowPanel4") as GameObject; 
				GameObject obj_item = (GameObject)Instantiate (obj);
				obj_item.transform.parent = GameObject.Find ("UI Root/Camera/Anchor/UIPanel").transform;
				obj_item.transform.localScale = new Vector3 (1, 1, 1);
				obj_item.transform.localPosition = new Vector3 (0, 0, 0);
				// Only the first entry of itemList is shown and merged.
				obj_item.GetComponent<OpenFourPropPageControl> ().SetSignChipContent (packet.body.actorList.itemInfo.itemList [0].id);
				if (packet.body != null && packet.body.actorList.itemInfo != null) {
						bool flag = isContainTheSignChip (packet.body.actorList.itemInfo.itemList [0].id, packet.body.actorList.itemInfo.itemList [0].num);
						if (!flag) {
								PBUserSignChipList signChip = new PBUserSignChipList ();
								signChip.ID = packet.body.actorList.itemInfo.itemList [0].id;
								signChip.Number = packet.body.actorList.itemInfo.itemList [0].num;
								signChip.flag = 5;
								signChip.selectedOneNem = 0;
								if (signChip.ID != 0) {
										myGameManager.PropInfo.SignChipList.Add (signChip);
								}
						}
				}
		}

		/// <summary>
		/// 查找是否包含该属性
		/// </summary>
		/// <returns><c>true</c>, if signchip was contained, <c>false</c> otherwise.</returns>
		/// <param name="id">Identifier.</param>
		/// <param name="num">Number.</param>
		private bool isContainTheSignChip (int id, int num)
		{
				// Has a side effect: on a match it adds num to that entry's Number before
				// returning true, so callers must not add the amount again.
				for (int i = 0; i < myGameManager.PropInfo.SignChipList.Count; i++) {
						if (myGameManager.PropInfo.SignChipList [i].ID == id) {
								myGameManager.PropInfo.SignChipList [i].Number += num;
								return true;
						}
				}
				return false;
		}
		
		
		
		//为了解决粒子特效层的显示问题特写此方法
		
		void SetEffectLayer (Transform _effect)
		{
				// Recurses through the whole subtree and sets every descendant to layer 14, but
				// not the root transform passed in.
				for (int i = 0; i < _effect.childCount; i++) {
						_effect.GetChild (i).gameObject.layer = 14;
						SetEffectLayer (_effect.GetChild (i));
				}
		}
		// 显示 开启界面
		IEnumerator AddOpenEffect (SCPackage packet)
		{
				// Shows the chest animation for one second, then brings the result page, which the
				// caller placed at x 2000, to the origin and turns on its colliders.
				GameObject leadingObj = LoadPrefab ("Prefabs/PropPage/OpenBoxPanel", GameObject.Find ("UI Root/Camera/Anchor/UIPanel").transform);
				CommonFunctionControl.LoadNGUIEffect ("Common/t_chest_01/t_chest_01", leadingObj.transform, 10000);
				yield return new WaitForSeconds (1.0f);
				Destroy (leadingObj);
				// PropWindowPanel2 is checked first, and only the bulk result page gets
				// ControlAllItem.
				if (GameObject.Find ("PropWindowPanel2(Clone)") != null) {
						GameObject.Find ("PropWindowPanel2(Clone)").transform.localPosition = Vector3.zero;
						SetBoxColliderActive ("PropWindowPanel2(Clone)", true);
				} else if (GameObject.Find ("OpenGainItemShowPage(Clone)") != null) {
						GameObject.Find ("OpenGainItemShowPage(Clone)").transform.localPosition = Vector3.zero;
						SetBoxColliderActive ("OpenGainItemShowPage(Clone)", true);
						GameObject.Find ("OpenGainItemShowPage(Clone)").GetComponent<OpenManyPropSucceedPageControl> ().ControlAllItem ();
				}
				
		}
		
		/// <summary>
		/// 放入盒子
		/// </summary>
		private void AddBoxMessageWhenOpenManyProp (SCPackage packet)
		{
				GameObject obj = Resources.Load ("Prefabs/PropPage/OpenGainItemShowPage") as GameObject; 
				GameObject obj_item = (GameObject)Instantiate (obj);
				obj_item.transform.parent = GameObject.Find ("UI Root/Camera").transform;
				obj_item.transform.localScale = new Vector3 (1, 1, 1);
				// Placed at x 2000 so it stays aside until AddOpenEffect moves it to the origin
				// after the animation.
				obj_item.transform.localPosition = new Vector3 (2000, 0, 0);
				obj_item.GetComponent<OpenManyPropSucceedPageControl> ().ControlOpenManyPropSucceedMessage (packet.body.actorList, true, 0);
				if (packet.body.actorList.equipInfo != null) {
						for (int i = 0; i < packet.body.actorList.equipInfo.equipList.Count; i++) {
								PBEquipListStruct equip = new PBEquipListStruct ();
								equip.id = packet.body.actorList.equipInfo.equipList [i].id;
								equip.itemid = packet.body.actorList.equipInfo.equipList [i].itemid;
								equip.equiplv = packet.body.actorList.equipInfo.equipList [i].stronglv;
								equip.equipQuality = ((float)packet.body.actorList.equipInfo.equipList [i].iplanx / 100);
								equip.isequiped = packet.body.actorList.equipInfo.equipList [i].flag;
								if (equip.id != 0) {
										myGameManager.EquipInfoList.EquipInfoList.Add (equip);
								}
								equip.BattleValue = (int)(EquipCommonFunctions.GetBaseEquipValue (equip.equiplv, equip.id) * EquipCommonFunctions.GetBattleFator (equip.id));
						}
				}
				if (packet.body.actorList.skillInfo != null) {
						for (int i = 0; i < packet.body.actorList.skillInfo.skillList.Count; i++) {
								PBUserSkillList skill = new PBUserSkillList ();
								skill.ID = packet.body.actorList.skillInfo.skillList [i].id;
								skill.ItemId = packet.body.actorList.skillInfo.skillList [i].itemid;
								skill.Grade = packet.body.actorList.skillInfo.skillList [i].skilllv;
								skill.Dress = packet.body.actorList.skillInfo.skillList [i].flag;
								myGameManager.SkillInfo.SkillList.Add (skill);
						}
				}
				if (packet.body.actorList.itemInfo != null) {
						for (int i = 0; i < packet.body.actorList.itemInfo.itemList.Count; i++) {
								// IDs 1, 2, 3, 4, 8 and 9 go to the same balances as in the reward
								// string path. Every other ID is merged into PropList without a
								// range check, either by adding to an existing entry or by
								// appending a new one.
								if (packet.body.actorList.itemInfo.itemList [i].id == 1) {
										myGameManager.UserInfo.gold += packet.body.actorList.itemInfo.itemList [i].num;
								} else if (packet.body.actorList.itemInfo.itemList [i].id == 2) {
										myGameManager.UserInfo.diamond += packet.body.actorList.itemInfo.itemList [i].num;
								} else if (packet.body.actorList.itemInfo.itemList [i].id == 3) {
										myGameManager.UserInfo.starChip += packet.body.actorList.itemInfo.itemList [i].num;
								} else if (packet.body.actorList.itemInfo.itemList [i].id == 4) {
										myGameManager.UserInfo.SmeltNum += packet.body.actorList.itemInfo.itemList [i].num;
								} else if (packet.body.actorList.itemInfo.itemList [i].id == 8) {
										myGameManager.UserInfo.honor += packet.body.actorList.itemInfo.itemList [i].num;
								} else if (packet.body.actorList.itemInfo.itemList [i].id == 9) {
										myGameManager.ChipPageInfo.robPoint += packet.body.actorList.itemInfo.itemList [i].num;
								} else {
										bool flag = isContainTheProp (packet.body.actorList.itemInfo.itemList [i].id, packet.body.actorList.itemInfo.itemList [i].num);
										if (!flag) {
												PBUserPropList prop = new PBUserPropList ();
												prop.ID = packet.body.actorList.itemInfo.itemList [i].id;
												prop.Number = packet.body.actorList.itemInfo.itemList [i].num;
												myGameManager.PropInfo.PropList.Add (prop);
										}
								}
						}
				}
				StartCoroutine (AddOpenEffect (packet));
		}

		/// <summary>
		/// Like isContainTheSignChip, it adds num to the first matching entry before returning
		/// true.
		/// </summary>
		private bool isContainTheProp (int propid, int num)
		{
				for (int i = 0; i < myGameManager.PropInfo.PropList.Count; i++) {
						if (myGameManager.PropInfo.PropList [i].ID == propid) {
								myGameManager.PropInfo.PropList [i].Number += num;
								return true;
						}
				}
				return false;
		}
		
		/// <summary>
		/// 放入盒子
		/// </summary>
		private void AddBoxMessageWhenOpenOneProp (SCPackage packet)
		{
				GameObject obj = Resources.Load ("Prefabs/PropPage/PropWindowPanel2") as GameObject; 
				GameObject obj_item = (GameObject)Instantiate (obj);
				obj_item.transform.parent = GameObject.Find ("UI Root/Camera/Anchor/UIPanel").transform;
				obj_item.transform.localScale = new Vector3 (1, 1, 1);
				obj_item.transform.localPosition = new Vector3 (2000, 0, 0);
				// Exactly one of itemInfo, equipInfo or skillInfo must be set to pick a branch; if
				// two are set, nothing is added but the animation still plays. Only element [0] is
				// read.
				if (packet.body.actorList.itemInfo == null && packet.body.actorList.equipInfo != null && packet.body.actorList.skillInfo == null) { //装备
						PBEquipListStruct equip = new PBEquipListStruct ();
						equip.id = packet.body.actorList.equipInfo.equipList [0].id;
						equip.itemid = packet.body.actorList.equipInfo.equipList [0].itemid;
						equip.equiplv = packet.body.actorList.equipInfo.equipList [0].stronglv;
						equip.equipQuality = ((float)packet.body.actorList.equipInfo.equipList [0].iplanx / 100);
						equip.isequiped = packet.body.actorList.equipInfo.equipList [0].flag;
						if (equip.id != 0) {
								myGameManager.EquipInfoList.EquipInfoList.Add (equip);
						}
						equip.BattleValue = (int)(EquipCommonFunctions.GetBaseEquipValue (equip.equiplv, equip.id) * EquipCommonFunctions.GetBattleFator (equip.id));
						obj_item.GetComponent<OpenThirdPropPage> ().SetPropContent (packet.body.actorList.equipInfo.equipList [0].itemid, "EquipType");
				}
				if (packet.body.actorList.itemInfo == null && packet.body.actorList.equipInfo == null && packet.body.actorList.skillInfo != null) { //技能
						PBUserSkillList skill = new PBUserSkillList ();
						skill.ID = packet.body.actorList.skillInfo.skillList [0].id;
						skill.ItemId = packet.body.actorList.skillInfo.skillList [0].itemid;
						skill.Grade = packet.body.actorList.skillInfo.skillList [0].skilllv;
						skill.Dress = packet.body.actorList.skillInfo.skillList [0].flag;
						myGameManager.SkillInfo.SkillList.Add (skill);
						obj_item.GetComponent<OpenThirdPropPage> ().SetPropContent (packet.body.actorList.skillInfo.skillList [0].itemid, "SkillType");
				}
				// Only IDs 1 and 2 are handled here; any other single item changes no data.
				if (packet.body.actorList.itemInfo != null && packet.body.actorList.equipInfo == null && packet.body.actorList.skillInfo == null) {//道具
						if (packet.body.actorList.itemInfo.itemList [0].id == 1) {
								myGameManager.UserInfo.gold += packet.body.actorList.itemInfo.itemList [0].num;
								obj_item.GetComponent<OpenThirdPropPage> ().SetPropContent (packet.body.actorList.itemInfo.itemList [0].num, "Coin");
						} else if (packet.body.actorList.itemInfo.itemList [0].id == 2) {
								myGameManager.UserInfo.diamond += packet.body.actorList.itemInfo.itemList [0].num;
								obj_item.GetComponent<OpenThirdPropPage> ().SetPropContent (packet.body.actorList.itemInfo.itemList [0].num, "Stone");
						}
				}
				StartCoroutine (AddOpenEffect (packet));
				
		}
		
		#region 设置物品数量
		/// <summary>
		/// Takes openNum off the first entry with this ID. At zero or below the entry is removed
		/// and isCut is set. For example a count of 5 with openNum 5 leaves 0, and the entry is
		/// dropped; an openNum of 0 changes nothing.
		/// </summary>
		private void setPropNumById (int id)
		{
				for (int i = 0; i < myGameManager.PropInfo.PropList.Count; i++) {
						if (myGameManager.PropInfo.PropList [i].ID == id) {
								int num = myGameManager.PropInfo.PropList [i].Number;
								num -= openNum;
								myGameManager.PropInfo.PropList [i].Number = num;
								if (num <= 0) {
										isCut = true;
										myGameManager.PropInfo.PropList.RemoveAt (i);
								}
								break;
						}
				}
		}
		#endregion
		#endregion
		#region 网络服务
		//加载新手引导网络服务
		public void loadNetwork ()
		{
				LoadNetWork ();
		}
		#endregion
		#region 显示或创建某些对象
		// Update is called once per frame
		void Update ()
		{
				// Recomputes the page label every frame from the scroll view's position.
				SetPageNum ();
		}

		/// <summary>
		/// 按钮特效
		/// </summary>
		/// <param name="Button">Button.</param>
		void  ClickButtonEffect (GameObject Button)
		{
				string objName = Button.name;
				myGameManager.AudioManager.PlaySoundEffect (AudioName.dianji1); 
				switch (objName) {
				case "Return"://点击左上角返回按钮 
						// At type 4 step 15 with the guide overlay up, Return advances the guide
						// by sending a request; the page is left later, when the reply reaches
						// step 16.
						if (FunctionGuideControl.guideType == 4 && FunctionGuideControl.guideStep == 15 && FunctionGuideControl.guidePage != null) {
								SendFunctionGuideReq ();
						} else {
								OnClickReturnBtnEffect ();
						}
						break;
				}
		}

		/// <summary>
		/// 实现点击返回按钮
		/// </summary>
		private void OnClickReturnBtnEffect ()
		{
				// Destroys the whole panel object by name, then reactivates the page that opened
				// it.
				Destroy (GameObject.Find ("PropPanel(Clone)"));
				if (isActivityEnter) {
						ActivityObject.SetActive (true);
				} else {
						HeroPageControl heroPageControl = null;
						if (mainObject != null) {
								mainObject.SetActive (true);
								mainObject.transform.localPosition = Vector3.zero;
								heroPageControl = mainObject.GetComponent<HeroPageControl> ();
						} else {
								// With no mainObject, the hero page is loaded fresh; its control
								// is added or re-enabled so that it runs.
								GameObject heroObj = LoadPrefab ("Prefabs/HeroPage/HeroPanel", GameObject.Find ("UI Root/Camera").transform);
								if (heroObj.GetComponent<HeroPageControl> () == null) {
										heroObj.AddComponent ("HeroPageControl");
								} else if (!heroObj.GetComponent<HeroPageControl> ().enabled) {
										heroObj.GetComponent<HeroPageControl> ().enabled = true;
								}
								heroPageControl = heroObj.GetComponent<HeroPageControl> ();
						}
						// While the novice lead is active, leaving here saves step 51 under a key
						// built with the user ID, sends it to the server and ends the lead.
						if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0) {
								myGameManager.NewlbeLeadStruct.currentID = 51;
								PlayerPrefs.SetInt ("NewLead" + GetExcelLocalStruct.uidString, myGameManager.NewlbeLeadStruct.currentID);
								myGameManager.NetworkManager.SendNewGuidInfo (myGameManager.NewlbeLeadStruct.currentID);
								/*完成新手指引*/
								PlayerOpenFucHelp.HandleNewLeadEnd ();
						}
				}
		}
		/// <summary>
		/// 按钮绑定
		/// </summary>
		/// <param name="path">Path.</param>
		private void AddButton (string path)
		{
				if (GameObject.Find (path) != null) {
						GameObject nameObj = GameObject.Find (path);
						// Assigning onClick replaces any earlier handler on that button; missing
						// buttons are skipped quietly.
						UIEventListener.Get (nameObj).onClick = ClickButtonEffect;
				}
		}
		
		/// <summary>
		/// 更新页数显示
		/// </summary>
		private void SetPageNum ()
		{
				if (scrollView != null) {
						// d = 784 * startPageNum - x is the scroll distance, and sgn is d / 784
						// cut toward zero. For example with startPageNum 0 and x -1000, d is 1000,
						// sgn is 1, and the label reads 2/groupNum.
						int sgn = (int)(-(scrollView.transform.localPosition.x - 784 * startPageNum) / 784f);
						int sgn2 = (int)(-(scrollView.transform.localPosition.x - 784 * startPageNum - 392) / 784f);
						if (Mathf.Abs (-(scrollView.transform.localPosition.x - 784 * startPageNum) % 392f - sgn) > .5f) {
								if (sgn2 > sgn)
										pageLabel.text = (sgn2 + 1).ToString () + "/" + groupNum.ToString ();
								else
										pageLabel.text = (sgn + 1).ToString () + "/" + groupNum.ToString ();
						} else {
								pageLabel.text = (sgn + 1).ToString () + "/" + groupNum.ToString ();
						}
				}
		}
		#endregion
		#region 初始化
		public void getCurrentPropList ()
		{
				// Resets the list to all props, dropping any activity filter; AchieveEachPropRank
				// and the steps after it must run again for the display to change.
				currentPropList = GameManager.Instance.PropInfo.PropList;
		}
		/// <summary>
		/// 获得各种物品的排序值
		/// </summary>
		public void AchieveEachPropRank ()
		{
				// Ranks are packed by the counter temp, so props with ID 0 or with no local table
				// entry are skipped, and the slots left at the end keep 0.
				propRankNum = new int[currentPropList.Count];

				int temp = 0;
				for (int i = 0; i < currentPropList.Count; i++) {
						if (currentPropList [i].ID != 0) {
								int index = AchieveIndexWithId (currentPropList [i].ID);
								if (index < 0) {
										continue;
								}
								propRankNum [temp] = localPropInfo.itemProperty [index].Number;
								temp++;
						}
				}
		}
		/// <summary>
		/// 设置物品的ID
		/// </summary>
		public void SetPropRankID ()
		{
				// Selection sort by rank. On each pass the smallest remaining rank is found and
				// marked 9999 so it is not picked twice. For example ranks [5, 2, 8] give the
				// order list[1], list[0], list[2]. Indexes are mapped back into currentPropList,
				// so ranks and list line up only when nothing was skipped.
				propRankId = new int[currentPropList.Count];
				for (int i = 0; i < propRankId.Length; i++) {
						int index = i;
						for (int j = 0; j < propRankNum.Length; j++) {
								if (propRankNum [j] < propRankNum [index]) {
										index = j;
								}
						}
						propRankNum [index] = 9999;
						propRankId [i] = currentPropList [index].ID;
				}
		}
		/// <summary>
		/// 根据物品ID获得物品的下标
		/// </summary>
		/// <returns>The index with identifier.</returns>
		/// <param name="id">Identifier.</param>
		private int AchieveIndexWithId (int id)
		{
				// Linear search of the local item table; -1 means the ID is not there.
				for (int i = 0; i < localPropInfo.itemProperty.Count; i++) {
						if (localPropInfo.itemProperty [i].ID == id)
								return i;
				}
				return -1;
		}
		/// <summary>
		/// 获得物品的数量
		/// </summary>
		public void GainThePropNum ()
		{
				// Each sorted ID takes the count of the first list entry with that ID; IDs not
				// found keep 0.
				propNum = new int[propRankId.Length];
				for (int i = 0; i < propRankId.Length; i++) {
						for (int j = 0; j < currentPropList.Count; j++) {
								if (currentPropList [j].ID == propRankId [i]) {
										propNum [i] = currentPropList [j].Number;
										break;
								}
						}
				}
		}
		/// <summary>
		/// 分组物品
		/// </summary>
		public void GroupingWithProp ()
		{
				// A pending buyPropId opens the view on the page that holds it, floor(i / 4); for
				// example index 9 gives page 2. It is cleared afterwards so it only applies once.
				if (buyPropId != 0) {
						//判断购买物品所在的页码
						for (int i = 0; i < propRankId.Length; i++) {
								if (propRankId [i] == buyPropId) {
										int temp = Mathf.FloorToInt (i / 4f);
										startPageNum = temp;
										break;
								}
						}
						buyPropId = 0;
				}
				// With no props, four zero IDs fill one empty page, so groupNum is 1 and the view
				// starts at page 0.
				if (myGameManager.PropInfo.PropList.Count == 0) {
						propRankId = new int[4];
						startPageNum = 0;
				}
				groupNum = Mathf.CeilToInt (propRankId.Length / 4f);
				if (scrollView != null) {
						// Rebuilding replaces the old scroll view. Resetting x and clipOffset.x to
						// 0 makes SetPageNum's arithmetic start from the origin again.
						Destroy (scrollView);
				}
				scrollView = LoadPrefab ("Prefabs/PropPage/Scroll View", GameObject.Find (frame_path).transform);
				Vector2 temper = scrollView.GetComponent<UIPanel> ().clipOffset;
				temper.x = 0;
				scrollView.transform.localPosition = new Vector3 (0, scrollView.transform.localPosition.y, 0);
				scrollView.GetComponent<UIPanel> ().clipOffset = temper;
				
				ScrollViewSortPage item = scrollView.GetComponent<ScrollViewSortPage> ();
				item.itemsList.Clear ();
				item.currentIdList = new int[propRankId.Length];
				item.currentNumList = new int[propRankId.Length];
				// These replace the arrays made just above, so the view holds the same array
				// instances as propRankId and propNum.
				item.currentIdList = propRankId;
				item.currentNumList = propNum;//赋值,排序赋值
				item.scrollView = scrollView.GetComponent<UIScrollView> ();
				item.itemParent = scrollView;
				item.itemPrefab = propGroup;
				item.startPageNum = startPageNum;
				item.pageCout = groupNum;
				item.StartSet ();
				if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0) {
						// With the novice lead active and no prop 1400078 in the list, a lead
						// overlay points at the return button and takes its clicks, and the button
						// object itself is hidden.
						PBUserPropList temp = myGameManager.PropInfo.PropList.Find (a => a.ID == 1400078);
						if (temp == null) {
								GetExcelLocalStruct.newleaedObject = GameObject.Find (return_btn_path);
								HeroCommonFunctions.CreatNewLeadPanel (GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer ("Player"), GetExcelLocalStruct.GetNoviceItem (51));
								PlayerOpenFucHelp.newLeadTxt.transform.localPosition = new Vector3 (250, 130, 0);
								UIEventListener.Get (PlayerOpenFucHelp.newCopyBtn).onClick = ClickButtonEffect;
								GetExcelLocalStruct.newleaedObject.SetActive (false);
						}
				}
		}
		#endregion
}
