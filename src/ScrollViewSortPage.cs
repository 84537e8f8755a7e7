/*
 * StartSet forces horizontal scrolling and clones itemPrefab under itemParent once per page. It
 * gives each page's PropGroupControl its index and then lets it fill itself. It records each
 * page's UIWidget and index in itemsList. The public fields must be set before the call, and each
 * call adds another full set of pages.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 道具界面的分页滚动视图：每页是一个 PropGroupControl（4个道具），页宽784，起始页放在视图中间
/// </summary>
public class ScrollViewSortPage : MonoBehaviour
{
    public GameObject itemPrefab;
    public List<EquipItemObject> itemsList = new List<EquipItemObject>();
    public UIScrollView scrollView;
    public GameObject itemParent;
    public int startPageNum;
    public int pageCout;
    public int[] currentIdList;
    public int[] currentNumList;

    private const float pageWidth = 784;

    void OnDestroy()
    {
        itemPrefab = null;
        itemsList = null;
        scrollView = null;
        itemParent = null;
    }

    /// <summary>
    /// 生成所有分页
    /// </summary>
    public void StartSet()
    {
        scrollView.movement = UIScrollView.Movement.Horizontal;
        for (int i = 0; i < pageCout; i++)
        {
            GameObject page = NGUITools.AddChild(itemParent, itemPrefab);
            // Page startPageNum sits at x 0. For example, with startPageNum 2, page 0 is at -1568
            // and page 3 is at 784.
            page.transform.localPosition = new Vector3(pageWidth * (i - startPageNum), 0, 0);
            PropGroupControl group = page.GetComponent<PropGroupControl>();
            // The index must be set before PropGroupMessageControl runs, because that call comes
            // right after.
            group.index = i;
            group.PropGroupMessageControl();
            EquipItemObject item = new EquipItemObject();
            item.widget = page.GetComponent<UIWidget>();
            item.dataIndex = i;
            itemsList.Add(item);
        }
    }
}
