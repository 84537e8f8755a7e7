/*
 * Shows a stamina-regeneration panel that updates once a second with the clock, today's stamina
 * purchases against the VIP limit, the time until the next point, and the time until stamina is
 * full. Start reads the VIP limit once, caches the labels, then calls setLables at once and every
 * second through InvokeRepeating. setLables resizes and moves the panel depending on whether
 * stamina is full, then SetLableTimes fills the text. It uses GetCurrentCDTime to split seconds
 * into hour, minute and second fields, and settimeString to pad them.
 */
using UnityEngine;

public class AutoAddPhyRePageControl : MonoBehaviour {

	UILabel currentTime;
	UILabel buyTimes;
	UILabel nextReturnTime;
	UILabel allReturnTime;
	UILabel returnClipTime;

	/// <summary>
	/// These are scratch fields written by GetCurrentCDTime and read by settimeString, so the two
	/// must always be called in that order.
	/// </summary>
	int hour = 0;
	int minitue = 0;
	int second = 0;
    
	string commonPath = "AutoPhyRePage(Clone)/";
	/// <summary>
	/// Seconds per regenerated point, used in the full-refill estimate; it matches the fixed "10分钟"
	/// label.
	/// </summary>
	int returnTimeClipValue = 600;
	/// <summary>
	/// This is set only in Start, so a VIP change while the panel is open is not reflected.
	/// </summary>
	int addBuyLimit = 0;

	string hourstring = string.Empty;
	string minitestring = string.Empty;
	string secondstring = string.Empty;

	void Start () {
		for(int i = 0; i < GameManager.Instance.LocalVip.VipList.Count; i ++)
		{
			if(GameManager.Instance.LocalVip.VipList[i].ID == GameManager.Instance.UserInfo.vip)
			{
				addBuyLimit = GameManager.Instance.LocalVip.VipList[i].Physical;
			}
		}
		InitLables ();
		setLables ();
		// The method is invoked by name, so renaming setLables stops the updates without any
		// compile error.
		InvokeRepeating ("setLables", 0.0f, 1.0f);
	}

	void OnDestroy () {
		currentTime = null;
		buyTimes = null;
		nextReturnTime = null;
		allReturnTime = null;
		returnClipTime = null;
	}

	void InitLables () {
		// Every path is rooted at "AutoPhyRePage(Clone)/", so the panel must keep that name and be
		// active when this runs.
		currentTime = GameObject.Find (commonPath + "currentTime").GetComponent<UILabel> ();
		buyTimes = GameObject.Find (commonPath + "BuyTimes").GetComponent<UILabel> ();
		nextReturnTime = GameObject.Find (commonPath + "nextReturnTime").GetComponent<UILabel> ();
		allReturnTime = GameObject.Find (commonPath + "ReturnAllPhyReTime").GetComponent<UILabel> ();
		returnClipTime = GameObject.Find (commonPath + "ReturnTimeClip").GetComponent<UILabel> ();
	}

	/// <summary>
	/// 设置文本数据
	/// </summary>		
	void setLables()
	{
		//判断是否回满
		if(GameManager.Instance.UserInfo.phyRe < GameManager.Instance.UserInfo.PhyReLimit){
				// When stamina is not full, the background is 256 high and the labels move up to
				// make room for the refill rows.
				gameObject.transform.FindChild("Sprite").GetComponent<UISprite>().height = 256;
				transform.localPosition = Vector3.up * 89f;
				currentTime.transform.localPosition = new Vector3 (currentTime.transform.localPosition.x,85,0);
				buyTimes.transform.localPosition = new Vector3 (buyTimes.transform.localPosition.x,48,0);
				nextReturnTime.transform.localPosition = new Vector3 (nextReturnTime.transform.localPosition.x,8,0);
		}else{
				// When stamina is full, the background shrinks to 180 and the labels shift so the
				// emptied rows leave no gap.
				gameObject.transform.FindChild("Sprite").GetComponent<UISprite>().height = 180;
				transform.localPosition = Vector3.up * 100f;
				currentTime.transform.localPosition = new Vector3 (currentTime.transform.localPosition.x,45,0);
				buyTimes.transform.localPosition = new Vector3 (buyTimes.transform.localPosition.x,8,0);
				nextReturnTime.transform.localPosition = new Vector3 (nextReturnTime.transform.localPosition.x,-32,0);
		}
		//对时间文本进行控制
		SetLableTimes ();
	}

