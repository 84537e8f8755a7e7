/*
 * Pages through the activity ids in doinjitemid, showing each id as a sprite name and an "n/total"
 * label. Left and Right wrap around the list. Go hides HeroPanel(Clone), loads the activity page
 * and destroys this popup, while Close only destroys it. doinjitemid must be assigned before Start
 * runs and hold at least one id, because ShowActivity indexes it right away.
 */
using System.Collections.Generic;
using UnityEngine;
using Common.Audio;

/// <summary>
/// 登录后弹出的活动展示（Prefabs/Doinj/showActivity），逐个显示正在进行的活动，可前往活动界面
/// </summary>
public class showActivityPageControl : GameBehaviour
{
	private string pic_path = "showActivity/Frame/Pic";
	private string page_path = "showActivity/Frame/Page";
	private string[] btn_paths = { "showActivity/Frame/Left", "showActivity/Frame/Right", "showActivity/Frame/Go", "showActivity/Frame/Close" };

	//正在进行的活动ID，由主界面设置
	public List<int> doinjitemid;
	private int index = 0;

	void Start()
	{
		foreach (string path in btn_paths)
		{
			UIEventListener.Get(GameObject.Find(path)).onClick = ClickButtonEffect;
		}
		ShowActivity();
	}

	void OnDestroy()
	{
		doinjitemid = null;
	}

	private void ShowActivity()
	{
		GameObject.Find(pic_path).GetComponent<UISprite>().spriteName = doinjitemid[index].ToString();
		GameObject.Find(page_path).GetComponent<UILabel>().text = (index + 1) + "/" + doinjitemid.Count;
	}

	private void ClickButtonEffect(GameObject button)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
		switch (button.name)
		{
		case "Left":
			// Count is added before subtracting so the remainder never goes negative: with 3 ids,
			// Left from index 0 gives (0 + 3 - 1) % 3 = 2, the last page.
			index = (index + doinjitemid.Count - 1) % doinjitemid.Count;
			ShowActivity();
			break;
		case "Right":
			index = (index + 1) % doinjitemid.Count;
			ShowActivity();
			break;
		case "Go":
			GameObject.Find("HeroPanel(Clone)").SetActive(false);
			GetExcelLocalStruct.LoadPage("Prefabs/Doinj/DoinjPage", "DoinjPage");
			Destroy(gameObject);
			break;
		case "Close":
			Destroy(gameObject);
			break;
		}
	}
}
