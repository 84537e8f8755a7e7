/*
 * Builds and maintains the chat window from the shared ChatInfo.oneChat list. Start renders every
 * entry as an Item row under the scroll view. HandleChatPushMessage appends one row per pushed
 * message and caps the history at 25 by dropping the oldest row. ClickButtonEffect sends a message
 * and blocks further clicks until onMessageSuccessCallback or onMessageFailCallback answers. A
 * successful send starts a one-second CountCd countdown on the send button label, and the next
 * send waits for it to finish. After each rebuild, ControlScrollBarnum is polled to hold the
 * scroll bar value at 0 or 1 depending on the row count.
 */
using UnityEngine;
public class ChatPageMessageControl : GameBehaviour
{
	public GameObject heroPage;
	/// <summary>
	/// All widget lookups use these absolute hierarchy paths, so the panel must exist under the
	/// name ChatPanel(Clone) and be active when Awake and Start run, since GameObject.Find skips
	/// inactive objects.
	/// </summary>
	private string scrollView_path = "ChatPanel(Clone)/Container/FramePanel/Frame/Scroll View";
	private string scrollbar_path = "ChatPanel(Clone)/Container/FramePanel/Frame/Scroll Bar";
	private string input_path = "ChatPanel(Clone)/Container/FramePanel/Frame/Input";
	private string send_btn_path = "ChatPanel(Clone)/Container/FramePanel/Frame/Send";
	private string chat_btn_path = "ChatPanel(Clone)/Container/FramePanel/Frame/ChatBtn";
	private string help_btn_path = "ChatPanel(Clone)/Container/FramePanel/Frame/HelpBtn";

	private GameObject scrollView;
	private GameManager myGameManager;
	private UIScrollBar scrollBar;
	private UIInput contentInput;
	private UILabel cdLabel;
	/// <summary>
	/// Cleared while a send request waits for its reply; while false, every button in
	/// ClickButtonEffect is ignored.
	/// </summary>
	private bool isCanClick = true;
	/// <summary>
	/// Seconds left in the post-send cooldown; CountCd shows it on the send label and decrements it
	/// once per second.
	/// </summary>
	private int cd = 0;

	[SerializeField]
	public UISprite _bgSprite;

	void Awake()
	{
		InitGameManager(GameManager.Instance);
		scrollView = GameObject.Find(scrollView_path);
		scrollBar = GameObject.Find(scrollbar_path).GetComponent<UIScrollBar>();
		contentInput = GameObject.Find(input_path).GetComponent<UIInput>();
		// The send button's label also holds the cooldown state: Send in ClickButtonEffect only
		// proceeds when this label holds the text CountCd writes when cd reaches zero.
		cdLabel = GameObject.Find(send_btn_path).GetComponentInChildren<UILabel>();
	}

	/// <summary>
	/// Plays the opening scale tween on the frame panel each time the panel becomes active.
	/// </summary>
	void OnEnable()
	{
		CommonFunctionControl.AddTweenScale(GameObject.Find("ChatPanel(Clone)/Container/FramePanel"), CommonFunctionControl.SurfaceType.Special_page3);
	}
	
	/// <summary>
	/// Rows are built here, after Awake has cached the scroll view and the manager that
	/// ControlAllChatMessage reads; all three buttons share one handler that switches on the
	/// clicked object's name.
	/// </summary>
	void Start()
	{
		ControlAllChatMessage();
		UIEventListener.Get(GameObject.Find(send_btn_path)).onClick = ClickButtonEffect; 
		UIEventListener.Get(GameObject.Find(chat_btn_path)).onClick = ClickButtonEffect; 
		UIEventListener.Get(GameObject.Find(help_btn_path)).onClick = ClickButtonEffect; 
	}
	
	private void InitGameManager(GameManager manager)
	{
		myGameManager = manager;
	}

	/// <summary>
	/// Drops cached references before asking Unity to unload assets that are no longer referenced,
	/// so the objects this panel held can be freed.
	/// </summary>
	void OnDestroy()
	{
		XTool.XDebug.Log("Clear unused asset");
		ClearAll();
		Resources.UnloadUnusedAssets();
	}

