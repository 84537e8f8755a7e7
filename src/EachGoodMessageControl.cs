/*
 * Drives one honour-shop item cell. ControlTheHonourGoodsMessage binds the cell to a server record
 * in GameManager.HonourShoopInfo.oneHonourGoods and a local config row in
 * LocalHonourShop.HonorList. It then fills in the icon, name, quality colours and price, and wires
 * the Buy and Picture buttons to ClickButtonEffect. A Buy tap with enough honour sends a purchase
 * request, and BuyTheItemAfterEffect later applies the reply locally: it counts the purchase,
 * starts the cooldown, deducts honour and adds the gained item to GameManager's lists.
 * ControlTheHonourGoodsMessage must run before the button handlers or BuyTheItemAfterEffect,
 * because it sets myGameManager and both records.
 */
using System;
using UnityEngine;
using lolprotocol;
using GameData;
using Common.Audio;
using XTool;

public class EachGoodMessageControl : GameBehaviour
{
	/// <summary>
	/// Frame sprite names for quality 1 to 4, indexed by quality minus 1; filled in
	/// ControlTheHonourGoodsMessage.
	/// </summary>
	private string[] gradeframe;
	/// <summary>
	/// Position of this cell's record in HonourShoopInfo.oneHonourGoods, kept so
	/// BuyTheItemAfterEffect can update the shared list entry.
	/// </summary>
	private int index_date;
	
	public UIAtlas equipAtlas ;
	public UIAtlas skillAtlas ;
	public UIAtlas propAtlas ;

	/// <summary>
	/// Set only through InitGameManager from ControlTheHonourGoodsMessage; it stays null until that
	/// call.
	/// </summary>
	private GameManager myGameManager ;
	/// <summary>
	/// Server-side state of this good (id, gainNum, cdTime), replaced in
	/// ControlTheHonourGoodsMessage by the list entry at index_date.
	/// </summary>
	private PBUserOneHonourGoods myGoods_date = new PBUserOneHonourGoods ();
	/// <summary>
	/// Local config row for this good (ItemID, ItemPrice, LimitNum, ItemNum), replaced by the
	/// HonorList entry at the local index.
	/// </summary>
	private PBHonorProperty myGoods_local = new PBHonorProperty ();

	void Start ()
	{
	}
	void InitGameManager (GameManager manager) 
	{
		myGameManager = manager;
	}

	/// <summary>
	/// References are dropped before Resources.UnloadUnusedAssets so the atlases held by this
	/// component no longer count as used when the unload runs.
	/// </summary>
	void OnDestroy()
	{
		XDebug.Log("Clear unused asset");
		ClearAll();
		Resources.UnloadUnusedAssets();
	}

	void ClearAll ()
	{
		gradeframe = null;
		myGoods_date = null ;
		myGoods_local = null ;
		equipAtlas = null;
		skillAtlas = null;
		propAtlas = null;
		myGameManager = null;
	}

