/*
 * Drives the arena leaderboard panel: it binds the Return, MyRank and AllRank buttons, builds one
 * prefab row per leaderboard entry in a scroll view, and shows the first entry of the chosen list
 * in the MyMessage header. Two lists feed it: the server-wide list kept in
 * GameManager.ArenaRankInfo and CommonFunctionControl.myArenaRankList. rankName records which list
 * the rows came from, so that a row's Operate index reads that same list. Pressing a row opens the
 * battle page at once when its uid matches CommonFunctionControl.enemyUID; otherwise it sends a
 * USER_INFO request, and DragEnemyHeroPosition opens the page when the reply arrives. In the shown
 * code the server-wide list is requested only when it is empty, and the reply rebuilds it in
 * onMessageSuccessCallback.
 */
using UnityEngine;

public class ArenaRankPageControl : GameBehaviour
{
	// 第一个参数：Canvas面板中ArenaRankPanel节点到Scroll View节点的路径
	// 第二个参数：Canvas面板中ArenaRankPanel节点到Scroll Bar节点的路径
	// 第三个参数：Canvas面板中ArenaRankPanel节点到MyMessage节点的路径
	// 第四个参数：Canvas面板中ArenaRankPanel节点到Return节点的路径
	// 第五个参数：Canvas面板中ArenaRankPanel节点到MyRank节点的路径
	// 第六个参数：Canvas面板中ArenaRankPanel节点到AllRank节点的路径
	private string scrollView_path = "ArenaRankPanel(Clone)/FramePanel/Frame2/Scroll View";
	/// <summary>
	/// All of these paths are resolved with GameObject.Find, which returns only active objects, so
	/// the panel must be active whenever a lookup runs.
	/// </summary>
	private string scrollBar_path = "ArenaRankPanel(Clone)/FramePanel/Frame2/Scroll Bar";
	private string myMessage_path = "ArenaRankPanel(Clone)/FramePanel/Frame2/MyMessage";
	private string return_btn_path = "ArenaRankPanel(Clone)/FramePanel/Frame2/Return";
	private string myRank_btn_path = "ArenaRankPanel(Clone)/FramePanel/Frame2/MyRank";
	private string allRank_btn_path = "ArenaRankPanel(Clone)/FramePanel/Frame2/AllRank";

	// 获取挂载Scroll View
	private GameObject scrollView;

	// 记录下当前点击的是哪个按钮的index
	private int index = 0;

	/// <summary>
	/// Set to true when DragRankListOrder requests with num 0, and false for any other num.
	/// </summary>
	private bool isFull;
	/// <summary>
	/// Holds "all" or "my", and both click and reply handlers branch on it. It has to match the
	/// list the current rows were built from, or an Operate index would point into the other list.
	/// </summary>
	private string rankName;

	/// <summary>
	/// Public so the page that opens this panel can set it. Return reactivates it, and both
	/// battle-page paths pass it on.
	/// </summary>
	public GameObject arenaPage;
	/// <summary>
	/// Shared by almost every method here, so it must be set before any of them runs.
	/// </summary>
	private GameManager myGameManager;
	
	//当前段位标志
	public int bigSection;


	/// <summary>
	/// The steps run in order: manager, button bindings, scroll view lookup, section label, then
	/// the MyRank tab. The last step reads myGameManager and scrollView, so they must already be
	/// set.
	/// </summary>
	void Start()
	{
		// InitGameManager only stores the reference. Moving this below OnClickMyRankButton would
		// leave myGameManager null while the rows are built.
		InitGameManager(GameManager.Instance);

		// 将所有关于竞技页面中所有button函数预制写好，供后续代码调用
		AddAllButton();

		// 获取挂载Scroll View
		scrollView = GameObject.Find(scrollView_path);

		//显示具体的段位名称
		UILabel nameLabel = GameObject.Find(myRank_btn_path).GetComponentInChildren<UILabel>();
		// bigSection values 1 to 6 each pick a label text. Any other value leaves the MyRank
		// button label as the prefab had it.
		switch (bigSection)
		{
		case 1:
			nameLabel.text = "黄铜";
			break;
		case 2:
			nameLabel.text = "白银";
			break;
		case 3:
			nameLabel.text = "黄金";
			break;
		case 4:
			nameLabel.text = "白金";
			break;
		case 5:
			nameLabel.text = "钻石";
			break;
		case 6:
			nameLabel.text = "王者";
			break;
		}

		// 当进入此页面是，定位于我的排名
		OnClickMyRankButton();
	}

	private void InitGameManager(GameManager manager)
	{
		myGameManager = manager;
	}

	/// <summary>
	/// The bound UI handlers only run while this object exists, so dropping the references here
	/// ends this page's use of them.
	/// </summary>
	void OnDestroy()
	{
		// Unity释放掉所有已经销毁了的NGUI元素
		XTool.XDebug.Log("Clear unused asset");
		// The component's references are cleared before the unload call, so this object no longer
		// holds the scroll view, the arena page or the manager when unused assets are released.
		ClearAll();
		Resources.UnloadUnusedAssets();
	}

