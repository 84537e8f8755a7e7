/*
 * Shows the items gained from opening one or more boxes, revealing them one at a time with a
 * drop-in tween. One of three public entry points fills myOpenGain from server data or a contents
 * string and sets scrollView. Then ControlAllItem, CreatAllItem or ControlCreatItem reveals page 1
 * one item per coroutine step, and CreatEachGroupItem places everything past the tenth item on
 * later pages at once. The list, the shared cursor index, pageNum/pageTotal and the guide flags
 * are shared by the builders, the reveal coroutine and ClickButtonEffect. ClickButtonEffect
 * handles Ok, paging, skipping the delay and buying again. The entry point must run before the
 * reveal, because ControlCreatItem reads myOpenGain and scrollView.
 */
using UnityEngine;
using System.Collections;
using GameData;
using XTool;
using lolprotocol;
using Common.Audio;

/// <summary>
/// One instance lives on the spawned OpenGainItemShowPage. Every lookup uses GameObject.Find with
/// absolute "(Clone)" paths, so the page and the panels it talks to must be active in the scene
/// when these methods run.
/// </summary>
public class OpenManyPropSucceedPageControl : GameBehaviour {
	
	/// <summary>
	/// One-based number of the page currently shown. Page n is the object at parent_path + n;
	/// Up/Down move the old page to y 2000 and the new one to the origin.
	/// </summary>
	int pageNum = 1;

	#region assets resource setting
	/// <summary>
	/// Assigned outside this code. The reveal code picks one of these atlases for each icon from
	/// the item's type string; skillChip shares skillAtlas and equipChip shares equipAtlas.
	/// </summary>
	public UIAtlas signChipAtlas;
	public UIAtlas propAtlas;
	public UIAtlas equipAtlas;
	public UIAtlas skillAtlas;
	public UIAtlas heroSoulAtlas;
	#endregion

	/// <summary>
	/// Page containers are found by appending the page number to parent_path, e.g. ".../Parent1",
	/// ".../Parent2".
	/// </summary>
	string parent_path = "OpenGainItemShowPage(Clone)/FramePanel/Frame/Parent";
	string ok_btn_path = "OpenGainItemShowPage(Clone)/FramePanel/Frame/Ok";
	string again_btn_path = "OpenGainItemShowPage(Clone)/FramePanel/Frame/Again";
	string frame_path = "OpenGainItemShowPage(Clone)/FramePanel/Frame";
	string up_btn_path = "OpenGainItemShowPage(Clone)/FramePanel/Frame/Up";
	string down_btn_path = "OpenGainItemShowPage(Clone)/FramePanel/Frame/Down";
	string gem_path = "OpenGainItemShowPage(Clone)/FramePanel/Frame/GemNum";
	private GameManager myGameManager;
	/// <summary>
	/// Rewards to display, in display order. Rebuilt by each entry point and read by index in the
	/// reveal and page builders.
	/// </summary>
	private PBOpenGainItem myOpenGain;
	/// <summary>
	/// Name of the opening effect under Common/t_choujiang_01; when empty, ControlAllItem uses
	/// t_choujiang_01 itself.
	/// </summary>
	public string typeString = string.Empty;
	private GameObject scrollView;
	/// <summary>
	/// Shared cursor into myOpenGain.oneitem. Each ControlCreatItem call shows entry [index] and
	/// then advances it, and CreatEachGroupItem reuses it, so every entry point resets it to 0
	/// before the reveal starts.
	/// </summary>
	private int index;
	/// <summary>
	/// Number of ten-item pages. Set only when the list has more than ten entries; otherwise it
	/// stays 0, and the Up/Down buttons are destroyed anyway.
	/// </summary>
	private int pageTotal;
	/// <summary>
	/// While true, each revealed item waits 0.25 s before the next; clicking Waiting sets it false
	/// so the remaining items follow without that delay.
	/// </summary>
	private bool isWait = true;
	/// <summary>
	/// Position in LocalTreasure.RewardList of the box just opened. Found only by the non-prop path
	/// of ControlOpenManyPropSucceedMessage and used by Again for its price and score; otherwise it
	/// stays 0.
	/// </summary>
	private int openIndex;
	/// <summary>
	/// ControlCreatItem runs once per revealed item, so this flag and isWishGuideShown keep its
	/// guide panels from being created more than once.
	/// </summary>
	private bool isLeadPanelShown;
	private bool isWishGuideShown;

	/// <summary>
	/// Wires the Waiting object to ClickButtonEffect. A plain Find returns the first active
	/// FramePanel/Frame/Waiting in the scene.
	/// </summary>
	void Awake()
	{
		UIEventListener.Get(GameObject.Find("FramePanel/Frame/Waiting")).onClick = ClickButtonEffect;
	}

	void InitGameManager(GameManager manager)
	{
		myGameManager = manager;
	}

	/// <summary>
	/// References are dropped before Resources.UnloadUnusedAssets so that the atlases held by this
	/// component no longer count as in use when the unload runs.
	/// </summary>
	private void OnDestroy()
	{
		XDebug.Log ("Clear unused asset");
			ClearAll ();
		Resources.UnloadUnusedAssets ();
	}
	private void ClearAll()
	{
			signChipAtlas = null;
			propAtlas = null;
			equipAtlas = null;
			skillAtlas = null;
			heroSoulAtlas = null;
			myGameManager = null;
		myOpenGain = null;
			scrollView = null;
	}

