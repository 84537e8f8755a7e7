/*
 * Shows up to five places where an equipment or skill item can be obtained and lets the player
 * jump to one of them. Start reads static selection state in GetExcelLocalStruct, or the
 * activityEquipItem and activitySkillItem fields, which must be set before Start. It fills one
 * button per non-empty source and records each button's map ID in IdByObject. Picking a path
 * checks whether that map is open, then either opens the drop page for it or shows a short tip.
 * The first button opens the treasure page instead, and Close returns to the core equipment or
 * skill page.
 */
using UnityEngine;
using System.Collections.Generic;
public class HeroAccessPageSetting : HeroCommonFunctions {

	//UI组件：按键列表ScroView
	private string pathOneBut = "AccessPanel/contentCase/ScoViewContents/Scroll View/pathOneBut";
	private string pathTwoBut = "AccessPanel/contentCase/ScoViewContents/Scroll View/pathTwoBut";
	private string pathThreeBut = "AccessPanel/contentCase/ScoViewContents/Scroll View/pathThreeBut";
	private string pathFourBut = "AccessPanel/contentCase/ScoViewContents/Scroll View/pathFouthBut";
	private string pathFiveBut = "AccessPanel/contentCase/ScoViewContents/Scroll View/pathFiveBut";
    private string pathFiirstBtn="AccessPanel/contentCase/ScoViewContents/Scroll View/pathFirstBut";
	//关闭按键
	private string closeBut = "AccessPanel/contentCase/CloseBut";

	//重设的Excel结构类型
	private GameData.PBCoreEquipProperty coreEquip;
	private GameData.PBBelongSkillProperty coreSkill;


	//记录location
	private Dictionary<GameObject,int> IdByObject=new Dictionary<GameObject, int>();

    //路径1和2
    GameObject path1;
    /// <summary>
    /// path1 and path2 hold the first two source buttons; the other three are looked up only while
    /// filling.
    /// </summary>
    GameObject path2;

    //是否为活动装备
    public GameData.PBEquipItem activityEquipItem;
    /// <summary>
    /// Used only when neither static flag in GetExcelLocalStruct is set; the equipment item wins if
    /// both are assigned.
    /// </summary>
    public GameData.PBSkillItem activitySkillItem;

    //上个页面
    public GameObject lastPage;

	void Start(){
		CommonFunctionControl.AddTweenScale(GameObject.Find("AccessPanel/contentCase"),CommonFunctionControl.SurfaceType.Middle_small_page);
		IdByObject.Clear();
		// The equipment flag is tested first, so if both flags are set the skill data is never
		// loaded. Both lookups use currentCoreEquipID.
		if(GetExcelLocalStruct.isClosingEquip)
        {
			coreEquip=GetExcelLocalStruct.GetCoreEquipStructByitemID(GetExcelLocalStruct.currentCoreEquipID);
        }
		else if(GetExcelLocalStruct.skillClothEquip)
        {
			coreSkill=GetExcelLocalStruct.GetBelongStructByItemId(GetExcelLocalStruct.currentCoreEquipID);
        }
		SetAccessUI ();
		AddButsListen ();
    }

    #region  内存管理
    void OnDestroy()
    {

        ClearAll();
        Resources.UnloadUnusedAssets();
    }
    //清空所有对象
    private void ClearAll()
    {
        coreEquip = null;
        coreSkill = null;
        IdByObject = null;
        path1 = null;
        path2 = null;
        activityEquipItem = null;
        activitySkillItem = null;
        lastPage = null;
    }

    #endregion

