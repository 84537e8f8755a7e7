/*
 * Runs a recycling scroll list whose items are page objects carrying HeroGroupControl. Each item's
 * dataIndex is a page number from 0 to pageCout-1, passed to that page as its index together with
 * currentList. StartSet sets the scroll axis and then calls Validate now and every 0.2 s. Validate
 * adds one page at an end whose item is visible, and drops an end item when it and its neighbour
 * are both off screen. Dropped items go into a small queue that GetItemFromLoop reuses before
 * creating new instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroView : MonoBehaviour
{
    public enum ArrangeDirection
    {
        Left_to_Right,
        Right_to_Left,
        Up_to_Down,
        Down_to_Up
    }

    public GameObject itemPrefab;
  
    public List<EquipItemObject> itemsList;
    public UIScrollView scrollView;
    public GameObject itemParent;
    public HeroView.ArrangeDirection arrangeDirection = HeroView.ArrangeDirection.Up_to_Down;
    public Vector3 itemStartPos = new Vector3(0, 0, 0); 
    /// <summary>
    /// Space between neighbouring items, added to half of each item's size when a new one is
    /// placed.
    /// </summary>
    public float gapDis = 676;                          
    public delegate void DelegateHandler(EquipItemObject item);
    public DelegateHandler OnItemInit;
    public int startNum;
    public int pageCout;
    public List<GameData.PBHeroListStruct> currentList = new List<GameData.PBHeroListStruct>();
    private UILabel page;
    private EquipItemObject firstItem;
    private EquipItemObject lastItem;
    /// <summary>
    /// Idle items kept for reuse; PutItemToLoop keeps at most two here and destroys any more.
    /// </summary>
    private Queue<EquipItemObject> itemLoop = new Queue<EquipItemObject>();
    void Awake()
    {
 
    }

    public void StartSet()
    {
       
        if (itemPrefab == null || scrollView == null || itemParent == null)
        {
            // Missing references are only logged; setup continues regardless.
            Debug.LogError("Syvenex_LoopScrollView.Awake() 有属性没有在inspector中赋值");
        }
        if (arrangeDirection == HeroView.ArrangeDirection.Up_to_Down || arrangeDirection == HeroView.ArrangeDirection.Down_to_Up)
        {
            scrollView.movement = UIScrollView.Movement.Vertical;
        }
        else
        {
            scrollView.movement = UIScrollView.Movement.Horizontal;
        }
        this.Validate();
		// Validate adds or removes at most one item per end per call, so this repeat is what lets
		// the list catch up after a long scroll.
		InvokeRepeating ("Validate", 0, 0.2f);
    }

    void Update()
    {

    }

	public void Validate()
	{ 
		// With no items yet, the page at startNum is built first and becomes both ends of the
		// chain.
		if (itemsList == null || itemsList.Count == 0)
		{
			itemsList = new List<EquipItemObject>();
			EquipItemObject item = this.GetItemFromLoop(1);
			this.InitItem(item, startNum);
			firstItem = lastItem = item;
			this.itemsList.Add(item);
		}
		
		//只有有某个item完全显示出来才进行处理
		bool isHaveItemVisible = true;
		foreach (EquipItemObject item0 in itemsList) {
						if (item0.widget.isVisible) {
								isHaveItemVisible = false;		
						}
				}
		if (isHaveItemVisible) {
			return;		
		}
		//在往前加item
		if (firstItem.widget.isVisible)
		{
			// Page 0 has nothing before it, so the front stops growing there.
			if (firstItem.dataIndex > 0)
			{
				EquipItemObject item = this.GetItemFromLoop(firstItem.dataIndex);
				int tempNum = firstItem.dataIndex - 1;
				this.AddToFront(firstItem, item, tempNum);
				firstItem = item;
				itemsList.Insert (0, item);
			}
		}
		else if(itemsList.Count>=2&&!itemsList[0].widget.isVisible&&!itemsList[1].widget.isVisible)
		{
			itemsList.Remove (firstItem);
			this.PutItemToLoop (firstItem);

			firstItem = itemsList [0];
		}
		
		//往后面加
		if (lastItem.widget.isVisible)
		{
			// Example: with pageCout 3 and the last item on page 2, no page 3 is added.
			if (lastItem.dataIndex < pageCout-1)
			{
				EquipItemObject item =  this.GetItemFromLoop(lastItem.dataIndex + 1);
				int tempNum = lastItem.dataIndex + 1;
				this.AddToBack(lastItem, item, tempNum);
				lastItem = item;
				itemsList.Add (item);
			}
		}
		else if (itemsList.Count>=2&&!itemsList[itemsList.Count - 1].widget.isVisible&&!itemsList[itemsList.Count - 2].widget.isVisible) 
		{
			itemsList.Remove (lastItem);
			this.PutItemToLoop (lastItem);
			
			lastItem = itemsList [itemsList.Count-1];		
		}
	}
	
	public void Init(DelegateHandler onItemInitCallback)
	{
		
		this.OnItemInit = onItemInitCallback;
		
		this.Validate();
	}

	#region 内部方法
	
	//新建Item用于显示
	private EquipItemObject CreateItem()
	{
		GameObject itemGoj = NGUITools.AddChild(itemParent, itemPrefab);
		UIWidget itemWidget = itemGoj.GetComponent<UIWidget>();
		EquipItemObject equipItem = new EquipItemObject();
		equipItem.widget = itemWidget;
		itemGoj.SetActive(true);
		return equipItem;
	}
	
	/// <summary>
	/// Rebuilds the page's hero cells for the new dataIndex, runs the optional callback, then parks
	/// the item at itemStartPos. AddToFront and AddToBack overwrite that position afterwards, so
	/// itemStartPos only holds for the first item.
	/// </summary>
	private void InitItem(EquipItemObject item, int dataIndex)
	{
		item.dataIndex = dataIndex;
		item.widget.gameObject.name = dataIndex.ToString();
		HeroGroupControl itemCell = item.widget.gameObject.GetComponent<HeroGroupControl>();
		itemCell.list=currentList;
		itemCell.index=dataIndex;
		itemCell.CreatHeroItem();
		
		if (this.OnItemInit != null)
		{
			this.OnItemInit(item);
		}
		item.widget.transform.localPosition = this.itemStartPos;
	}
	
	/// <summary>
	/// Vertical example: heights of 300 and 300 with gapDis 676 give 150 + 676 + 150 = 976, so with
	/// Up_to_Down the new front item sits 976 above the prior one; Down_to_Up flips the sign.
	/// Horizontally, the front item goes left for Left_to_Right and right for Right_to_Left.
	/// </summary>
	private void AddToFront(EquipItemObject priorItem, EquipItemObject newItem, int newIndex)
	{
		this.InitItem(newItem, newIndex);
		if (this.scrollView.movement == UIScrollView.Movement.Vertical)
		{
			float dis = priorItem.widget.height * 0.5f + gapDis + newItem.widget.height * 0.5f;
			if (arrangeDirection == HeroView.ArrangeDirection.Down_to_Up)
			{
	 
				dis *= -1;
			}
			newItem.widget.transform.localPosition = priorItem.widget.cachedTransform.localPosition + new Vector3(0, dis, 0);
		}
		else
		{
			float dis = priorItem.widget.width * 0.5f + gapDis + newItem.widget.width * 0.5f;
			if (arrangeDirection == HeroView.ArrangeDirection.Right_to_Left)
			{
				dis *= -1;
			}
			newItem.widget.transform.localPosition = priorItem.widget.cachedTransform.localPosition - new Vector3(dis, 0, 0);
		}
	}

	/// <summary>
	/// Mirror of AddToFront: the same distance is applied the other way, so for Up_to_Down the new
	/// back item sits below, and for Left_to_Right it sits to the right.
	/// </summary>
	private void AddToBack(EquipItemObject backItem, EquipItemObject newItem, int newIndex)
	{
		this.InitItem(newItem, newIndex);
		if (this.scrollView.movement == UIScrollView.Movement.Vertical)
		{
			float dis = backItem.widget.height * 0.5f + gapDis + newItem.widget.height * 0.5f;
			if (arrangeDirection == HeroView.ArrangeDirection.Down_to_Up)
			{
				dis *= -1;
			}
			newItem.widget.transform.localPosition = backItem.widget.cachedTransform.localPosition - new Vector3(0, dis, 0);
		}
		else
		{
			float dis = backItem.widget.width * 0.5f + gapDis + newItem.widget.width * 0.5f;
			if (arrangeDirection == HeroView.ArrangeDirection.Right_to_Left)
			{
				dis *= -1;
			}
			newItem.widget.transform.localPosition = backItem.widget.cachedTransform.localPosition + new Vector3(dis, 0, 0);
		}
	}
	
	private EquipItemObject GetItemFromLoop(int nameindex)
	{
		EquipItemObject equipitem;
		if (this.itemLoop.Count <= 0)
		{
			equipitem = this.CreateItem();
		}
		else
		{
			equipitem = this.itemLoop.Dequeue();
		}
		equipitem.widget.gameObject.SetActive(true);
		return equipitem;
	}
	
	/// <summary>
	/// A dataIndex of -1 marks the item as showing no page until InitItem gives it one.
	/// </summary>
	private void PutItemToLoop(EquipItemObject item)
	{
		if (this.itemLoop.Count >= 2)
		{
			Destroy(item.widget.gameObject);
			return;
		}
		item.dataIndex = -1;
		item.widget.gameObject.SetActive(false);
		this.itemLoop.Enqueue(item);
	}
	
	#endregion
	
	#region 测试代码段

	private void handBtnEvent(GameObject btn)
	{
		
	}
	#endregion
}
