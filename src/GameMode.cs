/// <summary>
/// 游戏模式
/// </summary>
public enum GameMode
{
	OfficialNetworkMode,	//正式联网
	DebugMode,				//单机调试
	TestSkillMode,			//测试战斗技能
	TestDataMode,			//测试数据模式
	/// <summary>
	/// This alias shares the value 0 with OfficialNetworkMode, so a switch or a comparison cannot
	/// tell the two apart.
	/// </summary>
	GameMode = OfficialNetworkMode,	//正式游戏(战斗里读玩家数据)
}
