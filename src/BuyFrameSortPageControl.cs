/*
 * Runs a recycling scroll list of pages in which only items near the visible panel exist, and each
 * item's BuyGroupControl shows one page of currentList. StartSet picks the scroll axis from
 * arrangeDirection, then calls Validate at once and every 0.2 seconds. Each call adds or recycles
 * at most one item at each end, so the list grows or shrinks one step per tick. pageCout bounds
 * the last page index and, with currentList, should be set before StartSet. Hidden items go to a
 * small queue and are reused before new clones are made.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class BuyFrameSortPageControl : MonoBehaviour {
	
	public  enum  ArrangeDirection {
		Left_to_Right,
		Right_to_Left,
		Up_to_Down,
		Down_to_Up
	}
	/// <summary>
	/// Shared by reference with every page's BuyGroupControl.
	/// </summary>
	public List<GameData.OneTrade> currentList = new List<GameData.OneTrade>();
	
	
	public  GameObject  itemPrefab;				// 单个元素模版
	public  ArrangeDirection  arrangeDirection;	// 内容滑动方向
	
	/// <summary>
	/// Live items in screen order; firstItem and lastItem track its two ends.
	/// </summary>
	public  List<EquipItemObject>  itemsList;	// 用于当前存在的子节点
	
	public  UIScrollView  scrollView;			// 滑动
	public  GameObject  itemParent;				// 父节点
	public Vector3  itemStartPos = new Vector3 (0, 0, 0);	// 首单元开始的Pos
	public float gapDis = 492; // 单元格子的间距
	
	private EquipItemObject  firstItem;			// 第一个物体
	private EquipItemObject  lastItem;			// 最后一个物体
	
	public DelegateHandler OnItemInit;			// 初始化委托
	
	/// <summary>
	/// Inactive items kept for reuse; PutItemToLoop keeps at most four here.
	/// </summary>
	private Queue<EquipItemObject>  itemLoop = new Queue<EquipItemObject>();	// 回收池，回收Item
	public delegate void DelegateHandler(EquipItemObject item);
	public int pageCout;	//总个数;
	void Awake () {

	}
	
	public void StartSet() {
		
		if (itemPrefab == null || scrollView == null || itemParent == null) {
			Debug.LogError("Syvenex_LoopScrollView.Awake() 有属性没有在inspector中赋值");
		}
		
		// Both vertical directions scroll vertically, and the two horizontal ones scroll
		// horizontally.
		if (arrangeDirection == ArrangeDirection.Up_to_Down || arrangeDirection == ArrangeDirection.Down_to_Up) {
			scrollView.movement = UIScrollView.Movement.Vertical;
		} else {
			scrollView.movement = UIScrollView.Movement.Horizontal;
		}
		Validate ();
		InvokeRepeating ("Validate", 0, 0.2f);
	}

	void OnDestroy()
	{
		itemPrefab = null;
		for(int i=0;itemsList != null && i<itemsList.Count;i++)
		{
			itemsList[i] = null;
		}
		itemsList = null;
		scrollView = null;
		itemParent = null;
		firstItem = null;
		lastItem = null;
		OnItemInit = null;
		currentList = null;
		itemLoop = null;
	
		Resources.UnloadUnusedAssets();
	}
	void Update () {
		
	}
	/// <summary>
	/// 检测Item是否要移动
	/// </summary>
	void Validate () {
		
		// 初始化
		if (itemsList == null || itemsList.Count == 0) {
			// On the first run, or after the list was emptied, one item is built for data index 0
			// and becomes both ends.
			itemsList = new List<EquipItemObject>();
			EquipItemObject startItem = GetItemFromLoop(1);
			InitItem(startItem, 0);
			firstItem = lastItem = startItem;
			itemsList.Add(startItem);
		}
		
		//判断当前显示对象是否超出panel范围
		bool isOutRange = true;
		foreach (EquipItemObject item in itemsList) {
			if (item.widget.isVisible) {
				isOutRange = false;
			}
		}
		
		// When no item is visible nothing is added or removed, and the list waits until one shows
		// again.
		if (isOutRange) {
			return ;
		}
		
		//判断第一个显示对象应该如何放置
		if (firstItem.widget.isVisible) {//向前加载
			// A visible first item with pages before it pulls in the previous page; a hidden one
			// is recycled only when the second item is hidden too, which keeps one off-screen
			// buffer.
			if (firstItem.dataIndex > 0)
			{//还没到第一条数据，则继续前加载
				EquipItemObject curItem = GetItemFromLoop(firstItem.dataIndex);
				int nextIndex = firstItem.dataIndex - 1;
				AddToFront(firstItem, curItem, nextIndex);
				firstItem = curItem;
				itemsList.Insert(0, curItem);
			}
		} else {
			//当有两个不可视时则进行显示对象调整
			if (itemsList.Count >= 2 && !itemsList[0].widget.isVisible && !itemsList[1].widget.isVisible) {
				itemsList.Remove(firstItem);
				PutItemToLoop(firstItem);
				firstItem = itemsList[0];
			}
		}
		
		//同理判断最后一个加载对象
		if (lastItem.widget.isVisible) {//向后加载
			// The tail works the same way and stops at index pageCout-1; with pageCout 3 the list
			// never goes past index 2.
			if (lastItem.dataIndex < pageCout-1) {
				EquipItemObject  curItem = GetItemFromLoop(lastItem.dataIndex+1);
				int  nextIndex = lastItem.dataIndex + 1;
				AddToBack(lastItem, curItem, nextIndex);
				lastItem = curItem;
				itemsList.Add(curItem);
			}
		} else {
			if (itemsList.Count >= 2 && !itemsList[itemsList.Count-1].widget.isVisible && !itemsList[itemsList.Count-2].widget.isVisible) {
				itemsList.Remove(lastItem);
				PutItemToLoop(lastItem);
				lastItem = itemsList[itemsList.Count-1];
			}
		}
	}
	
	public void Init (DelegateHandler onItemInitCallback) {
		OnItemInit = onItemInitCallback;
		Validate();
	}
	
	/// <summary>
	/// 新建一个显示对象
	/// </summary>
	EquipItemObject CreateItem() {
		GameObject newItem = NGUITools.AddChild(itemParent, itemPrefab);
		UIWidget widget = newItem.GetComponent<UIWidget>();
		EquipItemObject item = new EquipItemObject();
		item.widget = widget;
		newItem.SetActive(true);
		return item;
	}
	
	///  初始话一个显示对象
	void InitItem(EquipItemObject item, int dataIndex) {
		// The page index and list go to BuyGroupControl, which rebuilds its children for that page
		// before the callback runs.
		item.dataIndex = dataIndex;
		
		BuyGroupControl buyGroup = item.widget.gameObject.GetComponent<BuyGroupControl>();
		buyGroup.index = dataIndex;
		buyGroup.List = currentList;
		buyGroup.EachSellItemMessageControl();
		if (OnItemInit != null) {
			OnItemInit(item);
		}
		// Resets to the start position; AddToFront and AddToBack overwrite it right after, so only
		// the first item stays here.
		item.widget.transform.localPosition = itemStartPos;
	}
	
	///  放置向前加载项
	void AddToFront(EquipItemObject priorItem, EquipItemObject newItem, int newIndex){
		InitItem(newItem, newIndex);
		
		if (scrollView.movement == UIScrollView.Movement.Vertical) {
			// The distance between centres is half of each widget's size plus gapDis. With heights
			// 100 and gapDis 492 that is 50+492+50 = 592, so in Up_to_Down the earlier page sits
			// 592 above the prior one; Down_to_Up flips the sign.
			float gap = priorItem.widget.height*0.5f + gapDis + newItem.widget.height*0.5f;
			if (arrangeDirection == ArrangeDirection.Down_to_Up) {
				gap *= -1;
			}
			newItem.widget.gameObject.transform.localPosition = priorItem.widget.cachedTransform.localPosition + new Vector3(0, gap, 0);
		} else {
			float gap = priorItem.widget.width*0.5f + gapDis + newItem.widget.width*0.5f;
			if (arrangeDirection == ArrangeDirection.Right_to_Left) {
				gap *= -1;
			}
			// Horizontally the earlier page goes left of the prior one, or right for
			// Right_to_Left.
			newItem.widget.gameObject.transform.localPosition = priorItem.widget.cachedTransform.localPosition - new Vector3(gap, 0, 0);
		}
	}
	
	///  放置向后加载项
	void AddToBack(EquipItemObject backItem, EquipItemObject newItem, int newIndex){
		InitItem(newItem, newIndex);
		
		if (scrollView.movement == UIScrollView.Movement.Vertical) {
			float gap = backItem.widget.height*0.5f + gapDis + newItem.widget.height*0.5f;
			if (arrangeDirection == ArrangeDirection.Down_to_Up) {
				gap *= -1;
			}
			// Mirrors AddToFront: the next page goes below, or to the right horizontally, by the
			// same gap.
			newItem.widget.gameObject.transform.localPosition  = backItem.widget.gameObject.transform.localPosition  - new Vector3(0, gap, 0);
		} else {
			float gap = backItem.widget.width*0.5f + gapDis + newItem.widget.width*0.5f;
			if (arrangeDirection == ArrangeDirection.Right_to_Left) {
				gap *= -1;
			}
			newItem.widget.gameObject.transform.localPosition = backItem.widget.gameObject.transform.localPosition + new Vector3(gap, 0, 0);
		}
	}
	
	/// 从回收池中获取一个 item
	EquipItemObject GetItemFromLoop(int nameindex) {
		EquipItemObject item;
		// A queued item is reused before a new prefab clone is made; either way it is reactivated.
		if (itemLoop.Count <= 0) {
			item = CreateItem();
		} else {
			item = itemLoop.Dequeue();
		}
		item.widget.gameObject.SetActive(true);
		return item;
	}	
	
	/// 将一个  item 放入回收池
	void  PutItemToLoop(EquipItemObject item) {
		// 回收池超量 则销毁
		if (itemLoop.Count >= 4) {
			Destroy(item.widget.gameObject);
			return ;
		}
		
		item.dataIndex = -1;
		item.widget.gameObject.SetActive(false);
		itemLoop.Enqueue(item);
	}
	
	/// 响应按键事件
	void  handBtnEvent(GameObject btn) {
	}
}