	void ClearAll()
	{
		scrollView = null;
		arenaPage = null;

		myGameManager = null;
	}
	
	// 此函数说明启用后，当用户放开触点才调用点击事件
	private void ClickButtonEffect(GameObject Button)
	{
		// Every click handler bound in this class points here, and the pressed object's name is
		// the only thing that tells the buttons apart.
		string name = Button.name;
		// Row buttons are renamed "Operate" plus their index, and the header button keeps the
		// plain name "Operate". This test therefore catches both kinds.
		if(name.Contains("Operate"))
		{
			// Rows whose uid equals the player's own uid are given this sprite when they are
			// built. Pressing one of them only plays the other sound in the else branch.
			if(Button.GetComponentInChildren<UISprite>().spriteName != "strengt_btn_anniuhui")
			{
				// Only the MyMessage header button still has the exact name "Operate". It hides
				// this page and opens the team panel, passing this object as mainObject.
				if(name == "Operate")
				{	
					myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
					gameObject.SetActive(false);
					GameObject parent = GameObject.Find("Camera");
					UIHeroPartyView other = LoadPrefab("Prefabs/DoubtfulPage/TeamPanel",parent.transform).GetComponent<UIHeroPartyView>();
					other.mainObject = gameObject;
				}
				else 
				{
					myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
					// "Operate" has 7 characters, so "Operate12" gives index 12, which is the same
					// ii the row was built with and is used directly as a list index.
					index = int.Parse(name.Substring(7));
					//操作玩家position界面
					int uid = 0;
					// The index is read from whichever list rankName names, so the tab that built
					// the rows decides which player is picked.
					if(rankName == "all")
					{
						uid = myGameManager.ArenaRankInfo.oneEnemy[index].uid;
					}
					else 
					{
						uid = CommonFunctionControl.myArenaRankList.oneEnemy[index].uid;
					}
					// A match means the last fetched lineup already belongs to this player. The
					// battle page then opens with CommonFunctionControl's cached lists and no
					// request is sent.
					if(uid == CommonFunctionControl.enemyUID)
					{
						CommonFunctionControl.isPlayerOwn = false;
						// This page is hidden rather than destroyed, and it is handed to the
						// battle page as rankPage, presumably so it can be shown again from there.
						gameObject.SetActive(false);
						GameObject parent = GameObject.Find("Camera");
						EnemyPositionMessagePageControl other = LoadPrefab("Prefabs/ArenaSystem/ArenaBattlePagePanel", parent.transform).GetComponent<EnemyPositionMessagePageControl>();
						other.arenaPage = arenaPage;
						other.rankPage = gameObject;
						if(rankName == "all")
						{
							other.ControlEnemyPositionMessageMessage(myGameManager.ArenaRankInfo.oneEnemy[index],CommonFunctionControl.battleHeroEnemyList,CommonFunctionControl.heroEnemyList,false);
						}
						else 
						{
							other.ControlEnemyPositionMessageMessage(CommonFunctionControl.myArenaRankList.oneEnemy[index],CommonFunctionControl.battleHeroEnemyList,CommonFunctionControl.heroEnemyList,false);
						}
					}
					else 
					{
						// enemyUID is set before the request goes out so that a later press on the
						// same player takes the cached branch above; a failed reply or one with no
						// lineup sets it back to 0. index stays set and is read again when the
						// USER_INFO reply arrives in DragEnemyHeroPosition.
						CommonFunctionControl.enemyUID = uid;
						LoadNetWork();
						myGameManager.NetworkManager.SendUpdateUserInfoReq(uid, 257, 0, 0);
					}
				}
			}
			else 
			{
				// A greyed button only gives this sound feedback and does nothing else.
				myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
			}

		}
		else
		{
			// Return, MyRank and AllRank all play the same sound before the switch runs.
			myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
			switch (name)
			{
				case "Return":
					// When arenaPage is null, Return only plays the sound and this page stays
					// open.
					if(arenaPage != null)
					{
						arenaPage.SetActive(true);

						ArenaPageMessageControl other = arenaPage.GetComponent<ArenaPageMessageControl>();
						other.InitArenaPageHeroInfo();
						// The arena page is reactivated and refreshed before this page is
						// destroyed, so its setup runs while this component still exists.
						other.setEnemyMessageControl(0);

						// Box colliders on ArenaPagePanel(Clone) are switched back on so that page
						// takes input again.
						SetBoxColliderActive("ArenaPagePanel(Clone)", true);

						// Return is the only path in the shown code that destroys this page, which
						// then triggers OnDestroy.
						Destroy(gameObject);
					}
					break;
				case "MyRank":
					OnClickMyRankButton();
					break;
				case "AllRank":
					// A non-empty cached list is shown at once. An empty one starts a fetch with
					// num 0, and the reply then calls OnClickAllRankButton itself.
					if(myGameManager.ArenaRankInfo.oneEnemy.Count > 0)
					{
						OnClickAllRankButton();
					}
					else
					{
						// Until that reply arrives, the previous tab's rows stay on screen.
						DragRankListOrder(0);
					}
					break;
			}
		}
	}

