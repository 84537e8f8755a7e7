/// <summary>
/// 排序用：列表中的位置 id 和战斗力 value
/// </summary>
public struct FourceStruct
{
	public int id;

	public int value;
}
