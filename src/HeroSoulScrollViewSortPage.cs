/*
 * Keeps a small set of pooled page objects under a scroll view and lays them out in one direction
 * by page index. StartSet sets the scroll direction, then runs Validate at once and every 0.2 s.
 * Each Validate adds the neighbouring page at an end whose last item is visible and recycles an
 * end item once it and its neighbour are both out of view. Adding a page tells that page's
 * EachHeroSoulGroupControl its index so it fills itself. Recycled objects wait in a queue of at
 * most four; extra ones are destroyed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic; 

public class HeroSoulScrollViewSortPage : MonoBehaviour {
    public enum ArrangeDirection
    {
        Left_to_Right,
        Right_to_Left,
        Up_to_Down,
        Down_to_Up
    }
    public ArrangeDirection arrangeDirection;              ///< 排列方向
    public Vector3 itemStartPos = new Vector3(0, 0, 0);    ///< 设置Item的起始位置
    /// <summary>
    /// Space added between neighbouring items on top of their half sizes; with items 100 wide, the
    /// centre step is 50 + 684 + 50 = 784.
    /// </summary>
    public float gapDis = 684;                             ///< 设置Item之间间距

    public GameObject itemPrefab;                          ///< 物体实例
    /// <summary>
    /// Live items kept in page order, so firstItem and lastItem always match the two ends of this
    /// list.
    /// </summary>
    public List<EquipItemObject> itemsList;                ///< List保证层次关系
    private Queue<EquipItemObject> itemLoop = new Queue<EquipItemObject>(); ///< Queue实现对象池

    public UIScrollView scrollView;                        ///< ScrollView控件关联
    public GameObject itemParent;                          ///< 父物体实例
    public int startPageNum;
    private EquipItemObject firstItem;                     ///< ItemList第一个物体
    private EquipItemObject lastItem;                      ///< ItemList最后一个物体

    public delegate void DelegateHandler(EquipItemObject item);
    public DelegateHandler OnItemInit;                      ///< 当需要Item进行初始化时委托
    /// <summary>
    /// Set by the owner to the ranked soul IDs; no method shown here reads it.
    /// </summary>
    public int[] currentIdList = new int[4];

    /// <summary>
    /// Number of pages; the last valid dataIndex is pageCout - 1.
    /// </summary>
    public int pageCout;

    void Awake()
    {
        
    }

    /// <summary>
    /// 释放内存，Scene切换时执行
    /// </summary>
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
        currentIdList = null;
        itemLoop = null;

        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 开始检测设置循环滚动视图
    /// </summary>
    public void StartSet()
    {
        //绑定属性对象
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
        //进行当前view ItemList元素初始化
        Validate();
        InvokeRepeating("Validate", 0.0f, 0.2f);
    }

    /// <summary>
    /// When the list is empty, it creates one item for startPageNum. If no item is visible it
    /// stops, so nothing grows or shrinks while the view is away from every item. Each end then
    /// grows or shrinks by at most one item per call.
    /// </summary>
    public void Validate()
    {
        if (itemsList == null || itemsList.Count == 0)
        {
            itemsList = new List<EquipItemObject>();
            EquipItemObject item = GetItemFromLoop(1);
            InitItem(item, startPageNum);
            firstItem = lastItem = item;
            itemsList.Add(item);
        }

        //排除刚进入UI或者分页的操作
        bool judge_temp = true;
        foreach (var item in itemsList)
        {
            if (item.widget.isVisible)
            {
                judge_temp = false;
            }
        }
        
        if (judge_temp)
        {
            return;
        }
        //——————————————————前边push后面pop————————————————————
        //上边的元素如果是可见的并且上边还有元素的话，添加一个到最前面
        if (firstItem.widget.isVisible)
        {
            // Page 0 has no page before it, so nothing is added once the first item reaches it.
            if (firstItem.dataIndex > 0)
            {
                EquipItemObject newItem = GetItemFromLoop(firstItem.dataIndex);
                int newDataIndex = firstItem.dataIndex - 1;
                AddToFront(firstItem, newItem, newDataIndex);
                firstItem = newItem;
                itemsList.Insert(0, newItem);
            }
        }
        //如果上部元素不可见
        else
        {
            // An end item is recycled only when it and its neighbour are both hidden, and at least
            // one item is always kept.
            if (itemsList.Count >= 2 && !itemsList[0].widget.isVisible && !itemsList[1].widget.isVisible)
            {
                itemsList.Remove(firstItem);
                PutItemToLoop(firstItem);
                firstItem = itemsList[0];
            }

        }

        //——————————————————push pop 分割线——————————————————
        //下边
        if (lastItem.widget.isVisible)
        {
            // Stops adding once lastItem holds the final page, pageCout - 1.
            if (lastItem.dataIndex < pageCout - 1)
            {
                EquipItemObject newItem = GetItemFromLoop(lastItem.dataIndex + 1);
                int newDataIndex = lastItem.dataIndex + 1;
                AddToBack(lastItem, newItem, newDataIndex);
                lastItem = newItem;
                itemsList.Add(newItem);
            }
        }
        else
        {
            if (itemsList.Count >= 2 && !itemsList[itemsList.Count - 1].widget.isVisible && !itemsList[itemsList.Count - 2].widget.isVisible)
            {
                itemsList.Remove(lastItem);
                PutItemToLoop(lastItem);
                lastItem = itemsList[itemsList.Count - 1];
            }

        }


    }

    /// <summary>
    /// 初始化回调
    /// </summary>
    /// <param name="onItemInitCallback"></param>
    public void Init(DelegateHandler onItemInitCallback)
    {
        OnItemInit = onItemInitCallback;
        Validate();
    }

    private EquipItemObject CreateItem()
    {
        GameObject newItem = NGUITools.AddChild(itemParent, itemPrefab);
        //widget用于判断对象可见
        UIWidget widget = newItem.GetComponent<UIWidget>();
        EquipItemObject item = new EquipItemObject();
        item.widget = widget;
        newItem.SetActive(true);
        return item;
    }

    /// <summary>
    /// Writes the page index to the item's EachHeroSoulGroupControl and calls
    /// HeroSoulGroupMessageControl on it, so the prefab must carry that component. The reset to
    /// itemStartPos is overwritten by AddToFront or AddToBack when they place the item.
    /// </summary>
    private void InitItem(EquipItemObject item, int dataIndex)
    {
        item.dataIndex = dataIndex;
        var temp = item.widget.gameObject.GetComponent<EachHeroSoulGroupControl>();
        temp.index = dataIndex;
        temp.HeroSoulGroupMessageControl();

        if (OnItemInit != null)
        {
            OnItemInit(item);
        }
        item.widget.transform.localPosition = itemStartPos;
    }

    /// <summary>
    /// Places the new item one step before priorItem: above it when vertical, to its left when
    /// horizontal; Down_to_Up and Right_to_Left flip the sign.
    /// </summary>
    private void AddToFront(EquipItemObject priorItem, EquipItemObject newItem, int newIndex)
    {
        InitItem(newItem, newIndex);
        //归纳为两类进行处理
        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            float v = priorItem.widget.height * 0.5f + gapDis + newItem.widget.height * 0.5f;
            if (arrangeDirection == ArrangeDirection.Down_to_Up)
            {
                v *= -1;
            }
            newItem.widget.transform.localPosition = priorItem.widget.cachedTransform.localPosition + new Vector3(0, v, 0);
        }
        else
        {
            float v = priorItem.widget.width * 0.5f + gapDis + newItem.widget.width * 0.5f;
            if (arrangeDirection == ArrangeDirection.Right_to_Left)
            {
                v *= -1;
            }
            newItem.widget.transform.localPosition = priorItem.widget.cachedTransform.localPosition - new Vector3(v, 0, 0);
        }
    }
    /// <summary>
    /// Mirror of AddToFront: one step below or to the right of backItem, with the same sign flips.
    /// </summary>
    private void AddToBack(EquipItemObject backItem, EquipItemObject newItem, int newIndex)
    {
        InitItem(newItem, newIndex);
        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            float v = backItem.widget.height * 0.5f + gapDis + newItem.widget.height * 0.5f;
            if (arrangeDirection == ArrangeDirection.Down_to_Up)
            {
                v *= -1;
            }
            newItem.widget.transform.localPosition = backItem.widget.cachedTransform.localPosition - new Vector3(0, v, 0);
        }
        else
        {
            float v = backItem.widget.width * 0.5f + gapDis + newItem.widget.width * 0.5f;
            if (arrangeDirection == ArrangeDirection.Right_to_Left)
            {
                v *= -1;
            }
            newItem.widget.transform.localPosition = backItem.widget.cachedTransform.localPosition + new Vector3(v, 0, 0);
        }
    }

    /// <summary>
    /// Reuses the oldest pooled item if any, else instantiates a new one, and activates it either
    /// way.
    /// </summary>
    private EquipItemObject GetItemFromLoop(int nameindex)
    {
        EquipItemObject item;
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

    //从一端扔，一端取
    private void PutItemToLoop(EquipItemObject item)
    {
        // The pool holds at most four items; any beyond that are destroyed. Pooled items are
        // hidden and get dataIndex -1.
        if (itemLoop.Count >= 4)
        {
            Destroy(item.widget.gameObject);
            return;
        }
        item.dataIndex = -1;
        item.widget.gameObject.SetActive(false);
        itemLoop.Enqueue(item);
    }

    //——————————————————————————回调————————————————————————
    private void handBtnEvent(GameObject btn)
    {
    }
}
