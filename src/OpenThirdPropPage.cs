/*
 * Shows one reward in a popup as an icon, a grade frame and a name label. For "Coin" and "Stone"
 * the caller passes an amount to SetPropContent; for "EquipType" and "SkillType" it passes an item
 * ID. SetPropContent then picks the atlas and sprite, and for equipment and skills the frame and
 * text colour from a 1-to-4 grade. Start stops input on the prop list panel, and either button
 * destroys the popup and restores that input. Ok then regroups the list or refreshes two item
 * counts, depending on the list's isCut flag.
 */
using UnityEngine;
using GameData;

public class OpenThirdPropPage : MonoBehaviour {
	string return_btn_path = "FramePanel/Frame/ReturnProp";
	string ok_btn_path = "BotttomPanel/Ok";
	string prop_name_path = "FramePanel/Frame/Base/PropName";
	string prop_icon_path = "FramePanel/Frame/Base/Prop";
	string prop_frame_path = "FramePanel/Frame/Base/Icon";
	/// <summary>
	/// These are frame sprites indexed by grade minus one, so grades 1 to 4 map to entries 0 to 3.
	/// </summary>
	string[] iconframe = new string[]{"prop_icon_baikuang","prop_icon_lvkuang","prop_icon_lankuang","prop_icon_zikuang"};
	
	//本地数据
	private GameData.PBEquip localEquipInfo;
	private GameData.PBSkill localSkillInfo;
	
	//使用UIAtlas用于改变目标图集
	public UIAtlas propAtlas;
	/// <summary>
	/// These public atlases are swapped onto the icon sprite by type; coin and stone both use
	/// propAtlas.
	/// </summary>
	public UIAtlas equipAtlas;
	public UIAtlas skillAtlas;
	// Use this for initialization
	void Awake()
	{
		//添加Adapter
		gameObject.AddComponent("Adapter");
		CommonFunctionControl.AddTweenScale(transform.FindChild("FramePanel").gameObject,CommonFunctionControl.SurfaceType.Middle_small_page);
	}
	
	void Start()
	{
		AddAllButton();
		
		SettingBoxColliderActive("PropPanel(Clone)", false);
	}
		
	/// <summary>
	/// Clears references, including the atlases, before asking Unity to unload assets that nothing
	/// references any more.
	/// </summary>
	void OnDestroy () {
		iconframe = null;
		localEquipInfo = null;
		localSkillInfo = null;
		propAtlas = null;
		equipAtlas = null;
		skillAtlas = null;
		Resources.UnloadUnusedAssets();
	}
	
	void ClickButtonEffect(GameObject Button)
	{
		string buttonname = Button.name;
		
		// Uses the singleton directly, so no setup call is needed before a click.
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
		
		switch(buttonname)
		{
		// Return always regroups the list; Ok decides further below whether to regroup.
		case "ReturnProp":
			Destroy(GameObject.Find ("PropWindowPanel2(Clone)"));
			SettingBoxColliderActive("PropPanel(Clone)",true);
			GameObject.Find("PropPanel(Clone)").GetComponent<PropPageControl>().GroupingWithProp();
			break;
		case "Ok":
			Destroy (GameObject.Find ("PropWindowPanel2(Clone)"));
			SettingBoxColliderActive("PropPanel(Clone)",true);
			GameObject propPanel = GameObject.Find("PropPanel(Clone)");
			// GetComponent runs before the null check on propPanel, so a missing list panel fails here
			// rather than at the check below.
			PropPageControl propPageControl = propPanel.GetComponent<PropPageControl>();
			// When isCut is set, the list is regrouped and the flag is cleared. Otherwise only the
			// two entries named by usePropID and keyID refresh their counts, so those entries must
			// be active objects whose names are their IDs.
			if(propPanel != null && propPageControl.isCut)
			{
				propPageControl.GroupingWithProp();
				propPageControl.isCut = false;
			}
			else
			{
				GameObject.Find(propPageControl.usePropID.ToString()).GetComponent<PropBaseMessageControl>().setPropNumWhenOpen();
				GameObject.Find(propPageControl.keyID.ToString()).GetComponent<PropBaseMessageControl>().setPropNumWhenOpen();
			}
			break;
		}
	}
	
	void SettingBoxColliderActive(string _pagename, bool _isActive)
	{
		BoxCollider[] boxColliders = GameObject.Find(_pagename).GetComponentsInChildren<BoxCollider>();
		
		for( int i = 0; i< boxColliders.Length; i++){
			//将物体的BoxCollider给激活
			boxColliders[i].enabled = _isActive;
			
		}
		
	}
	
