/*
 * 选服 界面EVENT
 */
using UnityEngine;
using GameTool;
using GameData;
using lolprotocol;

/// <summary>
/// One row in a server list. Init colours the name and state text by the server's state and makes a
/// click report the server's ID to a callback.
/// </summary>
public class ServerNameItem : MonoBehaviour
{
    /// <summary>
    /// Set from the data in Init and read back by the click handler from the clicked object's
    /// component.
    /// </summary>
    public int serverId;
    [SerializeField]
    private UILabel serverName;
    [SerializeField]
    private UILabel serverState;

    private enum SvrState
    {
        STATE0 = 0,
        STATE1 = 1,
        STATE2 = 2,
        STATE3 = 3,
    }

    private System.Action<int> action;

	// Use this for initialization
	void Awake () {
	
	}

    void OnDestroy()
    {
        serverName = null;
        serverState = null;
        action = null;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="data"></param>
    /// <param name="action"></param>
    public void Init(PBServerNameProperty data, System.Action<int> action)
    {
        serverName.text = GetSvrNameWithEnum((SvrState)data.State,data.Name);
        serverId = data.ID;
        serverState.text = GetSvrStateWithEnum((SvrState)data.State); 
        this.action = action;
        // The handler calls the action passed to Init, which the closure captures, and does
        // nothing when that action is null.
        UIEventListener.Get(this.gameObject).onClick = delegate (GameObject go)
        {
            // The ID is read from the clicked object's ServerNameItem; because the listener sits
            // on this.gameObject, that is this component.
            int id = go.GetComponent<ServerNameItem>().serverId;
            if (action != null)
            {
                action(id);
            }
        };
    }

    private string GetSvrStateWithEnum(SvrState state)
    {
        string svrStateStr = string.Empty;
        // Each state maps to a fixed label wrapped in NGUI colour markup, except STATE1, which is
        // plain; a State outside 0–3 gives an empty label.
        switch(state)
        {
            case SvrState.STATE0:
                 svrStateStr = "[6b6b6b]维护[-]";
                break;
            case SvrState.STATE1:
                svrStateStr = "空闲";
                break;
            case SvrState.STATE2:
                svrStateStr = "[FF0000]火爆[-]";
                break;
            case SvrState.STATE3:
                svrStateStr = "[12ff00]新区[-]";
                break;
            default:
                break;
        }

        return svrStateStr;
    }

    private string GetSvrNameWithEnum(SvrState state,string name)
    {
        string svrStateStr = string.Empty;
        switch (state)
        {
            case SvrState.STATE0:
                svrStateStr = "[6b6b6b]"+name+"[-]";
                break;
            case SvrState.STATE1:
                svrStateStr = name;
                break;
            case SvrState.STATE2:
                svrStateStr = "[FF0000]" + name + "[-]";
                break;
            case SvrState.STATE3:
                svrStateStr = "[12ff00]" + name + "[-]";
                break;
            // An unknown state returns an empty string, so the server name itself is not shown.
            default:
                break;
        }

        return svrStateStr;
    }
}