	private void ClickButtonEffect (GameObject Button)
	{
		string name = Button.name;
		
		switch (name) {
		case "Buy":
			// The Buy sprite name works as the purchasable flag: "landing_btn_llan" is set only
			// when no cooldown runs and gainNum is below LimitNum, otherwise the grey
			// "strengt_btn_anniuhui" is shown and a tap only plays a sound.
			if (transform.FindChild ("Buy").GetComponentInChildren<UISprite> ().spriteName == "landing_btn_llan") {
				if (myGameManager.UserInfo.honor >= myGoods_local.ItemPrice) {
					myGameManager.AudioManager.PlaySoundEffect (AudioName.dianji1);
					// Hands this cell's GameObject to the shop panel's buyItem before the request
					// goes out.
					GameObject.Find("ShopPanel(Clone)").GetComponent<ShopPageControl>().buyItem = this.gameObject;
					LoadNetWork ();
					// The request carries the server record id, not the ItemID of the local row.
					myGameManager.NetworkManager.SendDragShoopListReqAndBuyItem (CS_CMD.CS_REQ_CMD_SPORT_CHANGE_GOOD_REQ, myGoods_date.id);
				} else {
					myGameManager.AudioManager.PlaySoundEffect (AudioName.dianji2);

					ErrorPromptMessageContrpl(ERRNO.EMRI_SPORT_HONOR_NOT_ENOUTH);

				}
			} else {
				myGameManager.AudioManager.PlaySoundEffect (AudioName.dianji2);
			}
			break;
		case "Picture":
			myGameManager.AudioManager.PlaySoundEffect (AudioName.dianji1);

			// ItemID ranges pick the item kind, with exclusive bounds: above 1100000 and below
			// 1200000 is equipment, above 1200000 and below 1400000 is a skill.
			if (myGoods_local.ItemID > 1100000 && myGoods_local.ItemID < 1200000) {
				equipChangeSeting equipsetscrip =	GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/EquipChange/EquipChangePanel","EquipChangePanel").GetComponent<equipChangeSeting>();
				equipsetscrip.IsEquipChangePage = false;
				equipsetscrip.equipitem = GetExcelLocalStruct.GetPBEquipItem (myGoods_local.ItemID);
			} else if (myGoods_local.ItemID > 1200000 && myGoods_local.ItemID < 1400000) {
				SkillChangeSeting skillscrip = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/SkillChange/SkillChangePanel","SkillChangePanel").GetComponent<SkillChangeSeting>();
				skillscrip.IsSkillChangePage = false;
				skillscrip.skillItem = GetExcelLocalStruct.GetSkillItem (myGoods_local.ItemID);
			} else if (myGoods_local.ItemID > 1400000 && myGoods_local.ItemID < 1500000 || myGoods_local.ItemID < 100 && myGoods_local.ID > 0) {
				PBItemProperty propInfo = GetExcelLocalStruct.GetPBItemProperty (myGoods_local.ItemID);
				// IDs 1 to 99 are resources. They open the resource page with the player's current
				// amount, picked by the switch below; an ID above 10 leaves resourceNum at 0.
				if (propInfo.ID < 100 && propInfo.ID > 0) {
					int resourceNum = 0;
					switch (propInfo.ID) {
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
					default:
						break;
					}

					PropShowPageControl resourceScript = GetExcelLocalStruct.LoadPage("Prefabs/ShowPage/PropShowPage","resourceShow").GetComponent<PropShowPageControl>();
					resourceScript.propStruct = GetExcelLocalStruct.Getprop (propInfo.ID);
					resourceScript.prop = propInfo;
					resourceScript.resourceNum = resourceNum;
				} else if (propInfo.Type == 2) {
					GameObject packetPage = LoadPrefab("Prefabs/ActivitySystem/GradeBoss/GiftShowPage",GameObject.Find("Camera").transform);
					GiftShowPageControl packetScript = packetPage.GetComponent<GiftShowPageControl>();
					packetScript.CreatGiftContainItemShowControl(propInfo.Contain,propInfo.ID,false);
				} else if(propInfo.Type == 1 || propInfo.Type == 3 ||propInfo.Type == 4 ||propInfo.Type == 5)
				{

					PropShowPageControl resourceScript = GetExcelLocalStruct.LoadPage("Prefabs/ShowPage/PropShowPage","propShow").GetComponent<PropShowPageControl>();
					resourceScript.propStruct = GetExcelLocalStruct.Getprop (myGoods_local.ItemID);
					resourceScript.prop = propInfo;

				}
			}
			break;
		default:
			break;
		}
	}
	private void ErrorPromptMessageContrpl (ERRNO _errno)
	{
		// Only one prompt can exist at a time, so repeated taps while one is shown do not stack
		// new prompts.
		if (GameObject.Find ("ErrorPrompt(Clone)") == null) {
			GameObject ErrorP = 	LoadPrefab ("Prefabs/HeroPage/ErrorPrompt", GameObject.Find ("BGPanel").transform);
			ErrorP.GetComponent<ErrorPromptControl> ().initErrorControl (this.gameObject, ErrorType.warning, _errno);
		} 
	}
	
