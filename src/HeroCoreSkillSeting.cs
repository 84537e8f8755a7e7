/*
 * Shows the four belong-skill slots of the hero in
 * GameManager.Instance.UserInfo.HeroConOutHeroStruct and lets the player spend prop 1400002 to
 * request a new set, with the same flow as the core-equipment page. Start plays the opening scale
 * tweens, reads the hero record and the owned count, fills the slots from belong1–belong4, wires
 * the buttons and picks the change button sprite. A change click sends
 * CS_REQ_CMD_HERO_CHANGE_BELONG and sets issendMessage, which blocks all clicks until a callback
 * for BELONG_SKILL_CHANGE arrives. On success the hero's belong fields are copied from the reply,
 * the count drops by corecost and everything is redrawn.
 */
using UnityEngine;
using GameData;
using lolprotocol;

public class HeroCoreSkillSeting : HeroCommonFunctions
{
	/// <summary>
	/// Hierarchy paths resolved through FindObjectWithPath; item1–item4 take belong1–belong4 in
	/// that order.
	/// </summary>
	private string coreitem1="HeroCoreSkillPanel/HeroCoreContents/ContentBround/itemBround/item1";
	private string coreitem2="HeroCoreSkillPanel/HeroCoreContents/ContentBround/itemBround/item2";
	private string coreitem3="HeroCoreSkillPanel/HeroCoreContents/ContentBround/itemBround/item3";
	private string coreitem4="HeroCoreSkillPanel/HeroCoreContents/ContentBround/itemBround/item4";
	private string changBut="HeroCoreSkillPanel/HeroCoreContents/ContentBround/ChangeBut";
	private string closeBut="HeroCoreSkillPanel/HeroConButs/HeroConCloseBut";
	private string coreownValue="HeroCoreSkillPanel/HeroCoreContents/ContentBround/currentOwnLable/Value";
	private string corecostValue="HeroCoreSkillPanel/HeroCoreContents/ContentBround/currentCostLable/Value";
	/// <summary>
	/// Cached count of prop 1400002; it decides the button sprite and whether a change click sends
	/// a request or opens the purchase window.
	/// </summary>
	private int coreOwn;
	/// <summary>
	/// Price of one change, shown in the cost label and subtracted locally after success.
	/// </summary>
	private int corecost=1;
	private PBHeroListStruct herostruct;
	/// <summary>
	/// Set after the change request is sent and cleared only by the BELONG_SKILL_CHANGE success or
	/// fail branches.
	/// </summary>
	private bool issendMessage;
	/// <summary>
	/// If set, closing reactivates it instead of rebuilding HeroCommonPanel with SkillContents, and
	/// success increments taskAddNum.
	/// </summary>
	public GameObject lastpage;
	void Start ()
	{
		// Adds the scale tween to the three child groups; FindChild throws if any of these
		// children is missing.
		CommonFunctionControl.AddTweenScale (transform.FindChild ("HeroConCase").gameObject,CommonFunctionControl.SurfaceType.Middle_small_page);
		CommonFunctionControl.AddTweenScale (transform.FindChild ("HeroConButs").gameObject,CommonFunctionControl.SurfaceType.Middle_small_page);
		CommonFunctionControl.AddTweenScale (transform.FindChild ("HeroCoreContents").gameObject,CommonFunctionControl.SurfaceType.Middle_small_page);
		herostruct = GetExcelLocalStruct.GetPBHeroListStructByID (GameManager.Instance.UserInfo.HeroConOutHeroStruct);
		// No break, so a repeated ID leaves the last entry's count; a missing ID leaves coreOwn at
		// 0.
		foreach (PBUserPropList userPropList in GameManager.Instance.PropInfo.PropList) {
			if(userPropList.ID==1400002)
				coreOwn=userPropList.Number;
		}
		SetCoreSkillUI ();
		AddCoreButListen ();
		ChageButBround ();
	}
	void OnDestroy ()
	{
		ClearAll ();
		Resources.UnloadUnusedAssets ();
	}
	void ClearAll ()
	{
		herostruct = null;
		lastpage = null;
	}
	private void ChageButBround ()
	{
		string bround = string.Empty;
		
		// With corecost 1, coreOwn 0 gives the "strengt_btn_anniuhui" sprite and any count of 1 or
		// more gives "landing_btn_slv".
		if (coreOwn < corecost) {
			bround = "strengt_btn_anniuhui";
		}else{
			bround="landing_btn_slv";
		}
		FindObjectWithPath (changBut).transform.FindChild ("Background").GetComponent <UISprite> ().spriteName = bround;
	}
	private void SetCoreSkillUI ()
	{
		SetOneItemContents (FindObjectWithPath (coreitem1), herostruct.belong1, "canget1");
		SetOneItemContents (FindObjectWithPath (coreitem2), herostruct.belong2, "canget2");
		SetOneItemContents (FindObjectWithPath (coreitem3), herostruct.belong3, "canget3");
		SetOneItemContents (FindObjectWithPath (coreitem4), herostruct.belong4, "canget4");
		GetObjectLable(corecostValue).text=corecost.ToString();
		GetObjectLable(coreownValue).text=coreOwn.ToString();
	}

