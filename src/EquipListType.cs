/// <summary>
/// 装备列表分类
/// </summary>
public enum EquipListType
{
	Total,
	Attack,
	Denfence,
	Life,
}
