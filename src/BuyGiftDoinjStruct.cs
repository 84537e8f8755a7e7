/*
 * A gift activity's id plus an empty list of per-pack purchase entries.
 */
using System.Collections.Generic;

/// <summary>
/// 一个抵购有礼活动：每个礼包的购买次数
/// </summary>
public class BuyGiftDoinjStruct
{
	public int actid;

	public List<OneBuyInfo> buyGiftInfo = new List<OneBuyInfo>();
}
