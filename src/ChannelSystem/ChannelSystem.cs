/*
 * Enumerates distribution channel codes, channel types and network address kinds; System is
 * imported for the Serializable attribute.
 */
using System;

namespace ChannelSystem
{
    public enum ChannelCode
    {
        /// <summary>
        /// Codes start at 1010 and rise by one, so the last member, mobilemm, is 1019.
        /// </summary>
        iphone = 1010,
        LJ,
        Safe360,
        Wanduojia,
        UC,
        BaiDu,
        Anzhi,
        HuaWei,
        XiaoMi,
        mobilemm
    }

    [Serializable]
    public enum ChannelType
    {
        Internal,
        LJSDK,
        AndroidMarket,
        Iphone,
        CrackIphone,
        PC
    }

    [Serializable]
    public enum NetType
    {
        InternalIP,
        ExternalIP
    }
}
