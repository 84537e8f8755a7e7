using System.Collections.Generic;

/// <summary>
/// 一个累计活动：累计值 val 和各档奖励(顺序同表中 Need)
/// </summary>
public class TotaldoinjStruct
{
	public int actid;

	public int val;

	public List<TotoalDoinjOneAct> actGiftInfo = new List<TotoalDoinjOneAct>();
}
