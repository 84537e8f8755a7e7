/*
 * Drives the server-selection page that comes before entering the game. Init takes the server-list
 * reply and picks the account's last server as the selection. It sets the player uid and the
 * connection address, fills the name and state labels, and builds one clickable row per server.
 * Changing the selection sends a near-login request, and the choose-server reply sets the uid
 * again from the account's entry for that server. The start button resets the login connection to
 * the chosen address. The online-count reply then either registers a new role (uid 0) or opens the
 * loading screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Common.Audio;
using GameData;
using XTool;
using System;
using lolprotocol;
using GameTool;
using Common;
using Common.CachePool;
using JalbeRex.UI;
using ChannelSystem;


public class ChangeAreaPageControl : GameBehaviour
{
	/// <summary>
	/// Level table read in Start, used only by SetAreaAndGrade to turn the player's total exp into
	/// a level and progress values.
	/// </summary>
	private PBLv LocalLvInfo;

	void Awake()
	{
		// Handles layout adaptation for this page's objects.
		base.gameObject.AddComponent<Adapter>();
	}

	void Start () 
	{
		LocalLvInfo = GameManager.Instance.LocalLv;
		// Buttons are looked up by scene path, so the page prefab must already be instantiated
		// under its "(Clone)" name before Start runs.
		AddAllButton();
		
		SetAreaAndGrade();
	}

    void OnDestroy()
    {
        // Stops any pending Invoke of the server-state poll so it cannot fire on a destroyed page.
        CancelInvoke("invoke_dosomething");
        LocalLvInfo = null;
        _ServerLabel = null;
        svrList = null;
        _serverItem = null;
        _ServerState = null;
        selectAreaPanel = null;
        uiGrid = null;
        serverItem = null;
        serverListObj = null;
        // Dropping the references first lets the unload reclaim assets that only this page held.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// The last segment of each path is the button's object name, which ClickButtonEffect switches
    /// on.
    /// </summary>
    string start_btn_path = "ChangeAreaPanel(Clone)/StartButton";
	string select_btn_path = "ChangeAreaPanel(Clone)/BottomPanel/SelectArea";
	string return_btn_path = "ChangeAreaPanel(Clone)/BGPanel";
	public UILabel _ServerLabel;
	public UILabel _ServerState;
	public GameObject selectAreaPanel ;
	public UIGrid uiGrid ;
	public GameObject serverItem;

	public BoxCollider BGPanel;

	SCSvrList svrList = null;
	PBServerNameProperty _serverItem= null;
    /// <summary>
    /// Mirrors the integer State field of a server entry. It picks both the state text and the
    /// color tag of the name label; values outside 0–3 produce an empty string.
    /// </summary>
    public enum SvrState
    {
        STATE0 = 0,
        STATE1 = 1,
        STATE2 = 2,
        STATE3 = 3
    }

	/// <summary>
	/// Must run before any row click or choose-server reply, because both read svrList and the rows
	/// it builds.
	/// </summary>
	public void Init(SCSvrList svrList)
	{
		this.svrList = svrList;
        foreach (var item in svrList.svr)
        {
            XTool.XDebug.Log("svrid:" + item.svrid + ",uid:" + item.uin);

        }
		// When the account has no role on its last server (none in its list), the last server ID is
		// still used, with uin 0. A uid of 0 later makes the online-count reply send a registration
		// request instead of entering the game.
		OneSvr oneSvr = new OneSvr();
		if (svrList.svr.Exists(a => a.svrid == svrList.lastsvr))
		{
			oneSvr = svrList.svr.Find(a => a.svrid == svrList.lastsvr);
		}
		else
		{
			oneSvr.svrid = svrList.lastsvr;
			oneSvr.uin = 0;
		}

		
		_serverItem = GameTool.Tool.GetSvrItemWithID(oneSvr.svrid,GameManager.Instance.LocalServer );
		// The uid tracks the selected server; it is replaced again when a choose-server reply
		// arrives.
		GameManager.Instance.UserInfo.uid = oneSvr.uin;
		// If the last server ID is missing from the local server table, the address and labels
		// stay as they were, but the list is still built.
		if (_serverItem != null)
		{
			GameManager.Instance.IP = _serverItem.Ip;
			GameManager.Instance.Port= _serverItem.Port;
			UpdateSvrName((SvrState)_serverItem.State,_serverItem.Name);
			UpdataSvrState(_serverItem.State);
		}

        XTool.XDebug.Log("获取上一次登入过服务器ID:" + oneSvr.svrid + ",uid: " + GameManager.Instance.UserInfo.uid);

		// The background collider closes the server list on click. It is switched on here only for
		// these two channel types, and ClickButtonEffect switches it off again.
		if(ChannelManager.Instance.channelType == ChannelType.PC || ChannelManager.Instance.channelType == ChannelType.Iphone)
		{
			BGPanel.enabled = true;
		}

        InitServerList();
	}
	/// <summary>
	/// Unlike a row click, this updates only the name label. It leaves the state label and the list
	/// panel unchanged.
	/// </summary>
	public void UpdatePage(PBServerNameProperty item )
	{
        if (item != null)
        {
            UpdateSvrName((SvrState)item.State, item.Name);
	        // This sends the ID of the new item.
	        if (_serverItem == null || _serverItem.ID != item.ID)
	        {
	            LoadNetWork();
	            GameManager.Instance.NetworkManager.SendNearLoginServer(item.ID, GameManager.Instance.UserInfo);
	        }  

            _serverItem =  item;

        }
	}

	int findUIDWithSvr(PBServerNameProperty item)
	{
		int uid = 0;

		return uid;
	}



	public void UpdateSvrName(SvrState state , string name)
	{
		if (_ServerLabel != null)
			_ServerLabel.text = GetSvrNameWithEnum(state, name);
		
	}

	/// <summary>
	/// Takes the raw int so callers can pass a server's State field directly.
	/// </summary>
	void UpdataSvrState(int state)
	{
		if (_ServerState != null)
			_ServerState.text = GetSvrStateWithEnum((SvrState)state);
	}

	/// <summary>
	/// Text is wrapped in NGUI color tags ([rrggbb]...[-]), except state 1, which is plain.
	/// </summary>
	string GetSvrStateWithEnum(SvrState state)
	{
		string str = string.Empty;

		switch (state)
		{ 
		    case SvrState.STATE0:
				str =	"[6b6b6b]维护[-]";
				break;
			case SvrState.STATE1:
				str = "空闲";
				break;
			case SvrState.STATE2:
				str = "[FF0000]火爆[-]";
				break;
            case SvrState.STATE3:
				str = "[12ff00]新区[-]";
		        break;
			default:
				break;
		}

		return str;
	}

	/// <summary>
	/// Same color per state as GetSvrStateWithEnum, applied around the server's name. For example,
	/// state 2 with name "A" gives "[FF0000]A[-]".
	/// </summary>
	string GetSvrNameWithEnum(SvrState state ,string name)
	{
		string str = string.Empty;
		
		switch (state)
		{
		case SvrState.STATE0:
			str =	"[6b6b6b]" + name + "[-]";
			break;
		case SvrState.STATE1:
			str = name;
			break;
		case SvrState.STATE2:
			str = "[FF0000]" + name + "[-]";
			break;
		case SvrState.STATE3:
		    str = "[12ff00]" + name + "[-]";
				break;
			default:
				break;
		}
		
		return str;

	}

	List<GameObject> serverListObj = new List<GameObject>();


	//在第一次登入游戏的时候生成区服列表
	void InitServerList()
	{
		// Row click handler. The request carries the clicked server's ID; _serverItem is replaced
		// at the end.
		Action<int> GetIDFunction = (id) =>
		{
			GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
			PBServerNameProperty item = GameManager.Instance.LocalServer.PBServerNameList.Find(a => a.ID == id);
				if (item != null)
				{
					// The comparison uses the old _serverItem, so it must run before the
					// assignment at the end. Clicking the already selected server only refreshes
					// the labels and closes the panel.
					if (_serverItem == null || _serverItem.ID != item.ID)
					{
						LoadNetWork();
					    GameManager.Instance.NetworkManager.SendNearLoginServer(item.ID, GameManager.Instance.UserInfo);
					}

					UpdateSvrName((SvrState)item.State,item.Name);
					UpdataSvrState(item.State);
					selectAreaPanel.SetActive(false);
					_serverItem = item;
				}
		};


		// Old rows are destroyed before the list is cleared, so a rebuild leaves no orphaned rows.
		DestroyAllServerObj();
		serverListObj.Clear();
		List<PBServerNameProperty> serverList = GameManager.Instance.LocalServer.PBServerNameList;

	    // Shows only the first svrnum servers of the local table, capped at the table size. With
	    // svrnum 12 and 8 entries, 8 rows are built.
	    int maskSrvNum = svrList.svrnum;
        if (maskSrvNum >= serverList.Count)
        {
            maskSrvNum = serverList.Count;
        }
		

	
		for (int i = 0, imax = maskSrvNum; i < imax; ++i)
		{
		
			GameObject temp = NGUITools.AddChild(uiGrid.gameObject, serverItem);
			// Rows are stacked 46 units apart downward (row 3 at y = -138). uiGrid.Reposition then
			// applies the grid's own layout.
			temp.transform.localPosition = new Vector3(0 , -46 * i , 0);
			temp.GetComponent<ServerNameItem>().Init(serverList[i] , GetIDFunction);

			temp.SetActive(true);
			serverListObj.Add(temp);
		}
		uiGrid.Reposition();
		// Scrolls the enclosing scroll view back to its start after the rows change.
		NGUITools.FindInParents<UIScrollView>(uiGrid.gameObject).ResetPosition();

		serverList = null;
	}


	void DestroyAllServerObj()
	{
		for (int i = 0, imax = serverListObj.Count; i < imax; ++i)
		{
			GameObject.Destroy(serverListObj[i]);
		}

	}



	void ClickButtonEffect(GameObject Button )
	{
		string temp = Button.name;

		GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);


		// Dispatches on the clicked object's name, so renaming a button in the prefab silently
		// stops its handling.
		switch (temp)
		{
		case "StartButton":
					if (_serverItem != null)
					{
						XTool.XDebug.Log("当前选择的服务器ID: " + _serverItem.ID + " ,uid:" + GameManager.Instance.UserInfo.uid);
						GameManager.Instance.IP = _serverItem.Ip;
						GameManager.Instance.Port = _serverItem.Port;
						GameManager.Instance.UserInfo.serverID = _serverItem.ID ;
                        // The selection is final here. Address and server ID are copied to
                        // GameManager and the login connection is reopened on them.
                        GameManager.Instance.NetworkHandle.ResetLoginNetWork(_serverItem.Ip, _serverItem.Port);
					}
				else
                {
                    Debug.Log("_serveritem is  null");
					// With no server selected (the last server was not in the local table and
					// nothing was clicked), the game is reloaded.
					GameManager.Instance.reloadGame();
				}

				break;
		case "SelectArea":
				selectAreaPanel.SetActive(!selectAreaPanel.activeSelf);
				break;
		case "BGPanel":	
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
				BGPanel.enabled = false; 
				selectAreaPanel.SetActive(false);
				break;
            
			default:
				break;

		}
	}
        
	
	protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
	{
		switch (packet.head.cmd)
		{
			case CS_CMD.CS_REQ_CMD_ONLINE_NUM_REQ:
                // uid 0 means the account has no role on the chosen server, so a registration
                // request is sent instead of entering the game.
                if (GameManager.Instance.UserInfo.uid == 0)
                {
                    XTool.XDebug.Log("Register Platfomr:" + GameManager.Instance.UserInfo.platform);
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendRegisteReq(GameManager.Instance.UserInfo.account, GameManager.Instance.UserInfo.password, GameManager.Instance.UserInfo.platform);
                }
                else
                {
                    EnterMainScreen();
                }
				break;
            case CS_CMD.CS_REQ_CMD_REGISTE:
                // The uid assigned to the new role comes from the reply header.
                GameManager.Instance.UserInfo.uid = packet.head.uid;
                XTool.XDebug.Log("新号注册uid: " + GameManager.Instance.UserInfo.uid);
                EnterMainScreen();
                break;
            case CS_CMD.CS_REQ_CMD_CHOSE_SVR:
                    XTool.XDebug.Log("前一次的UID: " + GameManager.Instance.UserInfo.uid);
                        // Matches against the current _serverItem, not the ID carried by the
                        // request. A later click before the reply arrives therefore determines
                        // which uid is used.
                        OneSvr svr = svrList.svr.Find(a => a.svrid == _serverItem.ID);
                        if (svr != null)
                        {
                            GameManager.Instance.UserInfo.uid = svr.uin;
                        }
                        else
                        {
                            // The account has no role on this server; the online-count reply will
                            // then trigger registration.
                            GameManager.Instance.UserInfo.uid = 0;
                        }
                    XTool.XDebug.Log("当前选择的服务器ID: " + _serverItem.ID + " ,uid:" + GameManager.Instance.UserInfo.uid);
                    GameManager.Instance.IP = _serverItem.Ip;
                    GameManager.Instance.Port = _serverItem.Port;
                    GameManager.Instance.UserInfo.serverID = _serverItem.ID;
                break;
			default:
				break;
		}
	}

    protected override void onMessageFailCallback(NET_MSG_NAME name )
    {
        switch (name)
        {
            // Verification and registration failures are ignored here without logging; any other
            // message name logs an error.
            case NET_MSG_NAME.VERIFY_REQ:
                break;
            case NET_MSG_NAME.REGISTE_REQ:
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

	void EnterMainScreen()
	{
        // Unity defers Destroy to the end of the frame, so the remaining lines still run on this
        // component.
        GameObject.Destroy(this.gameObject);
        GameObject loadingScene = LoadPrefab(SceneLoadingComponent.SceneLoadingPath, GameObject.Find("UI Root").transform);
        LoadingPageControl loadingPageControl = loadingScene.AddComponent<LoadingPageControl>();
	    loadingPageControl.loginGame(); 

        // Reports the login to the channel's profiler with the final uid and platform.
        ChannelManager.Instance.profilerTool.LoginObserve(GameManager.Instance.UserInfo.uid.ToString(), GameManager.Instance.UserInfo.platform.ToString());

	}

	/// <summary>
	/// Server-state poll run by name through Invoke; OnDestroy cancels it. If sending throws, a
	/// warning dialog is shown whose confirm action plays a click sound and reloads the game.
	/// </summary>
	public void invoke_dosomething()
	{
        Debug.Log("invoke something");
		try
		{
			LoadNetWork();
			GameManager.Instance.NetworkManager.SendServerStateReq(); 
		}
		catch (Exception e)
		{
				Action loadDefaultView = () =>
				{
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);

                GameManager.Instance.reloadGame();
			};
			GameTool.Tool.CreateWarnView("服务器异常", "确定", "请重新登录!", loadDefaultView);
		}
	}

	IEnumerator OnLoadingEvent(UISlider slider)
	{
		XTool.XDebug.StartTimer();
		yield return 0;
		XTool.XDebug.EndTimer();
	}
	
	IEnumerator loadAllSpine(UISlider slider, float addValue)
	{
		List<PBHeroItem> list = GameManager.Instance.LocalHero.heroList;

		PathologicalGames.SpawnPool pool = GameManager.Instance.MySpawnPool;

		for (int i = 0, imax = list.Count; i < imax; i++)
		{
            PBHeroItem item = list[i];

		    PathologicalGames.PrefabPool prefab = CachePoolHelper.GetSpinePrefab(item.Model,
                "Prefabs/BattleScene/Actor",pool);

		    if (prefab != null)
            {
                CachePoolHelper.CachePrefabObjectWithPool(pool, prefab);
                slider.value = i * 1f / imax;
            }
			
			yield return 0;
			
		}
		slider.value = 1f;
	}

    /// <summary>
    /// Resets the local transform so the instance sits at the parent's origin with no rotation and
    /// unit scale.
    /// </summary>
    protected override GameObject LoadPrefab(string name, Transform parent)
    {
        GameObject TemplateGameObject = Resources.Load(name) as GameObject;
        GameObject obj = Instantiate(TemplateGameObject) as GameObject;
        obj.transform.parent = parent;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
        obj.transform.localScale = Vector3.one;
        return obj;
    }

    /// <summary>
    /// Finds the level whose exp range holds the player's total exp. It uses each entry's AddExp as
    /// the threshold where that level ends. Example: level 1 AddExp 100, level 2 AddExp 250 and exp
    /// 180 give lv 2, currentEXP 80 and a need equal to level 2's Exp.
    /// </summary>
    void SetAreaAndGrade()
    {
        for (int i = 0; i < LocalLvInfo.lvList.Count; i++)
        {
            if (LocalLvInfo.lvList[i].ID == 1 && GameManager.Instance.UserInfo.exp < LocalLvInfo.lvList[i].AddExp)
            {
                GameManager.Instance.UserInfo.lv = LocalLvInfo.lvList[i].ID;
                GameManager.Instance.UserInfo.currentEXP = GameManager.Instance.UserInfo.exp;
                GameManager.Instance.UserInfo.currentNeedEXP = LocalLvInfo.lvList[i].Exp;
                break;
            }
            else if (LocalLvInfo.lvList[i].ID == 60 && GameManager.Instance.UserInfo.exp >= LocalLvInfo.lvList[i].AddExp)
            {
                GameManager.Instance.UserInfo.lv = LocalLvInfo.lvList[i].ID;
                GameManager.Instance.UserInfo.currentEXP = LocalLvInfo.lvList[i].Exp;
                GameManager.Instance.UserInfo.currentNeedEXP = LocalLvInfo.lvList[i].Exp;
                break;
            }
            else
            {
                // The entry one level below supplies the lower bound of this level's range and the
                // amount subtracted for currentEXP.
                int ID = LocalLvInfo.lvList[i].ID - 1;
                for (int j = 0; j < LocalLvInfo.lvList.Count; j++)
                {
                    if (LocalLvInfo.lvList[j].ID == ID && GameManager.Instance.UserInfo.exp >= LocalLvInfo.lvList[j].AddExp &&
                        GameManager.Instance.UserInfo.exp < LocalLvInfo.lvList[i].AddExp)
                    {
                        GameManager.Instance.UserInfo.lv = LocalLvInfo.lvList[i].ID;
                        GameManager.Instance.UserInfo.currentEXP = GameManager.Instance.UserInfo.exp - LocalLvInfo.lvList[j].AddExp;
                        GameManager.Instance.UserInfo.currentNeedEXP = LocalLvInfo.lvList[i].Exp;
                        // Exits only the inner search; the outer loop keeps checking the remaining
                        // levels.
                        break;
                    }
                }
            }
        }
    }
    void AddButton(string path)
    {
        // A button missing from the scene is skipped without error.
        if (GameObject.Find(path) != null)
        {
            GameObject ClickButton = GameObject.Find(path);
            //用UIEventListener接口注册点击事件
            UIEventListener.Get(ClickButton).onClick = ClickButtonEffect;
        }
    }
    void AddAllButton()
    {
        AddButton(start_btn_path);
        AddButton(return_btn_path);
        AddButton(select_btn_path);
    }
}
