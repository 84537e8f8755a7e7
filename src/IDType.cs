/// <summary>
/// GetExcelLocalStruct.GetItemIdByID 按哪种列表查表ID
/// </summary>
public enum IDType
{
	heroID,
	equipID,
	skillID,
}
