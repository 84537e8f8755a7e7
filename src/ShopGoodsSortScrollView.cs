/*
 * Keeps a short run of page widgets alive inside an NGUI scroll view, each showing one page index
 * from 0 to pageCout-1, and recycles them as the user scrolls. StartSet picks vertical or
 * horizontal movement from arrangeDirection, then runs Validate once and again every 0.2 seconds.
 * Validate seeds the list with one item at startPageNum and then works on both ends on each run: a
 * visible end item gets a neighbour added beyond it, and an end where two items are hidden loses
 * its outer item. New items come from a queue of parked widgets or are instantiated from
 * itemPrefab. InitItem gives each item its page index and has its ShopGroupControl rebuild the
 * goods, and AddToFront or AddToBack then places it next to its neighbour.
 */
using System.Collections.Generic;
using UnityEngine;
//该脚本用来制作拥有循环列表UIScrollView

public class ShopGoodsSortScrollView : MonoBehaviour
{
    /// <summary>
    /// The two vertical values switch the scroll view to vertical movement and the two horizontal
    /// ones to horizontal; Down_to_Up and Right_to_Left flip the sign of the offset used in
    /// AddToFront and AddToBack.
    /// </summary>
    public enum ArrangeDirection
    {
        Left_to_Right,
        Right_to_Left,
        Up_to_Down,
        Down_to_Up
    }

    //列表大致呈现的方向
    public ArrangeDirection arrangeDirection;
    //存放列表Item的Prefabs
    public GameObject itemPrefab;
    //列表项的起始位置,列表元素从这里开始放置
    public Vector3 itemStartPos = new Vector3(0, 0, 0);
    //列表元素之间的间格距离
    public float gapDis = 684f;
    //当前显示的Item列表
    public List<EquipItemObject> itemsList;
    //循环列表的滚动区域
    public UIScrollView scrollView;
    //放置列表项Prefab的父节点
    public GameObject itemParent;
    //放置加载过的预设
    public int[] currentList = new int[GameManager.Instance.LocalShoop.ShopList.Count];
    //排列的第一个Item
    EquipItemObject firstItem;
    //排列的最有一个Item
    EquipItemObject lastItem;

    //正常情况下，循环列表只会存在有限
    Queue<EquipItemObject> itemLoop = new Queue<EquipItemObject>();
    /// <summary>
    /// Invoked from InitItem after the item's index is set and its goods group is rebuilt, just
    /// before its position is reset to itemStartPos.
    /// </summary>
    public delegate void DelegateHandler(EquipItemObject item);
    //事件处理
    public DelegateHandler OnItemInit;
    //排列一个项Item总的页数
    public int pageCout;
    //开始生成的页数
    public int startPageNum;



    //UnityEngine方法
    void Awake()
    {
    }

	void OnDestroy(){
		// Drops the references this component holds and asks Unity to unload assets that are no
		// longer referenced.
		itemPrefab = null;
		itemsList = null;
		scrollView = null;
		itemParent = null;
		firstItem = null;
		lastItem = null;
		OnItemInit = null;
		currentList = null;
		itemLoop = null;
		Resources.UnloadUnusedAssets ();
	}


    /// <summary>
    /// Needs the inspector fields, pageCout and startPageNum set beforehand; the missing-field
    /// check only logs and does not return.
    /// </summary>
    public void StartSet()
    {
        if (itemPrefab == null || scrollView == null || itemParent == null)
        {
            Debug.LogError("Syvenex_LoopScrollView.Awake() 有属性没有在inspector中赋值");
        }
        //依据设置的排列方向来改变UIScrollView的movement
        if (arrangeDirection == ArrangeDirection.Up_to_Down || arrangeDirection == ArrangeDirection.Down_to_Up)
        {
            scrollView.movement = UIScrollView.Movement.Vertical;
        }
        else
        {
            scrollView.movement = UIScrollView.Movement.Horizontal;
        }
        Validate();
        // The repeating call is what keeps the list filled while scrolling; each run adds or
        // removes at most one item per end, so a fast scroll is filled in over several ticks.
        InvokeRepeating("Validate", 0, 0.2f);
    }

