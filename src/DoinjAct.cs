/// <summary>
/// 抵金活动类型(PBDoinjProperty.Type)
/// </summary>
public enum DoinjAct
{
	FUND = 6,	//月卡：服务器带结束时间
}