	/// <summary>
	/// Dispatches on the clicked object's name, so every wired button or guide overlay must be
	/// named Ok, Up, Down, Waiting or Again; any other name does nothing.
	/// </summary>
	void ClickButtonEffect (GameObject Button)
	{
		switch (Button.name) {
			case "Ok":
			myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
				// isNewlbeLead of 0 is the ordinary path. Any other value runs the novice-lead
				// branch below, which switches on currentID 23 or 43.
				if (myGameManager.NewlbeLeadStruct.isNewlbeLead == 0) {
					if((FunctionGuideControl.guideType == 4)&&(FunctionGuideControl.guideStep == 14) && FunctionGuideControl.guidePage != null)
                    {
						GameObject.Find("PropPanel(Clone)").GetComponent<PropPageControl>().isCanClick = true;
						GameObject.Find ("PropPanel(Clone)").GetComponent<PropPageControl>().SendFunctionGuideReq();
					}
                    else if ((FunctionGuideControl.guideType == 5) && (FunctionGuideControl.guideStep == 4) && FunctionGuideControl.guidePage != null)
                    {
                        WishPageControl wp = GameObject.Find("WishPanel(Clone)").GetComponent<WishPageControl>();
                        myGameManager.NetworkHandle._gameBehaviour = wp;                                          //因为没有发OpenMany协议，显示界面时的代码没有执行，这里需要绑定下动作
                        wp.FuncGuideBtnName = "ok";                                                               //领取奖励后继续引导
                        GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
                        
                    }                
					// The page under this one had its colliders turned off while the reward screen
					// was open (CreatGiftContainItemShowControl disables PropPanel's), so Ok turns
					// them back on before this page is destroyed.
					SetBoxColliderActive ("PropPanel(Clone)", true);
					SetBoxColliderActive ("TreasurePanel(Clone)", true);
                    SetBoxColliderActive("WishPanel(Clone)", true);
					
					GameObject propPage = GameObject.Find("PropPanel(Clone)");
                    const string tmpStr = "TreasurePanel(Clone)";
					if(GameObject.Find(tmpStr) != null)
						GameObject.Find(tmpStr).GetComponent<TreasurePageControl>().isCanClick = true;
					if(propPage != null)
                    {
                        PropPageControl prop = propPage.GetComponent<PropPageControl>();
						prop.isCanClick = true;
						prop.getCurrentPropList();
						prop.AchieveEachPropRank();
						prop.SetPropRankID();
						prop.GainThePropNum();
						// Clamps the prop page's start page to the last page of four once the list
						// is rebuilt. Example: 9 ranked props with startPageNum 3 gives 9 <= 12,
						// so startPageNum becomes ceil(9/4) - 1 = 2. With 20 props it keeps
						// openPageNum.
						if(prop.propRankId.Length <= 4*prop.startPageNum)
                        {
							prop.startPageNum = Mathf.CeilToInt((prop.propRankId.Length)/4f) - 1;
                        }
                        else
                        {
							prop.startPageNum = prop.openPageNum;
                        }
						prop.GroupingWithProp();
						prop.openPageNum = 0;
						prop.isCut = false;
						prop.openNum = 0;
                    }
				} else {
					// Moves the lead button and text back under their holder, removes the copied
					// button and shows the lead object again before moving on to the next lead
					// step.
					PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
					PlayerOpenFucHelp.newLeadTxt.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
					Destroy(PlayerOpenFucHelp.newCopyBtn);
					GetExcelLocalStruct.newleaedObject.SetActive(true);
					PlayerOpenFucHelp.newLeadFather.transform.parent.FindChild("BackBround").GetComponent<UISprite>().enabled = true;
					// Step 23 is the step CreatGiftContainItemShowControl sets. It saves the step
					// under a per-user key, advances currentID, points the lead at the main-city
					// button of the hero page (reusing mainObject or loading HeroPanel), and
					// destroys the prop panel.
					if(myGameManager.NewlbeLeadStruct.currentID == 23) {
						GameObject propPanel = GameObject.Find("PropPanel(Clone)");
						propPanel.GetComponent<PropPageControl>().isCanClick = true;
						GameObject mainObj = propPanel.GetComponent<PropPageControl>().mainObject;
						if(mainObj != null) {
							mainObj.SetActive(true);
							mainObj.transform.localPosition = Vector3.zero;
						} else {
							GameObject HeroPanel = LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera").transform);
							if(HeroPanel.GetComponent<HeroPageControl>() == null) {
								HeroPanel.AddComponent("HeroPageControl");
							} else {
								if(!HeroPanel.GetComponent<HeroPageControl>().enabled) {
									HeroPanel.GetComponent<HeroPageControl>().enabled = true;
								}
							}
							mainObj = HeroPanel;
						}
						// Saves the finished step before the increment, so the stored value is the
						// step just completed.
						PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
						myGameManager.NewlbeLeadStruct.currentID ++;
						GetExcelLocalStruct.newleaedObject = GameObject.Find(mainObj.GetComponent<HeroPageControl>().maincity_btn_path);
						mainObj.GetComponent<HeroPageControl>().SetNewlbeLeadNews(GetExcelLocalStruct.newleaedObject, GetExcelLocalStruct.GetNoviceItem(myGameManager.NewlbeLeadStruct.currentID));
						GetExcelLocalStruct.newleaedObject.SetActive(false);
						Destroy(propPanel);
					} else if(myGameManager.NewlbeLeadStruct.currentID == 43) {
						PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
						myGameManager.NewlbeLeadStruct.currentID ++;
						GetExcelLocalStruct.newleaedObject = GameObject.Find("TreasurePanel(Clone)/FramePanel/Frame/Return");
						HeroCommonFunctions.CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject,LayerMask.NameToLayer("Player"),GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
						GameObject.Find("TreasurePanel(Clone)").GetComponent<TreasurePageControl>().isCanClick = true;
						UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick =GameObject.Find("TreasurePanel(Clone)").GetComponent<TreasurePageControl>().ClickButtonEffect;
						GetExcelLocalStruct.newleaedObject.SetActive(false);
					}
				}
				// Both Ok branches end by destroying the whole result page, which in turn runs
				// OnDestroy.
				Destroy(this.gameObject);
				break;
			// At the first page Up only plays the second sound; otherwise it hides the current
			// page and shows the previous one.
			case "Up":
			if(pageNum > 1)
			{
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
				// Pages are hidden by moving them to y 2000 rather than being deactivated, so
				// their effects and tweens keep running.
				GameObject.Find(parent_path + pageNum.ToString()).transform.localPosition = new Vector3(0,2000,0);
				pageNum --;
				GameObject.Find(parent_path + pageNum.ToString()).transform.localPosition = Vector3.zero;
			}
			else
			{
			myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
			}
			break;
			case "Down":
			// pageTotal is only set when the list exceeds ten items; with fewer the Down button
			// was destroyed, so this case is not reached from it.
			if(pageNum < pageTotal)
			{
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
				GameObject.Find(parent_path + pageNum.ToString()).transform.localPosition = new Vector3(0,2000,0);
				pageNum ++;
				GameObject.Find(parent_path + pageNum.ToString()).transform.localPosition = Vector3.zero;
			}
			else
			{
			myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
			}
			break;
			// Only flips the flag; the reveal coroutine reads it before each wait.
			case "Waiting":
			isWait = false;
			break;
			case "Again":
			TreasurePageControl page = GameObject.Find("TreasurePanel(Clone)").GetComponent<TreasurePageControl>();
			// Buying again needs the Diamond2 price of the reward at openIndex. The same
			// comparison chose the Again button's sprite when the result was shown.
			if(myGameManager.UserInfo.diamond >= myGameManager.LocalTreasure.RewardList[openIndex].Diamond2)
			{
				// Rejects the purchase if ten more skills or equipment would push either list past
				// 630, and shows the matching error instead of sending the request.
				if(myGameManager.SkillInfo.SkillList.Count + 10 > 630)
				{
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
				ErrorPromptMessageContrpl(ERRNO.CE_SKILL_FULL);
				}
				else if(myGameManager.EquipInfoList.EquipInfoList.Count + 10 > 630)
				{
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
				ErrorPromptMessageContrpl(ERRNO.CE_EQUIP_FULL);
				}
				else {
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
				LoadNetWork();
				// Sends the buy request with the treasure page's openId and stores the cost and
				// score on that page; addScore is ten times the reward's AddScore, e.g. AddScore 5
				// gives 50.
				myGameManager.NetworkManager.SendBuyTreasureReq(1, page.openId, 2);
				page.costGem = myGameManager.LocalTreasure.RewardList[openIndex].Diamond2;
				page.addScore = myGameManager.LocalTreasure.RewardList[openIndex].AddScore * 10;
				}
			}
			else
			{
			myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
			}
			break;
			default:
			break;
		}
	}

