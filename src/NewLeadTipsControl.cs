/*
 * Tutorial popup for guide step 20 that greets the user by name about a gift and waits for a
 * click. Start sets the step, fills the label, and binds the Ok button and
 * PlayerOpenFucHelp.newCopyBtn to one handler. It also hides the real Ok and the background. A
 * click, only while isNewlbeLead is nonzero, undoes that setup, saves step 20, moves the guide to
 * step 21 on the hero panel's prop button and reports the story step change.
 */
using UnityEngine;

public class NewLeadTipsControl : GameBehaviour {

	private string commonPath = "NewLeadTips/FramePanel/Frame/";
	
	// Use this for initialization
	void Start ()
	{
		// Set first, because GetNoviceItem at the end of Start reads currentID.
		GameManager.Instance.NewlbeLeadStruct.currentID = 20;
		GameObject.Find (commonPath + "Content").GetComponent<UILabel> ().text = GameManager.Instance.UserInfo.name + ",系统赠送给您一个新手大礼包，赶快去背包使用吧!";
		GameObject ok=GameObject.Find (commonPath + "Ok");
		UIEventListener.Get (ok).onClick = HandleBtnEvent;
		// newleaedObject is a static shared by the guide scripts; it holds whichever object the
		// current step points at.
		GetExcelLocalStruct.newleaedObject=ok;
		HeroCommonFunctions.CreatNewLeadPanel (GetExcelLocalStruct.newleaedObject,LayerMask.NameToLayer("Player"), GetExcelLocalStruct.GetNoviceItem (GameManager.Instance.NewlbeLeadStruct.currentID));
		GetExcelLocalStruct.newleaedObject.SetActive(false);	

		UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick=HandleBtnEvent;
		PlayerOpenFucHelp.newLeadFather.transform.parent.FindChild("BackBround").gameObject.SetActive(false);
		
	}

	
	private void HandleBtnEvent (GameObject btn)
	{
		// When isNewlbeLead is 0 the click does nothing and the popup stays.
		if(GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0){
			PlayerOpenFucHelp.newLeadBtn.transform.parent=PlayerOpenFucHelp.newLeadFather.transform;
			PlayerOpenFucHelp.newLeadTxt.transform.parent=PlayerOpenFucHelp.newLeadFather.transform;
			Destroy(PlayerOpenFucHelp.newCopyBtn);
			GetExcelLocalStruct.newleaedObject.SetActive(true);
			PlayerOpenFucHelp.newLeadFather.transform.parent.FindChild("BackBround").gameObject.SetActive(true);

			// Stores 20, the finished step, under "NewLead" plus the user id, before the increment
			// to 21.
			PlayerPrefs.SetInt ("NewLead"+GetExcelLocalStruct.uidString,GameManager.Instance.NewlbeLeadStruct.currentID);
		
			GameManager.Instance.NewlbeLeadStruct.currentID++;
			// Needs a "HeroPanel(Clone)" object in the scene; Find returns null otherwise.
			HeroPageControl hero = GameObject.Find ("HeroPanel(Clone)").GetComponent<HeroPageControl> ();
			GetExcelLocalStruct.newleaedObject = GameObject.Find (hero.prop_btn_path);
			hero.SetNewlbeLeadNews (GetExcelLocalStruct.newleaedObject,GetExcelLocalStruct.GetNoviceItem (GameManager.Instance.NewlbeLeadStruct.currentID));
			GetExcelLocalStruct.newleaedObject.SetActive (false);
			Destroy (this.gameObject);
			ChannelManager.Instance.profilerTool.FinishStoryLevel(ProfilerTools.NewHandStoryLevel.Story19);
			ChannelManager.Instance.profilerTool.StartStoryLevel (ProfilerTools.NewHandStoryLevel.Story20);
		}
	}
}
