/*
 * Displays one obtainable item. Awake finds the child label and sprites and sets a hidden
 * placeholder state. InitItemUI then reads the combine data's Flag and fills the icon, name and
 * quality colour from the equip, skill or sign table. The three fill methods share the same
 * quality-to-colour mapping and differ only in the table they read and the mask sprite they use.
 */
using UnityEngine;

public class ChipPieceItem : MonoBehaviour {
    [HideInInspector]
    public UILabel itemName;
    [HideInInspector]
    public UISprite itemMask;
    [HideInInspector]
    public UISprite itemIcon;
    [HideInInspector]
    public UISprite itemBGForce;
    public int itemId = -1;
    public int quality = -1;
    public int payPoint = -1;

    public bool isCdTimer;
    public bool isCombine;
    public ChipCombineData chipItemData;

    /// <summary>
    /// Expects children named ItemName, Mark and ItemIcon plus a UISprite on this object, all of
    /// which are looked up here.
    /// </summary>
    void Awake() {
        itemName = transform.FindChild ("ItemName").GetComponent<UILabel> ();
        itemMask = transform.FindChild ("Mark").GetComponent<UISprite> ();
        itemIcon = transform.FindChild ("ItemIcon").GetComponent<UISprite> ();
        itemBGForce = transform.GetComponent<UISprite> ();

        // Icon and mask start hidden with no sprite, so an item whose Flag matches no case keeps
        // this look.
        itemIcon.spriteName = string.Empty;
        itemIcon.enabled = false;
        itemMask.spriteName = string.Empty;
        itemMask.enabled = false;
        itemName.text = "尚未获得";
    }

    void OnDestroy() {
        ClearAll ();
    }

    private void ClearAll() {
        chipItemData = null;
        itemName = null;
        itemMask = null;
        itemIcon = null;
        itemBGForce = null;   
    }
    
    /// <summary>
    /// 初始化UI
    /// </summary>
    public void InitItemUI(ChipCombineData chipCombList,UIAtlas atlas = null) {

        // A null atlas keeps whatever atlas the prefab's icon already uses; only the icon's atlas
        // is replaced, and the mask keeps its own.
        itemIcon.atlas = atlas != null ? atlas : itemIcon.atlas;
        chipItemData = chipCombList;
        itemId = chipItemData.itemID;
        // Flag 2 reads the equip table, 3 the skill table and 5 the sign table. Any other Flag
        // leaves the placeholder state from Awake, with only itemId and chipItemData updated.
        switch (chipItemData.Flag) {
            case 2:
                InitEquipUI(chipItemData.itemID);
                break;
            case 3:
                InitSkillUI(chipItemData.itemID);
                break;
            case 5:
                InitSignUI (chipItemData.itemID);
                break;
            default:
                break;
        }
    }

	private void InitEquipUI(int id) {
        GameData.PBEquipItem excel = GetExcelLocalStruct.GetPBEquipItem (id);
        itemIcon.spriteName = excel.Icon.ToString();
        quality = excel.Quality;
        // Qualities 1 to 4 each map to a fixed colour applied to both mask and name, e.g. quality
        // 3 gives (0, 194/255, 1); any other value stays white.
        Color qualityColor = Color.white;
        switch (quality) {
            case 1:
                qualityColor = new Color(244 / 255f,243 / 255f,220 / 255f);
                break;
            case 2:
                qualityColor = new Color(210 / 255f,1,0);
                break;
            case 3:
                qualityColor = new Color(0,194 / 255f,1);
                break;
            case 4:
                qualityColor = new Color(224 / 255f,115 / 255f,0);
                break;
            default:
                break;
        }
        itemMask.spriteName = "changehead_icon_baijie";
        itemMask.color = qualityColor;
        itemName.text = excel.Name;
        itemName.color = qualityColor;
        itemIcon.enabled = true;
        itemMask.enabled = true;
    }
	
    private void InitSkillUI(int id) {
        GameData.PBSkillItem excel = GetExcelLocalStruct.GetSkillItem (id);
        itemIcon.spriteName = excel.Icon.ToString();
        // Skill entries use their Type field as the quality that picks the colour.
        quality = excel.Type;
        Color qualityColor = Color.white;
        switch (quality) {
            case 1:
                qualityColor = new Color(244 / 255f,243 / 255f,220 / 255f);
                break;
            case 2:
                qualityColor = new Color(210 / 255f,1,0);
                break;
            case 3:
                qualityColor = new Color(0,194 / 255f,1);
                break;
            case 4:
                qualityColor = new Color(224 / 255f,115 / 255f,0);
                break;
            default:
                break;
        }
        itemMask.spriteName = "changehead_icon_baijie";
        itemMask.color = qualityColor;
        itemName.text = excel.Name;
        itemName.color = qualityColor;
        itemIcon.enabled = true;
        itemMask.enabled = true;
    }

    private void InitSignUI(int id) {
        GameData.PBSignProperty excel = GetExcelLocalStruct.GetSignItem(id);
        itemIcon.spriteName = excel.Icon.ToString();
        quality = excel.Quality;
        Color qualityColor = Color.white;
        switch (quality) {
            case 1:
                qualityColor = new Color(244 / 255f,243 / 255f,220 / 255f);
                break;
            case 2:
                qualityColor = new Color(210 / 255f,1,0);
                break;
            case 3:
                qualityColor = new Color(0,194 / 255f,1);
                break;
            case 4:
                qualityColor = new Color(224 / 255f,115 / 255f,0);
                break;
            default:
                break;
        }
        // Sign items use a different mask frame sprite from equip and skill items.
        itemMask.spriteName = "rune wear_icon_baige";
        itemMask.color = qualityColor;
        itemName.text = excel.Name;
        itemName.color = qualityColor;
        itemIcon.enabled = true;
        itemMask.enabled = true;
    }
}
