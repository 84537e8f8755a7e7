/*
 * Runs the honour shop screen inside "HonourPanel(Clone)". Awake caches the game manager, the
 * goods-group prefab and the page and honour labels. Start wires the Return button, builds the
 * paged scroll view, shows the player's honour and begins polling the page label every 0.2 s.
 * Return reactivates the arena page and destroys this panel. Purchase replies from the server go
 * to the EachGoodMessageControl on buyItem, so buyItem must be set before a BUY_ITEM_ANENA reply
 * arrives.
 */
using UnityEngine;
using Common;
using Common.Audio;
using XTool;
using System.Collections.Generic;
using System;
using GameData;

/// <summary>
/// 荣誉商店和竞技商店的页面控制组件（测试）
/// </summary>
public class HonourShopPageControl : GameBehaviour
{
    /// <summary>
    /// Page of scrollView
    /// </summary>
    private GameObject scrollView;
    /// <summary>
    /// sum page
    /// </summary>
    private int pageTotal;
    /// <summary>
    /// 缓存荣誉商店的购买物品的物体
    /// </summary>
    public GameObject buyItem;
    /// <summary>
    /// 缓存竞技场页面的商店
    /// </summary>
    public GameObject arenaPage;
    /// <summary>
    /// A group of goods
    /// </summary>
    private GameObject goodsGroup;
    /// <summary>
    ///  Is GameManger gameObject in the instance
    /// </summary>
    private GameManager myGameManager;
    /// <summary>
    /// 物品的页数
    /// </summary>
    private UILabel pagelabel;
    /// <summary>
    /// 荣誉的数量
    /// </summary>
    private UILabel honourLabel;
    private string return_btn_path = "HonourPanel(Clone)/FramePanel/Frame/Return";
    private string pageNum_path = "HonourPanel(Clone)/FramePanel/Frame/PageLabel";
    private string honour_path = "HonourPanel(Clone)/FramePanel/Frame/HonourNum";
    private string frame_path = "HonourPanel(Clone)/FramePanel/Frame";
    /// <summary>
    /// 防止OnStart重复调用
    /// </summary>
    public bool isFrist = true;
    private static Dictionary<string, int> np;

    #region Start and Awake function
    void Awake()
    {
       
        InitGameManager(GameManager.Instance);
        goodsGroup = Resources.Load("Prefabs/ArenaSystem/GoodsGroup", typeof(GameObject)) as GameObject;
        // The honour panel hierarchy must already exist at Awake. Start and SetPageNum rely on
        // both labels found here.
        honourLabel = GameObject.Find(honour_path).GetComponent<UILabel>();
        pagelabel = GameObject.Find(pageNum_path).GetComponent<UILabel>();
    }
    void Start()
    {
        AddAllButton();
        CreatEachGoodsMessage();
        setPlayerHonourMessage();
        // SetPageNum does nothing until CreatEachGoodsMessage has assigned scrollView.
        InvokeRepeating("SetPageNum", 0f, 0.2f);
    }

    /// <summary>
    /// Auto set the page number
    /// </summary>
    private void SetPageNum()
	{
		if (scrollView != null) {

			// 784 is the horizontal step per page in the scroll view's local units. predictNum
			// truncates the scrolled distance to whole pages, and predictNum1 adds a half step of
			// 392.
			int predictNum = (int)(-scrollView.transform.localPosition.x / 784f);
			int predictNum1 = (int)(-(scrollView.transform.localPosition.x - 392f) / 784f);
			// Example: at x = -1200, 1200 % 784 = 416 and 416 - 1 > 0.5, while predictNum1 =
			// 1592/784 = 2 is larger, so the label shows 3. At x = -1000 predictNum1 stays 1 and
			// the label shows 2.
			if (Mathf.Abs (-scrollView.transform.localPosition.x % 784f - predictNum) > 0.5f) {
				if (predictNum1 > predictNum) {
					pagelabel.text = (predictNum1 + 1).ToString () + "/" + pageTotal.ToString ();
				} else {
					pagelabel.text = (predictNum + 1).ToString () + "/" + pageTotal.ToString ();
				}

			} else {
				pagelabel.text = (predictNum + 1).ToString () + "/" + pageTotal.ToString ();
			}
		}
	}

