/*
 * Shows the first entry of myLuck in a fate detail panel: icon, description, grade frame and a
 * colored name. Closing plays a click sound, shows lastPage again and destroys this page. Both
 * public fields must be set before Start, and OnDestroy clears them.
 */
using UnityEngine;
using GameData;

/// <summary>
/// 布阵界面点命格词条打开的命格详情（Prefabs/DoubtfulPage/HeroFatePanel），显示 myLuck 中的命格
/// </summary>
public class DoubtfulFatePageControl : HeroCommonFunctions
{
	private string item_path = "HeroFatePanel(Clone)/contentCase/FateItem";
	private string closeBut = "HeroFatePanel(Clone)/contentCase/CloseBut";

	//布阵界面
	public GameObject lastPage;
	public PBLuck myLuck;

	void Start()
	{
		Transform item = FindObjectWithPath(item_path).transform;
		// Only the first entry is shown, and an empty list throws.
		PBLuckProperty pblp = myLuck.luckList[0];
		// Icon 和 Type 从1开始
		item.FindChild("Background/dian/icon").GetComponent<UISprite>().spriteName = fateIcons[pblp.Icon - 1];
		item.FindChild("Background/fateSpeak").GetComponent<UILabel>().text = pblp.Speak;
		// Type picks both the frame and the name color; Type 1 maps to index 0.
		item.FindChild("Background/NameFrame").GetComponent<UISprite>().spriteName = OldFateGradeFrame[(int)pblp.Type - 1];
		UILabel nameLabel = item.FindChild("Background/NameFrame/fateName").GetComponent<UILabel>();
		nameLabel.text = pblp.Name;
		nameLabel.color = GetColorByV4(equipfontcolor[(int)pblp.Type - 1]);
		UIEventListener.Get(FindObjectWithPath(closeBut)).onClick = ButEventControl;
	}

	void OnDestroy()
	{
		// Clears the references so the destroyed component no longer holds them.
		lastPage = null;
		myLuck = null;
	}

	private void ButEventControl(GameObject but)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
		// Throws if lastPage was never assigned.
		lastPage.SetActive(true);
		Destroy(gameObject);
	}
}
