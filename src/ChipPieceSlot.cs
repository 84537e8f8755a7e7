/*
 * Shows one fragment slot of a combine recipe. Awake puts it in an empty state. InitSlotUI records
 * the fragment's ID and Flag, then for owned fragments shows the count and the fragment art from
 * the equip or skill fragment table.
 */
using UnityEngine;

public class ChipPieceSlot : MonoBehaviour {
    public UILabel itemNum;
    public UISprite itemMask;
    public UISprite itemIcon;

    public int itemID;
    public int flag;
    public bool isActive;
    /// <summary>
    /// The UI fields are assigned on the prefab and must be set before Awake, which already uses
    /// them.
    /// </summary>
    void Awake() {
        InitDefaultUI ();
    }

    void OnDestroy() {
        ClearAll ();
    }

    private void ClearAll() {
        itemNum = null;
        itemMask = null;
        itemIcon = null;
    }
    
    public void InitSlotUI(ChipItemBaseData chip, UIAtlas atlas = null) {
        itemIcon.atlas = atlas != null ? atlas : itemIcon.atlas;
        // ID and Flag are stored whether or not the fragment is owned.
        itemID = chip.chipID;
        flag = chip.Flag;
        if (chip.isHave) {
            itemNum.text = chip.Number.ToString ();
            switch (chip.Flag) {
                case 2:
                    InitEquipUI (chip.chipID);
                    break;
                case 3:
                    InitSkillUI (chip.chipID);
                    break;
                // A Flag other than 2 or 3 still shows the count but keeps icon and mask hidden.
                default:
                    break;
            }

        } else {
            // Not owned: the count reads 0, and the hidden icon and mask from Awake stay as they
            // are.
            itemNum.text = "0";
        }
    }

    private void InitEquipUI(int id) {
        GameData.PBEquipChipProperty chipItem = GetExcelLocalStruct.GetEquipChipItem (id);
        isActive = true;
        itemIcon.spriteName = chipItem.Icon.ToString ();
        NGUITools.SetActive(itemIcon.gameObject,true);
        NGUITools.SetActive(itemMask.gameObject,true);
        Color qualityColor = Color.white;
        // Quality 1 replaces the mask sprite and leaves its colour. Qualities 2 to 4 keep the
        // prefab's mask sprite and tint it, e.g. quality 4 gives (224/255, 115/255, 0).
        switch (chipItem.Quality) {
            case 1:
                qualityColor = new Color(244 / 255f,243 / 255f,220 / 255f);
                itemMask.spriteName = "changehead_icon_baijie";
                break;
            case 2:
                qualityColor = new Color(210 / 255f,1,0);
                itemMask.color = qualityColor;
                break;
            case 3:
                qualityColor = new Color(0,194 / 255f,1);
                itemMask.color = qualityColor;
                break;
            case 4:
                qualityColor = new Color(224 / 255f,115 / 255f,0);
                itemMask.color = qualityColor;
                break;
            default:
                break;
        }
    }
	
    private void InitSkillUI(int id) {
        GameData.PBSkillChipProperty chipItem = GetExcelLocalStruct.GetSkillChipItem (id);
        isActive = true;
        itemIcon.spriteName = chipItem.Icon.ToString ();
        NGUITools.SetActive(itemIcon.gameObject,true);
        NGUITools.SetActive(itemMask.gameObject,true);
        Color qualityColor = Color.white;
        // Same quality handling as the equip fragment, read from the skill fragment table.
        switch (chipItem.Quality) {
            case 1:
                qualityColor = new Color(244 / 255f,243 / 255f,220 / 255f);
                itemMask.spriteName = "changehead_icon_baijie";
                break;
            case 2:
                qualityColor = new Color(210 / 255f,1,0);
                itemMask.color = qualityColor;
                break;
            case 3:
                qualityColor = new Color(0,194 / 255f,1);
                itemMask.color = qualityColor;
                break;
            case 4:
                qualityColor = new Color(224 / 255f,115 / 255f,0);
                itemMask.color = qualityColor;
                break;
            default:
                break;
        }
    }

    private void InitDefaultUI() {
        itemNum.text = "0";
        isActive = false;
        NGUITools.SetActive(itemIcon.gameObject,false);
        NGUITools.SetActive(itemMask.gameObject,false);
    }
}