	/// <summary>
	/// Looks only at direct children of iconColorFrame, so it finds the marker a previous draw
	/// added under the slot's name.
	/// </summary>
	private bool isHasSkillItemObject (GameObject parent,string butname)
	{
		Transform iconsParent = parent.transform.FindChild ("iconColorFrame");
		for (int i=0; i<iconsParent.childCount; i++) {
			if(iconsParent.GetChild(i).transform.name==butname)
			{
				return true;
			}
		}
		return false;
	}
	private void SetOneItemContents (GameObject parent, int coreitemID, string butname)
	{
		// Removes the previous marker so each redraw leaves at most one marker per slot after the
		// frame ends.
		if (isHasSkillItemObject(parent,butname)) {
			Destroy ((parent.transform.FindChild ("iconColorFrame").FindChild (butname)).gameObject);
		}

		PBBelongSkillProperty belongSkill=GetExcelLocalStruct.GetBelongStructByItemId(coreitemID);
		if (coreitemID != 0) {
			// Skill Type is 1-based: Type 1 picks equipfontcolor[0] and IconFrameColor[0].
			PBSkillItem skillItem=GetExcelLocalStruct.GetSkillItem(belongSkill.SkillId);
			parent.transform.FindChild ("iemName").GetComponent<UILabel> ().color = GetColorByV4 (equipfontcolor [skillItem.Type - 1]);
			parent.transform.FindChild ("iemName").GetComponent<UILabel> ().text = skillItem.Name;
			parent.transform.FindChild ("baseproperty").GetComponent<UILabel> ().text = GetExcelLocalStruct.GetProTypeStruct (belongSkill.AddType).RatioName + "+" + GetAddValueLable (CoreType.CoreType_Skill, coreitemID);
			parent.transform.FindChild ("baseproperty").GetComponent<UILabel> ().color = GetColorByV4 (GetCoreEquipColorV4 (coreitemID, herostruct,CoreType.CoreType_Skill));

			// When the extra value applies, the frame shows the skill icon; otherwise a clickable
			// CanGet marker named "cangetN" is added, which ListenButEvent maps back to belongN.
			if(isAddCoreSkillExtraValue(belongSkill,herostruct)){
				parent.transform.FindChild ("iconColorFrame").GetComponent<UISprite> ().color = IconFrameColor[skillItem.Type-1];
				parent.transform.FindChild ("iconColorFrame/icon").GetComponent<UISprite> ().spriteName = skillItem.Icon.ToString();				
			}else{
				GameObject butObj = GameObject.Instantiate (Resources.Load ("Prefabs/HeroContersPage/HeroCoreEquipRes/CanGet",typeof(GameObject)) as GameObject) as GameObject;
				butObj.transform.parent=parent.transform.FindChild("iconColorFrame");
				butObj.transform.localPosition=Vector3.up*-3;
				butObj.transform.localScale=Vector3.one;
				butObj.transform.name=butname;
				UIEventListener.Get(butObj).onClick=ListenButEvent;
			}
		} else {
			// ID 0 blanks both labels and adds a NoOpen marker without a listener.
			parent.transform.FindChild ("iemName").GetComponent<UILabel> ().text = string.Empty;
			parent.transform.FindChild ("baseproperty").GetComponent<UILabel> ().text = string.Empty;
			GameObject butObj = GameObject.Instantiate (Resources.Load ("Prefabs/HeroContersPage/HeroCoreEquipRes/NoOpen",typeof(GameObject)) as GameObject) as GameObject;
			butObj.transform.parent=parent.transform.FindChild("iconColorFrame");
			butObj.transform.localPosition=Vector3.zero;
			butObj.transform.localScale=Vector3.one;
			butObj.transform.name=butname;
		}		
	}
	private void AddCoreButListen ()
	{
		UIEventListener.Get (FindObjectWithPath (closeBut)).onClick = ListenButEvent;
		UIEventListener.Get (FindObjectWithPath (changBut)).onClick = ListenButEvent;
	}
	private void ListenButEvent (GameObject but)
	{
		// Every click is dropped while a change request is pending.
		if(!issendMessage){
		switch (but.name) {
		case "HeroConCloseBut":
		if (lastpage == null) {
		GameObject heroPageComm = GetExcelLocalStruct.LoadPage ("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
		CreateChildPanel ("Prefabs/HeroContersPage/HeroSkill/SkillContents", "SkillContents", heroPageComm);

				} else
					lastpage.SetActive (true);
			GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
				Destroy (gameObject);
				break;
			case "ChangeBut":
			// Enough props: plays the click sound and sends the request with an empty PBUserProp;
			// the count is reduced only in the success callback.
			if (coreOwn >= corecost) {
						GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
		PBUserProp pup=new PBUserProp();
						GameManager.Instance.NetworkManager.SendCoreChangeReq(GameManager.Instance.UserInfo.HeroConOutHeroStruct, herostruct.itemid,pup, CS_CMD.CS_REQ_CMD_HERO_CHANGE_BELONG,1);
						issendMessage=true;
				} else {
					GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
					// Not enough: opens PropWindowPanel3, gives it the index of 1400002 in
					// LocalItem.itemProperty (-1 if absent) and this page as lastPage.
					CannotOpenThirdPropPage cannotOpenPage = LoadPrefab ("Prefabs/PropPage/PropWindowPanel3", GameObject.Find ("UI Root/Camera/Anchor/UIPanel").transform).GetComponent<CannotOpenThirdPropPage> ();
					int tokenIndex=-1;
					for (int i=0; i<GameManager.Instance.LocalItem.itemProperty.Count; i++) {
						if (GameManager.Instance.LocalItem.itemProperty [i].ID == 1400002) {
							tokenIndex=i;
							break;
						}
					}
					cannotOpenPage.SetLabelContent (tokenIndex);
					cannotOpenPage.lastPage = gameObject;
				}
				
				break;
			case "canget1":
				EnterAccessPage(herostruct.belong1);
				break;
			case "canget2":
				EnterAccessPage(herostruct.belong2);
				break;
			case "canget3":
				EnterAccessPage(herostruct.belong3);
				break;
			case "canget4":
				EnterAccessPage(herostruct.belong4);
				break;
			}
		}	
	}
	/// <summary>
	/// Lowers the shared PropInfo count by corecost, e.g. 2 becomes 1, copies it to coreOwn and
	/// redraws; the caller refreshes the sprite afterwards.
	/// </summary>
	private void ChangeSkillResoult ()
	{
		foreach (PBUserPropList userPropList in GameManager.Instance.PropInfo.PropList) {
			if(userPropList.ID==1400002){
				userPropList.Number-=corecost;
				coreOwn=userPropList.Number;
			}
		}
		SetCoreSkillUI ();
	}

	/// <summary>
	/// Rereads the first matching PropInfo entry, then redraws the slots and the sprite.
	/// </summary>
	public void ChangeCoreNumAfterBuy ()
	{
		for (int i=0; i<GameManager.Instance.PropInfo.PropList.Count; i++) {
			if (GameManager.Instance.PropInfo.PropList [i].ID == 1400002) {
				coreOwn = GameManager.Instance.PropInfo.PropList [i].Number;
				break;
			}
		}
		SetCoreSkillUI ();
		ChageButBround ();
	}
	/// <summary>
	/// Sets skillClothEquip, which HeroFateSeting's close button checks and clears to re-enable the
	/// SkillContents buttons, stores the chosen ID and swaps this page for AccessPanel.
	/// </summary>
	void EnterAccessPage (int coreEquipID)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
		GetExcelLocalStruct.currentCoreEquipID = coreEquipID;
		GetExcelLocalStruct.skillClothEquip = true;
		GetExcelLocalStruct.LoadPage ("Prefabs/HeroContersPage/HeroAccess/AccessPanel", "AccessPanel");
		Destroy (gameObject);
	}

