/// <summary>
/// TeatureOpenUIControl.AddOnePropToLocal 的道具种类
/// </summary>
public static class PropType
{
	public const int PowerPropType = 1;	//道具
}
