/*
 * Recycling scroll list that shows equipment groups, one prefab instance per data index. StartSet
 * picks vertical or horizontal scrolling from arrangeDirection, then calls Validate at once and
 * every half second. Validate keeps itemsList as a chain of adjacent items from firstItem to
 * lastItem. A visible edge item with more data beyond it gets a new neighbour placed gapDis past
 * its edge, and a hidden edge item is pooled. Each item's content is built by the
 * EquipGrounpControl on its prefab from currentList and the item's dataIndex.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;
public class EquipView : MonoBehaviour
{

    /// <summary>
    /// Instantiated under itemParent by NGUITools.AddChild; CreateItem and InitItem expect its root
    /// to carry a UIWidget and an EquipGrounpControl.
    /// </summary>
    public GameObject itemPrefab;
    public List<EquipItemObject> itemsList;

    public UIScrollView scrollView;
    public GameObject itemParent;

    private EquipItemObject firstItem;
    private EquipItemObject lastItem;

    public delegate void DelegateHandler(EquipItemObject item);
    public DelegateHandler OnItemInit;
    /// <summary>
    /// 数据长度
    /// </summary>
    public int pageCout;

    public List<PBEquipListStruct> currentList = new List<PBEquipListStruct>();
    /// <summary>
    /// 基础显示下标
    /// </summary>
    public int startIndex;

    /// <summary>
    /// Pool of hidden, reusable items, handed out oldest first; PutItemToLoop keeps it at four
    /// items at most.
    /// </summary>
    private Queue<EquipItemObject> itemLoop = new Queue<EquipItemObject>();

    public enum ArrangeDirection
    {
        Left_to_Right,
        Right_to_Left,
        Up_to_Down,
        Down_to_Up
    }

    /// <summary>
    /// The direction:)
    /// </summary>
    public ArrangeDirection arrangeDirection = ArrangeDirection.Up_to_Down;

    /// <summary>
    /// 初始化偏移量
    /// </summary>
    public Vector3 itemStartPos = new Vector3(0, 0, 0);

    /// <summary>
    /// The gap distance:)
    /// </summary>
    public float gapDis = 676;

    void OnDestroy()
    {

    }
    private void ClearAll()
    {
        itemPrefab = null;
        itemsList.Clear();
        scrollView = null;
        itemParent = null;
        firstItem = null;
        lastItem = null;
        OnItemInit = null;
        currentList.Clear();
        itemLoop.Clear();
    }
    /// <summary>
    /// 开始设置技能selection
    /// </summary>
    public void StartSet()
    {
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

        itemsList = new List<EquipItemObject>();
        itemsList.Clear();
        Validate();
        // Validate repeats every 0.5 seconds, and each call adds or removes at most one item at
        // each end, so a fast scroll fills in over several calls.
        InvokeRepeating("Validate", 0.0f, 0.5f);
    }

    public void Validate()
    {
        // Bootstraps the chain with one item at startIndex, placed at itemStartPos by InitItem,
        // which is both first and last.
        if (itemsList == null || itemsList.Count == 0)
        {
            itemsList = new List<EquipItemObject>();

            EquipItemObject firstItem = GetItemFromLoop(1);
            InitItem(firstItem, startIndex);
            this.firstItem = lastItem = firstItem;

            itemsList.Add(firstItem);
        }

        //检查是否还在摇滚视野内
        bool isOutOfScrollView = true;
        // When no item in the chain is visible, nothing is added or removed, since new items are
        // only placed next to a visible edge.
        foreach (EquipItemObject item in itemsList)
        {
            if (item.widget.isVisible)
                isOutOfScrollView = false;
        }

        if (isOutOfScrollView)
        {
            return;
        }
        //向上复用
        if (firstItem.widget.isVisible)
        {
            // The front grows toward data index 0; for example, a visible first item with
            // dataIndex 3 gets an item for index 2 in front of it.
            if (firstItem.dataIndex > 0)
            {
                EquipItemObject newItem = GetItemFromLoop(firstItem.dataIndex);
                int priorIndex = firstItem.dataIndex - 1;
                AddToFront(firstItem, newItem, priorIndex);
                firstItem = newItem;
                itemsList.Insert(0, newItem);
            }
        }
        else
        {
            // An edge item is dropped only when it and its inner neighbour are both hidden, so one
            // hidden item stays at each end as a buffer and the list keeps at least one item.
            if (itemsList.Count >= 2 && !itemsList[0].widget.isVisible && !itemsList[1].widget.isVisible)
            {
                itemsList.Remove(firstItem);
                PutItemToLoop(firstItem);
                firstItem = itemsList[0];
            }
        }

        //向下复用
        if (lastItem.widget.isVisible)
        {
            // pageCout is the data length: items are added at the back while dataIndex is below
            // pageCout - 1, so with pageCout 5 the last item is index 4.
            if (lastItem.dataIndex < pageCout - 1)
            {
                EquipItemObject newItem = GetItemFromLoop(lastItem.dataIndex + 1);
                int nextIndex = lastItem.dataIndex + 1;
                AddToBack(lastItem, newItem, nextIndex);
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
    /// OnItemInit is applied in InitItem, so it only reaches items initialised after this
    /// assignment, including any this Validate call creates.
    /// </summary>
    public void Init(DelegateHandler onItemInitCallback)
    {
        OnItemInit = onItemInitCallback;
        Validate();
    }



    private EquipItemObject CreateItem()
    {
        GameObject temp = NGUITools.AddChild(itemParent, itemPrefab);
        UIWidget widget = temp.GetComponent<UIWidget>();
        EquipItemObject item = new EquipItemObject();
        item.widget = widget;
        temp.SetActive(true);
        return item;
    }

    private void InitItem(EquipItemObject item, int dataIndex)
    {
        // The GameObject is renamed to its data index, for example "3", the same index
        // EquipGrounpControl builds its equipment from.
        item.dataIndex = dataIndex;
        item.widget.gameObject.name = dataIndex.ToString();
        EquipGrounpControl grounp = item.widget.gameObject.GetComponent<EquipGrounpControl>();
        grounp.list = currentList;
        grounp.index=dataIndex;
        grounp.CreatEquipItem();
        if (OnItemInit != null)
        {
            OnItemInit(item);
        }
        // Resets the position to itemStartPos; AddToFront and AddToBack call InitItem first so
        // that their own placement overwrites this.
        item.widget.transform.localPosition = itemStartPos;
    }

    private void AddToFront(EquipItemObject priorItem, EquipItemObject newItem, int newIndex)
    {
        InitItem(newItem, newIndex);
        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            // The centre-to-centre distance is half of each widget plus the gap: heights 80 and 80
            // with gapDis 676 give 40 + 676 + 40 = 756.
            float num = priorItem.widget.height * 0.5f + gapDis + newItem.widget.height * 0.5f;
            if (arrangeDirection == ArrangeDirection.Down_to_Up)
            {
                num *= -1;
            }
            // Adding on y puts the front item above the prior one for Up_to_Down, and the negated
            // distance puts it below for Down_to_Up. AddToBack mirrors this, and the horizontal
            // branches do the same on x.
            newItem.widget.transform.localPosition = priorItem.widget.cachedTransform.localPosition + new Vector3(0, num, 0);
        }
        else
        {
            float num = priorItem.widget.width * 0.5f + gapDis + newItem.widget.width * 0.5f;
            if (arrangeDirection == ArrangeDirection.Right_to_Left)
            {
                num *= -1;
            }
            newItem.widget.transform.localPosition = priorItem.widget.cachedTransform.localPosition - new Vector3(num, 0, 0);
        }
    }

    private void AddToBack(EquipItemObject backItem, EquipItemObject newItem, int newIndex)
    {
        InitItem(newItem, newIndex);
        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            float num = backItem.widget.height * 0.5f + gapDis + newItem.widget.height * 0.5f;
            if (arrangeDirection == ArrangeDirection.Down_to_Up)
            {
                num *= -1;
            }
            newItem.widget.transform.localPosition = backItem.widget.cachedTransform.localPosition - new Vector3(0, num, 0);
        }
        else
        {
            float num = backItem.widget.width * 0.5f + gapDis + newItem.widget.width * 0.5f;
            if (arrangeDirection == ArrangeDirection.Right_to_Left)
            {
                num *= -1;
            }
            newItem.widget.transform.localPosition = backItem.widget.cachedTransform.localPosition + new Vector3(num, 0, 0);
        }
    }

    private EquipItemObject GetItemFromLoop(int nameindex)
    {
        EquipItemObject item;
        if (itemLoop.Count <= 0)//如果可回收队列为空，创建新队列
        {
            item = CreateItem();
        }
        else//如果可回收队列不为空，取出队头
        {
            item = itemLoop.Dequeue();
        }
        // Pooled items are inactive, so every item handed out is activated here.
        item.widget.gameObject.SetActive(true);
        return item;
    }

    private void PutItemToLoop(EquipItemObject item)
    {
        // With four items already pooled, the surplus item's GameObject is destroyed instead of
        // kept.
        if (itemLoop.Count >= 4)
        {
            GameObject.Destroy(item.widget.gameObject);
            return;
        }

        // dataIndex -1 marks the item as holding no data until InitItem assigns one.
        item.dataIndex = -1;
        item.widget.gameObject.SetActive(false);
        itemLoop.Enqueue(item);//放入隔离队列
    }

    private void handBtnEvent(GameObject btn)
    {

    }
}
