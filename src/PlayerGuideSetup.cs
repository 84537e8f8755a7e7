/// <summary>
/// 功能模块引导的进度：module 为 0 表示没有引导；setup 当前步骤，totalSetup 总步骤数
/// </summary>
public class PlayerGuideSetup
{
	public int module;

	public int setup;

	public int totalSetup;
}
