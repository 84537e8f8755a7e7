/*
 * Shows a help page with a scrollable list of topics and the selected topic's text beside it.
 * Start wires the Return, up and down buttons, builds the topic list from LocalHelp.HelpList in
 * groups of four, then shows the entry whose ID is currentId and scrolls the list to that entry's
 * group. This order matters: the list build fills the group count and step size used for
 * scrolling, and the item list used for highlighting. Clicking a topic rebuilds the text view for
 * its ID, and Return destroys this page and restores lastPage.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelpPageControl : GameBehaviour {

    //路径
    private string helpName_path = "HelpPanel(Clone)/FramePanel/Frame/Cotent/Title";
    private string content_path = "HelpPanel(Clone)/FramePanel/Frame/Cotent";
    private string return_btn_path = "HelpPanel(Clone)/FramePanel/Frame/Return";
    private string base_path = "HelpPanel(Clone)/FramePanel/Frame/Base/ScrollViewBG/Base";
    private string up_btn_path = "HelpPanel(Clone)/FramePanel/Frame/Base/ScrollViewBG/btnUp";
    private string down_btn_path = "HelpPanel(Clone)/FramePanel/Frame/Base/ScrollViewBG/btnDown";
    private string scrollBar_path = "HelpPanel(Clone)/FramePanel/Frame/Cotent/Scroll Bar";
    //帮助当前id
    public int currentId;
    /// <summary>
    /// Number of four-item groups; with 10 topics it is ceil(10/4) = 3.
    /// </summary>
    private int groupNum;               //组数量
    /// <summary>
    /// Scroll bar step for one group, 1/(groupNum-1). With 3 groups it is 0.5, so the values 0, 0.5
    /// and 1 land on the three groups.
    /// </summary>
    private float partNum;              //每一份的长度大小
    /// <summary>
    /// Holds only the list slots that contain a topic. Blank padding slots are left out, so
    /// highlighting never touches them.
    /// </summary>
    private List<GameObject> itemList;  //物件列表
    private UILabel nameLabel;          //帮助名称对象
    private UIScrollBar scrollBar;      //滚动条对象
    /// <summary>
    /// Scroll bar of the text view, reset to the top whenever new text is shown; scrollBar scrolls
    /// the topic list instead.
    /// </summary>
    private UIScrollBar scrollBar_text;    //滚动条对象
    private GameObject scrollView;      //滚动区域对象
    /// <summary>
    /// Current text view instance, destroyed and recreated each time a topic is shown.
    /// </summary>
    private GameObject scrollviewLabel;    //滚动条中的文本对象
    private Transform contentObj;       //文本对象的父物体对象
    //上一个界面
    public GameObject lastPage;
    //GameManager
    private GameManager myGameManager;

	void Awake () {
        InitGameManager(GameManager.Instance);

        nameLabel = GameObject.Find(helpName_path).GetComponent<UILabel>();
        itemList = new List<GameObject>();
        contentObj = GameObject.Find(content_path).transform;
        scrollView = GameObject.Find(base_path + "/Scroll View");
        scrollBar = GameObject.Find(base_path + "/Scroll Bar").GetComponent<UIScrollBar>();
        scrollBar_text = GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>();
    }

	void Start () {
        AddAllButton();
        ControlAllHelpItem();
        ControlTheHelpContent(currentId);

        // The group index is 1-based and comes from the ID: ID 6 gives ceil(1.5) = 2, which
        // matches the list position only when IDs run 1, 2, 3 … in list order. The first and last
        // groups snap to 0 and 1; with 3 groups, group 2 gives 0.5 * 1 = 0.5.
        int local_group = Mathf.CeilToInt(currentId/4f);
        if(local_group == 1)
        {
            scrollBar.value = 0;
        }
        else if(local_group == groupNum)
        {
            scrollBar.value = 1;
        }
        else
        {
            scrollBar.value = partNum * (local_group - 1);
        }
    }

    #region 内存管理
    void OnDestroy()
    {
        XTool.XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    //清空所有对象
    private void ClearAll()
    {
        for(int i=0; i<itemList.Count; i++)
        {
            itemList[i] = null;
        }
        itemList = null;
        nameLabel = null;
        scrollBar = null;
        scrollView = null;
        contentObj = null;
        scrollviewLabel = null;
        lastPage = null;
        myGameManager = null;
        scrollBar_text = null;
    }

    #endregion

    #region 初始化GameManager
    //初始化GameManager对象
    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }
    #endregion

    #region 按键行为
    private void ClickButtonEffect(GameObject Button)
    {
        string name = Button.name;
        // Topic items are named "Item" plus their ID, so the text after the first four characters
        // is the ID ("Item12" gives 12). Clicking the topic already shown only plays the other
        // sound.
        if (name.Contains("Item"))
        {
            int local_id = int.Parse(name.Substring(4));
            if (local_id != currentId)
            {
                myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                ControlTheHelpContent(local_id);
            }
            else
            {
                myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
            }
        }
        else
        {
            myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
            switch (name)
            {
                case "Return":
                    Destroy(gameObject);
                    // If the previous page was hidden, it is shown again with its colliders back
                    // on, and a chat page also gets its hero page shown with colliders off. If it
                    // was still active, it is only moved back to the origin.
                    if (!lastPage.activeSelf)
                    {
                        lastPage.SetActive(true);
                        SetBoxColliderActive(lastPage.name, true);
                        if(lastPage.name == "ChatPanel(Clone)")
                        {
                            lastPage.GetComponent<ChatPageMessageControl>().heroPage.SetActive(true);
                            SetBoxColliderActive(lastPage.GetComponent<ChatPageMessageControl>().heroPage.name, false);
                        }
                    }
                    else
                    {
                        lastPage.transform.localPosition = Vector3.zero;
                    }
                    break;
                case "btnUp":
                    // Up and down move the list by one group and clamp the value to the range 0–1.
                    scrollBar.value -= partNum;
                    if (scrollBar.value < 0)
                    {
                        scrollBar.value = 0;
                    }
                    break;
                case "btnDown":
                    scrollBar.value += partNum;
                    if (scrollBar.value > 1)
                    {
                        scrollBar.value = 1;
                    }
                    break;
            }
        }
    }

    //初始化按键
    private void AddButton(string path)
    {
        // Buttons missing from the scene are skipped instead of failing.
        if (GameObject.Find(path) != null)
        {
            GameObject obj = GameObject.Find(path);
            UIEventListener.Get(obj).onClick = ClickButtonEffect;
        }
    }

    private void AddAllButton()
    {
        AddButton(return_btn_path);
        AddButton(up_btn_path);
        AddButton(down_btn_path);
    }
    #endregion

    #region 操作与控制右侧帮助内容
    //控制右侧帮助内容
    private void ControlTheHelpContent(int id)
    {
        // Shows the entry with this ID: rebuilds the text view, sizes it from an estimated line
        // count, then highlights the matching list item. If no entry has the ID, no new text view
        // is created.
        currentId = id;
        //如果内容变化，记得重建帮助内容
        if (scrollviewLabel != null)
        {
            Destroy(scrollviewLabel);
        }
        for(int i=0; i<myGameManager.LocalHelp.HelpList.Count; i++)
        {
            if(myGameManager.LocalHelp.HelpList[i].ID == id)
            {
                nameLabel.text = myGameManager.LocalHelp.HelpList[i].Name;
                int localheight = 0;
                string localstr = string.Empty;
                // Each '|' starts a new line, and each segment counts as ceil(length/20) display
                // lines, so segments of 25 and 10 characters estimate 2 + 1 = 3 lines.
                if (myGameManager.LocalHelp.HelpList[i].HelpText.Contains("|"))
                {
                    string[] strs = myGameManager.LocalHelp.HelpList[i].HelpText.Split('|');
                    localstr = strs[0];
                    for (int j = 0; j < strs.Length; j++)
                    {
                        if (j != 0)
                        {
                            localstr += System.Environment.NewLine + strs[j];
                        }
                        localheight += Mathf.CeilToInt(strs[j].Length / 20f);
                    }

                }
                else
                {
                    localstr = myGameManager.LocalHelp.HelpList[i].HelpText;
                    localheight = Mathf.CeilToInt(localstr.Length / 20f);
                }
                // Short text is padded with 11 - localheight blank lines (the loop runs to 10
                // inclusive) and treated as exactly 10 lines, so anything up to 10 lines uses the
                // fixed-height layout below.
                if (localheight < 10)
                {
                    for (int j = localheight; j <= 10; j++)
                    {
                        localstr += System.Environment.NewLine + string.Empty;
                    }
                    localheight = 10;
                }

                scrollBar_text.value = 0;
                scrollviewLabel = LoadPrefab("Prefabs/HelpSystem/Scroll View", contentObj);
                UILabel detailsLabel = scrollviewLabel.GetComponentInChildren<UILabel>();
                detailsLabel.width = 450;
                // Up to 10 lines, the label is a fixed 330 high with a collider of 27 per line.
                // Longer text gets 27 per line plus one extra line and is shifted down so its top
                // stays at 151; for example, 14 lines give height 405 and y = 151 - 13.5 * 15 =
                // -51.5.
                if (localheight <= 10)
                {
                    detailsLabel.height = 330;
                    detailsLabel.GetComponent<BoxCollider>().size = new Vector3(450, localheight * 27, 1f);
                    scrollviewLabel.transform.localPosition = Vector3.zero;
                    detailsLabel.transform.localPosition = new Vector3(0, -14, 0);
                }
                else
                {
                    detailsLabel.height = 27 * localheight + 27;
                    detailsLabel.GetComponent<BoxCollider>().size = new Vector3(450, 27 * localheight + 27, 1f);
                    scrollviewLabel.transform.localPosition = Vector3.zero;
                    detailsLabel.transform.localPosition = new Vector3(0, 151 - 13.5f * (localheight + 1), 0);
                }

                detailsLabel.text = localstr;
                break;
            }
        }
        
        // Only the item named for this ID gets the selected sprite; every other item is reset to
        // the normal one.
        for(int i=0; i<itemList.Count; i++)
        {
            if(itemList[i].name == "Item" + id.ToString())
            {
                itemList[i].GetComponent<UISprite>().spriteName = "notice_btn_lvanniu";
            }
            else
            {
                itemList[i].GetComponent<UISprite>().spriteName = "rune land_btn_cai";
            }
        }
    }

    //控制所有帮助物体
    private void ControlAllHelpItem()
    {
        // Resets the list panel's horizontal clip offset and x position to 0 before filling it,
        // keeping the vertical position.
        Vector2 local = scrollView.GetComponent<UIPanel>().clipOffset;
        local.x = 0;
        scrollView.transform.localPosition = new Vector3(0, scrollView.transform.localPosition.y, 0);
        scrollView.GetComponent<UIPanel>().clipOffset = local;
        groupNum = Mathf.CeilToInt(myGameManager.LocalHelp.HelpList.Count / 4f);
        partNum = 1f / (groupNum - 1);
        for (int i=0; i<groupNum; i++)
        {
            GameObject group = LoadPrefab("Prefabs/HelpSystem/Group", scrollView.transform);
            // Groups stack 320 apart going down, and each holds four slots at y 120, 40, -40 and
            // -120. Slots past the end of HelpList stay blank, unnamed and unclickable, so the
            // last group always has four slots.
            group.transform.localPosition = new Vector3(0, -320 * i, 0);
            for(int j=4*i; j<4*(i+1); j++)
            {
                GameObject item = LoadPrefab("Prefabs/HelpSystem/HelpItem", group.transform);
                item.transform.localPosition = new Vector3(3, 120 -  80*(j-4*i), 0);
                if(j < myGameManager.LocalHelp.HelpList.Count)
                {   
                    item.transform.FindChild("Name").GetComponent<UILabel>().text = myGameManager.LocalHelp.HelpList[j].Name;
                    item.name = "Item" + myGameManager.LocalHelp.HelpList[j].ID.ToString();
                    UIEventListener.Get(item).onClick = ClickButtonEffect;
                    itemList.Add(item);
                }
                else
                {
                    item.transform.FindChild("Name").GetComponent<UILabel>().text = string.Empty;
                }
            }
        }
        // Starts the list at the top and forces the bar to refresh now; Start may then move it to
        // the current topic's group.
        scrollBar.value = 0;
        scrollBar.ForceUpdate();
    }
    #endregion

}
