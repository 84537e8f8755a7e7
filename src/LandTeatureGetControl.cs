/*
 * Shows a popup for one reward item. On Start it wires the Ok button and fills the count, name,
 * frame colour and icon, choosing a static item table by GetID. If the land function guide is at
 * step 10, it also adds a guide overlay that uses the same click handler. A click either hands the
 * next guide step to myTeature or tells myTeature to close and refresh; the popup then destroys
 * itself. GetID, GetNum, myTeature and the atlases must be set before Start, because SetUI reads
 * them there.
 */
using UnityEngine;
using GameData;

public class LandTeatureGetControl : MonoBehaviour {
	
	public int GetID;
	public int GetNum;
	public TeatureOpenUIControl myTeature;
	
	public UIAtlas commonAltas;
	public UIAtlas EquipAltas;
	public UIAtlas skillAltas;
	public UIAtlas soulAltas;
	public UIAtlas propAtlas;
	public UIAtlas chipAltas;
	
	/// <summary>
	/// Every widget is found by its absolute scene path, so renaming anything in this hierarchy
	/// breaks the lookups in SetUI.
	/// </summary>
	private string commonPath = "LandTeatureGet/FramePanel/Frame/Base/";
	
	void Start () {
		UIEventListener.Get(GameObject.Find("LandTeatureGet/BotttomPanel/Ok")).onClick = handleBtnEvent;
		
		SetUI();
		
		if(FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.InLand
		   && FunctionGuideControl.guideStep == 10){
			FunctionGuideControl.guideBtn = GameObject.Find("LandTeatureGet/BotttomPanel/Ok");
			// The overlay shares handleBtnEvent, so clicking it behaves exactly like pressing Ok.
			GameObject guideObj = FunctionGuideControl.CreatFunctionGuidePage(9, 
                                                                              FunctionGuideControl.guideType,
                                                                              FunctionGuideControl.guideStep,
                                                                              new Vector3(-40, 135, 0), 
                                                                              new Vector3(0, 0, 0),
                                                                              new Vector3(0, -200, 0));
			UIEventListener.Get(guideObj).onClick = handleBtnEvent;
		}
	}
	
	void OnDestroy () {
		myTeature = null;
		commonAltas = null;
		EquipAltas = null;
		skillAltas = null;
		soulAltas = null;
		propAtlas = null;
		chipAltas = null;
		// Once the atlas references are dropped, unloading lets Unity free the assets nothing else
		// still holds.
		Resources.UnloadUnusedAssets();
	}
	
	void handleBtnEvent(GameObject btn){
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
		
		// This checks that a guide page exists rather than that the page is InLand; both checks
		// require step 10.
		if(FunctionGuideControl.guidePage != null
		   && FunctionGuideControl.guideStep == 10){
			// myTeature becomes the network behaviour and gets the button name before the request
			// for step guideStep + 1 is sent.
			GameManager.Instance.NetworkHandle._gameBehaviour = myTeature;
			myTeature.currGuideName = "Ok";
			GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
		}
		else{
			myTeature.isOpen = false;
			myTeature.BtnChangeNews();
		}
		// Both branches end here, so the popup never outlives a click.
		Destroy(gameObject);
	}
	
