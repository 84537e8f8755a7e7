using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sell frame sort scroll view control.
/// </summary>
public class SellFrameSortScrollViewControl : MonoBehaviour
{
    /// <summary>
    /// the arrange direction.
    /// </summary>
    public ArrangeDirection arrangeDirection;

    /// <summary>
    /// the item prefab.
    /// </summary>
    public GameObject itemPrefab;

    /// <summary>
    /// the item list.
    /// </summary>
    public List<EquipItemObject> itemsList;

    /// <summary>
    /// the scroll view.
    /// </summary>
    public UIScrollView scrollView;

    /// <summary>
    /// the item parent.
    /// </summary>
    public GameObject itemParent;

    /// <summary>
    /// the item start position
    /// </summary>
    public Vector3 itemStartPos = new Vector3(0,0, 0);

    /// <summary>
    /// the first item.
    /// </summary>
    private EquipItemObject firstItem;

    /// <summary>
    /// the last item.
    /// </summary>
    private EquipItemObject lastItem;

    /// <summary>
    /// the on item init.
    /// </summary>
    public DelegateHandler OnItemInit;

    /// <summary>
    /// the gap dis.
    /// </summary>
    public float gapDis = 680f;

    /// <summary>
    /// the current list.
    /// </summary>
    public List<GameData.OneBuyTradeItem> currentList = new List<GameData.OneBuyTradeItem>(); 

    /// <summary>
    /// the item loop.
    /// </summary>
    private Queue<EquipItemObject> itemLoop = new Queue<EquipItemObject>();

    /// <summary>
    /// the page cout.
    /// </summary>
    public int pageCout;

    /// <summary>
    /// the Arrange direction.
    /// </summary>
    public enum ArrangeDirection
    {
        Left_to_Right,
        Right_to_Left,
        Up_to_Down,
        Down_to_Up,
    }

