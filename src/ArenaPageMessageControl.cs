/*
 * Runs the arena screen: Awake looks up its labels, sprites and four slot objects by scene path,
 * and Start places the slots, wires click handlers and fills counters, rank, currency and slot
 * models. Every click goes through ClickButtonEffect by object name, which either opens another
 * panel and hides or destroys this page, or sends a network request. Replies come back through
 * onMessageSuccessCallback, which rebuilds GameManager or CommonFunctionControl lists and opens
 * the follow-up panel. Spawned Spine models are collected in modelList, where a self-rescheduling
 * Invoke loop plays "relax" on one at random. A new-player guide branch, driven by
 * NewlbeLeadStruct.currentID, moves the guide highlight from the EveryDay button to the second
 * slot.
 */
using System;
using UnityEngine;
using lolprotocol;
using Common.Audio;
using System.Collections.Generic;

public class ArenaPageMessageControl : GameBehaviour
{
	/// <summary>
	/// Section value of the SportLvList entry whose ID matches UserInfo.section; set by the Rank
	/// click before requesting the rank list, then handed to the rank panel when the
	/// DRAG_ARENA_RANKLIST reply arrives.
	/// </summary>
	private int bigSection;

	/// <summary>
	/// Index into ArenaInfo.oneEnemy of the last clicked opponent (1 to 3); DragEnemyHeroPosition
	/// reads it when the USER_INFO reply arrives, so it must be set before that request goes out.
	/// </summary>
	private int challengeIndex;

	private GameObject GiftNum;

	private GameManager myGameManager;

	/// <summary>
	/// Model that ChangePlayerAnimation last switched to "relax"; StopPlayerAnimation returns it to
	/// "stand", and setEnemyMessageControl compares against it before destroying a model.
	/// </summary>
	private SkeletonAnimation mySkeletonAnimation;

	private UILabel gemLabel;

	private UILabel coinsLabel;

	private UILabel challengeLabel;

	private UILabel myGradeLabel;

	private UISprite replenishSprite;

	private UISprite myGradeSp;

	/// <summary>
	/// Slot found at the "Enemy1" path; it is slot 0 and shows the player's own entry, oneEnemy[0],
	/// so its click name "Enemy1" opens the player's own lineup.
	/// </summary>
	private GameObject myMessage;

	/// <summary>
	/// Slots enemy1 to enemy3 are the "Enemy2" to "Enemy4" objects and show oneEnemy[1] to
	/// oneEnemy[3].
	/// </summary>
	private GameObject enemy1;

	private GameObject enemy2;

	private GameObject enemy3;

	/// <summary>
	/// Its spriteName doubles as the enabled state of the change-opponent button:
	/// SetChangeBtnMessage writes it and the ChangeOpponent click only opens the confirmation when
	/// it reads "rune land_btn_cai".
	/// </summary>
	private UISprite changeSprite;

	/// <summary>
	/// When set, Return reactivates this page instead of loading a new hero panel.
	/// </summary>
	public GameObject HeroPage;

	/// <summary>
	/// Paths are resolved with GameObject.Find, which only returns active objects, so each lookup
	/// depends on the page hierarchy being active at that moment.
	/// </summary>
	private string return_btn_path = "ArenaPagePanel(Clone)/FramePanel/Return";
	
	private string Gain_btn_path = "ArenaPagePanel(Clone)/FramePanel/EveryDay";

	private string rank_btn_path = "ArenaPagePanel(Clone)/FramePanel/Rank";

	private string giftBox1_btn_path = "ArenaPagePanel(Clone)/FramePanel/GiftBox1";

	private string change_btn_path = "ArenaPagePanel(Clone)/FramePanel/ChangeOpponent";

	private string replenish_btn_path = "ArenaPagePanel(Clone)/FramePanel/Replenish";

	private string challengeNum_path = "ArenaPagePanel(Clone)/FramePanel/ChallengeNum";

	private string player_path = "ArenaPagePanel(Clone)/FramePanel/Player";

	private string coin_path = "ArenaPagePanel(Clone)/FramePanel/Coins/NumLabel";

	private string gem_path = "ArenaPagePanel(Clone)/FramePanel/Gems/NumLabel";

	private string addCoin_btn_path = "ArenaPagePanel(Clone)/FramePanel/Coins/AddCoins";

	private string addGem_btn_path = "ArenaPagePanel(Clone)/FramePanel/Gems/AddGems";

	/// <summary>
	/// enemy_path and point_path get the suffixes 1 to 4 appended, pairing each slot with a
	/// background marker of the same number.
	/// </summary>
	private string enemy_path = "ArenaPagePanel(Clone)/FramePanel/Enemy";

	private string point_path = "ArenaPagePanel(Clone)/BGPanel/Background/Point";

	private string report_btn_path = "ArenaPagePanel(Clone)/FramePanel/Report";
	
	/// <summary>
	/// Daily challenge cap; SetChallengeNum shows total minus UserInfo.battletimes, so with
	/// battletimes 3 the label reads 7.
	/// </summary>
	private int ChallengeNum_total = 10;

	/// <summary>
	/// Upper bound for UserInfo.addtimes checked by ClickReplenishButtonMessage; at 30 purchases
	/// the error prompt is shown instead of a request.
	/// </summary>
	private int replenishNum_total = 30;

	private static Dictionary<string, int> nf;

	/// <summary>
	/// Spine models eligible for the random relax animation; setEnemyMessageControl and the guide
	/// code add and remove entries as models are spawned or destroyed.
	/// </summary>
	private List<GameObject> modelList = new List<GameObject>();
	
