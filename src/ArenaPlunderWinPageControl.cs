/*
 * Drives the arena victory panel: at startup it reads fixed UI paths under ArenaWinPanel(Clone),
 * grants arena experience to the player's section, and fills in the head frame, hero icons and the
 * dropped item. It then counts the experience and honour labels up from "+0" on repeating timers,
 * and after one second shows the stars and wires the buttons. Experience and section are written
 * to UserInfo when the panel starts, but honour is added only when Continue is pressed. Awake must
 * run before Start because Start uses the cached labels and manager.
 */
using UnityEngine;
using System.Collections;
using XTool;
using JalbeRex.UI;
using GameTool;
public class ArenaPlunderWinPageControl:GameBehaviour
{
	//------------------------------------
	#region 回调函数
	string honour_path = "ArenaWinPanel(Clone)/FramePanel/Frame/CoinNum";
	string exp_path = "ArenaWinPanel(Clone)/FramePanel/Frame/ExpNum";
	string lv_path = "ArenaWinPanel(Clone)/FramePanel/Frame/Lv";
	string head_path = "ArenaWinPanel(Clone)/FramePanel/Frame/Frame1/Head";
	string headBase_path = "ArenaWinPanel(Clone)/FramePanel/Frame/Frame1/HeadBase";
	string heroParent_path = "ArenaWinPanel(Clone)/FramePanel/Frame";
	string star_path = "ArenaWinPanel(Clone)/FramePanel/Frame/Star";
	string equip_path = "ArenaWinPanel(Clone)/FramePanel/Frame/Equip";
	string continue_btn_path = "ArenaWinPanel(Clone)/FramePanel/Frame/Continue";
	string win_path = "ArenaWinPanel(Clone)/FramePanel/Frame/Win";
	/// <summary>
	/// Set by setDropItemMessage to the kind of item dropped; ClickButtonEffect reads it to choose
	/// which detail page to open, and it stays empty when nothing dropped.
	/// </summary>
	string flag=string.Empty;

	/// <summary>
	/// Both are computed in setBattleWinMessageInArena and are the targets the label count-up stops
	/// at.
	/// </summary>
	int addExp=0;
	int addHonor=0;
	
	/// <summary>
	/// Read once in Start, so it must be assigned before Start runs.
	/// </summary>
	public int dropItemId;
	/// <summary>
	/// Only 1 and 2 remove star objects in setStarMessage; any other value leaves all three stars.
	/// </summary>
	public int star_num;

	/// <summary>
	/// 游戏管理类
	/// </summary>
	GameManager myGameManager;
	
	/// <summary>
	/// One atlas per drop kind; setDropItemMessage swaps the Equip sprite onto the matching atlas
	/// before it sets the sprite name.
	/// </summary>
	public UIAtlas equipChipAtals;
	public UIAtlas skillChipAtals;
	public UIAtlas herosoulAtals;
	UILabel coinLabel;
	UILabel expLabel;
	UILabel lvLabel;
	GameData.PBMap localMap;
	
	void Awake()
	{
		InitGameManager(GameManager.Instance);
		localMap = myGameManager.LocalMap;
		// These finds need the panel already active under its exact path at Awake, or GetComponent
		// is called on null.
		coinLabel = GameObject.Find (honour_path).GetComponent<UILabel> ();
		expLabel = GameObject.Find (exp_path).GetComponent<UILabel> ();
		lvLabel = GameObject.Find (lv_path).GetComponent<UILabel> ();
	}

	void Start()
	{
		myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.shengli);
		// The win effect is placed at the origin of the Win node.
		GameObject effect = CommonFunctionControl.LoadNGUIEffect("Common/UI/t_dietu_02_02",GameObject.Find(win_path).transform,8010);
		effect.transform.localPosition = Vector3.zero;
		setPlayerHeadMessage();
		//关闭战斗场景的碰撞
		if ( GameObject.Find("BattleScene") )
		{
			SetBoxColliderActive("BattleScene", false);
		}
		// Must come before updateCoinData, which splits addExp and addHonor into steps and needs
		// the labels already reset to "+0".
		setBattleWinMessageInArena();
		//添加星级动画
		Invoke("setStarMessage",1f);

