/*
 * Prepares login for this channel. It records the channel as the platform, shows the server-choice
 * panel if the login panel exists, then starts SDK login. Account and password are never used.
 */
namespace ChannelSystem
{
    /// <summary>
    /// 华为渠道：登录界面由SDK提供，登录结果经 HuaWeiMain 交给 ChannelManager，这里进入选服并请SDK登录；商品和购买同内部渠道
    /// </summary>
    public class HuaWeiChannel : LoLChannel
    {
        public HuaWeiChannel(string url, VersionInfo versionInfo) : base(url, versionInfo)
        {
        }

        public override void InitLoginEnv()
        {
            GameManager.Instance.UserInfo.platform = ChannelID;
            if (LogInPanelMgr.mInstance != null)
            {
                LogInPanelMgr.mInstance.SetActive("ChangeAreaPanel", true);
            }
            // Empty strings are passed because Login ignores its arguments.
            Login(string.Empty, string.Empty);
        }

        public override void Login(string accout, string passwd)
        {
            // 登录在SDK的界面完成，不用内部渠道的登录；结果由SDK发给 HuaWeiMain
            HuaWeiSdk.login();
        }
    }
}
