/*
 * One slot of the lineup board, handling click, drag and drop. Dragging a filled slot lifts its
 * hero into the shared mDraggedItem and shows it on the cursor. Dropping onto a slot runs an add
 * behaviour for this slot number. Clicking a filled slot with nothing in hand runs an exit
 * behaviour for its hero, while a click made while carrying a hero acts as a drop. The slot's icon
 * is blanked when its hero leaves, and Init sets it again from data.
 */
using UnityEngine;
using XTool;

public class UIHeroStorageSlot : UIItemSlot
{
    private UISprite icon;

    public  int                     slot;  
    public  UIHeroStorage           storage;
    [HideInInspector]
    public UIHeroPartyData          heroPartyData;

    void Awake()
    {
        icon = transform.GetChild(0).GetComponent<UISprite>();
        icon.spriteName = string.Empty;

        RegisterDragEvent();
    }

    void OnDestroy()
    {
        icon = null;

        occlusionMaskArea = null;
    }

    /// <summary>
    /// Null empties the slot; otherwise the hero's parent is pointed at this slot's transform.
    /// </summary>
    public void Init(UIHeroPartyData herodata)
    {
        icon.spriteName = herodata != null ? string.Format("hero_icon_{0}", herodata.Icon) : string.Empty;
        heroPartyData = herodata;
        if (herodata != null)
        {
            heroPartyData.parent = transform;
        }
    }

    private void RegisterDragEvent()
    {
        UIEventListener.Get(gameObject).onClick = OnClickEvent;
        UIEventListener.Get(gameObject).onDrag = OnDragEvent;
        UIEventListener.Get(gameObject).onDrop = OnDropEvent;
    }

    private void OnClickEvent(GameObject go)
    {   
        if (UIItemSlot.mDraggedItem != null)
        {
            // A carried hero is placed in this slot just as if it had been dropped here.
            OnDropEvent(null, null);
        }
        else
        {
            if (observedItem != null)
            {
                UIHeroCursor.instance.mUICursorBehavior = UIHeroCursor.UICursorBehaviorType.None;

                // Exit behaviour for this slot's hero; clearing mDraggedItem and updating the
                // cursor then returns the board to idle.
                base.SetItemBehavior(new HeroExitBehavior(observedItem));
                ExcuterBehavior();

                UIItemSlot.mDraggedItem = null;
                base.UpdateCursor();
                icon.spriteName = string.Empty;
            }
        }
    }

    private void OnDragEvent(GameObject go, Vector2 delta)
    {
        // Starts a drag only when nothing is already carried and this slot holds a hero.
        if (UIItemSlot.mDraggedItem == null && observedItem != null)
        {
            // BasedOnDelta makes NGUI skip the click once the touch has moved, so a drag does not
            // also fire the exit click.
            UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
            UIHeroCursor.instance.mUICursorBehavior = UIHeroCursor.UICursorBehaviorType.ExitBehavior;
            // Replace returns this slot's own hero, which becomes the carried item.
            UIItemSlot.mDraggedItem = Replace(null);
            base.UpdateCursor();
            icon.spriteName = string.Empty;
        }
    }

    private void OnDropEvent(GameObject go, GameObject draggedObject)
    {
        if (UIItemSlot.mDraggedItem != null)
        {
            // The parent is set before the add behaviour runs, so it sees the hero attached to
            // this slot.
            UIItemSlot.mDraggedItem.parent = transform;
            base.SetItemBehavior(new HeroAddBehavior(UIItemSlot.mDraggedItem,slot));
            ExcuterBehavior();

            UIItemSlot.mDraggedItem = null;
            base.UpdateCursor();

            //新手引导
			if(GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0 && GameManager.Instance.NewlbeLeadStruct.currentID == 10)
			{
				//停止动画播放
				LeanTween.cancel(PlayerOpenFucHelp.newLeadBtn);
				//脚本转交其他父节点
				PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
				// During guide step 10, a drop completes the step. It saves the step ID in
				// PlayerPrefs, advances currentID, moves guide objects back under their parents
				// and shows the panel made in UIHeroStorage.InitSlots.
				PlayerOpenFucHelp.newLeadTxt.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
				//销毁複製體
				Object.Destroy(PlayerOpenFucHelp.newCopyBtn);
				//显示新手完成面板
				GetExcelLocalStruct.newleaedObject.SetActive(true);
				PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);

				GameManager.Instance.NewlbeLeadStruct.currentID++;

				//调整layer
				NGUITools.SetLayer(PlayerOpenFucHelp.copyHeroItem, LayerMask.NameToLayer("NGUI"));
				//赋予一个父节点并调整规模1	
				PlayerOpenFucHelp.copyHeroItem.transform.parent = PlayerOpenFucHelp.parentCopyObject.transform;
				PlayerOpenFucHelp.copyHeroItem.transform.localScale = Vector3.one;
				PlayerOpenFucHelp.copyHeroItem.transform.localPosition = Vector3.zero;

				PlayerOpenFucHelp.copyHeroItem = null;
				PlayerOpenFucHelp.parentCopyObject = null;

				GameObject.Find("TeamPanel(Clone)").GetComponent<UIHeroPartyView>().InitNewPlayerLead();
			}
        }
    }

    protected override UIHeroPartyData observedItem
    {
        get
        {
            return heroPartyData != null ? heroPartyData : null;
        }
    }
    protected override UIHeroPartyData Replace(UIHeroPartyData item)
    {
        return observedItem;
    }

    protected override Transform Parent
    {
        // The cursor icon is parented two levels above this slot.
        get { return transform.parent.parent; }
    }
}