		updateCoinData();
		setDropItemMessage(dropItemId);
	}
	
	private void InitGameManager(GameManager manager)
	{
		myGameManager = manager;
	}
	
	void OnDestroy()
	{
		XDebug.Log("Clear unused asset");
		// References are dropped first so UnloadUnusedAssets is not held back by this component's
		// fields.
		ClearAll();
		Resources.UnloadUnusedAssets();
	}
	
	void ClearAll()
	{
		myGameManager = null; 
		equipChipAtals = null;
		skillChipAtals = null;
		herosoulAtals = null;
		coinLabel = null;
		expLabel = null;
		lvLabel = null;
		localMap = null;
        
	}
	//设置特效层级
	void SetEffectLayer (Transform _effect, int layer)
	{
		// Walks the whole hierarchy depth-first, changing every descendant but not the root passed
		// in.
		for(int i = 0; i < _effect.childCount; i++)
		{
			_effect.GetChild(i).gameObject.layer = 14;
			SetEffectLayer(_effect.GetChild(i), layer);
		}
	}

	

	/// <summary>
	/// Maps cumulative experience to a rank ID using AddExp as upper bounds. With AddExp 100, 200,
	/// 300 for IDs 1, 2, 3: exp 50 gives 1, 150 gives 2, and 250 or more gives 3 because the last
	/// entry has no upper bound. It returns 0 when no case matches.
	/// </summary>
	int GetPlayerSectionByExp (int exp)
	{
		for(int i = 0; i < myGameManager.LocalSportLv.SportLvList.Count; i++)
		{
			if( i == 0 && exp < myGameManager.LocalSportLv.SportLvList[i].AddExp)
			{
				return myGameManager.LocalSportLv.SportLvList[i].ID;
			}
			if( (i == myGameManager.LocalSportLv.SportLvList.Count-1) 
				&& exp >= myGameManager.LocalSportLv.SportLvList[i-1].AddExp)
			{
				return myGameManager.LocalSportLv.SportLvList[i].ID;
			}
			if (i > 0 && exp >= myGameManager.LocalSportLv.SportLvList[i-1].AddExp 
				&& exp < myGameManager.LocalSportLv.SportLvList[i].AddExp)
			{
				return myGameManager.LocalSportLv.SportLvList[i].ID;
			}
					
		}
		return 0;
	}
	void ClickButtonEffect(GameObject Button)
	{
		string name=Button.name;
		myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
		switch (name) {
		//继续游戏
		case "Continue":
				// Honour goes into UserInfo only here, so closing the panel another way does not
				// grant it.
				myGameManager.UserInfo.honor+=addHonor;
				// Inside the arena battle page the panel just closes and hands control back to
				// that page; otherwise the battle is marked ended and the UI scene is loaded.
				if(GameObject.Find("ArenaBattlePagePanel(Clone)")!=null)
				{
					GameObject.Find("ArenaBattlePagePanel(Clone)").GetComponent<EnemyPositionMessagePageControl>().ArenaBattleWinEffect();
					Destroy(this.gameObject);
				}
				else
				{
					myGameManager.isBattleEnd=2;
					Destroy(this.gameObject);
					SceneLoadingComponent.LoadScene("UI");
				}
			
			break;
			case "Equip":
				// The herosoul value and an empty flag match neither case, so the Equip click then
				// opens nothing.
				switch(flag)
				{
					case "equipchip":
					PropShowPageControl tempch = GetExcelLocalStruct.LoadPage("Prefabs/ShowPage/PropShowPage", "chipShow").GetComponent<PropShowPageControl>();
					GetExcelLocalStruct.SetLayer(tempch.gameObject, LayerMask.NameToLayer("NGUI"));
					tempch.equipchipStruct = GetExcelLocalStruct.GetequipChip(dropItemId);
					tempch.equipchip = GetExcelLocalStruct.GetEquipChipItem(dropItemId);
					break;
					case "skillchip":
					PropShowPageControl tempsk = GetExcelLocalStruct.LoadPage("Prefabs/ShowPage/PropShowPage", "chipShow").GetComponent<PropShowPageControl>();
					GetExcelLocalStruct.SetLayer(tempsk.gameObject, LayerMask.NameToLayer("NGUI"));
					tempsk.skillchipStruct = GetExcelLocalStruct.GetskillChip(dropItemId);
					tempsk.skillchip = GetExcelLocalStruct.GetSkillChipItem(dropItemId);
					break;
				}
				break;
		}
	}

	void AddButton()
	{
		// Equip may already be destroyed by setDropItemMessage when nothing dropped; Unity
		// finishes a Destroy after the frame, so this check a second later finds nothing and no
		// handler is attached.
		if (GameObject.Find (continue_btn_path) != null) {
			GameObject go = GameObject.Find (continue_btn_path);
			UIEventListener.Get (go).onClick = ClickButtonEffect;
		}

		if (GameObject.Find (equip_path) != null) {
			GameObject go = GameObject.Find (equip_path);
			UIEventListener.Get (go).onClick = ClickButtonEffect;
		}
	}

	/// <summary>
	/// Returns the Exp of the entry whose ID equals grade, or 0 if none matches.
	/// </summary>
	int getNeedExpByGrade(int grade)
	{
		for(int i = 0; i < myGameManager.LocalSportLv.SportLvList.Count; i++)
		{
			if(myGameManager.LocalSportLv.SportLvList[i].ID == grade)
			{
				return myGameManager.LocalSportLv.SportLvList[i].Exp;
			}
		}
		return 0;
	}

	int eachAddCoins;
	int eachAddExp;
	void updateCoinData()
	{
		// Each label rises in ten steps at most. With addExp 25 the step is ceil(2.5) = 3, so the
		// label shows +3, +6 ... +27; on the next tick 27 >= 25 snaps it to +25 and the timer
		// stops.
		eachAddExp = Mathf.CeilToInt (addExp / 10f);
		eachAddCoins = Mathf.CeilToInt (addHonor / 10f);
		InvokeRepeating ("updateExpLabelMessage", 0.2f, 0.2f);
		InvokeRepeating ("updatecoinLabelMessage", 0.2f, 0.2f);
	}
	
	void updateExpLabelMessage()
	{
		string tempStr = expLabel.text;
		// Drops the leading "+" and parses the rest, so the label must always hold "+" followed by
		// an integer.
		int temp = int.Parse (tempStr.Substring (1, tempStr.Length - 1));
		if (temp < addExp) {
			expLabel.text = "+" + (temp + eachAddExp).ToString ();
		}
		else if (temp >= addExp) {
			expLabel.text = "+" + addExp;
			for(int i = 0 ; i < myGameManager.LocalSportLv.SportLvList.Count ; ++i)
			{
				// By now setPlayerSectionAndExp may have raised the section, so this shows the new
				// rank icon and name once the count-up finishes.
				if(myGameManager.LocalSportLv.SportLvList[i].ID == myGameManager.UserInfo.section)
				{
					GameObject.Find (exp_path).GetComponentInChildren<UISprite> ().spriteName
						= myGameManager.LocalSportLv.SportLvList [i].Icon.ToString ();
					lvLabel.text = myGameManager.LocalSportLv.SportLvList[i].Name;
					break;
				}
			}
			CancelInvoke ("updateExpLabelMessage");
		}
	}

	void updatecoinLabelMessage()
	{
		string tempStr = coinLabel.text;
		int temp = int.Parse (tempStr.Substring (1, tempStr.Length - 1));
		if (temp < addHonor) {
			coinLabel.text = "+" + (temp + eachAddCoins).ToString ();
		}
		else if (temp >= addHonor) {
			coinLabel.text = "+" + addHonor;			
			CancelInvoke ("updatecoinLabelMessage");
		}
	}

	void setStarMessage()
	{
		// The star objects are found by the global names "2" and "3", so any other active object
		// with those names could be removed.
		CommonFunctionControl.LoadNGUIEffect("Common/ui_3/t_xinxin_01",GameObject.Find(star_path).transform,8015);
		switch (star_num) {
		case 1:
			Destroy (GameObject.Find ("2"));
			Destroy (GameObject.Find ("3"));
			break;
		case 2:
			Destroy (GameObject.Find ("3"));
			break;
		case 3:
			break;
		default:
			break;
				
		}
		AddButton ();
	}

	IEnumerator AddEffectOnStar(Transform parent)
	{
		// A coroutine, so the delay needs it started with StartCoroutine.
		yield return new WaitForSeconds(0.6f);
		GameObject prefab = Resources.Load("Common/t_victory _01/t_victory _02") as GameObject;
		GameObject obj = Instantiate(prefab) as GameObject;
		obj.transform.parent = parent;
		obj.transform.localPosition = Vector3.zero;
		Tool.SetParticleRendererLevel(10000,obj);
	}

	int getEquipChipIndexById(int id)
	{
		for(int i = 0 ; i < myGameManager.LocalEquipChip.EquipChipList.Count ; ++i)
		{
			if(myGameManager.LocalEquipChip.EquipChipList[i].ID == id)
			{
				return i;
			}
		}
		// All three lookups return a list position, not an ID, and -1 when no entry has that ID.
		return -1;
	}
	
	int getSkillChipIndexById(int id)
	{
		for(int i = 0 ; i < myGameManager.LocalSkillChip.SkillChipList.Count ; ++i)
		{
			if(myGameManager.LocalSkillChip.SkillChipList[i].ID == id)
			{
				return i;
			}
		}
		return -1;
	}

	int getHeroSoulIndexById(int id)
	{
		for(int i = 0 ; i < myGameManager.LocalHeroSoul.HeroSoulList.Count ; ++i)
		{
			if(myGameManager.LocalHeroSoul.HeroSoulList[i].ID == id)
			{
				return i;
			}
		}
		return -1;
	}
	
	void setDropItemMessage(int _dropItemId)
	{
		dropItemId = _dropItemId ;
		
		UILabel equipChipNameLabel = GameObject.Find(equip_path + "/Name").GetComponent<UILabel>();
		
		// The bounds are exclusive, and ids outside all three ranges remove the Equip slot
		// entirely.
		if( _dropItemId > 1500000 && _dropItemId < 1600000) //1500000 - 1599999 为装备碎片
		{
			int i = getEquipChipIndexById(_dropItemId);
			GameObject.Find(equip_path).GetComponent<UISprite>().atlas = equipChipAtals;
			GameObject.Find(equip_path).GetComponent<UISprite>().spriteName
				= myGameManager.LocalEquipChip.EquipChipList[i].Icon.ToString();
			GameObject.Find(equip_path + "/Frame").GetComponent<UISprite>().color 
				= HeroCommonFunctions.IconFrameColor[myGameManager.LocalEquipChip.EquipChipList[i].Quality - 1] ;
			equipChipNameLabel.text = myGameManager.LocalEquipChip.EquipChipList[i].Name;
            GameObject.Find(equip_path + "/Describe").GetComponent<UILabel>().text
                 = myGameManager.LocalEquipChip.EquipChipList[i].Explanation;
			CommonFunctionControl.SetLabelColor(equipChipNameLabel, myGameManager.LocalEquipChip.EquipChipList[i].Quality);
			flag="equipchip";
		}
		else if( _dropItemId > 1600000 && _dropItemId < 1700000) //1600000 - 1699999 为技能碎片
		{
			int i = getSkillChipIndexById(_dropItemId);
			GameObject.Find(equip_path).GetComponent<UISprite>().atlas = skillChipAtals;
			GameObject.Find(equip_path).GetComponent<UISprite>().spriteName
				= myGameManager.LocalSkillChip.SkillChipList[i].Icon.ToString();
			GameObject.Find(equip_path + "/Frame").GetComponent<UISprite>().color 
				= HeroCommonFunctions.IconFrameColor[myGameManager.LocalSkillChip.SkillChipList[i].Quality - 1] ;
			equipChipNameLabel.text = myGameManager.LocalSkillChip.SkillChipList[i].Name;
            GameObject.Find(equip_path + "/Describe").GetComponent<UILabel>().text
                 = myGameManager.LocalSkillChip.SkillChipList[i].Explanation;
			CommonFunctionControl.SetLabelColor(equipChipNameLabel, myGameManager.LocalSkillChip.SkillChipList[i].Quality);
			flag="skillchip";
		}
		else if( _dropItemId > 1700000 && _dropItemId < 1800000) //1700000 - 1799999 为武将神格
		{
			int i = getHeroSoulIndexById(_dropItemId);

			GameObject.Find(equip_path).GetComponent<UISprite>().atlas = herosoulAtals;
			GameObject.Find(equip_path).GetComponent<UISprite>().spriteName
				= "changehead_icon_" + myGameManager.LocalHeroSoul.HeroSoulList[i].Icon.ToString();
			GameObject.Find(equip_path + "/Frame").GetComponent<UISprite>().color 
				= HeroCommonFunctions.IconFrameColor[myGameManager.LocalHeroSoul.HeroSoulList[i].Quality - 1] ;
			equipChipNameLabel.text = myGameManager.LocalHeroSoul.HeroSoulList[i].Name;
			CommonFunctionControl.SetLabelColor(equipChipNameLabel, myGameManager.LocalHeroSoul.HeroSoulList[i].Quality);
			// Hero souls have no description, so the Describe label is removed instead of filled.
			Destroy(GameObject.Find(equip_path + "/Describe"));
			flag="herosoul";
		}
		else
		{
			Destroy(GameObject.Find(equip_path));
		}
	}
	
	void setBattleWinMessageInArena()
	{
		GameObject.Find (honour_path).GetComponent<UILabel> ().text = "+" + 0;

		GameObject.Find (exp_path).GetComponent<UILabel> ().text = "+" + 0;
		for(int i = 0 ; i < myGameManager.BattleHeroInfo.BattleHeroList.Count; ++i)
		{
			GameObject go = LoadPrefab("Prefabs/BattleScene/Hero",GameObject.Find(heroParent_path).transform);
			// Heroes sit 110 apart from x = -220, so the first five span -220 to 220 on one row.
			go.transform.localPosition = new Vector3(-220+110*i,-115,0);
			go.GetComponent<EachBattleHeroControl>().heroId = myGameManager.BattleHeroInfo.BattleHeroList[i].ID;
			go.GetComponent<EachBattleHeroControl>().addExp=0;
		}
		
		// Experience rises with the enemy's section and falls with the player's. With WinExp 10,
		// section 5 and enemy section 3 the gain is 8; if the sum is zero or below, the player
		// still gains 1.
		addExp = myGameManager.LocalSport.SportList[0].WinExp-myGameManager.UserInfo.section+myGameManager.enemySection;
        if (addExp <= 0)
            addExp = 1;
		// Honour is read before any promotion below, so it uses the section the player had when
		// the battle ended.
		addHonor = myGameManager.UserInfo.section;
		
		coinLabel.text = "+0";
		for(int i = 0 ; i < myGameManager.LocalSportLv.SportLvList.Count ; ++i)
		{
			if(myGameManager.LocalSportLv.SportLvList[i].ID == myGameManager.UserInfo.section)
			{
				GameObject.Find (exp_path).GetComponentInChildren<UISprite> ().spriteName
					= myGameManager.LocalSportLv.SportLvList [i].Icon.ToString ();
				expLabel.text = "+" + 0;
				lvLabel.text = myGameManager.LocalSportLv.SportLvList[i].Name;
				
				// This call sits inside the match, so nothing is granted if the player's section
				// has no rank entry.
				setPlayerSectionAndExp(addExp);
				break;
			}
		}
	}
	
	void setPlayerSectionAndExp(int _addExp)
	{
		// Promotes while stored experience reaches the current rank's Exp, keeping the remainder.
		// With section 3 needing 100 and expSection 90, adding 30 gives section 4 with 20 left,
		// then the recursive call with 0 checks rank 4's requirement. Promotion always moves to ID
		// section + 1.
		myGameManager.UserInfo.expSection += _addExp;
		for(int i = 0 ; i < myGameManager.LocalSportLv.SportLvList.Count ; ++i)
		{
			if(myGameManager.LocalSportLv.SportLvList[i].ID == myGameManager.UserInfo.section 
			   && myGameManager.UserInfo.expSection >= myGameManager.LocalSportLv.SportLvList[i].Exp )
			{
				myGameManager.UserInfo.section ++;
				myGameManager.UserInfo.expSection -= myGameManager.LocalSportLv.SportLvList[i].Exp;
				
				setPlayerSectionAndExp(0);
			}
		}
	}
	
	void setPlayerHeadMessage()
	{
		GameObject.Find(head_path).GetComponent<UISprite>().spriteName
			= "hero_icon_p" + myGameManager.UserInfo.icon.ToString();
		// Two frame layers, HeadBase1 and HeadBase2; the second is hidden only for VIP 0.
		UISprite headbase1 = GameObject.Find (headBase_path + "1").GetComponent<UISprite>();
		UISprite headbase2 = GameObject.Find (headBase_path + "2").GetComponent<UISprite>();
		// VIP tiers are 1-4, 5-9 and 10-14; 15 and above, or any negative value, falls to the last
		// frame.
		if (myGameManager.UserInfo.vip == 0) {
						headbase1.spriteName = "hero_icon_yingxiongkuan_01";
						headbase2.gameObject.SetActive(false);
				}
				else if (myGameManager.UserInfo.vip > 0 && myGameManager.UserInfo.vip < 5) {
						headbase1.spriteName = "hero_icon_yingxiongkuan_02";
						headbase2.gameObject.SetActive(true);
						headbase2.spriteName = "hero_icon_yingxiongkuan_002";
				} else if (myGameManager.UserInfo.vip > 4 && myGameManager.UserInfo.vip < 10) {
						headbase1.spriteName = "hero_icon_yingxiongkuan_03";
						headbase2.gameObject.SetActive(true);
						headbase2.spriteName = "hero_icon_yingxiongkuan_003";
				} else if (myGameManager.UserInfo.vip > 9 && myGameManager.UserInfo.vip < 15) {
						headbase1.spriteName = "hero_icon_yingxiongkuan_04";
						headbase2.gameObject.SetActive(true);
						headbase2.spriteName = "hero_icon_yingxiongkuan_004";
				}else {
						headbase1.spriteName = "hero_icon_yingxiongkuan_05";
						headbase2.gameObject.SetActive(true);
						headbase2.spriteName = "hero_icon_yingxiongkuan_005";
				}
	}
	#endregion 回调函数
	

	
}
