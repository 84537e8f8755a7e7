/*
 * Builds the server-selection page from an SCSvrList and the locally known server table. Init must
 * run first; it creates a recent-login entry, a column of page buttons of ten servers each, and
 * the first page of servers. Page buttons call ShowServer to rebuild the server column. Choosing a
 * server goes through ReturnMainPage, which reactivates and updates the parent page and sets the
 * user's uid before this page destroys itself. Server rows index GameManager.LocalServer by
 * position, so that table must be ordered and at least svrnum long.
 */
using GameData;
using lolprotocol;
using GameTool;
using XTool;
using System;
using UnityEngine;
using System.Collections.Generic;

public class SelectAreaPageControl : MonoBehaviour
{
    private SCSvrList _svrList;
    private GameManager _gameManager;

    [SerializeField]
    private UIScrollView _selectAreaScroll;
    [SerializeField]
    private UIScrollView _allServerScroll;
    [SerializeField]
    private UIScrollView _nealLoadScroll;

    private ChangeAreaPageControl _parent;

    /// <summary>
    /// Holds the server state cast from PBServerNameProperty.State.
    /// </summary>
    private enum SvrState
    {
        STATE0 = 0,
        STATE1 = 1,
        STATE2 = 2,
        STATE3 = 3,
    }

    string return_btn_path       = "SelectAreaPanel(Clone)/BGPanel/Background";

    string Item_nealLogin_path = "Prefabs/LogInSystem/Item_NealLogin";
    string Item_allSvr_path = "Prefabs/LogInSystem/Item_AllSvr";
    string Item_selectArea_path = "Prefabs/LogInSystem/Item_SelectArea";
    private List<GameObject> _serverList = new List<GameObject>();
    /// <summary>
    /// The page shown in the server column; -1 means none yet, so the first ShowServer(0) always
    /// builds.
    /// </summary>
    public  int CurrentIndex = -1;

    void Awake()
    {
        //用来控制屏幕宽高比例
        gameObject.AddComponent<Adapter>();
    }

    public void Init(SCSvrList svrList , ChangeAreaPageControl parent)
    {
        _gameManager = GameManager.Instance;
        _parent = parent;
        _svrList = svrList;
        initNealLoad();
        initAllSeverList();
        initSelectArea();

    }

    void OnDestroy()
    {
        _gameManager = null;
        _svrList = null;
        _parent = null;

        _selectAreaScroll = null;
        _allServerScroll = null;
        _nealLoadScroll = null;
        _serverList = null;
        _parent = null;
        //释放资源
        Resources.UnloadUnusedAssets();
    }

    //初始化 最近登陆
    private void initNealLoad()
    {
        //最近登陆
        int lastsvr = _svrList.lastsvr;

        // A lastsvr of 0 means there is no recent server, and then no entry is created.
        if (lastsvr != 0)
        {
            PBServerNameProperty serverItem = SelectAreaPageControl.GetItemWithID(_svrList.lastsvr, _gameManager.LocalServer);
            if (serverItem == null)
            {
                // GetItemWithID has already logged the missing ID, so the recent-login entry is
                // simply left out.
                return;
            }
            string _lastServerName = serverItem.Name;
            string _level = string.Empty;
            // The level comes from the last matching entry in svr, because the loop does not
            // break; it stays empty if nothing matches.
            for (int i = 0; i < _svrList.svr.Count; i++)
            {
                OneSvr svrItem = _svrList.svr[i];
                if(svrItem.svrid == lastsvr)
                {
                    _level = svrItem.lv.ToString();
                }
            }
            GameObject item = GameTool.Tool.LoadPrefab(Item_nealLogin_path, _nealLoadScroll.transform);
            
            item.GetComponent<NealLoginItem>().Init(_lastServerName,_level+ "级",this, serverItem);
            item.transform.localPosition = new Vector3(0, 160, 0);
        }
    }


    public static PBServerNameProperty GetItemWithID(int itemID, PBServerName list)
    {
        // A linear search that returns the first entry with this ID; an unknown ID is logged and
        // yields null.
        foreach (PBServerNameProperty item in list.PBServerNameList)
        {
            if (item.ID == itemID)
            {
                return item;
            }
        }
        UnityEngine.Debug.LogError("Not Find ID :" + itemID);
        return null;
    }

    //初始化 所有服
    private void initAllSeverList()
    {
        ShowServer(0);
    }

    private string GetSvrStateWithEnum(SvrState state)
    {
        string svrStateStr = string.Empty; ;
        switch (state)
        {
            case SvrState.STATE0:
                svrStateStr = "异常";
                break;
            case SvrState.STATE1:
                svrStateStr = "空闲";
                break;
            case SvrState.STATE2:
                svrStateStr = "火爆";
                break;
            case SvrState.STATE3:
                svrStateStr = "新区";
                break;
            // Values outside 0–3 leave the label empty.
            default:
                break;
        }

        return svrStateStr;
    }

