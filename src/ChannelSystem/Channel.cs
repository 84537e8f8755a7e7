/*
 * Abstract base for a distribution channel's account and payment integration. It holds the
 * channel's ID and URL and declares virtual hooks for UI building, registration, login, logout,
 * reboot and payment results. Every hook here has an empty body, so a subclass overrides only the
 * steps its channel needs, and calls to the rest do nothing.
 */
using UnityEngine;

namespace ChannelSystem
{
    /// <summary>
    /// ChannelFactory.InitChannel creates the concrete subclasses, passing each one a payment URL
    /// and the build's VersionInfo.
    /// </summary>
    public abstract class Channel
    {
        protected Channel()
        {
        }

        public int ChannelID
        {
            get;
            set;
        }

        public string ChannelUrl
        {
            get;
            set;
        }

        /// <summary>
        /// 构建控制面板UI
        /// </summary>
        public virtual void BuildUI()
        {
        }

        /// <summary>
        /// 把账号平台的UI创建到指定的parent下面
        /// </summary>
        public virtual void BuildUI(GameObject parent, bool isFirst)
        {
        }

        /// <summary>
        /// 在登录界面构建Logo
        /// </summary>
        public virtual void BuildLogo()
        {
        }

        public virtual void BuildFloatSphere()
        {
        }

        public virtual void InitLoginEnv()
        {
        }

        /// <summary>
        /// 注册用户
        /// </summary>
        /// <param name="accout">账号</param>
        /// <param name="password">密码</param>
        public virtual void RegisterUser(string accout, string password)
        { 
        }

        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="accout">账号</param>
        /// <param name="passwd">密码</param>
        public virtual void Login(string accout, string passwd)
        {         
        }

        public virtual void QuitlyLogin(string accout, string passwd)
        {
        }

        public virtual void UserBind(int isbind)
        {
        }

        /// <summary>
        /// 登录成功
        /// </summary>
        public virtual void HandlerSuccessLogin(params string[] msgs)
        {
        }

        public virtual void Logout()
        {
        }

        public virtual void HandlerSuccessLognout()
        {
        }

        public virtual void Reboot()
        { 
        }

        /// <summary>
        /// 支付月卡
        /// </summary>
        public virtual void PayMonthCard()
        {
        }

        /// <summary>
        /// Receives a result string on a successful payment; HandlerFailPay takes no argument, so a
        /// failure carries no detail at this level.
        /// </summary>
        public virtual void HandlerSuccessPay(string msg)
        {
        }

        public virtual void HandlerFailPay()
        {
        }

        /// <summary>
        /// Takes an untyped params array, so the meaning and number of the items is left to each
        /// override.
        /// </summary>
        public virtual void SendExtData(params object[] data)
        {}
    }
}
