/*
 * Keeps a scrolling NGUI list of skill pages filled with only the pages near the view, recycling
 * the ones that scroll away. StartSet picks vertical or horizontal movement from arrangeDirection,
 * then runs Validate at once and again every 0.2 seconds. While any tracked page is visible, each
 * Validate pass adds at most one neighbour at each visible end, or removes an end page when it and
 * its neighbour are both hidden. New pages come from the pool in itemLoop or are cloned from
 * itemPrefab. InitItem then binds each page to a data index, and AddToFront or AddToBack places it
 * beside the current end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameData;
public class SkillScrollViewSortPage : MonoBehaviour
{

    #region 属性
    /// <summary>
    /// 排列方向
    /// </summary>
    public ArrangeDirection arrangeDirection;

    /// <summary>
    /// 滚动子类预设
    /// </summary>
    public GameObject itemPrefab;
    /// <summary>
    /// Pages currently in the scene, ordered by data index; firstItem and lastItem track its first
    /// and last entries.
    /// </summary>
    public List<EquipItemObject> itemsList;

    public UIScrollView scrollView;
    public GameObject itemParent;

    private EquipItemObject firstItem;
    private EquipItemObject lastItem;


    /// <summary>
    /// Hidden pages kept for reuse; PutItemToLoop caps it at four.
    /// </summary>
    private Queue<EquipItemObject> itemLoop = new Queue<EquipItemObject>();
    #endregion

    #region 子类相关

    //外部方法接口
    public DelegateHandler OnItemInit;
    public delegate void DelegateHandler(EquipItemObject item);

    public Vector3 itemStartPos = new Vector3(0, 0, 0);

    /// <summary>
    /// Empty space between the facing edges of neighbouring pages, added to both half sizes when
    /// one page is placed beside another.
    /// </summary>
    public float gapDis = 684;

    /// <summary>
    /// Data index of the single page created when itemsList is empty.
    /// </summary>
    public int startPageNum;
    /// <summary>
    /// Number of pages; Validate stops adding at the back once lastItem's index reaches pageCout -
    /// 1.
    /// </summary>
    public int pageCout;
    #endregion
    void Awake()
    {

    }

    /// <summary>
    /// Drops references and asks Unity to unload assets that are no longer referenced.
    /// </summary>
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
        // Only logs; execution continues past a missing reference.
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
        // Repeating keeps pages filling in as the user scrolls, with at most one page added per
        // end every 0.2 seconds.
        InvokeRepeating("Validate", 0, 0.2f);
    }

    void Update()
    {
    }

    public int[] currentIdList = new int[4];
    public void Validate()
    {
        #region //初始化
        // First pass: one page at startPageNum, placed at itemStartPos, serves as both ends of the
        // list.
        if (itemsList == null || itemsList.Count == 0)
        {
            itemsList = new List<EquipItemObject>();

            EquipItemObject item = GetItemFromLoop(1);
            InitItem(item, startPageNum);//这个index记录的最后显示的index,应该是一个实际数值<==>pagscout

            firstItem = lastItem = item;

            itemsList.Add(item);
        }
        #endregion
        // If no tracked page is visible, the pass changes nothing.
        bool flag = true;
        foreach (var item in itemsList)
        {
            if (item.widget.isVisible == true)
            {
                flag = false;
            }
        }
        //不用生成item
        if (flag)
        {
            return;
        }
        #region 补充检查
        //如果possion过大或者过小则要对前后进行补充
        if (firstItem.widget.isVisible)
        {
            // Index 0 is the first page, so nothing is added before it.
            if (firstItem.dataIndex > 0)
            {
                EquipItemObject newItem = GetItemFromLoop(firstItem.dataIndex);
                int newIndex = firstItem.dataIndex - 1;
                AddToFront(firstItem, newItem, newIndex);

                firstItem = newItem;
                itemsList.Insert(0, newItem);
            }
        }
        else if (itemsList.Count >= 2 && (!itemsList[0].widget.isVisible) && (!itemsList[1].widget.isVisible))
        {
            // Reached only when the first page is hidden; it is recycled only if the second is
            // hidden too, which keeps one hidden page as a buffer before the visible ones.
            itemsList.Remove(firstItem);
            PutItemToLoop(firstItem);
            firstItem = itemsList[0];
        }
        if (lastItem.widget.isVisible)
        {
            // Valid indices run from 0 to pageCout - 1, so nothing is added after the last page.
            if (lastItem.dataIndex < (pageCout - 1))
            {
                EquipItemObject newItem = GetItemFromLoop(lastItem.dataIndex + 1);
                int newIndex = lastItem.dataIndex + 1;
                AddToBack(lastItem, newItem, newIndex);
                lastItem = newItem;
                itemsList.Add(newItem);
            }
        }
        else if (itemsList.Count >= 2 && (!itemsList[itemsList.Count - 1].widget.isVisible) && (!itemsList[itemsList.Count - 2].widget.isVisible))
        {
            // Same buffer rule as at the front: the last page goes back to the pool only when the
            // page before it is also hidden.
            itemsList.Remove(lastItem);
            PutItemToLoop(lastItem);
            lastItem = itemsList[itemsList.Count - 1];
        }
        #endregion
    }



    /// <summary>
    /// Stores the per-page callback that InitItem runs after its own setup, then fills the list
    /// once.
    /// </summary>
    public void Init(DelegateHandler onItemInitCallback)
    {
        OnItemInit = onItemInitCallback;

        Validate();
    }

    /// <summary>
    /// Clones itemPrefab under itemParent and wraps its UIWidget; the prefab needs a UIWidget and,
    /// for InitItem, a SkillGroupControl.
    /// </summary>
    EquipItemObject CreateItem()
    {
        GameObject go = NGUITools.AddChild(itemParent, itemPrefab);
        UIWidget widget = go.GetComponent<UIWidget>();
        EquipItemObject item = new EquipItemObject();
        item.widget = widget;
        go.SetActive(true);
        return item;
    }

    /// <summary>
    /// Binds a page to dataIndex, rebuilds its content through SkillGroupControl, calls OnItemInit,
    /// then resets its position to itemStartPos. AddToFront and AddToBack move the page afterwards,
    /// so this reset must come before their placement.
    /// </summary>
    void InitItem(EquipItemObject item, int dataIndex)
    {
        item.dataIndex = dataIndex;

        //设定一页的基本信息
        SkillGroupControl skillGroupPage = item.widget.gameObject.GetComponent<SkillGroupControl>();
        skillGroupPage.index = dataIndex;

        skillGroupPage.SkillGroupMessageControl();
        if (OnItemInit != null)
        {
            OnItemInit(item);
        }
        item.widget.transform.localPosition = itemStartPos;
    }

    /// <summary>
    /// Places newItem one step before priorItem. The step is half of each page's size plus gapDis:
    /// with widths of 600 and a gapDis of 684, it is 300 + 684 + 300 = 1284. From x = 0, the new
    /// page goes to x = -1284 for Left_to_Right and to 1284 for Right_to_Left. Vertically, the
    /// front lies at +y for Up_to_Down and -y for Down_to_Up.
    /// </summary>
    void AddToFront(EquipItemObject priorItem, EquipItemObject newItem, int newIndex)
    {
        InitItem(newItem, newIndex);

        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            float dis = priorItem.widget.height * 0.5f + gapDis + newItem.widget.height * 0.5f;
            if (arrangeDirection == ArrangeDirection.Down_to_Up)
            {
                dis *= -1;
            }

            newItem.widget.cachedTransform.localPosition = priorItem.widget.cachedTransform.localPosition + new Vector3(0, dis, 0);
        }
        else
        {
            float dis = priorItem.widget.width * 0.5f + gapDis + newItem.widget.width * 0.5f;
            if (arrangeDirection == ArrangeDirection.Right_to_Left)
            {
                dis *= -1;
            }

            newItem.widget.cachedTransform.localPosition = priorItem.widget.cachedTransform.localPosition - new Vector3(dis, 0, 0);
        }


    }

    /// <summary>
    /// Mirror of AddToFront, with the same step size on the opposite side: for Up_to_Down the next
    /// page lies below (-y), and for Left_to_Right it lies to the right (+x).
    /// </summary>
    void AddToBack(EquipItemObject backItem, EquipItemObject newItem, int newIndex)
    {
        InitItem(newItem, newIndex);

        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            float dis = backItem.widget.height * 0.5f + gapDis + newItem.widget.height * 0.5f;
            if (arrangeDirection == ArrangeDirection.Down_to_Up)
            {
                dis *= -1;
            }

            newItem.widget.cachedTransform.localPosition = backItem.widget.cachedTransform.localPosition - new Vector3(0, dis, 0);
        }
        else
        {
            float dis = backItem.widget.width * 0.5f + gapDis + newItem.widget.width * 0.5f;
            if (arrangeDirection == ArrangeDirection.Right_to_Left)
            {
                dis *= -1;
            }

            newItem.widget.cachedTransform.localPosition = backItem.widget.cachedTransform.localPosition + new Vector3(dis, 0, 0);
        }
    }

    /// <summary>
    /// Reuses a pooled page when one is waiting, otherwise clones a new one. It reactivates the
    /// page either way, because pooled pages are inactive.
    /// </summary>
    EquipItemObject GetItemFromLoop(int nameindex)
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

    void PutItemToLoop(EquipItemObject item)
    {
        // Once the pool holds four pages, extra pages are destroyed instead of kept.
        if (itemLoop.Count >= 4)
        {
            Destroy(item.widget.gameObject);
            return;
        }

        // -1 marks the page as unbound until InitItem assigns a real index.
        item.dataIndex = -1;
        item.widget.gameObject.SetActive(false);
        itemLoop.Enqueue(item);
    }

    void handBtnEvent(GameObject btn)
    {
    }

    public enum ArrangeDirection
    {
        Left_to_Right,
        Right_to_Left,
        Up_to_Down,
        Down_to_Up
    }
}