	/// <summary>
	/// Reports one use of prop 1400002 at its shop price; skipped when the shop list has no such
	/// item.
	/// </summary>
	void PropProfilerTool ()
	{
		int itemid = 1400002;
		PBShopProperty pbShop = GameManager.Instance.LocalShoop.ShopList.Find (
			delegate(PBShopProperty shopItem) {
			return shopItem.ItemID == itemid;
		});
		if (pbShop != null) {
			ChannelManager.Instance.profilerTool.Use(itemid,1,pbShop.NowPce);//在需要统计时调用，在操作成功后的网络回调中调用
		}
	}
	
	/// <summary>
	/// Copies belong1–belong4 from the first hero in the reply into the matching HeroListInfo entry
	/// and saves it.
	/// </summary>
	protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet) {
		switch ( name ){
		case NET_MSG_NAME.BELONG_SKILL_CHANGE:
			PropProfilerTool();
			foreach (PBHeroListStruct hero in GameManager.Instance.HeroInfoList.HeroListInfo) { 
				if(hero.id==GameManager.Instance.UserInfo.HeroConOutHeroStruct)
				{
					hero.belong1=packet.body.actorList.heroInfo.heroList[0].belong1;
					hero.belong2=packet.body.actorList.heroInfo.heroList[0].belong2;
					hero.belong3=packet.body.actorList.heroInfo.heroList[0].belong3;
					hero.belong4=packet.body.actorList.heroInfo.heroList[0].belong4;
					SaveLocalHeroData(hero);
					break;
				}
			}
			// The count is reduced before the sprite is picked, then the flag is cleared so clicks
			// work again.
			ChangeSkillResoult ();
			ChageButBround();
			issendMessage=false;
			if (lastpage != null) {
				GetExcelLocalStruct.taskAddNum ++;
			}
			break;
		default:
			// Other message names only log an error; issendMessage is left as it is.
			Debug.LogError("消息回调失败: 没有对应消息名");break;
			}
	}
	
	/// <summary>
	/// Only a BELONG_SKILL_CHANGE failure clears the flag; other names just log an error.
	/// </summary>
	protected override void onMessageFailCallback(NET_MSG_NAME name) {
		switch ( name ){
		case NET_MSG_NAME.BELONG_SKILL_CHANGE:
			issendMessage=false;
			break;
		default:
			Debug.LogError("消息回调失败: 没有对应消息名");break;
		}
	}
}