	// 消息回调成功
	protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
	{
		// Every handled reply ends in a screen update. Unknown names only log an error.
		switch (name)
		{
			// 拉取竞技列表
			case NET_MSG_NAME.DRAG_ARENA_RANKLIST:
				// The cached server-wide list is cleared first, so a reply with no body leaves it
				// empty. OnClickAllRankButton still runs after that and then shows no rows.
				myGameManager.ArenaRankInfo.oneEnemy.Clear();
				// Each player entry is copied field by field into a PBUserArenaEnemy. Entry 0 of
				// the rebuilt list later fills the MyMessage header and rows start at entry 1.
				if(packet.body != null && packet.body.sportplayerlist != null)
				{
					for (int kk = 0; kk < packet.body.sportplayerlist.sportplayer.Count; kk++ )
					{
						GameData.PBUserArenaEnemy enemy = new GameData.PBUserArenaEnemy();
						enemy.battlePower = packet.body.sportplayerlist.sportplayer[kk].cav;
						enemy.etc = packet.body.sportplayerlist.sportplayer[kk].alltimes;
						enemy.etcWin = packet.body.sportplayerlist.sportplayer[kk].wintimes;
						enemy.grade = packet.body.sportplayerlist.sportplayer[kk].lv;
						enemy.heroId = packet.body.sportplayerlist.sportplayer[kk].heroid;
						enemy.name = packet.body.sportplayerlist.sportplayer[kk].playername;
						// The section is worked out on the client from sportexp with the local
						// SportLvList table, not taken from the packet.
						enemy.sectionLv = GetPlayerSectionByExp(packet.body.sportplayerlist.sportplayer[kk].sportexp);
						enemy.uid = packet.body.sportplayerlist.sportplayer[kk].uin;
						enemy.rank = packet.body.sportplayerlist.sportplayer[kk].rank;
						enemy.resid = packet.body.sportplayerlist.sportplayer[kk].resid;
						enemy.viplv = packet.body.sportplayerlist.sportplayer[kk].viplv;
						myGameManager.ArenaRankInfo.oneEnemy.Add (enemy);
					}
				}
				// This call runs even when the body was missing, so the tab switches to "all" with
				// an empty list.
				OnClickAllRankButton();
				break;
			// 拉取玩家阵法
			case NET_MSG_NAME.USER_INFO:
				// The pressed row's index and rankName are still held in fields and are read again
				// inside this call.
				DragEnemyHeroPosition(packet);
				break;

			default:
				Debug.LogError("消息回调失败: 没有对应消息名");
				break;
		}
	}

	// 消息回调失败
	protected override void onMessageFailCallback(NET_MSG_NAME name)
	{
		switch (name)
		{
			// 拉取竞技列表
			case NET_MSG_NAME.DRAG_ARENA_RANKLIST:
				// A failed rank-list fetch leaves both the cached list and the current rows as
				// they were.
				break;
			// 拉取玩家阵法
			case NET_MSG_NAME.USER_INFO:
				// Clearing the cached uid means the next press on the same player sends a new
				// request instead of opening the page with stale lists.
				CommonFunctionControl.enemyUID = 0;
				break;
			default:
				Debug.LogError("消息回调失败: 没有对应消息名");
				break;
		}
	}

	#region 网络回调
	//拉取玩家阵法回调
	void DragEnemyHeroPosition(lolprotocol.SCPackage packet)
	{
		// The battle page only opens when the reply carries an actorList. Otherwise the rank page
		// stays visible and no opponent's lineup counts as fetched.
		if(packet.body != null && packet.body.actorList != null)
		{
			// DragEnemyMessage is handed the packet before the page opens, and the page is then
			// given CommonFunctionControl's battleHeroEnemyList and heroEnemyList.
			CommonFunctionControl.isPlayerOwn = false;
			CommonFunctionControl.DragEnemyMessage(packet);
			
			gameObject.SetActive(false);
			GameObject parent = GameObject.Find("Camera");
			EnemyPositionMessagePageControl other = LoadPrefab("Prefabs/ArenaSystem/ArenaBattlePagePanel", parent.transform).GetComponent<EnemyPositionMessagePageControl>();
			other.arenaPage = arenaPage;
			other.rankPage = gameObject;
			// rankName and index are the values in effect when the reply arrives, and they pick
			// the same list entry the click path would have used.
			if(rankName == "all")
			{
				other.ControlEnemyPositionMessageMessage(myGameManager.ArenaRankInfo.oneEnemy[index],CommonFunctionControl.battleHeroEnemyList,CommonFunctionControl.heroEnemyList,false);
			}
			else 
			{
				other.ControlEnemyPositionMessageMessage(CommonFunctionControl.myArenaRankList.oneEnemy[index],CommonFunctionControl.battleHeroEnemyList,CommonFunctionControl.heroEnemyList,false);
			}
		}
		else
		{
			CommonFunctionControl.enemyUID = 0;
		}
	}
	#endregion
	
