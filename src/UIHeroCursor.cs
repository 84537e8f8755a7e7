/*
 * Provides the one drag cursor. instance finds the HeroCursor under TeamPanel(Clone) on first use,
 * unless Awake has already registered it. The static Set and Clear methods re-parent the cursor,
 * change its sprite, depth and layer, or blank its sprite. mUICursorBehavior is public and only
 * initialized here.
 */
using UnityEngine;

/// <summary>
/// 布阵界面拖动英雄时跟随手指的头像（TeamPanel 上的 HeroCursor），记录当前拖动的行为
/// </summary>
public class UIHeroCursor : MonoBehaviour
{
    public enum UICursorBehaviorType
    {
        None,
        AddBehavior,    //从英雄列表拖出，放到坑位上阵
        ExitBehavior    //从坑位拖出，放到坑位外下阵
    }

    private static UIHeroCursor mInstance;
    public static UIHeroCursor instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = GameObject.Find("TeamPanel(Clone)/HeroCursor");
                // Stays null when the panel is not in the scene, and the lookup repeats on the
                // next access.
                mInstance = go != null ? go.GetComponent<UIHeroCursor>() : null;
            }
            return mInstance;
        }
        set
        {
            mInstance = value;
        }
    }

    public UICursorBehaviorType mUICursorBehavior = UICursorBehaviorType.None;
    private UISprite mSprite;

    void Awake()
    {
        mInstance = this;
        mSprite = GetComponent<UISprite>();
    }

    /// <summary>
    /// 光标挂到 parent 下，保持原来的头像
    /// </summary>
    public static void Set(Transform parent)
    {
        instance.transform.parent = parent;
    }

    /// <summary>
    /// 光标挂到 parent 下，显示 sprite；isTop 时画在最上层
    /// </summary>
    public static void Set(Transform parent, string sprite, bool isTop, int layer)
    {
        Set(parent);
        instance.mSprite.spriteName = sprite;
        // Depth is 100 when isTop is true and 10 otherwise.
        instance.mSprite.depth = isTop ? 100 : 10;
        NGUITools.SetLayer(instance.gameObject, layer);
    }

    public static void Clear()
    {
        // Only the sprite is blanked; parent, depth, layer and mUICursorBehavior stay as they are.
        instance.mSprite.spriteName = string.Empty;
    }
}