	/// <summary>
	/// The data source follows the same priority as Start: equipment flag, skill flag, activity
	/// equipment, activity skill. If none applies, no button is filled or hidden.
	/// </summary>
	private void SetAccessUI(){
        path1 = FindObjectWithPath(pathOneBut);
        path2 = FindObjectWithPath(pathTwoBut);
        if(GetExcelLocalStruct.isClosingEquip)
        {
            SetOneAccessItem(coreEquip.Source1, path1);
            SetOneAccessItem(coreEquip.Source2, path2);
            SetOneAccessItem(coreEquip.Source3, FindObjectWithPath(pathThreeBut));
            SetOneAccessItem(coreEquip.Source4, FindObjectWithPath(pathFourBut));
            SetOneAccessItem(coreEquip.Source5, FindObjectWithPath(pathFiveBut));
        }
        else if(GetExcelLocalStruct.skillClothEquip)
        {
            SetOneAccessItem(coreSkill.Source1, path1);
            SetOneAccessItem(coreSkill.Source2, path2);
            SetOneAccessItem(coreSkill.Source3, FindObjectWithPath(pathThreeBut));
            SetOneAccessItem(coreSkill.Source4, FindObjectWithPath(pathFourBut));
            SetOneAccessItem(coreSkill.Source5, FindObjectWithPath(pathFiveBut));
        }
        else if(activityEquipItem!=null)
        {
            SetOneAccessItem(activityEquipItem.Source1,path1);
            SetOneAccessItem(activityEquipItem.Source2,path2);
            SetOneAccessItem(activityEquipItem.Source3,FindObjectWithPath(pathThreeBut));
            SetOneAccessItem(activityEquipItem.Source4,FindObjectWithPath(pathFourBut));
            SetOneAccessItem(activityEquipItem.Source5,FindObjectWithPath(pathFiveBut));
        }
        else if(activitySkillItem!=null)
        {
            SetOneAccessItem(activitySkillItem.Source1, path1);
            SetOneAccessItem(activitySkillItem.Source2, path2);
            SetOneAccessItem(activitySkillItem.Source3, FindObjectWithPath(pathThreeBut));
            SetOneAccessItem(activitySkillItem.Source4, FindObjectWithPath(pathFourBut));
            SetOneAccessItem(activitySkillItem.Source5, FindObjectWithPath(pathFiveBut));
        }
    }


    /// <summary>
    /// A source string has the form "type|mapId". type is 1-based into coreEquipOutputType and
    /// coreEquipOutputBack, and mapId selects the map, so "2|1005" uses entry 1 of each table and
    /// map 1005. An empty string hides the button instead.
    /// </summary>
    private void SetOneAccessItem(string Output,GameObject parent){
        string outputStr= string.Empty;
        string backStr= string.Empty;
        string mapIndex= string.Empty;
        string mapName= string.Empty;
        string mapDifficult= string.Empty;
        if(Output!=string.Empty){
            GameData.PBMapProperty mapstruct;
            string[] temp=GetStringsByString(Output,'|');
            mapstruct=GetExcelLocalStruct.GetPBMapPropertyBy(int.Parse(temp[1]));
            outputStr=coreEquipOutputType[int.Parse(temp[0])-1];
            backStr=coreEquipOutputBack[int.Parse(temp[0])-1];
            mapIndex=mapstruct.MapName+"-";
            mapName=mapstruct.Name;
            // Difficulty 0 leaves the grade label empty; other values index mapGrade starting from
            // 1.
            if(mapstruct.Difficulty!=0){
                mapDifficult=mapGrade[mapstruct.Difficulty-1];
            }
            parent.transform.FindChild("Background/dian").GetComponent<UISprite>().spriteName=backStr;
            parent.transform.FindChild("Background/dian/font").GetComponent<UISprite>().spriteName=outputStr;
            parent.transform.FindChild("Background/pathLable").GetComponent<UILabel>().text=mapIndex+mapName;
            parent.transform.FindChild("Background/gradeLable").GetComponent<UILabel>().text=mapDifficult;
            UIEventListener.Get(parent).onClick=ButEventControl;
            // Dictionary.Add throws on a key already present, so each button may be filled only
            // once; Start clears IdByObject just before filling.
            IdByObject.Add(parent,mapstruct.ID);

        }else{
            parent.SetActive(false);
        }
    }

	private void AddOneButListen(string path){
		UIEventListener.Get (FindObjectWithPath (path)).onClick = ButEventControl;
	}

	private void AddButsListen(){
		AddOneButListen (closeBut);
		AddOneButListen (pathFiirstBtn);
	}

