/*
 * Shows a detail window for either a hero or a hero soul picked on the altar screen. It fills in
 * the name, quality frame, profession and either a battle value or an owned count from GameManager
 * data, and spawns the Spine model with an effect. Start blocks clicks on the altar panel and its
 * colliders, wires the See and Return buttons to ClickButtonEffect, then takes the hero or soul
 * branch chosen by isHero. Return closes the window and restores the panels underneath, advancing
 * the newbie guide when it is active. See moves on to the hero team page or the hero soul page.
 * HeroId, HeroSoulId, isHero and HeroPage must be set before Start runs.
 */
using UnityEngine;
using System.Collections;
using Common.Audio;
using Common.CachePool;
using XTool;
public class AltarWindowPageControl : GameBehaviour
{
	/// <summary>
	/// Matched against HeroListInfo id for the battle value; that entry's itemid then picks the
	/// LocalHero entry used for the model and labels.
	/// </summary>
	public int HeroId;
	/// <summary>
	/// Matched against LocalHeroSoul.HeroSoulList ID, and handed on as
	/// HeroSoulPageControl.seeSoulId when See is pressed.
	/// </summary>
	public int HeroSoulId;
	public bool isHero;
	/// <summary>
	/// Passed to the next page by See, either as GetExcelLocalStruct.currrentMainObject or as
	/// HeroSoulPageControl.Heropage.
	/// </summary>
	public GameObject HeroPage;
	private GameManager myGameManager;
	/// <summary>
	/// Assigned only in CreateNewLead, and the guide branch of Return calls into it, so that branch
	/// needs CreateNewLead to have run first.
	/// </summary>
	private AltarPageControl myAlterPage;
	/// <summary>
	/// These paths are searched with GameObject.Find from the scene root under the window's
	/// instance name, so they resolve only while that window is active.
	/// </summary>
	private string heroname_path = "AltarWindowPanel(Clone)/Frame1/Name";
	private string heroquality_path = "AltarWindowPanel(Clone)/Frame2/QualityFrame";
	private string heroprofession_path = "AltarWindowPanel(Clone)/Frame2/TypeName";
	private string herobattle_path = "AltarWindowPanel(Clone)/Frame2/BattleNum";
	private string see_btn_path = "AltarWindowPanel(Clone)/Frame2/See";
	private string return_btn_path = "AltarWindowPanel(Clone)/Return";
	private string soul_path = "AltarWindowPanel(Clone)/Frame1/Soul";
	private string base_path = "AltarWindowPanel(Clone)/Frame1/Base";
	
	/// <summary>
	/// The spawned model and its effect, held so OnDestroy can drop the references.
	/// </summary>
	private GameObject _spine;
	private GameObject _effect;
	// Use this for initialization
	void Start () {
	
		InitGameManager(GameManager.Instance);
		// Turning off isCanClick keeps the altar page from reacting while this window is open;
		// Return sets it back.
		if (GameObject.Find ("AltarPanel(Clone)") != null) {
						GameObject.Find ("AltarPanel(Clone)").GetComponent<AltarPageControl> ().isCanClick = false;
				}
		AddButton (see_btn_path);
		AddButton (return_btn_path);
		ControlHeroBaseMessageOnPageCreat ();
		// The colliders of the panels underneath are switched off so clicks cannot reach them;
		// Return turns them back on.
		SetBoxColliderActive ("AltarPanel(Clone)", false);
		SetBoxColliderActive ("HeroSoulPanel(Clone)", false);
	}
	
