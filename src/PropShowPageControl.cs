/*
 * Fills a detail popup for one item and closes it on either button. The caller must set the data
 * fields before Start runs. Start prefixes the stored paths with the popup's object name, hooks
 * both buttons to a handler that destroys the popup, and calls SetShowPageUI. That method fills
 * the same labels and icon in one of four ways chosen by the object name: a prop, a resource
 * counted by resourceNum, a sign chip, or an equip or skill chip.
 */
using UnityEngine;

public class PropShowPageControl : MonoBehaviour {


	/// <summary>
	/// chipAlta serves every chip kind; propAlta serves props and resources.
	/// </summary>
	public UIAtlas chipAlta;
	public UIAtlas propAlta;

	public GameData.PBUserPropList propStruct;
	public GameData.PBItemProperty prop;

	public GameData.PBUserEquipChipList  equipchipStruct;
	public GameData.PBEquipChipProperty equipchip;
	
	public GameData.PBUserSkillChipList skillchipStruct;
	public GameData.PBSkillChipProperty skillchip;
	
	public GameData.PBUserSignChipList  signchipStruct;
	public GameData.PBSignChipProperty  signchip;

    /// <summary>
    /// Owned amount shown by resourceShow, which does not read propStruct.
    /// </summary>
    public int resourceNum;
	

		/// <summary>
		/// These paths are relative to the popup root. Start prepends the object's name once,
		/// making them full paths for GameObject.Find.
		/// </summary>
		private string closePath=  "/TypeButs/CloseBut" ;
		private string okPath= "/BottomPanel/BottomButs/OKBtn";
		
		private string commonPath = "/CenterPanel/CenterContents/CenterLeft/";
		
		/// <summary>
		/// All three tables are indexed by a Type or Quality minus one, so those values must be 1
		/// to 4.
		/// </summary>
		string[] propTypeStrings = new string[4] {"普通道具","礼包","宝箱","符文矿石"};
		string[] signchipStrings =new string[4] {"符印","雕文","印记","精华"};
		string[] gradeStrings =new string[4] {"prop_icon_baikuang2","prop_icon_lvkuang2","prop_icon_lankuang2","prop_icon_chengkuang"};

		// Use this for initialization
		void Start () {
		closePath = this.gameObject.name + closePath;
		okPath = this.gameObject.name + okPath;
		commonPath = this.gameObject.name + commonPath;
		GameObject okBtn  = GameObject.Find(closePath);
		// Both buttons share one handler, so close and OK behave the same.
		UIEventListener.Get(okBtn).onClick = HandleBtnEvent;
		GameObject closeBtn = GameObject.Find(okPath);
		UIEventListener.Get(closeBtn).onClick = HandleBtnEvent;
		
		SetShowPageUI();
		}
		
		void  HandleBtnEvent  (GameObject btn) {
			Destroy(this.gameObject);
		}


    void OnDestroy()
    {
        // References are cleared before Resources.UnloadUnusedAssets so this component no longer
        // points at the atlases or data.
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
        chipAlta = null;
        propAlta = null;
        propStruct = null ;
		prop = null;
		equipchipStruct = null;
		equipchip = null;
		skillchipStruct = null;
		skillchip = null;
		signchipStruct =null;
		signchip = null;
    }
		
