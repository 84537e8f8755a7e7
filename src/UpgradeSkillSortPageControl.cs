/*
 * Implements a recycling scroll list of upgrade-skill groups, where only items near the visible
 * area exist. Items are added at either end or returned to a pool as the view scrolls. StartSet
 * picks the scroll direction, then runs Validate at once and every 0.2 seconds. Validate grows or
 * trims the list at each end based on widget visibility. Each new item comes from a small queue
 * pool or the prefab, is initialised with its data index through UpgradeSkillGroupControl and the
 * optional OnItemInit callback, and is placed one gap away from its neighbour.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using lolprotocol;
using System;

public class UpgradeSkillSortPageControl : MonoBehaviour
{
	public GameObject itemPrefab;
	/// <summary>
	/// Kept in data-index order from front to back, with firstItem and lastItem mirroring its two
	/// ends.
	/// </summary>
	public List<EquipItemObject> itemsList;
	public UIScrollView scrollView;
	public GameObject itemParent;
	private EquipItemObject firstItem;
	private EquipItemObject lastItem;
	/// <summary>
	/// The data index of the first item created when the list is empty.
	/// </summary>
	public int startPageNum;
	public DelegateHandler OnItemInit;
	/// <summary>
	/// The number of data entries; indices run from 0 to pageCout - 1.
	/// </summary>
	public int pageCout;
	public ArrangeDirection arrangeDirection = ArrangeDirection.Up_to_Down;
 
	public Vector3 itemStartPos = new Vector3(0f,0f,0f);
	/// <summary>
	/// The space between neighbouring items' edges, added to half of each item's size along the
	/// scroll axis.
	/// </summary>
	public float gapDis = 265f;
	public GameData.PBUserSkil currentIdList = new GameData.PBUserSkil();
	/// <summary>
	/// A pool of hidden items kept for reuse, capped at four by PutItemToLoop.
	/// </summary>
	Queue<EquipItemObject> itemLoop = new Queue<EquipItemObject>();
	
	
	
	public enum ArrangeDirection
	{
		Left_to_Right,
		Right_to_Left,
		Up_to_Down,
		Down_to_Up,
	}
	
	public delegate void DelegateHandler(EquipItemObject item);
	
	
	void Awake()
	{
		
	}
 
	void OnDestroy()
	{
		itemPrefab = null;
		itemsList = null;
		scrollView = null;
		itemParent = null;
		firstItem = null;
		lastItem = null;
		OnItemInit = null;
		currentIdList = null;
		
		itemLoop = null;
		Resources.UnloadUnusedAssets();
	}
	
	public void StartSet()
	{
		// Missing references are only logged, and execution continues.
		if(itemPrefab == null || scrollView == null || itemParent == null)
		{
			UnityEngine.Debug.LogError("Syvenex_LoopScrollView.Awake() 有属性没有在inspector中赋值");
		}
		
		if(arrangeDirection == ArrangeDirection.Up_to_Down || arrangeDirection == ArrangeDirection.Down_to_Up)
		{
			scrollView.movement = UIScrollView.Movement.Vertical;   
		}
		else
		{
			scrollView.movement = UIScrollView.Movement.Horizontal;
		}
		
		Validate();
		// Validate is polled by name every 0.2 seconds, so visibility changes caused by scrolling
		// are picked up on the next tick.
		InvokeRepeating("Validate", 0, 0.2f);
	}
	
	void Update()
	{
		
	}
	
	public void Validate()
	{
		// A null or empty list is seeded with one item at startPageNum, which stays at
		// itemStartPos.
		if(itemsList == null || itemsList.Count == 0)              //初始化实例化条目
		{
			itemsList = new List<EquipItemObject>();
			EquipItemObject item = GetItemFromLoop(1);
			InitItem(item,startPageNum);
			
			firstItem = lastItem = item;
			itemsList.Add(item);
		}
		
		// If no item is visible at all, the list is left unchanged, neither growing nor shrinking.
		bool flag = true;
		foreach(EquipItemObject item in itemsList)
		{
			if(item.widget.isVisible)
			{
				flag = false;
				break;
			}
		}
		if(flag)
		{
			return;
		}
		
		if(firstItem.widget.isVisible)
		{
			// While the first item is visible, the list grows toward the front until it reaches
			// index 0.
			if(firstItem.dataIndex > 0)
			{
				EquipItemObject item = GetItemFromLoop(firstItem.dataIndex);
				int newIndex = firstItem.dataIndex - 1;
 
				AddToFront(firstItem, item, newIndex);
				firstItem = item;
				itemsList.Insert(0, item);
			}
		}
		else
		{
			// The front item is pooled only when both of the first two items are off screen, which
			// keeps one hidden buffer item; at least one item remains.
			if(itemsList.Count >= 2 && !(itemsList[0].widget.isVisible || itemsList[1].widget.isVisible))
			{
				itemsList.Remove(firstItem);
				PutItemToLoop(firstItem);
				firstItem = itemsList[0];
			}
		}
 
		if(lastItem.widget.isVisible)
		{
			// While the last item is visible, the list grows toward the back up to index pageCout
			// - 1.
			if(lastItem.dataIndex < pageCout - 1)
			{
				EquipItemObject item = GetItemFromLoop(lastItem.dataIndex + 1);
				int newIndex = lastItem.dataIndex + 1;
 
				AddToBack(lastItem, item, newIndex);
				lastItem = item;
				itemsList.Add(item);
			}
		}
		else
		{
			if(itemsList.Count >= 2 && !(itemsList[itemsList.Count - 1].widget.isVisible || itemsList[itemsList.Count - 2].widget.isVisible))
			{
				itemsList.Remove(lastItem);
				PutItemToLoop(lastItem);
				lastItem = itemsList[itemsList.Count - 1];
			}
		}
	}
 
	public void Init(DelegateHandler onItemInitCallback)
	{
		// Items initialised before this call never receive the callback; only items created
		// afterwards do.
		OnItemInit = onItemInitCallback;
		Validate();
	}
	
	private EquipItemObject CreateItem()
	{
		GameObject skillGroup = NGUITools.AddChild(itemParent, itemPrefab);
		UIWidget skillUIWidget = skillGroup.GetComponent<UIWidget>();
		EquipItemObject skillObject = new EquipItemObject();
		skillObject.widget = skillUIWidget;
		skillGroup.SetActive(true);
		return skillObject;
	}
	
	private void InitItem(EquipItemObject item, int dataIndex)
	{
		item.dataIndex = dataIndex;
		//init item prop in hear
		UpgradeSkillGroupControl skillControl = item.widget.gameObject.GetComponent<UpgradeSkillGroupControl>();
		// index must be set before UpgradeSkillGroupMessageControl runs, because that call works
		// from it.
		skillControl.index = dataIndex;
		
		skillControl.UpgradeSkillGroupMessageControl();
		//init item event in client
		if(OnItemInit != null)
		{
			OnItemInit(item);
		}
		// This is only a default position; AddToFront and AddToBack then replace it with one
		// relative to the neighbour.
		item.widget.transform.localPosition = itemStartPos;
	}
 
	private void AddToFront(EquipItemObject priorItem, EquipItemObject newItem, int newIndex)
	{
		InitItem(newItem, newIndex);
		if(scrollView.movement == UIScrollView.Movement.Vertical)
		{
			// For example, two items 200 high with gapDis 265 end up 100 + 265 + 100 = 465 apart.
			// Vertically the new front item goes above, at positive y, unless Down_to_Up flips it.
			float moveDis = priorItem.widget.height * 0.5f + gapDis + newItem.widget.height * 0.5f;
			if(arrangeDirection == ArrangeDirection.Down_to_Up)
			{
				moveDis *= -1;
			}
			newItem.widget.transform.localPosition = priorItem.widget.cachedTransform.localPosition + 
				new Vector3(0, moveDis, 0);
		}
		else
		{
			float moveDis = priorItem.widget.width * 0.5f + gapDis + newItem.widget.width * 0.5f;
			if(arrangeDirection == ArrangeDirection.Right_to_Left)
			{
				moveDis *= -1;
			}
			// Horizontally the new front item goes to the left, at negative x, or to the right for
			// Right_to_Left.
			newItem.widget.transform.localPosition = priorItem.widget.cachedTransform.localPosition -
				new Vector3(moveDis, 0, 0);
		}
	}
 
	private void AddToBack(EquipItemObject backItem, EquipItemObject newItem, int newIndex)
	{
		InitItem(newItem, newIndex);
		if(scrollView.movement == UIScrollView.Movement.Vertical)
		{
			float moveDis = backItem.widget.height * 0.5f + gapDis + newItem.widget.height * 0.5f;
			if(arrangeDirection == ArrangeDirection.Down_to_Up)
			{
				moveDis *= -1;
			}
			// Back items go the opposite way from AddToFront: below when vertical and right when
			// horizontal, each flipped by the reversed direction.
			newItem.widget.transform.localPosition = backItem.widget.cachedTransform.localPosition -
				new Vector3(0, moveDis, 0);
		}
		else
		{
			float moveDis = backItem.widget.width * 0.5f + gapDis + newItem.widget.width * 0.5f;
			if(arrangeDirection == ArrangeDirection.Right_to_Left)
			{
				moveDis *= -1;
			}
			newItem.widget.transform.localPosition = backItem.widget.cachedTransform.localPosition +
				new Vector3(moveDis, 0, 0);
		}
	}
 
	private EquipItemObject GetItemFromLoop(int nameindex)
	{
		EquipItemObject item;
		// A pooled item is reused when one is available; otherwise the prefab is instantiated
		// under itemParent.
		if(itemLoop.Count <= 0)
		{
			item = CreateItem();
		}
		else
		{
			item = itemLoop.Dequeue();
		}
		item.widget.gameObject.SetActive(true);
		
		return item;
	}
	
	private void PutItemToLoop(EquipItemObject item)
	{
		// Once four items are already pooled, any further item is destroyed instead of kept.
		if(itemLoop.Count >= 4)
		{
			Destroy(item.widget.gameObject);
			return;
		}
		
		// A dataIndex of -1 marks the item as unused until InitItem assigns a new index.
		item.dataIndex = -1;
		item.widget.gameObject.SetActive(false);
		itemLoop.Enqueue(item);
	}
	
	private void handBtnEvent(GameObject btn)
	{
	}
}
