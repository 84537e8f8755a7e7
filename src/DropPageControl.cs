/*
 * Drives the stage-selection panel for one chapter. It reads the local map table
 * (LocalMap.MapList) and the player's progress records (BattleInfo.battle, then battleType, then
 * attack) from the shared GameManager. It builds one bout item per stage in the scroll view and
 * places a separate boss item in the same row. Start picks a difficulty, then SetJointMessage
 * clears the scroll view and calls one of four builders, depending on progress and on whether the
 * page was reached after a battle. Selecting a stage writes its ID into GameManager.battleBoutId
 * and fills the description, reward and drop slots. ClickButtonEffect dispatches clicks by object
 * name, and onMessageSuccessCallback mirrors server replies into the cached data and starts
 * battles.
 */
using UnityEngine;
using Common.Audio;
using XTool;
using BattleSystem;

/// <summary>
/// Every UI lookup in this class goes through GameObject.Find with absolute paths under
/// DropPanel(Clone), so the panel has to be active in the scene under that exact name while these
/// methods run.
/// </summary>
public class DropPageControl : GameBehaviour
{
    #region UIObject
    /// <summary>
    ///From other object
    /// </summary>
    public GameObject CheckPointPage;
    /// <summary>
    /// Shown in the RecommendGrade label, but the builders fill it from the first stage's Diamond
    /// field, and only while it is still 0.
    /// </summary>
    private int recommendLv = 0;
    /// <summary>
    /// Stamina cost of the currently selected normal stage. SetClickBountMessage copies it from
    /// ChaCost, and START_BATTLE subtracts it from phyRe on success.
    /// </summary>
    private int coseLift = 0;
    private int starNum_FullStar = 0;
    private int boutNum_fullStar = 0;
    /// <summary>
    /// Current difficulty: 1, 2 or 3, matching the Common, Ordinary and Hard buttons as the switch
    /// in Start shows. It is set in Start and changed only by the button handlers after their
    /// unlock checks.
    /// </summary>
    private int Difficlty;
    /// <summary>
    /// Diamond amount added to the player when GAIN_FULLSTAR_REWARD succeeds. Each builder sets it
    /// from the Diamond field of the stage it selects or treats as last.
    /// </summary>
    private int gamNum_reward;
    public UIAtlas skillAtlas;
    public UIAtlas equipAtlas;
    public UIAtlas itemAtlas;
    /// <summary>
    /// When quickEnter is set, SetJointMessage always uses the post-battle layout. Either flag
    /// makes Return reactivate the hero access page instead of the chapter page, and Return clears
    /// both flags.
    /// </summary>
    public bool quickEnter = false;
    public bool isDoinjGo = false;
    private GameObject Drop1;
    private GameObject Drop2;
    public GameObject gainBtn;
    public GameObject bossItem;
    /// <summary>
    /// Child BattledWin of the boss item. SetBossItemMessage shows it only when the boss ID already
    /// appears in the player's grade-boss list.
    /// </summary>
    private GameObject bossLock;
    private GameObject BossEffect;
    /// <summary>
    /// Assigned from myGameManager.LocalMap in Start, so the builders and lookups that read it only
    /// work after that assignment.
    /// </summary>
    GameData.PBMap LocalMap;
    GameData.PBSkill LocalSkill;
    GameData.PBEquip LocalEquip;
    GameData.PBItem localItem;
    UIScrollBar scrollBar;
    /// <summary>
    /// Target scroll position in the 0 to 1 range. The builders store it, and SetScrollBarValueOne
    /// applies it after a short delay.
    /// </summary>
    float scrollbarNum;
    #endregion

    #region Public need value
    public int startBattleIndex;
    #endregion

    #region UIgameobject_Path
    /// <summary>
    /// Hierarchy paths resolved with GameObject.Find at each use. drop_path gets 1 or 2 appended to
    /// reach the slots Item1 and Item2, and "/Frame" or "/Name" appended for their children.
    /// </summary>
    string mapname_path = "DropPanel(Clone)/FramePanel/Frame/PageName";
    string recommendLv_path = "DropPanel(Clone)/FramePanel/Frame/RecommendGrade";
    string power_num_path = "DropPanel(Clone)/FramePanel/Frame/PowerLabel";
    string scrollview_path = "DropPanel(Clone)/FramePanel/Frame/Scroll View";
    string scrollbar_path = "DropPanel(Clone)/FramePanel/Frame/Scroll Bar";
    string describe_path = "DropPanel(Clone)/FramePanel/Frame/Describe";
    string coin_path = "DropPanel(Clone)/FramePanel/Frame/Coin";
    string exp_path = "DropPanel(Clone)/FramePanel/Frame/Exp";
    string life_path = "DropPanel(Clone)/FramePanel/Frame/Life";
    string drop_path = "DropPanel(Clone)/FramePanel/Frame/Reward/Item";
    string bossItem_path = "DropPanel(Clone)/FramePanel/Frame/Scroll View/BossBoutItem";
    string return_btn_path = "DropPanel(Clone)/FramePanel/Frame/Return";
    string common_btn_path = "DropPanel(Clone)/FramePanel/Frame/Common";
    string ordinary_btn_path = "DropPanel(Clone)/FramePanel/Frame/Ordinary";
    string hard_btn_path = "DropPanel(Clone)/FramePanel/Frame/Hard";
    string gain_btn_path = "DropPanel(Clone)/FramePanel/Frame/Scroll View/BossBoutItem/BossBattle";
    #endregion

    #region Param
    /// <summary>
    /// Filled once from the first stage's MapName. The empty check in each builder keeps later
    /// difficulty switches from overwriting it.
    /// </summary>
    private string chapterName = string.Empty;
    /// <summary>
    /// Index in LocalMap.MapList of the chapter's boss entry (LvBoss == 1), or -1 until a builder
    /// finds one. Boss cost, rewards and the BossBattle request all read MapList[bossIndex], so a
    /// builder must have placed the boss first.
    /// </summary>
    private int bossIndex = -1;
    private GameManager myGameManager;
    #endregion

    /// <summary>
    /// Runs before Start, so every reference that Start and the builders use is resolved here: the
    /// GameManager, the two drop slots, the boss item with its lock, and the scroll bar. A missing
    /// BossBoutItem or Scroll Bar object makes these lookups throw.
    /// </summary>
    void Awake()
    {
        InitGameManager(GameManager.Instance);

        Drop1 = GameObject.Find(drop_path + "1");
        Drop2 = GameObject.Find(drop_path + "2");
        gainBtn = GameObject.Find(gain_btn_path);
        bossItem = GameObject.Find(bossItem_path);
        bossLock = bossItem.transform.FindChild("BattledWin").gameObject;
        // Adds a component by type name; this string overload resolves the type at run time.
        this.gameObject.AddComponent("Adapter");
        scrollBar = GameObject.Find(scrollbar_path).GetComponent<UIScrollBar>();

        // Both drop slots share ClickButtonEffect, which tells them apart by their names Item1 and
        // Item2.
        UIEventListener.Get(Drop1).onClick = ClickButtonEffect;
        UIEventListener.Get(Drop2).onClick = ClickButtonEffect;
    }


    // Use this for initialization
    void Start()
    {
        // Order matters below. The difficulty must be known before SetJointMessage builds the
        // stage row, and SetChapterMessage must come after it because the builders fill
        // chapterName and recommendLv.
        LocalMap = myGameManager.LocalMap;
        // Both values at 0 means the page was not reached after a battle, so it opens on
        // difficulty 1. Otherwise the difficulty of the stored stage is used, and
        // getDifficutyByBoutId also moves battleChapterNum to that stage's chapter.
        if (myGameManager.battleBoutId == 0 && myGameManager.isBattleEnd == 0)
        {
            Difficlty = 1;
        }
        else
        {
            Difficlty = getDifficutyByBoutId();
        }

        SetJointMessage(Difficlty);
        SetChapterMessage();
      
        // Ordinary and Hard are destroyed when the chapter has no non-boss stage at that
        // difficulty. The switch below then finds no object for them, and SetButtionState skips
        // them.
        setOrdinaryAndHardButton();

        AddAllButton();

        // The active difficulty button gets sprite task_btn_cehong at depth 4, and the other two
        // get task_btn_celan at depth 0.
        switch (Difficlty)
        {
            case 1: SetButtionState(common_btn_path, "task_btn_cehong", 4);
                SetButtionState(ordinary_btn_path, "task_btn_celan", 0);
                SetButtionState(hard_btn_path, "task_btn_celan", 0);
                break;
            case 2: SetButtionState(ordinary_btn_path, "task_btn_cehong", 4);
                SetButtionState(common_btn_path, "task_btn_celan", 0);
                SetButtionState(hard_btn_path, "task_btn_celan", 0);
                break;
            case 3: SetButtionState(hard_btn_path, "task_btn_cehong", 4);
                SetButtionState(ordinary_btn_path, "task_btn_celan", 0);
                SetButtionState(common_btn_path, "task_btn_celan", 0);
                break;
            default: break;
        }

        // Novice guide. Steps 14 and 34 select the bout items named 11101 and 11102, scroll back
        // to the start and attach the guide panel to their Battle button. Step 17 points the guide
        // at the Return button.
        if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
        {
            if (myGameManager.NewlbeLeadStruct.currentID == 14)//签到-关卡
            {
                GameObject battleBtn = null;
                // battleBtn is always null at this point, so the block always runs.
                if (battleBtn == null)
                {
                    // GetComponent on the next line throws if no bout item with this name exists,
                    // so this step relies on SetJointMessage above having created it.
                    GameObject tempObj = GameObject.Find(scrollview_path + "/" + 11101);
                    tempObj.GetComponent<EachBountItemControl>().OnClickBoutItemButton();
                    scrollBar.value = 0;
                    battleBtn = tempObj.transform.FindChild("Battle").gameObject;
                }
                battleBtn.GetComponent<BoxCollider>().enabled = true;
                HeroCommonFunctions.CreatNewLeadPanel(battleBtn, LayerMask.NameToLayer("NGUI"), GetExcelLocalStruct.GetNoviceItem(myGameManager.NewlbeLeadStruct.currentID));
                NGUITools.SetLayer(PlayerOpenFucHelp.newLeadBtn, LayerMask.NameToLayer("Player"));
                
            }
            else if (myGameManager.NewlbeLeadStruct.currentID == 34)//签到-关卡
            {
                GameObject battleBtn = null;
                if (battleBtn == null)
                {
                    GameObject tempObj = GameObject.Find(scrollview_path + "/" + 11102);
                    tempObj.GetComponent<EachBountItemControl>().OnClickBoutItemButton();
                    scrollBar.value = 0;
                    battleBtn = tempObj.transform.FindChild("Battle").gameObject;
                }
                battleBtn.GetComponent<BoxCollider>().enabled = true;
                HeroCommonFunctions.CreatNewLeadPanel(battleBtn, LayerMask.NameToLayer("NGUI"), GetExcelLocalStruct.GetNoviceItem(myGameManager.NewlbeLeadStruct.currentID));
                NGUITools.SetLayer(PlayerOpenFucHelp.newLeadBtn, LayerMask.NameToLayer("Player"));

            }
            else if (myGameManager.NewlbeLeadStruct.currentID == 17)//退出引导
            {
                // The real Return button is stored in newleaedObject and hidden, and the click
                // handler goes on PlayerOpenFucHelp.newCopyBtn instead. The Return case later
                // reactivates newleaedObject and destroys that copy.
                GameObject returnBtn = GameObject.Find(return_btn_path).gameObject;
                GetExcelLocalStruct.newleaedObject = returnBtn;
                HeroCommonFunctions.CreatNewLeadPanel(returnBtn, LayerMask.NameToLayer("Player"), GetExcelLocalStruct.GetNoviceItem(myGameManager.NewlbeLeadStruct.currentID));
                returnBtn.SetActive(false);
                UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = ClickButtonEffect;
            }
        }
    }