	public void BuyTheItemAfterEffect (SCPackage packet)
	{
		
		// Reports the spent honour price to the profiler tool before the local state changes.
		ChannelManager.Instance.profilerTool.Use(8,myGoods_local.ItemPrice,0d);

		GameObject LoadPage = LoadPrefab ("Prefabs/ArenaSystem/See", this.transform);
		LoadPage.transform.localPosition = new Vector3 (34, 112, 0f);
		
		LoadPage.transform.localScale = new Vector3 (0.9596874f, 1, 1);
		
		
		// Increments the shared list entry and copies its value back, so the list and this cell's
		// record agree.
		myGameManager.HonourShoopInfo.oneHonourGoods [index_date].gainNum ++;
		
		myGoods_date.gainNum = myGameManager.HonourShoopInfo.oneHonourGoods [index_date].gainNum;
		
		// Finds the cooldown by matching the local row ID against the server record id. If no row
		// matches, cdTime keeps its old value.
		for (int i=0; i< myGameManager.LocalHonourShop.HonorList.Count; i ++) {
			if (myGameManager.LocalHonourShop.HonorList [i].ID == myGoods_date.id) {
				myGameManager.HonourShoopInfo.oneHonourGoods [index_date].cdTime = myGameManager.LocalHonourShop.HonorList [i].CD;
				
				myGoods_date.cdTime = myGameManager.HonourShoopInfo.oneHonourGoods [index_date].cdTime;
				break;
			}
		}
		
		
		// Honour is deducted by the local config price, not by a value from the packet.
		myGameManager.UserInfo.honor -= myGoods_local.ItemPrice;
		
		GameObject.Find("ShopPanel(Clone)").GetComponent<ShopPageControl>().setPlayerGemMessage();
		
		if (myGoods_date.cdTime == 0) {
			transform.FindChild ("Describe").GetComponent<UILabel> ().text = "限制购买" + myGoods_date.gainNum.ToString () + "/" + myGoods_local.LimitNum + "次";
		} else {
			// CancelInvoke first keeps only one once-a-second timer running, even when a countdown
			// from ControlTheHonourGoodsMessage is already active.
			CancelInvoke ("EachGoodsCdTime");
			InvokeRepeating ("EachGoodsCdTime", 0, 1f);
			
		}
		
		// Same button rule as in ControlTheHonourGoodsMessage, now using the updated gainNum and
		// cdTime.
		if (myGoods_date.cdTime > 0) {
			transform.FindChild ("Buy").GetComponentInChildren<UISprite> ().spriteName = "strengt_btn_anniuhui";
		} else {
			if (myGoods_date.gainNum < myGoods_local.LimitNum) {
				transform.FindChild ("Buy").GetComponentInChildren<UISprite> ().spriteName = "landing_btn_llan";
			} else {
				
				transform.FindChild ("Buy").GetComponentInChildren<UISprite> ().spriteName = "strengt_btn_anniuhui";
			}
		}
		
		// Grants the purchase by ItemID: 1 adds ItemNum gold, 2 adds ItemNum diamonds. Props merge
		// into an existing stack, while equipment and skills are built from the packet's
		// honorshopOp.
		int Getid = myGoods_local.ItemID;
		
		if (Getid == 1) {
			myGameManager.UserInfo.gold += myGoods_local.ItemNum;
			
		} else if (Getid == 2) {
			myGameManager.UserInfo.diamond += myGoods_local.ItemNum;
			
		} else if (Getid > 1400000 && Getid < 1500000) {
			// isContainTheProp both tests for the prop and adds ItemNum to an existing stack; a
			// new entry with flag 1 is added only when no stack exists.
			bool therebe = isContainTheProp (Getid, myGoods_local.ItemNum);
			if (therebe == false) {
				PBUserPropList PropInfo = new PBUserPropList ();
				PropInfo.ID = Getid;
				PropInfo.Number = myGoods_local.ItemNum;
				PropInfo.flag = 1;
				myGameManager.PropInfo.PropList.Add (PropInfo);
			}
			
		} else if (Getid > 1100000 && Getid < 1200000) {
			GameData.PBEquipListStruct newequiplist = new GameData.PBEquipListStruct ();
			newequiplist.id = packet.body.honorshopOp.id; 
			newequiplist.itemid = packet.body.honorshopOp.itemid; 
			newequiplist.equiplv = 1; 
			// Quality comes from planx as a fraction, e.g. planx 85 gives 0.85.
			newequiplist.equipQuality = packet.body.honorshopOp.planx / 100f;
			newequiplist.isequiped = 0; 
			// Battle value is base value times factor divided by 100, truncated to int: a base of
			// 200 with a factor of 150 gives 300.
			newequiplist.BattleValue = (int)(EquipCommonFunctions.GetBaseEquipValue (newequiplist.equiplv, newequiplist) * EquipCommonFunctions.GetBattleFator (newequiplist) / 100f); 
			// An id of 0 from the packet adds nothing to the list; the same holds for skills
			// below.
			if (newequiplist.id != 0) {
				myGameManager.EquipInfoList.EquipInfoList.Add (newequiplist);
			}
			
		} else if (Getid > 1200000 && Getid < 1400000) {
			PBUserSkillList newSkilllist = new PBUserSkillList ();
			newSkilllist.ID = packet.body.honorshopOp.id;
			newSkilllist.ItemId = packet.body.honorshopOp.itemid;
			newSkilllist.Grade = 1;
			newSkilllist.Dress = 0;
			if (newSkilllist.ID != 0) {
				myGameManager.SkillInfo.SkillList.Add (newSkilllist);
			}
			
		}
		
	
	}
	/// <summary>
	/// Linear search by prop ID. It adds num to the first match and stops, returning false without
	/// changes when nothing matches.
	/// </summary>
	private bool isContainTheProp (int id, int num)
	{
		for (int i = 0; i < myGameManager.PropInfo.PropList.Count; i ++) {
			if (myGameManager.PropInfo.PropList [i].ID == id) {
				myGameManager.PropInfo.PropList [i].Number += num;
				return true;
			}
		}
		return false;
	}
	