	/// <summary>
	/// Newbie-guide setup that acts only while isNewlbeLead is nonzero. It shows the guide widgets
	/// on the altar page, builds a guide panel from the Return button and the current guide step,
	/// and hides the real Return button. Clicks on PlayerOpenFucHelp.newCopyBtn go through
	/// ClickButtonEffect, which acts on the button's name, so the copy does something only if it is
	/// named Return or See.
	/// </summary>
	public void CreateNewLead()
	{
		if (myGameManager.NewlbeLeadStruct.isNewlbeLead!=0) {
			myAlterPage=GameObject.Find("AltarPanel(Clone)").GetComponent<AltarPageControl>();
			myAlterPage.leadBtn.SetActive(true);
			myAlterPage.leadText.SetActive(true);
			myAlterPage.LeadPanel.SetActive(true);
			GameObject Panel=GameObject.Find(return_btn_path);
			myAlterPage.LeadPanel=HeroCommonFunctions.CreatNewLeadPanel(Panel,LayerMask.NameToLayer("Player"),GetExcelLocalStruct.GetNoviceItem(myGameManager.NewlbeLeadStruct.currentID));
			GameObject.Find("father/Return").transform.localPosition=Vector3.zero;
			UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick=ClickButtonEffect;
			GetExcelLocalStruct.newleaedObject = Panel;
			Panel.SetActive(false);
			// The guide background collider stays off while this window is up; Return in guide
			// mode enables it again.
			myAlterPage.LeadPanel.transform.FindChild("BackBround").GetComponent<BoxCollider>().enabled=false;
		}
	}
	
	private void InitGameManager(GameManager manager)
	{
		myGameManager = manager;
	}

	/// <summary>
	/// References are cleared before UnloadUnusedAssets so this script no longer holds the model
	/// and effect.
	/// </summary>
	void OnDestroy()
	{
		XDebug.Log("Clear unused asset");
		ClearAll();
		Resources.UnloadUnusedAssets();
	}

	void ClearAll()
	{
		isHero = false;
		HeroPage = null;
		myGameManager = null;
		myAlterPage = null;
		_spine = null;
		_effect = null;
	}