	#region 通用函数
	/// <summary>
	/// 根据经验值取得段位等级
	/// </summary>
	int GetPlayerSectionByExp(int exp)
	{
		// Entry j's ID covers exp from AddExp[j-1] up to, but not including, AddExp[j]. The first
		// entry covers anything below its own AddExp and the last covers anything at or above its
		// own. For AddExp 100, 300, 600 with IDs 1, 2, 3, an exp of 50 gives 1, 150 gives 2, 450
		// gives 3 and 700 gives 3.
		for(int j = 0; j < myGameManager.LocalSportLv.SportLvList.Count; j++)
		{
			if(j == 0 && exp < myGameManager.LocalSportLv.SportLvList[j].AddExp)
				return myGameManager.LocalSportLv.SportLvList[j].ID;
			
			if(j == myGameManager.LocalSportLv.SportLvList.Count - 1 && exp >= myGameManager.LocalSportLv.SportLvList[j].AddExp)
				return myGameManager.LocalSportLv.SportLvList[j].ID;
			
			if(j > 0 && exp >= myGameManager.LocalSportLv.SportLvList[j-1].AddExp && exp < myGameManager.LocalSportLv.SportLvList[j].AddExp)
				return myGameManager.LocalSportLv.SportLvList[j].ID;
		}
		// Only reached when SportLvList is empty, because for a non-empty list every exp falls
		// into one of the three cases above.
		return 0;
	}
	
	// 初始化Scroll view中的信息
	private void initScrollViewMessage()
	{
		// The scroll bar is set to 0 to put the view at the top. The panel's clip offset and y
		// position are then reset together only when the offset has moved.
		GameObject scrollBar = GameObject.Find(scrollBar_path);
		scrollBar.GetComponent<UIScrollBar>().value = 0.0f;
		
		Vector2 messageb;
		messageb = scrollView.GetComponent<UIPanel>().clipOffset;
		// The local position's z is also set to 0 here, while x is kept as it was.
		if(messageb.y != 0.0f)
		{
			messageb.y = 0.0f;
			scrollView.transform.localPosition = new Vector3(scrollView.transform.localPosition.x, 0.0f, 0.0f);
			scrollView.GetComponent<UIPanel>().clipOffset = messageb;
		}
	}
	
	// 网络拉取竞技场全服排行榜
	private void DragRankListOrder(int num)
	{
		// 由于拉取列表需要时间，因此此处先将滚动条定位至底端
		GameObject scrollBar = GameObject.Find(scrollBar_path);
		// The bar is set to 1 first. OnClickAllRankButton sets it back to 0 once the reply builds
		// the rows.
		scrollBar.GetComponent<UIScrollBar>().value = 1.0f;
		
		if(num == 0)
		{
			isFull = true;
		}
		else 
		{
			isFull = false;
		}
		
		LoadNetWork();
		// num is passed through to the request unchanged. Only 0 is used in the shown code.
		myGameManager.NetworkManager.SendDragArenaEnemyListReq(lolprotocol.CS_CMD.CS_REQ_CMD_SPORT_GET_RANK_REQ, num, 0);
	}
	#endregion
	
	#region 所有按钮的函数预制
	// 点击全服排行预制
	private void OnClickAllRankButton()
	{
		// rankName is set before the rows are built, so every Operate index bound below reads the
		// server-wide list.
		rankName = "all";
		
		// 设置点击按钮状态
		SetButtionState(allRank_btn_path, "task_btn_cehong", 4);
		SetButtionState(myRank_btn_path, "task_btn_celan", 1);
		
		// 生成最高排行的Rank节点
		CreatEachStageRankWhenAllRank();
		
		// 初始化Scroll view中的信息
		initScrollViewMessage();
		
		// 编辑我的排行信息
		setMyRankMessageWhenAllRank();
	}
	
	// 点击我的排行预制
	private void OnClickMyRankButton()
	{
		rankName = "my";
		
		// 设置点击按钮状态
		SetButtionState(allRank_btn_path, "task_btn_celan", 1);
		SetButtionState(myRank_btn_path, "task_btn_cehong", 4);
		
		// 生成最高排行的Rank节点
		CreatEachStageRankWhenMyRank();
		
		// 初始化Scroll view中的信息
		initScrollViewMessage();
		
		// 编辑我的排行信息
		setMyRankMessageWhenMyRank();
	}
	