    /// <summary>
    /// Initializes the gamemanager.
    /// </summary>
    /// <param name="manager">Manager.</param>
    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    /// <summary>
    /// 处理 GC
    /// </summary>
    void OnDestroy()
    {
        XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
        scrollView = null;
        buyItem = null;
        arenaPage = null;
        goodsGroup = null;
        myGameManager = null;
        pagelabel = null;
        honourLabel = null;
    }
    #endregion


    #region send notification
    void ClickButtonEffect(GameObject Button)
    {
        string selectButtonName = Button.name;
        // The click sound plays for every wired button before the name is checked.
        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
        switch (selectButtonName)
        {
            case "Return":
                // arenaPage must be assigned before Return is clicked.
                arenaPage.SetActive(true);
                SetBoxColliderActive("ArenaPagePanel(Clone)", true);
                Destroy(this.gameObject);
                break;

            default:

                break;
        }
    }

    protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
    {
        switch (name)
        {
            // Only the purchase reply is handled. Any other message name is logged as an error.
            case NET_MSG_NAME.BUY_ITEM_ANENA:
                buyItem.GetComponent<EachGoodMessageControl>().BuyTheItemAfterEffect(packet);
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            // A failed purchase is ignored without any feedback on screen.
            case NET_MSG_NAME.BUY_ITEM_ANENA:
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }
    #endregion


    #region UGUI
    /// <summary>
    /// Add callback to click button
    /// </summary>
    void AddAllButton()
    {
        AddButton(return_btn_path);
    }

    /// <summary>
    /// Add callback to buy button
    /// </summary>
    /// <param name="path"></param>
    private void AddButton(string path)
    {
		// A button missing from the hierarchy is skipped and gets no click handler.
		if (GameObject.Find (path) != null) {
			GameObject button = GameObject.Find (path);
			UIEventListener.Get (button).onClick = ClickButtonEffect;
		}
    }

    public void setPlayerHonourMessage()
    {
        honourLabel.text = myGameManager.UserInfo.honor.ToString();
    }


    /// <summary>
    /// Creats the each goods and groups message.
    /// </summary>
    private void CreatEachGoodsMessage()
    {
        // The scroll view is spawned under the frame. Its local x and clip offset x are reset to 0
        // so the view starts at page 1, which SetPageNum reads from localPosition.x.
        scrollView = LoadPrefab("Prefabs/ArenaSystem/Scroll View", GameObject.Find(frame_path).transform);
        Vector2 vector2Value = scrollView.GetComponent<UIPanel>().clipOffset;
        vector2Value.x = 0;
        scrollView.transform.localPosition = new Vector3(0, scrollView.transform.localPosition.y, 0);
        scrollView.GetComponent<UIPanel>().clipOffset = vector2Value;
        // Four goods per page, rounded up. For example, 10 goods give ceil(2.5) = 3 pages.
        pageTotal = Mathf.CeilToInt(myGameManager.HonourShoopInfo.oneHonourGoods.Count / 4.0f);
        HonourScrollViewSortPage hssp = scrollView.GetComponent<HonourScrollViewSortPage>();
        // Emptying itemsList makes the first Validate seed page 0 afresh.
        hssp.itemsList.Clear();
        hssp.currentList = myGameManager.HonourShoopInfo;
        hssp.scrollView = scrollView.GetComponent<UIScrollView>();
        hssp.itemParent = scrollView;
        hssp.itemPrefab = goodsGroup;
        hssp.pageCout = pageTotal;
        // StartSet must run only after scrollView, itemParent, itemPrefab and pageCout are set,
        // because it uses them immediately.
        hssp.StartSet();
    }
    #endregion
}