	//清空引用
	private void ClearAll()
	{
		scrollView = null;
		myGameManager = null;
		scrollBar = null;
		contentInput = null;
		heroPage = null;
		_bgSprite = null;
	}

	/// <summary>
	/// Dispatches by the clicked object's name, so a Send, ChatBtn or HelpBtn object renamed in the
	/// prefab falls into the default case and does nothing.
	/// </summary>
	private void ClickButtonEffect(GameObject Button)
	{
		if (isCanClick == true)
		{
			string buttonName = Button.name;
			switch (buttonName)
			{
			case "Send":
				// Only true once any cooldown has finished; during the countdown the label shows
				// the remaining seconds and the click does nothing.
				if (cdLabel.text == "发送")
				{
					string containtstr = CommonFunctionControl.ReplaceSpecialCharacter(contentInput.value);
					// An empty result after special-character replacement is not sent; instead the
					// cleaned text is written back into the input and a different sound plays.
					if (containtstr != string.Empty)
					{
						myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
						// Locks all buttons until onMessageSuccessCallback or
						// onMessageFailCallback for CHAT_TALK unlocks them.
						isCanClick = false;
						LoadNetWork();
						myGameManager.NetworkManager.SendChatMessageReq(containtstr);
					}
					else
					{
						contentInput.value = containtstr;
						myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
					}
				}
				break;
			case "ChatBtn":
				myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
				// Destroy is deferred to the end of the frame, so the following lines still run
				// and hand control back to the hero panel: they restore its chat button, refresh
				// its new-message state and re-enable its colliders.
				Destroy(gameObject);
				CommonFunctionControl.isNewChatMessage = false;
				HeroPageControl hpc = GameObject.Find("HeroPanel(Clone)").GetComponent<HeroPageControl>();
				hpc.ChatBtn.SetActive(true);
				hpc.ControlNewChatMessage();
				SetBoxColliderActive("HeroPanel(Clone)", true);
				break;
			case "HelpBtn":
				GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
				// Opens the help panel under the UI camera and records this panel as the page to
				// return to. It then hides both this panel and the hero page and starts the help
				// on entry 1.
				GameObject helpPanel = LoadPrefab("Prefabs/HelpSystem/HelpPanel", GameObject.Find("UI Root/Camera").transform);
				HelpPageControl helpPageControl = helpPanel.GetComponent<HelpPageControl>();
				helpPageControl.lastPage = gameObject;
				gameObject.SetActive(false);
				heroPage.SetActive(false);
				helpPageControl.currentId = 1;
				break;
			default:
				break;
			}
		}
	}

	//更新特效层级
	private void SetEffectLayer(Transform _effect, string layer)
	{
		// Recurses through every descendant and sets each one's layer; the transform passed in
		// keeps its own layer.
		for (int i = 0; i < _effect.childCount; i++)
        {
            _effect.GetChild(i).gameObject.layer = LayerMask.NameToLayer(layer);
            SetEffectLayer(_effect.GetChild(i), layer);
        }
	}

