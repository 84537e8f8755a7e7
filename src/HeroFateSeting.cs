/*
 * Shows up to five fate entries of the hero in GameManager.Instance.UserInfo.HeroConOutHeroStruct.
 * Start gets the hero item through its item ID, splits its Fate text on '|' into IDs, fills one
 * button per non-empty ID and hides the rest. The close button re-enables the HeroCommonPanel
 * buttons and those of whichever contents panel the first set access flag names, clears that flag
 * and destroys the page. Clicking a fate button only plays the click sound.
 */
using UnityEngine;
using GameData;
using lolprotocol;

public class HeroFateSeting : HeroCommonFunctions
{
	/// <summary>
	/// Five button paths; entry i of fateID is drawn into fatePathButs[i].
	/// </summary>
	private string[] fatePathButs={"FatePanel/contentCase/ScoViewContents/Scroll View/pathOneBut"
									,"FatePanel/contentCase/ScoViewContents/Scroll View/pathTwoBut"
									,"FatePanel/contentCase/ScoViewContents/Scroll View/pathThreeBut"
									,"FatePanel/contentCase/ScoViewContents/Scroll View/pathFourBut"
										,"FatePanel/contentCase/ScoViewContents/Scroll View/pathFiveBut"};
	private string closeBut="FatePanel/contentCase/CloseBut";
	
	private string[] fateID;//1|111|11|1
	private PBHeroItem heroItem;
	
	void Start ()
	{
		CommonFunctionControl.AddTweenScale (transform.FindChild ("contentCase").gameObject,CommonFunctionControl.SurfaceType.Middle_small_page);
		heroItem = GetExcelLocalStruct.GetPBHeroItem (GetExcelLocalStruct.GetItemIdByID (GameManager.Instance.UserInfo.HeroConOutHeroStruct, IDType.heroID));
		// Each element is one fate ID as text, parsed with int.Parse in SetOneFateItem.
		fateID = GetStringsByString (heroItem.Fate, '|');
		SetFateUI ();
		UIEventListener.Get (FindObjectWithPath (closeBut)).onClick = ButEventControl;
	}
	void OnDestroy ()
	{
		ClearAll ();
		Resources.UnloadUnusedAssets ();
	}
	void ClearAll ()
	{
		heroItem = null;
	}
	
	private void SetFateUI ()
	{
		// If the split gives {"3", "", "7"}, button 0 shows fate 3, button 1 is hidden here,
		// button 2 shows fate 7 and buttons 3 and 4 are hidden by the next loop.
		for (int i=0; i<fateID.Length; i++) {
			if (fateID [i] != string.Empty) {
				SetOneFateItem (fateID [i], FindObjectWithPath (fatePathButs [i]));	
			} else if(i<5){
				FindObjectWithPath (fatePathButs [i]).SetActive(false);
			}
		}
		// Hides the buttons past the last entry; with three entries this hides indices 3 and 4.
		for (int i=fateID.Length; i<5; i++) {
			FindObjectWithPath (fatePathButs [i]).SetActive(false);
		}
	}
	
	
	private void SetOneFateItem (string fateOutput, GameObject parent)
	{
		string icon = string.Empty;
		string frame = string.Empty;
		string name = string.Empty;
		string speak = string.Empty;
		if (fateOutput != string.Empty) {
			PBLuckProperty pblp = GetExcelLocalStruct.GetPBLuckPropertyByid (int.Parse (fateOutput));
			// Icon and Type are 1-based: Type 2 picks OldFateGradeFrame[1] and equipfontcolor[1].
			icon = fateIcons [pblp.Icon - 1];//FateIcon											
			name = pblp.Name;
			frame = OldFateGradeFrame [(int)pblp.Type - 1];
			speak = pblp.Speak;
			parent.transform.FindChild ("Background/dian/icon").GetComponent<UISprite> ().spriteName = icon;
			parent.transform.FindChild ("Background/fateSpeak").GetComponent<UILabel> ().text = speak;
			parent.transform.FindChild ("Background/NameFrame").GetComponent<UISprite> ().spriteName = frame;
			UILabel nameLabel= parent.transform.FindChild ("Background/NameFrame/fateName").GetComponent<UILabel> ();
			nameLabel.text = name;
			nameLabel.color=GetColorByV4(equipfontcolor[(int)pblp.Type-1]);
			// The whole button takes the click, and ButEventControl routes it by the button's
			// name.
			UIEventListener.Get(parent).onClick=ButEventControl;
		}
	}
	
	private void ButEventControl (GameObject but)
	{
		switch (but.name) {
		case "CloseBut":
			GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
			// Re-enables the HeroCommonPanel buttons before restoring the panel that opened the
			// access flow.
			GetExcelLocalStruct.SetButBoxClidder(FindObjectWithPath("HeroCommonPanel").GetComponent<HeroCommonPannelSet>().commonBtns,true);
			// Only the first set flag, in this order, is handled and cleared; the core-equipment
			// page sets isClosingEquip and the core-skill page sets skillClothEquip.
			if (GetExcelLocalStruct.isClosingEquip) {
				GetExcelLocalStruct.isClosingEquip = false;
				GetExcelLocalStruct.SetButBoxClidder(FindObjectWithPath("HeroCommonPanel/HeroTeamContents/TeamContents").GetComponent<TeamContents>().buts,true);
			} else if (GetExcelLocalStruct.skillClothEquip) {
				GetExcelLocalStruct.skillClothEquip = false;
				GetExcelLocalStruct.SetButBoxClidder(FindObjectWithPath("HeroCommonPanel/HeroTeamContents/SkillContents").GetComponent<SkillContents>().buts,true);
			} else if (GetExcelLocalStruct.starClothEquip) {
				GetExcelLocalStruct.starClothEquip = false;
				GetExcelLocalStruct.SetButBoxClidder(FindObjectWithPath("HeroCommonPanel/HeroTeamContents/StarContents").GetComponent<StarContents>().buts,true);
			} else if (GetExcelLocalStruct.signClothEquip) {
				GetExcelLocalStruct.signClothEquip = false;
				GetExcelLocalStruct.SetButBoxClidder(FindObjectWithPath("HeroCommonPanel/HeroTeamContents/SignContents").GetComponent<SignContents>().buts,true);
			}
			Destroy (gameObject);
			break;
		case "pathOneBut":
			SetCheckedPath (but.transform);
			break;
		case "pathTwoBut":
			SetCheckedPath (but.transform);
			break;
		case "pathThreeBut":
			SetCheckedPath (but.transform);
			break;
		case "pathFourBut":
			SetCheckedPath (but.transform);
			break;
		case "pathFiveBut":
			SetCheckedPath (but.transform);
			break;
		}
	}
	
	
	/// <summary>
	/// Only plays the click sound; the passed transform is not read.
	/// </summary>
	private void SetCheckedPath (Transform parent)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
	}
}
