/// <summary>
/// 碎片类型(与道具 flag 相同：2 装备碎片，3 技能碎片)
/// </summary>
public enum ChipFlag
{
	CHIP_FLAG_EQUIP = 2,
	CHIP_FLAG_SKILL = 3,
}
