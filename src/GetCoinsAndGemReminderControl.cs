/*
 * Fills a result popup once in Start. On a win it shows the coin and gem amounts and removes the
 * fail node; otherwise it removes both amount labels. The Return button then reactivates the page
 * that lastPage stores and destroys lastPage and the popup.
 */
using UnityEngine;

public class GetCoinsAndGemReminderControl : MonoBehaviour {
	public bool isWin;
	public int coinNum;
	public int gemNum;
	private UILabel coinLabel;
	private UILabel gemLabel;
	private UILabel reminderLabel;
	public GameObject lastPage;
	private string reminder_path = "GetCoinsAndGemReminder(Clone)/FramePanel/Frame/Prompt";
	private string fail_path = "GetCoinsAndGemReminder(Clone)/FramePanel/Frame/Base/Fail";
	private string coin_path = "GetCoinsAndGemReminder(Clone)/FramePanel/Frame/Base/Coin";
	private string gem_path = "GetCoinsAndGemReminder(Clone)/FramePanel/Frame/Base/Gem";
	private string return_btn_path = "GetCoinsAndGemReminder(Clone)/FramePanel/Frame/Return";

	/// <summary>
	/// The lookups use full hierarchy paths, so the popup must already be in the scene under the
	/// exact name GetCoinsAndGemReminder(Clone) when Awake runs.
	/// </summary>
	void Awake () {
		coinLabel = GameObject.Find (coin_path).GetComponent <UILabel> ();
		gemLabel = GameObject.Find (gem_path).GetComponent <UILabel> ();
		reminderLabel = GameObject.Find (reminder_path).GetComponent <UILabel> ();
	}

	// Use this for initialization
	void Start () {
		// isWin, coinNum and gemNum are read only here, so the caller must set them before Start
		// runs.
		if (isWin) {
			reminderLabel.text = "恭喜获得";
			DestroyImmediate (GameObject.Find (fail_path));
			coinLabel.text = "金币：" + coinNum.ToString ();
			gemLabel.text = "钻石：" + gemNum.ToString ();
		} else {
			reminderLabel.text = "温馨提示";
			DestroyImmediate (coinLabel.gameObject);
			DestroyImmediate (gemLabel.gameObject);
		}
		
		UIEventListener.Get(GameObject.Find(return_btn_path)).onClick = ClickButtonEffect;
	}

	private void ClickButtonEffect(GameObject Button)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
		string ButtonName=Button.name;
		
		switch (ButtonName)
		{
			case "Return":
			// lastPage must carry a GetGemAndCoinsControl component, because the page to reopen is
			// read from it before lastPage is destroyed.
			lastPage.GetComponent <GetGemAndCoinsControl>().lastPage.SetActive(true);
			DestroyImmediate (lastPage);
			DestroyImmediate (this.gameObject);
			break;
			
		}
	}
}
