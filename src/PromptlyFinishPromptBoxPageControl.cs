/*
 * Confirmation box for finishing a rune mine's wait at once for 100 diamonds. Start blocks clicks
 * on the rune land page held in lastPage, which must be assigned beforehand, and wires the Ok and
 * Return buttons. Ok sends a clear-time request for the selected mine, or opens a top-up prompt
 * when diamonds fall short. The server reply is handled in onMessageSuccessCallback, which also
 * drives the rune land function guide through steps 6 and 7.
 */
using UnityEngine;
using lolprotocol;
using XTool;
using Common.Audio;

public class PromptlyFinishPromptBoxPageControl : GameBehaviour
{
	private string ok_btn_path = "PromptlyFinishPromptBox(Clone)/FramePanel/Frame/Ok";  //确定按钮
	private string return_btn_path = "PromptlyFinishPromptBox(Clone)/FramePanel/Frame/Return";  //返回按钮
	private GameObject okBtn;

	private GameManager myGameManager;

	public GameObject lastPage;

	void Start()
	{
		CommonFunctionControl.AddTweenScale(transform.FindChild("FramePanel").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
		InitGameManager(GameManager.Instance);
		lastPage.GetComponent<RuneLandPageControl>().isCanClick = false;
		okBtn = GameObject.Find(ok_btn_path);
		AddAllButton();
	}

	/// <summary>
	/// 控制功能引导逻辑
	/// </summary>
	public void ControlFunctionGuideText()
	{
		FunctionGuideControl.guideBtn = okBtn;
		GameObject boxPage = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(50f, 140f, 0), new Vector3(0f, 0f, 0f), new Vector3(150f, -198f, 0));
		// Clicks on the guide overlay go to ClickButtonEffect, which acts only when the clicked
		// object's name is Ok or Return.
		UIEventListener.Get(boxPage).onClick = ClickButtonEffect;
	}

	private void InitGameManager(GameManager manager)
	{
		myGameManager = manager;
	}

	/// <summary>
	/// 场景出现时监听
	/// </summary>
	private void OnEnable()
	{

	}
	/// <summary>
	/// 场景删除时清空
	/// </summary>
	void OnDestroy()
	{
		XDebug.Log("Clear unused asset");
		ClearAll();
		Resources.UnloadUnusedAssets();
	}
	private void ClearAll()
	{
		myGameManager = null;
		lastPage = null;
	}