    private void InitGameManager(GameManager manager)
    {
        this.myGameManager = manager;
    }


    /// <summary>
    /// Drops the references this component holds before asking Unity to unload assets no longer
    /// referenced, so the atlases and tables this page pointed to can be released.
    /// </summary>
    void OnDestroy()
    {
        XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
        CheckPointPage = null;
        skillAtlas = null;
        equipAtlas = null;
        Drop1 = null;
        Drop2 = null;
        LocalMap = null;
        LocalSkill = null;
        LocalEquip = null;
        myGameManager = null;
    }

    /// <summary>
    /// Handles replies to requests sent from this page and from its bout items. Each case mirrors
    /// the server-side change into the cached GameManager data, so the UI can refresh without
    /// fetching progress again.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.START_BATTLE:
                {
                    // During the guide, a successful start advances the guide step by one and
                    // removes the guide panel.
                    if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
                    {
                        myGameManager.NewlbeLeadStruct.currentID++;
						GameObject.Destroy(GameObject.Find("NewLeadPanel"));
                    }
                    // The same amount moves from phyRe to wishPoint. Example: phyRe 30 and a cost
                    // of 6 leave phyRe at 24 and raise wishPoint by 6.
                    myGameManager.UserInfo.phyRe -= coseLift;
                    myGameManager.UserInfo.wishPoint += coseLift;
                    CommonFunctionControl.isBossBattle = false;
                    // Counts one more attempt on the fought stage. The chapter loop stops at the
                    // first matching chapter, but the inner break only leaves one difficulty's
                    // attack list, so every difficulty list of that chapter is still searched.
                    for (int j = 0; j < myGameManager.BattleInfo.battle.Count; j++)
                    {
                        if (myGameManager.BattleInfo.battle[j].bid == myGameManager.battleChapterNum)
                        {
                            for (int k = 0; k < myGameManager.BattleInfo.battle[j].battleType.Count; k++)
                            {
                                for (int m = 0; m < myGameManager.BattleInfo.battle[j].battleType[k].attack.Count; m++)
                                {
                                    if (myGameManager.BattleInfo.battle[j].battleType[k].attack[m].bid == myGameManager.battleBoutId)
                                    {
                                        myGameManager.BattleInfo.battle[j].battleType[k].attack[m].attacktimes++;
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                    }
                    // The panel is moved off screen rather than destroyed because it is passed to
                    // the battle as caller and has to survive the fight.
                    this.transform.localPosition = new Vector3(2000f, 2000f, 1f);
                    myGameManager.myBattleSourcePage = GameManager.BattleSourcePage.DropPage;

                    // A new BattleManager is added to the object named GameManager for each start.
                    // Normal stages pass levelNumber 3 and type1; the boss case below passes 1 and
                    // type3.
                    BattleManager battle_manager = GameObject.Find("GameManager").AddComponent<BattleManager>();
                    BattleData_2 battle_data_2 = new BattleData_2();
                    battle_data_2.levelID = myGameManager.battleBoutId;
                    battle_data_2.levelNumber = 3;
                    battle_data_2.battleType = BattleType.type1;
                    battle_data_2.caller = this.gameObject;
                    battle_manager.InitBattle(battle_data_2);
                    ChannelManager.Instance.profilerTool.StartLevel(myGameManager.battleBoutId.ToString());
                }
                break;

            case NET_MSG_NAME.START_BATTLE_GRADEBOSS:
                {
                    // Destroy is deferred until the end of the frame, so the rest of this case
                    // still runs and this.gameObject is still a valid caller when InitBattle is
                    // called.
                    Destroy(this.gameObject);
                    CommonFunctionControl.isBossBattle = true;
                    myGameManager.myBattleSourcePage = GameManager.BattleSourcePage.DropPage;
                    // The boss cost comes from MapList[bossIndex], which the builder that placed
                    // the boss item set.
                    myGameManager.UserInfo.phyRe -= myGameManager.LocalMap.MapList[bossIndex].ChaCost;
                    myGameManager.UserInfo.wishPoint += myGameManager.LocalMap.MapList[bossIndex].ChaCost;
                    BattleManager battle_manager = GameObject.Find("GameManager").AddComponent<BattleManager>();
                    BattleData_2 battle_data_2 = new BattleData_2();
                    battle_data_2.levelID = GameManager.Instance.battleBoutId;
                    battle_data_2.levelNumber = 1;
                    battle_data_2.battleType = BattleType.type3;
                    battle_data_2.caller = this.gameObject;
                    battle_manager.InitBattle(battle_data_2);
                }
                break;

            case NET_MSG_NAME.RESET_BATTLE:
                {
                    // Unlike START_BATTLE, this search does not filter by chapter. Every attack
                    // entry whose bid equals battleBoutId, in any chapter and difficulty, gets
                    // attacktimes reset to 0 and resettimes raised by 1.
                    for (int k = 0; k < myGameManager.BattleInfo.battle.Count; k++)
                    {
                        for (int m = 0; m < myGameManager.BattleInfo.battle[k].battleType.Count; m++)
                        {
                            for (int n = 0; n < myGameManager.BattleInfo.battle[k].battleType[m].attack.Count; n++)
                            {
                                if (myGameManager.BattleInfo.battle[k].battleType[m].attack[n].bid == myGameManager.battleBoutId)
                                {
                                    myGameManager.BattleInfo.battle[k].battleType[m].attack[n].attacktimes = 0;
                                    myGameManager.BattleInfo.battle[k].battleType[m].attack[n].resettimes++;
                                    break;
                                }
                            }
                        }
                    }

                    // Closes the reset dialog and re-enables the panel's colliders. It then
                    // refreshes the bout item, found by name because LoadBoutItem names each item
                    // after its stage ID.
                    Destroy(GameObject.Find("RestBattle"));
                    SetBoxColliderActive("DropPanel(Clone)", true);
                    GameObject.Find(myGameManager.battleBoutId.ToString()).GetComponent<EachBountItemControl>().setBattleButtonMessageWhenResetBattle();

                    EndLoad();
                }
                break;

            case NET_MSG_NAME.WIPEOUT_BATTLE:
                {
                    // Colliders stay disabled while the settlement panel is shown. The cost comes
                    // from CommonFunctionControl.mapIndex rather than coseLift, and wishPoint is
                    // not changed in this case.
                    SetBoxColliderActive("DropPanel(Clone)", false);
                    GameObject winPanel = LoadPrefab("Prefabs/BattleScene/SettlementWinPanel", GameObject.Find("Camera").transform);
                    myGameManager.UserInfo.phyRe -= myGameManager.LocalMap.MapList[CommonFunctionControl.mapIndex].ChaCost;
                    winPanel.GetComponent<BattleWinControl>().isWipeOut = true;
                    winPanel.layer = 9;

                    winPanel.GetComponent<BattleWinControl>().dropItemId = packet.body.battle.itemid;

                    // A wipe-out always reports three stars. A nonzero doublereward turns on the
                    // first-full-star display, and zero turns it off.
                    winPanel.GetComponent<BattleWinControl>().star_num = 3;

                    winPanel.GetComponent<BattleWinControl>().HeroItemIdReward = packet.body.battle.heroid;
                    if (packet.body.battle.doublereward == 0)
                    {
                        winPanel.GetComponent<BattleWinControl>().isFirstFullStar = false;
                    }
                    else
                    {
                        winPanel.GetComponent<BattleWinControl>().isFirstFullStar = true;
                    }

                    EndLoad();
                }
                break;

            case NET_MSG_NAME.RESET_WIPEOUT:
                {
                    // The dialog is closed only if it is present. The counters below are updated
                    // either way: resettimes on BattleInfo itself goes up by 1 and cleartimes
                    // returns to 0.
                    if (GameObject.Find("RestWipeOut") != null)
                    {
                        Destroy(GameObject.Find("RestWipeOut"));
                        SetBoxColliderActive("DropPanel(Clone)", true);
                    }

                    myGameManager.BattleInfo.resettimes++;
                    myGameManager.BattleInfo.cleartimes = 0;

                    GameObject.Find(myGameManager.battleBoutId.ToString()).GetComponent<EachBountItemControl>().setWipeOutMessageWhenWipeOut();
                    EndLoad();
                }
                break;

            case NET_MSG_NAME.GAIN_FULLSTAR_REWARD:
                {
                    // gamNum_reward was set by the last builder. After the diamonds are added,
                    // havereward becomes 1 on every difficulty entry of the current chapter whose
                    // type equals Difficlty.
                    myGameManager.UserInfo.diamond += gamNum_reward;
                    SetFullStarRewardAfterGain();

                    for (int k = 0; k < myGameManager.BattleInfo.battle.Count; k++)
                    {
                        if (myGameManager.BattleInfo.battle[k].bid == myGameManager.battleChapterNum)
                        {
                            for (int m = 0; m < myGameManager.BattleInfo.battle[k].battleType.Count; m++)
                            {
                                if (myGameManager.BattleInfo.battle[k].battleType[m].type == Difficlty)
                                {
                                    myGameManager.BattleInfo.battle[k].battleType[m].havereward = 1;
                                }
                            }
                        }
                    }
                    EndLoad();
                }
                break;

            default:
                {
                    // Any message name this page does not expect is logged as an error.
                    Debug.LogError("消息回调失败: 没有对应消息名");
                }
                break;
        }

    }

    /// <summary>
    /// Failures of the requests this page sends change no state here; only unknown message names
    /// log an error.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.START_BATTLE_GRADEBOSS:
                break;

            case NET_MSG_NAME.START_BATTLE:
                break;

            case NET_MSG_NAME.RESET_BATTLE:
                break;

            case NET_MSG_NAME.WIPEOUT_BATTLE:
                break;

            case NET_MSG_NAME.RESET_WIPEOUT:
                break;

            case NET_MSG_NAME.GAIN_FULLSTAR_REWARD:
                break;

            default:
                {
                    Debug.LogError("消息回调失败: 没有对应消息名");
                }
                break;
        }
    }
    /// <summary>
    /// Shows the drop mess.ID类型 5=英雄 4=道具 3=技能 2=装备
    /// </summary>
    /// <param name="btn">Button.</param>
    private void ShowDropMess(GameObject btn)
    {
        // gainBtn decides what the tapped slot describes. SetBossItemMessage leaves it active only
        // while the boss is selected, so an active button means the slot holds the boss RewardBag
        // and opens the gift page for it.
        if (gainBtn.activeSelf)
        {
            GameObject giftShowPage = LoadPrefab("Prefabs/ActivitySystem/GradeBoss/GiftShowPage", GameObject.Find("Camera").transform);
            giftShowPage.GetComponent<GiftShowPageControl>().CreatGiftContainItemShowControl(string.Empty, LocalMap.MapList[bossIndex].RewardBag, false);
        }
        else
        {
            // Otherwise the ID stored on the slot picks the page by range. Above 1111000 and below
            // 1200000 opens the equipment page; above 1200000 and below 1400000 opens the skill
            // page. Example: 1250010 opens the skill page, while 1200000 itself or IDs outside
            // both ranges open nothing.
            int getPropID = btn.GetComponent<MaskID_RuneLand>().getPropID;
            if (getPropID > 1111000 && getPropID < 1200000)
            {//装备
                equipChangeSeting tempEquip = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/EquipChange/EquipChangePanel", "EquipChangePanel").GetComponent<equipChangeSeting>();
                tempEquip.IsEquipChangePage = false;

                tempEquip.equipitem = GetExcelLocalStruct.GetPBEquipItem(getPropID);

            }
            else if (getPropID > 1200000 && getPropID < 1400000)
            {//技能
                SkillChangeSeting skillChangePage = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/SkillChange/SkillChangePanel", "SkillChangePanel").GetComponent<SkillChangeSeting>();
                skillChangePage.IsSkillChangePage = false;
                skillChangePage.skillItem = GetExcelLocalStruct.GetSkillItem(getPropID);
            }
        }
    }