	void AddButton(string path)
	{
		if(GameObject.Find(path) != null)
		{
			GameObject button = GameObject.Find(path);
			
			UIEventListener.Get(button).onClick = ClickButtonEffect;
		}
	}
	void AddAllButton()
	{
		AddButton (return_btn_path);
		AddButton (ok_btn_path);
	}
	
	//设置界面第三页标题
	public void SetPropContent(int _getPropIdOrNum, string _type){
		
		// An unrecognised _type changes nothing.
		switch(_type)
		{
		case "Coin":
			GameObject.Find(prop_frame_path).GetComponent<UISprite>().spriteName = iconframe[0];
        	UISprite coinIcon = GameObject.Find(prop_icon_path).GetComponent<UISprite>();
            coinIcon.atlas = propAtlas;
            coinIcon.spriteName = "1";
			// Here _getPropIdOrNum is the amount, shown after an asterisk.
			GameObject.Find(prop_name_path).GetComponent<UILabel>().text = "金币*"+_getPropIdOrNum.ToString();
			break;
		case "Stone":
			GameObject.Find(prop_frame_path).GetComponent<UISprite>().spriteName = iconframe[0];
			GameObject.Find(prop_icon_path).GetComponent<UISprite>().atlas = propAtlas;
            GameObject.Find(prop_icon_path).GetComponent<UISprite>().spriteName = "2";
			GameObject.Find(prop_name_path).GetComponent<UILabel>().text = "钻石*"+_getPropIdOrNum.ToString();
			break;
		case "EquipType":
			localEquipInfo = GameManager.Instance.LocalEqup;
			// The loop has no break, so if several entries share the ID the last one wins; with no
			// match the popup is left unchanged.
			for(int i = 0; i < localEquipInfo.equipitem.Count; i ++)
			{
				if(localEquipInfo.equipitem[i].ID == _getPropIdOrNum)
				{
					// Example: Quality 3 selects iconframe[2]; a Quality of 0 or above 4 indexes
					// outside the array and throws.
					GameObject.Find(prop_frame_path).GetComponent<UISprite>().spriteName = iconframe[localEquipInfo.equipitem[i].Quality-1];
					GameObject.Find(prop_icon_path).GetComponent<UISprite>().atlas = equipAtlas;
                    GameObject.Find(prop_icon_path).GetComponent<UISprite>().spriteName = localEquipInfo.equipitem[i].Icon.ToString();
					UILabel propNameLabel = GameObject.Find(prop_name_path).GetComponent<UILabel>();
					propNameLabel.text = localEquipInfo.equipitem[i].Name;
					SetLabelColor(propNameLabel, localEquipInfo.equipitem[i].Quality);
				}
			}
			break;
		case "SkillType":
			localSkillInfo = GameManager.Instance.LocalSkill;
			for(int i = 0; i < localSkillInfo.skillList.Count; i ++)
			{
				if(localSkillInfo.skillList[i].ID == _getPropIdOrNum)
				{
					// Skills use their Type field for both frame and colour, on the same 1-to-4
					// scale as equipment Quality.
					GameObject.Find(prop_frame_path).GetComponent<UISprite>().spriteName = iconframe[localSkillInfo.skillList[i].Type-1];
					GameObject.Find(prop_icon_path).GetComponent<UISprite>().atlas = skillAtlas;
                    GameObject.Find(prop_icon_path).GetComponent<UISprite>().spriteName = localSkillInfo.skillList[i].Icon.ToString();
					UILabel propNameLabel = GameObject.Find(prop_name_path).GetComponent<UILabel>();
					propNameLabel.text = localSkillInfo.skillList[i].Name;
					SetLabelColor(propNameLabel, localSkillInfo.skillList[i].Type);
				}
			}
			break;
		}
	}
	
	//设置界面第三页各类型物品颜色
	void SetLabelColor(UILabel _item, int _grade){
		// The colours are built on every call, and grades 1 to 4 follow the same order as the
		// iconframe entries.
		Color whiteColor = new Color(0.96f,0.95f,0.86f,1f);
		Color greenColor = new Color(0.56f,1f,0f,1f);
		Color blueColor = new Color(0f,0.76f,1f,1f);
		Color backColor = new Color(0.9f,0.46f,0f,1f);
		
		// Grades outside 1 to 4 fall through the switch, and the label keeps its current colour.
		switch(_grade){
		case 1:
			_item.color = whiteColor;
			break;
		case 2:
			_item.color = greenColor;
			break;
		case 3:
			_item.color = blueColor;
			break;
		case 4:
			_item.color = backColor;
			break;
		}
	}
}
