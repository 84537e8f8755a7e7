/// <summary>
/// 功能开启表的 moduleID
/// </summary>
public enum FucOpenType
{
	PyvpOpenType = 3,	//庭院(部落战)，开启时送铜军徽
}
