/*
 * Keeps an NGUI scroll view paged with only the pages near the view instantiated. StartSet picks
 * the scroll axis from arrangeDirection, then runs Validate now and every 0.2 s. Validate seeds
 * page 0, adds a neighbour page while the first or last page is visible, and drops an outer page
 * once two at that end are off screen. Dropped pages go to a pool that holds at most four.
 * itemsList stays ordered by dataIndex, with firstItem and lastItem as its two ends. Every page is
 * rebound through InitItem, which sets the page's GoodGroupMessageControl index and rebuilds its
 * goods.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameData;

public class HonourScrollViewSortPage : MonoBehaviour
{
    public enum ArrangeDirection
    {
        Left_to_Right,
        Right_to_Left,
        Up_to_Down,
        Down_to_Up
    }

    /// <summary>
    /// 排列的方向
    /// </summary>
    public ArrangeDirection arrangeDirection;
    /// <summary>
    /// 初始的位置us
    /// </summary>
    public Vector3 itemStartPos = new Vector3(0, 0, 0);//初始的位置
                                                       /// <summary>
                                                       /// 列表项预制
                                                       /// </summary>
    public GameObject itemPrefab;
    /// <summary>
    /// 列表项数据集
    /// </summary>

    public List<EquipItemObject> itemsList;//数据集
    /// <summary>
    /// 循环的滚动视图
    /// </summary>

    public UIScrollView scrollView;
    /// <summary>
    /// 列表项的父物体
    /// </summary>
    public GameObject itemParent;
    /// <summary>
    /// The distance between the page
    /// </summary>
    public float gapDis = 684f;

    public GameData.PBUserHonourShoop currentList = new GameData.PBUserHonourShoop();
    EquipItemObject firstItem;
    EquipItemObject lastItem;
    /// <summary>
    /// Pool of inactive page objects that GetItemFromLoop reuses before it instantiates new ones.
    /// </summary>
    Queue<EquipItemObject> itemLoop = new Queue<EquipItemObject>();//物体池
    public delegate void DelegateHandler(EquipItemObject item);//代理
    /// <summary>
    /// Called for each page after its goods are rebuilt and before its position is reset.
    /// </summary>
    public DelegateHandler OnItemInit;


    /// <summary>
    /// Number of pages. Valid dataIndex values run from 0 to pageCout - 1.
    /// </summary>
    public int pageCout;
    void Awake()
    {
    }
	#region 垃圾回收
	void OnDestroy()
	{
		itemPrefab = null;
		for (int i = 0; i < itemsList.Count; i++)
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
		// Releases the references held by this view before asking Unity to unload assets that are
		// no longer referenced.
		Resources.UnloadUnusedAssets();
	}
	#endregion
	/// <summary>
	/// Start the LoopScrollView.
	/// </summary>
	public void StartSet()
    {

        // Only logs. Execution continues, and the code below dereferences these fields.
        if (itemPrefab == null || scrollView == null || itemParent == null)
        {
            Debug.LogError("Syvenex_LoopScrollView.Awake() 有属性没有在inspector中赋值");
        }

        if (arrangeDirection == ArrangeDirection.Up_to_Down || arrangeDirection == ArrangeDirection.Down_to_Up)
        {
            scrollView.movement = UIScrollView.Movement.Vertical;
        }
        else
        {
            scrollView.movement = UIScrollView.Movement.Horizontal;
        }

        Validate();
        // The direct call builds page 0 at once. The repeating call keeps adding and trimming
        // pages as the view scrolls.
        InvokeRepeating("Validate", 0.0f, 0.2f);

    }

    public void Validate()
    {
        //一开始itemsList没物体,先实例化第一个放到0的位置，作为量的标准
        if (itemsList == null || itemsList.Count == 0)
        {
            // Seeds the list with page 0. Its position becomes the reference that every neighbour
            // is placed from.
            itemsList = new List<EquipItemObject>();
            EquipItemObject firstItem = GetItemFromLoop(1);
            InitItem(firstItem, 0);
            this.firstItem = this.lastItem = firstItem;
            itemsList.Add(firstItem);
        }
        // When no page is visible there is no reference to grow or trim from, so the pass does
        // nothing.
        bool isHidden = true;
        foreach (EquipItemObject item in itemsList)
        {
            if (item.widget.isVisible)
            {
                isHidden = false;
            }
		}

        if (isHidden)
        {
            return;
        }

        if (firstItem.widget.isVisible)
        {
            // Example: if the first page has dataIndex 3 and is visible, page 2 is built in front
            // of it and becomes the new first page.
            if (firstItem.dataIndex > 0)
            {
                EquipItemObject newItem = GetItemFromLoop(firstItem.dataIndex);
                int newIndex = firstItem.dataIndex - 1;
                AddToFront(firstItem, newItem, newIndex);
                firstItem = newItem;
                itemsList.Insert(0, newItem);
            }
        }
        else
        {
            //至少两个在屏幕下面，则减少多余的
            if (itemsList.Count >= 2 && !itemsList[0].widget.isVisible && !itemsList[1].widget.isVisible)
            {
                // At least one off-screen page stays as a buffer at each end, because trimming
                // needs both outer pages hidden.
                itemsList.Remove(firstItem);
                PutItemToLoop(firstItem);
                firstItem = itemsList[0];
            }
        }

        //处理尾部
        if (lastItem.widget.isVisible)
        {
            // Example: with pageCout 3, growth at the back stops once page 2 is the last page.
            if (lastItem.dataIndex < pageCout - 1)
            {
                EquipItemObject newItem = GetItemFromLoop(lastItem.dataIndex + 1);
                int newIndex = lastItem.dataIndex + 1;
                AddToBack(lastItem, newItem, newIndex);
                lastItem = newItem;
                itemsList.Add(newItem);
            }
        }
        else
        {
            //至少两个在屏幕下面，则减少多余的
            if (itemsList.Count >= 2 && !itemsList[itemsList.Count - 1].widget.isVisible && !itemsList[itemsList.Count - 2].widget.isVisible)
            {
                itemsList.Remove(lastItem);
                PutItemToLoop(lastItem);
                // lastItem must be moved to the new end of the list so the next pass tests the
                // right page.
                lastItem = itemsList[itemsList.Count - 1];
            }
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="onItemInitCallback"></param>
    public void Init(DelegateHandler onItemInitCallback)
    {
        OnItemInit = onItemInitCallback;
        Validate();
    }

    //创建只有原始数据，没有从data加载数据
    EquipItemObject CreateItem()
    {
        // NGUITools.AddChild instantiates the prefab under itemParent. The prefab must carry a
        // UIWidget and a GoodGroupMessageControl.
        GameObject newFileObj = NGUITools.AddChild(itemParent, itemPrefab);
        UIWidget titleWidget = newFileObj.GetComponent<UIWidget>();
        EquipItemObject file = new EquipItemObject();
        file.widget = titleWidget;
        newFileObj.SetActive(true);
        return file;
    }

    //初始的数据
    void InitItem(EquipItemObject item, int dataIndex)
    {
        item.dataIndex = dataIndex;
        // Rebinding a pooled page rebuilds all of its goods for the new page index.
        GoodGroupMessageControl tempo = item.widget.gameObject.GetComponent<GoodGroupMessageControl>();
		tempo.index = dataIndex;
		tempo.EachGoodsGroupMessageControl();
		if (OnItemInit != null)
        {
            OnItemInit(item);
        }
        // This is only a default position. AddToFront and AddToBack overwrite it right after
        // InitItem.
        item.widget.transform.localPosition = itemStartPos; //相对原坐标偏移
    }

    //1. 添加到最前面，记得生成的位置和新元素的位置和理论位置的调试，可能会有间距
    /// <summary>
    /// Control the front add UI Prerfabs
    /// </summary>
    /// <param name="priorItem"></param>
    /// <param name="newItem"></param>
    /// <param name="newIndex"></param>
    void AddToFront(EquipItemObject priorItem, EquipItemObject newItem, int newIndex)
    {
        InitItem(newItem, newIndex);
        //纵向滚动的
        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            // Vertical case: the gap is half of each height plus gapDis. Up_to_Down places the
            // earlier page above, and Down_to_Up places it below.
            float beyondSpace = priorItem.widget.height * 0.5f + gapDis + newItem.widget.height * 0.5f;
            if (arrangeDirection == ArrangeDirection.Down_to_Up)
            {
                beyondSpace = -beyondSpace;
            }
            newItem.widget.transform.localPosition = priorItem.widget.cachedTransform.localPosition + new Vector3(0, beyondSpace, 0);
        }
        else  //横向滚动的
        {
            // Example: with widths of 100 and gapDis 684 the offset is 50 + 684 + 50 = 784.
            // Left_to_Right puts the earlier page 784 to the left, and Right_to_Left flips the
            // side.
            float beyondSpace = priorItem.widget.width * 0.5f + gapDis + newItem.widget.width * 0.5f;
            if (arrangeDirection == ArrangeDirection.Right_to_Left)
            {
                beyondSpace = -beyondSpace;
            }
            newItem.widget.transform.localPosition = priorItem.widget.cachedTransform.localPosition - new Vector3(beyondSpace, 0, 0);
        }

    }

    //2.添加到最后面，记得生成的位置和新元素的位置和理论位置的调试，可能会有间距
    void AddToBack(EquipItemObject backItem, EquipItemObject newItem, int newIndex)
    {
        InitItem(newItem, newIndex);
        //纵向滚动的
        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            // Mirror of AddToFront. The later page goes below in Up_to_Down and to the right in
            // Left_to_Right.
            float fencesSpace = backItem.widget.height * 0.5f + gapDis + newItem.widget.height * 0.5f;
            if (arrangeDirection == ArrangeDirection.Down_to_Up)
                fencesSpace = -fencesSpace;
            newItem.widget.transform.localPosition = backItem.widget.cachedTransform.localPosition - new Vector3(0, fencesSpace, 0);
        }
        else  //横向滚动的
        {
            float fencesSpace = backItem.widget.width * 0.5f + gapDis + newItem.widget.width * 0.5f;
            if (arrangeDirection == ArrangeDirection.Right_to_Left)
                fencesSpace = -fencesSpace;
            newItem.widget.transform.localPosition = backItem.widget.cachedTransform.localPosition + new Vector3(fencesSpace, 0, 0);
        }
    }

    EquipItemObject GetItemFromLoop(int nameindex)
    {
        EquipItemObject item;
        // An empty pool means a fresh instance is created. Otherwise the oldest pooled page is
        // reused and reactivated.
        if (itemLoop.Count <= 0)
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

    void PutItemToLoop(EquipItemObject item)
    {
        // The pool is capped at four pages. Any page beyond that is destroyed instead of kept.
        if (itemLoop.Count >= 4)
        {
            Destroy(item.widget.gameObject);
            return;
        }
        // A dataIndex of -1 marks a pooled page as bound to no page.
        item.dataIndex = -1;
        item.widget.gameObject.SetActive(false);
        itemLoop.Enqueue(item);
    }
    void handBtnEvent(GameObject btn)
    {
    }

}
