/*
 * Kinds of battle messages that an entity's states can receive.
 */
namespace BattleSystem
{
	/// <summary>
	/// 战斗消息类型
	/// </summary>
	public enum MessageType
	{
		Heal,                   //战斗结束加血
		SuperATK,               //使用必杀技能
		AUTO_BATTLE_BeHited     //能量大招伤害(伤害值在BaseProperty.msgValue)
	}
}