	//推送到新消息
	public void HandleChatPushMessage()
	{
		// Resetting the bar to 0 and forcing an update before adding the row keeps the new row's
		// position independent of the current scroll offset.
		scrollBar.value = 0f;
		scrollBar.ForceUpdate();
		// The pushed message is expected to be appended to oneChat already, so the last index is
		// the new row. For example, with 7 entries count is 6 and the row goes to y = 250 - 600 =
		// -350, 100 units below the previous row.
		int count = myGameManager.ChatInfo.oneChat.Count - 1;
		GameObject item = LoadPrefab("Prefabs/ChatSystem/Item", scrollView.transform);
		item.transform.localPosition = new Vector3(0f, 250 - 100 * count, 0f);
		item.name = "Item" + count;
		item.transform.FindChild("Grade").GetComponent<UILabel>().text = "Lv" + myGameManager.ChatInfo.oneChat[count].lv;
		item.transform.FindChild("Name").GetComponent<UILabel>().text = myGameManager.ChatInfo.oneChat[count].name;
		item.transform.FindChild("Speak").GetComponent<UILabel>().text = myGameManager.ChatInfo.oneChat[count].content;
		item.transform.FindChild("Head").GetComponent<UISprite>().spriteName = "hero_icon_p" + myGameManager.ChatInfo.oneChat[count].resid;
		UISprite base1 = item.transform.FindChild("HeadBase1").GetComponent<UISprite>();
		UISprite base2 = item.transform.FindChild("HeadBase2").GetComponent<UISprite>();
		// VIP levels map to frame sprites in bands: 0, 1-4, 5-9, 10-14, and everything else,
		// including 15 and above; only level 0 hides the second frame.
		if (myGameManager.ChatInfo.oneChat[count].vip == 0)
		{
			base1.spriteName = "hero_icon_yingxiongkuan_01";
			base2.gameObject.SetActive(false);
		}
		else if (myGameManager.ChatInfo.oneChat[count].vip > 0 && myGameManager.ChatInfo.oneChat[count].vip < 5)
		{
			base1.spriteName = "hero_icon_yingxiongkuan_02";
			base2.gameObject.SetActive(true);
			base2.spriteName = "hero_icon_yingxiongkuan_002";
		}
		else if (myGameManager.ChatInfo.oneChat[count].vip > 4 && myGameManager.ChatInfo.oneChat[count].vip < 10)
		{
			base1.spriteName = "hero_icon_yingxiongkuan_03";
			base2.gameObject.SetActive(true);
			base2.spriteName = "hero_icon_yingxiongkuan_003";
		}
		else if (myGameManager.ChatInfo.oneChat[count].vip > 9 && myGameManager.ChatInfo.oneChat[count].vip < 15)
		{
			base1.spriteName = "hero_icon_yingxiongkuan_04";
			base2.gameObject.SetActive(true);
			base2.spriteName = "hero_icon_yingxiongkuan_004";
		}
		else
		{
			base1.spriteName = "hero_icon_yingxiongkuan_05";
			base2.gameObject.SetActive(true);
			base2.spriteName = "hero_icon_yingxiongkuan_005";
		}
		System.DateTime agoTime = System.DateTime.Parse(myGameManager.ChatInfo.oneChat[count].time);
		System.DateTime serverTime = System.DateTime.Now;
		System.TimeSpan ts = GameTool.Tool.toCompareDate(serverTime, agoTime);
		// The time label is chosen by bucket: under 1 minute gives a just-now text, under 60
		// minutes whole minutes, under 1440 minutes whole hours, and anything longer whole days.
		// For example, 90 minutes gives floor(1.5) = 1 hour.
		double totalMinute = ts.TotalMinutes;
		if (totalMinute < 1)
		{
			item.transform.FindChild("Time").GetComponent<UILabel>().text = "刚刚";
		}
		else if (totalMinute >= 1 && totalMinute < 60)
		{
			item.transform.FindChild("Time").GetComponent<UILabel>().text = Mathf.FloorToInt((float)totalMinute) + "分钟前";
		}
		else if (totalMinute >= 60 && totalMinute < 1440)
		{
			double totalhour = ts.TotalHours;
			item.transform.FindChild("Time").GetComponent<UILabel>().text = Mathf.FloorToInt((float)totalhour) + "小时前";
		}
		else
		{
			double totalday = ts.TotalDays;
			item.transform.FindChild("Time").GetComponent<UILabel>().text = Mathf.FloorToInt((float)totalday) + "天前";
		}
		// Caps the history at 25. Every Item row moves up 100 units and is renamed one index
		// lower, Item0 is destroyed, and the oldest entry leaves oneChat, so row names keep
		// matching list indices.
		if (myGameManager.ChatInfo.oneChat.Count > 25)
		{
			for (int i = 0; i < scrollView.transform.childCount; i++)
			{
				if (scrollView.transform.GetChild(i).name.Contains("Item"))
				{
					if (scrollView.transform.GetChild(i).name == "Item0")
		            {
		                Destroy(scrollView.transform.GetChild(i).gameObject);
		            }
		            else
		            {
		                // Parses the index after the four-character Item prefix; for example,
		                // Item12 becomes Item11.
		                int ChildItemNum = int.Parse(scrollView.transform.GetChild(i).name.Substring(4));
		                scrollView.transform.GetChild(i).name = "Item" + (ChildItemNum - 1);
		                scrollView.transform.GetChild(i).transform.localPosition += new Vector3(0f, 100f, 0f);
		            }
				}
			}
			myGameManager.ChatInfo.oneChat.RemoveAt(0);
		}

		// With more than 5 rows the bar is set to 1, otherwise to 0, the same rule
		// ControlScrollBarnum enforces.
		if (myGameManager.ChatInfo.oneChat.Count > 5)
		{
			scrollBar.value = 1;
		}
		else
		{
			scrollBar.value = 0;
		}
		scrollBar.ForceUpdate();
		// Starts polling every 0.01 seconds; ControlScrollBarnum keeps correcting the value until
		// it matches the row count and then cancels itself.
		InvokeRepeating("ControlScrollBarnum", 0.01f, 0.01f);
	}