		void  SetShowPageUI () {
            UILabel title = GetObjectLabe(commonPath + "TitleCase/TitleLabel");
			UILabel name = GetObjectLabe(commonPath + "BaseProperty/nameBround/nameLabel");
			UILabel ownValue = GetObjectLabe(commonPath + "BaseProperty/nameBround/ownValue");
			
			UILabel typeLabel = GetObjectLabe(commonPath + "BaseProperty/type");
			UILabel typeValue = GetObjectLabe(commonPath + "BaseProperty/type/Value");
			
			UILabel needLabel = GetObjectLabe(commonPath + "BaseProperty/need");
			UILabel needValue = GetObjectLabe(commonPath + "BaseProperty/need/value");
			
			UILabel smenltLabel = GetObjectLabe(commonPath + "BaseProperty/smeltNum");
			UILabel smeltValue = GetObjectLabe(commonPath + "BaseProperty/smeltNum/value");
			
			UILabel explainLabel = GetObjectLabe(commonPath + "Introduce/Contents");
			// GameObject.Find returns null for a missing or inactive object, so these lookups
			// throw if the prefab lacks a path.
			UISprite base_sprite = GameObject.Find(commonPath+ "equiptIcon/frame/ColorFrame").GetComponent<UISprite>();
			UISprite icon = GameObject.Find(commonPath + "equiptIcon/frame/ColorFrame/BlackFrame/icon").GetComponent<UISprite>();
			UISprite grade_sprite = GameObject.Find(commonPath +"equiptIcon/equipGrade").GetComponent<UISprite>();
			// Any object name other than these four cases leaves every label as the prefab has it.
			switch (this.gameObject.name)
				{
				case "propShow" :
					title.text = prop.Name;
					name.text = "道具";
					ownValue.text = propStruct.Number.ToString();
					typeLabel.text = "道具类型：";
					typeValue.text = propTypeStrings[prop.Type - 1];
					needLabel.text = "最大叠加：";
					needValue.text = prop.Stacking.ToString();
					smenltLabel.text = string.Empty;
					smeltValue.text = string.Empty;
					// A description of 19 characters or fewer is centered. A longer one is
					// left-aligned and passed to ToSBC with two leading spaces.
					if(prop.Speak.Length<=19)
					{
						explainLabel.alignment =NGUIText.Alignment.Center;
						explainLabel.text = prop.Speak;
					}else
					{
						explainLabel.alignment =NGUIText.Alignment.Left;
						explainLabel.text = GameBehaviour.ToSBC("  " + prop.Speak);
					}
					base_sprite.color = HeroCommonFunctions.IconFrameColor[prop.Quality - 1];
					grade_sprite.spriteName = gradeStrings[prop.Quality - 1];
					icon.atlas = propAlta;
					icon.spriteName = prop.Icon.ToString();
					break;
                case "resourceShow":
                    
                        title.text = prop.Name;
                        name.text = "道具";
                        ownValue.text = resourceNum.ToString();
                        typeLabel.text = "道具类型：";
                        typeValue.text = "资源";
                        needLabel.text = "拥有上限：";
                        // The cap is fixed text, not read from data.
                        needValue.text = "999999999";
                        smenltLabel.text = string.Empty;
                        smeltValue.text = string.Empty;
                        if (prop.Speak.Length <= 19)
                        {
                            explainLabel.alignment = NGUIText.Alignment.Center;
                            explainLabel.text = prop.Speak;
                        }
                        else
                        {
                            explainLabel.alignment = NGUIText.Alignment.Left;
                            explainLabel.text = GameBehaviour.ToSBC("  " + prop.Speak);
                        }
                        base_sprite.color = HeroCommonFunctions.IconFrameColor[prop.Quality - 1];
                        grade_sprite.spriteName = gradeStrings[prop.Quality - 1];
                        icon.atlas = propAlta;
                        icon.spriteName = prop.Icon.ToString();
                        break;
				case "signChipShow":

					title.text = signchip.Name;
					name.text = "碎片";
					ownValue.text = signchipStruct.Number.ToString();
					typeLabel.text = "符文类型：";
					typeValue.text = signchipStrings[signchip.Type - 1];
					needLabel.text = "合成需求：";
					needValue.text = signchip.NeedNum.ToString();
					smenltLabel.text = "熔炼点数：";
					// Two decimals, e.g. 3.5 shows as 3.50.
					smeltValue.text = signchip.Exchange.ToString ("f2");
					// The explanation names the sign this chip makes, looked up by signchip.Sign.
					GameData.PBSignProperty tempsign = GetExcelLocalStruct.GetSignItem(signchip.Sign);
					explainLabel.text = "可以合成" + tempsign.Name;
					base_sprite.color = HeroCommonFunctions.IconFrameColor[signchip.Quality - 1];
					grade_sprite.spriteName = gradeStrings[signchip.Quality - 1];
					icon.atlas = chipAlta;
					icon.spriteName = signchip.Icon.ToString();
					break;
				case "chipShow":
					
					string explain = string.Empty;

					// Equip chip data wins when its ID is nonzero, and skillchip is read only
					// otherwise. With both IDs 0, the title, count and icon keep their prefab
					// values and the explanation is empty.
					if(equipchip.ID!=0)
					{
						title.text = equipchip.Name;
						ownValue.text = equipchipStruct.Number.ToString();
						explain = equipchip.Explanation;
						base_sprite.color = HeroCommonFunctions.IconFrameColor[equipchip.Quality - 1];
						grade_sprite.spriteName = gradeStrings[equipchip.Quality - 1];
						icon.atlas = chipAlta;
						icon.spriteName = equipchip.Icon.ToString();
					}else if(skillchip.ID!=0)
					{
						title.text = skillchip.Name;
						ownValue.text = skillchipStruct.Number.ToString();
						explain = skillchip.Explanation;
						base_sprite.color = HeroCommonFunctions.IconFrameColor[skillchip.Quality - 1];
						grade_sprite.spriteName = gradeStrings[skillchip.Quality - 1];
						icon.atlas = chipAlta;
						icon.spriteName = skillchip.Icon.ToString();
					}
					
					if(explain.Length<=19)
					{
						explainLabel.alignment =NGUIText.Alignment.Center;
						explainLabel.text = explain;
					}else
					{
						explainLabel.alignment =NGUIText.Alignment.Left;
						explainLabel.text =GameBehaviour.ToSBC("  " + explain);
					}

					// These labels are the same for both chip kinds.
					name.text = "碎片";
					typeLabel.text = "充满魔力的碎片";
					typeValue.text = string.Empty;
					needLabel.text = string.Empty;
					needValue.text = string.Empty;
					smenltLabel.text = string.Empty;
					smeltValue.text = string.Empty;
					break;
				}

		
		}
		
		/// <summary>
		/// Finds a label by full path; a missing object makes GetComponent throw.
		/// </summary>
		UILabel GetObjectLabe (string path) {
			return GameObject.Find(path).GetComponent<UILabel>();
		}
}
