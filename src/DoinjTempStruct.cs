using System.Collections.Generic;
using GameData;

/// <summary>
/// 同一抵金活动表项下的各档活动，按 id 排序
/// </summary>
public class DoinjTempStruct
{
	public List<DoinjStruct> doinjTemp;
}