	//由于拖动会影响滚动条的值导致某些情况滚动条位置错位，需要做以下判断
	private void ControlScrollBarnum()
	{
		// Five or fewer entries need value 0 and more than five need value 1; while polling runs,
		// any change that moves the bar off that value is undone on the next tick.
		if (scrollBar != null && scrollBar.value == 1 && myGameManager.ChatInfo.oneChat.Count < 6)
		{
			scrollBar.value = 0;
		}
		else if (scrollBar != null && scrollBar.value != 1 && myGameManager.ChatInfo.oneChat.Count > 5)
		{
			scrollBar.value = 1;
		}
		else
		{
			// Stops the repeat once the value is consistent, or once the scroll bar reference has
			// been cleared.
			CancelInvoke("ControlScrollBarnum");
		}
	}

	//接收服务器消息成功回应
	protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
	{
		switch (name)
		{
		case NET_MSG_NAME.CHAT_TALK:
			contentInput.value = string.Empty;
			isCanClick = true;
			cd = 6;
			// With cd set to 6 and the first call made at once, the label counts from 6 down to 1
			// and returns to the send text about six seconds after the reply, and only then does
			// Send work again.
			InvokeRepeating("CountCd", 0f, 1f);
			break;
		default:
			Debug.LogError("消息回调失败: 没有对应消息名");
			break;
		}
	}

	//接收服务器消息失败回应
	protected override void onMessageFailCallback(NET_MSG_NAME name)
	{
		switch (name)
		{
		case NET_MSG_NAME.CHAT_TALK:
			// A failed send unlocks the buttons but keeps the typed text and starts no cooldown.
			isCanClick = true;
			break;
		default:
			Debug.LogError("消息回调失败: 没有对应消息名");
			break;
		}
	}

	//发送按钮倒计时显示
	private void CountCd()
	{
		if (cd == 0)
		{
			cdLabel.text = "发送";
			CancelInvoke("CountCd");
		}
		else
		{
			cdLabel.text = cd + "秒"; 
			cd--;
		}
	}
	