	/// <summary>
	/// 点击所有button摸板的反应
	/// </summary>
	/// <param name="Button">button</param>
	private void ClickButtonEffect(GameObject Button)
	{
		string buttonName = Button.name;
		myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
		switch (buttonName)
		{
			case "Ok":
				// At guide step 6 of guide type 4, Ok advances the guide instead of spending
				// diamonds; the clear-time request is sent later, when the guide reply arrives.
				if (FunctionGuideControl.guideStep == 6 && FunctionGuideControl.guideType == 4)
				{
					LoadNetWork();
					myGameManager.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
				}
				else
				{
					// With at least 100 diamonds, sends land index num_last, mine index
					// index_date[num_last] and that mine's id.
					if (myGameManager.UserInfo.diamond >= 100)
					{
						RuneLandPageControl runeLandPage = GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>();
						int landIndex = runeLandPage.num_last;
						int mineIndex = runeLandPage.index_date[runeLandPage.num_last];
						LoadNetWork();
						GameManager.Instance.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(CS_CMD.CS_REQ_CMD_SIGN_MINE_CLEAR_TIME_REQ, landIndex, mineIndex, myGameManager.RuneLandInfo.oneRuneLand[landIndex].oneMine[mineIndex].id);
					}
					else
					{
						// Short of diamonds, this box is hidden rather than destroyed, and it is
						// handed to the prompt as lastPage so the prompt can return to it.
						gameObject.SetActive(false);
						GameObject promptBoxPage = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
						promptBoxPage.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("钻石不足，是否充值？");
						SetBoxColliderActive("PromptlyFinishPromptBox(Clone)", false);
						promptBoxPage.transform.localPosition = Vector3.zero;
						promptBoxPage.GetComponent<PromptBoxPageControl>().lastPage = gameObject;
						promptBoxPage.name = "GemsNotEnough";
					}
				}
				break;
			case "Return":
				// Destroy takes effect at the end of the frame, so lastPage is still usable on the
				// next line.
				Destroy(gameObject);
				lastPage.GetComponent<RuneLandPageControl>().isCanClick = true;
				SetBoxColliderActive("RuneLandPanel(Clone)", true);
				break;
			default:
				break;
		}
	}
	protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
	{
		switch (name)
		{
			case NET_MSG_NAME.CLEAR_TIME_SIGNMINE:
				// Diamonds and wish points are changed locally only after the server confirms the
				// request.
				myGameManager.UserInfo.diamond -= 100;
				myGameManager.UserInfo.wishPoint += 100;
				RuneLandPageControl runeLandPage = GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>();
				runeLandPage.ClickPromptlyButtonAfterEffect();
				SetBoxColliderActive("RuneLandPanel(Clone)", true);
				Destroy(gameObject);
				lastPage.GetComponent<RuneLandPageControl>().isCanClick = true;
				//>引导符文
				if (FunctionGuideControl.guideStep == 7 && FunctionGuideControl.guideType == 4)
				{
					// At guide step 7 of type 4, the page moves on to the guided mine-gain step.
					runeLandPage.ControlEachStepFunctionGuideGainMine();
				}
				//<引导完毕
				break;
			case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
				// Only the first guide entry whose type matches the current guide type has its
				// counter, and the global step, raised by one.
				for (int i = 0; i < myGameManager.GuideInfo.oneguide.Count; i++)
				{
					if (myGameManager.GuideInfo.oneguide[i].type == FunctionGuideControl.guideType)
					{
						myGameManager.GuideInfo.oneguide[i].num++;
						FunctionGuideControl.guideStep++;
						break;
					}
				}
				if (FunctionGuideControl.guidePage != null)
				{
					DestroyImmediate(FunctionGuideControl.guidePage);
				}
				if (FunctionGuideControl.guideBtn != null)
				{
					FunctionGuideControl.guideBtn.SetActive(true);
				}
				// The 100 diamonds added here offset the 100 taken when the following clear-time
				// reply arrives, so the guided finish costs nothing: 40 diamonds become 140, then
				// 40 again.
				myGameManager.UserInfo.diamond += 100;
				if (FunctionGuideControl.guideStep == 7 && FunctionGuideControl.guideType == 4)
				{
					RuneLandPageControl guidedRuneLandPage = GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>();
					int landIndex = guidedRuneLandPage.num_last;
					int mineIndex = guidedRuneLandPage.index_date[guidedRuneLandPage.num_last];
					LoadNetWork();
					GameManager.Instance.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(CS_CMD.CS_REQ_CMD_SIGN_MINE_CLEAR_TIME_REQ, landIndex, mineIndex, myGameManager.RuneLandInfo.oneRuneLand[landIndex].oneMine[mineIndex].id);
				}
				break;
			default:
				Debug.LogError("消息回调失败: 没有对应消息名");
				break;
		}
	}

	/// <summary>
	/// 发送失败的消息，回滚界面
	/// </summary>
	/// <param name="name"></param>
	protected override void onMessageFailCallback(NET_MSG_NAME name)
	{
		switch (name)
		{
			// A failed clear-time request needs no rollback, because nothing was changed before
			// the reply.
			case NET_MSG_NAME.CLEAR_TIME_SIGNMINE:
				break;
			default:
				Debug.LogError("消息回调失败: 没有对应消息名");
				break;
		}
	}

	/// <summary>
	/// 添加所有的按键
	/// </summary>
	private void AddAllButton()
	{
		AddButton(ok_btn_path);  //确定按钮
		AddButton(return_btn_path);  //返回按钮
	}

	/// <summary>
	/// 添加button
	/// </summary>
	/// <param name="path">按键的路径</param>
	private void AddButton(string path)
	{
		// A path that finds no active object is skipped, leaving that button without a handler.
		if (GameObject.Find(path) != null)
		{
			GameObject button = GameObject.Find(path);
			UIEventListener.Get(button).onClick = ClickButtonEffect;
		}
	}
}