	private void Awake()
	{
	    // Start uses every field assigned here, and Unity runs Awake before Start, so all lookups
	    // happen before any slot is filled.
	    ChannelManager.Instance.profilerTool.ModelObserve(ProfilerTools.ModelName.Areana);
		InitGameManager(GameManager.Instance);
		
		challengeLabel = GameObject.Find(challengeNum_path).GetComponent<UILabel>();
		myGradeSp = GameObject.Find(player_path+"/GradeSp").GetComponent<UISprite>();
		myGradeLabel = GameObject.Find(player_path+"/GradeLabel").GetComponent<UILabel>();
		replenishSprite = GameObject.Find(replenish_btn_path).GetComponentInChildren<UISprite>();
		gemLabel = GameObject.Find(gem_path).GetComponent<UILabel>();
		coinsLabel = GameObject.Find(coin_path).GetComponent<UILabel>();
		myMessage = GameObject.Find(enemy_path+"1");
		enemy1 = GameObject.Find(enemy_path+"2");
		enemy2 = GameObject.Find(enemy_path+"3");
		enemy3 = GameObject.Find(enemy_path+"4");
		changeSprite = GameObject.Find(change_btn_path).GetComponentInChildren<UISprite>();
		
	}

	private void Start()
	{
		// Each slot is moved onto the world position of its matching background marker, 1 to 4.
		myMessage.transform.position = GameObject.Find(point_path+"1").transform.position;
		enemy1.transform.position = GameObject.Find(point_path+"2").transform.position;
		enemy2.transform.position = GameObject.Find(point_path+"3").transform.position;
		enemy3.transform.position = GameObject.Find(point_path+"4").transform.position;
		AddAllButton();
		// Must run before the guide branch below: when honorstatus is 1 the EveryDay button is
		// destroyed immediately, so the Find for it further down returns null and the guide skips
		// to step 51.
		ControlRankButtonFunction();
		SetChallengeNum();
		SetChangeBtnMessage();
		setPlayerMessage();
		UpdateGemAndCoinsLabel();
		// Writes heroId and battlePower into oneEnemy[0] from the player's lineup, which
		// setEnemyMessageControl(0) on the next line reads to draw slot 0.
		InitArenaPageHeroInfo();
		setEnemyMessageControl(0);
		// Random.Range with int bounds excludes the upper bound, so the first relax animation
		// starts after 2 or 3 seconds.
		int delaySeconds = UnityEngine.Random.Range(2, 4);
		base.Invoke("ChangePlayerAnimation", (float)delaySeconds);
		if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
		{
            // Guide step 50 highlights the EveryDay button; any other active step highlights the
            // second slot.
            if(GameManager.Instance.NewlbeLeadStruct.currentID == 50)
            {
                GameObject gainBtn = GameObject.Find(Gain_btn_path);
                if(gainBtn!=null)
                {
                    // The guide copy exposed as PlayerOpenFucHelp.newCopyBtn receives this page's
                    // click handler, and the original object is hidden while the copy is shown.
                    GetExcelLocalStruct.newleaedObject = GameObject.Find(Gain_btn_path);
                    HeroCommonFunctions.CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer("Player"), GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
                    UIEventListener.Get( PlayerOpenFucHelp.newCopyBtn).onClick = new UIEventListener.VoidDelegate(ClickButtonEffect);
                    GetExcelLocalStruct.newleaedObject.SetActive(false);
                }
                else
                {
                    // Without the EveryDay button the guide jumps to step 51: it is stored locally
                    // under the uid key, reported to the server and ended.
                    GameManager.Instance.NewlbeLeadStruct.currentID = 51;
                    PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                    GameManager.Instance.NetworkManager.SendNewGuidInfo(51);
                    PlayerOpenFucHelp.HandleNewLeadEnd();
                }
            }
            else
            {
                if (enemy1 != null)
                {
                    GetExcelLocalStruct.newleaedObject = enemy1;
                    HeroCommonFunctions.CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer("Player"), GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
                    UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = new UIEventListener.VoidDelegate(ClickButtonEffect);
                    GetExcelLocalStruct.newleaedObject.SetActive(false);
                    // The copy's Model1 gets render queue 9050 with per-frame updating, plays
                    // "relax", and joins modelList so the random animation loop also drives it.
                    SpineRenderQ render = PlayerOpenFucHelp.newCopyBtn.transform.FindChild("Model1").gameObject.GetComponent<SpineRenderQ>();
                    render._spineRenderQueue = 9050;
                    render._onUpdate = true;
                    PlayerOpenFucHelp.newCopyBtn.transform.FindChild("Model1").gameObject.GetComponent<SkeletonAnimation>().state.SetAnimation(1, "relax", true);
                    modelList.Add(PlayerOpenFucHelp.newCopyBtn.transform.FindChild("Model1").gameObject);

                    // The player's own model in slot 0 is reinitialised with queue 3015, the same
                    // value used for freshly spawned models.
                    myMessage.transform.FindChild("Model0").GetComponent<SpineRenderQ>().Init(3015);
                }
                else
                {
                    GameManager.Instance.NewlbeLeadStruct.currentID = 51;
                    PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                    GameManager.Instance.NetworkManager.SendNewGuidInfo(51);
                    PlayerOpenFucHelp.HandleNewLeadEnd();
                }
            }
		}
	}
	
	private void OnEnable(){
	}
	
	private void InitGameManager(GameManager manager)
	{
		myGameManager = manager;
	}
	
	public void InitArenaPageHeroInfo()
	{
		// Bails out when no GameManager instance exists; otherwise both ArenaInfo.oneEnemy and
		// HeroInfoList are read through it.
		if(GameManager.Instance==null)
		{
			return;
		}
		GameData.PBBattleHero addBattleHero = GameManager.Instance.BattleHeroInfo;
		// With an empty lineup nothing is written and oneEnemy[0] keeps whatever values it already
		// had.
		if (addBattleHero.BattleHeroList.Count > 0)
		{
			int totalPower = 0;
			int strongestHeroId = 0;
			int strongestPower = 0;
			
			for (int i = 0; i < addBattleHero.BattleHeroList.Count; i++)
			{
				// Lineup entries hold only hero IDs; the matching HeroListInfo entry supplies
				// itemid and currentBattleValue, and entries with no match add nothing.
				GameData.PBHeroListStruct heroMessage = myGameManager.HeroInfoList.HeroListInfo.Find((GameData.PBHeroListStruct a) => a.id == addBattleHero.BattleHeroList[i].ID);
				if (heroMessage != null)
				{
					// Strict comparison keeps the first hero on ties; for lineup values 1200 and
					// 800 the heroId becomes the 1200 hero's itemid and battlePower 2000.
					if (strongestPower < heroMessage.currentBattleValue)
					{
						strongestHeroId = heroMessage.itemid;
						strongestPower = heroMessage.currentBattleValue;
					}
					totalPower += heroMessage.currentBattleValue;
				}
			}
			XTool.XDebug.Log("HighHeroId:" + strongestHeroId + ",TotalBattleCount:" + totalPower);
			// Assumes oneEnemy has at least one entry; slot 0 is filled from the player's own
			// lineup, not from server data.
			GameManager.Instance.ArenaInfo.oneEnemy[0].heroId = strongestHeroId;
			GameManager.Instance.ArenaInfo.oneEnemy[0].battlePower = totalPower;
		}
		addBattleHero = null;
	}
	
