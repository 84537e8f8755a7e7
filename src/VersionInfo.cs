/// <summary>
/// 版本号信息
/// </summary>
public class VersionInfo
{
    /// <summary>
    /// channelID is what LoLChannel and UCChannel copy into ChannelID; every property starts at
    /// zero until it is set.
    /// </summary>
    public VersionInfo() { }

    /// <summary>
    /// 平台
    /// </summary>
    public int platform { set; get; }

    /// <summary>
    /// 渠道id
    /// </summary>
    public int channelID { set; get; }

    /// <summary>
    /// 大版本号
    /// </summary>
    public int versionBigCode { set; get; }

    /// <summary>
    /// 小版本号
    /// </summary>
    public int versionSmallCode { set; get; }
}