    /// <summary>
    /// 验证, 放最新的数据的
    /// </summary>
    public void Validate()
    {
        //为null表示这里是第一次赋值
        if (itemsList == null || itemsList.Count == 0)
        {
            // The seed item gets startPageNum as its index and stays at itemStartPos, so the list
            // opens on that page rather than on page 0.
            itemsList = new List<EquipItemObject>();
            //调用方法获取物品
            EquipItemObject item = GetItemFromLoop(1);
            //放到适当位置上去
            InitItem(item, startPageNum);
            //将这三个列表项都设置为列表里面的唯一一项
            firstItem = lastItem = item;
            //然后就可以把它加入列表中了
            itemsList.Add(item);
        }
        //如果此时Item都看不到，则说明已经超出范围
        bool seeItemOverScroller = true;
        // If no current item is visible, Validate returns below without adding or recycling
        // anything.
        foreach (var var in itemsList)
        {
            if (var.widget.isVisible)
            {
                seeItemOverScroller = false;
            }
        }
        if (seeItemOverScroller)
        {
            return;
        }

        //如果第一个Item又看到了，则需要向前新添加一项
        if (firstItem.widget.isVisible)
        {
            // Index 0 is the lower bound, so nothing is added in front of page 0.
            if (firstItem.dataIndex > 0)
            {
                //获取新的Item
                EquipItemObject newItem = GetItemFromLoop(firstItem.dataIndex);
                //获取该Item应该有的序列号，通过第一个Item得到
                int index = firstItem.dataIndex - 1;
                //将新的Item放置到firstItem前面的适当位置
                AddToFront(firstItem, newItem, index);
                //把第一个Item设置成该Item
                firstItem = newItem;
                //最后插入到Item列表中
                itemsList.Insert(0, newItem);
            }
        }//firstItem看到的话，则两种情况，一种是上面还有序号，一种是上面没有序号。
        //不管上面还有无，此时把上面的都回收
        else if (itemsList.Count >= 2 && !itemsList[0].widget.isVisible && !itemsList[1].widget.isVisible)
        {
            // Reached only when firstItem is hidden and the first two items are both hidden, so
            // one hidden item always stays as a buffer before the visible ones; with fewer than
            // two items nothing is removed.
            itemsList.Remove(firstItem);
            PutItemToLoop(firstItem);
            //因为可能有连续好几个是消失了的，所以要判断以至于都回收掉所有以前看不见的项
            //用了一个笨方法，当一个显示出来了的不回收(就不会有bug出现)
            firstItem = itemsList[0];
        }
        //如果最后一个Item又看到了，则表明已到底部，新添加一项
        if (lastItem.widget.isVisible)
        {
            // pageCout is an exclusive bound: with pageCout 5 the indices run 0 to 4 and nothing
            // is added after page 4.
            if (lastItem.dataIndex < pageCout - 1)
            {
                //创建新建Item,或者从LoopList中获取一个
                EquipItemObject newItem = GetItemFromLoop(lastItem.dataIndex + 1);
                //获取该Item应该有的序列号，通过第一个Item得到
                int index = lastItem.dataIndex + 1;
                //将新的Item放置到lastItem后面的适当位置
                AddToBack(lastItem, newItem, index);
                //把第一个Item设置成该Item
                lastItem = newItem;
                //最后插入到Item列表中
                itemsList.Add(newItem);
            }
        }//同理后面的项目也一样
        else if (itemsList.Count >= 2 && !itemsList[itemsList.Count - 1].widget.isVisible && !itemsList[itemsList.Count - 2].widget.isVisible)
        {
            //弹出lastItem的重要性在于最后需要设置一个lastItem
            itemsList.Remove(lastItem);
            // Same two-hidden rule as the front, applied to the last two items.
            PutItemToLoop(lastItem);
            //最后也要设置一个新的lastItem,这里的显示则需要循环是因为要检测的项比之前多1。如果最后显示原来的，则需要往前遍历检测，直到检测到一个显示的时候停下来，设置lastItem
            lastItem = itemsList[itemsList.Count - 1];
        }
    }


    //外部调用此方法进行初始设置
    public void Init(DelegateHandler onItemInitCallback)
    {
        // Stores the callback first so the items placed by this Validate run already receive it.
        OnItemInit = onItemInitCallback;
        Validate();
    }

    //在滚动列表中创建一项
    private EquipItemObject CreateItem()
    {
        // NGUITools.AddChild instantiates the prefab under itemParent; the wrapper keeps its
        // UIWidget, whose isVisible drives Validate and whose width and height drive spacing.
        GameObject itemObj = NGUITools.AddChild(itemParent, itemPrefab);
        UIWidget widget = itemObj.GetComponent<UIWidget>();
        EquipItemObject item = new EquipItemObject();
        item.widget = widget;
        itemObj.SetActive(true);
        return item;
    }