	/// <summary>
	/// Creates at most one ErrorPrompt at a time; if one is already open the new error is not
	/// shown.
	/// </summary>
	void ErrorPromptMessageContrpl(ERRNO _errno)
	{
		if (GameObject.Find ("ErrorPrompt(Clone)") == null) {
			GameObject ErrorPromptPage = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
			ErrorPromptPage.GetComponent<ErrorPromptControl>().initErrorControl(this.gameObject, ErrorType.warning, _errno);
				}
	}
  
	/// <summary>
	/// Counts distinct ids in the server item list by counting an entry only when no earlier entry
	/// has the same id. Example: ids 5, 7, 5 give 2. Empty list gives 0.
	/// </summary>
	int getSignChipTypeNum(SCActorList OpenGainInfo)
	{
		int distinctCount = 0;
		for(int i=0;i<OpenGainInfo.itemInfo.itemList.Count;i++)
		{
			bool isFirstOfId = true;
			if(i > 0)
			{
				// This scans all earlier entries without stopping at the first match, so it costs
				// O(n²) over the list.
				for(int j = i-1;j >= 0;j--)
				{
					if(OpenGainInfo.itemInfo.itemList[j].id == OpenGainInfo.itemInfo.itemList[i].id)
					{
						isFirstOfId = false;
					}	
				}
			}
			if(isFirstOfId)
			{
				distinctCount++;
			}
		}
		return distinctCount;
	}

