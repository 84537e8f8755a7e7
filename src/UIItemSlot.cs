/*
 * Base for lineup slots, keeping the drag state they share in static fields: the carried hero, the
 * hero count and the slots to mask. UpdateCursor switches between dragging and idle. While a hero
 * is carried, it dims slots the hero's Group cannot use and shows its icon under the Parent
 * transform; otherwise it restores every slot and clears the cursor. Subclasses supply
 * observedItem, Replace and Parent, and run moves through SetItemBehavior followed by
 * ExcuterBehavior.
 */
using UnityEngine;
using System.Collections.Generic;
using XTool;
//支援武将的坑位
public abstract class UIItemSlot : MonoBehaviour 
{
    //支援武将总数
    public static int AddHeroNum;
	protected  IHeroItemBehavior  	heroItem;
	protected  UIHeroPartyData  	mItem;

	
	/// <summary>
	/// Hero currently carried, shared by every slot; null when nothing is in hand.
	/// </summary>
	public static UIHeroPartyData    	mDraggedItem;

    protected int MaxHeroNum = 5;
    protected abstract UIHeroPartyData observedItem { get;}
	protected abstract UIHeroPartyData Replace(UIHeroPartyData item);	
    protected abstract Transform Parent { get; }
	
	/// <summary>
	/// Filled by UIHeroStorage.InitSlots; both masking methods loop over it.
	/// </summary>
	public static List<UIHeroStorageSlot> occlusionMaskArea = null;
		
	protected void UpdateCursor()
	{
		if (mDraggedItem != null)
		{
			DisableOcclusionMask();
			
			var spriteName = string.Format("hero_icon_{0}",mDraggedItem.Icon);
			
			// While the guide is active, the cursor goes on the "Player" layer with the flag set,
			// instead of "NGUI".
			if(GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
			{
				UIHeroCursor.Set(Parent, spriteName,true,LayerMask.NameToLayer("Player"));
			}
			else
			{
				UIHeroCursor.Set(Parent, spriteName,false,LayerMask.NameToLayer("NGUI"));
			}
		}
		else
		{
			EnableOcclusionMask();
			UIHeroCursor.Clear();
		}
	}
	
	public static void EnableOcclusionMask()
	{
		for (int i = 0; i< occlusionMaskArea.Count; ++i)
		{
			occlusionMaskArea[i].collider.enabled = true;
            occlusionMaskArea[i].GetComponent<UISprite>().alpha = 1f;
		}
	}
	
	/// <summary>
	/// Group 1 may use slots 1 to 3, group 2 slots 4 to 6 and group 3 slots 7 to 9. The other slots
	/// lose their collider, so they take no drop, and are drawn at half alpha. Any other group dims
	/// nothing.
	/// </summary>
	protected void DisableOcclusionMask()
	{
        if (mDraggedItem.Group == 1)
        {
            for (int i = 0; i < occlusionMaskArea.Count; ++i)
            {
                if (occlusionMaskArea[i].slot > 3)
                {
                    occlusionMaskArea[i].collider.enabled = false;
                    occlusionMaskArea[i].GetComponent<UISprite>().alpha = 0.5f;
                }
            }
        }
        else if (mDraggedItem.Group == 2)
        {
            for (int i = 0; i < occlusionMaskArea.Count; ++i)
            {
                if (occlusionMaskArea[i].slot > 3 && occlusionMaskArea[i].slot < 7)
                    continue;
                
                    occlusionMaskArea[i].collider.enabled = false;
                    occlusionMaskArea[i].GetComponent<UISprite>().alpha = 0.5f;
                
            }
        }
        else if (mDraggedItem.Group == 3)
        {
            for (int i = 0; i < occlusionMaskArea.Count; ++i)
            {
                if (occlusionMaskArea[i].slot > 6 && occlusionMaskArea[i].slot < 10)
                    continue;
               
                    occlusionMaskArea[i].collider.enabled = false;
                    occlusionMaskArea[i].GetComponent<UISprite>().alpha = 0.5f;
                
            }
        }
	}

	#region MVC-advertisement
	protected void SetItemBehavior(IHeroItemBehavior behavior) 
	{ 
		heroItem = behavior;
	}
	
	/// <summary>
	/// Does nothing if no behaviour has been set; the last behaviour stays stored after it runs.
	/// </summary>
	protected void ExcuterBehavior()
	{
        if (heroItem != null)
            heroItem.Execute();        
	}
	#endregion
}