	/// <summary>
	/// 设置Button状态, 包括：检测性、图片key、图片深度
	/// </summary>
	private void SetButtionState(string _path, string _spriteName, int _depth)
	{
		GameObject allRank_Button = GameObject.Find(_path);
		// Depth 3 is the only value that turns the collider off and picks the first label color.
		// Both callers here pass 4 or 1, so both tab buttons stay clickable.
		if(_depth == 3)
		{
			allRank_Button.GetComponent<BoxCollider>().enabled = false;
			allRank_Button.GetComponentInChildren<UILabel>().color = new Color(0.99f, 0.93f, 0.81f, 1.0f);
		}
		else 
		{
			allRank_Button.GetComponent<BoxCollider>().enabled = true;
			allRank_Button.GetComponentInChildren<UILabel>().color = new Color(0.96f, 0.95f, 0.86f, 1.0f);
		}
		allRank_Button.GetComponentInChildren<UISprite>().spriteName = _spriteName;
		allRank_Button.GetComponentInChildren<UISprite>().depth = _depth;
	}
	
	// 关于按钮回调的所有函数
	private void AddAllButton()
	{ 
		// 添加所有按钮
		AddButton(return_btn_path); 
		AddButton(allRank_btn_path);
		AddButton(myRank_btn_path);
	}
	
	// 添加单个按钮
	private void AddButton(string path)
	{
		// A path that finds nothing is skipped silently, so a missing button just never gets a
		// handler.
		if(GameObject.Find(path) != null)
		{
			GameObject temp =  GameObject.Find(path);
			// Assigning onClick, rather than adding to it, replaces any earlier handler. Repeated
			// binding therefore still runs ClickButtonEffect once per click.
			UIEventListener.Get(temp).onClick = ClickButtonEffect;
		}
	}
	
	// 编辑当点击全服排行榜时: 编辑我的排行信息
	private void setMyRankMessageWhenAllRank()
	{
		// With an empty list the header keeps whatever the previous tab last wrote into it.
		if(myGameManager.ArenaRankInfo.oneEnemy.Count == 0)
		{
			return;
		}
		Transform temp = GameObject.Find(myMessage_path).transform;
		// Entry 0 of the list fills the header, and its own rank field is shown here, unlike the
		// rows, which show their loop index.
		temp.FindChild("Rank").GetComponent<UILabel>().text = myGameManager.ArenaRankInfo.oneEnemy[0].rank.ToString();
		temp.FindChild("ETC").GetComponent<UILabel>().text = myGameManager.ArenaRankInfo.oneEnemy[0].etc.ToString();
		temp.FindChild("Name").GetComponent<UILabel>().text = myGameManager.ArenaRankInfo.oneEnemy[0].name;
		temp.FindChild("Head").GetComponent<UISprite>().spriteName = "hero_icon_p" + myGameManager.ArenaRankInfo.oneEnemy[0].resid;
		temp.FindChild("Grade").GetComponent<UILabel>().text = myGameManager.ArenaRankInfo.oneEnemy[0].grade.ToString();
		UISprite hero_base1 = temp.FindChild("HeadBase1").GetComponent<UISprite>();
		UISprite hero_base2 = temp.FindChild("HeadBase2").GetComponent<UISprite>();
		// VIP frames come in five bands: 0, 1 to 4, 5 to 9, 10 to 14, and everything else, so a
		// negative level also gets the last band. Only level 0 hides the second frame.
		if(myGameManager.ArenaRankInfo.oneEnemy[0].viplv == 0)
		{
			hero_base1.spriteName = "hero_icon_yingxiongkuan_01";
			hero_base2.gameObject.SetActive(false);
		}
		else if(myGameManager.ArenaRankInfo.oneEnemy[0].viplv > 0 && myGameManager.ArenaRankInfo.oneEnemy[0].viplv < 5)
		{
			hero_base1.spriteName = "hero_icon_yingxiongkuan_02";
			hero_base2.gameObject.SetActive(true);
			hero_base2.spriteName = "hero_icon_yingxiongkuan_002";
		}
		else if(myGameManager.ArenaRankInfo.oneEnemy[0].viplv > 4 && myGameManager.ArenaRankInfo.oneEnemy[0].viplv < 10)
		{
			hero_base1.spriteName = "hero_icon_yingxiongkuan_03";
			hero_base2.gameObject.SetActive(true);
			hero_base2.spriteName = "hero_icon_yingxiongkuan_003";
		}
		else if(myGameManager.ArenaRankInfo.oneEnemy[0].viplv > 9 && myGameManager.ArenaRankInfo.oneEnemy[0].viplv < 15)
		{
			hero_base1.spriteName = "hero_icon_yingxiongkuan_04";
			hero_base2.gameObject.SetActive(true);
			hero_base2.spriteName = "hero_icon_yingxiongkuan_004";
		}
		else
		{
			hero_base1.spriteName = "hero_icon_yingxiongkuan_05";
			hero_base2.gameObject.SetActive(true);
			hero_base2.spriteName = "hero_icon_yingxiongkuan_005";
		}
		// The header's Operate button keeps the plain name, which is what sends its clicks to the
		// team panel branch.
		UIEventListener.Get(temp.FindChild("Operate").gameObject).onClick = ClickButtonEffect;
		// The label shows the Name of the SportLvList entry whose ID equals sectionLv. With no
		// match, the label keeps its earlier text.
		for(int ii = 0; ii < myGameManager.LocalSportLv.SportLvList.Count; ii++)
		{
			if(myGameManager.LocalSportLv.SportLvList[ii].ID == myGameManager.ArenaRankInfo.oneEnemy[0].sectionLv)
			{
				temp.FindChild("Position").GetComponent<UILabel>().text = myGameManager.LocalSportLv.SportLvList[ii].Name;
				break;
			}
		}
	}
	