	/// <summary>
	/// Both buttons share this handler and are told apart by GameObject name, so a button with any
	/// other name does nothing here apart from the click sound.
	/// </summary>
	void ClickButtonEffect(GameObject Button)
	{
		string btnName=Button.name;
		myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
		switch (btnName) 
		{
		 
		case "Return":
			print(Time.time);
			// Destroy takes effect at the end of the frame, so the rest of this case still runs
			// with the fields intact.
			Destroy (this.gameObject);
			if (GameObject.Find ("AltarPanel(Clone)") != null) {
						GameObject.Find ("AltarPanel(Clone)").GetComponent<AltarPageControl> ().isCanClick = true;
				}
			// Every Player-tagged object is put back on layer 9, the layer the model gets when the
			// altar panel is open.
			ChangeHeroLayer (9);
					if (myGameManager.NewlbeLeadStruct.isNewlbeLead!=0) {
						PlayerOpenFucHelp.newLeadBtn.transform.parent=PlayerOpenFucHelp.newLeadFather.transform;
						PlayerOpenFucHelp.newLeadTxt.transform.parent=PlayerOpenFucHelp.newLeadFather.transform;
						Destroy(PlayerOpenFucHelp.newCopyBtn);
						// The step saved is the one just finished, before the increment. For
						// example, currentID 5 is stored as 5, then becomes 6 and NewLeadEpic
						// runs; any other new value goes to Leadreturn.
						PlayerPrefs.SetInt("NewLead"+GetExcelLocalStruct.uidString,GameManager.Instance.NewlbeLeadStruct.currentID);
						myGameManager.NewlbeLeadStruct.currentID++;	
						if (myGameManager.NewlbeLeadStruct.currentID==6) {
							myAlterPage.NewLeadEpic();
						}
						else {
							myAlterPage.Leadreturn();
						}
						myAlterPage.LeadPanel.transform.FindChild("BackBround").GetComponent<BoxCollider>().enabled=true;
					}
					else {
						// Outside the guide the altar panel colliders come back; in guide mode
						// they stay off and only the guide background collider is re-enabled.
						SetBoxColliderActive("AltarPanel(Clone)",true);
					}	
			SetBoxColliderActive("HeroSoulPanel(Clone)",true);								
			break;
		case "See":
			// Both underlying panels are destroyed because See leaves the altar screen instead of
			// returning to it.
			ChangeHeroLayer (9);
			if (GameObject.Find ("AltarPanel(Clone)") != null) {
						Destroy (GameObject.Find ("AltarPanel(Clone)"));
				}
			if (GameObject.Find ("HeroSoulPanel(Clone)") != null) {
				Destroy (GameObject.Find ("HeroSoulPanel(Clone)"));
			}
			if (isHero) {
			Destroy(this.gameObject);
			// For a hero, the id and HeroPage are stored in shared state before HeroCommonPanel is
			// loaded and TeamContents is created inside it.
			myGameManager.UserInfo.HeroConOutHeroStruct=HeroId;
			GetExcelLocalStruct.currrentMainObject=HeroPage;
			GameObject newHeroCommonPanel = GetExcelLocalStruct.LoadPage ("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
			HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/Heroteam/TeamContents","TeamContents",newHeroCommonPanel);
				}
			else {
				// For a soul, HeroSoulPanel is created under the Camera object and given HeroPage
				// and the soul id directly.
				HeroSoulPageControl myControl=LoadPrefab("Prefabs/AltarSystem/HeroSoulPanel",GameObject.Find("Camera").transform).GetComponent<HeroSoulPageControl>();
				myControl.Heropage=HeroPage;
				myControl.seeSoulId=HeroSoulId;
				Destroy(this.gameObject);
			}			
			break;
		}
	}


	/// <summary>
	/// Waits for LoadSpineWithPool to pool models from HeroInfoList and LocalHero, then opens
	/// HeroSoulPanel; StartLoad and EndLoad bracket the whole sequence.
	/// </summary>
	IEnumerator initLoadMainCity()//初始化载入模型初期数据
	{
		StartLoad ();
		yield return StartCoroutine (CachePoolHelper.LoadSpineWithPool (myGameManager.HeroInfoList, myGameManager.MySpawnPool, myGameManager.LocalHero, "Prefabs/BattleScene/Actor"));
		HeroSoulPageControl myControl = LoadPrefab ("Prefabs/AltarSystem/HeroSoulPanel", GameObject.Find ("Camera").transform).GetComponent<HeroSoulPageControl> ();
		myControl.Heropage = HeroPage;
		myControl.seeSoulId = this.HeroSoulId;
		Destroy (this.gameObject);
		EndLoad ();
	}
	
	/// <summary>
	/// Linear search over HeroListInfo by id that returns the first match's itemid, or 0 when
	/// nothing matches; callers treat 0 as not found.
	/// </summary>
	private int getItemIdByHeroId(int id)
	{
		for (int i=0; i<myGameManager.HeroInfoList.HeroListInfo.Count; i++) 
		{
			if(myGameManager.HeroInfoList.HeroListInfo[i].id==id)
			{
				return myGameManager.HeroInfoList.HeroListInfo[i].itemid;
			}
		}
		return 0;
	}
	
	private void ControlHeroBaseMessageOnPageCreat()
	{
		if (isHero) {
			GainHeroThePageControl();
		} else {
			GainHeroSoulThePageControl();
		}
	}
	private void ChangeHeroLayer(int layer)
	{
		GameObject[] playerArray=GameObject.FindGameObjectsWithTag("Player");
		for (int i=0; i<playerArray.Length; i++) {
			playerArray[i].layer=layer;
		}
	}
	
	/// <summary>
	/// Hero branch: removes the soul icon, shows the battle value, then finds the LocalHero entry
	/// whose ID equals the hero's itemid and builds the model and labels from it, stopping at the
	/// first match.
	/// </summary>
	private void GainHeroThePageControl()
	{
		Destroy (GameObject.Find (soul_path));
		GameObject.Find(base_path).GetComponent<UISprite>().spriteName="altar window_icon_biaot2";
		// There is no break, so if several entries share the id, the last one's battle value is
		// shown.
		for (int i=0; i<myGameManager.HeroInfoList.HeroListInfo.Count; i++) {
			if(myGameManager.HeroInfoList.HeroListInfo[i].id==HeroId)
			{
				GameObject.Find(herobattle_path).GetComponent<UILabel>().text=myGameManager.HeroInfoList.HeroListInfo[i].currentBattleValue.ToString();
			}
		}
		for (int i=0; i<myGameManager.LocalHero.heroList.Count;i++) {
			if(getItemIdByHeroId(HeroId)!=0&&myGameManager.LocalHero.heroList[i].ID==getItemIdByHeroId(HeroId))
			{
				// The model is parented to the window, scaled 25 times, has its collider disabled
				// if it has one, and loops the stand animation on track 1.
				_spine=LoadPrefab("Prefabs/BattleScene/Actor/"+myGameManager.LocalHero.heroList[i].Model,GameObject.Find("AltarWindowPanel(Clone)").transform);
				_spine.transform.localScale=new Vector3(25f,25f,25f);
				if (_spine.GetComponent<BoxCollider> () != null) {
						_spine.GetComponent<BoxCollider> ().enabled = false;
				}
				_spine.GetComponent<SkeletonAnimation>().state.SetAnimation(1,"stand",true);
				_spine.transform.localPosition=new Vector3(0,-80,-2);
				if (_spine.GetComponent<SZUIRenderQueue>() == null) {
								_spine.AddComponent("SZUIRenderQueue");
						}
				// The model uses render queue 8000 normally and 9500 during the guide, while the
				// effect is loaded with 7000 either way, so the effect always has the lower queue.
				_spine.GetComponent<SZUIRenderQueue>().renderQueue=8000;
				_spine.GetComponent<SZUIRenderQueue>().isUpdata=true;
				if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead!=0) {
								_spine.GetComponent<SZUIRenderQueue> ().renderQueue = 9500;
				  _effect = CommonFunctionControl.LoadNGUIEffect ("Common/t_altar_01/t_altar_01", _spine.transform,7000);
				} else {
			_effect=CommonFunctionControl.LoadNGUIEffect("Common/t_altar_01/t_altar_01",_spine.transform,7000);
				}
				_effect.transform.localPosition=new Vector3(0,5f,0);
				// With the altar panel present, the model goes on layer 9 and NGUI2Camera depth is
				// set to 3; otherwise it uses layer 11. The effect tree is always on layer 11.
				if (GameObject.Find ("AltarPanel(Clone)") != null) {
								_spine.layer = 9;
								GameObject.Find ("NGUI2Camera").GetComponent<Camera> ().depth=3f;
						} else {
								_spine.layer = 11;
						}
				_effect.layer=11;
				SetEffectLayer(_effect.transform,11);
				GameObject.Find (heroname_path).GetComponent<UILabel> ().text = myGameManager.LocalHero.heroList[i].Name;
		setLabelColor(GameObject.Find (heroname_path).GetComponent<UILabel> (), myGameManager.LocalHero.heroList [i].Quality);
			   // setLabelColor ignores qualities outside 1 to 4, but ControlHeroQualityByHeroId
			   // indexes an array and throws for them.
			   ControlHeroQualityByHeroId(myGameManager.LocalHero.heroList[i].Quality);
		       ControlHeroprofession(myGameManager.LocalHero.heroList[i].Type);
				break;
			}
		}
	}
	