	/// <summary>
	/// Full rebuild: destroys every child whose name contains Item, then creates one row per
	/// oneChat entry at y = 250 - 100 * i (for example, row 3 at -50), using the same VIP and time
	/// rules as HandleChatPushMessage.
	/// </summary>
	public void ControlAllChatMessage()
	{
		// Destroy only takes effect at the end of the frame, so the child count stays the same
		// while this loop runs.
		for (int i = 0; i < scrollView.transform.childCount; i++)
		{
			if (scrollView.transform.GetChild(i).name.Contains("Item"))
			{
				Destroy(scrollView.transform.GetChild(i).gameObject);
			}
		}
		scrollBar.value = 0f;
		scrollBar.ForceUpdate();
		for (int i = 0; i < myGameManager.ChatInfo.oneChat.Count; i++)
		{
			GameObject item = LoadPrefab("Prefabs/ChatSystem/Item", scrollView.transform);
			item.transform.localPosition = new Vector3(0, 250 - (100 * i), 0);
			item.name = "Item" + i;
			item.transform.FindChild("Grade").GetComponent<UILabel>().text = "Lv" + myGameManager.ChatInfo.oneChat[i].lv;
			item.transform.FindChild("Name").GetComponent<UILabel>().text = myGameManager.ChatInfo.oneChat[i].name;
			item.transform.FindChild("Speak").GetComponent<UILabel>().text = myGameManager.ChatInfo.oneChat[i].content;
			item.transform.FindChild("Head").GetComponent<UISprite>().spriteName = "hero_icon_p" + myGameManager.ChatInfo.oneChat[i].resid;
			UISprite base1 = item.transform.FindChild("HeadBase1").GetComponent<UISprite>();
			UISprite base2 = item.transform.FindChild("HeadBase2").GetComponent<UISprite>();
			if (myGameManager.ChatInfo.oneChat[i].vip == 0)
			{
				base1.spriteName = "hero_icon_yingxiongkuan_01";
				base2.gameObject.SetActive(false);
			}
			else if (myGameManager.ChatInfo.oneChat[i].vip > 0 && myGameManager.ChatInfo.oneChat[i].vip < 5)
			{
				base1.spriteName = "hero_icon_yingxiongkuan_02";
				base2.gameObject.SetActive(true);
				base2.spriteName = "hero_icon_yingxiongkuan_002";
			}
			else if (myGameManager.ChatInfo.oneChat[i].vip > 4 && myGameManager.ChatInfo.oneChat[i].vip < 10)
			{
				base1.spriteName = "hero_icon_yingxiongkuan_03";
				base2.gameObject.SetActive(true);
				base2.spriteName = "hero_icon_yingxiongkuan_003";
			}
			else if (myGameManager.ChatInfo.oneChat[i].vip > 9 && myGameManager.ChatInfo.oneChat[i].vip < 15)
			{
				base1.spriteName = "hero_icon_yingxiongkuan_04";
				base2.gameObject.SetActive(true);
				base2.spriteName = "hero_icon_yingxiongkuan_004";
			}
			else
			{
				base1.spriteName = "hero_icon_yingxiongkuan_05";
				base2.gameObject.SetActive(true);
				base2.spriteName = "hero_icon_yingxiongkuan_005";
			}
			System.DateTime agoTime = System.DateTime.Parse(myGameManager.ChatInfo.oneChat[i].time);
			System.DateTime serverTime = System.DateTime.Now;
			System.TimeSpan ts = GameTool.Tool.toCompareDate(serverTime, agoTime);
			double totalMinute = ts.TotalMinutes;
			if (totalMinute < 1)
			{
				item.transform.FindChild("Time").GetComponent<UILabel>().text = "刚刚";
			}
			else if (totalMinute >= 1 && totalMinute < 60)
			{
				item.transform.FindChild("Time").GetComponent<UILabel>().text = Mathf.FloorToInt((float)totalMinute) + "分钟前";
			}
			else if (totalMinute >= 60 && totalMinute < 1440)
			{
				double totalhour = ts.TotalHours;
				item.transform.FindChild("Time").GetComponent<UILabel>().text = Mathf.FloorToInt((float)totalhour) + "小时前";
			}
			else
			{
				double totalday = ts.TotalDays;
				item.transform.FindChild("Time").GetComponent<UILabel>().text = Mathf.FloorToInt((float)totalday) + "天前";
			}
		}
		if (myGameManager.ChatInfo.oneChat.Count > 5)
		{
			scrollBar.value = 1;
		}
		else
		{
			scrollBar.value = 0;
		}
		scrollBar.ForceUpdate();
		InvokeRepeating("ControlScrollBarnum", 0.01f, 0.01f);
	}
	
	/// <summary>
	/// Shows the hero page again and swaps which panel takes clicks: this panel's colliders become
	/// active and the hero page's inactive.
	/// </summary>
	public void UpdateMessageAfterBuy()
	{
		heroPage.SetActive(true);
		SetBoxColliderActive(gameObject.name, true);
		SetBoxColliderActive(heroPage.name, false);
	}

}