	public void ControlTheHonourGoodsMessage (int _index_date ,int _index_local)
	{
		InitGameManager (GameManager.Instance);
		
		// Index = quality − 1: white, green, blue and purple frames for qualities 1 to 4.
		gradeframe = new string[] {"prop_icon_baikuang2", "prop_icon_lvkuang2", "prop_icon_lankuang2", "prop_icon_zikuang2"};
		
		myGoods_date = myGameManager.HonourShoopInfo.oneHonourGoods [_index_date];
		
		index_date = _index_date;

		myGoods_local = myGameManager.LocalHonourShop.HonorList [_index_local];


		GameObject LoadPage = LoadPrefab ("Prefabs/ArenaSystem/See", this.transform);
		LoadPage.transform.localPosition = new Vector3 (34, 112, 0f);
		
		LoadPage.transform.localScale = new Vector3 (0.9596874f, 1, 1);

		
		int ItemId = myGoods_local.ItemID;
		string propIcon = string.Empty;
		string propName = string.Empty;
		int propQuality = 0;
		UIAtlas myAtlas = null;
		string propExplain = string.Empty;

		// Loops do not break, so when several rows share the ID the last one wins. If none
		// matches, the icon and name stay empty and propQuality stays 0.
		if (ItemId > 1100000 && ItemId < 1200000) {
			for (int i =0; i < myGameManager.LocalEqup.equipitem.Count; i++) {
				if (myGameManager.LocalEqup.equipitem [i].ID == ItemId) {
					propIcon = myGameManager.LocalEqup.equipitem [i].Icon.ToString ();
					propName = myGameManager.LocalEqup.equipitem [i].Name;
					propQuality = myGameManager.LocalEqup.equipitem [i].Quality;	
					propExplain = myGameManager.LocalEqup.equipitem [i].Explanation;
					myAtlas = equipAtlas;
				}
			} 

		} else if (ItemId > 1200000 && ItemId < 1400000) {
			for (int i =0; i < myGameManager.LocalSkill.skillList.Count; i++) {
				if (myGameManager.LocalSkill.skillList [i].ID == ItemId) {
					propIcon = myGameManager.LocalSkill.skillList [i].Icon.ToString ();
					propName = myGameManager.LocalSkill.skillList [i].Name;
					propQuality = myGameManager.LocalSkill.skillList [i].Type;	
					propExplain = myGameManager.LocalSkill.skillList [i].Speak;	
					myAtlas = skillAtlas;
				}
			} 

		} else if(ItemId > 1400000 && ItemId < 1500000  || ItemId < 100 ){
			for (int i =0; i < myGameManager.LocalItem.itemProperty.Count; i++) {
				if (myGameManager.LocalItem.itemProperty [i].ID == ItemId) {
					propIcon = myGameManager.LocalItem.itemProperty [i].Icon.ToString ();
					propName = myGameManager.LocalItem.itemProperty [i].Name;
					propQuality = myGameManager.LocalItem.itemProperty [i].Quality;
					propExplain = myGameManager.LocalItem.itemProperty [i].Speak;	
					myAtlas = propAtlas;
				}
			} 
		}
	
		// Needs propQuality from 1 to 4, because gradeframe has four entries; a quality of 0 from
		// an unmatched ID gives index −1 and throws.
		this.transform.FindChild ("Base").GetComponent<UISprite> ().color = HeroCommonFunctions.IconFrameColor [propQuality - 1];
		this.transform.FindChild ("Picture").GetComponent<UISprite> ().atlas = myAtlas;
		this.transform.FindChild ("Picture").GetComponent<UISprite> ().spriteName = propIcon;
		this.transform.FindChild ("PropName").GetComponent<UILabel> ().text = propName;
		this.transform.FindChild ("PropGrade").GetComponent<UISprite> ().spriteName = gradeframe [propQuality-1];
		this.transform.FindChild ("Speak").GetComponent<UILabel> ().text = propExplain;
		SetLabelColor (this.transform.FindChild ("PropName").GetComponent<UILabel> (),propQuality);
		// Both buttons share one handler, which branches on the clicked GameObject's name.
		UIEventListener.Get (this.transform.FindChild ("Buy").gameObject).onClick = new UIEventListener.VoidDelegate (ClickButtonEffect);
		UIEventListener.Get (this.transform.FindChild ("Picture").gameObject).onClick = new UIEventListener.VoidDelegate (ClickButtonEffect);
		
		this.transform.FindChild ("PropNum").GetComponent<UILabel> ().text = myGoods_local.ItemPrice.ToString ();
		
		// Shifts the price label left as the digit count grows, e.g. a price of 250 has three
		// digits and sits at x 50. Prices of 100000 or more use x 32.
		if (myGoods_local.ItemPrice < 10) {
			this.transform.FindChild ("PropNum").localPosition = new Vector3 (60, -62, 0);
		} else if (myGoods_local.ItemPrice > 9 && myGoods_local.ItemPrice < 100) {
			this.transform.FindChild ("PropNum").localPosition = new Vector3 (55, -62, 0);
		} else if (myGoods_local.ItemPrice > 99 && myGoods_local.ItemPrice < 1000) {
			this.transform.FindChild ("PropNum").localPosition = new Vector3 (50, -62, 0);
		} else if (myGoods_local.ItemPrice > 999 && myGoods_local.ItemPrice < 10000) {
			this.transform.FindChild ("PropNum").localPosition = new Vector3 (43, -62, 0);
		} else if (myGoods_local.ItemPrice > 9999 && myGoods_local.ItemPrice < 100000) {
			this.transform.FindChild ("PropNum").localPosition = new Vector3 (37, -62, 0);
		} else {
			this.transform.FindChild ("PropNum").localPosition = new Vector3 (32, -62, 0);
		}
		
		
		// With no cooldown the label shows the count as gainNum/LimitNum. Otherwise
		// EachGoodsCdTime starts at once and repeats every second.
		if (myGoods_date.cdTime == 0) {
			transform.FindChild ("Describe").GetComponent<UILabel> ().text = "限制购买" + myGoods_date.gainNum.ToString () + "/" + myGoods_local.LimitNum + "次";
		} else {
			
			CancelInvoke ("EachGoodsCdTime");
			InvokeRepeating ("EachGoodsCdTime", 0, 1f);
		}

		if (myGoods_date.cdTime > 0) {
			transform.FindChild ("Buy").GetComponentInChildren<UISprite> ().spriteName = "strengt_btn_anniuhui";
		} else {
			if (myGoods_date.gainNum < myGoods_local.LimitNum) {
				transform.FindChild ("Buy").GetComponentInChildren<UISprite> ().spriteName = "landing_btn_llan";
			} else {
				
				transform.FindChild ("Buy").GetComponentInChildren<UISprite> ().spriteName = "strengt_btn_anniuhui";
			}
		}
	}
	