	/// <summary>
	/// Recursively sets the layer of every descendant but not of the given transform itself, which
	/// is why callers set _effect.layer first.
	/// </summary>
	private void SetEffectLayer(Transform _effect,int layer)
	{
		for (int i=0; i<_effect.childCount; i++) {
			_effect.GetChild(i).gameObject.layer=layer;
			SetEffectLayer(_effect.GetChild(i),layer);
		}
	}
	
	/// <summary>
	/// Soul branch: keeps the soul icon, moves the quality, profession and value widgets into a
	/// fixed layout, relabels the value caption as a quantity, and shows AddNum instead of a battle
	/// value. Model setup matches the hero branch except that the render queue stays 8000 during
	/// the guide.
	/// </summary>
	private void GainHeroSoulThePageControl()
	{
		
		GameObject.Find(base_path).GetComponent<UISprite>().spriteName="altar window_icon_biaoti1";
		GameObject.Find(heroquality_path).transform.localPosition=new Vector3(-115f,0,0);
		GameObject.Find(heroprofession_path).transform.localPosition=new Vector3(10f,0,0);
		GameObject.Find(herobattle_path).transform.localPosition=new Vector3(140f,0,0);
		GameObject.Find(herobattle_path+"/Battle").transform.localPosition=new Vector3(-75f,0f,0);
	
		GameObject.Find(herobattle_path+"/Battle").GetComponent<UILabel>().text="数量：";
		for (int i=0; i<myGameManager.LocalHeroSoul.HeroSoulList.Count; i++) {
			if(myGameManager.LocalHeroSoul.HeroSoulList[i].ID==HeroSoulId)
			{
				GameObject.Find(herobattle_path).GetComponent<UILabel>().text=myGameManager.LocalHeroSoul.HeroSoulList[i].AddNum.ToString();
				_spine=LoadPrefab("Prefabs/BattleScene/Actor/"+myGameManager.LocalHeroSoul.HeroSoulList[i].Model,GameObject.Find("AltarWindowPanel(Clone)").transform);
				_spine.transform.localScale=new Vector3(25f,25f,25f);
				if (_spine.GetComponent<BoxCollider> () != null) {
						_spine.GetComponent<BoxCollider> ().enabled = false;
				}
				_spine.GetComponent<SkeletonAnimation>().state.SetAnimation(1,"stand",true);
				_spine.transform.localPosition=new Vector3(0,-80,-2);
				if (_spine.GetComponent<SZUIRenderQueue>() == null) {
								_spine.AddComponent("SZUIRenderQueue");
						}
				_spine.GetComponent<SZUIRenderQueue>().renderQueue=8000;
				_spine.GetComponent<SZUIRenderQueue>().isUpdata=true;
						_effect=CommonFunctionControl.LoadNGUIEffect("Common/t_altar_01/t_altar_01",_spine.transform,7000);
						_effect.transform.localPosition=new Vector3(0,5f,0);
						if (GameObject.Find ("AltarPanel(Clone)") != null) {
								_spine.layer = 9;
								GameObject.Find ("NGUI2Camera").GetComponent<Camera> ().depth=3f;
						} else {
								_spine.layer = 11;
						}
						_effect.layer=11;
						SetEffectLayer(_effect.transform,11);
						GameObject.Find (heroname_path).GetComponent<UILabel> ().text = myGameManager.LocalHeroSoul.HeroSoulList[i].Name;
						setLabelColor(GameObject.Find (heroname_path).GetComponent<UILabel> (), myGameManager.LocalHeroSoul.HeroSoulList[i].Quality);
						ControlHeroQualityByHeroId(myGameManager.LocalHeroSoul.HeroSoulList[i].Quality);
						ControlHeroprofession(myGameManager.LocalHeroSoul.HeroSoulList[i].Type);
				break;
			}
		}
	}
	
