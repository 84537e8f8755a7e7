/// <summary>
/// 累计活动中的一档奖励：isTotal 已达成，hasGet 已领取
/// </summary>
public class TotoalDoinjOneAct
{
	public int giftid;

	public int isTotal;

	public int hasGet;
}
