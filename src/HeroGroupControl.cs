/*
 * Builds one page of a hero grid: four cells for the heroes at list positions index*4 to
 * index*4+3, with an empty-slot prefab in any position past the end of list. The caller sets list
 * and index, then calls CreatHeroItem. That method clears old cells, looks up the shared
 * HeroConPageSetting panel, loads both prefabs, and picks either the plain builder or an animated
 * coroutine. Each hero cell is registered with that panel for click handling and content setup.
 * The first hero of the whole list can also trigger newbie-lead and rune-guide overlays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeroGroupControl : MonoBehaviour {
	public List<GameData.PBHeroListStruct> list;
	public int index;
	private GameObject heroItem;   
	private GameObject heroEmptyItem; 
	private List<GameObject> groupSpineList=new List<GameObject>();
	private int herolistCout;
	private HeroConPageSetting myHeroConPage;
	
	private void OnDestroy(){
		ClearAll ();
		Resources.UnloadUnusedAssets ();
	}
	private void ClearAll(){
		heroItem = null;
		heroEmptyItem = null;
		myHeroConPage = null;
	}

	public void CreatHeroItem(){
		// GameObject.Destroy is deferred to the end of the frame, so childCount does not shrink
		// inside the loop and every old cell is reached by index.
		if (this.transform.childCount>0) {
			for(int i=0;i<this.transform.childCount;i++){
				GameObject.Destroy(this.transform.GetChild(i).gameObject);
			}
		}
		groupSpineList.Clear();
		myHeroConPage = GameObject.Find ("HeroContainerPanel").GetComponent<HeroConPageSetting> ();
		herolistCout = list.Count;
		heroItem = Resources.Load ("Prefabs/HeroContersPage/heroItem1", typeof(GameObject)) as GameObject;
		heroEmptyItem = Resources.Load ("Prefabs/HeroContersPage/EmptyItem", typeof(GameObject)) as GameObject;
		// Only page 0 can animate, and only while isAddEffect is set; the flag is cleared right
		// after the coroutine starts, so later rebuilds take NormalCreat.
		if (index == 0) {		
			if(myHeroConPage.isAddEffect){
				StartCoroutine ("WaitTimeCreat");
				myHeroConPage.isAddEffect=false;
			}else{
				NormalCreat();
			}
		} else {		
			NormalCreat();
		}
	}

	private void NormalCreat(){
		// Cells sit 194 units apart from x = -290, so the four slots land at -290, -96, 98 and
		// 292, all at y = -22.
		int startX = -290;
		int startIndex = index * 4;
		for (int i = startIndex; i < startIndex + 4; i++) {
			GameObject heroCell;
			// Example: with 6 heroes, page 1 covers i = 4..7; i = 4 and 5 get hero cells, and 6
			// and 7 get empty cells.
			if (i < herolistCout) {
				heroCell = Object.Instantiate (heroItem) as GameObject;
				heroCell.name = "hero" + (i + 1).ToString ();
				myHeroConPage.HeroIDByButName.Add (heroCell, list [i].id);
				UIEventListener.Get (heroCell).onClick = myHeroConPage.ListenerButEvent;
				myHeroConPage.SetHeroItemContents (heroCell, list [i],groupSpineList);
				CreatNewLeadMess (i, heroCell);
				ControlFunctionGuideWearRune(i,heroCell);
			} else {
				heroCell = Object.Instantiate (heroEmptyItem) as GameObject;		
			}
			heroCell.transform.parent = this.transform;
			heroCell.transform.localPosition = new Vector3 (startX + (i - startIndex) * 194, -22, 0);
			heroCell.transform.localScale = Vector3.one;
		}
	}
	/// <summary>
	/// Runs only for the first hero of the whole list, so only on page 0, and only while the newbie
	/// lead is active. It records the cell as the guide target and builds the lead panel over it.
	/// It then routes the copied guide button to the panel's click handler, places that button at
	/// (-330, -22) and hides the original cell.
	/// </summary>
	private void CreatNewLeadMess(int listIndex,GameObject heroCell){
		if (herolistCout > 0) {
			if(listIndex==0){
				if(GameManager.Instance.NewlbeLeadStruct.isNewlbeLead!=0){
					myHeroConPage.heroitem1=heroCell;
					GetExcelLocalStruct.newleaedObject=heroCell;
					HeroCommonFunctions.CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject,LayerMask.NameToLayer("Player"),GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
					UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick=myHeroConPage.ListenerButEvent;
					PlayerOpenFucHelp.newCopyBtn.transform.localPosition = new Vector3 (-330, -22, 0);
					GetExcelLocalStruct.newleaedObject.SetActive(false);
				}
			}
		}
	}
	//装载符文新手引导
	private void ControlFunctionGuideWearRune(int listIndex,GameObject heroCell){
		// Both branches do the same work for the first hero: step 23 of guide type 4, or any step
		// of guide type 2, makes the cell the guide button and opens a guide page whose clicks go
		// to the panel's handler.
		if (listIndex == 0 && FunctionGuideControl.guideStep == 23 && FunctionGuideControl.guideType == 4) {
			FunctionGuideControl.guideBtn =heroCell;
			GameObject guidePage=FunctionGuideControl.CreatFunctionGuidePage(9,FunctionGuideControl.guideType,FunctionGuideControl.guideStep,new Vector3(5, 103, 0),Vector3.zero,new Vector3 (-330, -22, 0), true);
			FunctionGuideControl.guideBtn.SetActive(true);
			UIEventListener.Get(guidePage).onClick = myHeroConPage.ListenerButEvent;
		} else if (listIndex == 0 && FunctionGuideControl.guideType ==2) {
			FunctionGuideControl.guideBtn =heroCell;
			GameObject guidePage=FunctionGuideControl.CreatFunctionGuidePage(9,FunctionGuideControl.guideType,FunctionGuideControl.guideStep,new Vector3(5, 103, 0),Vector3.zero,new Vector3 (-330, -22, 0), true);
			FunctionGuideControl.guideBtn.SetActive(true);
			UIEventListener.Get(guidePage).onClick = myHeroConPage.ListenerButEvent;
		}
	}
	
	/// <summary>
	/// Same layout as NormalCreat, but each cell also gets a scale tween, and the cells are spawned
	/// 0.02 s apart instead of all in one frame.
	/// </summary>
	IEnumerator WaitTimeCreat(){
		int startX = -290;
		int startIndex = index * 4;
		for (int i = startIndex; i < startIndex + 4; i++) {
			GameObject heroCell;
			if (i < herolistCout) {
				heroCell = Object.Instantiate (heroItem) as GameObject;
				heroCell.name = "hero" + (i + 1).ToString ();
				myHeroConPage.HeroIDByButName.Add (heroCell, list [i].id);
				UIEventListener.Get (heroCell).onClick = myHeroConPage.ListenerButEvent;
				myHeroConPage.SetHeroItemContents (heroCell, list [i],groupSpineList);
				CreatNewLeadMess (i, heroCell);
				ControlFunctionGuideWearRune(i,heroCell);
			} else {
				heroCell = Object.Instantiate (heroEmptyItem) as GameObject;		
			}
			CommonFunctionControl.AddTweenScale(heroCell,CommonFunctionControl.SurfaceType.Vertical_page);
			heroCell.transform.parent = this.transform;
			heroCell.transform.localPosition = new Vector3 (startX + (i - startIndex) * 194, -22, 0);
			heroCell.transform.localScale = Vector3.one;
			yield return new WaitForSeconds(0.02f);
		}
		yield return 0;
	}

}
