/*
 * Tutorial screen that shows the player's first hero and sends the guide on to the hero panel.
 * Start picks that hero, falling back to the first local hero when the player owns none, and then
 * builds the view in setHeroUI. Pressing See or the guide's copy button opens the hero panel and
 * points the guide at its fate button. It then reports story step 3 done and step 4 started, saves
 * guide step 2, and destroys this screen.
 */
using UnityEngine;
using GameData;

public class newlbeGetHero : HeroCommonFunctions
{
	private PBHeroItem newlbeHero;
	private GameObject seeBtn;
	private string heropropertyPath="NewbleGetHero/Frame2/";

	void Start ()
	{
		// An owned hero is looked up by its itemid; with no heroes, heroList must have at least
		// one entry.
		if (GameManager.Instance.HeroInfoList.HeroListInfo.Count>0){
			newlbeHero=GetExcelLocalStruct.GetPBHeroItem (GameManager.Instance.HeroInfoList.HeroListInfo[0].itemid);
		}else{
			newlbeHero=GameManager.Instance.LocalHero.heroList[0];
			print (GameManager.Instance.HeroInfoList.HeroListInfo.Count+"kkkkkkkkkkkkkkkkkk ");
		}

		seeBtn=GameObject.Find (heropropertyPath+"See");

		UIEventListener.Get(seeBtn).onClick=HandleBtnEvent;
		setHeroUI();
	}

	void OnDestroy(){
		ClearAll ();
		Resources.UnloadUnusedAssets();
	}
	void ClearAll(){
		newlbeHero = null;
		seeBtn = null;
	}

	void setHeroUI(){

		// hero is a field of the base class; the prefab path is built from the hero's Model name.
		hero = Instantiate(Resources.Load("Prefabs/BattleScene/Actor/" + newlbeHero.Model) as GameObject) as GameObject;
		hero.transform.parent=this.transform;
		hero.transform.localScale=new Vector3(25,25,25);
		// Loops the "stand" animation on track 1; the scale of 25 and the z of -2 fit the model to
		// this UI.
		hero.GetComponent<SkeletonAnimation> ().state.SetAnimation (1, "stand", true);
		hero.transform.localPosition= new Vector3(0,-80,-2);
		hero.layer = LayerMask.NameToLayer("Player");
		hero.AddComponent<SpineRenderQ>().Init(10000);

		HeroCommonFunctions.CreatNewLeadPanel (seeBtn,LayerMask.NameToLayer("Player"), GetExcelLocalStruct.GetNoviceItem (GameManager.Instance.NewlbeLeadStruct.currentID));
		UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick=HandleBtnEvent;
		// Hidden after the highlight is built; clicks are taken through
		// PlayerOpenFucHelp.newCopyBtn, bound above.
		seeBtn.SetActive(false);

		// Quality and Type are 1-based, so Quality 1 reads FateGradeFrame[0]; a value of 0 would
		// index -1.
		GameObject.Find(heropropertyPath+"QualityFrame").GetComponent<UISprite>().spriteName=HeroCommonFunctions.FateGradeFrame[newlbeHero.Quality-1];
		GameObject.Find(heropropertyPath+"TypeName").GetComponent<UILabel>().text=HeroJobType[newlbeHero.Type-1];
		if (GameManager.Instance.HeroInfoList.HeroListInfo.Count>0){
			GameObject.Find(heropropertyPath+"BattleNum").GetComponent<UILabel>().text=GameManager.Instance.HeroInfoList.HeroListInfo[0].currentBattleValue.ToString();
		}else{
			// With no owned hero a fixed "100" is shown, since there is no battle value to read.
			GameObject.Find(heropropertyPath+"BattleNum").GetComponent<UILabel>().text="100";
		}

		UILabel name=GameObject.Find("NewbleGetHero/Frame1/Name").GetComponent<UILabel>();
		name.text=newlbeHero.Name;
		name.color=GetColorByV4(equipfontcolor[newlbeHero.Quality-1]);
	}

	private void HandleBtnEvent (GameObject btn)
	{
		GameObject load=LoadPrefab("Prefabs/HeroPage/HeroPanel",GameObject.Find("UI Root/Camera").transform);
		// The loaded panel may lack HeroPageControl or have it disabled, so it is added or enabled
		// before use.
		if(load.GetComponent<HeroPageControl>()==null){
			load.AddComponent("HeroPageControl");
		}else if(!load.GetComponent<HeroPageControl>().enabled){
			load.GetComponent<HeroPageControl>().enabled=true;				
		}

		PlayerOpenFucHelp.newLeadBtn.transform.parent=PlayerOpenFucHelp.newLeadFather.transform;
		PlayerOpenFucHelp.newLeadTxt.transform.parent=PlayerOpenFucHelp.newLeadFather.transform;
		Destroy(PlayerOpenFucHelp.newCopyBtn);
		
		HeroPageControl hero = load.GetComponent<HeroPageControl> ();
		GetExcelLocalStruct.newleaedObject = GameObject.Find (hero.fate_btn_path);
		// Guide item 3 matches the currentID of 3 that this handler leaves behind.
		hero.SetNewlbeLeadNews (GetExcelLocalStruct.newleaedObject,GetExcelLocalStruct.GetNoviceItem (3));
		GetExcelLocalStruct.newleaedObject.SetActive (false);
		ChannelManager.Instance.profilerTool.FinishStoryLevel(ProfilerTools.NewHandStoryLevel.Story3);
		ChannelManager.Instance.profilerTool.StartStoryLevel (ProfilerTools.NewHandStoryLevel.Story4);
		// Saves 2 as the finished step, then advances to 3.
		GameManager.Instance.NewlbeLeadStruct.currentID=2;
		PlayerPrefs.SetInt ("NewLead"+GetExcelLocalStruct.uidString,GameManager.Instance.NewlbeLeadStruct.currentID);
		GameManager.Instance.NewlbeLeadStruct.currentID++;
		Destroy(this.gameObject);
	}
}
