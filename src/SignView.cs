/*
 * Runs the same recycling scroll list as the buy pages, but for sign entries: each item carries a
 * RuneGroupControl that gets the whole sign list plus its index and builds its own content.
 * StartSet sets the scroll axis and runs Validate now and every 0.2 seconds, and Validate is
 * public so callers can also run it directly. The first item starts at startNum rather than 0, and
 * the list extends toward 0 and pageCout-1 one step per call while the ends are visible. Hidden
 * items are queued for reuse.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class SignView : MonoBehaviour {

	public  enum  ArrangeDirection {
		Left_to_Right,
		Right_to_Left,
		Up_to_Down,
		Down_to_Up
	}
	
	/// <summary>
	/// Shared by reference with every item's RuneGroupControl.
	/// </summary>
	public GameData.PBSignList currentList = new GameData.PBSignList();


	public  GameObject  itemPrefab;				// 单个元素模版
	public  ArrangeDirection  arrangeDirection = ArrangeDirection.Up_to_Down;	// 内容滑动方向

	public  List<EquipItemObject>  itemsList;	// 用于当前存在的子节点

	public  UIScrollView  scrollView;			// 滑动
	public  GameObject  itemParent;				// 父节点
	public Vector3  itemStartPos = new Vector3 (0, 0, 0);	// 首单元开始的Pos
	public float gapDis = 676;				// 单元格子的间距

	private EquipItemObject  firstItem;			// 第一个物体
	private EquipItemObject  lastItem;			// 最后一个物体

	public DelegateHandler OnItemInit;			// 初始化委托

	/// <summary>
	/// Data index given to the first item; scrolling then fills toward 0 and toward pageCout-1.
	/// </summary>
	public int startNum;	//开始编号;
	public int pageCout;	//总个数;

	/// <summary>
	/// Up to four hidden items wait here for reuse.
	/// </summary>
	private Queue<EquipItemObject>  itemLoop = new Queue<EquipItemObject>();	// 回收池，回收Item
	public delegate void DelegateHandler(EquipItemObject item);
	UILabel page;
	void Awake () {
	
	}

	public void StartSet() {

		if (itemPrefab == null || scrollView == null || itemParent == null) {
			Debug.LogError("Syvenex_LoopScrollView.Awake() 有属性没有在inspector中赋值");
		}
		
		if (arrangeDirection == ArrangeDirection.Up_to_Down || arrangeDirection == ArrangeDirection.Down_to_Up) {
			scrollView.movement = UIScrollView.Movement.Vertical;
		} else {
			scrollView.movement = UIScrollView.Movement.Horizontal;
		}
		Validate ();
		InvokeRepeating ("Validate", 0, 0.2f);
	}
	
	void Update () {
	
	}
	/// <summary>
	/// 检测Item是否要移动
	/// </summary>
	public void Validate () {

		// 初始化
		if (itemsList == null || itemsList.Count == 0) {
			// Starting at startNum opens the list on a chosen entry: with startNum 5 and pageCout
			// 10, index 5 shows first and 4 and 6 are added as the ends stay visible.
			itemsList = new List<EquipItemObject>();
			EquipItemObject startItem = GetItemFromLoop(1);
			InitItem(startItem, startNum);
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
		
		if (isOutRange) {
			// Nothing is done while every item is off-screen.
			return ;
		}

		//判断第一个显示对象应该如何放置
		if (firstItem.widget.isVisible) {//向前加载
			// At the front, a visible first item pulls in dataIndex-1 until index 0 is reached; a
			// hidden one is recycled only once the second item is hidden too.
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
			// The back grows until index pageCout-1 and recycles under the same two-hidden rule.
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

		item.dataIndex = dataIndex;
		// The object is renamed to its data index, such as "5", each time it is reused.
		item.widget.gameObject.name = dataIndex.ToString();
		RuneGroupControl mygroup = item.widget.gameObject.GetComponent<RuneGroupControl>();
		mygroup.signlist = currentList;
		mygroup.index = dataIndex;
		// RuneGroupControl builds the entry's content from signlist and index before the callback
		// runs and the position is reset.
		mygroup.CreatSignItem();
		if (OnItemInit != null) {
			OnItemInit(item);
		}
		item.widget.transform.localPosition = itemStartPos;
	}
	
	///  放置向前加载项
	void AddToFront(EquipItemObject priorItem, EquipItemObject newItem, int newIndex){
		InitItem(newItem, newIndex);
		
		if (scrollView.movement == UIScrollView.Movement.Vertical) {
			// The centre distance is half of each height plus gapDis: heights 100 and gapDis 676
			// give 776, placing the new item above the prior one for Up_to_Down and below it for
			// Down_to_Up.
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
			newItem.widget.gameObject.transform.localPosition = priorItem.widget.cachedTransform.localPosition - new Vector3(gap, 0, 0);
		}
	}
	
	///  放置向后加载项
	void AddToBack(EquipItemObject backItem, EquipItemObject newItem, int newIndex){
		InitItem(newItem, newIndex);
		
		if (scrollView.movement == UIScrollView.Movement.Vertical) {
			
			// The same gap, applied the opposite way, puts the next entry below the last one in
			// Up_to_Down.
			float gap = backItem.widget.height*0.5f + gapDis + newItem.widget.height*0.5f;
			if (arrangeDirection == ArrangeDirection.Down_to_Up) {
				gap *= -1;
			}
			newItem.widget.cachedTransform.localPosition = backItem.widget.cachedTransform.localPosition - new Vector3(0, gap, 0);
		} else {
			float gap = backItem.widget.width*0.5f + gapDis + newItem.widget.width*0.5f;
			if (arrangeDirection == ArrangeDirection.Right_to_Left) {
				gap *= -1;
			}
			newItem.widget.gameObject.transform.localPosition = backItem.widget.cachedTransform.localPosition + new Vector3(gap, 0, 0);
		}
	}
	
	/// 从回收池中获取一个 item
	EquipItemObject GetItemFromLoop(int nameindex) {
		EquipItemObject item;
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
