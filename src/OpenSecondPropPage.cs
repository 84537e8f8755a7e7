/*
 * Fills a small popup that lists up to four rewards, each shown as a name label and a count label.
 * After the popup is created, a caller passes parallel arrays of ids and counts to SetPropContent.
 * That method takes the GameManager singleton, resolves each id to a name by its numeric range
 * against the manager's local tables, and writes the text into fixed child paths. Start stops
 * input on the prop list panel underneath. Both buttons destroy the popup, regroup that list and
 * restore its input.
 */
using UnityEngine;
using GameData;

public class OpenSecondPropPage : GameBehaviour {
	string return_btn_path = "FramePanel/Frame/ReturnProp";
	string ok_btn_path = "BottomPanel/Ok";
	/// <summary>
	/// Slot k of these two arrays holds the name and count label paths for the k-th row; Awake
	/// fills all four slots.
	/// </summary>
	string[] item_name_path = new string[4];
	string[] item_num_path = new string[4];
	
	//本地数据
	private GameData.PBItem localPropInfo;
	/// <summary>
	/// These fields hold the last table that SetPropContent read, and ClearAll empties them; the
	/// chip, soul and sign tables are read straight from the manager instead.
	/// </summary>
	private GameData.PBSkill localSkillInfo;
	private GameData.PBEquip localEquipInfo;
	private GameData.PBHero localHeroInfo;
	
	// GameManager
	private GameManager myGameManager = null;
	
	// Use this for initialization
	void Awake()
	{
		item_name_path[0] = "FramePanel/Frame/Base/Item1";
		item_num_path[0] = "FramePanel/Frame/Base/Item1/Num";
		
		item_name_path[1] = "FramePanel/Frame/Base/Item2";
		item_num_path[1] = "FramePanel/Frame/Base/Item2/Num";
		
		item_name_path[2] = "FramePanel/Frame/Base/Item3";
		item_num_path[2] = "FramePanel/Frame/Base/Item3/Num";
		
		item_name_path[3] = "FramePanel/Frame/Base/Item4";
		item_num_path[3] = "FramePanel/Frame/Base/Item4/Num";
		
		gameObject.AddComponent("Adapter");
		
		CommonFunctionControl.AddTweenScale(transform.FindChild("FramePanel").gameObject,CommonFunctionControl.SurfaceType.Middle_small_page);
	}
	void Start()
	{
		//取消网络loading
		if (getLoadingObject().activeSelf) {
			getLoadingObject().GetComponent<NetworkLoadControl>().setActiveAnim(false);
		}
		
		AddAllButton();
		
		// Turns off every BoxCollider under the list panel so it takes no clicks while the popup
		// is open; both buttons turn them back on.
		SettingBoxColliderActive("PropPanel(Clone)", false);
	}
	
	//Init GameManger
	void InitGameManager(GameManager manager){
		myGameManager = manager;
	}
		
	/// <summary>
	/// Drops this component's references before asking Unity to unload assets that nothing
	/// references any more.
	/// </summary>
	void OnDestroy(){
		XTool.XDebug.Log("Clear unused asset");
		ClearAll();
		Resources.UnloadUnusedAssets();
	}
	
	void ClearAll(){
		localPropInfo = null;
		localSkillInfo = null;
		localEquipInfo = null;
		localHeroInfo = null;
		myGameManager = null;
	}
	
	void ClickButtonEffect(GameObject Button)
	{
		string buttonname = Button.name;
		
		myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
		
		switch(buttonname)
		{
		// Both buttons do the same three things: Destroy removes the popup at the end of the
		// frame, the list is regrouped, and its colliders are enabled again.
		case "ReturnProp":
			Destroy(GameObject.Find ("PropWindowPanel1(Clone)"));
			GameObject.Find("PropPanel(Clone)").GetComponent<PropPageControl>().GroupingWithProp();
			SetBoxColliderActive("PropPanel(Clone)",true);
			break;
		case "Ok":
			Destroy (GameObject.Find ("PropWindowPanel1(Clone)"));
			GameObject.Find("PropPanel(Clone)").GetComponent<PropPageControl>().GroupingWithProp();
			SetBoxColliderActive("PropPanel(Clone)",true);
			break;
		}
	}
	
	void SettingBoxColliderActive(string _pagename, bool _isActive)
	{
		// GameObject.Find returns null when no active object has this name, so the panel must
		// exist and be active or this line throws.
		BoxCollider[] havingBoxObj = GameObject.Find(_pagename).GetComponentsInChildren<BoxCollider>();
		
		for( int i = 0; i< havingBoxObj.Length; i++){
			//将物体的BoxCollider给激活
			havingBoxObj[i].enabled = _isActive;
			
		}
		
	}
	
	void AddButton(string path)
	{
		if(GameObject.Find(path) != null)
		{
			GameObject button = GameObject.Find(path);
			
			UIEventListener.Get(button).onClick = ClickButtonEffect;
		}
	}
	
	void AddAllButton()
	{
		AddButton (return_btn_path);
		AddButton (ok_btn_path);
	}
	