	private void AddButton(string path)
	{
		// Paths that are not found are skipped without error.
		if (GameObject.Find(path)!=null) {
			GameObject Button=GameObject.Find(path);
		   UIEventListener.Get(Button).onClick=ClickButtonEffect;
		}
		
	}
	/// <summary>
	/// Unlike getItemIdByHeroId, this compares itemid, not id, against HeroId.
	/// </summary>
	private bool isHaveTheHeroByHeroId()
	{
		for (int i=0; i<myGameManager.HeroInfoList.HeroListInfo.Count; i++) {
			if(myGameManager.HeroInfoList.HeroListInfo[i].itemid==HeroId)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Maps profession 1 to 5 onto the five labels by index profession-1, so profession 3 shows the
	/// third; 0 or anything above 5 throws IndexOutOfRangeException.
	/// </summary>
	private void ControlHeroprofession(int profession)
	{
		string [] profressionName=new string[]{"肉盾","战士","刺客","射手","法师"};
		GameObject.Find(heroprofession_path).GetComponent<UILabel>().text=profressionName[profession-1];
	}
	
	/// <summary>
	/// Quality 1 to 4 selects one of four frame sprites by index quality-1; any other value throws.
	/// </summary>
	private void ControlHeroQualityByHeroId(int quality)
	{
		string [] qualitySpriteName=new string[]{"prop_icon_baikuang2","prop_icon_lvkuang2","prop_icon_lankuang2","prop_icon_zikuang2"};
		GameObject.Find(heroquality_path).GetComponent<UISprite>().spriteName=qualitySpriteName[quality-1];
	}
	
	/// <summary>
	/// Colors the name label for qualities 1 to 4; any other value leaves the label's color
	/// unchanged.
	/// </summary>
	private void setLabelColor(UILabel label,int quality)
	{
		switch (quality) {
		case 1:
			label.color=new Color(a:1,r:0.96f,g:0.86f,b:1);
			break;
		case 2:
			label.color=new Color(a:1,r:0.83f,g:1,b:0);
			break;
		case 3:
			label.color=new Color(a:1,r:0,g:0.82f,b:1);
			break;
		case 4:
			label.color=new Color(a:1,r:1,g:0.63f,b:0);
			break;
		default:
			break;
		}
	}
}