	// 编辑当点击我的排行榜时：编辑我的排行信息
	private void setMyRankMessageWhenMyRank()
	{
		// Mirrors setMyRankMessageWhenAllRank but reads CommonFunctionControl.myArenaRankList. An
		// empty list again leaves the header untouched.
		if(CommonFunctionControl.myArenaRankList.oneEnemy.Count == 0)
		{
			return;
		}
		Transform temp = GameObject.Find(myMessage_path).transform;
		temp.FindChild("Rank").GetComponent<UILabel>().text = CommonFunctionControl.myArenaRankList.oneEnemy[0].rank.ToString();
		temp.FindChild("ETC").GetComponent<UILabel>().text = CommonFunctionControl.myArenaRankList.oneEnemy[0].etc.ToString();
		temp.FindChild("Name").GetComponent<UILabel>().text = CommonFunctionControl.myArenaRankList.oneEnemy[0].name;
		temp.FindChild("Head").GetComponent<UISprite>().spriteName = "hero_icon_p" + CommonFunctionControl.myArenaRankList.oneEnemy[0].resid;
		temp.FindChild("Grade").GetComponent<UILabel>().text = CommonFunctionControl.myArenaRankList.oneEnemy[0].grade.ToString();
		UISprite hero_base1 = temp.FindChild("HeadBase1").GetComponent<UISprite>();
		UISprite hero_base2 = temp.FindChild("HeadBase2").GetComponent<UISprite>();
		if(CommonFunctionControl.myArenaRankList.oneEnemy[0].viplv == 0)
		{
			hero_base1.spriteName = "hero_icon_yingxiongkuan_01";
			hero_base2.gameObject.SetActive(false);
		}
		else if(CommonFunctionControl.myArenaRankList.oneEnemy[0].viplv > 0 && CommonFunctionControl.myArenaRankList.oneEnemy[0].viplv < 5)
		{
			hero_base1.spriteName = "hero_icon_yingxiongkuan_02";
			hero_base2.gameObject.SetActive(true);
			hero_base2.spriteName = "hero_icon_yingxiongkuan_002";
		}
		else if(CommonFunctionControl.myArenaRankList.oneEnemy[0].viplv > 4 && CommonFunctionControl.myArenaRankList.oneEnemy[0].viplv < 10)
		{
			hero_base1.spriteName = "hero_icon_yingxiongkuan_03";
			hero_base2.gameObject.SetActive(true);
			hero_base2.spriteName = "hero_icon_yingxiongkuan_003";
		}
		else if(CommonFunctionControl.myArenaRankList.oneEnemy[0].viplv > 9 && CommonFunctionControl.myArenaRankList.oneEnemy[0].viplv < 15)
		{
			hero_base1.spriteName = "hero_icon_yingxiongkuan_04";
			hero_base2.gameObject.SetActive(true);
			hero_base2.spriteName = "hero_icon_yingxiongkuan_004";
		}
		else
		{
			hero_base1.spriteName = "hero_icon_yingxiongkuan_05";
			hero_base2.gameObject.SetActive(true);
			hero_base2.spriteName = "hero_icon_yingxiongkuan_005";
		}
		UIEventListener.Get(temp.FindChild("Operate").gameObject).onClick = ClickButtonEffect;
		for(int ii = 0; ii < myGameManager.LocalSportLv.SportLvList.Count; ii++)
		{
			if(myGameManager.LocalSportLv.SportLvList[ii].ID == CommonFunctionControl.myArenaRankList.oneEnemy[0].sectionLv)
			{
				temp.FindChild("Position").GetComponent<UILabel>().text = myGameManager.LocalSportLv.SportLvList[ii].Name;
				break;
			}
		}
	}
	
