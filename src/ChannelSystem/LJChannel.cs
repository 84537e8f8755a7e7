/*
 * On a successful login, forwards the message fields and the stored platform to the login server.
 */
namespace ChannelSystem
{
    /// <summary>
    /// LJ 渠道：登录成功后把渠道号和 token 一起交给账号服务器，商品和购买同内部渠道
    /// </summary>
    public class LJChannel : LoLChannel
    {
        public LJChannel(string url, VersionInfo versionInfo) : base(url, versionInfo)
        {
        }

        public override void HandlerSuccessLogin(params string[] msgs)
        {
            // Uses fields 0, 2 and 3, so msgs needs at least four entries or the indexing throws.
            GameManager.Instance.NetworkManager.SendLoginServer(msgs[0], GameManager.Instance.UserInfo.platform, msgs[2], msgs[3], string.Empty);
        }
    }
}
