namespace RechargeSystem
{
    /// <summary>
    /// 充值界面的网络部分：界面打开时玩家信息请求失败的回复到这里（GameBehaviour 弹出错误提示）
    /// </summary>
    public class RechargePageManager : GameBehaviour
    {
    }
}