    /// <summary>
    /// One click handler for every button on the page. It switches on the clicked object's name, so
    /// a button renamed in the prefab no longer matches any case.
    /// </summary>
    private void ClickButtonEffect(GameObject Button)
    {
        string buttonName = Button.name;

        switch (buttonName)
        {
            case "Item1":
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                ShowDropMess(Button);
                break;

            case "Item2":
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                ShowDropMess(Button);
                break;

            case "Common":
                {
                    // Difficulty 1 needs no unlock check. Zeroing battleBoutId and isBattleEnd
                    // makes SetJointMessage build the map-entry layout instead of the post-battle
                    // one.
                    if (Difficlty != 1)
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        myGameManager.battleBoutId = 0;
                        myGameManager.isBattleEnd = 0;
                        SetButtionState(common_btn_path, "task_btn_cehong", 4);
                        SetButtionState(ordinary_btn_path, "task_btn_celan", 0);
                        SetButtionState(hard_btn_path, "task_btn_celan", 0);
                        Difficlty = 1;
                        SetJointMessage(1);
                    }
                }
                break;

            case "Ordinary":
                {
                    if (Difficlty != 2)
                    {
                        OnClickOrdinaryAndHardButton(2);
                    }
                }
                break;

            case "Hard":
                {
                    if (Difficlty != 3)
                    {
                        OnClickOrdinaryAndHardButton(3);
                    }
                }
                break;

            case "BossBoutItem":
                {
                    // The boss can be selected only once the chapter's last stage at this
                    // difficulty is cleared, and only while gainBtn is hidden, that is, while the
                    // boss is not already selected.
                    if (isAllBattleTheSeatAndDifficulty(myGameManager.battleChapterNum, Difficlty) && !gainBtn.activeSelf)
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        SetBossItemMessage(isAllBattleTheSeatAndDifficulty(myGameManager.battleChapterNum, Difficlty), bossIndex, true);
                        SetClickBountMessage(true, bossIndex);
                    }
                }
                break;

