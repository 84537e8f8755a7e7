namespace RechargeSystem
{
    /// <summary>
    /// 充值界面的网络部分：充值后刷新的玩家信息回到这里，成功时刷新界面
    /// </summary>
    public class RechargePageManager : GameBehaviour
    {
        protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
        {
            GetComponent<RechargeUIControl>().RefreshAllUI();
        }
    }
}