	private void ButEventControl(GameObject but){
		switch (but.name) {
		// Opens the treasure page. With no lastPage, this page hides itself and becomes the
		// treasure page's return target. Otherwise lastPage is passed on as the return target and
		// this page is destroyed.
		case "pathFirstBut":
			SetCheckedPath(but.transform);
			TreasurePageControl opengo=LoadPrefab("Prefabs/Treasure/TreasurePanel",GameObject.Find("UI Root/Camera").transform).GetComponent<TreasurePageControl>();
            if (lastPage == null)
            {
                opengo.LastPage=gameObject;
                base.gameObject.SetActive(false);
            }
            else
            {
                opengo.LastPage=lastPage;
                Destroy(gameObject);
                lastPage.SetActive(false);
            }
			break;
		case "CloseBut":
			GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
			// Close reopens the page matching whichever flag is set and clears that flag and
			// heroAccess, so the next access page starts without stale selection state.
			if(GetExcelLocalStruct.isClosingEquip)
            {
                GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroCoreEquipRes/HeroCoreEquipPanel", "HeroCoreEquipPanel");
				GetExcelLocalStruct.isClosingEquip=false;
            }
			else if(GetExcelLocalStruct.skillClothEquip)
            {
                GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroCoreSkill/HeroCoreSkillPanel", "HeroCoreSkillPanel");
				GetExcelLocalStruct.skillClothEquip=false;
            }
			GetExcelLocalStruct.heroAccess = null;
			Destroy(gameObject);
			break;
		// All five path buttons share one handler, and the case names must match the scene
		// objects, including "pathFouthBut".
		case "pathOneBut"://路径1
			this.SetCheckedPath(but.transform);
			ControlEvent(but);
			break;
		case "pathTwoBut"://路径2
			this.SetCheckedPath(but.transform);
			ControlEvent(but);
			break;
		case "pathThreeBut":
			this.SetCheckedPath(but.transform);
			ControlEvent(but);
			break;
		case "pathFouthBut":
			this.SetCheckedPath(but.transform);
			ControlEvent(but);
			break;
		case "pathFiveBut":
			this.SetCheckedPath(but.transform);
			ControlEvent(but);
			break;
		}
	}

	private void ControlEvent(GameObject parent){
		int localLoc=0;
		// heroAccess is cleared first and set again only if the drop page opens.
		GetExcelLocalStruct.heroAccess = null;

        // Converts the map ID to its index in MapList; if the ID is absent, the index stays 0.
        int mapId = IdByObject[parent];
        for (int i = 0; i < GameManager.Instance.LocalMap.MapList.Count; i++)
        {
            if(GameManager.Instance.LocalMap.MapList[i].ID == mapId)
            {
                localLoc = i;
                break;
            }
        }
        // When the map is open, its ID becomes battleBoutId and the drop page opens in quick-enter
        // mode. heroAccess records the page to return to: this page, hidden, when lastPage is
        // null; otherwise lastPage, which is hidden while this page is destroyed.
        if (CommonFunctionControl.JudgeTheBoutIsOpen(localLoc))
        {
            GameManager.Instance.battleBoutId = IdByObject[parent];
            GameObject dropPage = LoadPrefab("Prefabs/DropPage/DropPanel", GameObject.Find("UI Root/Camera/Anchor/UIPanel").transform);
            dropPage.GetComponent<DropPageControl>().quickEnter = true;
            if (lastPage == null)
            {
                GetExcelLocalStruct.heroAccess = this.gameObject;
                base.gameObject.SetActive(false);
            }
            else
            {
                GetExcelLocalStruct.heroAccess = lastPage;
                Destroy(this.gameObject);
                lastPage.SetActive(false);
            }
        }
        else
        {
            // A closed map only shows a tip window at depth 105, which destroys itself after one
            // second.
            GameObject obj = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/tipsWindow", "tipsWindow");
            obj.GetComponent<UIPanel>().depth = 105;
            obj.transform.FindChild("OpenOneKeyFunSprite/news").GetComponent<UILabel>().text = "此关还没有开启";
            Destroy(obj, 1);
        }
	}

	/// <summary>
	/// Only plays the click sound; no checked state is drawn.
	/// </summary>
	private void SetCheckedPath(Transform parent){
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
	}

}