    //设置一个项的位置和他的dataIndex
    private void InitItem(EquipItemObject item, int dataIndex)
    {
        item.dataIndex = dataIndex;
        // ShopGroupControl reads index to choose goods index*4 to index*4+3, so it must be set
        // before the rebuild call on the next line.
        item.widget.gameObject.GetComponent<ShopGroupControl>().index = dataIndex;
		item.widget.gameObject.GetComponent<ShopGroupControl> ().EachShopGoodsGroupMessageControl ();
        if (OnItemInit != null)
        {
            OnItemInit.Invoke(item);
        }
        // AddToFront and AddToBack overwrite this position right after, so only the seed item
        // keeps itemStartPos.
        item.widget.transform.localPosition = itemStartPos;
    }
    //用于制定方向滚动的位置分配，在priorItem前添加新的Item
	private void AddToFront(EquipItemObject priorItem, EquipItemObject newItem, int newIndex)
    {
        InitItem(newItem, newIndex);
        //垂直的话
        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            // Centre-to-centre distance: for two items 300 high and gapDis 684, 150+684+150 =
            // 1084, so for Up_to_Down the new item sits 1084 above the prior one, and 1084 below
            // it for Down_to_Up.
            float addY = priorItem.widget.height * 0.5f + gapDis + newItem.widget.height * 0.5f;
            if (arrangeDirection == ArrangeDirection.Down_to_Up)
            {
                addY = -addY;
            }
            newItem.widget.transform.localPosition = priorItem.widget.cachedTransform.localPosition + new Vector3(0, addY, 0);
        }
        //水平方向
        else
        {
            // Position is prior minus addX, so for Left_to_Right the new item lands to the left of
            // the prior one, and for Right_to_Left to its right.
            float addX = priorItem.widget.width * 0.5f + gapDis + newItem.widget.width * 0.5f;
            if (arrangeDirection == ArrangeDirection.Right_to_Left)
            {
                addX = -addX;
            }
            newItem.widget.transform.localPosition = priorItem.widget.cachedTransform.localPosition - new Vector3(addX, 0, 0);
        }
    }

    //用于指定方向滚动的位置分配，在backItem的后面添加新的Item
	private void AddToBack(EquipItemObject backItem, EquipItemObject newItem, int newIndex)
    {
        InitItem(newItem, newIndex);
        //垂直的话
        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            // Mirror of AddToFront: subtracting cutY puts the new item below backItem for
            // Up_to_Down and above it for Down_to_Up.
            float cutY = backItem.widget.height * 0.5f + gapDis + newItem.widget.height * 0.5f;
            if (arrangeDirection == ArrangeDirection.Down_to_Up)
            {
                cutY = -cutY;
            }
            newItem.widget.transform.localPosition = backItem.widget.cachedTransform.localPosition - new Vector3(0, cutY, 0);
        }
        //水平方向
        else
        {
            // Adding cutX puts the new item to the right of backItem for Left_to_Right and to its
            // left for Right_to_Left.
            float cutX = backItem.widget.width * 0.5f + gapDis + newItem.widget.width * 0.5f;
            if (arrangeDirection == ArrangeDirection.Right_to_Left)
            {
                cutX = -cutX;
            }
            newItem.widget.transform.localPosition = backItem.widget.cachedTransform.localPosition + new Vector3(cutX, 0, 0);
        }
    }
    //从循环项中获取一项
    private EquipItemObject GetItemFromLoop(int nameindex)
    {
        EquipItemObject item;
        //放队列中没有，则新建
        if (itemLoop.Count <= 0)
        {
            item = CreateItem();
            //设置成显示
            item.widget.gameObject.SetActive(true);
            return item;
        }
        else
        {
            // A parked item is reused as is; InitItem afterwards gives it a new index and rebuilds
            // its goods.
            item = itemLoop.Dequeue();
        }
        //设置成显示
        item.widget.gameObject.SetActive(true);
        return item;
    }

    //索引值设置为-1,设置为不显示。再放进itemLoop里面
    private void PutItemToLoop(EquipItemObject item)
    {
        // At most four items are parked; once four are queued, each further recycled item is
        // destroyed instead.
        if (itemLoop.Count >= 4)
        {
            Destroy(item.widget.gameObject);
            return;
        }
        // -1 marks a parked item as holding no page until InitItem assigns one.
        item.dataIndex = -1;
        item.widget.gameObject.SetActive(false);
        itemLoop.Enqueue(item);
    }


    //对Item按钮进入注册的函数
    void handBtnEvent(GameObject btn)
    {
    }

}
