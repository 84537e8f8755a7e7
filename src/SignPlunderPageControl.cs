/*
 * Shows another player's name, level, power, lineup and, when plundering, the reward, and carries
 * a sign mine raid through the server. The opener calls ControlSignPlunderPageMessage (plunder) or
 * ControlSignReportMessage (read-only, from a battle report) after loading the page; both bind
 * myGameManager, copy the enemy lineup into battleHero and hero, and wire ClickButtonEffect.
 * Plunder sends a start-rob request; its answer starts a battle against the copied heroes or, with
 * no enemy heroes, sends a finish request whose answer grants the prop and shows the win panel.
 * Tries are counted in GameManager.SignPlunderInfo.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;
using Common.Audio;

public class SignPlunderPageControl : GameBehaviour
{

	/// <summary>
	/// Page shown before this one; Return and EffectAfterBattleWin bring it back, and
	/// SignReportPageControl sets it to itself after hiding itself.
	/// </summary>
	public GameObject lastPage;

	/// <summary>
	/// Resolved with GameObject.Find, so these paths assume the page exists under the name
	/// PlunderPagePanel(Clone) with exactly this child layout.
	/// </summary>
	private string name_path = "PlunderPagePanel(Clone)/FramePanel/Frame/Name";
	private string grade_path = "PlunderPagePanel(Clone)/FramePanel/Frame/Grade";
	private string battlePower_path = "PlunderPagePanel(Clone)/FramePanel/Frame/BattleNum";
	private string surplusNum_path = "PlunderPagePanel(Clone)/FramePanel/Frame/SurplusNum";
	/// <summary>
	/// Prefix only: each slot's object name is this plus the hero's Position, e.g. Position 2 gives
	/// .../Hero2.
	/// </summary>
	private string hero_path = "PlunderPagePanel(Clone)/FramePanel/Frame/Hero";
	private string prop_path = "PlunderPagePanel(Clone)/FramePanel/Frame/Prop";
	private string section_path = "PlunderPagePanel(Clone)/FramePanel/Frame/Section";
	private string plunder_btn_path = "PlunderPagePanel(Clone)/FramePanel/Frame/Plunder";
	private string return_btn_path = "PlunderPagePanel(Clone)/FramePanel/Frame/Return";

	/// <summary>
	/// Target player and mine; they are public and not assigned here, so the opener sets them
	/// before Plunder is clicked, and they go into both the start and finish rob requests.
	/// </summary>
	public int uid;
	public int mineId;
	/// <summary>
	/// Reward prop id and count from ControlSignPlunderPageMessage; shown on the Prop item, copied
	/// to GameManager on Plunder and added to the inventory when the finish answer arrives.
	/// </summary>
	private int propId;
	private int Propnum;

	/// <summary>
	/// Default try limit, replaced by the Rob value of the LocalVip row whose ID equals the user's
	/// vip level; stays 3 when no row matches.
	/// </summary>
	private int plunderNum_total = 3;

	/// <summary>
	/// The page's own copies of the enemy lineup and hero details, filled by either Control method
	/// and read when building battle enemies and in SeeEnemyHeroMessage.
	/// </summary>
	private GameData.PBBattleHero battleHero = new GameData.PBBattleHero ();
	private GameData.PBHeroInfoList hero = new GameData.PBHeroInfoList ();
	private GameManager myGameManager;

	static Dictionary<string, int> uw; 
	void Awake ()
	{
		// Attaches the shared middle-small page scale tween to FramePanel.
		CommonFunctionControl.AddTweenScale (gameObject.transform.FindChild ("FramePanel").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
	}

	/// <summary>
	/// Must run before anything reads myGameManager; both Control methods call it first, so clicks
	/// and server callbacks rely on one of them having run.
	/// </summary>
	void InitGameManager (GameManager manager)
	{
		myGameManager = manager;
	}

	void OnDestroy ()
	{
		// Restores the flag that SignReportPageControl clears before opening this page in report
		// mode.
		CommonFunctionControl.isPlayerOwn = true;
		XTool.XDebug.Log ("Clear unused asset");
		// References to the lineup data, pages and manager are dropped before UnloadUnusedAssets
		// runs.
		ClearAll ();
		Resources.UnloadUnusedAssets ();
	}

	void ClearAll ()
	{
		lastPage = null;
		battleHero = null;
		hero = null;
		myGameManager = null;
	}

	/// <summary>
	/// 错误提示
	/// </summary>
	/// <param name="_errno">Error.</param>
	void ErrorPromptMessageContrpl (ERRNO _errno)
	{
		// One prompt at a time: a new one is made only when no ErrorPrompt(Clone) exists; it is
		// parented under BGPanel and given this page as its owner.
		if (GameObject.Find ("ErrorPrompt(Clone)") == null) {
			GameObject _errInstance = LoadPrefab ("Prefabs/HeroPage/ErrorPrompt", GameObject.Find ("PlunderPagePanel(Clone)/BGPanel").transform);
			_errInstance.GetComponent<ErrorPromptControl> ().initErrorControl (
				gameObject,
				ErrorType.warning,
				_errno);
		}
	}
	//点击按钮事件
	void ClickButtonEffect (GameObject Button)
	{ 
		// Dispatches on the clicked object's name, so the prefab's child names must stay Prop,
		// Plunder and Return.
		switch (Button.name) {
		case "Prop":
			myGameManager.AudioManager.PlaySoundEffect (AudioName.dianji1);
			GameData.PBItemProperty Type_Name = GetExcelLocalStruct.GetPBItemProperty (propId);
			// Only prop types 1, 3 and 4 open the detail page; other types just play the click
			// sound.
			if (Type_Name.Type == 1 || Type_Name.Type == 3 || Type_Name.Type == 4) {
				PropShowPageControl PropShowPage = GetExcelLocalStruct.LoadPage ("Prefabs/ShowPage/PropShowPage", "propShow").GetComponent<PropShowPageControl> ();
				PropShowPage.propStruct = GetExcelLocalStruct.Getprop (propId);
				PropShowPage.prop = Type_Name;
			}
			break; 
		case "Plunder":  
			// Example: limit 3 with 2 tries used lets this raid go; at 3 used, the warning sound
			// plays and a times-not-enough prompt appears instead.
			if (myGameManager.SignPlunderInfo.plunderNum < plunderNum_total) {
				myGameManager.AudioManager.PlaySoundEffect (AudioName.dianji1);
				// Target and reward are stored on GameManager before the request so they outlive
				// this page, which the start answer can destroy.
				myGameManager.uid_PlunderMine = uid;
				myGameManager.mineId_PlunderMine = mineId;
				myGameManager.propId_mine = propId;
				myGameManager.propNum_mine = Propnum;
				myGameManager.myBattleSourcePage = GameManager.BattleSourcePage.RuneLandPage;
				LoadNetWork ();
				myGameManager.NetworkManager.SendStartOrEndPlunderSignMineReq (
					lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_MINE_START_ROB_REQ,
					uid,
					mineId,
					0);
				// Removes the first cached plunder entry whose uin equals the target, right after
				// sending and before any answer arrives.
				for (int i = 0; i < myGameManager.SignPlunderInfo.onePlunder.Count; i++) {
					if (myGameManager.SignPlunderInfo.onePlunder [i].uin == uid) {
						myGameManager.SignPlunderInfo.onePlunder.RemoveAt (i);
						break;
					}
				}
			} else {
				myGameManager.AudioManager.PlaySoundEffect (AudioName.dianji2);
				ErrorPromptMessageContrpl (ERRNO.EMRI_MINE_ROB_MINE_TIMES_NOT_ENOUGH);
			}
			break; 
		case "Return":
			
			myGameManager.AudioManager.PlaySoundEffect (AudioName.dianji1);
			// In plunder mode the earlier page is still active and only its position is reset; in
			// report mode SignReportPageControl hid it, so it is reactivated.
			if (lastPage.activeSelf) {
				lastPage.transform.localPosition = Vector3.zero;
			} else {
				lastPage.SetActive (true);
			}
			Object.Destroy (gameObject);
			
			break; 
		}
	}

	/// <summary>
	/// See the enemy hero message.
	/// </summary>
	void SeeEnemyHeroMessage (int position)
	{
		// Finds the lineup entry at the given position, then the hero info with the same id, and
		// publishes it as the enemy to inspect; if nothing matches, the shared values keep what
		// they held.
		myGameManager.AudioManager.PlaySoundEffect (AudioName.dianji1);
		for (int i = 0; i < battleHero.BattleHeroList.Count; i++) {
			if (battleHero.BattleHeroList [i].Position == position) {
				for (int j = 0; j < hero.HeroListInfo.Count; j++) {
					if (hero.HeroListInfo [j].id == battleHero.BattleHeroList [i].ID) {
						CommonFunctionControl.enemyList = hero.HeroListInfo [j];
						GameManager.Instance.UserInfo.HeroConOutHeroStruct = hero.HeroListInfo [j].id;
						break;
					}
				}
				break;
			}
		}
		// Opens the shared hero panel with a TeamContents child, then hides this page and records
		// it in seeEnemyPage instead of destroying it.
		GameObject _instance = GetExcelLocalStruct.LoadPage ("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
		HeroCommonFunctions.CreateChildPanel ("Prefabs/HeroContersPage/Heroteam/TeamContents", "TeamContents", _instance);
		CommonFunctionControl.seeEnemyPage = gameObject;
		gameObject.SetActive (false);
		GameManager.Instance.AudioManager.PlaySoundEffect (AudioName.dianji1);
	}

	#region 网络包回调

	protected override void onMessageSuccessCallback (NET_MSG_NAME name, lolprotocol.SCPackage packet)
	{
		switch (name) {
		case NET_MSG_NAME.START_PLUNDER_SIGNMINE:
			myGameManager.myBattleSourcePage = GameManager.BattleSourcePage.RuneLandPage;
			if (battleHero.BattleHeroList.Count > 0) {
				// A fought raid counts its try here (its finish is answered to the battle's end);
				// a skipped one counts it in END_PLUNDER_SIGNMINE.
				myGameManager.SignPlunderInfo.plunderNum++;
				// Destroy is deferred to the end of the frame, so the fields read below are still
				// valid in this call.
				Object.Destroy (gameObject);
				// The battle runs on a BattleManager added to the GameManager object, a separate
				// object from this page.
				BattleSystem.BattleManager battleManager = GameObject.Find ("GameManager").AddComponent<BattleSystem.BattleManager> ();
				BattleSystem.BattleData<BattleSystem.BattledActorProperty<GameData.PBHeroListStruct>> bd = new BattleSystem.BattleData<BattleSystem.BattledActorProperty<GameData.PBHeroListStruct>> ();
				// Three background slots with only the first filled, 90 battle time, type6 and one
				// level; a single enemy wave is built below.
				bd.bgArray = new string[3];
				bd.bgArray [0] = "scene22";
				bd.battleTime = 90;
				bd.battleType = BattleSystem.BattleType.type6;
				bd.levelNumber = 1;
				bd.enemiesArray = new List<List<BattleSystem.BattledActorProperty<GameData.PBHeroListStruct>>> ();
				List<BattleSystem.BattledActorProperty<GameData.PBHeroListStruct>> _enemyList = new List<BattleSystem.BattledActorProperty<GameData.PBHeroListStruct>> ();
				// One actor per lineup entry, keeping its position; ActorProtperty takes the hero
				// info with the same id and stays unset when none matches.
				for (int i = 0; i < battleHero.BattleHeroList.Count; i++) {
					BattleSystem.BattledActorProperty<GameData.PBHeroListStruct> _actorPro = new BattleSystem.BattledActorProperty<GameData.PBHeroListStruct> ();
					_actorPro.Position = battleHero.BattleHeroList [i].Position;
					for (int j = 0; j < hero.HeroListInfo.Count; j++) {
						if (hero.HeroListInfo [j].id == battleHero.BattleHeroList [i].ID) {
							_actorPro.ActorProtperty = new PBHeroListStruct ();
							_actorPro.ActorProtperty = hero.HeroListInfo [j];
							break;
						}
					}
					_enemyList.Add (_actorPro);
				}
				bd.enemiesArray.Add (_enemyList);
				bd.playerHeroesList = new GameData.PBBattleHero ();
				// The player's side is the current GameManager.BattleHeroInfo, replacing the empty
				// instance created just above.
				bd.playerHeroesList = myGameManager.BattleHeroInfo;
				battleManager.InitBattle (bd);
			} else {
				// No enemy heroes means no fight: the finish-rob request goes out at once and
				// END_PLUNDER_SIGNMINE completes the raid.
				LoadNetWork ();
				myGameManager.NetworkManager.SendStartOrEndPlunderSignMineReq (
					lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_MINE_FINISH_ROB_REQ,
					uid,
					mineId,
					0);
			}
			break;  
		case NET_MSG_NAME.END_PLUNDER_SIGNMINE:
			myGameManager.SignPlunderInfo.plunderNum++;
			myGameManager.RuneLandInfo.robtimes++;
			// Adds the reward to an existing stack with the same prop id, or appends a new
			// propId/Propnum entry when the player has none.
			bool b = isContainTheProp (propId, Propnum);
			if (!b) {
				GameData.PBUserPropList Userprop = new GameData.PBUserPropList ();
				Userprop.ID = propId;
				Userprop.Number = Propnum;
				myGameManager.PropInfo.PropList.Add (Userprop);
			} 
			// Refreshes the try count on the rune land page, which must be present, then shows the
			// win panel with 3 stars as a wipe-out.
			GameObject.Find ("RuneLandPanel(Clone)").GetComponent <RuneLandPageControl> ().setPlunderNum ();
			GameObject _instance = LoadPrefab ("Prefabs/BattleScene/SettlementWinPanel", GameObject.Find ("Camera").transform);
			_instance.GetComponent<BattleWinControl> ().star_num = 3;
			_instance.GetComponent<BattleWinControl> ().isWipeOut = true;
			break;
		case NET_MSG_NAME.DRAG_ENEMYLIST_SIGNMINE:
			// Applies the refreshed rob list, then returns to the rune land page through
			// EffectAfterBattleWin.
			CommonFunctionControl.UpDateDragRuneLandMessage (packet);
			EffectAfterBattleWin ();
			break;
		default:
			Debug.LogError ("消息回调失败: 没有对应消息名");
			break;
		}
	}

	protected override void onMessageFailCallback (NET_MSG_NAME name)
	{
		// Failed start, finish or list answers leave the page as it is; a NOT_SIGNMINE failure
		// re-requests the rob list with zero arguments.
		switch (name) {
		case NET_MSG_NAME.START_PLUNDER_SIGNMINE:
			break;
		case NET_MSG_NAME.END_PLUNDER_SIGNMINE:
			break;
		case NET_MSG_NAME.DRAG_ENEMYLIST_SIGNMINE:
			break;
		case NET_MSG_NAME.NOT_SIGNMINE:
			LoadNetWork ();
			myGameManager.NetworkManager.SendDragRuneLandListAndExploitAndGainReq (
				lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_MINE_GET_ROB_LIST_REG,
				0,
				0,
				0);
			break;
		default:
			Debug.LogError ("消息回调失败: 没有对应消息名");
			break;
		}
	}

	#endregion

	/// <summary>
	/// Effects after battle win.
	/// </summary>
	public void EffectAfterBattleWin ()
	{
		lastPage.transform.localPosition = Vector3.zero;
		// lastPage must carry a RuneLandPageControl; its plunder-button handler is called before
		// this page is destroyed.
		lastPage.GetComponent <RuneLandPageControl> ().OnClickPlunderutton ();
		Object.Destroy (gameObject);
		
	}

	/// <summary>
	/// Side effect: on a match this already adds num to that entry, so callers must not add it
	/// again; returns false with the list untouched when no entry has the id.
	/// </summary>
	private bool isContainTheProp (int id, int num)
	{
		for (int i = 0; i < myGameManager.PropInfo.PropList.Count; i++) {
			if (myGameManager.PropInfo.PropList [i].ID ==id) {
				myGameManager.PropInfo.PropList [i].Number += num;
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Controls the sign plunder page message.
	/// </summary>
	/// <param name="myPlunder">My plunder.</param>
	/// <param name="_propId">_prop identifier.</param>
	/// <param name="propNum">Proper number.</param>
	/// <param name="myBattleHero">My battle hero.</param>
	/// <param name="myHero">My hero.</param>
	public void ControlSignPlunderPageMessage (GameData.PBUserOneSignPlunder myPlunder, int _propId, int propNum, GameData.PBBattleHero myBattleHero, GameData.PBHeroInfoList myHero)
	{

		// uid and mineId are not set here; the manager is bound first because everything below
		// reads it.
		InitGameManager (GameManager.Instance);
		propId = _propId;
		Propnum = propNum;
		for (int i = 0; i < myGameManager.LocalVip.VipList.Count; i++) {
			if (myGameManager.LocalVip.VipList [i].ID == myGameManager.UserInfo.vip) {
				plunderNum_total = myGameManager.LocalVip.VipList [i].Rob;
				break;
			}
		}

		//获取战斗英雄信息
		for (int i = 0; i < myBattleHero.BattleHeroList.Count; i++) {
			// Entries are appended to the page's own lists, which start empty for a new page.
			battleHero.BattleHeroList.Add (myBattleHero.BattleHeroList [i]);
		}
		for (int i = 0; i < myHero.HeroListInfo.Count; i++) {
			hero.HeroListInfo.Add (myHero.HeroListInfo [i]);
		}
		//控制掠夺按钮的显示
		if (myGameManager.SignPlunderInfo.plunderNum < plunderNum_total) {
			// Green sprite while tries remain, grey otherwise; the Plunder listener is wired
			// either way and the count is checked again on click.
			GameObject.Find (plunder_btn_path).GetComponentInChildren<UISprite> ().spriteName = "landing_btn_slv";	
		} else {
			GameObject.Find (plunder_btn_path).GetComponentInChildren<UISprite> ().spriteName = "strengt_btn_anniuhui";
		}
		// Plunder mode shows no section row, so its object is removed.
		Object.Destroy (GameObject.Find (section_path));

		//按钮监听
		UIEventListener.Get (GameObject.Find (return_btn_path)).onClick = ClickButtonEffect;
		UIEventListener.Get (GameObject.Find (plunder_btn_path)).onClick = ClickButtonEffect;
		//控制名字、等级、区域、战力、区域等级图片的显示
		GameObject.Find (name_path).GetComponent <UILabel> ().text = myPlunder.name;
		GameObject.Find (grade_path).GetComponent <UILabel> ().text = myPlunder.lv.ToString ();
		GameObject.Find (battlePower_path).GetComponent <UILabel> ().text = (myPlunder.battlePower).ToString ();
		// Remaining over limit, e.g. limit 3 with 1 used reads 2/3.
		GameObject.Find (surplusNum_path).GetComponent <UILabel> ().text = "剩余掠夺次数：" + (plunderNum_total - myGameManager.SignPlunderInfo.plunderNum).ToString () + "/" + (plunderNum_total).ToString ();
		//控制英雄头像
		for (int i = 0; i < myBattleHero.BattleHeroList.Count; i++) {
			// Slot found by position; its icon comes from the LocalHero row whose ID equals the
			// itemid of the hero info sharing the lineup id, and with several matches the last one
			// wins.
			GameObject _Hero = GameObject.Find (hero_path + myBattleHero.BattleHeroList [i].Position.ToString ());
			for (int j = 0; j < myHero.HeroListInfo.Count; j++) {
				if (myHero.HeroListInfo [j].id == myBattleHero.BattleHeroList [i].ID) {
					for (int k = 0; k < myGameManager.LocalHero.heroList.Count; k++) {
						if (myGameManager.LocalHero.heroList [k].ID == myHero.HeroListInfo [j].itemid) {
							_Hero.GetComponent<UISprite> ().spriteName = "hero_icon_" + myGameManager.LocalHero.heroList [k].Icon;
						}
					}
				}
			}
		}
		//控制掠夺道具
		GameObject _Prop = GameObject.Find (prop_path);
		UIEventListener.Get (_Prop).onClick = ClickButtonEffect;
		for (int i = 0; i < myGameManager.LocalItem.itemProperty.Count; i++) {
			if (myGameManager.LocalItem.itemProperty [i].ID == _propId) {
				_Prop.GetComponent<UISprite> ().spriteName = myGameManager.LocalItem.itemProperty [i].Icon.ToString ();
				// IconFrameColor is indexed by Quality minus one, so quality 1 uses the first
				// color.
				_Prop.transform.FindChild ("Frame").GetComponent <UISprite> ().color = HeroCommonFunctions.IconFrameColor [myGameManager.LocalItem.itemProperty [i].Quality - 1];
				_Prop.transform.FindChild ("Describe").GetComponent <UILabel> ().text = "掠夺获得" + myGameManager.LocalItem.itemProperty [i].Name;
				_Prop.transform.FindChild ("Num").GetComponent <UILabel> ().text = "X" + propNum.ToString ();
			}
		}
	}
	/// <summary>
	/// Controls the sign report message.
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="lv">Lv.</param>
	/// <param name="section">Section.</param>
	/// <param name="battleNum">Battle number.</param>
	/// <param name="myBattleHero">My battle hero.</param>
	/// <param name="myHero">My hero.</param>
	public void ControlSignReportMessage (string name, int lv, int section, int battleNum, GameData.PBBattleHero myBattleHero, GameData.PBHeroInfoList myHero)
	{
		// Read-only variant from a battle report: grey button without a plunder listener, section
		// row filled, tries label and reward removed.
		InitGameManager (GameManager.Instance);
		//获取战斗英雄信息
		for (int i = 0; i < myBattleHero.BattleHeroList.Count; i++) {
			battleHero.BattleHeroList.Add (myBattleHero.BattleHeroList [i]);
		}
		for (int i = 0; i < myHero.HeroListInfo.Count; i++) {
			hero.HeroListInfo.Add (myHero.HeroListInfo [i]);
		}
		//控制掠夺按钮的显示
		GameObject.Find (plunder_btn_path).GetComponentInChildren<UISprite> ().spriteName = "strengt_btn_anniuhui";
		
		//按钮监听
		UIEventListener.Get (GameObject.Find (return_btn_path)).onClick = ClickButtonEffect;
		//控制名字、等级、区域、战力、区域等级图片的显示
		GameObject.Find (name_path).GetComponent <UILabel> ().text = name;
		GameObject.Find (grade_path).GetComponent <UILabel> ().text = lv.ToString ();
		// Section name and icon come from the LocalSportLv row whose ID equals section; with no
		// match the label keeps its prefab text.
		for (int i = 0; i < myGameManager.LocalSportLv.SportLvList.Count; i++) {
			if (myGameManager.LocalSportLv.SportLvList [i].ID == section) {
				GameObject.Find (section_path).GetComponent <UILabel> ().text = myGameManager.LocalSportLv.SportLvList [i].Name;
				GameObject.Find (section_path).GetComponentInChildren<UISprite> ().spriteName = myGameManager.LocalSportLv.SportLvList [i].Icon.ToString ();
			}
		}
		Object.Destroy (GameObject.Find (surplusNum_path));
		//控制英雄头像
		for (int i = 0; i < myBattleHero.BattleHeroList.Count; i++) {
			GameObject _Hero = GameObject.Find (hero_path + myBattleHero.BattleHeroList [i].Position.ToString ());
			UIEventListener.Get (_Hero).onClick = ClickButtonEffect;
			for (int j = 0; j < myHero.HeroListInfo.Count; j++) {
				if (myHero.HeroListInfo [j].id == myBattleHero.BattleHeroList [i].ID) {
					for (int k = 0; k < myGameManager.LocalHero.heroList.Count; k++) {
						if (myGameManager.LocalHero.heroList [k].ID == myHero.HeroListInfo [j].itemid) {
							_Hero.GetComponent<UISprite> ().spriteName = "hero_icon_" + myGameManager.LocalHero.heroList [k].Icon;
							UIEventListener.Get (_Hero).onClick = ClickButtonEffect;
						}
					}
				}
			}
		}

		// battleNum is the power stored from the clicked report entry, not read from the fetched
		// profile.
		GameObject.Find (battlePower_path).GetComponent <UILabel> ().text = battleNum.ToString ();
		
		GameObject _Prop = GameObject.Find (prop_path);
		Object.Destroy (_Prop);
	}
}