	/// <summary>
	/// 具体文本赋值
	/// </summary>
	void SetLableTimes () {
		// The purchase count is rewritten every tick, so purchases made while the panel is open
		// show up within a second.
		buyTimes.text = GameManager.Instance.UserInfo.addPhyNum.ToString () + "/" + addBuyLimit.ToString ();
		//判断是否回满 --- 没回满
		if (GameManager.Instance.UserInfo.phyRe < GameManager.Instance.UserInfo.PhyReLimit) {
			//进行当前时间赋值
			currentTime.text = System.DateTime.Now.ToString ("HH:mm:ss");
			//进行单点回复时间时分秒赋值
			GetCurrentCDTime (GameManager.Instance.AutoPhyRe.AutoPhyReCDTime - GameManager.Instance.AutoPhyRe.AutoPhyPassedTime);
			settimeString ();
			nextReturnTime.text = hourstring + ":" + minitestring + ":" + secondstring;		
			//进行总回复时间时分秒赋值
			int ReFullTime = (GameManager.Instance.UserInfo.PhyReLimit - GameManager.Instance.UserInfo.phyRe - 1) * returnTimeClipValue + (GameManager.Instance.AutoPhyRe.AutoPhyReCDTime - GameManager.Instance.AutoPhyRe.AutoPhyPassedTime);
			GetCurrentCDTime (ReFullTime);
			//全部回满显示 
			settimeString ();
			allReturnTime.text = hourstring + ":" + minitestring + ":" + secondstring;
			//时间段显示
			returnClipTime.text = "10分钟";
		} 
		//判断是否回满 --- 回满
		else {
			//进行当前时间赋值
			currentTime.text = System.DateTime.Now.ToString ("HH:mm:ss");
			//进行下一次回复时间显示
			nextReturnTime.text = string.Empty;
			// The main text is cleared, and the child label carries the status text instead.
			nextReturnTime.transform.GetChild (0).GetComponent<UILabel>().text = "体力已回满";
			//进行总回复时间显示
			allReturnTime.text = string.Empty;
			allReturnTime.transform.GetChild (0).GetComponent<UILabel>().text = string.Empty;
			//进行总时间段显示
			returnClipTime.text = string.Empty;
			returnClipTime.transform.GetChild (0).GetComponent<UILabel>().text = string.Empty;
		}
	}
	
	void settimeString()
	{
		// Each field is padded to two digits, so 5 becomes "05"; 100 hours or more print three
		// digits.
		if(hour < 10)
		{
			hourstring = "0" + hour.ToString();
		}else{
			hourstring = hour.ToString();
		}
		
		if(minitue < 10)
		{
			minitestring = "0" + minitue.ToString();
		}else{
			minitestring = minitue.ToString();
		}
		
		if(second < 10)
		{
			secondstring = "0" + second.ToString();
		}else{
			secondstring = second.ToString();
		}
	}
	
	void GetCurrentCDTime(int totalSeconds)
	{
		// For example, 3725 s gives 1 h, 2 min and 5 s. C# division and remainder keep the sign,
		// so a negative total gives zero or negative parts, which the checks below clamp to 0.
		hour = totalSeconds / 3600;
		minitue = (totalSeconds % 3600) / 60;
		second = (totalSeconds % 3600) % 60;
		if (hour <= 0) {
			hour = 0;
		}
		if (minitue <= 0) {
			minitue = 0;
		}
		if (second <= 0) {
			second = 0;
		}
	}
}