	/// <summary>
	/// If the gain list already has this itemId, adds num to that entry's count and returns true;
	/// otherwise returns false and changes nothing. Used to merge repeated server ids into one
	/// entry.
	/// </summary>
	bool isContainTheProp( int itemid , int num)
	{
		for(int i = 0;i < myOpenGain.oneitem.Count;i++)
		{
			if(myOpenGain.oneitem[i].itemId == itemid)
			{
		      myOpenGain.oneitem[i].num = myOpenGain.oneitem[i].num + num;
			  return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Builds the list from a contents string of "id:count|" pairs, taken from the item table by
	/// propId when _contain is empty, and starts the reveal after 0.2 s through ControlAllItem.
	/// </summary>
	public void CreatGiftContainItemShowControl(string _contain, int propId)
	{
		InitGameManager(GameManager.Instance);
		SetBoxColliderActive ("PropPanel(Clone)", false);
		// When no contents string is passed, the first item table row whose ID equals propId
		// supplies it; if none matches, _contain stays empty.
		if(_contain == string.Empty)
        {
			for(int i = 0;i < myGameManager.LocalItem.itemProperty.Count;i++)
			{
				if(myGameManager.LocalItem.itemProperty[i].ID == propId)
				{
					_contain = myGameManager.LocalItem.itemProperty[i].Contain;
					break;
				}
			}
        }
		// A gift has no buy-again, so the Again button and gem count are removed and Ok is moved
		// to the centre, the same layout the other prop paths use.
		Destroy(GameObject.Find(again_btn_path));
		Destroy(GameObject.Find(gem_path));
		GameObject.Find(ok_btn_path).transform.localPosition = new Vector3(0,-250,0);
		// During the novice lead this sets step 23, which the Ok handler recognizes, and puts a
		// lead panel over Ok whose copy is wired back to ClickButtonEffect.
		if(myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
        {
			myGameManager.NewlbeLeadStruct.currentID = 23;
			GetExcelLocalStruct.newleaedObject = GameObject.Find(ok_btn_path);
			GameObject.Find (ok_btn_path).transform.FindChild("Label").GetComponent<UILabel>().text = "确定";
			HeroCommonFunctions.CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject,LayerMask.NameToLayer("Player"),GetExcelLocalStruct.GetNoviceItem(myGameManager.NewlbeLeadStruct.currentID));
			UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = ClickButtonEffect;
			GetExcelLocalStruct.newleaedObject.SetActive(false);
			PlayerOpenFucHelp.newLeadFather.transform.parent.FindChild("BackBround").GetComponent<UISprite>().enabled = false;
		}

		scrollView = GameObject.Find(parent_path + "1");	
		// The loop stops at Contain.Length - 1, so the segment after the last '|' is skipped.
		// Example: "A:2|B:1|" splits into three parts and yields two items. At most 40 items are
		// read.
		string[] Contain = _contain.Split('|');
		// With more than five entries the existing children of page 1 are destroyed first.
		if (Contain.Length > 5)
        {
			for(int i = 0;i <scrollView.transform.childCount;i ++)
            {
				Destroy(scrollView.transform.GetChild(i).gameObject);
            }
        }
		myOpenGain = new PBOpenGainItem();
		// Each segment's id before ':' and count after it are parsed with int.Parse, which throws
		// on a segment without a number or without ':'.
		for(int i = 0;i < Contain.Length - 1 && i < 40;i++)
		{
			PBOneOpenGainItem item = new PBOneOpenGainItem();
			int itemid = int.Parse(Contain[i].Split(':')[0]);
			string countText = Contain[i].Split(':')[1];
			item.num = int.Parse(countText);
			// The id range picks the table to search, and type records which one matched: equip,
			// skill, prop (which also takes ids below 10), equipChip, skillChip, heroSoul, sign or
			// signChip. Bounds are exclusive, so an id equal to a boundary such as 1200000 matches
			// no table.
			if (itemid > 1100000 && itemid < 1200000)
			{
				for(int j=0 ; j<myGameManager.LocalEqup.equipitem.Count ; j++)
				{
					if(myGameManager.LocalEqup.equipitem[j].ID == itemid)
					{
						item.itemId = myGameManager.LocalEqup.equipitem[j].ID;
						item.icon = myGameManager.LocalEqup.equipitem[j].Icon.ToString();
						item.name = myGameManager.LocalEqup.equipitem[j].Name;
						item.quality = myGameManager.LocalEqup.equipitem[j].Quality;
						item.type = "equip";
						break;
					}
				}
			}
			else if(itemid > 1200000 && itemid < 1400000)
			{
				for(int j=0 ; j<myGameManager.LocalSkill.skillList.Count ; j++)
				{
					if(myGameManager.LocalSkill.skillList[j].ID == itemid)
					{
						item.itemId = myGameManager.LocalSkill.skillList[j].ID;
						item.icon = myGameManager.LocalSkill.skillList[j].Icon.ToString();
						item.name = myGameManager.LocalSkill.skillList[j].Name;
						item.quality = myGameManager.LocalSkill.skillList[j].Type;
						item.type = "skill";
						break;
					}
				}
			}
			else if((itemid > 1400000 && itemid < 1500000) || itemid < 10)
			{
				for(int j=0 ; j<myGameManager.LocalItem.itemProperty.Count ; j++)
				{
					if(myGameManager.LocalItem.itemProperty[j].ID == itemid)
					{
						item.itemId = myGameManager.LocalItem.itemProperty[j].ID;
						item.icon = myGameManager.LocalItem.itemProperty[j].Icon.ToString();
						item.name = myGameManager.LocalItem.itemProperty[j].Name;
						item.quality = myGameManager.LocalItem.itemProperty[j].Quality;
						item.type = "prop";
						break;
					}
				}
			}
			else if(itemid > 1500000 && itemid < 1600000)
			{
				for(int j=0 ; j<myGameManager.LocalEquipChip.EquipChipList.Count ; j++)
				{
					if(myGameManager.LocalEquipChip.EquipChipList[j].ID == itemid)
					{
						item.itemId = myGameManager.LocalEquipChip.EquipChipList[j].ID;
						item.icon = myGameManager.LocalEquipChip.EquipChipList[j].Icon.ToString();
						item.name = myGameManager.LocalEquipChip.EquipChipList[j].Name;
						item.quality = myGameManager.LocalEquipChip.EquipChipList[j].Quality;
						item.type = "equipChip";
						break;
					}
				 }
			}
			else if(itemid > 1600000 && itemid < 1700000)
			{
				for(int j=0 ; j<myGameManager.LocalSkillChip.SkillChipList.Count ; j++)
				{
					if(myGameManager.LocalSkillChip.SkillChipList[j].ID == itemid)
					{
						item.itemId = myGameManager.LocalSkillChip.SkillChipList[j].ID;
						item.icon = myGameManager.LocalSkillChip.SkillChipList[j].Icon.ToString();
						item.name = myGameManager.LocalSkillChip.SkillChipList[j].Name;
						item.quality = myGameManager.LocalSkillChip.SkillChipList[j].Quality;
						item.type = "skillChip";
						break;
					}
				}
			}
			else if(itemid > 1700000 && itemid < 1800000)
			{
				for(int j=0 ; j<myGameManager.LocalHeroSoul.HeroSoulList.Count ; j++)
				{
					if(myGameManager.LocalHeroSoul.HeroSoulList[j].ID == itemid)
					{
						item.itemId = myGameManager.LocalHeroSoul.HeroSoulList[j].ID;
						// Hero soul icons get a prefix added to their table icon so they resolve
						// to a different sprite name than the table gives.
						item.icon = "changehead_icon_" + myGameManager.LocalHeroSoul.HeroSoulList[j].Icon.ToString();
						item.name = myGameManager.LocalHeroSoul.HeroSoulList[j].Name;
						item.quality = myGameManager.LocalHeroSoul.HeroSoulList[j].Quality;
						item.type = "heroSoul";
						break;
					}
				}
			}
			else if(itemid > 1800000 && itemid < 1900000)
			{
				for(int j=0 ; j<myGameManager.LocalSign.SignList.Count ; j++)
				{
					if(myGameManager.LocalSign.SignList[j].ID == itemid)
					{
						item.itemId = myGameManager.LocalSign.SignList[j].ID;
						item.icon = myGameManager.LocalSign.SignList[j].Icon.ToString();
						item.name = myGameManager.LocalSign.SignList[j].Name;
						item.quality = myGameManager.LocalSign.SignList[j].Quality;
						item.type = "sign";
						break;
					}
				}
			}
			else if(itemid > 1900000 && itemid < 2000000)
			{
				for(int j=0 ; j<myGameManager.LocalSignChip.SignChipList.Count ; j++)
				{
					if(myGameManager.LocalSignChip.SignChipList[j].ID == itemid)
					{
						item.itemId = myGameManager.LocalSignChip.SignChipList[j].ID;
						item.icon = myGameManager.LocalSignChip.SignChipList[j].Icon.ToString();
						item.name = myGameManager.LocalSignChip.SignChipList[j].Name;
						item.quality = myGameManager.LocalSignChip.SignChipList[j].Quality;
						item.type = "signChip";
						break;
					}
				}
			}
			// The item is added even if no table row matched; then only num is set.
			myOpenGain.oneitem.Add(item);
		}
		index = 0;
		// Ten or fewer items fit on page 1, so the paging buttons are removed. With more,
		// ControlCreatItem wires them after building the extra pages.
		if(myOpenGain.oneitem.Count <= 10)
		{
			Destroy(GameObject.Find(down_btn_path));
			Destroy(GameObject.Find(up_btn_path));
		}
		// Leaves a short pause before the opening effect plays and the reveal starts.
		Invoke ("ControlAllItem", 0.2f);
	}

	/// <summary>
	/// Shows the result of opening stones. Repeated server ids are merged into one entry by summed
	/// count, only ids found in the sign chip table are kept, and the reveal starts at once without
	/// the Invoke delays.
	/// </summary>
	public void ControlOpenManyStoneSucceedMessage(lolprotocol.SCActorList OpenGainInfo)
	{
		InitGameManager(GameManager.Instance);
		Destroy(GameObject.Find(again_btn_path));
		Destroy(GameObject.Find(gem_path));
		GameObject.Find(ok_btn_path).transform.localPosition = new Vector3(0,-250,0);
		CommonFunctionControl.LoadNGUIEffect("Common/t_choujiang_01/t_choujiang_01", GameObject.Find (frame_path).transform, 12000).transform.localPosition = new Vector3(0,220,0);
		scrollView = GameObject.Find(parent_path + pageNum.ToString());	
		myOpenGain = new PBOpenGainItem();
		// At function-guide type 4 step 14 a guide overlay is put on Ok and wired to
		// ClickButtonEffect, whose Ok case then advances that guide.
		if((FunctionGuideControl.guideType == 4) && (FunctionGuideControl.guideStep == 14))
		{
			FunctionGuideControl.guideBtn = GameObject.Find(ok_btn_path);
			GameObject guidePage = FunctionGuideControl.CreatFunctionGuidePage(9,FunctionGuideControl.guideType,FunctionGuideControl.guideStep,new Vector3(130,140,0),Vector3.zero,new Vector3(0f,-250,0));
			UIEventListener.Get(guidePage).onClick = ClickButtonEffect;
		}
		for(int i = 0;i < OpenGainInfo.itemInfo.itemList.Count;i ++)
		{
		    // The merge runs before a new entry is made, so the first occurrence creates the entry
		    // and later ones only raise its num. Example: ids 7, 9, 7 with counts 1, 2, 3 give
		    // entries 7 (4) and 9 (2).
		    bool alreadyListed = isContainTheProp(OpenGainInfo.itemInfo.itemList[i].id,OpenGainInfo.itemInfo.itemList[i].num);
			{
				if(!alreadyListed)
				{
			      PBOneOpenGainItem item = new PBOneOpenGainItem();
			      item.itemId = OpenGainInfo.itemInfo.itemList[i].id;
					// An id that is not in the sign chip table is not added, so its later repeats
					// find nothing to merge into and are dropped as well.
					for(int j=0 ; j<myGameManager.LocalSignChip.SignChipList.Count ;j++)
					{
						if(myGameManager.LocalSignChip.SignChipList[j].ID == OpenGainInfo.itemInfo.itemList[i].id)
						{
							item.quality = myGameManager.LocalSignChip.SignChipList[j].Quality;
							item.type = "signChip";
							item.icon = myGameManager.LocalSignChip.SignChipList[j].Icon.ToString();
							item.name = myGameManager.LocalSignChip.SignChipList[j].Name;
							item.num = OpenGainInfo.itemInfo.itemList[i].num;
			      			myOpenGain.oneitem.Add(item);
							break;
						}
					}
				}
			}
		}
		index = 0;
		if(myOpenGain.oneitem.Count <= 10)
		{
			Destroy(GameObject.Find(down_btn_path));
			Destroy(GameObject.Find(up_btn_path));
		}
		CreatAllItem ();
	}

	/// <summary>
	/// Builds the list from server skills, equipment and items. isProp chooses the layout without
	/// Again; otherwise it finds the opened reward by openid to show its price. This method does
	/// not start the reveal; that has to be started separately through ControlAllItem.
	/// </summary>
	public void ControlOpenManyPropSucceedMessage(SCActorList OpenGainInfo, bool isProp, int openid)
	{
		InitGameManager(GameManager.Instance);
		if(isProp)
        {
			Destroy(GameObject.Find(again_btn_path));
			Destroy(GameObject.Find(gem_path));
			GameObject.Find(ok_btn_path).transform.localPosition = new Vector3(0,-250,0);
		}
        else
        {
			// Records openIndex and chooses the Again sprite from whether the player has at least
			// Diamond2 diamonds. If no reward matches openid, openIndex keeps its old value and
			// the label is not set.
			for(int i = 0;i < myGameManager.LocalTreasure.RewardList.Count;i ++)
			{
				if(myGameManager.LocalTreasure.RewardList[i].ID == openid)
				{
				     openIndex = i;
					 GameObject.Find(gem_path).GetComponent<UILabel>().text = myGameManager.LocalTreasure.RewardList[i].Diamond2.ToString();
					 if(myGameManager.UserInfo.diamond >= myGameManager.LocalTreasure.RewardList[i].Diamond2)
					 {
				        GameObject.Find(again_btn_path).GetComponentInChildren<UISprite>().spriteName = "landing_btn_shuang";
					 }
					 else
					 {
				        GameObject.Find(again_btn_path).GetComponentInChildren<UISprite>().spriteName = "strengt_btn_anniuhui";
					 }
					break;
				}
			}
		}
		myOpenGain = new PBOpenGainItem();
		scrollView = GameObject.Find(parent_path + "1");
		// Skills and equipment are bucketed by table quality (skills use Type) so they can be
		// emitted in a fixed order. A value outside 1 to 4 lands in no bucket and is not shown.
		PBSkill BlueSkill = new PBSkill();
		PBSkill PurpleSkill = new PBSkill();
		PBSkill OrangeSkill = new PBSkill();
		PBSkill ColourfulSkill = new PBSkill();
		if(OpenGainInfo.skillInfo != null)
		{
		for(int i = 0;i < OpenGainInfo.skillInfo.skillList.Count;i ++)
		{
			 for(int j = 0;j < myGameManager.LocalSkill.skillList.Count;j ++)
			{
				if(myGameManager.LocalSkill.skillList[j].ID == OpenGainInfo.skillInfo.skillList[i].itemid)
				{
					int skillquality = myGameManager.LocalSkill.skillList[j].Type;
					switch(skillquality)
					{
						case 1:
							ColourfulSkill.skillList.Add(myGameManager.LocalSkill.skillList[j]);
							break;
						case 2:
							OrangeSkill.skillList.Add(myGameManager.LocalSkill.skillList[j]);
							break;
						case 3:
							PurpleSkill.skillList.Add(myGameManager.LocalSkill.skillList[j]);
							break;
						case 4:
							BlueSkill.skillList.Add(myGameManager.LocalSkill.skillList[j]);
							break;
						default:
							break;
					}
					break;
				}
			}
		}
		}
		PBEquip BlueEquip = new PBEquip();
		PBEquip PurpleEquip = new PBEquip();
		PBEquip OrangeEquip = new PBEquip();
		PBEquip ColourfulEquip = new PBEquip();
		if(OpenGainInfo.equipInfo != null)
		{
		for(int i = 0;i < OpenGainInfo.equipInfo.equipList.Count;i ++)
		{
			for(int j = 0;j < myGameManager.LocalEqup.equipitem.Count;j ++)
			{
				if(myGameManager.LocalEqup.equipitem[j].ID == OpenGainInfo.equipInfo.equipList[i].itemid)
				{
					int equipquality = myGameManager.LocalEqup.equipitem[j].Quality;
					switch(equipquality){
					case 1:
						ColourfulEquip.equipitem.Add(myGameManager.LocalEqup.equipitem[j]);
						break;
					case 2:
						OrangeEquip.equipitem.Add(myGameManager.LocalEqup.equipitem[j]);
						break;
					case 3:
						PurpleEquip.equipitem.Add(myGameManager.LocalEqup.equipitem[j]);
						break;
					case 4:
						BlueEquip.equipitem.Add(myGameManager.LocalEqup.equipitem[j]);
						break;
					default:
						break;
					}
					break;
				} 
			}
		}
		}
		// Output order is quality 4 equipment, quality 4 skills, then 3, 2 and 1 in the same
		// pattern, and props last. Example: one quality 1 skill and one quality 4 equip show the
		// equip first.
		for(int i = 0;i < BlueEquip.equipitem.Count;i++)
		{
			PBOneOpenGainItem item = new PBOneOpenGainItem();
			item.itemId = BlueEquip.equipitem[i].ID;
			item.quality = BlueEquip.equipitem[i].Quality;
			item.type = "equip";
			item.icon	= BlueEquip.equipitem[i].Icon.ToString();
			item.name	= BlueEquip.equipitem[i].Name;
			item.num = 1;
			myOpenGain.oneitem.Add(item);
		}
		for(int i = 0;i < BlueSkill.skillList.Count;i++)
		{
			PBOneOpenGainItem item = new PBOneOpenGainItem();
			item.itemId = BlueSkill.skillList[i].ID;
			item.quality = BlueSkill.skillList[i].Type;
			item.type = "skill";
			item.icon	= BlueSkill.skillList[i].Icon.ToString();
			item.name	= BlueSkill.skillList[i].Name;
			item.num = 1;
			myOpenGain.oneitem.Add(item);
		}
		for(int i = 0;i < PurpleEquip.equipitem.Count;i++)
		{
			PBOneOpenGainItem item = new PBOneOpenGainItem();
			item.itemId = PurpleEquip.equipitem[i].ID;
			item.quality = PurpleEquip.equipitem[i].Quality;
			item.type = "equip";
			item.icon	= PurpleEquip.equipitem[i].Icon.ToString();
			item.name	= PurpleEquip.equipitem[i].Name;
			item.num = 1;
			myOpenGain.oneitem.Add(item);
		}
		for(int i = 0;i < PurpleSkill.skillList.Count;i++)
		{
			PBOneOpenGainItem item = new PBOneOpenGainItem();
			item.itemId = PurpleSkill.skillList[i].ID;
			item.quality = PurpleSkill.skillList[i].Type;
			item.type = "skill";
			item.icon	= PurpleSkill.skillList[i].Icon.ToString();
			item.name	= PurpleSkill.skillList[i].Name;
			item.num = 1;
			myOpenGain.oneitem.Add(item);
		}
		for(int i = 0;i < OrangeEquip.equipitem.Count;i++)
		{
			PBOneOpenGainItem item = new PBOneOpenGainItem();
			item.itemId = OrangeEquip.equipitem[i].ID;
			item.quality = OrangeEquip.equipitem[i].Quality;
			item.type = "equip";
			item.icon	= OrangeEquip.equipitem[i].Icon.ToString();
			item.name	= OrangeEquip.equipitem[i].Name;
			item.num = 1;
			myOpenGain.oneitem.Add(item);
		}
		for(int i = 0;i < OrangeSkill.skillList.Count;i++)
		{
			PBOneOpenGainItem item = new PBOneOpenGainItem();
			item.itemId = OrangeSkill.skillList[i].ID;
			item.quality = OrangeSkill.skillList[i].Type;
			item.type = "skill";
			item.icon	= OrangeSkill.skillList[i].Icon.ToString();
			item.name	= OrangeSkill.skillList[i].Name;
			item.num = 1;
			myOpenGain.oneitem.Add(item);
		}
		for(int i = 0;i < ColourfulEquip.equipitem.Count;i++)
		{
			PBOneOpenGainItem item = new PBOneOpenGainItem();
			item.itemId = ColourfulEquip.equipitem[i].ID;
			item.quality = ColourfulEquip.equipitem[i].Quality;
			item.type = "equip";
			item.icon	= ColourfulEquip.equipitem[i].Icon.ToString();
			item.name	= ColourfulEquip.equipitem[i].Name;
			item.num = 1;
			myOpenGain.oneitem.Add(item);
		}
		for(int i = 0;i < ColourfulSkill.skillList.Count;i++)
		{
			PBOneOpenGainItem item = new PBOneOpenGainItem();
			item.itemId = ColourfulSkill.skillList[i].ID;
			item.quality = ColourfulSkill.skillList[i].Type;
			item.type = "skill";
			item.icon	= ColourfulSkill.skillList[i].Icon.ToString();
			item.name	= ColourfulSkill.skillList[i].Name;
			item.num = 1;
			myOpenGain.oneitem.Add(item);
		}
		// Props keep the server's count; equipment and skills above are each shown with a count of
		// 1.
		if(OpenGainInfo.itemInfo != null)
		{
		for(int i = 0;i < OpenGainInfo.itemInfo.itemList.Count;i ++)
		{
			for(int j=0 ; j<myGameManager.LocalItem.itemProperty.Count ;j++)
			{
				if(myGameManager.LocalItem.itemProperty[j].ID == OpenGainInfo.itemInfo.itemList[i].id)
				{
			      PBOneOpenGainItem item = new PBOneOpenGainItem();
			      item.itemId = myGameManager.LocalItem.itemProperty[j].ID;
			      item.type = "prop";
				  item.icon = myGameManager.LocalItem.itemProperty[j].Icon.ToString();
				  item.name = myGameManager.LocalItem.itemProperty[j].Name;
				  item.quality = myGameManager.LocalItem.itemProperty[j].Quality;
				  item.num = OpenGainInfo.itemInfo.itemList[i].num;
			      myOpenGain.oneitem.Add(item);
					break;
				}
			}
		}
		}
		index = 0;
		if(myOpenGain.oneitem.Count <= 10)
		{
			Destroy(GameObject.Find(down_btn_path));
			Destroy(GameObject.Find(up_btn_path));
		}
	}

	/// <summary>
	/// Plays the opening effect, named by typeString or the default, above the frame and starts the
	/// item reveal 0.25 s later.
	/// </summary>
	public void ControlAllItem()
	{
		if(typeString == string.Empty)
		{
		CommonFunctionControl.LoadNGUIEffect("Common/t_choujiang_01/t_choujiang_01", GameObject.Find (frame_path).transform, 12000).transform.localPosition = new Vector3(0,220,0);
		}
		else
		{
		CommonFunctionControl.LoadNGUIEffect("Common/t_choujiang_01/" + typeString, GameObject.Find (frame_path).transform, 12000).transform.localPosition = new Vector3(0,220,0);
		}
		Invoke ("CreatAllItem", 0.25f);
	}

	/// <summary>
	/// Invoke can only call a method by name, so this wrapper starts the coroutine.
	/// </summary>
	void CreatAllItem()
	{
		StartCoroutine (ControlCreatItem());
	}

	/// <summary>
	/// Reveals one item, myOpenGain.oneitem[index], and then restarts itself for the next until ten
	/// are shown. Each step drops a holder from y 300 with a 0.25 s tween, fills the icon, waits,
	/// adds the rare effect and advances index.
	/// </summary>
	IEnumerator ControlCreatItem()
	{
		GameObject item = LoadPrefab("Common/t_choujiang_01/t_choujiang_02",scrollView.transform);
		item.AddComponent("TweenPosition");
		TweenPosition myTween = item.GetComponent<TweenPosition>();
		myTween.duration = 0.25f;
		myTween.from = new Vector3(0,300,0);
		// The first five slots are centred and 160 apart on one row at y 10 when there are at most
		// five items. Example: three items land at x -160, 0 and 160. With more than five they use
		// the top row at y 70, x -320 to 320.
		if (index == 0) {
		if(myOpenGain.oneitem.Count == 1)
			{
		      myTween.to = new Vector3(0,10,0);
			}
			else if(myOpenGain.oneitem.Count == 2)
			{
		      myTween.to = new Vector3(-80,10,0);
			}
			else if(myOpenGain.oneitem.Count == 3)
			{
		      myTween.to = new Vector3(- 160,10,0);
			}
			else if(myOpenGain.oneitem.Count == 4)
			{
		      myTween.to = new Vector3(- 240,10,0);
			}
			else if(myOpenGain.oneitem.Count == 5)
			{
		      myTween.to = new Vector3(- 320,10,0);
			}
			else
			{
		      myTween.to = new Vector3(- 320,70,0);
			}
		} 
		else if (index == 1) {
		if(myOpenGain.oneitem.Count == 2)
			{
		      myTween.to = new Vector3(80,10,0);
			}
			else if(myOpenGain.oneitem.Count == 3)
			{
		      myTween.to = new Vector3(0,10,0);
			}
			else if(myOpenGain.oneitem.Count == 4)
			{
		      myTween.to = new Vector3(-80 ,10,0);
			}
			else if(myOpenGain.oneitem.Count == 5)
			{
		      myTween.to = new Vector3(-160,10,0);
			}
			else
			{
		      myTween.to = new Vector3(-160,70,0);
			}
		} 
		else if (index == 2) {
		if(myOpenGain.oneitem.Count == 3)
			{
		      myTween.to = new Vector3(160,10,0);
			}
			else if(myOpenGain.oneitem.Count == 4)
			{
		      myTween.to = new Vector3(80,10,0);
			}
			else if(myOpenGain.oneitem.Count == 5)
			{
		      myTween.to = new Vector3(0 ,10,0);
			}
			else
			{
		      myTween.to = new Vector3(0,70,0);
			}
		} 
		else if (index == 3) {
		if(myOpenGain.oneitem.Count == 4)
			{
		      myTween.to = new Vector3(240,10,0);
			}
			else if(myOpenGain.oneitem.Count == 5)
			{
		      myTween.to = new Vector3(160,10,0);
			}
			else
			{
		      myTween.to = new Vector3(160,70,0);
			}
		} 
		else if (index == 4) {
		if(myOpenGain.oneitem.Count == 5)
			{
		      myTween.to = new Vector3(320,10,0);
			}
			else
			{
		      myTween.to = new Vector3(320,70,0);
			}
		}
		else
		{
		 // Slots five to nine form the lower row at y -55. Example: index 7 gives (7 - 5) * 160 -
		 // 320 = 0.
		 myTween.to = new Vector3((index - 5)*160- 320,-55,0);
		}
		Transform parent = item.transform.GetChild(0).GetChild(0);
		GameObject itemIcon = null;
		// Items with ids in (1800000, 1900000) use the Item2 prefab; all others use Item1, whose
		// Soul child is removed unless the item is a hero soul.
		if(myOpenGain.oneitem[index].itemId > 1800000 && myOpenGain.oneitem[index].itemId < 1900000)
		{
			itemIcon = LoadPrefab("Prefabs/PropPage/Item2",parent);
		}
		else
		{
		itemIcon = LoadPrefab("Prefabs/PropPage/Item1",parent);
		 if(myOpenGain.oneitem[index].type != "heroSoul")
		 {
		   Destroy(itemIcon.transform.FindChild("Soul").gameObject);
		 }
		}
		itemIcon.transform.localScale = 0.012429708f*Vector3.one;
		// Quality is used as a one-based index into the frame colour table, so quality 1 takes
		// entry 0.
		itemIcon.transform.FindChild("Grade").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[myOpenGain.oneitem[index].quality - 1];
		switch (myOpenGain.oneitem[index].type)
		{
			case "skill":
				itemIcon.GetComponent<UISprite>().atlas = skillAtlas;
				break;
			case "equip":
				itemIcon.GetComponent<UISprite>().atlas = equipAtlas;
				break;
			case "prop":
				itemIcon.GetComponent<UISprite>().atlas = propAtlas;
				break;
			case "signChip":
				itemIcon.GetComponent<UISprite>().atlas = signChipAtlas;
				break;
			case "skillChip":
				itemIcon.GetComponent<UISprite>().atlas = skillAtlas;
				break;
			case "equipChip":
				itemIcon.GetComponent<UISprite>().atlas = equipAtlas;
				break;
			case "heroSoul":
				itemIcon.GetComponent<UISprite>().atlas = heroSoulAtlas;
				break;
			default:
				break;
		}
		// A count above 1 is appended to the name in brackets with a smaller font, e.g. "Name(3)";
		// a count of 1 shows the bare name.
		itemIcon.GetComponent<UISprite>().spriteName = myOpenGain.oneitem[index].icon.ToString();
		if(myOpenGain.oneitem[index].num > 1)
		{
			itemIcon.transform.FindChild("Name").GetComponent<UILabel>().fontSize = 18;
			itemIcon.transform.FindChild("Name").GetComponent<UILabel>().text = myOpenGain.oneitem[index].name + "(" + myOpenGain.oneitem[index].num.ToString() + ")";
		}
		else
		{
		itemIcon.transform.FindChild("Name").GetComponent<UILabel>().text = myOpenGain.oneitem[index].name;
		}
		
		SetLabelColor(itemIcon.transform.FindChild("Name").GetComponent<UILabel>(), myOpenGain.oneitem[index].quality);
		// Both branches yield, so the rest of each step always runs at least one frame later.
		if(isWait)
        {
		   yield return new WaitForSeconds(0.25f);
        }
        else
        {
		   yield return new WaitForSeconds(0.00f);
        }
		// Quality 3 and 4 items other than props get the same extra effect on their icon.
		if(myOpenGain.oneitem[index].type != "prop")
        {
		    if(myOpenGain.oneitem[index].quality == 3)
		    {
			  CommonFunctionControl.LoadNGUIEffect("Common/t_choujiang_01/t_choujiang_04", itemIcon.transform, 12000).transform.localPosition = Vector3.zero;
		    }
		    else if(myOpenGain.oneitem[index].quality == 4)
		    {
			  CommonFunctionControl.LoadNGUIEffect("Common/t_choujiang_01/t_choujiang_04", itemIcon.transform, 12000).transform.localPosition = Vector3.zero;
		    }
        }
        index ++;
        // Ok and Again are wired only after the last item on page 1 appears, which is the last
        // item overall or the tenth, so they cannot be clicked during the reveal.
        if(myOpenGain.oneitem.Count <= 10)
        {
		    if(index == myOpenGain.oneitem.Count)
		    {
			    if(GameObject.Find(ok_btn_path) != null)
			    {
					UIEventListener.Get(GameObject.Find(ok_btn_path)).onClick = ClickButtonEffect;
			    }
			    if(GameObject.Find(again_btn_path) != null)
			    {
					UIEventListener.Get(GameObject.Find(again_btn_path)).onClick = ClickButtonEffect;
			    }
		    }
        }
        else if(index == 10)
        {
			if(GameObject.Find(ok_btn_path) != null)
			{
			    UIEventListener.Get(GameObject.Find(ok_btn_path)).onClick = ClickButtonEffect;
			}
			if(GameObject.Find(again_btn_path) != null)
			{
				UIEventListener.Get(GameObject.Find(again_btn_path)).onClick = ClickButtonEffect;
			}
		}
		// Chains the next reveal step while still on page 1. At the tenth item it sets pageTotal
		// and builds pages 2 and on in one pass; e.g. 23 items give ceil(2.3) = 3 pages.
		if(index < myOpenGain.oneitem.Count)
		{
			if(index < 10)
			{
			StartCoroutine (ControlCreatItem());
			}
			else
			{
			   pageTotal = Mathf.CeilToInt(myOpenGain.oneitem.Count / 10f);
			   for(int i = 2;i <= pageTotal;i++)
			   {
			      CreatEachGroupItem(i);
				}
			UIEventListener.Get(GameObject.Find(up_btn_path)).onClick = ClickButtonEffect;
			UIEventListener.Get(GameObject.Find(down_btn_path)).onClick = ClickButtonEffect;
			}
		}
		// Re-shows the lead holder's parent on every step, after the reveal has created its
		// objects.
		if(PlayerOpenFucHelp.newLeadFather != null)
        {
			PlayerOpenFucHelp.newLeadFather.transform.parent.gameObject.SetActive(true);
        }
		// At lead step 43 this shows the lead panel on Ok once and wires its copy back to
		// ClickButtonEffect, where the Ok case handles step 43.
		if (!isLeadPanelShown && (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0) && (GameManager.Instance.NewlbeLeadStruct.currentID == 43)) {
			isLeadPanelShown = true;
			GetExcelLocalStruct.newleaedObject = GameObject.Find(ok_btn_path);
			HeroCommonFunctions.CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject,LayerMask.NameToLayer("Player"),GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
			UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = ClickButtonEffect;
			GetExcelLocalStruct.newleaedObject.SetActive(false);
			PlayerOpenFucHelp.newLeadFather.transform.parent.FindChild("BackBround").GetComponent<UISprite>().enabled = false;

		}
		//GuideStep4
        if (!isWishGuideShown && FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.WishTree && FunctionGuideControl.guideStep == 4)
        {
            // For the wish-tree guide at step 4 a guide overlay is put on Ok, and this page's
            // panels are set to automatic render queue.
            isWishGuideShown = true;
            FunctionGuideControl.guideBtn = GameObject.Find(ok_btn_path);
            GameObject copyWish = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(75,130, 0), new Vector3(0, 0, 0),new Vector3(0f,-250,0));
            UIEventListener.Get(copyWish).onClick = ClickButtonEffect;
            gameObject.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.Automatic;
            transform.FindChild("FramePanel").GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.Automatic;
            transform.FindChild("BGPanel").GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.Automatic;
            FunctionGuideControl.guidePage.transform.FindChild("BGPanel").gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// Fills page number page with entries 10*(page-1) up to 10*page - 1, or up to the end of the
	/// list, in two rows of five with no tweens or delays.
	/// </summary>
	void CreatEachGroupItem(int page)
	{
		Transform parent = GameObject.Find(parent_path + page.ToString()).transform;
		// This reuses the shared index field. After the loop it holds 10*page, or the item count on
		// the last page, so page 1's reveal coroutine must have stopped before this runs.
		index = 10 * (page -1);
		while(index < 10 * page && index < myOpenGain.oneitem.Count)
		{
		     GameObject itemIcon = LoadPrefab("Prefabs/PropPage/Item1",parent);
			   if(myOpenGain.oneitem[index].type != "heroSoul")
			   {
				 Destroy(itemIcon.transform.FindChild("Soul").gameObject);
			   }
			   // The first five entries of the page go on the top row at y 70 and the rest on the
			   // bottom row at y -55. Example for page 2: index 12 gives x -320 + 2*160 = 0, and
			   // index 17 gives x -320 + (17 - 20 + 5)*160 = 0.
			   if(index < 10 * page - 5)
			   {
				 itemIcon.transform.localPosition = new Vector3(-320+(index - 10*(page - 1))*160,70,0); 
			   }
			   else
			   {
				 itemIcon.transform.localPosition = new Vector3(-320+(index - 10*page +5)*160,-55,0); 
			   }
			   itemIcon.transform.FindChild("Grade").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[myOpenGain.oneitem[index].quality - 1];
				switch (myOpenGain.oneitem[index].type)
				{
					case "skill":
						itemIcon.GetComponent<UISprite>().atlas = skillAtlas;
						break;
					case "equip":
						itemIcon.GetComponent<UISprite>().atlas = equipAtlas;
						break;
					case "prop":
						itemIcon.GetComponent<UISprite>().atlas = propAtlas;
						break;
					case "signChip":
						itemIcon.GetComponent<UISprite>().atlas = signChipAtlas;
						break;
					case "skillChip":
						itemIcon.GetComponent<UISprite>().atlas = skillAtlas;
						break;
					case "equipChip":
						itemIcon.GetComponent<UISprite>().atlas = equipAtlas;
						break;
					case "heroSoul":
						itemIcon.GetComponent<UISprite>().atlas = heroSoulAtlas;
						break;
					default:
						break;
				}
				itemIcon.GetComponent<UISprite>().spriteName = myOpenGain.oneitem[index].icon.ToString();
				if(myOpenGain.oneitem[index].num > 1)
				{
					itemIcon.transform.FindChild("Name").GetComponent<UILabel>().fontSize = 18;
					itemIcon.transform.FindChild("Name").GetComponent<UILabel>().text = myOpenGain.oneitem[index].name + "(" + myOpenGain.oneitem[index].num.ToString() + ")";
				}
				else
				{
				itemIcon.transform.FindChild("Name").GetComponent<UILabel>().text = myOpenGain.oneitem[index].name;
				}
			
				SetLabelColor(itemIcon.transform.FindChild("Name").GetComponent<UILabel>(), myOpenGain.oneitem[index].quality);
				if(myOpenGain.oneitem[index].quality == 3)
				{
				    CommonFunctionControl.LoadNGUIEffect("Common/t_choujiang_01/t_choujiang_04", itemIcon.transform, 12000).transform.localPosition = Vector3.zero;
				}
				else if(myOpenGain.oneitem[index].quality == 4)
				{
				    CommonFunctionControl.LoadNGUIEffect("Common/t_choujiang_01/t_choujiang_04", itemIcon.transform, 12000).transform.localPosition = Vector3.zero;
				}
		 index ++;
		}
	}

	/// <summary>
	/// Adds up the counts of the item, skill and equipment lists, skipping any that are null; all
	/// null gives 0.
	/// </summary>
	int getGainItemNum(SCActorList OpenGainInfo)
	{
	  int total = 0;
		if(OpenGainInfo.itemInfo != null)
		{
	      total = OpenGainInfo.itemInfo.itemList.Count;
		}
		if(OpenGainInfo.skillInfo != null)
		{
		  total = OpenGainInfo.skillInfo.skillList.Count + total;
		}
		if(OpenGainInfo.equipInfo != null)
		{
		  total = OpenGainInfo.equipInfo.equipList.Count + total;
		}
	  return total;
	}

	/// <summary>
	/// Sets the label's bottom gradient colour from the grade, one of four colours for grades 1 to
	/// 4. Any other grade leaves the label's gradient unchanged.
	/// </summary>
	private void SetLabelColor(UILabel _item, int _grade)
	{
		Color cWhite = new Color(0.68f, 0.68f, 0.68f, 1);
		Color cGreen = new Color(0.66f, 1, 0f, 1);
		Color cBlue = new Color(0f, 0.71f, 1, 1);
		Color cPurple = new Color(1, 0.49f, 0f, 1);
		switch(_grade)
		{
		case 1:
			_item.gradientBottom = cWhite;
			break;
		case 2:
			_item.gradientBottom = cGreen;
			break;
		case 3:
			_item.gradientBottom = cBlue;
			break;
		case 4:
			_item.gradientBottom = cPurple;
			break;
		default:
			break;
		}
	}
}