	// Use this for initialization
	void Awake ()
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
        currentList = null;
        itemLoop = null;

        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Starts the set.
    /// </summary>
	public void StartSet(){

		if(itemPrefab == null || scrollView == null || itemParent == null)
		{
		    // This only logs the problem; execution goes on and the next line throws if scrollView
		    // is null.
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
		
        // The first call builds page 0 at once. The repeating call every 0.2 s then adds or
        // recycles pages as the view scrolls.
        Validate();
        InvokeRepeating("Validate", 0f, 0.2f);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// valide the items
    /// </summary>
    public void Validate()
    {
        // An empty list is rebuilt with a single item at data index 0, which becomes both the
        // first and the last item.
        if (itemsList == null || itemsList.Count == 0)
        {
            itemsList = new List<EquipItemObject>();

            EquipItemObject newItem = GetItemFromLoop(1);

            InitItem(newItem, 0);

            firstItem = lastItem = newItem;
            itemsList.Add(newItem);
        }

        bool flag = true;
		
        foreach (EquipItemObject item in itemsList)
        {
            if (item.widget.isVisible)
            {
                flag = false;
            }
        }

        // When no item is visible, nothing is added or removed, so a list scrolled fully out of
        // view stays as it is.
        if (flag)
        {
            return;
        }

        #region 处理头部item

        // A visible head item pulls in the page before it, down to index 0.
        if (firstItem.widget.isVisible)
        {
            if (firstItem.dataIndex > 0)
            {
                EquipItemObject frontItem = GetItemFromLoop(firstItem.dataIndex);
                int newIndex = firstItem.dataIndex - 1;
                AddToFront(firstItem, frontItem, newIndex);
                firstItem = frontItem;
                itemsList.Insert(0, frontItem);
            }
        }
        else if (itemsList.Count >= 2 && !itemsList[0].widget.isVisible && !itemsList[1].widget.isVisible)
        {
            itemsList.Remove(firstItem);
            PutItemToLoop(firstItem);
            firstItem = itemsList[0];
        }
        #endregion

        #region 处理尾部item
        if (lastItem.widget.isVisible)
        {
            // A new page is added at the tail only while the index stays below pageCout - 1, which
            // caps the pages at pageCout.
            if (lastItem.dataIndex < pageCout - 1)
            {
                EquipItemObject backItem = GetItemFromLoop(lastItem.dataIndex + 1);
                int newIndex = lastItem.dataIndex + 1;
                AddToBack(lastItem, backItem, newIndex);
                lastItem = backItem;
                itemsList.Add(backItem);
            }
        }
        else if (itemsList.Count >= 2 && !itemsList[itemsList.Count - 1].widget.isVisible && !itemsList[itemsList.Count - 2].widget.isVisible)
        {
            {
                itemsList.Remove(lastItem);
                PutItemToLoop(lastItem);
                lastItem = itemsList[itemsList.Count - 1];
            }
        }
        #endregion
    }

    /// <summary>
    /// Init the specified callback event.
    /// </summary>
    /// <param name="onItemInitCallback">On item init callback.</param>
    public void Init(DelegateHandler onItemInitCallback)
    {
        OnItemInit = onItemInitCallback;

        Validate();
    }

    /// <summary>
    /// create a new item
    /// </summary>
    /// <returns></returns>
    private EquipItemObject CreateItem()
    {
        // NGUITools.AddChild parents the copy under itemParent and matches its layer.
        GameObject newObj = NGUITools.AddChild(itemParent, itemPrefab);

        UIWidget newWidget = newObj.GetComponent<UIWidget>();

        EquipItemObject newItem = new EquipItemObject();

        newItem.widget = newWidget;

        newObj.SetActive(true);

        return newItem;
    }

    /// <summary>
    /// init the item specified.
    /// </summary>
    /// <param name="item"></param>
    /// <param name="dataIndex"></param>
    private void InitItem(EquipItemObject item, int dataIndex)
    {
        item.dataIndex = dataIndex;

        SellGroupControl mItem = item.widget.gameObject.GetComponent<SellGroupControl>();

        // The group reads its index to choose which slice of the item list it shows, so the index
        // must be set before EachSellItemMessageControl runs.
        mItem.index = dataIndex;

        mItem.EachSellItemMessageControl();
        
        if (OnItemInit != null)
        {
            OnItemInit(item);
        }

        // Each item is placed at the start first; AddToFront and AddToBack then move it next to
        // its neighbour.
        item.widget.transform.localPosition = itemStartPos;
    }

    /// <summary>
    /// Adds to front.
    /// </summary>
    /// <param name="priorItem">Prior item.</param>
    /// <param name="newItem">New item.</param>
    /// <param name="newIndex">New index.</param>
    private void AddToFront(EquipItemObject priorItem, EquipItemObject newItem, int newIndex)
    {
        InitItem(newItem, newIndex);

        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            // Items sit centre to centre: half of each item's size plus gapDis. For example, two
            // 100-wide items with a gap of 680 are 780 apart, which matches the 780 page width
            // used for the page label.
            float dis = priorItem.widget.height * 0.5f + gapDis + newItem.widget.height * 0.5f;

            if (arrangeDirection == ArrangeDirection.Down_to_Up) dis *= -1;

            newItem.widget.transform.localPosition = priorItem.widget.cachedTransform.localPosition + new Vector3(0, dis, 0);
        }
        else
        {
            float dis = priorItem.widget.width * 0.5f + gapDis + newItem.widget.width * 0.5f;

            if (arrangeDirection == ArrangeDirection.Right_to_Left) dis *= -1;

            // Front items go against the direction of travel, so the offset is subtracted here
            // where AddToBack adds it.
            newItem.widget.transform.localPosition = priorItem.widget.cachedTransform.localPosition - new Vector3(dis, 0, 0);
        }
    }

    /// <summary>
    /// Adds to back.
    /// </summary>
    /// <param name="backItem">Back item.</param>
    /// <param name="newItem">New item.</param>
    /// <param name="newIndex">New index.</param>
    private void AddToBack(EquipItemObject backItem, EquipItemObject newItem, int newIndex)
    {
        InitItem(newItem, newIndex);

        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            float dis = backItem.widget.height * 0.5f + gapDis + newItem.widget.height * 0.5f;

            if (arrangeDirection == ArrangeDirection.Down_to_Up) dis *= -1;

            newItem.widget.transform.localPosition = backItem.widget.cachedTransform.localPosition - new Vector3(0, dis, 0);
        }
        else
        {
            float dis = backItem.widget.width * 0.5f + gapDis + newItem.widget.width * 0.5f;

            if (arrangeDirection == ArrangeDirection.Right_to_Left) dis *= -1;

            newItem.widget.transform.localPosition = backItem.widget.cachedTransform.localPosition + new Vector3(dis, 0, 0);
        }
    }

    /// <summary>
    /// Gets the item from loop.
    /// </summary>
    /// <returns>The item from loop.</returns>
    /// <param name="nameindex">Name of index.</param>
    private EquipItemObject GetItemFromLoop(int nameindex)
    {
        EquipItemObject item;

        // A pooled item is reused when there is one; otherwise a new object is instantiated.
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

    /// <summary>
    /// Puts the item to loop.
    /// </summary>
    /// <param name="item">Item.</param>
    private void PutItemToLoop(EquipItemObject item)
    {
        // At most 4 hidden items are pooled; any further item is destroyed instead of being kept.
        if (itemLoop.Count >= 4) 
        {
            Destroy(item.widget.gameObject);
            return;
        }
        // dataIndex is reset to -1 so a pooled item never counts as a real page until InitItem
        // gives it an index again.
        item.dataIndex = -1;

        item.widget.gameObject.SetActive(false);

        itemLoop.Enqueue(item);
        
    }

    void handBtnEvent(GameObject btn)
    {

    }

    /// <summary>
    /// handle event
    /// </summary>
    public delegate void DelegateHandler(EquipItemObject item);
}
