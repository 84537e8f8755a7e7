/*
 * Keeps the running module guide in GameManager.PlayerGuideSetupData, where setup counts the steps
 * already done. SetModelGuideSetup or InitRestartPanel starts a guide, and InitNormalPanel shows
 * the tip for the current step from the local guide table. ControlModelGuideSetup advances one
 * step, reports it to the server and clears the guide after the last step. AssertRestartGuide
 * looks for an unfinished guide in the server's GuideInfo, only for types defined in
 * PlayerOpenModelState and only while no guide is running.
 */
using GameData;

/// <summary>
/// 功能开启后的模块引导：当前引导存在 GameManager.PlayerGuideSetupData，进度发给服务器(SendFunctionGuideReq)
/// </summary>
public class PlayerOpenModelGuideHelp
{
	public static PlayerOpenModelGuideHelp mInstance = new PlayerOpenModelGuideHelp();

	/// <summary>
	/// 引导模块(功能开启表的 moduleID；1~5 为 FunctionGuideControl 的芯片、星星树、庭院、星符、寄愿树)
	/// </summary>
	public enum PlayerOpenModelState
	{
		/// <summary>
		/// Starting at 6 makes the following members 7 to 10, and only these values pass the
		/// Enum.IsDefined check in AssertRestartGuide.
		/// </summary>
		ACTIVITY = 6,		//活动
		GUIDE_TASK,			//任务
		GUIDE_DONATE,		//抵金
		GUIDE_SIGN_IN,		//签到
		GUIDE_SIGN_MINE,	//符文矿
	}

	/// <summary>
	/// 引导表中该模块的步骤数
	/// </summary>
	int GetTotalSetup(int module)
	{
		// Counts table rows for this module; a module with no rows gives 0.
		int count = 0;
		foreach (PBGuideProperty item in GameManager.Instance.LocalGuide.PBGuideList)
		{
			if (item.module == module)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// 正在进行的引导，没有则为 null；星星树、庭院、星符、寄愿树(2~5)的引导由 FunctionGuideControl 一步步走，不在这里
	/// </summary>
	public PlayerGuideSetup GetModelGuideSetup()
	{
		PlayerGuideSetup guide = GameManager.Instance.PlayerGuideSetupData;
		// Module 0 and modules 2 to 5 give null. For example, modules 1 and 7 are returned, and
		// module 3 gives null.
		return (guide != null && guide.module != 0 && (guide.module < 2 || guide.module > 5)) ? guide : null;
	}

	/// <summary>
	/// 开始模块引导，从第 setup 步开始；totalSetup 为 0 时取引导表中的步骤数
	/// </summary>
	public void SetModelGuideSetup(int module, int setup, int totalSetup)
	{
		PlayerGuideSetup guide = new PlayerGuideSetup();
		guide.module = module;
		guide.setup = setup;
		// A totalSetup of 0 or less falls back to the table's row count for the module.
		guide.totalSetup = totalSetup > 0 ? totalSetup : GetTotalSetup(module);
		GameManager.Instance.PlayerGuideSetupData = guide;
	}

	/// <summary>
	/// 上次没走完的引导(服务器记录的 GuideInfo)：没有正在进行的引导时，返回第一个未完成的本类模块引导，否则 null
	/// </summary>
	public PlayerGuideSetup AssertRestartGuide()
	{
		if (GetModelGuideSetup() != null)
		{
			return null;
		}
		foreach (OneUserGuide item in GameManager.Instance.GuideInfo.oneguide)
		{
			if (!System.Enum.IsDefined(typeof(PlayerOpenModelState), item.type))
			{
				continue;
			}
			int total = GetTotalSetup(item.type);
			// item.num is the number of steps already done. For example, num 2 of 4 resumes with
			// setup 2, which InitNormalPanel shows as table row num 3.
			if (item.num < total)
			{
				PlayerGuideSetup guide = new PlayerGuideSetup();
				guide.module = item.type;
				guide.setup = item.num;
				guide.totalSetup = total;
				return guide;
			}
		}
		return null;
	}

	/// <summary>
	/// 当前引导完成一步：进度发给服务器，走完则结束引导，否则显示下一步
	/// </summary>
	public void ControlModelGuideSetup()
	{
		PlayerGuideSetup guide = GetModelGuideSetup();
		if (guide == null)
		{
			return;
		}
		// Incremented before sending, so the server receives the new count of completed steps.
		guide.setup++;
		GameManager.Instance.NetworkManager.SendFunctionGuideReq(guide.module, guide.setup);
		// For example, with totalSetup 3 the step from 2 to 3 ends the guide, and the data is
		// replaced by a fresh PlayerGuideSetup rather than null.
		if (guide.setup >= guide.totalSetup)
		{
			GameManager.Instance.PlayerGuideSetupData = new PlayerGuideSetup();
		}
		else
		{
			InitNormalPanel(guide);
		}
	}

	/// <summary>
	/// 显示当前步骤的引导提示(引导表中 num = setup + 1 的一行，同 FunctionGuideControl)
	/// </summary>
	public void InitNormalPanel(PlayerGuideSetup guide)
	{
		foreach (PBGuideProperty item in GameManager.Instance.LocalGuide.PBGuideList)
		{
			// If no row matches, no tip is shown; only the first match is used.
			if (item.module == guide.module && item.num == guide.setup + 1)
			{
				GameTool.Tool.CreateTipView(item.content);
				break;
			}
		}
	}

	/// <summary>
	/// 恢复上次没走完的引导
	/// </summary>
	public void InitRestartPanel(PlayerGuideSetup guide)
	{
		GameManager.Instance.PlayerGuideSetupData = guide;
		InitNormalPanel(guide);
	}
}
