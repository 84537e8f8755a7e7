/*
 * Builds the Channel object for a build. InitChannel first picks a payment URL from the numeric
 * channel code in VersionInfo and starts the profiler tool on mobile platforms. It then constructs
 * a subclass chosen by ChannelType and passes it that URL and the VersionInfo. AndroidMarket
 * builds get a second dispatch on the same channel code through SelectAndroidChannel. Any type or
 * code without a case yields null, so callers must be ready for a null channel.
 */
using UnityEngine;
namespace ChannelSystem
{
    public class ChannelFactory
    {
        /// <summary>
        /// 根据构建渠道包选择的渠道类型进行相应初始化， 同时为该渠道选择合适的支付方式
        /// </summary>
        public static Channel InitChannel(ChannelType channelType, VersionInfo versionInfo)
        {
            // The URL depends on versionInfo.channelID rather than on channelType, so two builds
            // of the same type can send payments to different endpoints.
            string paymentUrl = SelectUrl(versionInfo.channelID);

            if (Application.isMobilePlatform)
            {
                // The profiler is keyed by the enum name of the channel type and is started before
                // any channel constructor runs.
                ChannelManager.Instance.profilerTool.Init(channelType.ToString());
            }

            // 各渠道的sdk初始化，根据构建包选择的渠道以及传入的参数选择合适的支付方式
            switch (channelType)
            {
                case ChannelType.Internal:
                    return new LoLChannel(paymentUrl, versionInfo);
                case ChannelType.LJSDK:
                    return new LJChannel(paymentUrl, versionInfo);
                case ChannelType.Iphone:
                    return new IphoneChanel(paymentUrl, versionInfo);                
                case ChannelType.AndroidMarket:
                    return SelectAndroidChannel(paymentUrl, versionInfo);
                // Uses the same class as Iphone, so both types behave identically from here on.
                case ChannelType.CrackIphone:
                    return new IphoneChanel(paymentUrl, versionInfo);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Casts channelID to ChannelCode and handles only two codes; any other code leaves channel
        /// null, and InitChannel returns that null as it is.
        /// </summary>
        private static Channel SelectAndroidChannel(string url, VersionInfo versionInfo)
        {
            Channel channel = null;
            switch ((ChannelCode)versionInfo.channelID)
            { 
                case ChannelCode.UC:
                    channel = new UCChannel(url, versionInfo);
                    break;
                case ChannelCode.HuaWei:
                    channel = new HuaWeiChannel(url, versionInfo);
                    break;
                default:
                    break;
            }

            return channel;
        }

        // 不同渠道对应不同的地址
        private static string SelectUrl(int Code)
        {
            ChannelCode code = (ChannelCode)Code;
            string Url = "http://203.0.113.10/GamePay/index.php/LJPay/OnPay/?";
            switch (code)
            {
                case ChannelCode.LJ:
                    Url = "http://203.0.113.10/GamePay/index.php/LJPay/OnPay/?";
                    break;
                case ChannelCode.iphone:
                    Url = "http://203.0.113.10/GamePay/index.php/AppstorePay/OnPay/?";
                    break;
                case ChannelCode.Anzhi:
                    Url = "http://203.0.113.10/GamePay/index.php/LJPay/OnPay/?";
                    break;
                case ChannelCode.BaiDu:
                    Url = "http://203.0.113.10/GamePay/index.php/LJPay/OnPay/?";
                    break;
                case ChannelCode.Safe360:
                    Url = "http://203.0.113.10/GamePay/index.php/LJPay/OnPay/?";
                    break;
                case ChannelCode.UC:
                    Url = "http://203.0.113.10/GamePay/index.php/ucPay/OnPay/?";
                    break;
                case ChannelCode.HuaWei:
                    Url = "http://203.0.113.10/GamePay/index.php/huaweiPay/OnPay/?";
                    break;
                case ChannelCode.Wanduojia:
                    Url = "http://203.0.113.10/GamePay/index.php/LJPay/OnPay/?";
                    break;
                case ChannelCode.XiaoMi:
                    Url = "http://203.0.113.10/GamePay/index.php/LJPay/OnPay/?";
                    break;
                case ChannelCode.mobilemm:
                    Url = "http://203.0.113.10/GamePay/index.php/LJPay/OnPay/?";
                    break;
                default:
                    break;
            }
            return Url;
        }
    }
}