	// Scroll View栏目下的Rank节点———————当点击全服排行时
	private void CreatEachStageRankWhenAllRank()
	{
		// 首先将Scroll View中所有元素清除， 然后再开辟
		for(int kk = 0; kk < scrollView.transform.childCount; kk++)
		{
			// Destroy takes effect only at the end of the frame, so childCount and the child
			// indexes stay the same throughout this loop. Children named "Bound" are kept.
			if(scrollView.transform.GetChild(kk).name != "Bound")
			{
				Destroy(scrollView.transform.GetChild(kk).gameObject);
			}
		}
		
		// Rows start at entry 1 because entry 0 goes to the header. A list with one entry or none
		// produces no rows.
		for(int ii = 1; ii < myGameManager.ArenaRankInfo.oneEnemy.Count; ii++)
		{
			GameObject temp = LoadPrefab("Prefabs/ArenaSystem/Rank", scrollView.transform);
			// 编辑此时Rank的Y坐标轴
			temp.transform.localPosition = new Vector3(0, 185 - 90 * ii, 0);
			// 编辑Rank栏
			temp.transform.FindChild("Rank").GetComponent<UILabel>().text = ii.ToString();
			// 编辑Name栏
			temp.transform.FindChild("Name").GetComponent<UILabel>().text = myGameManager.ArenaRankInfo.oneEnemy[ii].name;
			// The player's own row gets the sprite that ClickButtonEffect treats as disabled.
			if(myGameManager.ArenaRankInfo.oneEnemy[ii].uid == myGameManager.UserInfo.uid)
			{
				temp.transform.FindChild("Operate").GetComponentInChildren<UISprite>().spriteName = "strengt_btn_anniuhui";
			}
			temp.transform.FindChild("Head").GetComponent<UISprite>().spriteName = "hero_icon_p" + myGameManager.ArenaRankInfo.oneEnemy[ii].resid;
			temp.transform.FindChild("Grade").GetComponent<UILabel>().text = myGameManager.ArenaRankInfo.oneEnemy[ii].grade.ToString();
			UISprite hero_base1 = temp.transform.FindChild("HeadBase1").GetComponent<UISprite>();
			UISprite hero_base2 = temp.transform.FindChild("HeadBase2").GetComponent<UISprite>();
			if(myGameManager.ArenaRankInfo.oneEnemy[ii].viplv == 0)
			{
				hero_base1.spriteName = "hero_icon_yingxiongkuan_01";
				hero_base2.gameObject.SetActive(false);
			}
			else if(myGameManager.ArenaRankInfo.oneEnemy[ii].viplv > 0 && myGameManager.ArenaRankInfo.oneEnemy[ii].viplv < 5)
			{
				hero_base1.spriteName = "hero_icon_yingxiongkuan_02";
				hero_base2.gameObject.SetActive(true);
				hero_base2.spriteName = "hero_icon_yingxiongkuan_002";
			}
			else if(myGameManager.ArenaRankInfo.oneEnemy[ii].viplv > 4 && myGameManager.ArenaRankInfo.oneEnemy[ii].viplv < 10)
			{
				hero_base1.spriteName = "hero_icon_yingxiongkuan_03";
				hero_base2.gameObject.SetActive(true);
				hero_base2.spriteName = "hero_icon_yingxiongkuan_003";
			}
			else if(myGameManager.ArenaRankInfo.oneEnemy[ii].viplv > 9 && myGameManager.ArenaRankInfo.oneEnemy[ii].viplv < 15)
			{
				hero_base1.spriteName = "hero_icon_yingxiongkuan_04";
				hero_base2.gameObject.SetActive(true);
				hero_base2.spriteName = "hero_icon_yingxiongkuan_004";
			}
			else
			{
				hero_base1.spriteName = "hero_icon_yingxiongkuan_05";
				hero_base2.gameObject.SetActive(true);
				hero_base2.spriteName = "hero_icon_yingxiongkuan_005";
			}
			// 添加当前Rank节点的操作按钮
			UIEventListener.Get(temp.transform.FindChild("Operate").gameObject).onClick = ClickButtonEffect;
			// 为了传参数使用，为每个操作按钮添加名称
			temp.transform.FindChild("Operate").name = "Operate" + ii.ToString();
			// 编辑Arena Point栏
			temp.transform.FindChild("ETC").GetComponent<UILabel>().text = myGameManager.ArenaRankInfo.oneEnemy[ii].etc.ToString();
			// 编辑position栏
			for(int kk = 0; kk < myGameManager.LocalSportLv.SportLvList.Count; kk++)
			{
				// Same SportLvList ID lookup as the header; a row whose sectionLv matches no ID
				// keeps the prefab's text.
				if(myGameManager.LocalSportLv.SportLvList[kk].ID == myGameManager.ArenaRankInfo.oneEnemy[ii].sectionLv)
				{
					temp.transform.FindChild("Position").GetComponent<UILabel>().text = myGameManager.LocalSportLv.SportLvList[kk].Name;
					break;
				}
			}
		}
		// 定位至Scroll View最上端
		GameObject scrollBar = GameObject.Find(scrollBar_path);
		// This puts the view back at the top after a rebuild. Without it, a fetch would leave the
		// bar at the bottom, where DragRankListOrder put it.
		scrollBar.GetComponent<UIScrollBar>().value = 0.0f;
	}
	
