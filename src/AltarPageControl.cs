/*
 * Runs the hero summoning altar page, which has three altars (Common, Excellent, Epic) and a score
 * bar with three claim buttons. Awake caches the page widgets, copies cooldowns and pull counts
 * from the game manager, wires every button to ClickButtonEffect and starts a once-a-second
 * countdown refresh. A click records the altar in ClickButtonType, blocks further clicks and sends
 * a free, paid or score request. The success callback then starts a coroutine that plays an
 * effect, updates local diamonds, score or cooldown and shows the result window. Both callbacks
 * also advance the novice guide when it is active, keyed on NewlbeLeadStruct.currentID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Audio = Common.Audio;
using lolprotocol;
using GameData;
using GameTool;
using ProfilerTools;
using RechargeSystem;

/// <summary>
/// Page controller. Altar ids 1, 2 and 3 map to AltarInfo.onealter indices 0 to 2 and to
/// LocalAltar.AltarList indices 0 to 2. List entries 3 to 5 supply the ScoreLen thresholds of the
/// three claim buttons, and entry 5 marks the full bar.
/// </summary>
public class AltarPageControl : GameBehaviour {

	/// <summary>
	/// Cooldowns taken from the server data at load and reloaded from the altar interval by
	/// ResetTime.
	/// </summary>
	private int time1_start, time2_start, time3_start;
	/// <summary>
	/// Pulls already taken per altar; they feed the "free today" text and the isEnoughNumById
	/// check.
	/// </summary>
	private int num1, num2, num3;
	private GameData.PBAltar LocalAltar;
	/// <summary>
	/// Last second value drawn on each countdown label. A label is only rewritten when the second
	/// changes, and the starting value of 1 only decides whether the first tick redraws.
	/// </summary>
	private int second1_list = 1,second2_list = 1,second3_list = 1;
	/// <summary>
	/// Set once an altar's countdown has finished, after which each tick shows the free-count text
	/// instead of a timer. ResetTime clears the flag after a free pull.
	/// </summary>
	private bool isStop1,isStop2,isStop3;
	public GameObject heroPage;
	/// <summary>
	/// Altar chosen by the last click; ResetTime, RestDiamondNum, RestHeroScore and
	/// HeroProfilerTool all branch on it after the reply arrives.
	/// </summary>
	private Type ClickButtonType;
	/// <summary>
	/// Gate against double sends. Each request path sets it to false, and onMessageFailCallback
	/// sets it back to true.
	/// </summary>
	public bool isCanClick=true;
	#region database
	private GameManager myGameManager;
	#endregion
	#region button
	private UISprite clickHeroButtonSprite1,clickHeroButtonSprite2,clickHeroButtonSprite3;
	private UISprite summonSprite;
	private UISlider scoreSlider;
	private UILabel commonTimeLabel,excellentTimeLabel,epicTimeLabel,expLabel;
	private UILabel gemCommonLabel,gemExcellentLabel,gemEpicLabel;
	private UILabel gemLabel;
	private GameObject redPoint1, redPoint2, redPoint3;
	private string excellent_btn_path = "AltarPanel(Clone)/FramePanel/Frame/Excellent";
	private string common_btn_path = "AltarPanel(Clone)/FramePanel/Frame/Common";
	private string epic_btn_path = "AltarPanel(Clone)/FramePanel/Frame/Epic";
	private string rechargeable_btn_path = "AltarPanel(Clone)/FramePanel/Frame/Rechargeable";
	private string return_btn_path = "AltarPanel(Clone)/FramePanel/Frame/Return";
	private string help_btn_path = "AltarPanel(Clone)/FramePanel/Frame/Help";
	private string gemNum_path = "AltarPanel(Clone)/FramePanel/Frame/GemNum";
	private string slider_path = "AltarPanel(Clone)/FramePanel/Frame/Slider";
	private string exp_path = "AltarPanel(Clone)/FramePanel/Frame/Exp";
	private string clickHeroButton_path = "AltarPanel(Clone)/FramePanel/Frame/ClickHero";
	private string summon_path = "AltarPanel(Clone)/FramePanel/Frame/Summon";
	#endregion
    #region AltarWinpanel
	private GameObject AltarWinPage;
	public GameObject LeadPanel;
	public GameObject leadText;
	public GameObject leadBtn;
	public GameObject colseCopyBtn;
	private GameObject newlead_currBtn;
	public GameObject lastpage;
	#endregion
	#region chengjiu
	static Dictionary<string, int> mx;
	#endregion   
	/// <summary>
	/// InitGameManager must run before LocalAltar is read, because LocalAltar comes from
	/// myGameManager.
	/// </summary>
	void Awake () {
		InitGameManager (GameManager.Instance);
		LocalAltar = myGameManager.LocalAltar;
		#region find name
		clickHeroButtonSprite1 = GameObject.Find (clickHeroButton_path + "1").GetComponent<UISprite>();
		clickHeroButtonSprite2 = GameObject.Find (clickHeroButton_path + "2").GetComponent<UISprite>();
		clickHeroButtonSprite3 = GameObject.Find (clickHeroButton_path + "3").GetComponent<UISprite>();
		scoreSlider = GameObject.Find (slider_path).GetComponent<UISlider>();
		commonTimeLabel = GameObject.Find (common_btn_path + "/Content2").GetComponent<UILabel>();
		excellentTimeLabel = GameObject.Find (excellent_btn_path + "/Content2").GetComponent<UILabel>();
		epicTimeLabel = GameObject.Find (epic_btn_path + "/Content2").GetComponent<UILabel>();
		expLabel = GameObject.Find (exp_path).GetComponent<UILabel> ();
		summonSprite = GameObject.Find (summon_path).GetComponent<UISprite> ();
		gemCommonLabel = GameObject.Find (common_btn_path + "/GemNum").GetComponent<UILabel> ();
		gemExcellentLabel = GameObject.Find (excellent_btn_path + "/GemNum").GetComponent<UILabel>();
		gemEpicLabel = GameObject.Find (epic_btn_path + "/GemNum").GetComponent<UILabel>();
		gemLabel = GameObject.Find (gemNum_path).GetComponent<UILabel>();
		redPoint1 = GameObject.Find (common_btn_path + "/RedPoint");
		redPoint2 = GameObject.Find (excellent_btn_path + "/RedPoint");
		redPoint3 = GameObject.Find (epic_btn_path + "/RedPoint");
		// Red points start hidden; the Stop* methods show them once a free pull is available.
		redPoint1.SetActive (false);
		redPoint2.SetActive (false);
		redPoint3.SetActive (false);

		#endregion
		// Loads cooldowns and pull counts before the first countdown pass, since that pass shows
		// num1 to num3.
		UpdateNetData ();
		setGemNumMessage ();
		#region add clickButtonEffect
		AddAllButton ();
		#endregion
		// Called directly so the labels are filled at once, then repeated every second by name.
		UpdateEachOneAlterTime ();
		InvokeRepeating ("UpdateEachOneAlterTime", 0, 1);

		ChannelManager.Instance.profilerTool.ModelObserve (ModelName.HeroCall);
	}

	// Use this for initialization
	void Start () {
		// Gem colours, slider and marker positions are set in Start, after Awake has cached all
		// the widgets.
		ControlGemLabelColor (gemCommonLabel, 1);
		ControlGemLabelColor (gemExcellentLabel, 2);
		ControlGemLabelColor (gemEpicLabel, 3);
		setSliderMessage ();
		setExpAndClickButtonMessage ();

		// Novice guide: step 4 points at the Excellent button and step 6 at the Epic button. Any
		// other active step goes to the return button.
		if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0) {
			if (myGameManager.NewlbeLeadStruct.currentID == 4) {
				
				GameObject excellentBtn = GameObject.Find (excellent_btn_path);
				// The guide panel is built over the Excellent button, and the real button is
				// hidden. Clicks on the copy button that PlayerOpenFucHelp provides are routed to
				// ClickButtonEffect, so they behave as the real button.
				LeadPanel = HeroCommonFunctions.CreatNewLeadPanel (excellentBtn, LayerMask.NameToLayer ("Player"), 
					GetExcelLocalStruct.GetNoviceItem (myGameManager.NewlbeLeadStruct.currentID));
				GetExcelLocalStruct.newleaedObject = excellentBtn;
				GetExcelLocalStruct.newleaedObject.SetActive (false);

				UIEventListener.Get (PlayerOpenFucHelp.newCopyBtn).onClick = ClickButtonEffect;


            }else if ( myGameManager.NewlbeLeadStruct.currentID == 6 ) {
				NewLeadEpic();
			}
			else {
				Leadreturn ();
			}
		}
	}
	/// <summary>
	/// Invoked by name through InvokeRepeating every second, so renaming it breaks the timer.
	/// </summary>
	void UpdateEachOneAlterTime() {
		CountDownEpicAltarTime ();
		CountDownCommonAltarTime ();
		CountDownExcellentAltarTime ();
	}

	/// <summary>
	/// Public so other panels can refresh gem colours and the diamond total after the balance
	/// changes.
	/// </summary>
	public void UpdateGemMessage() {
		ControlGemLabelColor (gemCommonLabel, 1);
		ControlGemLabelColor (gemExcellentLabel, 2);
		ControlGemLabelColor (gemEpicLabel, 3);
		setGemNumMessage ();

	}
    /// <summary>
    /// Same guide setup as step 4 in Start, but on the Epic button; the failure callback calls it
    /// when advancing from step 4.
    /// </summary>
    public void NewLeadEpic()
    {
        GameObject epicBtn = GameObject.Find(epic_btn_path);
        LeadPanel = HeroCommonFunctions.CreatNewLeadPanel(epicBtn, LayerMask.NameToLayer("Player"),
            GetExcelLocalStruct.GetNoviceItem(myGameManager.NewlbeLeadStruct.currentID));
        GetExcelLocalStruct.newleaedObject = epicBtn;
        GetExcelLocalStruct.newleaedObject.SetActive(false);

        UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = ClickButtonEffect;

    }
    /// <summary>
    /// Forces the guide to step 8 and highlights the return button. The copy button is kept in
    /// colseCopyBtn so the Return handler can destroy it.
    /// </summary>
    public void Leadreturn ()
    {
        myGameManager.NewlbeLeadStruct.currentID = 8;
        GameObject returnBtn = GameObject.Find(return_btn_path);
        LeadPanel = HeroCommonFunctions.CreatNewLeadPanel(returnBtn, LayerMask.NameToLayer("Player"),
            GetExcelLocalStruct.GetNoviceItem(8));
        UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = ClickButtonEffect;
        colseCopyBtn = PlayerOpenFucHelp.newCopyBtn;
    }
	#region init
	void InitGameManager(GameManager manager) {
		myGameManager = manager;
	}
	#endregion   
	/// <summary>
	/// References are cleared first so this component no longer holds them when UnloadUnusedAssets
	/// runs.
	/// </summary>
	void OnDestroy() {
		XTool.XDebug.Log ("Clear unused asset");
		/* Clear the data of all private */
		ClearAll ();

		/* force UnloadAsset */
		Resources.UnloadUnusedAssets ();
	}
	private void ClearAll() {
		clickHeroButtonSprite1=null;
		clickHeroButtonSprite2=null;
		clickHeroButtonSprite3=null;
		summonSprite=null;
		scoreSlider=null;
		commonTimeLabel=null;
		excellentTimeLabel=null;
		epicTimeLabel=null;
		expLabel=null;
		gemCommonLabel=null;
		gemExcellentLabel=null;
		gemEpicLabel=null;
		LocalAltar=null;
		myGameManager=null;
		gemLabel=null;
		heroPage=null;
	    redPoint1 = null;
		redPoint2 = null;
		redPoint3 = null;
		AltarWinPage=null;
		LeadPanel=null;
	    leadText=null;
	    leadBtn=null;
	    colseCopyBtn=null;
		lastpage=null;
		newlead_currBtn = null;
	}

	/// <summary>
	/// Copies cd and accepttimes only when the server list is non-empty. A non-empty list must hold
	/// at least three entries, because indices 0 to 2 are read.
	/// </summary>
	private void UpdateNetData() {
		if (myGameManager.AltarInfo.onealter.Count > 0) {
			time1_start = myGameManager.AltarInfo.onealter [0].cd;
			time2_start = myGameManager.AltarInfo.onealter [1].cd;
			time3_start = myGameManager.AltarInfo.onealter [2].cd;
			num1 = myGameManager.AltarInfo.onealter [0].accepttimes;
			num2 = myGameManager.AltarInfo.onealter [1].accepttimes;
			num3 = myGameManager.AltarInfo.onealter [2].accepttimes;
		}

	}

	/// <summary>
	/// Linear search of the owned hero souls by ID. It decides whether a soul reward adds to an
	/// existing entry or creates a new one.
	/// </summary>
	private bool isContainHeroSoul(int heroSoulId) {
		for (int i = 0; i < myGameManager.PropInfo.HeroSoulList.Count; i++) {
			if (myGameManager.PropInfo.HeroSoulList[i].ID == heroSoulId) {
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Builds a local hero record field by field from the reply, saves it locally and appends it to
	/// HeroListInfo. Skill entries are copied one per server skill. When the page was opened from
	/// AchievePage and the hero's quality is 4, taskAddNum goes up by one. Returns the server hero
	/// id for the result window.
	/// </summary>
	private int AddHeroToHeroListAndGetHeroId(SCPackage packet) {
		#region create heroData
		GameData.PBHeroListStruct heroData = new GameData.PBHeroListStruct ();
		heroData.equip1 = packet.body.altarGetHero.hero.equip1;
		heroData.equip2 = packet.body.altarGetHero.hero.equip2;
		heroData.equip3 = packet.body.altarGetHero.hero.equip3;
		heroData.equip4 = packet.body.altarGetHero.hero.equip4;
		heroData.equip5 = packet.body.altarGetHero.hero.equip5;
		heroData.equip6 = packet.body.altarGetHero.hero.equip6;
		heroData.exp = packet.body.altarGetHero.hero.exp;
		heroData.heroStarGrade = packet.body.altarGetHero.hero.starlv;
		heroData.id = packet.body.altarGetHero.hero.id;
		heroData.itemid = packet.body.altarGetHero.hero.itemid;
		heroData.lv = packet.body.altarGetHero.hero.lv;
		heroData.skill1 = packet.body.altarGetHero.hero.skill1;
		heroData.skill2 = packet.body.altarGetHero.hero.skill2;
		heroData.skill3 = packet.body.altarGetHero.hero.skill3;
		heroData.skill4 = packet.body.altarGetHero.hero.skill4;
		heroData.starexp = packet.body.altarGetHero.hero.starexp;
		heroData.grade = packet.body.altarGetHero.hero.lv;
		heroData.core1 = packet.body.altarGetHero.hero.core1;
		heroData.core2 = packet.body.altarGetHero.hero.core2;
		heroData.core3 = packet.body.altarGetHero.hero.core3;
		heroData.core4 = packet.body.altarGetHero.hero.core4;
		heroData.belong1 = packet.body.altarGetHero.hero.belong1;
		heroData.belong2 = packet.body.altarGetHero.hero.belong2;
		heroData.belong3 = packet.body.altarGetHero.hero.belong3;
		heroData.belong4 = packet.body.altarGetHero.hero.belong4;
		for(int i=0;i<packet.body.altarGetHero.hero.skill.Count;i++){
			GameData.PBUserSkillList userSkill=new GameData.PBUserSkillList();
			userSkill.ID=packet.body.altarGetHero.hero.skill[i].id;
			userSkill.ItemId=packet.body.altarGetHero.hero.skill[i].itemid;
			userSkill.Grade=packet.body.altarGetHero.hero.skill[i].skilllv;
			userSkill.Dress=packet.body.altarGetHero.hero.skill[i].flag;
			heroData.giftskill.Add(userSkill);
		}
		heroData.signlv=packet.body.altarGetHero.hero.signlv;
		heroData.sign1=packet.body.altarGetHero.hero.sign1;
		heroData.sign2=packet.body.altarGetHero.hero.sign2;
		heroData.sign3=packet.body.altarGetHero.hero.sign3;
		heroData.sign4=packet.body.altarGetHero.hero.sign4;
		heroData.sign5=packet.body.altarGetHero.hero.sign5;
		heroData.sign6=packet.body.altarGetHero.hero.sign6;
		#endregion   
		HeroCommonFunctions.SaveLocalHeroData (heroData);
		myGameManager.HeroInfoList.HeroListInfo.Add (heroData);
		if (lastpage != null && lastpage.name.Equals ("AchievePage") && GetExcelLocalStruct.GetPBHeroItem(heroData.itemid).Quality==4) {
			GetExcelLocalStruct.taskAddNum++;
		}
		return packet.body.altarGetHero.hero.id;
	}
	/// <summary>
	/// For each owned soul with this ID, adds AddNum from every matching LocalHeroSoul entry.
	/// Duplicate matches therefore add more than once.
	/// </summary>
	private void AddHeroSoulNum(int heroSoulId) {
		for (int i = 0; i < myGameManager.PropInfo.HeroSoulList.Count; i++) {
			if (myGameManager.PropInfo.HeroSoulList[i].ID == heroSoulId) {
				for (int j = 0; j < myGameManager.LocalHeroSoul.HeroSoulList.Count; j++) {
					if (myGameManager.LocalHeroSoul.HeroSoulList[j].ID == myGameManager.PropInfo.HeroSoulList[i].ID) {
						myGameManager.PropInfo.HeroSoulList [i].Number += myGameManager.LocalHeroSoul.HeroSoulList [j].AddNum;

					}
				}
				
			}
		}
	}
	/// <summary>
	/// Creates a soul entry with flag 4. Number takes AddNum of the last matching local entry, or
	/// stays at its default when none matches. An id of 0 is never added.
	/// </summary>
	private void AddHeroSoulToHeroSoulList(int heroSoulId ) {
		GameData.PBUserHeroSoulList userHeroSoul = new GameData.PBUserHeroSoulList ();
		userHeroSoul.ID = heroSoulId;

		for (int j = 0; j < myGameManager.LocalHeroSoul.HeroSoulList.Count; j++) {
			if (myGameManager.LocalHeroSoul.HeroSoulList[j].ID == heroSoulId) {
				userHeroSoul.Number = myGameManager.LocalHeroSoul.HeroSoulList [j].AddNum;
			}
		}
		userHeroSoul.flag = 4;
		if (heroSoulId != 0) {
			myGameManager.PropInfo.HeroSoulList.Add (userHeroSoul);
		}
	}

	#region tool
	/// <summary>
	/// Applied after a free pull succeeds. It restarts the chosen altar's cooldown from its
	/// interval divided by 1000, giving the seconds unit the countdown splits into minutes and
	/// seconds. It also counts the pull locally and in AltarInfo, zeroes attacktimes, removes the
	/// glow effect and hides the red point. Example: IvlTime 600000 gives a cd of 600, shown as
	/// 00:10:00.
	/// </summary>
	void ResetTime() {
		switch (ClickButtonType) {
		case Type.Common:
			isStop1 = false;
			time1_start =myGameManager.LocalAltar.AltarList[0].IvlTime/1000;
			myGameManager.AltarInfo.onealter [0].cd = time1_start;
			num1 += 1;
			myGameManager.AltarInfo.onealter [0].accepttimes += 1;
			myGameManager.AltarInfo.onealter [0].attacktimes = 0;
			if (GameObject.Find ("CommonEffect") != null) {
				DestroyImmediate (GameObject.Find ("CommonEffect"));
			}
			redPoint1.SetActive (false);
			break;
		case Type.Excellen:
			isStop2 = false;
			time2_start =myGameManager.LocalAltar.AltarList[1].IvlTime/1000;
			myGameManager.AltarInfo.onealter [1].cd = time2_start;
			myGameManager.AltarInfo.onealter [1].attacktimes = 0;
			num2 += 1;
			myGameManager.AltarInfo.onealter [1].accepttimes += 1;
			if (GameObject.Find ("ExcellenEffect") != null) {
				DestroyImmediate (GameObject.Find ("ExcellenEffect"));
			}
			redPoint2.SetActive (false);
			break;
		case Type.Epic:
			isStop3 = false;
			time3_start =myGameManager.LocalAltar.AltarList[2].IvlTime/1000;
			myGameManager.AltarInfo.onealter [2].cd = time3_start;
			myGameManager.AltarInfo.onealter [2].attacktimes = 0;
			myGameManager.AltarInfo.onealter [2].accepttimes += 1;
			num3 += 1;
			if (GameObject.Find ("EpicEffect") != null) {
				DestroyImmediate (GameObject.Find ("EpicEffect"));
			}
			redPoint3.SetActive (false);
			break;
		}
	}
	/// <summary>
	/// Applied after a paid pull. It subtracts the altar's Diamond cost, adds the same amount to
	/// wishPoint and adds the altar's AddScore to heroscore, looking the altar up by id. Every
	/// display that depends on diamonds or score is then redrawn.
	/// </summary>
	void RestDiamondNum() {
		switch (ClickButtonType) {
		case Type.Common:
			myGameManager.UserInfo.diamond -= myGameManager.LocalAltar.AltarList [getAltarIndexByAltarId (1)].Diamond;
			myGameManager.UserInfo.wishPoint += myGameManager.LocalAltar.AltarList [getAltarIndexByAltarId (1)].Diamond;
			myGameManager.AltarInfo.heroscore += myGameManager.LocalAltar.AltarList [getAltarIndexByAltarId (1)].AddScore;
			break;
		case Type.Excellen:
			myGameManager.UserInfo.diamond -= myGameManager.LocalAltar.AltarList [getAltarIndexByAltarId (2)].Diamond;
			myGameManager.UserInfo.wishPoint += myGameManager.LocalAltar.AltarList [getAltarIndexByAltarId (2)].Diamond;
			myGameManager.AltarInfo.heroscore += myGameManager.LocalAltar.AltarList [getAltarIndexByAltarId (2)].AddScore;
			break;
		case Type.Epic:
			myGameManager.UserInfo.diamond -= myGameManager.LocalAltar.AltarList [getAltarIndexByAltarId (3)].Diamond;
			myGameManager.UserInfo.wishPoint += myGameManager.LocalAltar.AltarList [getAltarIndexByAltarId (3)].Diamond;
			myGameManager.AltarInfo.heroscore += myGameManager.LocalAltar.AltarList [getAltarIndexByAltarId (3)].AddScore;
			break;
		}
		ControlGemLabelColor (gemCommonLabel, 1);
		ControlGemLabelColor (gemExcellentLabel, 2);
		ControlGemLabelColor (gemEpicLabel, 3);
		setGemNumMessage ();
		setSliderMessage ();
		setExpAndClickButtonMessage ();
	}

	/// <summary>
	/// Returns the AltarList index whose ID matches, or -1 when none does.
	/// </summary>
	int getAltarIndexByAltarId(int id) {
		for (int i = 0; i < myGameManager.LocalAltar.AltarList.Count; i++) {
			if (myGameManager.LocalAltar.AltarList [i].ID == id) {
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// The reward is either a hero soul (ishero == 1, stored through the soul helpers) or a full
	/// hero (added to the hero list). The result window is then created at y 2000, and the
	/// coroutine moves it into view after the effect.
	/// </summary>
	void CreatAltarWindowPanel(SCPackage packet) {
		bool isHero = false;
		int heroId = 0;
		int heroSoulId = 0;
		if (packet.body.altarGetHero.ishero == 1) {												//可能只会出魂
			isHero = false;
			heroSoulId = packet.body.altarGetHero.hero.itemid;
			if (isContainHeroSoul(packet.body.altarGetHero.hero.itemid)) {
				AddHeroSoulNum(packet.body.altarGetHero.hero.itemid);
			} else {
				AddHeroSoulToHeroSoulList (packet.body.altarGetHero.hero.itemid);
			}		
		} else {
			heroId = AddHeroToHeroListAndGetHeroId (packet);
			isHero = true;
		}

		#region creat windowPage
		AltarWinPage = LoadPrefab("Prefabs/AltarSystem/AltarWindowPanel",GameObject.Find("Camera").transform);
		AltarWinPage.transform.localPosition = new Vector3 (0, 2000, 0);
		AltarWinPage.GetComponent<AltarWindowPageControl>().isHero = isHero;
		AltarWinPage.GetComponent<AltarWindowPageControl>().HeroId = heroId;
		AltarWinPage.GetComponent<AltarWindowPageControl>().HeroSoulId = heroSoulId;
		AltarWinPage.GetComponent<AltarWindowPageControl>().HeroPage = heroPage;
		#endregion
	}
	/// <summary>
	/// Applied after a score claim. It subtracts the chosen button's threshold from heroscore, so
	/// leftover score stays. Example: score 250 and threshold 200 leave 50.
	/// </summary>
	void RestHeroScore() {
		switch (ClickButtonType) {
		case Type.Common:
			myGameManager.AltarInfo.heroscore -= myGameManager.LocalAltar.AltarList [3].ScoreLen;
			break;
		case Type.Excellen:
			myGameManager.AltarInfo.heroscore -= myGameManager.LocalAltar.AltarList [4].ScoreLen;
			break;
		case Type.Epic:
			myGameManager.AltarInfo.heroscore -= myGameManager.LocalAltar.AltarList [5].ScoreLen;
			break;
		}
		setSliderMessage ();
		setExpAndClickButtonMessage ();
	}
	#endregion

	#region effect
	/// <summary>
	/// Walks every descendant depth first and sets each one's layer to 14; the root's layer is set
	/// by the caller.
	/// </summary>
	void SetEffectLayer(Transform _effect, int layer)
	{
		for (int i = 0; i < _effect.childCount; i++)
		{
			_effect.GetChild(i).gameObject.layer = 14;

			SetEffectLayer(_effect.GetChild(i), layer);
		}
	}
	/// <summary>
	/// Free-pull sequence. The effect is spawned and state is updated at once, but the result
	/// window only moves to the origin after 0.5 s. The altar panel's colliders are then turned off
	/// so it cannot be clicked under the window, and the window's guide step is started.
	/// </summary>
	IEnumerator addEffect1(SCPackage packet) {
		GameObject effect = null;
		effect = LoadPrefab ("Common/ui_2/t_dietu_15", this.transform);
		effect.layer = 14;
		effect.transform.localPosition = new Vector3 (0, -20, 0);
		effect.name = "Effect1";
		SetEffectLayer (effect.transform, 14);
		ResetTime ();
		CreatAltarWindowPanel (packet);	
		yield return new WaitForSeconds (0.5f);
		UnityEngine.Object.Destroy (effect);
		SetBoxColliderActive("AltarPanel(Clone)", false);
		AltarWinPage.transform.localPosition = Vector3.zero;
		AltarWinPage.GetComponent<AltarWindowPageControl> ().CreateNewLead ();
	}
	/// <summary>
	/// Same sequence as addEffect1, but it deducts diamonds through RestDiamondNum instead of
	/// resetting the cooldown.
	/// </summary>
	IEnumerator addEffect2(SCPackage packet) {
		GameObject effect = null;
		effect = LoadPrefab ("Common/ui_2/t_dietu_15", this.transform);
		effect.layer = 14;
		effect.transform.localPosition = new Vector3 (0, -20, 0);
		effect.name = "Effect1";
		SetEffectLayer (effect.transform, 14);
		RestDiamondNum ();
		CreatAltarWindowPanel (packet);
		yield return new WaitForSeconds (0.5f);
		UnityEngine.Object.Destroy (effect);
		SetBoxColliderActive("AltarPanel(Clone)", false);

		AltarWinPage.transform.localPosition = Vector3.zero;
		AltarWinPage.GetComponent<AltarWindowPageControl> ().CreateNewLead ();
	}
	/// <summary>
	/// Same sequence, but it consumes score through RestHeroScore for the score-bar claims.
	/// </summary>
	IEnumerator addEffect3(SCPackage packet) {
		GameObject effect = null;
		effect = LoadPrefab ("Common/ui_2/t_dietu_15", this.transform);
		effect.layer = 14;
		effect.transform.localPosition = new Vector3 (0, -20, 0);
		effect.name = "Effect1";
		SetEffectLayer (effect.transform, 14);
		RestHeroScore ();
		CreatAltarWindowPanel (packet);
		yield return new WaitForSeconds (0.5f);
		UnityEngine.Object.Destroy (effect);
		SetBoxColliderActive("AltarPanel(Clone)", false);

		AltarWinPage.transform.localPosition = Vector3.zero;
		AltarWinPage.GetComponent<AltarWindowPageControl> ().CreateNewLead ();
	}
	/// <summary>
	/// Reports the paid pull to the profiler, with an item id and amount chosen by altar type. It
	/// only runs for BUY_HERO outside the novice guide.
	/// </summary>
	private void HeroProfilerTool(){
		int heroSid = 0;
		int rmb = 0;
		switch (ClickButtonType) {
		case Type.Common:
			heroSid = 1000006;
			rmb = 10;
			break;
		case Type.Excellen:
			heroSid = 1000007;
			rmb = 100;
			break;
		case Type.Epic:
			heroSid = 1000008;
			rmb = 300;
			break;
		}

		ChannelManager.Instance.profilerTool.Buy (heroSid, 1,rmb);
	}
	#endregion
	#region data process
	/// <summary>
	/// The coroutine is started before the guide cleanup. In the guide, the step advances by one
	/// and the lead button goes back under its original parent. The copy button is then destroyed,
	/// the real button hidden in Start is shown again, and the guide overlay is hidden.
	/// </summary>
	protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
	{
		switch (name) {
		case NET_MSG_NAME.GET_FREE_HERO :
            myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.jitan);
			StartCoroutine (addEffect1 (packet));
			if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0) {
				++myGameManager.NewlbeLeadStruct.currentID;
				leadBtn = PlayerOpenFucHelp.newLeadBtn;
				leadText = PlayerOpenFucHelp.newLeadTxt;
				leadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
				Destroy (PlayerOpenFucHelp.newCopyBtn);
				GetExcelLocalStruct.newleaedObject.SetActive (true);
				leadText.SetActive (false);
				leadBtn.SetActive (false);
				LeadPanel.SetActive (false);
			}
			break;
		case NET_MSG_NAME.BUY_HERO :
			myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.jitan);
			StartCoroutine (addEffect2 (packet));
			if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0) {
				++myGameManager.NewlbeLeadStruct.currentID;
				leadBtn = PlayerOpenFucHelp.newLeadBtn;
				leadText = PlayerOpenFucHelp.newLeadTxt;
				leadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
				Destroy (PlayerOpenFucHelp.newCopyBtn);
				GetExcelLocalStruct.newleaedObject.SetActive (true);
				leadText.SetActive (false);
				leadBtn.SetActive (false);
				LeadPanel.SetActive (false);
			} else {
				HeroProfilerTool ();
			}
			break;
		case NET_MSG_NAME.GET_SCORE_HERO :
            myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.jitan);
			StartCoroutine(addEffect3(packet));
			break;
		default:
			UnityEngine.Debug.LogError("消息回调失败: 没有对应消息名");
			break;
		}
	}
	/// <summary>
	/// Re-enables clicks for every failed message. During the guide a failed free or paid pull does
	/// not stall it: step 4 jumps to 6 (the Epic lead) and step 6 jumps to 8 (the return lead).
	/// </summary>
	protected override void onMessageFailCallback (NET_MSG_NAME name)
	{
		isCanClick = true;
        myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.dianji1);
		switch (name)
		{
		case NET_MSG_NAME.NEWLEAD:
			break;
		case NET_MSG_NAME.GET_FREE_HERO :
			if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0) {
				leadBtn = PlayerOpenFucHelp.newLeadBtn;
				leadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
				Destroy (PlayerOpenFucHelp.newCopyBtn);
				GetExcelLocalStruct.newleaedObject.SetActive (true);
                if (myGameManager.NewlbeLeadStruct.currentID == 4 )
                {
                    myGameManager.NewlbeLeadStruct.currentID = 6;
                    NewLeadEpic();
                }else if ( myGameManager.NewlbeLeadStruct.currentID == 6 )
                {
                    myGameManager.NewlbeLeadStruct.currentID = 8 ;
                    Leadreturn();
                }
			}
			break;
		case NET_MSG_NAME.BUY_HERO :
			if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0) {
				leadBtn = PlayerOpenFucHelp.newLeadBtn;
				leadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
				Destroy (PlayerOpenFucHelp.newCopyBtn);
				GetExcelLocalStruct.newleaedObject.SetActive (true);
                if (myGameManager.NewlbeLeadStruct.currentID == 4)
                {
                    myGameManager.NewlbeLeadStruct.currentID = 6;
                    NewLeadEpic();
                }
                else if (myGameManager.NewlbeLeadStruct.currentID == 6)
                {
                    myGameManager.NewlbeLeadStruct.currentID = 8;
                    Leadreturn();
                }
			}
			break;
		case NET_MSG_NAME.GET_SCORE_HERO :
			break;
		default:
			Debug.Log("消息回调失败: 没有对应消息名");
			break;
		}
	}
	#endregion
	#region tool
	/// <summary>
	/// True when the altar's attacktimes has reached the table's Map value for that id. It reads
	/// onealter[id - 1], so ids must be 1 to 3. It returns false whenever the server list is empty.
	/// </summary>
	bool isEnoughAttackTimeById(int id) {
		if (myGameManager.AltarInfo.onealter.Count > 0) {
			for (int i = 0; i < myGameManager.LocalAltar.AltarList.Count; i++) {
				if (myGameManager.LocalAltar.AltarList [i].ID == id && myGameManager.AltarInfo.onealter [id - 1].attacktimes >= myGameManager.LocalAltar.AltarList [i].Map) {
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Checks the altar with the given id in the local table against a pull count passed in by the
	/// caller.
	/// </summary>
	bool isEnoughNumById(int id,int takenTimes) {
		for (int i = 0; i < myGameManager.LocalAltar.AltarList.Count; i++) {
			// A free pull is left only while the day's allowance DayNum is still greater than the
			// pulls taken. For example, DayNum 5 and takenTimes 5 gives false.
			if (myGameManager.LocalAltar.AltarList [i].ID == id && myGameManager.LocalAltar.AltarList [i].DayNum > takenTimes) {
				return true;
			}
		}
		return false;
	}
	#endregion
	#region buttonEffect
	/// <summary>
	/// Handles every button by its GameObject name and ignores all clicks while a request is
	/// pending. Recharge and Help move this page to y 2000 instead of destroying it and pass it to
	/// the new panel, which can bring it back.
	/// </summary>
	public void ClickButtonEffect(GameObject Button) {
		if (isCanClick) {
			switch(Button.name) {
			case "Rechargeable":
                myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.dianji1);
				this.gameObject.transform.localPosition = new Vector3(0,2000,0);
				GameObject rechargePanel = LoadPrefab("Prefabs/Recharge/RechargePanel", 
					GameObject.Find("UI Root/Camera").transform);
				rechargePanel.GetComponent<RechargeSystem.RechargeUIControl>().mainObject = this.gameObject;
				break;

			case "Help":
                myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.dianji1);
				this.gameObject.transform.localPosition = new Vector3(0,2000,0);
				GameManager.Instance.AudioManager.PlaySoundEffect(Audio.AudioName.dianji1);
				GameObject helpPanel = LoadPrefab("Prefabs/HelpSystem/HelpPanel", 
					GameObject.Find("UI Root/Camera").transform);
                helpPanel.GetComponent<HelpPageControl>().lastPage = this.gameObject;
                helpPanel.GetComponent<HelpPageControl>().currentId = 6;
				break;

			// Destroys this page and then returns to lastpage when one is set. Otherwise it reuses
			// or loads the hero page and makes sure its HeroPageControl is present and enabled.
			case "Return":
                myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.dianji1);
				UnityEngine.Object.Destroy (this.gameObject);
				if (lastpage == null) {
					if (heroPage != null) {
						heroPage.SetActive (true);
					} else {
						heroPage = LoadPrefab ("Prefabs/HeroPage/HeroPanel",
							GameObject.Find ("UI Root/Camera").transform);
						if (heroPage.GetComponent<HeroPageControl> () == null) {
							heroPage.AddComponent ("HeroPageControl");

						} else if (!heroPage.GetComponent<HeroPageControl> ().enabled) {
							heroPage.GetComponent<HeroPageControl> ().enabled = true;
						}
					}

					// Guide exit: the guide objects are moved back and the copy button is
					// destroyed. The hero page is set to highlight its formation button with
					// novice item 9. Step 8 is saved to PlayerPrefs before the in-memory step
					// becomes 9, and the story profiler moves from Story9 to Story10.
					if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0) {	
						leadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
						leadText.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
						Destroy (colseCopyBtn);

						HeroPageControl setLead = heroPage.GetComponent<HeroPageControl> ();
						GetExcelLocalStruct.newleaedObject = GameObject.Find (setLead.buzhen_btn_path);
						setLead.SetNewlbeLeadNews (GetExcelLocalStruct.newleaedObject, GetExcelLocalStruct.GetNoviceItem (9));
						GetExcelLocalStruct.newleaedObject.SetActive (false);

						myGameManager.NewlbeLeadStruct.currentID=8;
						PlayerPrefs.SetInt ("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);

						++myGameManager.NewlbeLeadStruct.currentID;
						ChannelManager.Instance.profilerTool.FinishStoryLevel (ProfilerTools.NewHandStoryLevel.Story9);
						ChannelManager.Instance.profilerTool.StartStoryLevel (ProfilerTools.NewHandStoryLevel.Story10);
					} else {
						GameTool.Tool.SetBoxColliderActive("UIPanel/HeroPanel(Clone)", true);
					}
				} else {
					lastpage.SetActive (true);
					if (lastpage.name == "HeroCommonPanel") {
						lastpage.GetComponent<HeroCommonPannelSet> ().UpdateSoul ();
					}
				}

				break;

			case "Common":
			
				onClickCommonButton ();
				break;
			case "Excellent":
				// Saves the current guide step before the request, so the guide can resume from
				// it.
				if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0) {
					PlayerPrefs.SetInt ("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
				}
				OnClickExcellentButton ();

				break;
			case "Epic":
				if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0) {
					PlayerPrefs.SetInt ("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
				}
				OnClickEpicButton ();
				break;
			// Score claims need heroscore at or above the button's threshold; otherwise only the
			// denied click sound plays.
			case "ClickHero1":
				if (myGameManager.AltarInfo.heroscore >= myGameManager.LocalAltar.AltarList [3].ScoreLen) {
                    myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.dianji1);
					isCanClick = false;
					ClickButtonType = Type.Common;
					LoadNetWork ();
					myGameManager.NetworkManager.SendGetFreeHeroAndBuyHeroReq (CS_CMD.CS_REQ_CMD_HERO_ALTAR_SCORE_HERO, 1, 0);

				} else {
                    myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.dianji2);
				}
				break;
			case "ClickHero2":
				if (myGameManager.AltarInfo.heroscore >= myGameManager.LocalAltar.AltarList [4].ScoreLen) {
                    myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.dianji1);
					isCanClick = false;
					ClickButtonType = Type.Excellen;
					LoadNetWork ();
					myGameManager.NetworkManager.SendGetFreeHeroAndBuyHeroReq (CS_CMD.CS_REQ_CMD_HERO_ALTAR_SCORE_HERO, 2, 0);

				} else {
                    myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.dianji2);
				}
				break;
			case "ClickHero3":
				if (myGameManager.AltarInfo.heroscore >= myGameManager.LocalAltar.AltarList [5].ScoreLen) {
                    myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.dianji1);
					ClickButtonType = Type.Epic;
					LoadNetWork ();
					isCanClick = false;
					myGameManager.NetworkManager.SendGetFreeHeroAndBuyHeroReq (CS_CMD.CS_REQ_CMD_HERO_ALTAR_SCORE_HERO, 3, 0);

				} else {
                    myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.dianji2);
				}
				break;
			}
		}


	}

	/// <summary>
	/// A free pull needs three things: the activity count reached, the glow effect present, which
	/// StopTimeExcellenOrEpicAltar adds once the cooldown ends, and free pulls left. Failing that,
	/// the paid request is used if diamonds suffice. Otherwise the low-diamond prompt opens, and in
	/// the guide the guide ends at step 51, which is saved and sent.
	/// </summary>
	void OnClickEpicButton() {
		if (isEnoughAttackTimeById (3) && GameObject.Find ("EpicEffect") != null && isEnoughNumById (3, num3)) {
            myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.dianji1);
			ClickButtonType = Type.Epic;
			LoadNetWork ();
			isCanClick = false;
			myGameManager.NetworkManager.SendGetFreeHeroAndBuyHeroReq (CS_CMD.CS_REQ_CMD_HERO_ALTAR_GET_FREE_HERO,3,0);
		} else if (isBuyHeroByAltarId (3)) {
            myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.dianji1);
			ClickButtonType = Type.Epic;
			LoadNetWork ();
			isCanClick = false;
			myGameManager.NetworkManager.SendGetFreeHeroAndBuyHeroReq (CS_CMD.CS_REQ_CMD_HERO_ALTAR_PAY_HERO,3,0);
		} else {
            myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.dianji1);
			GameObject PromptBox = LoadPrefab ("Prefabs/HeroPage/PromptBox",
				GameObject.Find ("UI Root/Camera").transform);
			PromptBox.transform.localPosition = Vector3.zero;
			PromptBox.name = "GemsNotEnough";
			PromptBox.GetComponent<PromptBoxPageControl> ().lastPage = this.gameObject;
			PromptBox.GetComponent<PromptBoxPageControl> ().SetPromptBoxContent ("您的钻石不足，是否充值？");	
			if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0) {							
				GameManager.Instance.NewlbeLeadStruct.currentID = 51;
				PlayerPrefs.SetInt ("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
				GameManager.Instance.NetworkManager.SendNewGuidInfo (51);
				PlayerOpenFucHelp.HandleNewLeadEnd ();
			}

		}
	}
	/// <summary>
	/// Same decision order as the Epic handler, for altar id 2 and its ExcellenEffect glow.
	/// </summary>
	void OnClickExcellentButton() {
		if (isEnoughAttackTimeById (2) && GameObject.Find ("ExcellenEffect") != null && isEnoughNumById (2, num2)) {
            myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.dianji1);
			ClickButtonType = Type.Excellen;
			LoadNetWork ();
			isCanClick = false;
			myGameManager.NetworkManager.SendGetFreeHeroAndBuyHeroReq (CS_CMD.CS_REQ_CMD_HERO_ALTAR_GET_FREE_HERO, 2,0);
		} else if (isBuyHeroByAltarId (2)) {
            myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.dianji1);
			ClickButtonType = Type.Excellen;
			LoadNetWork ();
			isCanClick = false;
			myGameManager.NetworkManager.SendGetFreeHeroAndBuyHeroReq (CS_CMD.CS_REQ_CMD_HERO_ALTAR_PAY_HERO,2,0);
		} else {
            myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.dianji1);
			GameObject PromptBox = LoadPrefab ("Prefabs/HeroPage/PromptBox",
				GameObject.Find ("UI Root/Camera").transform);
			PromptBox.transform.localPosition = Vector3.zero;
			PromptBox.name = "GemsNotEnough";
			PromptBox.GetComponent<PromptBoxPageControl> ().lastPage = this.gameObject;
			PromptBox.GetComponent<PromptBoxPageControl> ().SetPromptBoxContent ("您的钻石不足，是否充值？");
			if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0) {							
				GameManager.Instance.NewlbeLeadStruct.currentID = 51;
				PlayerPrefs.SetInt ("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
				GameManager.Instance.NetworkManager.SendNewGuidInfo (51);
				PlayerOpenFucHelp.HandleNewLeadEnd ();
			}
		}
	}
	/// <summary>
	/// Same decision order for altar id 1. The insufficient-diamond branch here has no guide
	/// handling.
	/// </summary>
	void onClickCommonButton() {
		if (isEnoughAttackTimeById (1) && GameObject.Find ("CommonEffect") != null && isEnoughNumById (1, num1)) {
            myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.dianji1);
			ClickButtonType = Type.Common;
			LoadNetWork ();
			isCanClick = false;
			myGameManager.NetworkManager.SendGetFreeHeroAndBuyHeroReq (CS_CMD.CS_REQ_CMD_HERO_ALTAR_GET_FREE_HERO, 1,0);
		} else if (isBuyHeroByAltarId (1)) {
            myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.dianji1);
			ClickButtonType = Type.Common;
			LoadNetWork ();
			isCanClick = false;
			myGameManager.NetworkManager.SendGetFreeHeroAndBuyHeroReq (CS_CMD.CS_REQ_CMD_HERO_ALTAR_PAY_HERO, 1,0);
		} else {
            myGameManager.AudioManager.PlaySoundEffect(Audio.AudioName.dianji1);
			GameObject PromptBox = LoadPrefab ("Prefabs/HeroPage/PromptBox",
				GameObject.Find ("UI Root/Camera").transform);
			PromptBox.transform.localPosition = Vector3.zero;
			PromptBox.name = "GemsNotEnough";
			PromptBox.GetComponent<PromptBoxPageControl> ().lastPage = this.gameObject;
			PromptBox.GetComponent<PromptBoxPageControl> ().SetPromptBoxContent ("您的钻石不足，是否充值？");
		}
	}
	/// <summary>
	/// Opens the low-diamond prompt and disables the altar panel's colliders while it is shown.
	/// </summary>
	void NotEnoughGemNum() {
		GameObject PromptBox = LoadPrefab ("Prefabs/HeroPage/PromptBox",
			GameObject.Find ("UI Root/Camera").transform);

		SetBoxColliderActive ("AltarPanel(Clone)", false);
		PromptBox.GetComponent<PromptBoxPageControl> ().SetPromptBoxContent ("您的钻石不足，是否充值？");
		PromptBox.name = "GemsNotEnough";
	}
	/// <summary>
	/// Creates at most one error prompt by first checking for an existing clone.
	/// </summary>
	void ControlErrorPrompt(ERRNO _error) {

		if (GameObject.Find ("ErrorPrompt(Clone)") == null) {
			GameObject ErrorPrompt = LoadPrefab ("Prefabs/HeroPage/ErrorPrompt",
				                        GameObject.Find ("BGPanel").transform);
			ErrorPrompt.GetComponent<ErrorPromptControl> ().initErrorControl(this.gameObject, ErrorType.warning, _error);
		}
	}
	/// <summary>
	/// White when the player can afford the altar's diamond price, red when not.
	/// </summary>
	void ControlGemLabelColor(UILabel _label, int id) {
		if (isBuyHeroByAltarId(id)) {
			_label.color = new Color (1, 1, 1, 1);
		} else {
			_label.color = new Color (1, 0, 0, 1);
		}
	}
	/// <summary>
	/// True when the altar id exists in the local table and the diamond balance is at least its
	/// price. An equal balance counts as enough.
	/// </summary>
	bool isBuyHeroByAltarId(int id) {
		for (int i = 0; i < myGameManager.LocalAltar.AltarList.Count; i++) {
			if (myGameManager.LocalAltar.AltarList[i].ID == id && myGameManager.UserInfo.diamond >= myGameManager.LocalAltar.AltarList[i].Diamond) {
				return true;
			}
		}
		return false;
	}
	#endregion

	#region addnewButton
	void AddAllButton() {
		AddButton (common_btn_path);
		AddButton (excellent_btn_path);
		AddButton (epic_btn_path);
		AddButton (return_btn_path);
		AddButton (clickHeroButton_path + "1");
		AddButton (clickHeroButton_path + "2");
		AddButton (clickHeroButton_path + "3");
		AddButton (rechargeable_btn_path);
		AddButton (help_btn_path);
	}
	/// <summary>
	/// Buttons not found in the scene are skipped rather than wired.
	/// </summary>
	void AddButton(string path) {
		if (GameObject.Find (path) != null) {
			GameObject button = GameObject.Find (path);
			UIEventListener.Get (button).onClick = ClickButtonEffect;
		}
	}
	/// <summary>
	/// Places claim buttons 1 and 2 along the bar in proportion to their thresholds, relative to
	/// the full-bar threshold. Example: ScoreLen 100, 200 and 300 give rates 0.333 and 0.667, so
	/// the offsets are 215 and 431. Button 3 keeps its position. A button turns to the lit sprite
	/// once the score reaches its threshold.
	/// </summary>
	void setExpAndClickButtonMessage() {
		float lenRate1 = (float)(LocalAltar.AltarList [3].ScoreLen) / (float)(LocalAltar.AltarList [5].ScoreLen );
		clickHeroButtonSprite1.transform.localPosition = new Vector3(scoreSlider.transform.localPosition.x + (lenRate1) * 646, -180,0);
		if (myGameManager.AltarInfo.heroscore >= LocalAltar.AltarList [3].ScoreLen) {
			clickHeroButtonSprite1.spriteName = "altar_icon_xiaogezi2";
		} else {
			clickHeroButtonSprite1.spriteName = "altar_icon_xiaogezi";
		}

		float lenRate2 = (float)(LocalAltar.AltarList [4].ScoreLen) / (float)(LocalAltar.AltarList [5].ScoreLen );

		clickHeroButtonSprite2.transform.localPosition = new Vector3(scoreSlider.transform.localPosition.x + (lenRate2) * 646, -180,0);
		if (myGameManager.AltarInfo.heroscore >= LocalAltar.AltarList [4].ScoreLen) {
			clickHeroButtonSprite2.spriteName = "altar_icon_xiaogezi2";
		} else {
			clickHeroButtonSprite2.spriteName = "altar_icon_xiaogezi";
		}
		if (myGameManager.AltarInfo.heroscore >= LocalAltar.AltarList [5].ScoreLen) {
			clickHeroButtonSprite3.spriteName = "altar_icon_xiaogezi2";
		} else {
			clickHeroButtonSprite3.spriteName = "altar_icon_xiaogezi";
		}

		// The score text sits at the midpoint of the segment the score falls in, since 323 is half
		// of 646. With the thresholds above, a score of 150 lies in the second segment and is
		// placed at (0.333 + 0.667) × 323 = 323.
		if (myGameManager.AltarInfo.heroscore <= (LocalAltar.AltarList [3].ScoreLen)) {
			expLabel.transform.localPosition = new Vector3(scoreSlider.transform.localPosition.x + lenRate1 * 323-10 ,-180,0);
		} else if (myGameManager.AltarInfo.heroscore <= LocalAltar.AltarList [4].ScoreLen && myGameManager.AltarInfo.heroscore > LocalAltar.AltarList [3].ScoreLen) {
			expLabel.transform.localPosition = new Vector3(scoreSlider.transform.localPosition.x + (lenRate1 + lenRate2) * 323 ,-180,0);
		} else {
			expLabel.transform.localPosition = new Vector3(scoreSlider.transform.localPosition.x + (1 + lenRate2) * 323 ,-180,0);
		}
		expLabel.text = myGameManager.AltarInfo.heroscore.ToString ();
	}

	/// <summary>
	/// Loads the effect from Resources under the parent with reset position and scale. The root and
	/// all its descendants get a render queue of 9000.
	/// </summary>
	private GameObject LoadNGUIEffect(string name, Transform parent) {
		GameObject effPrefab = Resources.Load (name) as GameObject;
		GameObject eff = Instantiate (effPrefab) as GameObject;
		eff.transform.parent = parent;
		eff.transform.localPosition = Vector3.zero;
		eff.transform.localScale = Vector3.one;
		eff.AddComponent ("SZUIRenderQueue").GetComponent<SZUIRenderQueue> ().renderQueue = 9000;
		SetEffectDepth (eff.transform);
		return eff;
	}
	void SetEffectDepth(Transform _effect)
	{
		for (int i = 0; i < _effect.childCount; i++) {
			_effect.GetChild (i).gameObject.AddComponent ("SZUIRenderQueue").GetComponent<SZUIRenderQueue> ().renderQueue = 9000;
			SetEffectDepth (_effect.GetChild (i));
		}
	}
	/// <summary>
	/// At zero score the summon sprite goes dark and its glow is removed; any other score lights it
	/// and creates the glow only if it is missing. The slider fills to score over the full
	/// threshold, clamped to 1. Example: 150 of 300 gives 0.5.
	/// </summary>
	void setSliderMessage() {
		if (myGameManager.AltarInfo.heroscore == 0) {

			summonSprite.spriteName = "altar_bar_yuanan";
			if (GameObject.Find ("t_dietu_06_01(Clone)") != null) {
				Destroy (GameObject.Find ("t_dietu_06_01(Clone)"));
			}
		} else {
			summonSprite.spriteName = "altar_bar_yuanliang";
			if (GameObject.Find ("t_dietu_06_01(Clone)") == null) {
				GameObject eff = LoadNGUIEffect ("Common/UI/t_dietu_06_01", 
					                 summonSprite.transform);
				eff.transform.localPosition = new Vector3 (-1, 3, 0);

			}
		}
		if (myGameManager.AltarInfo.heroscore >= LocalAltar.AltarList [5].ScoreLen) {
			scoreSlider.value = 1;

		} else {
			scoreSlider.value = (float)myGameManager.AltarInfo.heroscore / (float)LocalAltar.AltarList [5].ScoreLen;
		}
	}
	void setGemNumMessage() {
		gemLabel.text = myGameManager.UserInfo.diamond.ToString ();
	}
	/// <summary>
	/// A cooldown of 0, or a finished flag, switches to the free-count display; otherwise cd is
	/// split into minutes and seconds. Example: cd 125 gives 2 min 5 s.
	/// </summary>
	void CountDownCommonAltarTime() {

		if (myGameManager.AltarInfo.onealter [0].cd == 0 || isStop1 == true) {
			StopTimeCommonAltar ();
			isStop1 = true;

		} else if (!isStop1) {
			int minute1 = (myGameManager.AltarInfo.onealter [0].cd) / 60;
			int second1 = (myGameManager.AltarInfo.onealter [0].cd) % 60;
			setCommonAltarMessage (minute1, second1);
		}

	}
	/// <summary>
	/// Excellent and Epic split cd into hours, minutes and seconds. Example: cd 3725 gives 1 h 2
	/// min 5 s, shown as 01:02:05.
	/// </summary>
	void CountDownExcellentAltarTime() {

		if (myGameManager.AltarInfo.onealter [1].cd == 0 || isStop2 == true) {
			StopTimeExcellenOrEpicAltar (excellentTimeLabel, Type.Excellen, num2,1);
			isStop2 = true;

		} else if (!isStop2) {
			int hour2 = (myGameManager.AltarInfo.onealter [1].cd) / 3600;
			int minute2 = (myGameManager.AltarInfo.onealter [1].cd) % 3600 / 60;
			int second2 = (myGameManager.AltarInfo.onealter [1].cd) % 3600 % 60;
			setExcellentAndEpicAltarMessage (hour2, minute2, second2, Type.Excellen);
		}

	}
	void CountDownEpicAltarTime() {
		if (myGameManager.AltarInfo.onealter [2].cd == 0 || isStop3 == true) {
			StopTimeExcellenOrEpicAltar (epicTimeLabel, Type.Epic,num3,2);
			isStop3 = true;

		} else if (!isStop3) {
			int hour2 = (myGameManager.AltarInfo.onealter [2].cd) / 3600;
			int minute2 = (myGameManager.AltarInfo.onealter [2].cd) % 3600 / 60;
			int second2 = (myGameManager.AltarInfo.onealter [2].cd) % 3600 % 60;
			setExcellentAndEpicAltarMessage (hour2, minute2, second2, Type.Epic);
		}
	}
	#region setAltarMessage
	/// <summary>
	/// Pads minutes and seconds below 10 with a leading zero behind a fixed "00:" hour. When both
	/// reach zero it switches to the free-count display, and it records the shown second either
	/// way.
	/// </summary>
	void setCommonAltarMessage(int minute1,int second1) {
		if (second1 != second1_list) {
			if (minute1 != 0 || second1 != 0) {
				commonTimeLabel.color = new Color (0.93f,0.73f,0.25f,1);
				if (minute1 > 9 && second1 > 9) {
					commonTimeLabel.text = "00:" + minute1 + ":" + second1 + "后可免费召唤";
				} else if (minute1 > 9 && second1 < 10) {
					commonTimeLabel.text = "00:" + minute1 + ":" + "0" + second1 + "后可免费召唤";
				} else if (minute1 < 10 && second1 > 9) {
					commonTimeLabel.text = "00:" + "0" + minute1 + ":" + second1 + "后可免费召唤";
				} else {
					commonTimeLabel.text = "00:" + "0" + minute1 + ":" + "0" + second1+ "后可免费召唤";
				}
			} else {
				StopTimeCommonAltar ();
			}        
			second1_list = second1; 
		}
	}
	/// <summary>
	/// Before the activity count is reached, the label shows the activity-short text in grey. After
	/// that it shows the remaining free pulls as DayNum − num1 out of DayNum. With pulls left it
	/// turns green, adds the glow once, marks the countdown stopped and shows the red point;
	/// otherwise it is grey with no red point.
	/// </summary>
	void StopTimeCommonAltar() {
		if (isEnoughAttackTimeById (1)) {
			commonTimeLabel.text = "今日免费次数：" + (LocalAltar.AltarList [0].DayNum - num1) +
			"/" + LocalAltar.AltarList [0].DayNum;
			if (isEnoughNumById (1, num1)) {
				commonTimeLabel.color = new Color (0.56f, 1f, 0f, 1);
				isStop1 = true;	
				if (GameObject.Find ("CommonEffect") == null) {
					GameObject Eff = LoadNGUIEffect ("Common/UI/t_jitan_01", GameObject.Find (common_btn_path).transform);
					Eff.name = "CommonEffect";
					Eff.transform.localPosition = new Vector3 (0, 0, 0);
				}
				redPoint1.SetActive (true);
			} else {
				commonTimeLabel.color = new Color (0.68f, 0.68f, 0.68f, 1);
				redPoint1.SetActive (false);
			}
		} else {
			commonTimeLabel.text = "活跃度不足：" + (LocalAltar.AltarList [0].DayNum - num1) +
			"/" + LocalAltar.AltarList [0].DayNum;
			commonTimeLabel.color = new Color (0.68f, 0.68f, 0.68f, 1);

			redPoint1.SetActive (false);
		}

	}

	/// <summary>
	/// Chooses the last-shown second, table index, pull count and label for the given altar. It
	/// then draws the padded timer only when the second has changed. Each of the three fields below
	/// 10 gets its own leading zero. Example: 1 h 2 min 15 s shows 01:02:15.
	/// </summary>
	void setExcellentAndEpicAltarMessage(int hour2,int minute2,int second2,Type _type) {
		int second_list = 0;
		int index = 0;
		int takenTimes = 0;
		UILabel _label = null;
		switch (_type) {
		case Type.Excellen:
			second_list = second2_list;
			index = 1;
			takenTimes = num2;
			_label = excellentTimeLabel;
			break;
		case Type.Epic:
			second_list = second3_list;
			index = 2;
			takenTimes = num3;
			_label = epicTimeLabel;
			break;
		}
		if (second2 != second_list) {
			if (hour2 != 0 || minute2 != 0 || second2 != 0) {
				_label.color = new Color (0.93f,0.73f,0.25f,1);
				if (minute2 > 9 && second2 > 9 && hour2 > 9) {
					_label.text = hour2 + ":" + minute2 + ":" + second2 + "后可免费召唤";
				} else if (minute2 > 9 && second2 < 10 && hour2 > 9) {
					_label.text = hour2 + ":" + minute2 + ":" + "0" + second2 + "后可免费召唤";
				} else if (minute2 < 10 && second2 > 9 && hour2 > 9) {
					_label.text = hour2 + ":" + "0" + minute2 + ":" + second2 + "后可免费召唤";
				} else if (minute2 > 9 && second2 > 9 && hour2 < 10) {
					_label.text = "0" + hour2 + ":" + minute2 + ":" + second2 + "后可免费召唤";
				} else if (minute2 < 10 && second2 < 10 && hour2 > 9) {
					_label.text = hour2 + ":" + "0" + minute2 + ":" + "0" + second2+ "后可免费召唤";
				} else if (minute2 < 10 && second2 > 9 && hour2 < 10) {
					_label.text = "0" + hour2 + ":" + "0" + minute2 + ":" + second2 + "后可免费召唤";
				} else if (minute2 > 9 && second2 < 10 && hour2 < 10) {
					_label.text = "0" + hour2 + ":" + minute2 + ":" +"0" + second2 + "后可免费召唤";
				} else {
					_label.text = "0" + hour2 + ":" + "0" + minute2 + ":" + "0" + second2 + "后可免费召唤";
				}
			} else {
				StopTimeExcellenOrEpicAltar (_label,_type,takenTimes,index);
			}
			switch (_type) {
			case Type.Excellen:
				second2_list = second2;
				break;
			case Type.Epic:
				second3_list = second2;
				break;
			}
		}

	}
	/// <summary>
	/// Shared free-count display for Excellent (index 1) and Epic (index 2). The altar id is index
	/// + 1. The branches match StopTimeCommonAltar, but the red point is chosen per type.
	/// </summary>
	private void StopTimeExcellenOrEpicAltar(UILabel _label,Type _type, int takenTimes, int index) {
		GameObject redPoint = null;
		if (isEnoughAttackTimeById (index + 1)) {
			_label.text = "今日免费次数：" + (LocalAltar.AltarList [index].DayNum - takenTimes) +
			"/" + LocalAltar.AltarList [index].DayNum;
			if (isEnoughNumById (index + 1, takenTimes)) {
				_label.color = new Color (0.56f, 1f, 0f, 1);
				switch (_type) {
				case Type.Excellen:
					if (GameObject.Find ("ExcellenEffect") == null) {
						GameObject Eff = LoadNGUIEffect ("Common/UI/t_jitan_01", GameObject.Find (excellent_btn_path).transform);
						Eff.name = "ExcellenEffect";
						Eff.transform.localPosition = new Vector3 (0, 0, 0);
					}
					isStop2 = true;	
					redPoint = redPoint2;
					break;
				case Type.Epic:
					if (GameObject.Find ("EpicEffect") == null) {
						GameObject Eff = LoadNGUIEffect ("Common/UI/t_jitan_01", GameObject.Find (epic_btn_path).transform);
						Eff.name = "EpicEffect";
						Eff.transform.localPosition = new Vector3 (0, 0, 0);
					}
					isStop3 = true;
					redPoint = redPoint3;
					break;
				}
				redPoint.SetActive (true);
			} else {
				_label.color = new Color (0.68f, 0.68f, 0.68f, 1);
				redPoint = (_type == Type.Excellen) ? redPoint2 : redPoint3;
				redPoint.SetActive (false);
			}
		} else {
			switch (_type) {
			case Type.Excellen:
				redPoint = redPoint2;
				break;
			case Type.Epic:
				redPoint = redPoint3;
				break;
			}
			_label.text = "活跃度不足：" + (LocalAltar.AltarList [index].DayNum - takenTimes) + "/" + LocalAltar.AltarList [index].DayNum;
			_label.color = new Color (0.68f, 0.68f, 0.68f, 1);
			redPoint.SetActive (false);
		}
	}
	#endregion
	#endregion
	/// <summary>
	/// Altar kinds in altar-id order: Common is id 1, Excellen id 2 and Epic id 3.
	/// </summary>
	enum Type {
		Common,
		Excellen,
		Epic
	}
}