    //展示 可选服
    private void initSelectArea()
    {
        int svrNum = _svrList.svrnum;
        // Pages are counted from 0 to svrnum / 10 inclusive. For example, svrnum 23 gives pages 0,
        // 1 and 2, labelled "01-10", "11-20" and "21-30" and placed at y 160, 105 and 50.
        int time = svrNum / 10;
        for (int i = 0; i <= time; i++)
        {
            GameObject item = GameTool.Tool.LoadPrefab(Item_selectArea_path, _selectAreaScroll.transform);
            string msg = string.Format("{0:D2}-{1:D2}", i * 10 + 1, (i + 1) * 10);
            item.GetComponent<SelectAreaItem>().Init(msg, this);
            item.transform.localPosition = new Vector3(0, 160 - i * 55, 0);
            // SelectAreaItem parses this name back into the page index it passes to ShowServer.
            item.name = i.ToString();
        }
    }

    // Use this for initialization
    void Start()
    {
        
    }

    /// <summary>
    /// 按钮点击回调
    /// </summary>
    /// <param name="Button"></param>
    void ClickButtonEffect(GameObject Button)
    {
        string name = Button.name;
        switch (name)
        {
            case "Background":
                // Replaces the selection panel with a fresh ChangeAreaPanel under UI Root/Camera.
                Destroy(GameObject.Find("SelectAreaPanel(Clone)"));
                LoadPrefab("Prefabs/LogInSystem/ChangeAreaPanel", GameObject.Find("UI Root/Camera").transform);
                break;

            default:
                break;
        }
    }

    public void ShowServer(int index)
    {
        if(CurrentIndex !=index)
        {
            CurrentIndex = index;
            // Each page holds ten servers except page svrnum / 10, which holds the remainder. With
            // svrnum 23, page 2 shows servers 021 to 023, taken from table indices 20 to 22.
            int time = _svrList.svrnum / 10;
            int excess = _svrList.svrnum % 10;

            int maxNum = 0;
            if (time == index)
            {
                maxNum = excess;
            }
            else
            {
                maxNum = 10;
            }
            removeAllServerItem();
            for (int i = 0; i < maxNum; i++)
            {
                int serverIndex = index * 10 + i;
                GameObject item = GameTool.Tool.LoadPrefab(Item_allSvr_path, _allServerScroll.transform);
                _serverList.Add(item);
                PBServerNameProperty Pitem = _gameManager.LocalServer.PBServerNameList[serverIndex];
                string showName = string.Format("{0:D3}  {1}", serverIndex + 1, Pitem.Name);
                // The last server in the list is always labelled with STATE3, whatever its own
                // state; the others use their State value.
                if (serverIndex == _svrList.svrnum -1)
                {
                    item.GetComponent<AllSvrItem>().Init(showName, GetSvrStateWithEnum(SvrState.STATE3), this);
                }
                else
                {
                    item.GetComponent<AllSvrItem>().Init(showName, GetSvrStateWithEnum((SvrState)Pitem.State), this);
                }
                item.transform.localPosition = new Vector3(0, 160 - i * 55, 0);
                // Row names restart at 0 on each page, so they give the position within the page,
                // not the server index.
                item.name = i.ToString();

            }
        }
    }

    public void ReturnMainPage()
    {
        ReturnMainPage(null);
    }

    public void ReturnMainPage(PBServerNameProperty item)
    {
        // With no parent nothing happens, and this page is not destroyed either.
        if(_parent!=null)
        {
            _parent.gameObject.SetActive(true);
            if(item!=null)
            {
                _parent.UpdatePage(item);
                // The uid is the uin of the first svr entry with this server ID, or 0 when no
                // entry matches.
                _gameManager.UserInfo.uid = findUIDWithSvr(item.ID);
            }
            Destroy(this.gameObject);
        }
    }

    private int findUIDWithSvr(int itemID)
    {
        int id = 0;
        for(int i =0;i< _svrList.svr.Count;i++)
        {
            OneSvr itemP = _svrList.svr[i];
            if(itemP.svrid == itemID)
            {
                return itemP.uin;
            }
        }
        return id ;
    }

    private void removeAllServerItem()
    {
        // Walking from the end lets RemoveAt run without shifting entries that have not been
        // visited yet.
        for (int i = _serverList.Count -1 ; i >= 0; i--)
        {
            GameObject item = _serverList[i];
            _serverList.RemoveAt(i);
            Destroy(item);
        }
    }
    private GameObject LoadPrefab(string name, Transform parent)
    {
        UnityEngine.Object obj = Resources.Load(name);
        // The instance is parented, then its local position, rotation and scale are reset, so it
        // sits at the parent's origin at unit scale.
        GameObject go = Instantiate(obj) as GameObject;

        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.Euler(Vector3.zero);
        go.transform.localScale = Vector3.one;
        return go;
    }

    //添加按钮事件
    void AddButton()
    {
        if (GameObject.Find(return_btn_path) != null)
        {
            GameObject btn = GameObject.Find(return_btn_path);
            UIEventListener.Get(btn).onClick = ClickButtonEffect;
        }
    }

}
