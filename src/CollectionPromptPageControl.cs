/*
 * A popup that shows an item icon and an "x" count. Normally it destroys itself after 1.5 seconds
 * or on click. In guide mode it stays open and adds a guide overlay. A click on either one closes
 * it and asks the rune land panel to send the guide request.
 */
using UnityEngine;

/// <summary>
/// 领取符石后的提示（Prefabs/RuneLandSystem/CollectionPrompt），显示获得的数量后自己关闭
/// </summary>
public class CollectionPromptPageControl : GameBehaviour
{
	public int propId;
	public int propNum;
	//符石领取功能引导中：点掉提示后进入下一步
	private bool isFunctionGuide;

	void Start()
	{
		// The sprite name is propId written as text.
		transform.FindChild("Frame/Icon").GetComponent<UISprite>().spriteName = propId.ToString();
		transform.FindChild("Frame/Num").GetComponent<UILabel>().text = "x" + propNum;
		UIEventListener.Get(gameObject).onClick = ClickButtonEffect;
		if (!isFunctionGuide)
		{
			Destroy(gameObject, 1.5f);
		}
		else
		{
			//引导指向提示(引导表的这一步)，点它进入下一步
			FunctionGuideControl.guideBtn = transform.FindChild("Frame").gameObject;
			// Guide page 9 is placed 150 units above centre. Its click handler is the same one, so
			// clicking the overlay also closes the popup.
			GameObject guide = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(0, 150, 0), Vector3.zero, Vector3.zero);
			UIEventListener.Get(guide).onClick = ClickButtonEffect;
		}
	}

	public void ControlFunctionGuideAfterGain()
	{
		// Call this before Start runs; otherwise the timed destroy is already scheduled.
		isFunctionGuide = true;
	}

	private void ClickButtonEffect(GameObject go)
	{
		if (isFunctionGuide)
		{
			// Finds the panel by its clone name, and throws if that panel is absent.
			GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>().SendFunctionGuideReq();
		}
		Destroy(gameObject);
	}
}
