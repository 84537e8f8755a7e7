/*
 * Shows one luck entry in the UI. Awake caches a sprite from the child named "Base", a label from
 * the child named "Name" and the sprite on this object. InitLuckUI then writes the entry's name
 * and picks an icon and frame sprite from its Icon number.
 */
using UnityEngine;
using XTool;
using GameData;

public class UIHeroLuckItem : MonoBehaviour 
{
    private UISprite luckIcon;
    private UILabel luckName;

    private UISprite luckMask;

    /// <summary>
    /// Lets other code read which entry this item shows; NonSerialized keeps Unity from saving it.
    /// </summary>
    [System.NonSerialized]
    public PBLuckProperty luckProperty;

    void Awake()
    {
        luckIcon = transform.FindChild("Base").GetComponent<UISprite>();
        luckName = transform.FindChild("Name").GetComponent<UILabel>();
        luckMask = GetComponent<UISprite>();
    }

    void OnDestroy()
    {
        luckIcon = null;
        luckName = null;
        luckMask =null;
        luckProperty = null;
    }

    /// <summary>
    /// Needs Awake to have run first, because it uses the cached widgets. Icon values outside 1 to
    /// 5 leave both sprites as they were.
    /// </summary>
    public void InitLuckUI(PBLuckProperty luckProp)
    {
        luckName.text = luckProp.Name;
        luckProperty = luckProp;
        XDebug.Log(luckName + "," + luckProp.Icon);
        switch (luckProp.Icon)
        {
            case 1:
                luckIcon.spriteName = "fate_icon_guojia";
                luckMask.spriteName = "fate_icon_ding";
            break;
            case 2:
                luckIcon.spriteName = "fate_icon_zhuangbei";
                luckMask.spriteName = "access_icon_lvyuan";
            break;
            case 3:
                luckIcon.spriteName = "fate_icon_zhiye";
                luckMask.spriteName = "access_icon_lanyuan";
            break;
            case 4:
                luckIcon.spriteName = "fate_icon_pinji";
                luckMask.spriteName = "fate_icon_hong";
            break;

            case 5:
            luckIcon.spriteName = "fate_icon_yingxiong";
            luckMask.spriteName = "fate_icon_zi";
            break;
        }

    }
}
