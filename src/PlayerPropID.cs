/// <summary>
/// SendUpdateUserInfoReq 的 flag：要服务器重发的玩家数据(按位)
/// </summary>
public enum PlayerPropID
{
	ROB_POINT = 256 | 16,	//基础信息(夺宝点)和道具(碎片)
	SKILL_ID = 2,		//技能
	DIAMOND_ID = 4,		//装备(合成装备后刷新)
	RUNE_ID = 8,		//符文
}
