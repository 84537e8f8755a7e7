/*
 * Shows the four core-equipment slots of the hero whose ID is in
 * GameManager.Instance.UserInfo.HeroConOutHeroStruct, and lets the player spend prop 1400001 to
 * ask the server for a new set. Start reads the owned count and the hero record, fills the slots,
 * wires the close and change buttons and picks the change button sprite. A change click sends a
 * network request and sets issendmessage, which blocks every click until onMessageSuccessCallback
 * or onMessageFailCallback clears it. On success the hero's core1–core4 are copied from the reply,
 * the local count drops by corecost and the slots are redrawn.
 */
using UnityEngine;
using lolprotocol;
using GameData;

public class HeroCoreEquipPageSetting : HeroCommonFunctions
{
	/// <summary>
	/// Hierarchy paths resolved through FindObjectWithPath; item1–item4 are filled from core1–core4
	/// in that order by SetCoreEquipContents.
	/// </summary>
	private string coreitem1 = "HeroCoreEquipPanel/HeroCoreContents/ContentBround/itemBround/item1";
	private string coreitem2 = "HeroCoreEquipPanel/HeroCoreContents/ContentBround/itemBround/item2";
	private string coreitem3 = "HeroCoreEquipPanel/HeroCoreContents/ContentBround/itemBround/item3";
	private string coreitem4 = "HeroCoreEquipPanel/HeroCoreContents/ContentBround/itemBround/item4";
	private string changBut = "HeroCoreEquipPanel/HeroCoreContents/ContentBround/ChangeBut";
	private string closeBut = "HeroCoreEquipPanel/HeroConButs/HeroConCloseBut";
	private string coreownValue = "HeroCoreEquipPanel/HeroCoreContents/ContentBround/currentOwnLable/Value";
	private string corecostValue = "HeroCoreEquipPanel/HeroCoreContents/ContentBround/currentCostLable/Value";
	/// <summary>
	/// Cached count of prop 1400001, compared with corecost both for the button sprite and for
	/// deciding whether a change click sends a request.
	/// </summary>
	private int coreOwn;
	/// <summary>
	/// Fixed price of one change; it is shown in the cost label and subtracted locally by
	/// ChangeResout after a successful reply.
	/// </summary>
	private int corecost = 1;
	private PBHeroListStruct herostruct;
	/// <summary>
	/// True between sending the change request and getting either callback; while true
	/// ListenButEvent ignores every button, close included.
	/// </summary>
	private bool issendmessage;
	/// <summary>
	/// When set, closing reactivates this object instead of rebuilding HeroCommonPanel, and a
	/// successful change also increments GetExcelLocalStruct.taskAddNum.
	/// </summary>
	public GameObject lastpage;
	void Start ()
	{
		// No break, so if the ID appears more than once the last entry wins; if it is absent
		// coreOwn stays 0 and the change button shows the not-enough sprite.
		foreach (PBUserPropList userPropList in GameManager.Instance.PropInfo.PropList) {
			if (userPropList.ID == 1400001)
				coreOwn = userPropList.Number;
		}
		// Must be set before SetCoreEquipContents, which reads core1–core4 from it.
		herostruct = GetExcelLocalStruct.GetPBHeroListStructByID (GameManager.Instance.UserInfo.HeroConOutHeroStruct);
		SetCoreEquipContents ();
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
		
		// With corecost 1: coreOwn 0 gives "strengt_btn_anniuhui", coreOwn 1 or more gives
		// "landing_btn_slv".
		if (coreOwn < corecost) {
			bround = "strengt_btn_anniuhui";
		}else{
			bround="landing_btn_slv";
		}
		FindObjectWithPath (changBut).transform.FindChild ("Background").GetComponent <UISprite> ().spriteName = bround;
	}
	private void SetCoreEquipContents ()
	{
		SetOneItemContents (FindObjectWithPath (coreitem1), herostruct.core1, "canget1");
		SetOneItemContents (FindObjectWithPath (coreitem2), herostruct.core2, "canget2");
		SetOneItemContents (FindObjectWithPath (coreitem3), herostruct.core3, "canget3");
		SetOneItemContents (FindObjectWithPath (coreitem4), herostruct.core4, "canget4");
		GetObjectLable (corecostValue).text = corecost.ToString ();
		GetObjectLable (coreownValue).text = coreOwn.ToString ();
	}

	/// <summary>
	/// Checks only the direct children of iconColorFrame for one named butname, so a redraw can
	/// find the CanGet or NoOpen marker left by the previous draw.
	/// </summary>
	private bool isHasItemObject (GameObject parent, string butname)
	{
		Transform iconsParent = parent.transform.FindChild ("iconColorFrame");
		for (int i=0; i<iconsParent.childCount; i++) {
			if (iconsParent.GetChild (i).transform.name == butname) {
				return true;
			}
		}
		return false;
	}

