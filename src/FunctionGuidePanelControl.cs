/// <summary>
/// 功能引导界面（Prefabs/NewlbeLead/FunctionGuidePanel）
/// </summary>
public class FunctionGuidePanelControl
{
	// 引导界面所在的层
	public enum FunctionGuidePanelType
	{
		UnderInfomation = 9,
	}
}
