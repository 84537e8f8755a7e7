/*
 * Shows one hero of the lineup list and, on click or drag, puts it into the shared
 * UIItemSlot.mDraggedItem so the cursor carries it until a position slot takes it. The base class
 * reads the hero back through observedItem and swaps it through Replace.
 */
using UnityEngine;

/// <summary>
/// 布阵界面英雄列表中的一个英雄（Prefabs/DoubtfulPage/HeroItemSlot），点击或拖动把英雄拿到光标上，放到坑位上阵
/// </summary>
public class UIHeroItemSlot : UIItemSlot
{
    protected override UIHeroPartyData observedItem { get { return mItem; } }
    protected override Transform Parent { get { return transform.parent; } }

    protected override UIHeroPartyData Replace(UIHeroPartyData item)
    {
        UIHeroPartyData prev = mItem;
        mItem = item;
        return prev;
    }

    public void Init(UIHeroPartyData herodata)
    {
        mItem = herodata;
        transform.FindChild("Icon").GetComponent<UISprite>().spriteName = string.Format("hero_icon_{0}", herodata.Icon);
        transform.FindChild("Name").GetComponent<UILabel>().text = herodata.Name;
        transform.FindChild("Lv").GetComponent<UILabel>().text = "LV" + herodata.Lv;
        transform.FindChild("Battle").GetComponent<UILabel>().text = herodata.Battle.ToString();
        //已上阵标记
        transform.FindChild("Added").gameObject.SetActive(herodata.isAdd);
        UIEventListener.Get(gameObject).onClick = OnPickEvent;
        // A drag fires this every frame it moves, but OnPickEvent acts only while nothing is
        // carried, so the hero is picked once.
        UIEventListener.Get(gameObject).onDrag = delegate(GameObject go, Vector2 delta) { OnPickEvent(go); };
    }

    // 拿起英雄，放到坑位时由坑位执行上阵
    private void OnPickEvent(GameObject go)
    {
        if (UIItemSlot.mDraggedItem == null)
        {
            UIHeroCursor.instance.mUICursorBehavior = UIHeroCursor.UICursorBehaviorType.AddBehavior;
            UIItemSlot.mDraggedItem = mItem;
            UpdateCursor();
        }
    }
}