	private void SetOneItemContents (GameObject parent, int coreitemID, string butname)
	{
		// Removes the old marker before a new one may be added; Destroy takes effect at the end of
		// the frame, so both exist briefly under the same name.
		if (isHasItemObject(parent,butname))
			Destroy (parent.transform.FindChild ("iconColorFrame").FindChild (butname).gameObject);
		PBCoreEquipProperty coreEquip = GetExcelLocalStruct.GetCoreEquipStructByitemID (coreitemID);
		PBEquipItem equipItem = GetExcelLocalStruct.GetPBEquipItem (coreEquip.EquipId);
		if (coreitemID != 0) {
			UILabel nameLabel = parent.transform.FindChild ("iemName").GetComponent<UILabel> ();
			// Quality is 1-based: Quality 1 reads equipfontcolor[0] and IconFrameColor[0].
			nameLabel.color = GetColorByV4 (equipfontcolor [equipItem.Quality - 1]);
			nameLabel.text = equipItem.Name;
			UILabel propertyLabel = parent.transform.FindChild ("baseproperty").GetComponent<UILabel> ();
			propertyLabel.text = GetExcelLocalStruct.GetProTypeStruct (coreEquip.AddType).RatioName + "+" + GetAddValueLable (CoreType.CoreType_Equip, coreitemID);
			propertyLabel.color = GetColorByV4 (GetCoreEquipColorV4 (coreitemID, herostruct,CoreType.CoreType_Equip));
			
			// When the extra value applies, the frame shows the item's colour and icon; otherwise
			// a CanGet marker named after the slot is added and its click reaches ListenButEvent,
			// where "canget1"–"canget4" open the access page for that slot's core ID.
			if(IsAddCoreEquipExtraValue(coreEquip,herostruct)){
				parent.transform.FindChild ("iconColorFrame").GetComponent<UISprite> ().color = IconFrameColor[equipItem.Quality-1];
				parent.transform.FindChild ("iconColorFrame/icon").GetComponent<UISprite> ().spriteName = equipItem.Icon.ToString();				
			}else{
				GameObject butObj = GameObject.Instantiate (Resources.Load ("Prefabs/HeroContersPage/HeroCoreEquipRes/CanGet",typeof(GameObject)) as GameObject) as GameObject;
				butObj.transform.parent=parent.transform.FindChild("iconColorFrame");
				// Offsets the marker three units below the frame centre.
				butObj.transform.localPosition=Vector3.up*-3;
				butObj.transform.localScale=Vector3.one;
				butObj.transform.name=butname;
				UIEventListener.Get(butObj).onClick=ListenButEvent;
			}
		} else {
			// ID 0 clears both labels and adds a NoOpen marker with no click listener.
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
		if(!issendmessage){
		switch (but.name) {
		case "HeroConCloseBut":
		// Without a previous page, rebuilds HeroCommonPanel and puts TeamContents inside it.
		if (lastpage == null) {
		GameObject heroPageComm = GetExcelLocalStruct.LoadPage ("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
		CreateChildPanel ("Prefabs/HeroContersPage/Heroteam/TeamContents", "TeamContents", heroPageComm);
				} else
					lastpage.SetActive (true);
				Destroy (gameObject);
			GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
				break;
			case "ChangeBut":
			// Enough props: sends CS_REQ_CMD_HERO_CHANGE_CORE for the current hero with an empty
			// PBUserProp; the count itself is only reduced once the success callback arrives.
			if (coreOwn >= corecost) {
						GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
						PBUserProp nouse=new PBUserProp();
						GameManager.Instance.NetworkManager.SendCoreChangeReq (GameManager.Instance.UserInfo.HeroConOutHeroStruct, herostruct.itemid,nouse, CS_CMD.CS_REQ_CMD_HERO_CHANGE_CORE,1);
					issendmessage=true;
				} else {
					GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
					// Not enough: opens PropWindowPanel3 under the UI panel, passes the position
					// of 1400001 in LocalItem.itemProperty (-1 if absent) and hands it this page
					// as lastPage.
					CannotOpenThirdPropPage cannotOpenPage = LoadPrefab ("Prefabs/PropPage/PropWindowPanel3", GameObject.Find ("UI Root/Camera/Anchor/UIPanel").transform).GetComponent<CannotOpenThirdPropPage> ();
					int tokenIndex=-1;
					for (int i=0; i<GameManager.Instance.LocalItem.itemProperty.Count; i++) {
						if (GameManager.Instance.LocalItem.itemProperty [i].ID == 1400001) {
							tokenIndex=i;
							break;
						}
					}
					cannotOpenPage.SetLabelContent (tokenIndex);
					cannotOpenPage.lastPage = gameObject;
				}
				
				break;
			case "canget1":
				EnterAccessPage(herostruct.core1);
				break;
			case "canget2":
				EnterAccessPage(herostruct.core2);
				break;
			case "canget3":
				EnterAccessPage(herostruct.core3);
				break;
			case "canget4":
				EnterAccessPage(herostruct.core4);
				break;
			}
		}	
	}
	/// <summary>
	/// Subtracts corecost from the shared PropInfo entry and mirrors it into coreOwn, e.g. 3
	/// becomes 2, then redraws the slots; the button sprite is refreshed by the caller afterwards.
	/// </summary>
	public void ChangeResout()
	{
		foreach (PBUserPropList userPropList in GameManager.Instance.PropInfo.PropList) {
			if(userPropList.ID==1400001){
				userPropList.Number-=corecost;
				coreOwn=userPropList.Number;
			}
		}
		SetCoreEquipContents ();
	}
	/// <summary>
	/// Rereads the count from PropInfo, taking the first matching entry, then redraws the slots and
	/// the button sprite.
	/// </summary>
	public void ChangeCoreNumAfterBuy ()
	{
		for (int i=0; i<GameManager.Instance.PropInfo.PropList.Count; i++) {
			if (GameManager.Instance.PropInfo.PropList [i].ID == 1400001) {
				coreOwn = GameManager.Instance.PropInfo.PropList [i].Number;
				break;
			}
		}
		SetCoreEquipContents ();
		ChageButBround ();
	}
	/// <summary>
	/// Stores the chosen core ID and sets isClosingEquip, which HeroFateSeting's close button later
	/// checks and clears to re-enable the TeamContents buttons, then replaces this page with
	/// AccessPanel.
	/// </summary>
	void EnterAccessPage (int coreEquipID)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
		GetExcelLocalStruct.currentCoreEquipID = coreEquipID;
		GetExcelLocalStruct.isClosingEquip = true;
		GetExcelLocalStruct.LoadPage ("Prefabs/HeroContersPage/HeroAccess/AccessPanel", "AccessPanel");
		Destroy (gameObject);
	}

	/// <summary>
	/// Reports one use of prop 1400001 at its current shop price NowPce; nothing is reported if the
	/// shop list has no entry for it.
	/// </summary>
	void PropProfilerTool ()
	{
		int itemid = 1400001;
		PBShopProperty pbShop = GameManager.Instance.LocalShoop.ShopList.Find (
			delegate(PBShopProperty shopItem) {
			return shopItem.ItemID == itemid;
		});
		if (pbShop != null) {
			ChannelManager.Instance.profilerTool.Use(itemid,1,pbShop.NowPce);//在需要统计时调用，在操作成功后的网络回调中调用
		}
	}

	
	/// <summary>
	/// Copies core1–core4 from the first hero in the reply into the matching entry of HeroListInfo
	/// and saves it locally.
	/// </summary>
	protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet) {			
		switch ( name ){
  				case NET_MSG_NAME.CORE_EQUIP_CHANGE:
			PropProfilerTool();
			foreach (PBHeroListStruct hero in GameManager.Instance.HeroInfoList.HeroListInfo) { 
					if(hero.id==GameManager.Instance.UserInfo.HeroConOutHeroStruct)
					{
						hero.core1=packet.body.actorList.heroInfo.heroList[0].core1;
						hero.core2=packet.body.actorList.heroInfo.heroList[0].core2;
						hero.core3=packet.body.actorList.heroInfo.heroList[0].core3;
						hero.core4=packet.body.actorList.heroInfo.heroList[0].core4;
						SaveLocalHeroData(hero);
						break;
					}
				}
			// The count is reduced before the sprite is chosen so the sprite reflects the new
			// count; the flag is cleared last.
			ChangeResout ();
			ChageButBround();
			issendmessage=false;
			if (lastpage != null) {
				GetExcelLocalStruct.taskAddNum ++;
			}
			break;	
			default:
			// Any other message name also clears the flag, so the page cannot stay blocked.
			issendmessage=false;
			Debug.Log("消息回调失败: 没有对应消息名");break;
			}
	}
	
	/// <summary>
	/// A failed change or any other failure clears the flag without touching the count or the
	/// slots.
	/// </summary>
	protected override void onMessageFailCallback(NET_MSG_NAME name) {
		switch ( name ){
			case NET_MSG_NAME.CORE_EQUIP_CHANGE:
				issendmessage=false;break;default: issendmessage=false;
			Debug.Log("消息回调失败: 没有对应消息名");break;
			}
	}

	
}
