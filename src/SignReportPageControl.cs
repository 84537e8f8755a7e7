/*
 * Lists battle reports on the player's sign mine and opens a raider's profile on request. Start
 * builds one row per entry in GameManager.SignReportInfo.oneReport, padded with blank rows to
 * four, and names each row's See button after its index. Clicking See asks the server for that
 * raider's info; the USER_INFO answer derives level and section from experience, opens
 * PlunderPagePanel in report mode with this page as its lastPage, and hides this page. Return
 * destroys this page and hands control back to LastPage.
 */
using UnityEngine;
using GameData;
using Common.Audio;

public class SignReportPageControl : GameBehaviour
{

	/// <summary>
	/// Rune land page behind this one; it must carry a RuneLandPageControl, since Return sets its
	/// isCanClick.
	/// </summary>
	public GameObject LastPage;

	private string return_btn_path = "BattleReportPanel(Clone)/FramePanel/Frame/Return";
	private string scrollView_path = "BattleReportPanel(Clone)/FramePanel/Frame/Scroll View";

	/// <summary>
	/// Power of the last clicked report entry, kept until the USER_INFO answer and passed to the
	/// opened page.
	/// </summary>
	private int battleNum;

	private GameManager myGameManager;



	// Use this for initialization
	void Start ()
	{
		CommonFunctionControl.AddTweenScale (gameObject.transform.FindChild ("FramePanel").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
		InitGameManager (GameManager.Instance);
		ControlSignReportMessage ();
	}

	void InitGameManager (GameManager manager)
	{
		myGameManager = manager;
	}

	void OnDestroy ()
	{
		XTool.XDebug.Log ("Clear unused asset");
		ClearAll ();
		Resources.UnloadUnusedAssets ();
	}

	void ClearAll ()
	{
		LastPage = null;
		myGameManager = null;
	}

	void ClickButtonEffect (GameObject Button)
	{
		myGameManager.AudioManager.PlaySoundEffect (AudioName.dianji1);
		if (Button.name == "Return") {
			Object.Destroy (gameObject);
			// Destroy is deferred, so LastPage is still set here; its clicks are re-enabled and
			// its position reset as this page closes.
			LastPage.GetComponent <RuneLandPageControl> ().isCanClick = true;
			LastPage.transform.localPosition = Vector3.zero;
		} else {
			// See buttons are renamed See plus the row index, so Substring(3) recovers it: See2
			// gives 2, which indexes oneReport.
			int id = int.Parse (Button.name.Substring (3));
			battleNum = myGameManager.SignReportInfo.oneReport [id].battlePower;
			LoadNetWork ();
			CommonFunctionControl.enemyUID = myGameManager.SignReportInfo.oneReport [id].uid;
			myGameManager.NetworkManager.SendUpdateUserInfoReq (myGameManager.SignReportInfo.oneReport [id].uid, 257, 0, 0);
		}
		
	}
	#region 网络包回调
	protected override void onMessageSuccessCallback (NET_MSG_NAME name, lolprotocol.SCPackage packet)
	{
		switch (name) {
		case NET_MSG_NAME.USER_INFO:
			// A reply without a body or actor list is ignored.
			if (packet.body != null && packet.body.actorList != null) {
				// Marks the profile as another player's; SignPlunderPageControl.OnDestroy sets it
				// back.
				CommonFunctionControl.isPlayerOwn = false;
				CommonFunctionControl.DragEnemyMessage (packet);
				int level = getPlayerLv (packet.body.actorList.baseInfo.exp);
				int _section = GetPlayerSectionByExp (packet.body.actorList.baseInfo.sportbase.sportexp);
				//加载玩家个人信息页面
				GameObject _instance = LoadPrefab ("Prefabs/RuneLandSystem/PlunderPagePanel", GameObject.Find ("UI Root/Camera/Anchor/UIPanel").transform);
				SignPlunderPageControl control = _instance.GetComponent<SignPlunderPageControl> ();
				control.ControlSignReportMessage (
					packet.body.actorList.baseInfo.name,
					level,
					_section,
					battleNum,
					CommonFunctionControl.battleHeroEnemyList,
					CommonFunctionControl.heroEnemyList);
				// This page is hidden, not destroyed; the opened page's Return reactivates it.
				control.lastPage = gameObject;
				gameObject.SetActive (false);
			}
			break;
		default:
			Debug.LogError ("消息回调失败: 没有对应消息名");
			break;
		}
	}

	/// <summary>
	/// AddExp is each tier's upper bound: tier 1 takes exp below its AddExp, tier n takes exp from
	/// tier n-1's AddExp up to its own. Example: tier 1 at 100 and tier 2 at 300 put exp 150 in
	/// tier 2. Exp past the last bound gives 0.
	/// </summary>
	private int GetPlayerSectionByExp (int exp)
	{
		for (int i = 0; i < myGameManager.LocalSportLv.SportLvList.Count; i++) {
			if (myGameManager.LocalSportLv.SportLvList [i].ID == 1 && exp < myGameManager.LocalSportLv.SportLvList [i].AddExp) {
				return myGameManager.LocalSportLv.SportLvList [i].ID;
			}
			if (myGameManager.LocalSportLv.SportLvList [i].ID > 1) {
				int id = myGameManager.LocalSportLv.SportLvList [i].ID - 1;
				for (int j = 0; j < myGameManager.LocalSportLv.SportLvList.Count; j++) {
					if (myGameManager.LocalSportLv.SportLvList [j].ID == id 
						&& exp >= myGameManager.LocalSportLv.SportLvList [j].AddExp 
						&& exp < myGameManager.LocalSportLv.SportLvList [i].AddExp) {
						return myGameManager.LocalSportLv.SportLvList [i].ID;
					}
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Same bounds rule, but the lower bound comes from the previous list row, so lvList must be in
	/// ID order; level 60 also takes any exp at or above its own AddExp. Example: level 1 at 100
	/// and level 2 at 250 put exp 120 at level 2; no match gives 0.
	/// </summary>
	private int getPlayerLv (int exp)
	{
		for (int i = 0; i < myGameManager.LocalLv.lvList.Count; i++) {
			if (myGameManager.LocalLv.lvList [i].ID == 1 && exp < myGameManager.LocalLv.lvList [i].AddExp) {
				return myGameManager.LocalLv.lvList [i].ID;
			}
			if (myGameManager.LocalLv.lvList [i].ID == 60 && exp >= myGameManager.LocalLv.lvList [i].AddExp) {
				return 60;
			}
			if (myGameManager.LocalLv.lvList [i].ID > 1 
				&& exp >= myGameManager.LocalLv.lvList [i - 1].AddExp 
				&& exp < myGameManager.LocalLv.lvList [i].AddExp) {
				
				return myGameManager.LocalLv.lvList [i].ID;
			}
		}
		return 0;
	}

	protected override void onMessageFailCallback (NET_MSG_NAME name)
	{
		switch (name) {
		case NET_MSG_NAME.USER_INFO:
			break;
		default:
			Debug.LogError ("消息回调失败: 没有对应消息名");
			break;
		}
	}
	#endregion
	
	//控制签到矿场战报的显示
	private void ControlSignReportMessage ()
	{
		UIEventListener.Get (GameObject.Find (return_btn_path)).onClick = ClickButtonEffect;
		GameObject scrollContent = GameObject.Find (scrollView_path);
		for (int i = 0; i < myGameManager.SignReportInfo.oneReport.Count; i++) {
			// The time text is split on slashes; the first two fields are shown as they are, and
			// the clock part is the second space-separated token of the third field.
			string year = myGameManager.SignReportInfo.oneReport [i].time.Split ('/') [0];
			string month = myGameManager.SignReportInfo.oneReport [i].time.Split ('/') [1];
			string hour = myGameManager.SignReportInfo.oneReport [i].time.Split ('/') [2].Split (' ') [1];
			string _time = string.Empty;
			// AM drops the last three characters (the seconds); PM adds 12 to the hour, e.g.
			// 3:45:10 PM becomes 15:45. Text with neither leaves the time empty.
			if (myGameManager.SignReportInfo.oneReport [i].time.Contains ("AM")) {
				_time = hour.Substring (0, hour.Length - 3);
			} else if (myGameManager.SignReportInfo.oneReport [i].time.Contains ("PM")) {
				_time = (int.Parse (hour.Split (':') [0]) + 12).ToString () + ":" + hour.Split (':') [1];
			}
			GameObject Result = LoadPrefab ("Prefabs/RuneLandSystem/Task", scrollContent.transform);
			// Rows step down 71 units from y 85: row 0 at 85, row 1 at 14, row 2 at -57.
			Result.transform.localPosition = new Vector3 (3, 85 - 71 * i);
			Result.transform.FindChild ("Time").GetComponent <UILabel> ().text = year + "/" + month + "  " + _time;
			string _mineName = string.Empty;
			string _propName = string.Empty;
			// Mine and prop names stay empty when no local row matches.
			for (int j = 0; j < myGameManager.LocalSignMine.SignmineList.Count; j++) {
				if (myGameManager.LocalSignMine.SignmineList [j].ID == myGameManager.SignReportInfo.oneReport [i].mineId) {
					_mineName = myGameManager.LocalSignMine.SignmineList [j].Name;
					break;
				}
			}
			for (int j = 0; j < myGameManager.LocalItem.itemProperty.Count; j++) {
				if (myGameManager.LocalItem.itemProperty [j].ID == myGameManager.SignReportInfo.oneReport [i].propId) {
					_propName = myGameManager.LocalItem.itemProperty [j].Name;
					break;
				}
			}
			// A positive num means the raid succeeded and that many props were lost; otherwise the
			// failure text is shown.
			if (myGameManager.SignReportInfo.oneReport [i].num > 0) {
				Result.transform.FindChild ("Content").GetComponent <UILabel> ().text = "[00C8FF]" + myGameManager.SignReportInfo.oneReport [i].name + "[AFE4FF]掠夺你的[90FF00]" + _mineName + "[AFE4FF]成功，我方失去了" + myGameManager.SignReportInfo.oneReport [i].num.ToString () + "个[FF7D00]" + _propName + "[AFE4FF]。";
			} else {
				Result.transform.FindChild ("Content").GetComponent <UILabel> ().text = "[00C8FF]" + myGameManager.SignReportInfo.oneReport [i].name + "[AFE4FF]掠夺你的[90FF00]" + _mineName + "[AFE4FF]失败，我方毫无损失。";
			}


			GameObject id = Result.transform.FindChild ("See").gameObject;
			id.name = "See" + i.ToString ();
			UIEventListener.Get (id).onClick = ClickButtonEffect;
		}
		// Fewer than four reports are padded with Task1 rows at the remaining positions, e.g. one
		// report adds rows 1 to 3.
		if (myGameManager.SignReportInfo.oneReport.Count < 4) {
			for (int i = myGameManager.SignReportInfo.oneReport.Count; i < 4; i++) {
				GameObject Result = LoadPrefab ("Prefabs/RuneLandSystem/Task1", scrollContent.transform);
				Result.transform.localPosition = new Vector3 (3, 85 - 71 * i);
			}
		}
	}

}