	private void OnDestroy()
	{
		XTool.XDebug.Log("Clear unused asset");
        ClearAll();
        // Runs after ClearAll drops this page's references so the assets they held can be
        // released.
        Resources.UnloadUnusedAssets();
	}

    private void ClearAll()
    {
        GiftNum = null;
        myGameManager = null;
        for (int i = 0; i < modelList.Count;i++ )
        {
            // Only references are dropped here; the model GameObjects are children of the slots
            // and go away with the page hierarchy.
            modelList[i] = null;
        }
        modelList = null;
        mySkeletonAnimation = null;
        challengeLabel = null;
        myGradeLabel = null;
        replenishSprite = null;
        myGradeSp = null;
        myMessage = null;
        enemy1 = null;
        enemy2 = null;
        enemy3 = null;
        changeSprite = null;
        gemLabel = null;
        coinsLabel = null;
        HeroPage = null;
    }
	
	private void ClickButtonEffect(GameObject Button)
	{
		// Dispatch is by GameObject name, so renaming a button in the prefab silently disconnects
		// it from its case.
		switch (Button.name)
		{
		case "Return":
            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
			if (HeroPage != null)
			{
				HeroPage.SetActive(true);
			}
			else
			{
                // Loads a fresh HeroPanel under the UI camera and makes sure its HeroPageControl
                // exists and is enabled before this page is destroyed.
                GameObject heroPage = LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera").transform);
				if (heroPage.GetComponent<HeroPageControl>() == null)
				{
					heroPage.AddComponent("HeroPageControl");
				}
                else if (heroPage.GetComponent<HeroPageControl>().enabled==false)
				{
                    heroPage.GetComponent<HeroPageControl>().enabled = true;
				}
			}
			Destroy(gameObject);
			break;
		case "Help":
            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
			// The help panel keeps this page as lastPage so it can reactivate it; this page is
			// hidden rather than destroyed.
			HelpPageControl helppage = LoadPrefab("Prefabs/HelpSystem/HelpPanel", GameObject.Find("Camera").transform).GetComponent<HelpPageControl>();
			helppage.lastPage = gameObject;
			helppage.currentId = 10;
			gameObject.SetActive(false);
			break;
		case "AddGems":
            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
			// Hidden before the recharge panel loads; mainObject tells that panel which object to
			// bring back.
			gameObject.SetActive(false);
            GameObject rechargePage = LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("UI Root/Camera").transform);
			rechargePage.GetComponent<RechargeSystem.RechargeUIControl>().mainObject = gameObject;
			break;
		case "AddCoins":
            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
			// The add-coins panel opens on top without hiding this page.
			LoadPrefab("Prefabs/HeroPage/AddCoinsPagePanel", GameObject.Find("Camera").transform).GetComponent<AddCoinsPagePanel>().HeroPage = gameObject;
			break;
		case "EveryDay":
            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
            GameObject giftPromptBox = LoadPrefab("Prefabs/ArenaSystem/EverydayGiftPromptBox", GameObject.Find("Camera").transform);
            giftPromptBox.layer = 9;
		    if(myGameManager.NewlbeLeadStruct.isNewlbeLead!=0)
		    {
		        // Guide step for EveryDay: the original button is put back under its guide parent,
		        // the highlighted copy is destroyed and the original is shown again.
		        PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                Destroy(PlayerOpenFucHelp.newCopyBtn);
                GetExcelLocalStruct.newleaedObject.SetActive(true);
                // The finished step is stored before the increment, then the guide moves to the
                // next step and highlights the second slot the same way Start does.
                PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                GameManager.Instance.NewlbeLeadStruct.currentID++;
		        if(enemy1 != null)
		        {
                    GetExcelLocalStruct.newleaedObject = enemy1;
                    HeroCommonFunctions.CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer("Player"), GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
                    UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = new UIEventListener.VoidDelegate(ClickButtonEffect);
                    GetExcelLocalStruct.newleaedObject.SetActive(false);
                    SpineRenderQ render = PlayerOpenFucHelp.newCopyBtn.transform.FindChild("Model1").gameObject.GetComponent<SpineRenderQ>();
                    render._spineRenderQueue = 9050;
                    render._onUpdate = true;
                    PlayerOpenFucHelp.newCopyBtn.transform.FindChild("Model1").gameObject.GetComponent<SkeletonAnimation>().state.SetAnimation(1, "relax", true);
                    modelList.Add(PlayerOpenFucHelp.newCopyBtn.transform.FindChild("Model1").gameObject);
                    // Hides the parent of the guide's original container once the slot highlight
                    // takes over.
                    PlayerOpenFucHelp.newLeadFather.transform.parent.gameObject.SetActive(false);
                    myMessage.transform.FindChild("Model0").GetComponent<SpineRenderQ>().Init(3015);
		        }
		        else
		        {
                    GameManager.Instance.NewlbeLeadStruct.currentID = 51;
                    PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                    GameManager.Instance.NetworkManager.SendNewGuidInfo(51);
                    PlayerOpenFucHelp.HandleNewLeadEnd();
		        }
		    }
			break;
		case "Rank":
            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
			// A non-empty cached rank list opens the panel immediately with the stored section;
			// otherwise the list is requested and the panel opens in the rank-list reply.
			if (CommonFunctionControl.myArenaRankList.oneEnemy.Count > 0)
			{
                ArenaRankPageControl rankPageControl = LoadPrefab("Prefabs/ArenaSystem/ArenaRankPanel", GameObject.Find("Camera").transform).GetComponent<ArenaRankPageControl>();
				rankPageControl.arenaPage = gameObject;
				rankPageControl.bigSection = CommonFunctionControl.RankArenaSection;
				gameObject.SetActive(false);
			}
			else
			{
				// No break, so if several entries share the player's section ID the last one sets
				// bigSection.
				for (int j = 0; j < myGameManager.LocalSportLv.SportLvList.Count; j++)
				{
					if (myGameManager.LocalSportLv.SportLvList[j].ID == myGameManager.UserInfo.section)
					{
						bigSection = myGameManager.LocalSportLv.SportLvList[j].Section;
						CommonFunctionControl.RankArenaSection = bigSection;
					}
				}
				LoadNetWork();
				myGameManager.NetworkManager.SendDragArenaEnemyListReq(CS_CMD.CS_REQ_CMD_SPORT_GET_RANK_REQ, 1, 0);
			}
			break;
		case "GiftBox1":
            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
			LoadNetWork();
			// The gift list reply, DRAG_ARENA_GIFTLIST, fills oneGift and opens the gift panel.
			myGameManager.NetworkManager.SendDragArenaGiftListAndGainHonourAndAddNum(CS_CMD.CS_REQ_CMD_SPORT_GET_GIFT_LIST_REQ);
			break;
		case "ChangeOpponent":
			// This only opens a confirmation prompt named ChangeArenaEnemy; SendChangeArenaEnemy
			// sends the request, and with the grey sprite only a different click sound plays.
			if (changeSprite.spriteName == "rune land_btn_cai")
			{
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                GameObject DialogBox = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
				// Colliders under the arena panel are switched off while the prompt is open, so
				// the page underneath takes no clicks.
				SetBoxColliderActive("ArenaPagePanel(Clone)", false);
                DialogBox.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("是否确定消耗5个钻石，换一批竞技对手？");
                DialogBox.GetComponent<PromptBoxPageControl>().lastPage = gameObject;
                DialogBox.name = "ChangeArenaEnemy";
			}
			else
			{
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
			}
			break;
		case "Replenish":
            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
            // Only opens the confirmation prompt named CostGemText; the cap and diamond checks and
            // the request are in ClickReplenishButtonMessage.
            GameObject replenishDialogBox = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
			SetBoxColliderActive("ArenaPagePanel(Clone)", false);
            replenishDialogBox.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("是否确定消耗50个钻石，补充一次挑战机会？");
            replenishDialogBox.GetComponent<PromptBoxPageControl>().lastPage = gameObject;
            replenishDialogBox.name = "CostGemText";
			break;
		case "Enemy1":
            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
            // Slot 0 is the player, so the battle page gets the player's own lineup and hero list
            // with true, without any server request.
            EnemyPositionMessagePageControl battlePage = LoadPrefab("Prefabs/ArenaSystem/ArenaBattlePagePanel", GameObject.Find("Camera").transform).GetComponent<EnemyPositionMessagePageControl>();
			battlePage.arenaPage = gameObject;
			battlePage.ControlEnemyPositionMessageMessage(myGameManager.ArenaInfo.oneEnemy[0], myGameManager.BattleHeroInfo, myGameManager.HeroInfoList, true);
			gameObject.SetActive(false);
			break;
		case "Enemy2":
            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
		    // Clicking the highlighted second slot completes the guide: the copy's model leaves
		    // modelList, step 51 is stored and reported, and the guide ends before the normal
		    // opponent handling runs.
		    if(myGameManager.NewlbeLeadStruct.isNewlbeLead!=0)
		    {
                modelList.Remove(PlayerOpenFucHelp.newCopyBtn.transform.FindChild("Model1").gameObject);
                PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, 51);
                GameManager.Instance.NetworkManager.SendNewGuidInfo(51);
		        PlayerOpenFucHelp.HandleNewLeadEnd();
		    }
			OnClickArenaEnemyEffect(1);
			break;
		case "Enemy3":
            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
			OnClickArenaEnemyEffect(2);
			break;
		case "Enemy4":
            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
			OnClickArenaEnemyEffect(3);
			break;
		case "Player":
            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
            LoadPrefab("Prefabs/ArenaSystem/PlayerMessagePromptBox", GameObject.Find("Camera").transform);
			break;
		case "Report":
            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
			LoadNetWork();
			myGameManager.NetworkManager.SendDragArenaReportListReq();
			break;
		}
	}

	public void SendChangeArenaEnemy()
	{
		LoadNetWork();
		// The DRAG_ARENA_ENEMYLIST reply rebuilds oneEnemy, deducts 5 diamonds locally and redraws
		// slots 1 to 3.
		myGameManager.NetworkManager.SendDragArenaEnemyListReq(CS_CMD.CS_REQ_CMD_SPORT_GET_PLAYER_LIST_REQ, 0, 1);
	}
	
	private void ErrorPromptMessageContrpl(ERRNO _errno)
	{
		// At most one error prompt is open at a time, checked by its clone name.
		if (GameObject.Find("ErrorPrompt(Clone)") == null)
		{
            GameObject ErrorPrompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
			ErrorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(gameObject, ErrorType.warning, _errno);
		}
	}

	private void PropProfilerTool()
	{
		
		// The item is looked up in the local shop to get its current price; without a shop entry
		// nothing is reported.
		int use_itemid = 1400059;
		
		GameData.PBShopProperty priceMsg = GameManager.Instance.LocalShoop.ShopList.Find((GameData.PBShopProperty a) => a.ItemID == use_itemid);
		if (priceMsg != null)
			ChannelManager.Instance.profilerTool.Use(use_itemid, 1, priceMsg.NowPce);
	}

	public void UpdateGemAndCoinsLabel()
	{
		coinsLabel.text = myGameManager.UserInfo.gold.ToString();
		gemLabel.text = myGameManager.UserInfo.diamond.ToString();
	}
	
	protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
	{
		switch (name)
		{
		case NET_MSG_NAME.DRAG_ARENA_RANKLIST:
			// The cached rank list is cleared before refilling, so a reply with no body leaves it
			// empty and the panel still opens.
			CommonFunctionControl.myArenaRankList.oneEnemy.Clear();
			if (packet.body != null && packet.body.sportplayerlist != null)
			{
				for (int j = 0; j < packet.body.sportplayerlist.sportplayer.Count; j++)
				{
					GameData.PBUserArenaEnemy rankedPlayer = new GameData.PBUserArenaEnemy();
					rankedPlayer.battlePower = packet.body.sportplayerlist.sportplayer[j].cav;
					rankedPlayer.etc = packet.body.sportplayerlist.sportplayer[j].alltimes;
					rankedPlayer.etcWin = packet.body.sportplayerlist.sportplayer[j].wintimes;
					rankedPlayer.grade = packet.body.sportplayerlist.sportplayer[j].lv;
					rankedPlayer.heroId = packet.body.sportplayerlist.sportplayer[j].heroid;
					rankedPlayer.name = packet.body.sportplayerlist.sportplayer[j].playername;
					// Replies carry raw arena experience; GetPlayerSectionByExp converts it to a
					// SportLvList ID for display.
					rankedPlayer.sectionLv = GetPlayerSectionByExp(packet.body.sportplayerlist.sportplayer[j].sportexp);
					rankedPlayer.uid = packet.body.sportplayerlist.sportplayer[j].uin;
					rankedPlayer.rank = packet.body.sportplayerlist.sportplayer[j].rank;
					rankedPlayer.resid = packet.body.sportplayerlist.sportplayer[j].resid;
					rankedPlayer.viplv = packet.body.sportplayerlist.sportplayer[j].viplv;
					CommonFunctionControl.myArenaRankList.oneEnemy.Add(rankedPlayer);
				}
			}
            ArenaRankPageControl arenaRankPageControl = LoadPrefab("Prefabs/ArenaSystem/ArenaRankPanel", GameObject.Find("Camera").transform).GetComponent<ArenaRankPageControl>();
			arenaRankPageControl.arenaPage = gameObject;
			// Uses bigSection computed in the Rank click that sent this request.
			arenaRankPageControl.bigSection = bigSection;
			gameObject.SetActive(false);
			break;
		case NET_MSG_NAME.DRAG_ARENA_REPORT:
            LoadPrefab("Prefabs/ArenaSystem/ArenaReportPanel", GameObject.Find("Camera").transform).GetComponent<ArenaReportPageControl>().arenaPage = gameObject;
			gameObject.SetActive(false);
			break;
		case NET_MSG_NAME.DRAG_ARENA_GIFTLIST:
			myGameManager.ArenaInfo.oneGift.Clear();
			if (packet.body != null && packet.body.sportgiftList != null)
			{
				for (int i = 0; i < packet.body.sportgiftList.gift.Count; i++)
				{
					GameData.PBUserSectionGift sectionGift = new GameData.PBUserSectionGift();
					// Gift IDs are positions, 1 based, in the order the server sent them.
					sectionGift.id = i + 1;
					sectionGift.num = packet.body.sportgiftList.gift[i].num;
					sectionGift.isGain = packet.body.sportgiftList.gift[i].status;
					myGameManager.ArenaInfo.oneGift.Add(sectionGift);
				}
			}
            LoadPrefab("Prefabs/ArenaSystem/ArenaGiftPanel", GameObject.Find("Camera").transform).GetComponent<ArenaSportGiftPageControl>().arenaPage = gameObject;
			gameObject.SetActive(false);
			break;
		case NET_MSG_NAME.DRAG_ARENA_ENEMYLIST:
			// The whole list, including index 0, is replaced with server entries, but only slots 1
			// to 3 are redrawn below, so slot 0 keeps its current display.
			myGameManager.ArenaInfo.oneEnemy.Clear();
			if (packet.body != null && packet.body.sportplayerlist != null)
			{
				for (int k = 0; k < packet.body.sportplayerlist.sportplayer.Count; k++)
				{
					GameData.PBUserArenaEnemy enemy = new GameData.PBUserArenaEnemy();
					enemy.battlePower = packet.body.sportplayerlist.sportplayer[k].cav;
					enemy.etc = packet.body.sportplayerlist.sportplayer[k].alltimes;
					enemy.etcWin = packet.body.sportplayerlist.sportplayer[k].wintimes;
					enemy.grade = packet.body.sportplayerlist.sportplayer[k].lv;
					enemy.heroId = packet.body.sportplayerlist.sportplayer[k].heroid;
					enemy.name = packet.body.sportplayerlist.sportplayer[k].playername;
					enemy.sectionLv = GetPlayerSectionByExp(packet.body.sportplayerlist.sportplayer[k].sportexp);
					enemy.uid = packet.body.sportplayerlist.sportplayer[k].uin;
					enemy.rank = packet.body.sportplayerlist.sportplayer[k].rank;
					enemy.resid = packet.body.sportplayerlist.sportplayer[k].resid;
					enemy.viplv = packet.body.sportplayerlist.sportplayer[k].viplv;
					myGameManager.ArenaInfo.oneEnemy.Add(enemy);
				}
			}
			// The client mirrors the 5 diamond cost locally instead of reading a new balance, then
			// refreshes the button state and currency labels.
			myGameManager.UserInfo.diamond -= 5;
			myGameManager.UserInfo.wishPoint += 5;
			setEnemyMessageControl(1);
			SetChangeBtnMessage();
			UpdateGemAndCoinsLabel();
			break;
		case NET_MSG_NAME.ADD_CHALLAGENUM:
			myGameManager.UserInfo.addtimes++;
			// Buying a challenge lowers battletimes, so remaining challenges rise by one:
			// battletimes 10 becomes 9 and the label shows 1, while diamonds drop by 50.
			myGameManager.UserInfo.battletimes--;
			myGameManager.UserInfo.diamond -= 50;
			myGameManager.UserInfo.wishPoint += 50;
			UpdateGemAndCoinsLabel();
			SetChallengeNum();
			
			
			// Reports the purchase to the profiler with the shop price of item 1400059.
			PropProfilerTool();
			break;
		case NET_MSG_NAME.USER_INFO:
			// Reply to the opponent lookup sent by OnClickArenaEnemyEffect.
			DragEnemyHeroPosition(packet);
			break;
		case NET_MSG_NAME.DRAG_HONOUR_SHOOP:
			myGameManager.HonourShoopInfo.oneHonourGoods.Clear();
			if (packet.body != null && packet.body.honorshopList != null)
			{
				for (int l = 0; l < packet.body.honorshopList.honoritem.Count; l++)
				{
					GameData.PBUserOneHonourGoods _onceGoodsList = new GameData.PBUserOneHonourGoods();
					_onceGoodsList.id = packet.body.honorshopList.honoritem[l].id;
					_onceGoodsList.gainNum = packet.body.honorshopList.honoritem[l].times;
					_onceGoodsList.cdTime = packet.body.honorshopList.honoritem[l].cd;
					myGameManager.HonourShoopInfo.oneHonourGoods.Add(_onceGoodsList);
				}
			}
			myGameManager.UpdateArenaShopMessage();
            ShopPageControl shopPageControl = LoadPrefab("Prefabs/ShopSystem/ShopPanel", GameObject.Find("Camera").transform).GetComponent<ShopPageControl>();
			CommonFunctionControl.myReturnPage = CommonFunctionControl.ReturnPage.ArenaPage;
			shopPageControl.startPageNum = 0;
			// Destroyed immediately once the shop panel is loaded; myReturnPage records the arena
			// as the page to return to.
			DestroyImmediate(gameObject);
			break;
		default:
			Debug.Log("消息回调失败: 没有对应消息名");
			break;
		}
	}
	
	/// <summary>
	/// Failures for the known arena messages are ignored here, but a failed USER_INFO leaves no
	/// opponent's lineup counted as fetched; only unknown names are logged as errors.
	/// </summary>
	protected override void onMessageFailCallback(NET_MSG_NAME name)
	{
		XTool.XDebug.Log("NET_MSG_NAME:"+name);
		switch (name)
		{
		case NET_MSG_NAME.USER_INFO:
			CommonFunctionControl.enemyUID = 0;
			break;
		case NET_MSG_NAME.DRAG_ARENA_REPORT:
			break;
		case NET_MSG_NAME.DRAG_ARENA_RANKLIST:
            break;
		case NET_MSG_NAME.DRAG_ARENA_ENEMYLIST:
            break;
        case NET_MSG_NAME.DRAG_ARENA_GIFTLIST:
            break;
        case NET_MSG_NAME.ADD_CHALLAGENUM:
            break;
        case NET_MSG_NAME.DRAG_HONOUR_SHOOP:
            break;
		default:
			Debug.LogError("消息回调失败: 没有对应消息名");
			break;
		}
	}
	
	private int GetPlayerSectionByExp(int exp)
	{
		// Bands by the AddExp values of the levels: with AddExp 100, 300, 600 for IDs 1, 2, 3, exp
		// 50 gives 1, exp 150 gives 2, and exp 350 or 900 gives 3, because the last entry takes
		// everything at or above the previous threshold.
		for (int i = 0; i < myGameManager.LocalSportLv.SportLvList.Count; i++)
		{
			if (i == 0 && exp < myGameManager.LocalSportLv.SportLvList[i].AddExp)
			{
				return myGameManager.LocalSportLv.SportLvList[i].ID;
			}
			if (i == myGameManager.LocalSportLv.SportLvList.Count - 1 && exp >= myGameManager.LocalSportLv.SportLvList[i-1].AddExp)
			{
				return myGameManager.LocalSportLv.SportLvList[i].ID;
			}
			if (i > 0 && exp >= myGameManager.LocalSportLv.SportLvList[i-1].AddExp && exp < myGameManager.LocalSportLv.SportLvList[i].AddExp)
			{
				return myGameManager.LocalSportLv.SportLvList[i].ID;
			}
		}
		// Reached when the list is empty, giving section 0, which matches no level icon in
		// setEnemyMessageControl.
		return 0;
	}
	
	private void DragEnemyHeroPosition(SCPackage packet)
	{
		// Marks the lineup as an opponent's, then parses the packet into
		// CommonFunctionControl.battleHeroEnemyList and heroEnemyList, which the battle page
		// reads.
		CommonFunctionControl.isPlayerOwn = false;
		CommonFunctionControl.DragEnemyMessage(packet);
        EnemyPositionMessagePageControl battlePage = LoadPrefab("Prefabs/ArenaSystem/ArenaBattlePagePanel", GameObject.Find("Camera").transform).GetComponent<EnemyPositionMessagePageControl>();
		battlePage.arenaPage = gameObject;
		battlePage.ControlEnemyPositionMessageMessage(myGameManager.ArenaInfo.oneEnemy[challengeIndex], CommonFunctionControl.battleHeroEnemyList, CommonFunctionControl.heroEnemyList, false);
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// enemyIndex is 1 to 3, the index of the clicked opponent in oneEnemy. If this opponent's uid is
	/// already cached, the cached line-up is shown without a new request. Otherwise the uid is
	/// stored first and the USER_INFO reply opens the battle page using challengeIndex.
	/// </summary>
	private void OnClickArenaEnemyEffect(int enemyIndex)
	{
		// Opponents can only be opened once the player has a battle lineup; otherwise a prompt
		// offers to set one.
		if (myGameManager.BattleHeroInfo.BattleHeroList.Count > 0)
		{
			challengeIndex = enemyIndex;
			// enemyUID caches whose lineup is in battleHeroEnemyList and heroEnemyList, so
			// re-clicking the same opponent reuses the data without a request.
			if (myGameManager.ArenaInfo.oneEnemy[challengeIndex].uid != CommonFunctionControl.enemyUID)
			{
				CommonFunctionControl.enemyUID = myGameManager.ArenaInfo.oneEnemy[challengeIndex].uid;
				LoadNetWork();
				myGameManager.NetworkManager.SendUpdateUserInfoReq(myGameManager.ArenaInfo.oneEnemy[challengeIndex].uid, 257, 0, 0);
			}
			else
			{
				CommonFunctionControl.isPlayerOwn = false;
                EnemyPositionMessagePageControl battlePage = LoadPrefab("Prefabs/ArenaSystem/ArenaBattlePagePanel", GameObject.Find("Camera").transform).GetComponent<EnemyPositionMessagePageControl>();
				battlePage.arenaPage = gameObject;
				battlePage.ControlEnemyPositionMessageMessage(myGameManager.ArenaInfo.oneEnemy[challengeIndex], CommonFunctionControl.battleHeroEnemyList, CommonFunctionControl.heroEnemyList, false);
				gameObject.SetActive(false);
			}
		}
		else
		{
			SkipDoubtfulWhenNotBattleHero();
		}
	}
	
	private void SkipDoubtfulWhenNotBattleHero()
	{
        // The prompt is named SetBattleHero, centred, and put on layer 9 with this page as its
        // lastPage.
        GameObject DialogBox = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
		SetBoxColliderActive("DropPanel(Clone)", false);
		DialogBox.transform.localPosition = Vector3.zero;
		DialogBox.layer = 9;
		DialogBox.name = "SetBattleHero";
		DialogBox.GetComponent<PromptBoxPageControl>().lastPage = gameObject;
		DialogBox.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("您还没有设置出战英雄，是否马上去设置？");
	}

	private void AddAllButton()
	{
		// Buttons not found are skipped by AddButton, including EveryDay when it was already
		// destroyed; the enemy slots get handlers in setEnemyMessageControl instead.
		AddButton(report_btn_path);
		AddButton(return_btn_path);
		AddButton(rank_btn_path);
		AddButton(giftBox1_btn_path);
		AddButton(change_btn_path);
		AddButton(replenish_btn_path);
		AddButton(player_path);
		AddButton(addGem_btn_path);
		AddButton(addCoin_btn_path);
        AddButton(Gain_btn_path);
	}
	
	private void AddButton(string path)
	{
		if (GameObject.Find(path) != null)
		{
			GameObject button = GameObject.Find(path);
			UIEventListener.Get(button).onClick = new UIEventListener.VoidDelegate(ClickButtonEffect);
		}
	}

    public void ControlRankButtonFunction()
	{
		// An honorstatus of 1 removes the EveryDay button at once with DestroyImmediate, so later
		// GameObject.Find calls in the same frame no longer find it.
		if (myGameManager.UserInfo.honorstatus == 1)
		{
            DestroyImmediate(GameObject.Find(Gain_btn_path));
		}
	}

	public void UpdateMessageAfterBuy()
	{
	}
	
	private void SetEffectLayer(Transform _effect, string layer)
	{
		// Sets the layer on every descendant recursively but leaves the root transform's own layer
		// unchanged.
		for (int i = 0; i < _effect.childCount; i++)
		{
			_effect.GetChild(i).gameObject.layer = LayerMask.NameToLayer(layer);
			SetEffectLayer(_effect.GetChild(i), layer);
		}
	}
	
	public void ClickReplenishButtonMessage()
	{
		// Checks the purchase cap first, then the 50 diamond cost; only when both pass is the
		// add-times request sent, and its ADD_CHALLAGENUM reply applies the changes.
		if (myGameManager.UserInfo.addtimes < replenishNum_total)
		{
			if (myGameManager.UserInfo.diamond >= 50)
			{
				LoadNetWork();
				myGameManager.NetworkManager.SendDragArenaGiftListAndGainHonourAndAddNum(CS_CMD.CS_REQ_CMD_SPORT_ADD_TIMES_REQ);
			}
			else
			{
                // Not enough diamonds opens a prompt named GemsNotEnough instead of sending the
                // request.
                GameObject gemNotEnough = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
				SetBoxColliderActive("ArenaPagePanel(Clone)", false);
                gemNotEnough.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("您的钻石不足，是否充值？");
                gemNotEnough.GetComponent<PromptBoxPageControl>().lastPage = gameObject;
                gemNotEnough.name = "GemsNotEnough";
			}
		}
		else if (GameObject.Find("ErrorPrompt(Clone)") == null)
		{
            GameObject ErrorPrompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
			ErrorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(gameObject, ErrorType.warning, ERRNO.EMRI_SPORT_ADD_BATTLE_TIMES_NOT_ENOUGH);
		}
	}
	
	private void SetChangeBtnMessage()
	{
		// The sprite name switches at 5 diamonds, the cost of changing opponents, and the
		// ChangeOpponent click checks this name.
		if (myGameManager.UserInfo.diamond >= 5)
		{
			changeSprite.spriteName = "rune land_btn_cai";
		}
		else
		{
			changeSprite.spriteName = "rune land_btn_hui";
		}
	}
	
	public void SetChallengeNum()
	{
		// No clamping: if battletimes exceeds the total the label shows a negative count.
		challengeLabel.text = "剩余：" + (ChallengeNum_total - myGameManager.UserInfo.battletimes).ToString() + "次";
	}
	
	public void setPlayerMessage()
	{
		for (int i = 0; i < myGameManager.LocalSportLv.SportLvList.Count; i++)
		{
			// Stops at the first level whose ID equals UserInfo.section; with no match the icon
			// and label keep their current values.
			if (myGameManager.LocalSportLv.SportLvList[i].ID == myGameManager.UserInfo.section)
			{
				myGradeSp.spriteName = myGameManager.LocalSportLv.SportLvList[i].Icon.ToString();
				myGradeLabel.text = myGameManager.LocalSportLv.SportLvList[i].Name;
				break;
			}
		}
	}
	
	private bool isNormalPlayer(int heroid)
	{
		// True when the hero ID exists in the local hero table; setEnemyMessageControl uses it to
		// hide opponents whose hero has no local data.
		for (int i = 0; i < myGameManager.LocalHero.heroList.Count; i++)
		{
			if (myGameManager.LocalHero.heroList[i].ID == heroid)
			{
				return true;
			}
		}
		return false;
	}
	
	public void setEnemyMessageControl(int startNum)
	{
		// startNum 0 redraws all four slots; 1 leaves the player's slot 0 untouched, as after
		// changing opponents.
		for (int i = startNum; i < 4; i++)
		{
            GameObject slot = null;
			switch (i)
			{
			case 0:
				slot = myMessage;
				break;
			case 1:
				slot = enemy1;
				break;
			case 2:
				slot = enemy2;
				break;
			case 3:
				slot = enemy3;
				break;
			}
			slot.SetActive(true);
			// Slot i shows oneEnemy[i]; slots beyond the list length are hidden and get no click
			// handler.
			if (i < myGameManager.ArenaInfo.oneEnemy.Count)
			{
				UIEventListener.Get(slot).onClick = new UIEventListener.VoidDelegate(ClickButtonEffect);
				if (i == 0)
				{
					// Slot 0 takes name and level from UserInfo but battle power from oneEnemy[0],
					// filled by InitArenaPageHeroInfo.
					slot.transform.FindChild("Message/Name").GetComponent<UILabel>().text = myGameManager.UserInfo.name.ToString();
					slot.transform.FindChild("Message/Grade").GetComponent<UILabel>().text = myGameManager.UserInfo.lv.ToString();
					slot.transform.FindChild("Battle").GetComponent<UILabel>().text = myGameManager.ArenaInfo.oneEnemy[i].battlePower.ToString();
				}
				else if (isNormalPlayer(myGameManager.ArenaInfo.oneEnemy[i].heroId) && myGameManager.ArenaInfo.oneEnemy[i].battlePower != 0)
				{
					slot.transform.FindChild("Message/Name").GetComponent<UILabel>().text = myGameManager.ArenaInfo.oneEnemy[i].name.ToString();
					slot.transform.FindChild("Message/Grade").GetComponent<UILabel>().text = myGameManager.ArenaInfo.oneEnemy[i].grade.ToString();
					slot.transform.FindChild("Battle").GetComponent<UILabel>().text = myGameManager.ArenaInfo.oneEnemy[i].battlePower.ToString();
					for (int j = 0; j < myGameManager.LocalSportLv.SportLvList.Count; j++)
					{
						if (myGameManager.LocalSportLv.SportLvList[j].ID == myGameManager.ArenaInfo.oneEnemy[i].sectionLv)
						{
							slot.transform.FindChild("Message/Section").GetComponent<UISprite>().spriteName = myGameManager.LocalSportLv.SportLvList[j].Icon.ToString();
							slot.transform.FindChild("Message/SectionName").GetComponent<UILabel>().text = myGameManager.LocalSportLv.SportLvList[j].Name;
							break;
						}
					}
				}
				else
				{
					slot.SetActive(false);
				}
				// Any model from an earlier draw is removed before a new one is spawned, keeping
				// one model per slot.
				Transform curModel = slot.transform.FindChild("Model" + i.ToString());
				if (curModel != null)
				{
				    if(mySkeletonAnimation != null)
				    {
				        // If the model being destroyed is the one playing "relax", all pending
				        // invokes on this behaviour are cancelled and the loop restarts, so
				        // StopPlayerAnimation does not run against a destroyed model.
				        if ((mySkeletonAnimation.gameObject == curModel.gameObject))
				        {
				            CancelInvoke();
				            int delaySeconds = UnityEngine.Random.Range(2, 4);
				            Invoke("ChangePlayerAnimation", delaySeconds);
				        }
				    }
				    Destroy(curModel.gameObject);
				    modelList.Remove(curModel.gameObject);
				}
				// heroId 0 means no model is spawned for the slot.
				if (myGameManager.ArenaInfo.oneEnemy[i].heroId != 0)
				{
					for (int j = 0; j < myGameManager.LocalHero.heroList.Count; j++)
					{
						if (myGameManager.LocalHero.heroList[j].ID == myGameManager.ArenaInfo.oneEnemy[i].heroId)
						{
							GameObject model = LoadPrefab("Prefabs/BattleScene/Actor/" + myGameManager.LocalHero.heroList[j].Model, slot.transform);
							if (model.GetComponent<BoxCollider>() != null)
							{
								// The spawned model loses its BoxCollider; the slot object carries
								// the click listener.
								Destroy(model.GetComponent<BoxCollider>());
							}
							model.name = "Model" + i.ToString();
							model.tag = "Player";
							model.transform.localPosition = new Vector3(0f, 0f, 0f);
							// Each new model gets render queue 3015 and joins modelList for the
							// random animation loop.
							model.AddComponent<SpineRenderQ>().Init(3015);
							modelList.Add(model);
							switch (i)
							{
							case 0:
								model.transform.localScale = new Vector3(15f, 15f, 15f);
								break;
							case 1:
								// Negative x scale mirrors slots 1 to 3 horizontally, and slot 3
								// is also drawn smaller at 13 instead of 15.
								model.transform.localScale = new Vector3(-15f, 15f, 15f);
								break;
							case 2:
								model.transform.localScale = new Vector3(-15f, 15f, 15f);
								break;
							case 3:
								model.transform.localScale = new Vector3(-13f, 13f, 13f);
								break;
							}
							model.GetComponent<SkeletonAnimation>().state.SetAnimation(1, "stand", true);
							break;
						}
					}
				}
			}
			else
			{
				slot.SetActive(false);
			}
		}
	}
	
	private void ChangePlayerAnimation()
	{
		// With an empty modelList nothing is scheduled, so the animation loop stops until Start or
		// setEnemyMessageControl schedules it again.
		if (modelList.Count > 0)
		{
			// The int overload excludes the upper bound, so any index from 0 to Count minus 1 can
			// be picked.
			int modelIndex = UnityEngine.Random.Range(0, modelList.Count);
			mySkeletonAnimation = modelList[modelIndex].GetComponent<SkeletonAnimation>();
			mySkeletonAnimation.state.SetAnimation(1, "relax", true);
			// Waits for the end time of the relax entry on track 1 before switching back to stand.
			float relaxSeconds = mySkeletonAnimation.state.GetCurrent(1).EndTime;
			Invoke("StopPlayerAnimation", relaxSeconds);
		}
	}
	
	private void StopPlayerAnimation()
	{
		// Relies on mySkeletonAnimation set by the preceding ChangePlayerAnimation, then schedules
		// the next pick after 2 or 3 seconds.
		mySkeletonAnimation.state.SetAnimation(1, "stand", true);
		int delaySeconds = UnityEngine.Random.Range(2, 4);
		Invoke("ChangePlayerAnimation", delaySeconds);
	}
}
