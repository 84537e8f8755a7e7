/*
 * Fills one item view used by ChipShowPage. Awake caches the Name, Mask and Icon children, and
 * Init chooses the data table from the item's Flag, sets the icon sprite, tints the mask and the
 * label's bottom gradient by quality, and writes the name. Awake has to run before Init, since
 * Init only uses the cached components.
 */
using GameData;
using Common.Audio;
using UnityEngine;

public class ChipShowItem : MonoBehaviour
{
    private UILabel itemName;
    private UISprite itemIcon;
    private UISprite itemMask;

    void Awake()
    {
        itemName = transform.FindChild("Name").GetComponent<UILabel>();
        itemMask = transform.FindChild("Mask").GetComponent<UISprite>();
        itemIcon = transform.FindChild("Icon").GetComponent<UISprite>();
    }

    void OnDestroy()
    {
        ClearAll();
    }

    void ClearAll()
    {
        itemName = null;
        itemIcon = null;
        itemMask = null;
    }

    public void Init(ChipCombineData chipItemData, UIAtlas atlas)
    {
        // A null atlas keeps the icon's current atlas.
        itemIcon.atlas = atlas != null ? atlas : itemIcon.atlas;
        // Flags 2, 3 and 5 select equipment, skill and sign data; any other flag leaves the view
        // unchanged apart from the atlas.
        switch (chipItemData.Flag)
        {
            case 2://装备
                InitEquipUI(chipItemData.itemID);
                break;
            case 3://主动技能
                InitSkillUI(chipItemData.itemID);
                break;
            case 5://符文
                InitSignUI(chipItemData.itemID, chipItemData.combNum);
                break;
            default:
                break;
        }
    }

    void InitEquipUI(int id)//类型为装备
    {
        PBEquipItem pbEquip = GetExcelLocalStruct.GetPBEquipItem(id);
        itemIcon.spriteName = pbEquip.Icon.ToString();
        int quality = pbEquip.Quality;
        Color maskColor = Color.white;
        // Qualities 1 to 4 map to fixed tints; any other quality stays white.
        switch (quality)
        {
            case 1:
                maskColor = new Color(244f / 255f, 243f / 255f, 220f / 255f);
                break;
            case 2:
                maskColor = new Color(210f / 255f, 255f / 255f, 0f / 255f);
                break;
            case 3:
                maskColor = new Color(0f / 255f, 194f / 255f, 255f / 255f);
                break;
            case 4:
                maskColor = new Color(224f / 255f, 115f / 255f, 0f);
                break;
            default:
                break;
        }
        itemMask.spriteName = "changehead_icon_baijie";
        itemMask.color = maskColor;

        itemName.text = pbEquip.Name;
        itemName.gradientBottom = maskColor;
        itemName.color = Color.white;

        pbEquip = null;
    }

    void InitSkillUI(int id)//类型为技能
    {
        PBSkillItem pbSkill = GetExcelLocalStruct.GetSkillItem(id);
        itemIcon.spriteName = pbSkill.Icon.ToString();
        // Skills take their Type field as the quality used for tinting.
        int quality = pbSkill.Type;
        Color maskColor = Color.white;
        switch (quality)
        {
            case 1:
                maskColor = new Color(244f / 255f, 243f / 255f, 220f / 255f);
                break;
            case 2:
                maskColor = new Color(210f / 255f, 255f / 255f, 0f / 255f);
                break;
            case 3:
                maskColor = new Color(0f / 255f, 194f / 255f, 255f / 255f);
                break;
            case 4:
                maskColor = new Color(224f / 255f, 115f / 255f, 0f);
                break;
            default:
                break;
        }
        itemMask.spriteName = "changehead_icon_baijie";
        itemMask.color = maskColor;

        itemName.text = pbSkill.Name;
        itemName.color = Color.white;
        itemName.gradientBottom = maskColor;

        pbSkill = null;
    }

    void InitSignUI(int id, int num = 0)//类型为符文
    {
        //初始化符文信息
        PBSignProperty pbSign = GetExcelLocalStruct.GetSignItem(id);
        itemIcon.spriteName = pbSign.Icon.ToString();
        int quality = pbSign.Quality;
        Color maskColor = Color.white;
        switch (quality)
        {
            case 1:
                maskColor = new Color(244f / 255f, 243f / 255f, 220f / 255f);
                break;
            case 2:
                maskColor = new Color(210f / 255f, 255f / 255f, 0f / 255f);
                break;
            case 3:
                maskColor = new Color(0f / 255f, 194f / 255f, 255f / 255f);
                break;
            case 4:
                maskColor = new Color(224f / 255f, 115f / 255f, 0f);
                break;
            default:
                break;
        }
        // Signs use a different mask sprite from equipment and skills.
        itemMask.spriteName = "rune wear_icon_baige";
        itemMask.color = maskColor;

        // A count of 1 shows only the name, and any other count is appended in brackets: 3 gives
        // the name followed by "(3)", and the default 0 gives "(0)".
        string count = num == 1 ? null : "(" + num.ToString() + ")";
        string name = string.Format("{0}{1}", pbSign.Name, count);
        itemName.text = name;
        itemName.color = Color.white;
        itemName.gradientBottom = maskColor;

        pbSign = null;
    }
}