	/// <summary>
	/// Splits seconds into hours, minutes and seconds. Minutes use the parameter; seconds are read
	/// from myGoods_date.cdTime, which is the value passed in here. Example: 3725 gives 1, 2 and 5.
	/// </summary>
	private void SetTimeLabel (int time)
	{
		
		int Time_H = time / 3600;
		int Time_M = time % 3600 / 60;
		int Time_S = myGoods_date.cdTime % 3600 % 60;
		
		// The eight branches zero-pad each part below 10, so 3725 falls to the last branch and
		// reads "01:02:05". Hours above 99 print with all their digits.
		if (Time_H > 9 && Time_M > 9 && Time_S > 9) {
			transform.FindChild ("Describe").GetComponent<UILabel> ().text = Time_H + ":" + Time_M + ":" + Time_S + "后可购买";
		} else if (Time_H < 10 && Time_M > 9 && Time_S > 9) {
			transform.FindChild ("Describe").GetComponent<UILabel> ().text = "0" + Time_H + ":" + Time_M + ":" + Time_S +"后可购买";
		} else if (Time_H > 9 && Time_M < 10 && Time_S > 9) {
			transform.FindChild ("Describe").GetComponent<UILabel> ().text = Time_H + ":0" + Time_M + ":" + Time_S + "后可购买";
		} else if (Time_H > 9 && Time_M > 9  && Time_S < 10) {
			transform.FindChild ("Describe").GetComponent<UILabel> ().text = Time_H + ":" + Time_M + ":0" + Time_S + "后可购买";
		} else if (Time_H < 10 && Time_M > 9  && Time_S < 10) {
			transform.FindChild ("Describe").GetComponent<UILabel> ().text = "0" + Time_H + ":" + Time_M + ":0" + Time_S + "后可购买";
		} else if (Time_H > 9 && Time_M < 10  && Time_S < 10) {
			transform.FindChild ("Describe").GetComponent<UILabel> ().text = Time_H + ":0" + Time_M + ":0" + Time_S + "后可购买";
		} else if (Time_H < 10 && Time_M < 10  && Time_S > 9) {
			transform.FindChild ("Describe").GetComponent<UILabel> ().text = "0" + Time_H + ":0" + Time_M + ":" + Time_S + "后可购买";
		} else {
			transform.FindChild ("Describe").GetComponent<UILabel> ().text = "0" + Time_H + ":0" + Time_M + ":0" + Time_S + "后可购买";
		}
		
	}
	