            case "BossBattle":
                {
                    // The button's sprite doubles as its enabled state. SetBossItemMessage sets
                    // landing_btn_slv only for a boss not yet fought whose chapter's last stage is
                    // cleared; any other sprite plays the second click sound and shows the
                    // player-level warning.
                    if (Button.GetComponent<UISprite>().spriteName == "landing_btn_slv")
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        // Two checks run in order: at least one battle hero, then enough phyRe for
                        // the boss ChaCost. The request is sent only when both pass, and its reply
                        // is handled in the START_BATTLE_GRADEBOSS case.
                        if (myGameManager.BattleHeroInfo.BattleHeroList.Count > 0)
                        {
                            if (myGameManager.UserInfo.phyRe >= myGameManager.LocalMap.MapList[bossIndex].ChaCost)
                            {
                                myGameManager.battleBoutId = myGameManager.LocalMap.MapList[bossIndex].ID;
                                CommonFunctionControl.mapIndex = bossIndex;
                                LoadNetWork();
                                myGameManager.NetworkManager.SendStartOrEndOrWipeOutBattleReq(lolprotocol.CS_CMD.CS_REQ_CMD_LV_BOSS_START_COMBIT, myGameManager.battleBoutId, 0, 0);
                            }
                            else
                            {
                                BuyLifeWhenNotLife();
                            }
                        }
                        else
                        {
                            SkipDoubtfulWhenNotBattleHero();
                        }
                    }
                    else
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                        if (GameObject.Find("ErrorPrompt(Clone)") == null)
                        {
                            GameObject lastPage = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
                            lastPage.GetComponent<ErrorPromptControl>().initErrorControl(this.gameObject, ErrorType.warning, ERRNO.EMRI_PLAYER_LV_NO_ENOUGH);
                        }
                    }
                }
                break;

            case "Return":
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    // Return clears the post-battle markers, so the next opening of this page
                    // starts on difficulty 1 again.
                    myGameManager.battleBoutId = 0;
                    myGameManager.isBattleEnd = 0;
                    Destroy(this.gameObject);
                    // Destroy is deferred, so the navigation below still runs on this frame.
                    if (quickEnter || isDoinjGo)
                    {
                        GetExcelLocalStruct.heroAccess.SetActive(true);
                        quickEnter = false;
                        isDoinjGo = false;
                    }
                    else
                    {
                        if (CheckPointPage != null)
                        {
                            CheckPointPage.SetActive(true);
                            CheckPointPage.GetComponent<CheckPointPageControl>().ReturnThePageEffect();
                        }
                        else
                        {
                            GameObject chapterbg = LoadPrefab("Prefabs/CheckPointPage/CheckPointPanel", GameObject.Find("UI Root/Camera").transform);
                            chapterbg.GetComponent<CheckPointPageControl>().chapterCurrent = myGameManager.battleChapterNum;
                        }

                        if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
                        {
                            myGameManager.NewlbeLeadStruct.currentID = 17;
                            // In the guide, step 17 is saved to PlayerPrefs under NewLead plus the
                            // user ID string. The in-memory step then becomes 18, so the stored
                            // value is one behind the running one.
                            PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                            myGameManager.NewlbeLeadStruct.currentID++;
                            GetExcelLocalStruct.newleaedObject.SetActive(true);
                            PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                            GameObject.Destroy(PlayerOpenFucHelp.newCopyBtn);
                        }
                    }
                }
                break;

            default: break;
        }

    }

    /// <summary>
    /// Ares the not battle hero when.
    /// </summary>
    private void SkipDoubtfulWhenNotBattleHero()
    {
        // Opens a prompt named SetBattleHero over the camera and disables colliders under
        // GradeBossPanel(Clone). The prompt keeps whatever Find returns for that panel as
        // lastPage.
        var promptBox_s = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
        SetBoxColliderActive("GradeBossPanel(Clone)", false);
        promptBox_s.transform.localPosition = Vector3.zero;
        promptBox_s.name = "SetBattleHero";
        promptBox_s.GetComponent<PromptBoxPageControl>().lastPage = GameObject.Find("GradeBossPanel(Clone)");
        promptBox_s.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("您还没有设置出战英雄，是否马上去设置？");
    }

    /// <summary>
    /// Buies the life when not life.
    /// </summary>
    private void BuyLifeWhenNotLife()
    {
        // Same prompt prefab, named NotLife, with the same collider handling and the same lastPage
        // lookup as the hero prompt above.
        var promptBox_s = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
        SetBoxColliderActive("GradeBossPanel(Clone)", false);
        promptBox_s.transform.localPosition = Vector3.zero;
        promptBox_s.name = "NotLife";
        promptBox_s.GetComponent<PromptBoxPageControl>().lastPage = GameObject.Find("GradeBossPanel(Clone)");
        promptBox_s.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("您的体力不足，是否购买？");
    }

    private void AddErrorPrompt(ErrorType _type, ERRNO _errno)
    {
        // Shows at most one error prompt at a time; nothing is created while an ErrorPrompt(Clone)
        // already exists.
        if (GameObject.Find("ErrorPrompt(Clone)") == null)
        {
            GameObject lastPage = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
            lastPage.GetComponent<ErrorPromptControl>().initErrorControl(this.gameObject, _type, _errno);
        }
    }

    /// <summary>
    /// Returns the Difficulty of the map entry whose ID is battleBoutId, and as a side effect sets
    /// battleChapterNum to that entry's Seat. Falls back to 1, leaving the chapter unchanged, when
    /// no entry has that ID.
    /// </summary>
    private int getDifficutyByBoutId()
    {
        for (int i = 0; i < myGameManager.LocalMap.MapList.Count; i++)
        {
            if (myGameManager.LocalMap.MapList[i].ID == myGameManager.battleBoutId)
            {
                myGameManager.battleChapterNum = myGameManager.LocalMap.MapList[i].Seat;
                return myGameManager.LocalMap.MapList[i].Difficulty;
            }
        }
        return 1;
    }

    /// <summary>
    /// Restyles one difficulty button. Depth 3 disables its collider and uses the lighter label
    /// colour; any other depth re-enables the collider. A destroyed button is skipped because Find
    /// returns null.
    /// </summary>
    private void SetButtionState(string _path, string _spriteName, int _depth)
    {
        GameObject _btn = GameObject.Find(_path);
        if (_btn != null)
        {
            if (_depth == 3)
            {
                _btn.GetComponent<BoxCollider>().enabled = false;
                _btn.GetComponentInChildren<UILabel>().color = new Color(0.99f, 0.93f, 0.81f, 1f);
            }
            else
            {
                _btn.GetComponent<BoxCollider>().enabled = true;
                _btn.GetComponentInChildren<UILabel>().color = new Color(0.96f, 0.95f, 0.86f, 1f);
            }
            _btn.GetComponentInChildren<UISprite>().spriteName = _spriteName;
            _btn.GetComponentInChildren<UISprite>().depth = _depth;
        }
    }

    /// <summary>
    /// Gets the index by I.
    /// </summary>
    /// <returns>The index by I.</returns>
    /// <param name="id">Identifier.</param>
    private int getIndexByID(int id)
    {
        // Linear search of LocalMap.MapList that returns -1 when no entry has the ID.
        for (int i = 0; i < LocalMap.MapList.Count; i++)
        {
            if (LocalMap.MapList[i].ID == id)
            {
                return i;
            }
        }
        return -1;
    }

    private void OnClickOrdinaryAndHardButton(int difficlty)
    {


        // Unlock rule for difficulties 2 and 3. When no stage of the chosen difficulty is played,
        // the whole lower difficulty must be played and its last record must have at least one
        // star. Example: Hard with 0 records, and Ordinary with 6 records for 6 stages and last
        // starlv 2, opens Hard; last starlv 0 shows the not-open prompt. Any existing record at
        // the chosen difficulty opens it directly.
        int battleBoutNumByChapterIdAndDifficulty = GetBattleBoutNumByChapterIdAndDifficulty(myGameManager.battleChapterNum, difficlty);
        int bountNumTotalByChapterIdAndDifficulty = GetBountNumTotalByChapterIdAndDifficulty(myGameManager.battleChapterNum, difficlty);
        if (bountNumTotalByChapterIdAndDifficulty > 0)
        {
            if (battleBoutNumByChapterIdAndDifficulty == 0)
            {
                if (GetBattleBoutNumByChapterIdAndDifficulty(myGameManager.battleChapterNum, difficlty - 1) == GetBountNumTotalByChapterIdAndDifficulty(myGameManager.battleChapterNum, difficlty - 1))
                {
                    int lastBountStarLvByChapterIdAndDifficulty = GetLastBountStarLvByChapterIdAndDifficulty(myGameManager.battleChapterNum, difficlty - 1);
                    if (lastBountStarLvByChapterIdAndDifficulty > 0)
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        switch (difficlty)
                        {
                            case 2: SetButtionState(ordinary_btn_path, "task_btn_cehong", 4);
                                SetButtionState(common_btn_path, "task_btn_celan", 0);
                                SetButtionState(hard_btn_path, "task_btn_celan", 0);
                                break;

                            case 3: SetButtionState(hard_btn_path, "task_btn_cehong", 4);
                                SetButtionState(common_btn_path, "task_btn_celan", 0);
                                SetButtionState(ordinary_btn_path, "task_btn_celan", 0);
                                break;
                            default: break;
                        }

                        // Clears the post-battle markers before rebuilding, so SetJointMessage
                        // uses the map-entry layout for the new difficulty.
                        myGameManager.battleBoutId = 0;
                        myGameManager.isBattleEnd = 0;
                        Difficlty = difficlty;
                        SetJointMessage(difficlty);
                    }
                    else
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                        LoadErrorPrompt(difficlty);
                    }
                }
                else
                {
                    // The difficulty stays unopened without a prompt when the lower one is not
                    // finished but all stages are played. Difficlty keeps its old value
                    // either way.
                    if (battleBoutNumByChapterIdAndDifficulty < GetBountNumTotalByChapterIdAndDifficulty(myGameManager.battleChapterNum, difficlty))
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                        LoadErrorPrompt(difficlty);
                    }
                }
            }
            else
            {
                if (battleBoutNumByChapterIdAndDifficulty > 0)
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    switch (difficlty)
                    {
                        case 2: SetButtionState(ordinary_btn_path, "task_btn_cehong", 4);
                            SetButtionState(common_btn_path, "task_btn_celan", 0);
                            SetButtionState(hard_btn_path, "task_btn_celan", 0);
                            break;

                        case 3: SetButtionState(hard_btn_path, "task_btn_cehong", 4);
                            SetButtionState(common_btn_path, "task_btn_celan", 0);
                            SetButtionState(ordinary_btn_path, "task_btn_celan", 0);
                            break;

                        default: break;
                    }

                    myGameManager.battleBoutId = 0;
                    myGameManager.isBattleEnd = 0;
                    Difficlty = difficlty;
                    SetJointMessage(difficlty);
                }
            }
        }
        else
        {
            // A chapter with no non-boss stage at the chosen difficulty gets the
            // CE_BATTLE_ORDINARY_NOT prompt, whether Ordinary or Hard was clicked.
            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
            if (GameObject.Find("ErrorPrompt(Clone)") == null)
            {
                GameObject temp_first = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
                temp_first.GetComponent<ErrorPromptControl>().initErrorControl(this.gameObject, ErrorType.warning, ERRNO.CE_BATTLE_ORDINARY_NOT);
            }
        }
    }

    private void LoadErrorPrompt(int difficlty)
    {
        // Picks the not-open message by difficulty; only 2 and 3 have one. No prompt is created
        // while one is already shown.
        if (GameObject.Find("ErrorPrompt(Clone)") == null)
        {
            GameObject temp_first = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
            switch (difficlty)
            {
                case 2:
                    temp_first.GetComponent<ErrorPromptControl>().initErrorControl(this.gameObject, ErrorType.warning, ERRNO.CE_BATTLE_ORDINARY_NOTOPEN);
                    break;

                case 3:
                    temp_first.GetComponent<ErrorPromptControl>().initErrorControl(this.gameObject, ErrorType.warning, ERRNO.CE_BATTLE_HARD_NOTOPEN);
                    break;

                default: break;
            }
        }
    }

    /// <summary>
    /// Decides which difficulty buttons exist for this chapter. A difficulty with at least one
    /// non-boss stage gets the click handler; otherwise its button is destroyed for the lifetime of
    /// the page.
    /// </summary>
    private void setOrdinaryAndHardButton()
    {
        int bountNumTotalByChapterIdAndDifficulty = GetBountNumTotalByChapterIdAndDifficulty(myGameManager.battleChapterNum, 2);
        if (bountNumTotalByChapterIdAndDifficulty > 0)
        {
            AddButton(ordinary_btn_path);
        }
        else
        {
            Destroy(GameObject.Find(ordinary_btn_path));
        }

        int hardBoutTotal = GetBountNumTotalByChapterIdAndDifficulty(myGameManager.battleChapterNum, 3);
        if (hardBoutTotal > 0)
        {
            AddButton(hard_btn_path);
        }
        else
        {
            Destroy(GameObject.Find(hard_btn_path));
        }
    }

    private void AddButton(string path)
    {
        if (GameObject.Find(path) != null)
        {
            GameObject button = GameObject.Find(path);
            // Assigning onClick replaces any earlier handler, so repeated calls on the same
            // button, as SetBossItemMessage makes, still leave one handler.
            UIEventListener.Get(button).onClick = ClickButtonEffect;
        }
    }

    private void AddAllButton()
    {
        // Ordinary and Hard are wired in setOrdinaryAndHardButton instead, because they may be
        // removed.
        AddButton(common_btn_path);
        AddButton(return_btn_path);
        AddButton(bossItem_path);
    }

    /// <summary>
    /// Counts played stages as the number of attack records for this chapter and difficulty. Each
    /// record counts once whatever its stars, and duplicate difficulty entries would add up. The
    /// count is 0 when the chapter has no record.
    /// </summary>
    private int GetBattleBoutNumByChapterIdAndDifficulty(int chapterId, int difficlty)
    {
        int battleBoutNumTotal = 0;
        for (int i = 0; i < myGameManager.BattleInfo.battle.Count; i++)
        {
            if (myGameManager.BattleInfo.battle[i].bid == chapterId)
            {
                for (int k = 0; k < myGameManager.BattleInfo.battle[i].battleType.Count; k++)
                {
                    if (myGameManager.BattleInfo.battle[i].battleType[k].type == difficlty)
                    {
                        for (int m = 0; m < myGameManager.BattleInfo.battle[i].battleType[k].attack.Count; m++)
                        {
                            battleBoutNumTotal++;
                        }
                    }
                }
            }
        }
        return battleBoutNumTotal;
    }

    /// <summary>
    /// Finds the stars earned on the stage at MapList[Index] by scanning every record of every
    /// chapter. It returns 0 when the stage has no record, which the builders treat as not yet won.
    /// </summary>
    private int getStarLvByLocalIndex(int Index)
    {
        for (int j = 0; j < myGameManager.BattleInfo.battle.Count; j++)
        {
            for (int k = 0; k < myGameManager.BattleInfo.battle[j].battleType.Count; k++)
            {
                for (int m = 0; m < myGameManager.BattleInfo.battle[j].battleType[k].attack.Count; m++)
                {
                    if (myGameManager.BattleInfo.battle[j].battleType[k].attack[m].bid == LocalMap.MapList[Index].ID)
                    {
                        return myGameManager.BattleInfo.battle[j].battleType[k].attack[m].starlv;
                    }
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Counts a chapter's stages at one difficulty in the local table, leaving out boss entries.
    /// This total is compared with the played count to decide unlocking and the layout.
    /// </summary>
    private int GetBountNumTotalByChapterIdAndDifficulty(int id, int difficlty)
    {
        int bountNumTotal = 0;
        for (int i = 0; i < LocalMap.MapList.Count; i++)
        {
            if (LocalMap.MapList[i].Seat == id && LocalMap.MapList[i].Difficulty == difficlty && LocalMap.MapList[i].LvBoss != 1)
            {
                bountNumTotal++;
            }
        }
        return bountNumTotal;
    }

    /// <summary>
    /// Stars of the last attack record for the chapter and difficulty, or -1 when either is
    /// missing. The attack list must be non-empty whenever that difficulty entry exists.
    /// </summary>
    private int GetLastBountStarLvByChapterIdAndDifficulty(int id, int difficlty)
    {
        int starLv = -1;
        for (int i = 0; i < myGameManager.BattleInfo.battle.Count; i++)
        {
            if (myGameManager.BattleInfo.battle[i].bid == id)
            {
                for (int k = 0; k < myGameManager.BattleInfo.battle[i].battleType.Count; k++)
                {
                    if (myGameManager.BattleInfo.battle[i].battleType[k].type == difficlty)
                    {
                        return myGameManager.BattleInfo.battle[i].battleType[k].attack[myGameManager.BattleInfo.battle[i].battleType[k].attack.Count - 1].starlv;
                    }
                }
            }
        }
        return starLv;
    }

    /// <summary>
    /// Layout for a chapter and difficulty with no record yet. The first stage is open and
    /// selected, so battleBoutId points at it; the other non-boss stages are locked, and the boss
    /// item is placed at its spot in the row. jointNum counts every entry, the boss included.
    /// </summary>
    private void SetOpenNewChapterMessage(int difficulty, GameObject parent)
    {
        int jointNum = 0;
        bossIndex = -1;

        for (int i = 0; i < LocalMap.MapList.Count; i++)
        {
            if (LocalMap.MapList[i].Seat == myGameManager.battleChapterNum && LocalMap.MapList[i].Difficulty == difficulty)
            {
                jointNum++;
                if (jointNum == 1)
                {
                    if (chapterName == string.Empty)
                    {
                        chapterName = LocalMap.MapList[i].MapName;
                    }

                    if (recommendLv == 0)
                    {
                        recommendLv = LocalMap.MapList[i].Diamond;
                    }

                    // With no stage cleared yet, the first stage also supplies gamNum_reward.
                    gamNum_reward = LocalMap.MapList[i].Diamond;
                    LoadBoutItem(parent, jointNum, i, true, 0, false, difficulty, true);
                }
                else if (LocalMap.MapList[i].LvBoss == 1)
                {
                    // The boss x follows the bout items' spacing of -450 plus 150 per entry, so a
                    // boss in fifth place sits at x 300.
                    GameObject.Find(bossItem_path).transform.localPosition = new Vector3(-450 + jointNum * 150f, 50f, 0f);
                    bossIndex = i;
                    bossItem.SetActive(true);
                    SetBossItemMessage(isAllBattleTheSeatAndDifficulty(myGameManager.battleChapterNum, difficulty), bossIndex, false);
                }
                else
                {
                    LoadBoutItem(parent, jointNum, i, false, 0, false, difficulty, false);
                }
            }
        }
        // getScrollBarNum with position 0 always returns 0, which keeps the view at the start.
        scrollbarNum = getScrollBarNum(0, jointNum, difficulty);
        scrollBar.value = 0f;
        scrollBar.ForceUpdate();
        Invoke("SetScrollBarValueOne", 0.02f);
    }

    /// <summary>
    /// Layout once the chapter's last stage is cleared. Every stage is open with its stars,
    /// isWipeOut is passed on as isHaveReward, and the view scrolls to the end. For difficulties 2
    /// and 3 the last stage is selected; any boss entry is shown selected through
    /// SetBossItemMessage.
    /// </summary>
    private void SetFullOpenChapterMessage(int difficulty, GameObject parent, bool isWipeOut)
    {
        int jointNum = 0;
        int boutTotal = GetBountNumTotalByChapterIdAndDifficulty(myGameManager.battleChapterNum, difficulty);
        for (int i = 0; i < LocalMap.MapList.Count; i++)
        {
            if (LocalMap.MapList[i].Seat == myGameManager.battleChapterNum && LocalMap.MapList[i].Difficulty == difficulty)
            {
                jointNum++;

                if (jointNum == 1)
                {
                    if (chapterName == string.Empty)
                    {
                        chapterName = LocalMap.MapList[i].MapName;
                    }

                    if (recommendLv == 0)
                    {
                        recommendLv = LocalMap.MapList[i].Diamond;
                    }
                }

                if (LocalMap.MapList[i].LvBoss == 1)
                {
                    GameObject.Find(bossItem_path).transform.localPosition = new Vector3(-450 + jointNum * 150f, 50f, 0f);
                    bossIndex = i;
                    bossItem.SetActive(true);
                    SetBossItemMessage(isAllBattleTheSeatAndDifficulty(myGameManager.battleChapterNum, difficulty), bossIndex, true);
                }
                else
                {
                    int starLv = getStarLvByLocalIndex(i);
                    // boutTotal counts non-boss stages, and jointNum counts boss entries too. The two meet at the
                    // last stage only when the boss comes after it in the list.
                    if (jointNum == boutTotal)
                    {
                        gamNum_reward = LocalMap.MapList[i].Diamond;
                        if (difficulty != 1)
                        {
                            LoadBoutItem(parent, jointNum, i, true, starLv, isWipeOut, difficulty, true);
                        }
                        else
                        {
                            LoadBoutItem(parent, jointNum, i, true, starLv, isWipeOut, difficulty, false);
                        }
                    }
                    else
                    {
                        LoadBoutItem(parent, jointNum, i, true, starLv, isWipeOut, difficulty, false);
                    }
                }
            }
        }
        scrollbarNum = 1f;
        scrollBar.value = 0f;
        scrollBar.ForceUpdate();
        Invoke("SetScrollBarValueOne", 0.02f);
    }

    private void SetScrollBarValueOne()
    {
        // Second half of the delayed scroll. The builders first force the bar to 0, then Invoke
        // runs this 0.02 seconds later to apply scrollbarNum; Invoke finds it by its name string.
        scrollBar.value = scrollbarNum;
        scrollBar.ForceUpdate();
    }

    /// <summary>
    /// Layout for a partly played chapter, where boutNum is the played-record count. Earlier stages
    /// are open with stars, the stage at boutNum is selected if still unwon, otherwise the next one
    /// is selected, and later stages are locked. Example: boutNum 3 with the third stage at 2 stars
    /// clears Battle, so the fourth entry is selected and the scroll target is getScrollBarNum(4,
    /// total, difficulty).
    /// </summary>
    private void SetNotFullOpenChapterMessage(int boutNum, int difficulty, GameObject parent)
    {
        int jointNum = 0;
        bool Battle = true;

        for (int i = 0; i < LocalMap.MapList.Count; i++)
        {
            if (LocalMap.MapList[i].Seat == myGameManager.battleChapterNum && LocalMap.MapList[i].Difficulty == difficulty)
            {
                jointNum++;
                if (jointNum == 1)
                {
                    if (chapterName == string.Empty)
                    {
                        chapterName = LocalMap.MapList[i].MapName;
                    }

                    if (recommendLv == 0)
                    {
                        recommendLv = LocalMap.MapList[i].Diamond;
                    }
                }

                // The boss test comes first, so a boss entry still advances jointNum but never
                // reaches the stage comparisons below.
                if (LocalMap.MapList[i].LvBoss == 1)
                {
                    GameObject.Find(bossItem_path).transform.localPosition = new Vector3(-450 + jointNum * 150f, 50f, 0f);
                    bossIndex = i;
                    bossItem.SetActive(true);
                    SetBossItemMessage(isAllBattleTheSeatAndDifficulty(myGameManager.battleChapterNum, difficulty), bossIndex, false);
                }
                else if (jointNum < boutNum)
                {
                    int starLv = getStarLvByLocalIndex(i);
                    LoadBoutItem(parent, jointNum, i, true, starLv, false, difficulty, false);
                }
                else if (jointNum == boutNum)
                {
                    int starLvByLocalIndex = getStarLvByLocalIndex(i);
                    if (starLvByLocalIndex > 0)
                    {
                        LoadBoutItem(parent, jointNum, i, true, starLvByLocalIndex, false, difficulty, false);
                        Battle = false;
                    }

                    if (starLvByLocalIndex == 0)
                    {
                        LoadBoutItem(parent, jointNum, i, true, 0, false, difficulty, true);
                        // Outside difficulty 1 the boss item is hidden while the newest stage is
                        // still unwon.
                        if (difficulty != 1)
                        {
                            bossItem.SetActive(false);
                        }
                        // The scroll target uses the played count as the position within the
                        // non-boss total.
                        scrollbarNum = this.getScrollBarNum(boutNum, GetBountNumTotalByChapterIdAndDifficulty(myGameManager.battleChapterNum, difficulty), difficulty);
                        scrollBar.value = 0f;
                        scrollBar.ForceUpdate();
                        Invoke("SetScrollBarValueOne", 0.02f);
                    }
                }
                else if (!Battle && jointNum == (boutNum + 1))
                {
                    LoadBoutItem(parent, jointNum, i, true, 0, false, difficulty, true);
                    scrollbarNum = this.getScrollBarNum(boutNum + 1, GetBountNumTotalByChapterIdAndDifficulty(myGameManager.battleChapterNum, difficulty), difficulty);
                    scrollBar.value = 0f;
                    scrollBar.ForceUpdate();
                    Invoke("SetScrollBarValueOne", 0.02f);
                }
                else
                {
                    LoadBoutItem(parent, jointNum, i, false, 0, false, difficulty, false);
                }
            }
        }	
    }

    private void SetJointMessage(int difficulty)
    {
        // Caps the chapter at 24 before building. The boss item and gain button are shown for
        // difficulty 1 and hidden otherwise, and a builder may show the boss item again
        // afterwards.
        if (myGameManager.battleChapterNum > 24)
        {
            myGameManager.battleChapterNum = 24;
        }
        if (difficulty == 1)
        {
            bossItem.SetActive(true);
            gainBtn.SetActive(true);
        }
        else
        {
            gainBtn.SetActive(false);
            bossItem.SetActive(false);
        }

        GameObject parent = GameObject.Find(scrollview_path);
        // Destroy is deferred, so childCount and the indices stay stable during this loop. The
        // bound object and the boss item are kept and reused.
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            if (parent.transform.GetChild(i).name != "bound" && parent.transform.GetChild(i).name != "BossBoutItem")
            {
                GameObject.Destroy(parent.transform.GetChild(i).gameObject);
            }
        }

        // quickEnter forces the post-battle layout. Otherwise, zero battleBoutId and isBattleEnd
        // select the map-entry layout, and any other state takes the post-battle layout after
        // clearing isBattleEnd.
        if (quickEnter)
        {
            setBattleReturnDropContent(difficulty, parent);
        }
        else
        {
            if (myGameManager.battleBoutId == 0 && myGameManager.isBattleEnd == 0)
            {
                setCheckPointChapterContent(difficulty, parent);
            }
            else
            {
                myGameManager.isBattleEnd = 0;
                setBattleReturnDropContent(difficulty, parent);
            }
        }
    }

    /// <summary>
    /// Ises the all battle the seat and difficulty.
    /// </summary>
    /// <returns><c>true</c>, if all battle the seat and difficulty was ised, <c>false</c> otherwise.</returns>
    /// <param name="seat">Seat.</param>
    private bool isAllBattleTheSeatAndDifficulty(int seat, int difficulty)
    {
        // True when the chapter's last stage at this difficulty is cleared: the map entry with
        // Last == 1 must match the final attack record, and that record must have at least one
        // star. Only the first such entry is checked, and a missing chapter or difficulty record
        // gives false.
        GameData.PBMap MyMap = myGameManager.LocalMap;
        for (int i = 0; i < MyMap.MapList.Count; i++)
        {
            if (MyMap.MapList[i].Seat == seat && MyMap.MapList[i].Difficulty == difficulty && MyMap.MapList[i].Last == 1)
            {
                for (int j = 0; j < myGameManager.BattleInfo.battle.Count; j++)
                {
                    if (myGameManager.BattleInfo.battle[j].bid == seat)
                    {
                        for (int n = 0; n < myGameManager.BattleInfo.battle[j].battleType.Count; n++)
                        {
                            if (myGameManager.BattleInfo.battle[j].battleType[n].type == difficulty)
                            {
                                int m = myGameManager.BattleInfo.battle[j].battleType[n].attack.Count;

                                if (myGameManager.BattleInfo.battle[j].battleType[n].attack[(m - 1)].bid == MyMap.MapList[i].ID)
                                {
                                    if (myGameManager.BattleInfo.battle[j].battleType[n].attack[(m - 1)].starlv > 0)
                                    {
                                        return true;
                                    }
                                }
                                break;
                            }
                        }
                        break;
                    }
                }
                break;
            }
        }
        return false;
    }

    /// <summary>
    /// Ises the full start the seat and difficulty.
    /// </summary>
    /// <returns><c>true</c>, if full start the seat and difficulty was ised, <c>false</c> otherwise.</returns>
    /// <param name="seat">Seat.</param>
    /// <param name="difficulty">Difficulty.</param>
    private bool isFullStartTheSeatAndDifficulty(int seat, int difficulty)
    {
        // True when totalStarNum for the chapter and difficulty reaches the FullStar value of the
        // first matching map entry. Example: FullStar 24 with totalStarNum 24 gives true, and 23
        // gives false.
        GameData.PBMap MyMap = myGameManager.LocalMap;
        for (int i = 0; i < MyMap.MapList.Count; i++)
        {
            if (MyMap.MapList[i].Seat == seat && MyMap.MapList[i].Difficulty == difficulty)
            {
                for (int j = 0; j < myGameManager.BattleInfo.battle.Count; j++)
                {
                    if (myGameManager.BattleInfo.battle[j].bid == seat)
                    {
                        for (int n = 0; n < myGameManager.BattleInfo.battle[j].battleType.Count; n++)
                        {
                            if (myGameManager.BattleInfo.battle[j].battleType[n].type == difficulty)
                            {
                                if (myGameManager.BattleInfo.battle[j].battleType[n].totalStarNum >= MyMap.MapList[i].FullStar)
                                {
                                    return true;
                                }
                                break;
                            }
                        }
                        break;
                    }
                }
                break;
            }
        }
        return false;
    }

    /// <summary>
    /// Sets the battle return drop content.
    /// </summary>
    /// <param name="difficulty">Difficulty.</param>
    /// <param name="parent">Parent.</param>
    private void setBattleReturnDropContent(int difficulty, GameObject parent)
    {
        // Layout after a battle or a quick entry. The stage whose ID equals battleBoutId is
        // selected, and the scroll target follows its position. Stages up to the played count are
        // open, and the one after the newest is also open when the newest was won. isFullStar goes
        // to every item as isHaveReward.
        int battleBoutNumByChapterIdAndDifficulty = GetBattleBoutNumByChapterIdAndDifficulty(myGameManager.battleChapterNum, difficulty);
        int jointNum = 0;
        bool isFullStar = false;
        bool Battle = true;

        if (isFullStartTheSeatAndDifficulty(myGameManager.battleChapterNum, difficulty))
        {
            isFullStar = true;
        }

        for (int i = 0; i < LocalMap.MapList.Count; i++)
        {
            if (LocalMap.MapList[i].Seat == myGameManager.battleChapterNum && LocalMap.MapList[i].Difficulty == difficulty)
            {
                jointNum++;
                if (jointNum == 1)
                {
                    if (chapterName == string.Empty)
                    {
                        chapterName = LocalMap.MapList[i].MapName;
                    }

                    if (recommendLv == 0)
                    {
                        recommendLv = LocalMap.MapList[i].Diamond;
                    }
                }

                if (LocalMap.MapList[i].LvBoss == 1)
                {
                    GameObject.Find(bossItem_path).transform.localPosition = new Vector3(-450 + jointNum * 150f, 50f, 0f);
                    bossIndex = i;
                    bossItem.SetActive(true);
                    if (CommonFunctionControl.isBossBattle)
                    {
                        SetBossItemMessage(isAllBattleTheSeatAndDifficulty(myGameManager.battleChapterNum, difficulty), bossIndex, true);
                    }
                    else
                    {
                        SetBossItemMessage(isAllBattleTheSeatAndDifficulty(myGameManager.battleChapterNum, difficulty), bossIndex, false);
                    }
                }
                else if (LocalMap.MapList[i].ID == myGameManager.battleBoutId)
                {
                    int starLv = getStarLvByLocalIndex(i);
                    // Battle is cleared only when the fought stage is also the newest played one
                    // and was won, which opens the following entry.
                    if (jointNum == battleBoutNumByChapterIdAndDifficulty)
                    {
                        if (starLv > 0)
                        {
                            Battle = false;
                        }
                    }
                    gamNum_reward = LocalMap.MapList[i].Diamond;
                    LoadBoutItem(parent, jointNum, i, true, starLv, isFullStar, difficulty, true);

                    scrollbarNum = getScrollBarNum(jointNum, GetBountNumTotalByChapterIdAndDifficulty(myGameManager.battleChapterNum, difficulty), difficulty);
                }
                else if (jointNum < battleBoutNumByChapterIdAndDifficulty)
                {
                    int starLvByLocalIndex = getStarLvByLocalIndex(i);
                    LoadBoutItem(parent, jointNum, i, true, starLvByLocalIndex, isFullStar, difficulty, false);
                }
                else if (jointNum == battleBoutNumByChapterIdAndDifficulty)
                {
                    int starLvByLocalIndex = getStarLvByLocalIndex(i);
                    if (starLvByLocalIndex > 0)
                    {
                        LoadBoutItem(parent, jointNum, i, true, starLvByLocalIndex, isFullStar, difficulty, false);
                        Battle = false;
                    }
                    else if (starLvByLocalIndex == 0)
                    {
                        LoadBoutItem(parent, jointNum, i, true, starLvByLocalIndex, isFullStar, difficulty, false);
                    }
                }
                else if (!Battle && jointNum == (battleBoutNumByChapterIdAndDifficulty + 1))
                {
                    LoadBoutItem(parent, jointNum, i, true, 0, isFullStar, difficulty, false);
                }
                else
                {
                    LoadBoutItem(parent, jointNum, i, false, 0, isFullStar, difficulty, false);
                }
            }
        }

        // This runs after the loop, so for difficulties 2 and 3 the boss item ends up hidden even
        // if the loop showed it.
        if (difficulty != 1)
        {
            bossItem.SetActive(false);
        }
        // Coming back from a boss fight scrolls to the end, and the flag is cleared so this
        // happens only once.
        if (CommonFunctionControl.isBossBattle)
        {
            scrollbarNum = 1;
            CommonFunctionControl.isBossBattle = false;
        }
        scrollBar.value = 0;
        scrollBar.ForceUpdate();
        Invoke("SetScrollBarValueOne", 0.02f);
    }

    /// <summary>
    /// Sets the check point chapter content.
    /// </summary>
    /// <param name="difficulty">Difficulty.</param>
    /// <param name="parent">Parent.</param>
    private void setCheckPointChapterContent(int difficulty, GameObject parent)
    {
        // Chooses the map-entry layout from progress. No record gives the new-chapter layout; a
        // cleared last stage gives the full layout with the full-star state passed as isWipeOut;
        // anything else gives the partial layout.
        int battleBoutNumByChapterIdAndDifficulty = GetBattleBoutNumByChapterIdAndDifficulty(myGameManager.battleChapterNum, difficulty);

        if (battleBoutNumByChapterIdAndDifficulty == 0)
        {
            SetOpenNewChapterMessage(difficulty, parent);
        }
        else if (battleBoutNumByChapterIdAndDifficulty > 0)
        {
            if (isAllBattleTheSeatAndDifficulty(myGameManager.battleChapterNum, difficulty))
            {
                if (isFullStartTheSeatAndDifficulty(myGameManager.battleChapterNum, difficulty))
                {
                    SetFullOpenChapterMessage(difficulty, parent, true);
                }
                else
                {
                    SetFullOpenChapterMessage(difficulty, parent, false);
                }
            }
            else
            {
                SetNotFullOpenChapterMessage(battleBoutNumByChapterIdAndDifficulty, difficulty, parent);
            }
        }
    }

    private float getScrollBarNum(int boutNum, int boutNum_total, int difficulty)
    {
        // Maps a stage position to a scroll value from 0 to 1. Difficulty 1 scrolls only above 4
        // stages: positions below 4 give 0, then (boutNum - 3) / (total - 4) up to total minus 2,
        // then 1. Example: position 5 of 8 gives 2 / 4 = 0.5. Other difficulties need more than 5
        // stages: below 5 gives 0, then (boutNum - 3) / (total - 3) up to total minus 1; position
        // 6 of 9 gives 0.5.
        if (difficulty == 1)
        {
            if (boutNum_total > 4)
            {
                if (boutNum < 4)
                {
                    return 0f;
                }
                else if (boutNum > 3 && boutNum < (boutNum_total - 1))
                {
                    return (float)(boutNum - 3) / (float)(boutNum_total - 4);
                }
                else
                {
                    return 1f;
                }
            }
            else
            {
                return 0f;
            }
        }
        else
        {
            if (boutNum_total > 5)
            {
                if (boutNum < 5)
                {
                    return 0f;
                }
                else if (boutNum > 3 && boutNum < boutNum_total)
                {
                    return (float)(boutNum - 3) / (float)(boutNum_total - 3);
                }
                else
                {
                    return 1f;
                }
            }
            else
            {
                return 0f;
            }
        }
    }

    private void SetFullStarRewardAfterGain()
    {

    }

    private void SetBossItemMessage(bool isCanBattle, int index, bool isClick)
    {
        // Refreshes the boss item for MapList[index]. A boss already in myGradeBoss.oneboss shows
        // as fought with a grey button; otherwise isCanBattle picks the enabled sprite that the
        // BossBattle case checks, or the locked look.
        AddButton(gain_btn_path);
        bossItem.SetActive(true);
        gainBtn.SetActive(true);

        bossItem.transform.FindChild("BoutName").GetComponent<UILabel>().text = myGameManager.LocalMap.MapList[index].Name;
        bossItem.transform.FindChild("Base").GetComponent<UISprite>().enabled = true;
        bossItem.transform.FindChild("Base").GetComponent<UISprite>().spriteName = myGameManager.LocalMap.MapList[index].Icon;

        bool cancan_ = false;
        // Scans the whole list without stopping; cancan_ only records whether the boss ID appears
        // at least once.
        for (int i = 0; i < myGameManager.UserInfo.myGradeBoss.oneboss.Count; i++)
        {
            if (myGameManager.UserInfo.myGradeBoss.oneboss[i].id == myGameManager.LocalMap.MapList[index].ID)
            {
                cancan_ = true;
            }
        }

        if (cancan_)
        {
            gainBtn.GetComponent<UISprite>().spriteName = "strengt_btn_anniuhui";
            gainBtn.GetComponentInChildren<UILabel>().text = "已战";
            bossItem.GetComponent<UISprite>().spriteName = "hero_icon _djboss";
            bossItem.transform.FindChild("Lock").GetComponent<UISprite>().enabled = false;

            bossLock.SetActive(true);
        }
        else
        {
            bossLock.SetActive(false);
            gainBtn.GetComponentInChildren<UILabel>().text = "战";

            if (isCanBattle)
            {
                gainBtn.GetComponent<UISprite>().spriteName = "landing_btn_slv";
                bossItem.GetComponent<UISprite>().spriteName = "hero_icon _djboss";
                bossItem.transform.FindChild("Lock").GetComponent<UISprite>().enabled = false;
            }
            else
            {
                gainBtn.GetComponent<UISprite>().spriteName = "strengt_btn_anniuhui";
                bossItem.GetComponent<UISprite>().spriteName = "hero_icon _djboss2";
                bossItem.transform.FindChild("Lock").GetComponent<UISprite>().enabled = true;
                bossItem.transform.FindChild("Base").GetComponent<UISprite>().enabled = false;
            }
        }

        if (BossEffect != null)
        {
            DestroyImmediate(BossEffect);
        }

        // The gain button's visibility is the selection state that ShowDropMess and the
        // BossBoutItem case read. The side panel is filled from the bossIndex field, not from the
        // index argument.
        if (isClick)
        {
            gainBtn.SetActive(true);
            bossItem.transform.localPosition = new Vector3(bossItem.transform.localPosition.x, 90f, 0f);
            this.SetClickBountMessage(true, bossIndex);
            // Keeps a single drop effect: the previous one is removed at once, before a new one is
            // parented to the boss item.
            if (GameObject.Find("DropEffect(Clone)") != null)
            {
                DestroyImmediate(GameObject.Find("DropEffect(Clone)"));
            }

            GameObject dropEffect = LoadPrefab("Prefabs/DropPage/DropEffect", bossItem.transform);
            dropEffect.transform.localPosition = new Vector3(0, -10f, 0f);
            dropEffect.transform.localScale = Vector3.one;
        }
        else
        {
            gainBtn.SetActive(false);
            bossItem.transform.localPosition = new Vector3(bossItem.transform.localPosition.x, 60f, 0f);
        }
    }

    private void LoadBoutItem(GameObject parent, int jointNum, int index, bool isopen, int starLv, bool isHaveReward, int difficulty, bool isClick)
    {
        // Creates one bout item named after its stage ID, which is how other code finds it with
        // GameObject.Find. x is -450 + 150 * jointNum, so entry 1 sits at -300 and entry 3 at 0. y
        // is 100 when selected with reward, 76 when selected, and 50 otherwise.
        GameObject boutItem = LoadPrefab("Prefabs/DropPage/BoutItem", parent.transform);

        if (isClick)
        {
            if (isHaveReward)
            {
                boutItem.transform.localPosition = new Vector3(-450 + 150 * jointNum, 100f, 0f);
            }
            else
            {
                boutItem.transform.localPosition = new Vector3(-450 + 150 * jointNum, 76f, 0f);
            }
            // A selected item fills the side panel and writes its ID to battleBoutId, so the last
            // item selected during a build wins.
            SetClickBountMessage(false, index);
            myGameManager.battleBoutId = LocalMap.MapList[index].ID;
        }
        else
        {
            boutItem.transform.localPosition = new Vector3(-450 + 150 * jointNum, 50f, 0f);
        }

        boutItem.name = LocalMap.MapList[index].ID.ToString();
        boutItem.GetComponent<EachBountItemControl>().DropPage = this.gameObject;
        boutItem.GetComponent<EachBountItemControl>().ControlBountItemByMessage(index, isopen, starLv, isHaveReward, isClick);
    }

    /// <summary>
    /// Gets the index by identifier.
    /// </summary>
    /// <returns>The index by identifier.</returns>
    /// <param name="id">Identifier.</param>
    private int getItemIndexById(int id)
    {
        // These lookups search the tables that setDropMessage loads just before calling them. Each
        // returns -1 when the ID is absent, and the caller indexes with the result, so drop IDs
        // must exist in their table.
        for (int i = 0; i < localItem.itemProperty.Count; i++)
        {
            if (localItem.itemProperty[i].ID == id)
            {
                return i;
            }
        }
        return -1;
    }

    private int getSkillIndexById(int id)
    {
        for (int i = 0; i < LocalSkill.skillList.Count; i++)
        {
            if (LocalSkill.skillList[i].ID == id)
            {
                return i;
            }
        }
        return -1;
    }

    private int getEquipIndexById(int id)
    {
        for (int i = 0; i < LocalEquip.equipitem.Count; i++)
        {
            if (LocalEquip.equipitem[i].ID == id)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Sets the click bount message.
    /// </summary>
    /// <param name="isBoss">If set to <c>true</c> is boss.</param>
    /// <param name="index">Index.</param>
    public void SetClickBountMessage(bool isBoss, int index)
    {
        // Fills the side panel with the stage's description, money, experience and stamina cost,
        // and records the cost in coseLift for START_BATTLE. Both drop slots are first reset to
        // their two-slot positions and shown, before the branches below decide which stay visible.
        GameObject.Find(describe_path).GetComponent<UILabel>().text = LocalMap.MapList[index].Speak;
        GameObject.Find(coin_path).GetComponent<UILabel>().text = "+" + LocalMap.MapList[index].Money;
        GameObject.Find(exp_path).GetComponent<UILabel>().text = "+" + LocalMap.MapList[index].Exp;
        GameObject.Find(life_path).GetComponent<UILabel>().text = "-" + LocalMap.MapList[index].ChaCost;
        coseLift = LocalMap.MapList[index].ChaCost;

        Drop1.transform.localPosition = new Vector3(-50f, -47f, 0f);
        Drop2.transform.localPosition = new Vector3(50f, -47f, 0f);
        Drop2.transform.parent.gameObject.SetActive(true);
        Drop1.SetActive(true);
        Drop2.SetActive(true);


        if (!isBoss)
        {
            // Drop fields hold type|id text; for example, 3|1200010 means type 3 and ID 1200010.
            // The type picks the table in setDropMessage, and the ID is stored on the slot for
            // ShowDropMess. A non-empty field must have a bar followed by an integer.
            string strDrop1 = LocalMap.MapList[index].Drop1;
            string strDrop2 = LocalMap.MapList[index].Drop2;

            if (strDrop1 != string.Empty)
            {
                string[] drop_1 = strDrop1.Split('|');
                setDropMessage(drop_1[0], int.Parse(drop_1[1]), 1);
                if (Drop1.GetComponent<MaskID_RuneLand>() == null)
                {
                    Drop1.AddComponent<MaskID_RuneLand>().getPropID = int.Parse(drop_1[1]);
                }
                else
                {
                    Drop1.GetComponent<MaskID_RuneLand>().getPropID = int.Parse(drop_1[1]);
                }
                if (!string.IsNullOrEmpty(strDrop2))
                {
                    Drop2.SetActive(true);
                    string[] drop_2 = strDrop2.Split('|');
                    setDropMessage(drop_2[0], int.Parse(drop_2[1]), 2);
                    if (Drop2.GetComponent<MaskID_RuneLand>() == null)
                    {
                        Drop2.AddComponent<MaskID_RuneLand>().getPropID = int.Parse(drop_2[1]);
                    }
                    else
                    {
                        Drop2.GetComponent<MaskID_RuneLand>().getPropID = int.Parse(drop_2[1]);
                    }
                }
                else
                {
                    Drop2.SetActive(false);
                }
            }
            else if (strDrop2 != string.Empty)
            {
                Drop1.SetActive(true);
                Drop1.transform.localPosition = new Vector3(0f, -50f, 0f);
                Drop2.SetActive(false);
                string[] drop_2 = strDrop2.Split('|');
                setDropMessage(drop_2[0], int.Parse(drop_2[1]), 1);
                if (Drop1.GetComponent<MaskID_RuneLand>() == null)
                {
                    Drop1.AddComponent<MaskID_RuneLand>().getPropID = int.Parse(drop_2[1]);
                }
                else
                {
                    Drop1.GetComponent<MaskID_RuneLand>().getPropID = int.Parse(drop_2[1]);
                }
            }
            else
            {
                // With neither drop, the parent that holds both slots is hidden.
                Drop2.transform.parent.gameObject.SetActive(false);//mask
            }
        }
        else
        {
            // A boss shows one slot, using its RewardBag as an item of type 4.
            Drop2.SetActive(false);
            Drop1.SetActive(true);
            Drop1.transform.localPosition = new Vector3(0f, -47f, 0f);
            if (Drop1.GetComponent<MaskID_RuneLand>() == null)
            {
                Drop1.AddComponent<MaskID_RuneLand>().getPropID = LocalMap.MapList[bossIndex].RewardBag;
            }
            else
            {
                Drop1.GetComponent<MaskID_RuneLand>().getPropID = LocalMap.MapList[bossIndex].RewardBag;
            }
            setDropMessage("4", LocalMap.MapList[index].RewardBag, 1);
        }
    }

    private void setDropMessage(string type, int id, int dropNum)
    {

        // Fills slot dropNum (1 or 2) from the equipment table (type 2), the skill table (type 3)
        // or the item table (type 4). It sets the atlas and icon, a frame colour from
        // IconFrameColor at quality minus 1 (quality 3 reads index 2), and a coloured name.
        // Quality, or Type for skills, must be at least 1, and any other type string leaves the
        // slot unchanged.
        switch (type)
        {
            case "2":
                {
                    LocalEquip = myGameManager.LocalEqup;
                    int equipId = getEquipIndexById(id);
                    GameObject.Find(drop_path + dropNum).GetComponent<UISprite>().atlas = equipAtlas;
                    GameObject.Find(drop_path + dropNum).GetComponent<UISprite>().spriteName = LocalEquip.equipitem[equipId].Icon.ToString();
                    GameObject.Find(drop_path + dropNum + "/Frame").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[LocalEquip.equipitem[equipId].Quality - 1];
                    GameObject.Find(drop_path + dropNum + "/Name").GetComponent<UILabel>().text = LocalEquip.equipitem[equipId].Name;
                    SetLabelColor(GameObject.Find(drop_path + dropNum + "/Name").GetComponent<UILabel>(), LocalEquip.equipitem[equipId].Quality);
                }
                break;

            case "3":
                {
                    LocalSkill = myGameManager.LocalSkill;
                    int skillId = getSkillIndexById(id);
                    GameObject.Find(drop_path + dropNum).GetComponent<UISprite>().atlas = skillAtlas;
                    GameObject.Find(drop_path + dropNum).GetComponent<UISprite>().spriteName = LocalSkill.skillList[skillId].Icon.ToString();
                    GameObject.Find(drop_path + dropNum + "/Frame").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[LocalSkill.skillList[skillId].Type - 1];
                    GameObject.Find(drop_path + dropNum + "/Name").GetComponent<UILabel>().text = LocalSkill.skillList[skillId].Name;
                    SetLabelColor(GameObject.Find(drop_path + dropNum + "/Name").GetComponent<UILabel>(), LocalSkill.skillList[skillId].Type);
                }
                break;

            case "4":
                {
                    localItem = myGameManager.LocalItem;
                    int itemId = getItemIndexById(id);
                    GameObject.Find(drop_path + dropNum).GetComponent<UISprite>().atlas = itemAtlas;
                    GameObject.Find(drop_path + dropNum).GetComponent<UISprite>().spriteName = localItem.itemProperty[itemId].Icon.ToString();
                    GameObject.Find(drop_path + dropNum + "/Frame").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[localItem.itemProperty[itemId].Quality - 1];
                    GameObject.Find(drop_path + dropNum + "/Name").GetComponent<UILabel>().text = localItem.itemProperty[itemId].Name;
                    SetLabelColor(GameObject.Find(drop_path + dropNum + "/Name").GetComponent<UILabel>(), localItem.itemProperty[itemId].Quality);
                }
                break;
        }

    }

    /// <summary>
    /// Sets the color of the label.
    /// </summary>
    /// <param name="_item">Item.</param>
    /// <param name="_grade">Grade.</param>
    private void SetLabelColor(UILabel _item, int _grade)
    {
        // Grades 1 to 4 map to white, green, blue and orange; any other grade keeps the label's
        // current colour.
        Color white = new Color(0.96f, 0.95f, 0.86f, 1f);
        Color green = new Color(0.56f, 1f, 0f, 1f);
        Color blue = new Color(0f, 0.76f, 1f, 1f);
        Color orange = new Color(0.9f, 0.46f, 0f, 1f);
        switch (_grade)
        {
            case 1:
                _item.color = white;
                break;

            case 2:
                _item.color = green;
                break;

            case 3:
                _item.color = blue;
                break;

            case 4:
                _item.color = orange;
                break;

            default: break;
        }
    }

    private void SetChapterMessage()
    {
        // Must run after a builder, because chapterName and recommendLv stay empty and 0 until one
        // runs.
        GameObject.Find(mapname_path).GetComponent<UILabel>().text = chapterName;
        GameObject.Find(recommendLv_path).GetComponent<UILabel>().text = recommendLv.ToString();

        SetPlayerLife();
    }

    public void SetPlayerLife()
    {
        // Public so other code can refresh the stamina label, shown as phyRe/PhyReLimit, for
        // example 24/120.
        GameObject.Find(power_num_path).GetComponent<UILabel>().text = myGameManager.UserInfo.phyRe.ToString() + "/" + myGameManager.UserInfo.PhyReLimit.ToString();
    }
}
