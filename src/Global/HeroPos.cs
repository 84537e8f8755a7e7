namespace Global
{
	/// <summary>
	/// 英雄站位分类
	/// </summary>
	public enum HeroPos
	{
		total,
		forward,
		middle,
		back,
	}
}