	public void SetPropContent(string[] _itemId, string[] _num)
	{
		// This is the only place myGameManager is assigned, so it must run before a button click,
		// which plays a sound through it.
		InitGameManager(GameManager.Instance);
		
		// At most four rows are filled. _num is indexed by the same i, so it needs at least as
		// many entries as rows filled.
		for(int i = 0; i < _itemId.Length && i < 4; i++)
		{
			string nametemp = item_name_path[i];
			string numtemp = item_num_path[i];
			
			// Position depends on the total count. One item sits at the origin. Two items go at y
			// 24 and -24, and three at y 40, 0 and -40, all at x -10. Four items keep their scene
			// positions.
			if(_itemId.Length == 1){
				GameObject.Find(nametemp).transform.localPosition = Vector3.zero;
			}else if(_itemId.Length == 2){
				GameObject.Find(nametemp).transform.localPosition = new Vector3(-10f,(24-i*48),0f);
			}else if(_itemId.Length == 3){
				GameObject.Find(nametemp).transform.localPosition = new Vector3(-10f,(40-i*40),0f);
			}
			
			// int.Parse throws on text that is not a whole number. The ranges below use strict
			// bounds, so a boundary value such as 1400000 matches no branch and the row keeps its
			// existing name text.
			int idtemp2 = int.Parse(_itemId[i]);
			
			//属性
			if(idtemp2 == 1)
			{
				// Ids 1 and 2 get fixed labels with no table lookup.
				GameObject.Find (nametemp).GetComponent<UILabel>().text = "金币：";
			}
			else if(idtemp2 == 2)
			{
				GameObject.Find (nametemp).GetComponent<UILabel>().text = "钻石：";
			}
			//道具
			else if((idtemp2 > 1400000) && (idtemp2 < 1500000))
			{
				// Example: id 1405001 falls in this range, so the first item entry with that ID
				// supplies the name, followed by a full-width colon; no match leaves the label as
				// it was.
				localPropInfo = myGameManager.LocalItem;
				
				for(int j = 0; j < localPropInfo.itemProperty.Count; j++)
				{
					if(localPropInfo.itemProperty[j].ID== idtemp2)
					{
						GameObject.Find(nametemp).GetComponent<UILabel>().text = localPropInfo.itemProperty[j].Name+"：";
						break;
					}
				}
			}
			//技能
			else if((idtemp2 > 1200000) && (idtemp2 < 1400000))
			{
				localSkillInfo = myGameManager.LocalSkill;
				
				for(int j = 0; j < localSkillInfo.skillList.Count; j++)
				{
					if(localSkillInfo.skillList[j].ID == idtemp2)
					{
						GameObject.Find (nametemp).GetComponent<UILabel>().text = localSkillInfo.skillList[j].Name+"：";
						break;
					}
				}						
			}
			//装备
			else if((idtemp2 > 1100000) && (idtemp2 < 1200000))
			{
				localEquipInfo = myGameManager.LocalEqup;
				
				for (int j = 0; j < localEquipInfo.equipitem.Count; j ++){
					if(localEquipInfo.equipitem[j].ID == idtemp2)
					{
						GameObject.Find (nametemp).GetComponent<UILabel>().text = localEquipInfo.equipitem[j].Name+"：";
						break;
					}
				}
			}
			//英雄
			else if((idtemp2 > 1000000) && (idtemp2 < 1100000))
			{
				localHeroInfo = myGameManager.LocalHero;
				
				for (int j = 0; j < localHeroInfo.heroList.Count; j ++){
					if(localHeroInfo.heroList[j].ID == idtemp2)
					{
						GameObject.Find (nametemp).GetComponent<UILabel>().text = localHeroInfo.heroList[j].Name+"：";
						break;
					}
				}
			}else if((idtemp2 > 1500000) && (idtemp2 < 1600000))
			{
				for (int j = 0; j < myGameManager.LocalEquipChip.EquipChipList.Count; j ++){
					if(myGameManager.LocalEquipChip.EquipChipList[j].ID == idtemp2)
					{
						GameObject.Find (nametemp).GetComponent<UILabel>().text = myGameManager.LocalEquipChip.EquipChipList[j].Name+"：";
						break;
					}
				}
			}else if((idtemp2 > 1600000) && (idtemp2 < 1700000))
			{
				
				for (int j = 0; j < myGameManager.LocalSkillChip.SkillChipList.Count; j ++){
					if(myGameManager.LocalSkillChip.SkillChipList[j].ID == idtemp2)
					{
						GameObject.Find (nametemp).GetComponent<UILabel>().text = myGameManager.LocalSkillChip.SkillChipList[j].Name+"：";
						break;
					}
				}
			}else if((idtemp2 > 1700000) && (idtemp2 < 1800000))
			{
				for (int j = 0; j < myGameManager.LocalHeroSoul.HeroSoulList.Count; j ++){
					if(myGameManager.LocalHeroSoul.HeroSoulList[j].ID == idtemp2)
					{
						GameObject.Find (nametemp).GetComponent<UILabel>().text = myGameManager.LocalHeroSoul.HeroSoulList[j].Name+"：";
						break;
					}
				}
			}else if((idtemp2 > 1800000) && (idtemp2 < 1900000))
			{
				for (int j = 0; j < myGameManager.LocalSign.SignList.Count; j ++){
					if(myGameManager.LocalSign.SignList[j].ID == idtemp2)
					{
						GameObject.Find (nametemp).GetComponent<UILabel>().text = myGameManager.LocalSign.SignList[j].Name+"：";
						break;
					}
				}
			}else if((idtemp2 > 1900000) && (idtemp2 < 2000000))
			{
				for (int j = 0; j < myGameManager.LocalSignChip.SignChipList.Count; j ++){
					if(myGameManager.LocalSignChip.SignChipList[j].ID == idtemp2)
					{
						GameObject.Find (nametemp).GetComponent<UILabel>().text = myGameManager.LocalSignChip.SignChipList[j].Name+"：";
						break;
					}
				}
			}
			
			// The count is written even when no name was found for the id.
			GameObject.Find (numtemp).GetComponent<UILabel>().text = _num[i];
			
			
		}
	}
}
