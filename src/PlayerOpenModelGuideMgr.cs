/// <summary>
/// 功能引导界面上的脚本：没有页面接收时，功能引导的回复到这里，把本地的引导步骤前进一步
/// </summary>
public class PlayerOpenModelGuideMgr : GameBehaviour
{
	protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
	{
		// Advances the GuideInfo entry whose type matches FunctionGuideControl.guideType, together
		// with guideStep. Only the first match is changed, and nothing changes if none matches.
		if (name == NET_MSG_NAME.UPDATE_FUCTION_GUIDE)
		{
			foreach (var guide in GameManager.Instance.GuideInfo.oneguide)
			{
				if (guide.type == FunctionGuideControl.guideType)
				{
					guide.num++;
					FunctionGuideControl.guideStep++;
					break;
				}
			}
		}
	}
}