	void SetUI(){
		UILabel name = GameObject.Find(commonPath + "PropName").GetComponent<UILabel>();
		UISprite icon = GameObject.Find(commonPath + "Icon").GetComponent<UISprite>();
		UISprite prop = GameObject.Find(commonPath + "Prop").GetComponent<UISprite>();
		UILabel num = GameObject.Find(commonPath + "num").GetComponent<UILabel>();
		num.text = "X" + GetNum.ToString();
		
		// The id divided by 100000 picks the category. For example, 1100023 / 100000 = 11 gives
		// the equipment table and EquipAltas. Category 0 uses the remainder: 1 and 2 are the two
		// currencies. Any other category, or another remainder, sets only the count and leaves the
		// rest as the scene has it.
		switch(GetID / 100000){
		case 0:
			switch(GetID % 100000){
			case 1:
				PBItemProperty itemInfo = GetExcelLocalStruct.GetPBItemProperty(GetID);
				name.text = "金币";
				// IconFrameColor is indexed by Quality - 1, so quality 1 maps to the first colour,
				// and a quality of 0 would index -1.
				icon.color = HeroCommonFunctions.IconFrameColor[itemInfo.Quality - 1];
				prop.atlas = commonAltas;
				prop.spriteName = "battle_icon_jinbi";
				break;
			case 2:
				PBItemProperty itemDiamondInfo = GetExcelLocalStruct.GetPBItemProperty(GetID);
				name.text = "钻石";
				icon.color = HeroCommonFunctions.IconFrameColor[itemDiamondInfo.Quality - 1];
				prop.atlas = commonAltas;
				prop.spriteName = "hero_icon_baoshi";
				break;
			}
			break;
		case 11:
			PBEquipItem pbEquipItem = GetExcelLocalStruct.GetPBEquipItem(GetID);
			name.text = pbEquipItem.Name;
			icon.color = HeroCommonFunctions.IconFrameColor[pbEquipItem.Quality - 1];
			prop.atlas = EquipAltas;
			// Adding "" turns Icon into the sprite name string.
			prop.spriteName = pbEquipItem.Icon + "";
			break;
		case 13:
			PBSkillItem pbSkillItem = GetExcelLocalStruct.GetSkillItem(GetID);
			name.text = pbSkillItem.Name;
			// Skill frames are coloured by Type, not Quality.
			icon.color = HeroCommonFunctions.IconFrameColor[pbSkillItem.Type - 1];
			prop.atlas = skillAltas;
			prop.spriteName = pbSkillItem.Icon + "";
			break;
		case 14:
			PBItemProperty pbItemProperty = GetExcelLocalStruct.GetPBItemProperty(GetID);
			name.text = pbItemProperty.Name;
			icon.color = HeroCommonFunctions.IconFrameColor[pbItemProperty.Quality - 1];
			prop.atlas = propAtlas;
			prop.spriteName = pbItemProperty.Icon + "";
			break;
		case 15:
			PBEquipChipProperty pbEquipChipProperty = GetExcelLocalStruct.GetEquipChipItem(GetID);
			name.text = pbEquipChipProperty.Name;
			icon.color = HeroCommonFunctions.IconFrameColor[pbEquipChipProperty.Quality - 1];
			// chipAltas is shared by the equipment, skill and sign chip categories.
			prop.atlas = chipAltas;
			prop.spriteName = pbEquipChipProperty.Icon + "";
			break;
		case 16:
			PBSkillChipProperty pbSkillChipProperty = GetExcelLocalStruct.GetSkillChipItem(GetID);
			name.text = pbSkillChipProperty.Name;
			icon.color = HeroCommonFunctions.IconFrameColor[pbSkillChipProperty.Quality - 1];
			prop.atlas = chipAltas;
			prop.spriteName = pbSkillChipProperty.Icon + "";
			break;
		case 17:
			PBHeroSoulProperty pbHeroSoulProperty = GetExcelLocalStruct.GetHeroSoulItem(GetID);
			name.text = pbHeroSoulProperty.Name;
			icon.color = HeroCommonFunctions.IconFrameColor[pbHeroSoulProperty.Quality - 1];
			prop.atlas = soulAltas;
			prop.spriteName = pbHeroSoulProperty.Icon + "";
			break;
		case 19:
			PBSignChipProperty pbSignChipProperty = GetExcelLocalStruct.GetSignChipItem(GetID);
			name.text = pbSignChipProperty.Name;
			icon.color = HeroCommonFunctions.IconFrameColor[pbSignChipProperty.Quality - 1];
			prop.atlas = chipAltas;
			prop.spriteName = pbSignChipProperty.Icon + "";
			break;
		}
	}
}
