/*
 * Keeps a heartbeat with the server and decides when the link counts as lost. Init starts three
 * repeating invokes: one sends heartbeats, one checks device reachability, and one ages
 * _heatBeatTimer. A reply with errno 0, or a call to ResetHeatBeatTimer, sets the timer back to 0.
 * Past HeatBeat_Interval the aging step asks NetworkManager to reconnect. Past three intervals, or
 * when the device has no network, lostConnect stops all three invokes and shows a warning whose
 * button reloads the game.
 */
using UnityEngine;
using System.Collections;
using XTool;
using UnityNetwork;
using Common;
//心跳包机制


public class HeatBeat : GameBehaviour
{
    public static string ReconnectPath = "Prefabs/Common/ReconnectPanel";
    //网络链接心跳时间
    public static float HeatBeat_Interval = 120f;
    //心跳计时 
    public static float HeatBeat_Once = 5f;
    public NetworkManager networkManager;
    public static float Reachability_Interval = 60f;
    /// <summary>
    /// Seconds since the last successful reply, grown by HeatBeat_Once on each aging tick.
    /// </summary>
    [SerializeField]
    float _heatBeatTimer = 0.0f;

    void Start()
    {

    }
    /// <summary>
    /// Start does nothing, so no timer runs until Init is called. The invokes are looked up by
    /// method name, so renaming those methods silently stops them.
    /// </summary>
    public void Init()
    {
        // All timers fire at time zero, and the explicit call below sends one more heartbeat
        // right away.
        InvokeRepeating("beginTheHeatBeat", 0f, HeatBeat_Interval);
        InvokeRepeating("checkSelfNetwork", 0f, Reachability_Interval);
        InvokeRepeating("HeatBeatTimer", 0f, HeatBeat_Once);
        beginTheHeatBeat();
    }
    void checkSelfNetwork()
    {
        switch (Application.internetReachability)
        {
            case NetworkReachability.NotReachable:
                XDebug.Log("网络不稳定");
                lostConnect();
                break;
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                break;
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                break;
        }
    }
    void HeatBeatTimer()
    {
        if (networkManager != null)
        {
            // Example with no replies: the check runs before the add, so the tick that sees 125
            // starts one Reconnect per 5-second tick, and the tick that sees 365 calls
            // lostConnect.
            if (_heatBeatTimer > HeatBeat_Interval * 3)
            {
                lostConnect();

                EndLoad();
            }
            else if (_heatBeatTimer > HeatBeat_Interval)
            {
                if (networkManager != null)
                {
                    networkManager.Reconnect();
                }
                EndLoad();
                XDebug.Log("网络不稳定");

            }
            // The timer only ages while a user with nonzero uid is logged in, so before login
            // neither threshold can be reached.
            if (GameManager.Instance.UserInfo != null && GameManager.Instance.UserInfo.uid != 0)
            {
                _heatBeatTimer += HeatBeat_Once;

            }
        }


    }
    void badNetWork()
    {
    }

    void lostConnect()
    {

        // Cancelling first means the warning is raised once and nothing more runs here until Init
        // is called again.
        CancelInvoke("beginTheHeatBeat");
        CancelInvoke("HeatBeatTimer");
        CancelInvoke("checkSelfNetwork");
        XDebug.Log("LoseSever");
        
        System.Action action = () =>
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
            GameManager.Instance.reloadGame();
            return;
        }; 
        GameTool.Tool.CreateWarnView("温馨提示", "确定", "心跳包检测出网络异常,请重新登入!", action);
    }

    //客户端收到心跳包返回
    public void handleHeatBeat(lolprotocol.SCPackage packet)
    {
        int resultID = packet.head.errno;
        switch (resultID)
        {
            // Only errno 0 counts as a live link; any other code leaves the timer running.
            case 0:
                {
                    string s = string.Format("Receive-[HeatBeat]");
                    XDebug.Log(s);
                    _heatBeatTimer = 0;

                }
                break;
            default:
                break;
        }
    }

    //客户端向服务器发送心跳包
    public void beginTheHeatBeat()
    {
        if (GameManager.Instance.UserInfo != null && GameManager.Instance.UserInfo.uid != 0)
        {
            string s = string.Format("Send-[HeatBeat]");
            XDebug.Log(s);
            networkManager.SendHeatBeat(GameManager.Instance.UserInfo.uid);
        }
    }

    //重置心跳包
    public void ResetHeatBeatTimer()
    {
        _heatBeatTimer = 0;

    }

    IEnumerator IE_sendPackage()
    {
        networkManager.SendHeatBeat(GameManager.Instance.UserInfo.uid);
        yield return 0;
    }
}
