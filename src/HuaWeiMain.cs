/*
 * Receives string messages for login, reboot and payment and forwards them to ChannelManager or
 * its active channel mChannel; a failed login is only logged and a failed payment is ignored.
 */
using UnityEngine;
using ChannelSystem;

public class HuaWeiMain : MonoBehaviour
{
    void Awake()
    { }

    public void Login(string msg)
    {
        Debug.Log("login ....");
        ChannelManager.Instance.mChannel.Login(string.Empty, string.Empty);
    }

    public void HandlerSuccessLogin(string uid)
    {
        if (!string.IsNullOrEmpty(uid))
        {
            Debug.Log("login succeeded: uid=" + uid);
            // Null or empty uids are dropped; the uid fills slot 0 of the six-slot array.
            ChannelManager.Instance.HandlerSuccessLogin(new string[] { uid, null, null, null, null, null });
        }
    }

    public void HandlerFailLogin(string msg)
    {
        Debug.Log("HandlerFailLogin:" + msg);

    }

    public void Reboot(string msg)
    {
        Debug.Log("Reboot:");
        ChannelManager.Instance.mChannel.Reboot();
    }

    public void HandlerSuccessPay(string amount)
    {
        ChannelManager.Instance.mChannel.HandlerSuccessPay(amount);
    }

    public void HandlerFailPay()
    {

    }

}