	private void EachGoodsCdTime ()
	{
		
		// Runs once a second from InvokeRepeating and shows the remaining time while cdTime is
		// positive.
		if (myGoods_date.cdTime > 0) {
			
			SetTimeLabel (myGoods_date.cdTime);
			
		} else {
			// GameManager counts cdTime down; the button and the count label are restored once it
			// reads 0.
			if (myGoods_date.gainNum < myGoods_local.LimitNum) {
				transform.FindChild ("Buy").GetComponentInChildren<UISprite> ().spriteName = "landing_btn_llan";
			} else {
				transform.FindChild ("Buy").GetComponentInChildren<UISprite> ().spriteName = "strengt_btn_anniuhui";
			}
			
			transform.FindChild ("Describe").GetComponent<UILabel> ().text = "限制购买" + myGoods_date.gainNum.ToString () + "/" + myGoods_local.LimitNum + "次";
		}
	}
	
	/// <summary>
	/// Sets the label's main colour for grades 1 to 4; any other grade leaves the colour unchanged.
	/// </summary>
	private void SetLabelColorFull(UILabel _item,int _grade)
	{
		Color white = new Color (244 / 255f, 243 / 255f, 220 / 255f,255/255f);
		Color green = new Color (144 / 255f, 255 / 255f, 0 / 255f,255/255f);
		Color blue = new Color (0 / 255f, 194 / 255f, 255 / 255f,255/255f);
		Color purple = new Color (230 / 255f, 118 / 255f, 0 / 255f,255/255f);
		
		switch (_grade) {
		case 1:
			_item.color = white;
			break;
		case 2:
			_item.color = green;
			break;
		case 3:
			_item.color = blue;
			break;
		case 4:
			_item.color = purple;
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Same mapping with slightly different shades, but it sets only the label's bottom gradient
	/// colour; grades outside 1 to 4 change nothing.
	/// </summary>
	private void SetLabelColor(UILabel _item,int _grade)
	{
		Color white = new Color (173 / 255f, 173 / 255f, 173 / 255f,255/255f);
		Color green = new Color (169 / 255f, 255 / 255f, 0 / 255f,255/255f);
		Color blue = new Color (0 / 255f, 181 / 255f, 255 / 255f,255/255f);
		Color purple = new Color (255 / 255f, 125 / 255f, 0 / 255f,255/255f);
		
		switch (_grade) {
		case 1:
			_item.gradientBottom = white;
			break;
		case 2:
			_item.gradientBottom = green;
			break;
		case 3:
			_item.gradientBottom = blue;
			break;
		case 4:
			_item.gradientBottom = purple;
			break;
		default:
			break;
		}
	}
}
