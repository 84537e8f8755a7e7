/// <summary>
/// 抵购有礼中一个礼包的购买次数
/// </summary>
public class OneBuyInfo
{
	public int buyid;

	public int buyNum;
}
