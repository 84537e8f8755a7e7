/*
 * For this channel, register and login requests go to the account server with the channel ID,
 * after a loading view is shown. Quick login goes through ChannelManager. An account that is not
 * bound sees the bind panel instead of going on.
 */
using UnityEngine;

namespace ChannelSystem
{
    /// <summary>
    /// 苹果渠道：账号的注册、登录、绑定走账号服务器（回复由 ChannelManager 处理），商品和购买同内部渠道
    /// </summary>
    public class IphoneChanel : LoLChannel
    {
        public IphoneChanel(string url, VersionInfo versionInfo) : base(url, versionInfo)
        {
        }

        public override void RegisterUser(string accout, string password)
        {
            // The loading view is shown before the request is sent.
            ChannelManager.Instance.LoadLoading();
            GameManager.Instance.NetworkManager.SendRegisterUserByIphone(accout, password, ChannelID);
        }

        public override void Login(string accout, string passwd)
        {
            ChannelManager.Instance.LoadLoading();
            GameManager.Instance.NetworkManager.SendLoginrByIphone(accout, passwd, ChannelID);
        }

        /// <summary>
        /// 快速登录用设备号作账号；经 ChannelManager 登录，它记下账号密码，回复到了再用
        /// </summary>
        public override void QuitlyLogin(string accout, string passwd)
        {
            // This calls ChannelManager.Login instead of this class's Login directly.
            ChannelManager.Instance.Login(accout, passwd);
        }

        /// <summary>
        /// 没有绑定过的账号先打开绑定界面，绑定界面可跳过进入选服
        /// </summary>
        public override void UserBind(int isbind)
        {
            // isbind 0 shows the bind panel. If the login panel is missing, even an unbound
            // account falls through to the base handling.
            if (isbind == 0 && LogInPanelMgr.mInstance != null)
            {
                LogInPanelMgr.mInstance.bindUserPanel.SetActive(true);
            }
            else
            {
                base.UserBind(isbind);
            }
        }
    }
}