	// Scroll View栏目下的Rank节点————————当点击我的排行时
	private void CreatEachStageRankWhenMyRank()
	{
		// 首先将Scroll View中所有元素清除， 然后再开辟
		for(int kk = 0; kk < scrollView.transform.childCount; kk++)
		{
			if(scrollView.transform.GetChild(kk).name != "Bound")
			{
				Destroy(scrollView.transform.GetChild(kk).gameObject);
			}
		}
		
		// Same layout and numbering as the server-wide rows, but built from
		// CommonFunctionControl.myArenaRankList, with entry 0 again reserved for the header.
		for(int ii = 1; ii < CommonFunctionControl.myArenaRankList.oneEnemy.Count; ii++)
		{
			GameObject temp = LoadPrefab("Prefabs/ArenaSystem/Rank", scrollView.transform);
			// 编辑此时Rank的Y坐标轴
			temp.transform.localPosition = new Vector3(0, 185 - 90 * ii, 0);
			// 编辑Rank栏
			temp.transform.FindChild("Rank").GetComponent<UILabel>().text = ii.ToString();
			// 编辑Name栏
			temp.transform.FindChild("Name").GetComponent<UILabel>().text = CommonFunctionControl.myArenaRankList.oneEnemy[ii].name;
			// As in the other list, the row matching the player's uid gets the disabled sprite.
			if(CommonFunctionControl.myArenaRankList.oneEnemy[ii].uid == myGameManager.UserInfo.uid)
			{
				temp.transform.FindChild("Operate").GetComponentInChildren<UISprite>().spriteName = "strengt_btn_anniuhui";
			}
			temp.transform.FindChild("Head").GetComponent<UISprite>().spriteName = "hero_icon_p" + CommonFunctionControl.myArenaRankList.oneEnemy[ii].resid;
			temp.transform.FindChild("Grade").GetComponent<UILabel>().text = CommonFunctionControl.myArenaRankList.oneEnemy[ii].grade.ToString();
			UISprite hero_base1 = temp.transform.FindChild("HeadBase1").GetComponent<UISprite>();
			UISprite hero_base2 = temp.transform.FindChild("HeadBase2").GetComponent<UISprite>();
			if(CommonFunctionControl.myArenaRankList.oneEnemy[ii].viplv == 0)
			{
				hero_base1.spriteName = "hero_icon_yingxiongkuan_01";
				hero_base2.gameObject.SetActive(false);
			}
			else if(CommonFunctionControl.myArenaRankList.oneEnemy[ii].viplv > 0 && CommonFunctionControl.myArenaRankList.oneEnemy[ii].viplv < 5)
			{
				hero_base1.spriteName = "hero_icon_yingxiongkuan_02";
				hero_base2.gameObject.SetActive(true);
				hero_base2.spriteName = "hero_icon_yingxiongkuan_002";
			}
			else if(CommonFunctionControl.myArenaRankList.oneEnemy[ii].viplv > 4 && CommonFunctionControl.myArenaRankList.oneEnemy[ii].viplv < 10)
			{
				hero_base1.spriteName = "hero_icon_yingxiongkuan_03";
				hero_base2.gameObject.SetActive(true);
				hero_base2.spriteName = "hero_icon_yingxiongkuan_003";
			}
			else if(CommonFunctionControl.myArenaRankList.oneEnemy[ii].viplv > 9 && CommonFunctionControl.myArenaRankList.oneEnemy[ii].viplv < 15)
			{
				hero_base1.spriteName = "hero_icon_yingxiongkuan_04";
				hero_base2.gameObject.SetActive(true);
				hero_base2.spriteName = "hero_icon_yingxiongkuan_004";
			}
			else
			{
				hero_base1.spriteName = "hero_icon_yingxiongkuan_05";
				hero_base2.gameObject.SetActive(true);
				hero_base2.spriteName = "hero_icon_yingxiongkuan_005";
			}
			// 添加当前Rank节点的操作按钮
			UIEventListener.Get(temp.transform.FindChild("Operate").gameObject).onClick = ClickButtonEffect;
			// 为了传参数使用，为每个操作按钮添加名称
			temp.transform.FindChild("Operate").name = "Operate" + ii.ToString();
			// 编辑Arena Point栏
			temp.transform.FindChild("ETC").GetComponent<UILabel>().text = CommonFunctionControl.myArenaRankList.oneEnemy[ii].etc.ToString();
			// 编辑position栏
			for(int kk = 0; kk < myGameManager.LocalSportLv.SportLvList.Count; kk++)
			{
				if(myGameManager.LocalSportLv.SportLvList[kk].ID == CommonFunctionControl.myArenaRankList.oneEnemy[ii].sectionLv)
				{
					temp.transform.FindChild("Position").GetComponent<UILabel>().text = myGameManager.LocalSportLv.SportLvList[kk].Name;
					break;
				}
			}
		}
		// 定位至Scroll View最上端
		GameObject scrollBar = GameObject.Find(scrollBar_path);
		// Scrolls to the top after the rebuild, as CreatEachStageRankWhenAllRank does.
		scrollBar.GetComponent<UIScrollBar>().value = 0.0f;
	}
	#endregion
}
