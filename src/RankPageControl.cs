/*
 * Start wires the three buttons and shows the level list from GameManager.RankListInfo. The power
 * list is cached in CommonFunctionControl.rankList_power and is requested from the server only
 * while that cache is empty. The RANK_LIST reply fills the cache and redraws the list. Every
 * redraw destroys the old rows and instantiates one RankItem per entry.
 */
using UnityEngine;
using Common.Audio;
using GameData;

/// <summary>
/// 排行榜界面：等级榜取主界面拉到的 RankListInfo，战力榜第一次点开时向服务器拉取
/// </summary>
public class RankPageControl : GameBehaviour
{
	private string scrollView_path = "RankPanel(Clone)/FramePanel/Frame/Scroll View";
	private string myRank_path = "RankPanel(Clone)/FramePanel/Frame/MyRank";
	private string return_btn_path = "RankPanel(Clone)/FramePanel/Frame/Return";
	private string lvRank_btn_path = "RankPanel(Clone)/FramePanel/Frame/LvRank";
	private string powerRank_btn_path = "RankPanel(Clone)/FramePanel/Frame/PowerRank";

	// 打开排行榜的界面，返回时重新显示
	public GameObject WallPage;

	private GameObject scrollView;
	private GameManager myGameManager;

	void Start()
	{
		myGameManager = GameManager.Instance;
		scrollView = GameObject.Find(scrollView_path);
		AddButton(return_btn_path);
		AddButton(lvRank_btn_path);
		AddButton(powerRank_btn_path);
		// The level list is what the panel shows when it opens.
		ShowRankList(myGameManager.RankListInfo);
	}

	void OnDestroy()
	{
		scrollView = null;
		WallPage = null;
		myGameManager = null;
	}

	private void AddButton(string path)
	{
		// All buttons share one handler, which switches on the GameObject's name, so object names
		// must match the case labels.
		UIEventListener.Get(GameObject.Find(path)).onClick = ClickButtonEffect;
	}

	private void ClickButtonEffect(GameObject button)
	{
		myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
		switch (button.name)
		{
		case "Return":
			// The opening page is shown again before this panel is destroyed.
			WallPage.SetActive(true);
			Destroy(gameObject);
			break;
		case "LvRank":
			ShowRankList(myGameManager.RankListInfo);
			break;
		case "PowerRank":
			// 战力榜已拉取过就直接显示，否则等 RANK_LIST 的回复
			if (CommonFunctionControl.rankList_power.oneRank.Count > 0)
			{
				ShowRankList(CommonFunctionControl.rankList_power);
			}
			else
			{
				// The list is drawn later, from the reply handled in onMessageSuccessCallback.
				LoadNetWork();
				myGameManager.NetworkManager.SendRankListReq(2);
			}
			break;
		}
	}

	// 生成排行列表，并在 MyRank 显示自己的名次
	private void ShowRankList(PBRankList rankList)
	{
		// Destroy takes effect at the end of the frame, so the old rows still count as children
		// while this loop runs.
		for (int i = scrollView.transform.childCount - 1; i >= 0; i--)
		{
			Destroy(scrollView.transform.GetChild(i).gameObject);
		}
		// This default text stays when the user's uid is not among the entries.
		string myRank = "未上榜";
		for (int i = 0; i < rankList.oneRank.Count; i++)
		{
			PBOneRank rank = rankList.oneRank[i];
			Transform item = LoadPrefab("Prefabs/RankSystem/RankItem", scrollView.transform).transform;
			// Rows step 90 units downward, e.g. row 0 at y 0 and row 2 at y -180.
			item.localPosition = new Vector3(0, -90 * i, 0);
			item.FindChild("Rank").GetComponent<UILabel>().text = rank.nowRank.ToString();
			item.FindChild("Name").GetComponent<UILabel>().text = rank.Name;
			item.FindChild("Grade").GetComponent<UILabel>().text = "LV" + rank.Lv;
			item.FindChild("Value").GetComponent<UILabel>().text = rank.Val.ToString();
			item.FindChild("Head").GetComponent<UISprite>().spriteName = "hero_icon_p" + rank.heroId;
			if (rank.Uid == myGameManager.UserInfo.uid)
			{
				myRank = rank.nowRank.ToString();
			}
		}
		GameObject.Find(myRank_path).GetComponent<UILabel>().text = myRank;
	}

	protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
	{
		if (name == NET_MSG_NAME.RANK_LIST)
		{
			// The reply is stored in the cache first, so later power clicks reuse it without a new
			// request.
			CommonFunctionControl.UpDateDragPowerRankListMessage(packet);
			ShowRankList(CommonFunctionControl.rankList_power);
		}
	}
}
