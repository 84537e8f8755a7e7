/*
 * Runs the victory settlement panel after a battle: it caches labels and buttons from fixed scene
 * paths, picks which of the Regain and Next buttons survive, and then follows one of two paths.
 * Rune-land wins show a fixed prop reward with zero coin and exp. Every other win adds coins and
 * player exp to the shared GameManager data, animates the counters with repeating Invokes, records
 * the stage attempt and checks the first full-star diamond reward. Buttons get click handlers only
 * in AddButton, which runs after timed delays. A click either returns to the page the battle came
 * from, or sends a start-battle request whose success callback replaces this panel with a fresh
 * BattleManager. Static CommonFunctionControl.mapIndex and isBossBattle carry the current stage
 * between these steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using lolprotocol;
using JalbeRex.UI;
using Common.Audio;
using XTool;

public class BattleWinControl : GameBehaviour
{
    /// <summary>
    /// Player exp gained this battle and the target value of the exp counter;
    /// setBattleWinPlayerExpMessage sets it to 0 when neither level nor current exp changed, so the
    /// counter ends at +0.
    /// </summary>
    private int addExp;
    /// <summary>
    /// Coins gained this battle and the target of the coin counter; it stays 0 when mapIndex is
    /// negative and doubles on a first full star.
    /// </summary>
    private int coin_configuration;

    /// <summary>
    /// Set from outside before Start runs; when true, coin, player exp and hero exp are all doubled
    /// and setFirstFullStar looks for the diamond reward.
    /// </summary>
    public bool isFirstFullStar;
    /// <summary>
    /// A nonzero value starts the reward prompt after 1.85 s and pushes the upgrade page and the
    /// buttons back to 2.2 s so they appear after the prompt.
    /// </summary>
    public int HeroItemIdReward;
    /// <summary>
    /// Item shown in the reward slot; its numeric range picks the data table, atlas and detail
    /// page, and the rune-land path overwrites it with the mine prop ID.
    /// </summary>
    public int dropItemId;

    /// <summary>
    /// True when the level rose; then Start schedules AddButton itself, otherwise setStarMessage
    /// schedules it, so the buttons are scheduled exactly once per path.
    /// </summary>
    private bool isUpgradePlayer;

    /// <summary>
    /// Snapshots taken around the exp update; the before values come from UserInfo before any exp
    /// is added and are compared with the after values to detect a level-up.
    /// </summary>
    private int grade_before;
    private int exp_before;
    private int grade_after;
    private int exp_after;

    /// <summary>
    /// One atlas per reward category, assigned on the prefab; setDropItemMessage swaps the slot
    /// sprite to the atlas that matches the item's ID range.
    /// </summary>
    public UIAtlas skillAtals;
    public UIAtlas equipAtals;
    public UIAtlas propAtals;
    public UIAtlas equipChipAtals;
    public UIAtlas skillChipAtals;
    public UIAtlas herosoulAtals;

    /// <summary>
    /// Counter labels; their text always has the form "+N" because the update methods parse from
    /// index 1 onward.
    /// </summary>
    private UILabel coinLabel;
    private UILabel expLabel;
    private UILabel lvLabel;

    /// <summary>
    /// Hidden in Awake and shown only by AddButton, so the player cannot leave before the star and
    /// counter animations have started.
    /// </summary>
    private GameObject ContinueBtn;
    /// <summary>
    /// Regain and Next may be destroyed in Start; later null checks on these fields rely on Unity's
    /// destroyed-object comparison to skip them.
    /// </summary>
    private GameObject nextBtn;
    private GameObject regainBtn;
    //路径
    private string coin_path = "SettlementWinPanel(Clone)/FramePanel/Frame/CoinNum";
    /// <summary>
    /// All lookups go through GameObject.Find, which only finds active objects, so these paths
    /// require the settlement panel clone to be active and keep exactly these names.
    /// </summary>
    private string exp_path = "SettlementWinPanel(Clone)/FramePanel/Frame/ExpNum";
    private string lv_path = "SettlementWinPanel(Clone)/FramePanel/Frame/Lv";
    private string firstfullStar_path = "SettlementWinPanel(Clone)/FramePanel/Frame/Speak";
    private string head_path = "SettlementWinPanel(Clone)/FramePanel/Frame/Frame1/Head";
    private string heroParent_path = "SettlementWinPanel(Clone)/FramePanel/Frame";
    private string star_path = "SettlementWinPanel(Clone)/FramePanel/Frame/Star";
    private string equip_path = "SettlementWinPanel(Clone)/FramePanel/Frame/Equip";
    private string prop_path = "SettlementWinPanel(Clone)/FramePanel/Frame/Prop";
    private string continue_btn_path = "SettlementWinPanel(Clone)/FramePanel/Frame/Continue";
    private string regain_btn_path = "SettlementWinPanel(Clone)/FramePanel/Frame/Regain";
    private string next_btn_path = "SettlementWinPanel(Clone)/FramePanel/Frame/Next";
    private string win_path = "SettlementWinPanel(Clone)/FramePanel/Frame/Win";
    private string headBase_path = "SettlementWinPanel(Clone)/FramePanel/Frame/Frame1/HeadBase";

    /// <summary>
    /// Set once in Awake from GameManager.Instance and cleared in ClearAll; every handler after
    /// OnDestroy would see null.
    /// </summary>
    private GameManager myGameManager;
    /// <summary>
    /// Stage table indexed by CommonFunctionControl.mapIndex; each entry supplies Seat, Difficulty,
    /// ID, Exp, Money, ChaCost, LimitNum and the Last/LvBoss markers read throughout.
    /// </summary>
    private GameData.PBMap localMap;

    /// <summary>
    /// Stamina cost of the battle just requested; the success callback subtracts it from phyRe and
    /// adds the same amount to wishPoint.
    /// </summary>
    private int costLife;

    public int coin_drop = 10;
    /// <summary>
    /// Stars earned, 1 to 3; setStarMessage removes star objects above this count and the value is
    /// stored as starlv and added to totalStarNum.
    /// </summary>
    public int star_num = 3;

    //是否可以点击  保证不会连续点击按钮造成UI混乱
    public bool isCanclick = true;

    /// <summary>
    /// Gift contents string copied from the prop table only when non-empty, and passed to the gift
    /// page when the battle came from GradeBossPage.
    /// </summary>
    string propContain = string.Empty;

    /// <summary>
    /// Defaults to true; true destroys Regain and Next and skips AddBattleInfoMessage, so only a
    /// false value records the attempt and offers a replay.
    /// </summary>
    public bool isWipeOut = true;
    /// <summary>
    /// Remembers the last clicked button; the failure callback rolls back mapIndex and battleBoutId
    /// only when it holds "Next".
    /// </summary>
    string clickBtnName = string.Empty;

    // Stage ID before Next advanced it, restored if the start request fails.
    int boutIdBeforeNext;
    // Hero experience from this battle is saved only once.
    bool isHeroExpSaved;

    /// <summary>
    /// Reward category chosen by setDropItemMessage and read by the Equip click; "herosoul" has no
    /// case there, so clicking a hero soul opens nothing.
    /// </summary>
    string flag = string.Empty;

    /// <summary>
    /// Runs before Start, so every cached label and button exists by the time Start decides which
    /// buttons to keep.
    /// </summary>
    void Awake()
    {
        InitGameManager(GameManager.Instance);
        this.gameObject.AddComponent<Adapter>();
        localMap = myGameManager.LocalMap;
        coinLabel = GameObject.Find(coin_path).GetComponent<UILabel>();
        expLabel = GameObject.Find(exp_path).GetComponent<UILabel>();
        lvLabel = GameObject.Find(lv_path).GetComponent<UILabel>();
        ContinueBtn = GameObject.Find(continue_btn_path);
        regainBtn = GameObject.Find(regain_btn_path);
        nextBtn = GameObject.Find(next_btn_path);
        // Continue stays hidden until AddButton; Start and the timers only ever hide or destroy
        // the other two buttons.
        ContinueBtn.SetActive(false);
    }
    void Start()
    {

        // Victory sound plays on both the rune-land and the normal path.
        myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.shengli);

        //显示胜利特效
        CommonFunctionControl.LoadNGUIEffect("Common/UI/t_dietu_02_02", GameObject.Find(win_path).transform, 8010).transform.localPosition = Vector3.zero;

        // Button cascade: a wipe-out or a LvBoss stage removes both buttons; for other stages
        // Regain stays (hidden) only when isCanBattleByLocalIndex allows another attempt and phyRe
        // covers ChaCost. Next depends on the Last and Difficulty markers of the current entry.
        if (isWipeOut)
        {
            DestroyImmediate(regainBtn);
            DestroyImmediate(nextBtn);

        }
        else if (localMap.MapList[CommonFunctionControl.mapIndex].LvBoss == 1)//如果是boss关卡
        {
            DestroyImmediate(regainBtn);
            DestroyImmediate(nextBtn);
        }
        else if (localMap.MapList[CommonFunctionControl.mapIndex].Last == 1 && localMap.MapList[CommonFunctionControl.mapIndex].Difficulty != 1)//如果是正常副本普通关卡关卡
        {
            // SetActive(false) keeps the button alive but hidden; AddButton later reactivates it.
            // DestroyImmediate instead removes it at once, so the null checks in the same frame
            // already see it gone.
            if (isCanBattleByLocalIndex(CommonFunctionControl.mapIndex) && myGameManager.UserInfo.phyRe >= localMap.MapList[CommonFunctionControl.mapIndex].ChaCost)
            {
                regainBtn.SetActive(false);
            }
            else
            {
                DestroyImmediate(regainBtn);
            }
            // Entries with Last == 1 and Difficulty other than 1 never offer Next.
            DestroyImmediate(nextBtn);

        }
        else if (localMap.MapList[CommonFunctionControl.mapIndex].Last == 1 && localMap.MapList[CommonFunctionControl.mapIndex].Difficulty == 1)//如果是正常副本boss关卡
        {
            if (isCanBattleByLocalIndex(CommonFunctionControl.mapIndex) && myGameManager.UserInfo.phyRe >= localMap.MapList[CommonFunctionControl.mapIndex].ChaCost)
            {
                regainBtn.SetActive(false);
            }
            else
            {
                DestroyImmediate(regainBtn);
            }
            // For Last == 1 and Difficulty == 1 the following entry is checked against the
            // attempted grade-boss list rather than the attack counts, and its own ChaCost is
            // compared with stamina.
            if (isCanBattleBoss(CommonFunctionControl.mapIndex + 1) && myGameManager.UserInfo.phyRe >= localMap.MapList[CommonFunctionControl.mapIndex + 1].ChaCost)
            {
                nextBtn.SetActive(false);
            }
            else
            {
                DestroyImmediate(nextBtn);
            }
        }
        else                                                       //如果是正常副本
        {
            if (isCanBattleByLocalIndex(CommonFunctionControl.mapIndex) && myGameManager.UserInfo.phyRe >= localMap.MapList[CommonFunctionControl.mapIndex].ChaCost)
            {
                regainBtn.SetActive(false);
            }
            else
            {
                DestroyImmediate(regainBtn);
            }
            // Reads entry mapIndex + 1, so this path relies on the current entry not being the
            // final one in MapList.
            if (isCanBattleByLocalIndex(CommonFunctionControl.mapIndex + 1) && myGameManager.UserInfo.phyRe >= localMap.MapList[CommonFunctionControl.mapIndex + 1].ChaCost)
            {
                nextBtn.SetActive(false);
            }
            else
            {
                DestroyImmediate(nextBtn);
            }
        }

        // With Regain gone and Next kept, Next moves to the fixed position (436, -180) so the row
        // has no gap.
        if (regainBtn == null && nextBtn != null)
        {
            nextBtn.transform.localPosition = new Vector3(436f, -180f, 0f);
        }
        setPlayerHeadMessage();

        // The reward slot is the only control clickable before AddButton; ClickButtonEffect routes
        // it by its object name "Equip".
        UIEventListener.Get(GameObject.Find(equip_path)).onClick = ClickButtonEffect;

        // Rune-land wins skip every coin, exp and record step and show only the mine reward;
        // isUpgradePlayer is forced false so setStarMessage schedules the buttons.
        if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.RuneLandPage)
        {
            if (GameObject.Find("BattleScene"))//防止重复操作按钮  点击战斗后的操作
            {

                // Colliders of the battle scene are turned off so clicks cannot reach objects
                // behind the panel.
                SetBoxColliderActive("BattleScene", false);
            }
            setBattleWinMessageInSignMine();

            // The diamond label is removed because rune-land battles never give the first
            // full-star reward.
            DestroyObject(GameObject.Find(prop_path));
            isUpgradePlayer = false;
            Invoke("setStarMessage", 1f);
        }
        else
        {
            // Must run before setBattleWinCoinMessage, which adds exp and recalculates the level
            // that these snapshots are compared with.
            exp_before = myGameManager.UserInfo.currentEXP;
            grade_before = myGameManager.UserInfo.lv;

            if (GameObject.Find("DropPanel(Clone)"))//防止重复操作按钮  点击战斗后的操作
            {

                // DropPanel colliders are turned off here and turned back on by ContiniuEvent when
                // the player returns to it.
                SetBoxColliderActive("DropPanel(Clone)", false);
            }

            if (GameObject.Find("BattleScene"))//防止重复操作按钮  点击战斗后的操作
            {

                SetBoxColliderActive("BattleScene", false);
            }

            // Coin first: it calls setBattleWinPlayerExpMessage, which sets isUpgradePlayer, and
            // the timing branches below read that flag.
            setBattleWinCoinMessage(isFirstFullStar);
            setBattleHeroMessage(isFirstFullStar);
            Invoke("setStarMessage", 1f);
            // Sets flag and refreshes dropItemId before ProfilerTool reads dropItemId.
            setDropItemMessage(dropItemId);

            ProfilerTool();

            // Timing without a reward: no upgrade means setStarMessage at 1 s schedules AddButton
            // 0.8 s later, so buttons appear at 1.8 s. With an upgrade the page opens at 1.85 s
            // and the buttons at 1.8 s; a reward moves both to 2.2 s.
            if (HeroItemIdReward != 0)
            {
                StartCoroutine(CreatGainRewardWarn());

                if (isUpgradePlayer)
                {
                    Invoke("CreatUpgradePlayerPage", 2.2f);
                    Invoke("AddButton", 2.2f);
                }
            }
            else
            {
                if (isUpgradePlayer)
                {
                    Invoke("CreatUpgradePlayerPage", 1.85f);
                    Invoke("AddButton", 1.8f);
                }
            }

            if (!isWipeOut)//记录本次挑战的关卡信息
            {
                AddBattleInfoMessage();
            }

            // Runs after AddBattleInfoMessage, so totals compared against FullStar include any
            // stars recorded for this battle.
            setFirstFullStar(isFirstFullStar);
        }
    }


    /// <summary>
    /// 初始化 游戏管理器
    /// </summary>
    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    /// <summary>
    /// 增加每个章节对应的难度下 第几关的挑战信息
    /// </summary>
    void AddBattleInfoMessage()
    {

        // Grade-boss wins append the stage ID to myGradeBoss.oneboss, which isCanBattleBoss reads
        // to refuse a second attempt.
        if (CommonFunctionControl.isBossBattle)//爬塔Boss战斗
        {
            GameData.OneGradeBoss oneBoss = new GameData.OneGradeBoss();
            oneBoss.id = myGameManager.battleBoutId;
            myGameManager.UserInfo.myGradeBoss.oneboss.Add(oneBoss);
        }
        else
        {
            // Three cases follow: chapter (matched by Seat) and difficulty both present adds one
            // attack; chapter present without the difficulty adds a new battle type; chapter
            // missing adds a new battle. Example: Seat 3 absent, star_num 2 gives one battle with
            // bid 3, one type with totalStarNum 2 and one attack with starlv 2.
            if (!CommonFunctionControl.isContainTheBount(star_num))
            {
                GameData.PBBattle Battle = GameManager.Instance.BattleInfo;

                // Every new attack starts with attacktimes 1 and resettimes 0, since this win is
                // its first recorded attempt.
                if (CommonFunctionControl.isContainTheBountBySeat(CommonFunctionControl.mapIndex))
                {
                    for (int i = 0; i < Battle.battle.Count; i++)
                    {
                        if (Battle.battle[i].bid == localMap.MapList[CommonFunctionControl.mapIndex].Seat)
                        {
                            if (CommonFunctionControl.isContainTheBountByDifficult(CommonFunctionControl.mapIndex))
                            {
                                for (int j = 0; j < Battle.battle[i].battleType.Count; j++)
                                {
                                    if (Battle.battle[i].battleType[j].type == localMap.MapList[CommonFunctionControl.mapIndex].Difficulty)
                                    {
                                        GameData.PBOneAttack oneAttack = new GameData.PBOneAttack();
                                        oneAttack.bid = localMap.MapList[CommonFunctionControl.mapIndex].ID;
                                        oneAttack.attacktimes = 1;
                                        oneAttack.resettimes = 0;
                                        oneAttack.starlv = star_num;
                                        Battle.battle[i].battleType[j].totalStarNum += star_num;
                                        Battle.battle[i].battleType[j].attack.Add(oneAttack);
                                        break;
                                    }
                                }
                                // Leaves the chapter loop once the matching difficulty was
                                // handled, so one win adds at most one attack record in this
                                // branch.
                                break;
                            }
                            else
                            {
                                GameData.PBOneBattleType oneBattleType = new GameData.PBOneBattleType();
                                oneBattleType.totalStarNum = star_num;
                                oneBattleType.type = localMap.MapList[CommonFunctionControl.mapIndex].Difficulty;
                                GameData.PBOneAttack oneAttack = new GameData.PBOneAttack();
                                oneAttack.bid = localMap.MapList[CommonFunctionControl.mapIndex].ID;
                                oneAttack.attacktimes = 1;
                                oneAttack.resettimes = 0;
                                oneAttack.starlv = star_num;

                                oneBattleType.attack.Add(oneAttack);

                                Battle.battle[i].battleType.Add(oneBattleType);
                            }
                        }
                    }
                }
                else
                {
                    GameData.PBOneBattle newBattle = new GameData.PBOneBattle();
                    newBattle.bid = localMap.MapList[CommonFunctionControl.mapIndex].Seat;
                    GameData.PBOneBattleType newBattleType = new GameData.PBOneBattleType();
                    newBattleType.totalStarNum = star_num;
                    newBattleType.type = localMap.MapList[CommonFunctionControl.mapIndex].Difficulty;
                    GameData.PBOneAttack oneAttack = new GameData.PBOneAttack();
                    oneAttack.bid = localMap.MapList[CommonFunctionControl.mapIndex].ID;
                    oneAttack.attacktimes = 1;
                    oneAttack.resettimes = 0;
                    oneAttack.starlv = star_num;

                    newBattleType.attack.Add(oneAttack);

                    newBattle.battleType.Add(newBattleType);

                    Battle.battle.Add(newBattle);
                }
            }
        }
    }

    /// <summary>
    /// Returns false when MapList[index].ID is already in the attempted grade-boss list and true
    /// otherwise, including when the list is empty.
    /// </summary>
    bool isCanBattleBoss(int index)
    {

        for (int i = 0; i < myGameManager.UserInfo.myGradeBoss.oneboss.Count; i++)
        {
            if (myGameManager.UserInfo.myGradeBoss.oneboss[i].id == localMap.MapList[index].ID)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 创建升级界面
    /// </summary>
    private void CreatUpgradePlayerPage()
    {
        // Compares with the level snapshot from Start, so the page opens only when this battle's
        // exp raised the level.
        if (myGameManager.UserInfo.lv > grade_before)
        {
            // Opens when no guide is running, or when the guide step is past 33.
            if ((myGameManager.NewlbeLeadStruct.isNewlbeLead != 0 && myGameManager.NewlbeLeadStruct.currentID > 33) || myGameManager.NewlbeLeadStruct.isNewlbeLead == 0)
            {

                // Parented to the object named "Camera" and given both levels so the page can show
                // the change.
                PlayerUpgradePageControl playerUpgradePage = LoadPrefab("Prefabs/DropPage/LevelUpPanel", GameObject.Find("Camera").transform).GetComponent<PlayerUpgradePageControl>();
                playerUpgradePage.upPlayerLv = myGameManager.UserInfo.lv;
                playerUpgradePage.downPlayerLv = grade_before;
                playerUpgradePage.isBattle = true;
            }
        }
    }



    /// <summary>
    /// Resets the static isFristHeroUpgrade flag, drops the held references, then asks Unity to
    /// unload assets nothing references any longer.
    /// </summary>
    void OnDestroy()
    {
        XDebug.Log("Clear unused asset");

        CommonFunctionControl.isFristHeroUpgrade = false;

        ClearAll();
        Resources.UnloadUnusedAssets();
    }


    /// <summary>
    /// 完全清空工具条件
    /// </summary>
    void ClearAll()
    {

        // Clearing these fields before UnloadUnusedAssets lets the atlases and objects they point
        // to be released.
        skillAtals = null;
        equipAtals = null;
        propAtals = null;
        equipChipAtals = null;
        skillChipAtals = null;
        herosoulAtals = null;
        coinLabel = null;
        expLabel = null;
        lvLabel = null;
        ContinueBtn = null;
        myGameManager = null;
        localMap = null;
    }

    /// <summary>
    /// 指定层级覆盖点击区域 完全遮挡
    /// </summary>
    /// <param name="_effect"></param>
    /// <param name="_depth"></param>
    private void SetEffectDepth(Transform _effect, int _depth)
    {
        // Depth-first over every descendant, not the root itself; each call adds a new
        // SZUIRenderQueue to each child and sets its renderQueue to _depth.
        for (int i = 0; i < _effect.childCount; i++)
        {
            _effect.GetChild(i).gameObject.AddComponent<SZUIRenderQueue>().GetComponent<SZUIRenderQueue>().renderQueue = _depth;
            SetEffectDepth(_effect.GetChild(i), _depth);
        }
    }

    //=================================================================================================
    #region  Protocol  Section
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        // Reached only after a request sent from this panel succeeds; both start-battle cases
        // replace the current BattleManager and this panel with a new battle.
        switch (name)
        {
            case NET_MSG_NAME.START_BATTLE:

                // The old BattleManager is removed immediately so the AddComponent below leaves
                // only one on the GameManager object.
                DestroyImmediate(GameObject.Find("GameManager").GetComponent<BattleSystem.BattleManager>());

                // Stamina is charged only on success, using the costLife set by the Regain or Next
                // click.
                myGameManager.UserInfo.phyRe -= costLife;
                myGameManager.UserInfo.wishPoint += costLife;
                CommonFunctionControl.isBossBattle = false;//不是boss挑战


                //重复挑战后 增加挑战次数
                for (int i = 0; i < myGameManager.BattleInfo.battle.Count; i++)
                {
                    // The attack count for battleBoutId is raised under chapter battleChapterNum;
                    // the inner break stops at the first match per difficulty type.
                    if (myGameManager.BattleInfo.battle[i].bid == myGameManager.battleChapterNum)
                    {
                        for (int j = 0; j < myGameManager.BattleInfo.battle[i].battleType.Count; j++)
                        {
                            for (int k = 0; k < myGameManager.BattleInfo.battle[i].battleType[j].attack.Count; k++)
                            {
                                if (myGameManager.BattleInfo.battle[i].battleType[j].attack[k].bid == myGameManager.battleBoutId)
                                {
                                    myGameManager.BattleInfo.battle[i].battleType[j].attack[k].attacktimes++;
                                    break;
                                }
                            }
                        }
                        break;
                    }
                }


                // Destroy is deferred to the end of the frame, so the lines below still run and
                // this.gameObject is still a valid caller for the new battle.
                Destroy(this.gameObject);

                // Marks the next victory as a normal one so Start takes the coin and exp path.
                myGameManager.myBattleSourcePage = GameManager.BattleSourcePage.DropPage;

                BattleSystem.BattleManager bm = GameObject.Find("GameManager").AddComponent<BattleSystem.BattleManager>();

                // Normal replay or next-stage battle: levelNumber 3 and type1.
                BattleSystem.BattleData_2 data = new BattleSystem.BattleData_2();
                data.levelID = myGameManager.battleBoutId;
                data.levelNumber = 3; // 默认值
                data.battleType = BattleSystem.BattleType.type1;
                data.caller = this.gameObject;//回调函数对象
                bm.InitBattle(data);


                ChannelManager.Instance.profilerTool.StartLevel(myGameManager.battleBoutId.ToString());
                break;

			// Grade-boss start: type3, levelNumber 1, and isBossBattle true so the next win's
			// AddBattleInfoMessage appends to the boss list.
			case NET_MSG_NAME.START_BATTLE_GRADEBOSS://爬塔界面发起战斗后回调

                DestroyImmediate(GameObject.Find("GameManager").GetComponent<BattleSystem.BattleManager>());

                myGameManager.myBattleSourcePage = GameManager.BattleSourcePage.DropPage;

                myGameManager.UserInfo.phyRe -= costLife;
                myGameManager.UserInfo.wishPoint += costLife;
                CommonFunctionControl.isBossBattle = true;//是Boss挑战

                Destroy(this.gameObject);

                BattleSystem.BattleManager bmB = GameObject.Find("GameManager").AddComponent<BattleSystem.BattleManager>();
                BattleSystem.BattleData_2 dataB = new BattleSystem.BattleData_2();
                dataB.levelID = GameManager.Instance.battleBoutId;
                dataB.levelNumber = 1; // 默认值
                dataB.battleType = BattleSystem.BattleType.type3;
                dataB.caller = this.gameObject;//回调函数对象
                bmB.InitBattle(dataB);
                break;

            // Rob-list reply after a rune-land win: the list is stored, isBattleEnd is set to 2
            // and the UI scene loads.
            case NET_MSG_NAME.DRAG_RUNELANDLIST:
                CommonFunctionControl.UpDateDragRuneLandMessage(packet);
                myGameManager.isBattleEnd = 2;

                Destroy(this.gameObject);
                SceneLoadingComponent.LoadScene(SceneName.UI);
                break;

            default:

                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        // Only the two start-battle failures undo state. Example: mapIndex 4 and Next moved it to
        // 5 with entry 5's ID; failure restores 4 and the saved ID. isHeroExpSaved stays true, so
        // a retry adds no hero exp again.
        switch (name)
        {
            case NET_MSG_NAME.START_BATTLE:
                if (clickBtnName == "Next")
                {
                    CommonFunctionControl.mapIndex--;
                    myGameManager.battleBoutId = boutIdBeforeNext;
                    clickBtnName = string.Empty;
                }
                break;
            case NET_MSG_NAME.START_BATTLE_GRADEBOSS:
                if (clickBtnName == "Next")
                {
                    CommonFunctionControl.mapIndex--;
                    myGameManager.battleBoutId = boutIdBeforeNext;
                    clickBtnName = string.Empty;
                }
                break;

            case NET_MSG_NAME.NEWLEAD:

                break;
            case NET_MSG_NAME.USER_INFO:

                break;
            case NET_MSG_NAME.DRAG_RUNELANDLIST:

                break;
            case NET_MSG_NAME.DRAG_ARENA_ENEMYLIST:

                break;
            case NET_MSG_NAME.DRAG_ARENA_GIFTLIST:

                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");

                break;
        }
    }

    #endregion


    //=================================================================================================
    #region 客户端私有函数

    /// <summary>
    /// 通过自己本地下标获取是否关卡可以挑战
    /// </summary>
    /// <param name="index_local"></param>
    /// <returns></returns>
    bool isCanBattleByLocalIndex(int index_local)
    {

        //先判断是不是包含，如果不包含的话，就直接返回true表示可以挑战
        if (!isContainByLocalIndex(index_local))
        {
            // A stage with no attack record yet is always allowed.
            return true;
        }

        // Searches the first chapter matching Seat, then the first type matching Difficulty, then
        // the attack with the stage ID. LimitNum above 0 caps attacktimes: limit 3 with 2 attempts
        // gives true, with 3 gives false; LimitNum 0 or less means no cap.
        for (int i = 0; i < myGameManager.BattleInfo.battle.Count; i++)
        {
            //先判断是不是地图对应的编号
            if (myGameManager.BattleInfo.battle[i].bid == localMap.MapList[index_local].Seat)
            {
                for (int j = 0; j < myGameManager.BattleInfo.battle[i].battleType.Count; j++)
                {
                    if (myGameManager.BattleInfo.battle[i].battleType[j].type == localMap.MapList[index_local].Difficulty)
                    {
                        for (int k = 0; k < myGameManager.BattleInfo.battle[i].battleType[j].attack.Count; k++)
                        {
                            if (myGameManager.BattleInfo.battle[i].battleType[j].attack[k].bid == localMap.MapList[index_local].ID)
                            {
                                if (localMap.MapList[index_local].LimitNum > 0)
                                {
                                    if (myGameManager.BattleInfo.battle[i].battleType[j].attack[k].attacktimes < localMap.MapList[index_local].LimitNum)
                                    {
                                        return true;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return true;
                                }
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
    /// 通过自己 收到本地数据库中下标来判断是否包含当前战斗次数
    /// </summary>
    /// <param name="index_local"></param>
    /// <returns></returns>
    bool isContainByLocalIndex(int index_local)
    {

        // Same search path as isCanBattleByLocalIndex; the breaks mean only the first matching
        // chapter and difficulty are examined.
        for (int i = 0; i < myGameManager.BattleInfo.battle.Count; i++)
        {
            //先判断是不是地图对应的编号
            if (myGameManager.BattleInfo.battle[i].bid == localMap.MapList[index_local].Seat)
            {
                for (int j = 0; j < myGameManager.BattleInfo.battle[i].battleType.Count; j++)
                {
                    if (myGameManager.BattleInfo.battle[i].battleType[j].type == localMap.MapList[index_local].Difficulty)
                    {
                        for (int k = 0; k < myGameManager.BattleInfo.battle[i].battleType[j].attack.Count; k++)
                        {
                            if (myGameManager.BattleInfo.battle[i].battleType[j].attack[k].bid == localMap.MapList[index_local].ID)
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

        return false;
    }

    /// <summary>
    /// 通过经验值计算玩家等级
    /// </summary>
    /// <param name="exp"></param>
    /// <returns></returns>
    int GetPlayerSectionByExp(int exp)
    {

        // Treats AddExp as ascending cumulative thresholds. With thresholds 100, 300, 600 for IDs
        // 1, 2, 3: exp 50 gives ID 1, exp 150 gives ID 2, exp 700 gives ID 3. An empty list
        // returns 0.
        for (int i = 0; i < myGameManager.LocalSportLv.SportLvList.Count; i++)
        {
            if (i == 0 && exp < myGameManager.LocalSportLv.SportLvList[i].AddExp)//表示最少为第0阶
            {

                return myGameManager.LocalSportLv.SportLvList[i].ID;
            }
            if (i == myGameManager.LocalSportLv.SportLvList.Count - 1 && exp > myGameManager.LocalSportLv.SportLvList[i].AddExp)//表示达到最高阶
            {

                return myGameManager.LocalSportLv.SportLvList[i].ID;
            }
            if (i > 0 && exp >= myGameManager.LocalSportLv.SportLvList[i - 1].AddExp && exp < myGameManager.LocalSportLv.SportLvList[i].AddExp)
            {

                return myGameManager.LocalSportLv.SportLvList[i].ID;
            }
        }

        return 0;
    }

    /// <summary>
    /// Leaves the panel toward the page the battle came from; the main-map branch is the only one
    /// that saves hero exp and updates attack counts here.
    /// </summary>
    private void ContiniuEvent()
    {
        if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.RuneLandPage)//符文之地
        {
            // With the plunder page open and plunder entries left, the page plays its win effect
            // and this panel is not destroyed here; with none left a new rob list is requested.
            if (GameObject.Find("PlunderPagePanel(Clone)") != null)
            {
                if (myGameManager.SignPlunderInfo.onePlunder.Count > 0)
                {

                    GameObject.Find("PlunderPagePanel(Clone)").GetComponent<SignPlunderPageControl>().EffectAfterBattleWin();
                }
                else
                {
                    LoadNetWork();
                    myGameManager.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(CS_CMD.CS_REQ_CMD_SIGN_MINE_GET_ROB_LIST_REG, 0, 0, 0);
                    Destroy(this.gameObject);
                }
            }
            else
            {
                // Without the plunder page, remaining entries send the player to the UI scene with
                // isBattleEnd 2; otherwise the rob list is requested and its success callback
                // loads the scene.
                if (myGameManager.SignPlunderInfo.onePlunder.Count > 0)
                {
                    myGameManager.isBattleEnd = 2;
                    Destroy(this.gameObject);
                    SceneLoadingComponent.LoadScene(SceneName.UI);
                }
                else
                {
                    LoadNetWork();
                    myGameManager.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(CS_CMD.CS_REQ_CMD_SIGN_MINE_GET_ROB_LIST_REG, 0, 0, 0);
                    Destroy(this.gameObject);
                }
            }
        }
        else if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.ArenaPage)//竞技场界面
        {
            // Arena wins let the open arena page play its win effect; without that page the UI
            // scene loads.
            if (GameObject.Find("ArenaBattlePagePanel(Clone)") != null)
            {
                GameObject.Find("ArenaBattlePagePanel(Clone)").GetComponent<EnemyPositionMessagePageControl>().ArenaBattleWinEffect();
                Destroy(this.gameObject);
            }
            else
            {
                myGameManager.isBattleEnd = 2;
                Destroy(this.gameObject);
                SceneLoadingComponent.LoadScene(SceneName.UI);
            }
        }

        else if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.ChipRobPage)
        {
            myGameManager.AudioManager.PlaySoundEffect(AudioName.zhujiemian);
            SceneLoadingComponent.LoadScene(SceneName.UI);
        }
        else//主界面战斗
        {
            // Saves hero exp before anything else; the isHeroExpSaved guard makes later calls from
            // Regain or Next do nothing.
            SaveBattleHeroExpAndLv();
            myGameManager.isBattleEnd = 2;
            // DropPanel present means the battle started from the stage list, which stays loaded,
            // so counts and the list items are refreshed in place instead of loading a scene.
            if (GameObject.Find("DropPanel(Clone)") != null)//从大世界进入副本
            {
                // Raises cleartimes, and raises attacktimes of battleBoutId in the chapter and
                // difficulty of the current map entry.
                myGameManager.BattleInfo.cleartimes++;

                //重复挑战后 增加挑战次数
                for (int i = 0; i < myGameManager.BattleInfo.battle.Count; i++)
                {
                    if (myGameManager.BattleInfo.battle[i].bid == myGameManager.LocalMap.MapList[CommonFunctionControl.mapIndex].Seat)
                    {
                        for (int j = 0; j < myGameManager.BattleInfo.battle[i].battleType.Count; j++)
                        {
                            if (myGameManager.BattleInfo.battle[i].battleType[j].type == myGameManager.LocalMap.MapList[CommonFunctionControl.mapIndex].Difficulty)
                            {
                                for (int k = 0; k < myGameManager.BattleInfo.battle[i].battleType[j].attack.Count; k++)
                                {
                                    if (myGameManager.BattleInfo.battle[i].battleType[j].attack[k].bid == myGameManager.battleBoutId)
                                    {
                                        myGameManager.BattleInfo.battle[i].battleType[j].attack[k].attacktimes++;
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                        break;
                    }
                }


                Destroy(this.gameObject);

                EndLoad();//结束当前界面


                // Re-enables the DropPanel colliders that Start disabled.
                SetBoxColliderActive("DropPanel(Clone)", true);

                // Requires a GameObject named with the stage ID string; it refreshes that stage
                // item's star and battle display.
                GameObject.Find(myGameManager.battleBoutId.ToString()).GetComponent<EachBountItemControl>().setWipeOutMessageWhenWipeOut();//设置血量红星
                GameObject.Find(myGameManager.battleBoutId.ToString()).GetComponent<EachBountItemControl>().setBattleMessageAfterWipeOut();

                GameObject.Find("DropPanel(Clone)").GetComponent<DropPageControl>().SetPlayerLife();//设置剩余体力
            }
            else
            {
                // Advances battleBoutId to the next stage unless isLastBoutInChapterByBoutId
                // reports this one as the chapter's last, then loads the UI scene.
                Destroy(this.gameObject);
                if (!isLastBoutInChapterByBoutId(myGameManager.battleBoutId))
                {
                    myGameManager.battleBoutId++;
                }

                SceneLoadingComponent.LoadScene(SceneName.UI);
            }

            // Level-finish events are sent only while the loaded level is named "BattleScene"; one
            // specific stage ID also sends an extra event.
            if (Application.loadedLevelName == "BattleScene")
            {
                ChannelManager.Instance.profilerTool.FinishLevel(myGameManager.battleBoutId.ToString());//only cript when in battle scene
                if (myGameManager.battleBoutId == 11105)
                {
                    ChannelManager.Instance.profilerTool.EventObserve(ProfilerTools.EventName.LevelFinishByFive);//only cript when in battle scene
                }
            }
        }
        // While a guide is running, each Continue advances the guide step, stores it in
        // PlayerPrefs under "NewLead" plus the user ID string, and removes the guide panel.
        if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
        {
            GameManager.Instance.NewlbeLeadStruct.currentID++;
            PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
            if (GameObject.Find("NewLeadPanel") != null)
            {
                Destroy(GameObject.Find("NewLeadPanel").gameObject);
            }
        }
    }

    /// <summary>
    /// 各种按钮事件
    /// </summary>
    /// <param name="Button"></param>
    private void ClickButtonEffect(GameObject Button)
    {
        // Every button, including the reward slot, comes through here and is told apart by its
        // GameObject name; nothing runs while isCanclick is false.
        if (isCanclick)
        {
            string buttonName = Button.name;

            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);

            switch (buttonName)
            {
                case "Continue":
                    clickBtnName = "Continue";
                    if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
                    {
                        // Stores the current guide step before ContiniuEvent advances and stores
                        // it again.
                        PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                    }
                    ContiniuEvent();
                    break;
                case "Regain":

                    // Hero exp is saved before the new battle starts, because a successful start
                    // destroys this panel.
                    SaveBattleHeroExpAndLv();

                    clickBtnName = "Regain";

                    // Regain replays the current entry, so its ChaCost is kept for the success
                    // callback and the same battleBoutId is sent.
                    costLife = localMap.MapList[CommonFunctionControl.mapIndex].ChaCost;

                    LoadNetWork();
                    myGameManager.NetworkManager.SendStartOrEndOrWipeOutBattleReq(CS_CMD.CS_REQ_CMD_HERO_START_COMBAT, myGameManager.battleBoutId, 0, 0);
                    break;
                case "Next":

                    SaveBattleHeroExpAndLv();

                    clickBtnName = "Next";
                    // Saved so a failed start can restore battleBoutId; mapIndex is restored by
                    // decrementing.
                    boutIdBeforeNext = myGameManager.battleBoutId;

                    // A current entry with Last == 1 and Difficulty == 1 sends the grade-boss
                    // start request for the next entry; every other case sends the normal start
                    // request.
                    if (localMap.MapList[CommonFunctionControl.mapIndex].Last == 1 && localMap.MapList[CommonFunctionControl.mapIndex].Difficulty == 1)//挑战后一个是boss关卡
                    {
                        CommonFunctionControl.mapIndex++;

                        myGameManager.battleBoutId = localMap.MapList[CommonFunctionControl.mapIndex].ID;
                        costLife = localMap.MapList[CommonFunctionControl.mapIndex].ChaCost;

                        LoadNetWork();
                        myGameManager.NetworkManager.SendStartOrEndOrWipeOutBattleReq(CS_CMD.CS_REQ_CMD_LV_BOSS_START_COMBIT, myGameManager.battleBoutId, 0, 0);
                    }
                    else
                    {
                        CommonFunctionControl.mapIndex++;

                        myGameManager.battleBoutId = localMap.MapList[CommonFunctionControl.mapIndex].ID;
                        costLife = localMap.MapList[CommonFunctionControl.mapIndex].ChaCost;

                        LoadNetWork();
                        myGameManager.NetworkManager.SendStartOrEndOrWipeOutBattleReq(CS_CMD.CS_REQ_CMD_HERO_START_COMBAT, myGameManager.battleBoutId, 0, 0);
                    }
                    break;
                case "Equip":

                    // Battles from GradeBossPage show the gift page built from propContain,
                    // whatever the item category.
                    if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.GradeBossPage) //爬塔进入点击Show物品
                    {

                        GameObject giftPage = LoadPrefab("Prefabs/ActivitySystem/GradeBoss/GiftShowPage", GameObject.Find("Camera").transform);
                        giftPage.GetComponent<GiftShowPageControl>().CreatGiftContainItemShowControl(propContain, dropItemId, false);


                    }
                    else
                    {

                        switch (flag)
                        {
                            case "equip":
                                equipChangeSeting equipSeting = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/EquipChange/EquipChangePanel", "EquipChangePanel").GetComponent<equipChangeSeting>();

                                GetExcelLocalStruct.SetLayer(equipSeting.gameObject, LayerMask.NameToLayer("NGUI"));
                                equipSeting.IsEquipChangePage = false;
                                equipSeting.equipitem = GetExcelLocalStruct.GetPBEquipItem(dropItemId);

                                break;

                            case "skill":
                                SkillChangeSeting skillSeting = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/SkillChange/SkillChangePanel", "SkillChangePanel").GetComponent<SkillChangeSeting>();
                                GetExcelLocalStruct.SetLayer(skillSeting.gameObject, LayerMask.NameToLayer("NGUI"));
                                skillSeting.IsSkillChangePage = false;
                                skillSeting.skillItem = GetExcelLocalStruct.GetSkillItem(dropItemId);
                                break;

                            case "prop":

                                // IDs 1 to 99 are resource props; the switch picks the player's
                                // current amount of that resource, and IDs 11 to 99 keep 0.
                                if (dropItemId < 100 && dropItemId > 0)//初始化
                                {
                                    int number = 0;
                                    switch (dropItemId)
                                    {
                                        case 1:
                                            number = GameManager.Instance.UserInfo.gold;
                                            break;
                                        case 2:
                                            number = GameManager.Instance.UserInfo.diamond;
                                            break;
                                        case 3:
                                            number = GameManager.Instance.UserInfo.starChip;
                                            break;
                                        case 4:
                                            number = GameManager.Instance.UserInfo.SmeltNum;
                                            break;
                                        case 5:
                                            number = GameManager.Instance.UserInfo.exp;
                                            break;
                                        case 6:
                                            number = GameManager.Instance.UserInfo.phyRe;
                                            break;
                                        case 7:
                                            number = GameManager.Instance.UserInfo.expendGemNum;
                                            break;
                                        case 8:
                                            number = GameManager.Instance.UserInfo.honor;
                                            break;
                                        case 9:
                                            number = GameManager.Instance.ChipPageInfo.robPoint;
                                            break;
                                        case 10:
                                            number = GameManager.Instance.UserInfo.expSection;
                                            break;
                                        default:
                                            break;
                                    }

                                    // Resource props open the prop page with resourceShow; unlike
                                    // the other cases the layer is not reassigned here.
                                    PropShowPageControl propShow = GetExcelLocalStruct.LoadPage("Prefabs/ShowPage/PropShowPage", "resourceShow").GetComponent<PropShowPageControl>();
                                    propShow.propStruct = GetExcelLocalStruct.Getprop(dropItemId);
                                    propShow.prop = GetExcelLocalStruct.GetPBItemProperty(dropItemId);
                                    propShow.resourceNum = number;
                                }
                                else
                                {
                                    GameData.PBItemProperty pbItem = GetExcelLocalStruct.GetPBItemProperty(dropItemId);

                                    // Prop Type 1, 3, 4 and 5 open the plain prop page; Type 2
                                    // opens the gift page listing pbItem.Contain; other types open
                                    // nothing.
                                    if (pbItem.Type == 1 || pbItem.Type == 3 || pbItem.Type == 4 || pbItem.Type == 5)//普通物品
                                    {
                                        PropShowPageControl propShow1 = GetExcelLocalStruct.LoadPage("Prefabs/ShowPage/PropShowPage", "propShow").GetComponent<PropShowPageControl>();
                                        GetExcelLocalStruct.SetLayer(propShow1.gameObject, LayerMask.NameToLayer("NGUI"));
                                        propShow1.propStruct = GetExcelLocalStruct.Getprop(dropItemId);
                                        propShow1.prop = pbItem;
                                    }
                                    else if (pbItem.Type == 2)//礼包
                                    {
                                        GameObject giftPage = LoadPrefab("Prefabs/ActivitySystem/GradeBoss/GiftShowPage", GameObject.Find("Camera").transform);
                                        giftPage.GetComponent<GiftShowPageControl>().CreatGiftContainItemShowControl(pbItem.Contain, pbItem.ID, false);
                                    }
                                }

                                break;

                            case "equipchip":

                                PropShowPageControl equipchipShow = GetExcelLocalStruct.LoadPage("Prefabs/ShowPage/PropShowPage", "chipShow").GetComponent<PropShowPageControl>();
                                GetExcelLocalStruct.SetLayer(equipchipShow.gameObject, LayerMask.NameToLayer("NGUI"));
                                equipchipShow.equipchipStruct = GetExcelLocalStruct.GetequipChip(dropItemId);
                                equipchipShow.equipchip = GetExcelLocalStruct.GetEquipChipItem(dropItemId);
                                break;

                            case "skillchip":


                                PropShowPageControl skillchipShow = GetExcelLocalStruct.LoadPage("Prefabs/ShowPage/PropShowPage", "chipShow").GetComponent<PropShowPageControl>();
                                GetExcelLocalStruct.SetLayer(skillchipShow.gameObject, LayerMask.NameToLayer("NGUI"));
                                skillchipShow.skillchipStruct = GetExcelLocalStruct.GetskillChip(dropItemId);
                                skillchipShow.skillchip = GetExcelLocalStruct.GetSkillChipItem(dropItemId);
                                break;
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }


    /// <summary>
    /// 根据经验来设置玩家的等级
    /// </summary>
    private void SetPlayerGradeAndExp()
    {
        // oldPhyReLimit holds the level before recalculation and is passed to SetPhyReLimitByLv so
        // the stamina limit can follow the level change.
        int oldPhyReLimit = myGameManager.UserInfo.lv;


        // Each lvList row has ID (level), AddExp (cumulative exp threshold) and Exp (exp needed
        // within that level). Level 1 applies below its own AddExp; level 60 applies from its
        // AddExp upward with currentEXP pinned to its Exp.
        for (int i = 0; i < myGameManager.LocalLv.lvList.Count; i++)
        {
            if (myGameManager.LocalLv.lvList[i].ID == 1 && myGameManager.UserInfo.exp < myGameManager.LocalLv.lvList[i].AddExp)
            {
                GameManager.Instance.UserInfo.lv = myGameManager.LocalLv.lvList[i].ID;
                GameManager.Instance.UserInfo.currentEXP = myGameManager.UserInfo.exp;
                GameManager.Instance.UserInfo.currentNeedEXP = myGameManager.LocalLv.lvList[i].Exp;

                InLandCommonFuc.SetPhyReLimitByLv(oldPhyReLimit);
                break;
            }
            else if (myGameManager.LocalLv.lvList[i].ID == 60 && myGameManager.UserInfo.exp >= myGameManager.LocalLv.lvList[i].AddExp)//达到终极等级
            {
                GameManager.Instance.UserInfo.lv = myGameManager.LocalLv.lvList[i].ID;
                GameManager.Instance.UserInfo.currentEXP = myGameManager.LocalLv.lvList[i].Exp;
                GameManager.Instance.UserInfo.currentNeedEXP = myGameManager.LocalLv.lvList[i].Exp;

                InLandCommonFuc.SetPhyReLimitByLv(oldPhyReLimit);
            }
            else if (myGameManager.LocalLv.lvList[i].ID > 1)
            {
                // Other levels match when exp lies between the previous level's AddExp and this
                // row's AddExp. Example: level 1 AddExp 100, level 2 AddExp 300, exp 250 gives
                // level 2 with currentEXP 150 and currentNeedEXP set to level 2's Exp.
                int index = myGameManager.LocalLv.lvList[i].ID - 1;//要计算积累经验的下标
                // The previous level's row is found by ID over the whole list, so the row order in
                // lvList does not matter.
                for (int j = 0; j < myGameManager.LocalLv.lvList.Count; j++)
                {
                    if (myGameManager.LocalLv.lvList[j].ID == index && myGameManager.UserInfo.exp >= myGameManager.LocalLv.lvList[j].AddExp && myGameManager.UserInfo.exp < myGameManager.LocalLv.lvList[i].AddExp)
                    {
                        GameManager.Instance.UserInfo.lv = myGameManager.LocalLv.lvList[i].ID;
                        GameManager.Instance.UserInfo.currentEXP = myGameManager.UserInfo.exp - myGameManager.LocalLv.lvList[j].AddExp;
                        GameManager.Instance.UserInfo.currentNeedEXP = myGameManager.LocalLv.lvList[i].Exp;

                        InLandCommonFuc.SetPhyReLimitByLv(oldPhyReLimit);
                        break;
                    }
                }

            }
        }
    }

    /// <summary>
    /// 是否章节最后一个Bout
    /// </summary>
    /// <returns></returns>
    bool isLastBoutInChapterByBoutId(int id)
    {
        // Returns the Last marker of the first entry with this ID; an unknown ID returns false, so
        // ContiniuEvent still advances battleBoutId.
        for (int i = 0; i < localMap.MapList.Count; i++)
        {
            if (localMap.MapList[i].ID == id)
            {
                if (localMap.MapList[i].Last == 1)
                {
                    return true;
                }
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// 判断是不是爬塔Boss战斗
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    bool isBossGrade(int id)
    {
        // Returns whether the first entry with this ID has LvBoss == 1; an unknown ID returns
        // false.
        for (int i = 0; i < localMap.MapList.Count; i++)
        {
            if (localMap.MapList[i].ID == id)
            {
                if (localMap.MapList[i].LvBoss == 1)
                {
                    return true;
                }
                return false;
            }
        }
        return false;
    }


    /// <summary>
    /// Invoked by timer from Start or setStarMessage; shows Continue and any surviving Regain or
    /// Next that Start hid, and attaches the click handler to each.
    /// </summary>
    private void AddButton()
    {

        ContinueBtn.SetActive(true);


        UIEventListener.Get(ContinueBtn).onClick = ClickButtonEffect;

        if (regainBtn != null)
        {

            regainBtn.SetActive(true);
            UIEventListener.Get(regainBtn).onClick = ClickButtonEffect;
        }

        if (nextBtn != null)
        {
            nextBtn.SetActive(true);
            UIEventListener.Get(nextBtn).onClick = ClickButtonEffect;
        }
        // During the guide, Regain and Next are hidden again, so the player can only continue.
        if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
        {
            if (regainBtn != null)
            {
                regainBtn.SetActive(false);
            }
            if (nextBtn != null)
            {
                nextBtn.SetActive(false);
            }
            // Guide steps below 30 are set to step 16, every collider of the panel is disabled
            // except Continue's, and a guide panel is attached to the Continue button.
            if (myGameManager.NewlbeLeadStruct.currentID < 30)
            {
                myGameManager.NewlbeLeadStruct.currentID = 16;
                SetBoxColliderActive("SettlementWinPanel(Clone)", false);
                GameObject btn = GameObject.Find(continue_btn_path).gameObject;
                btn.GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(btn).onClick = ClickButtonEffect;
                HeroCommonFunctions.CreatNewLeadPanel(btn, LayerMask.NameToLayer("NGUI"), GetExcelLocalStruct.GetNoviceItem(myGameManager.NewlbeLeadStruct.currentID));
            }
        }
    }


    /// <summary>
    /// The 1.85 s wait is what the upgrade timings in Start are set around; the prompt shows
    /// HeroItemIdReward.
    /// </summary>
    private IEnumerator CreatGainRewardWarn()
    {
        yield return new WaitForSeconds(1.85f);
        LoadPrefab("Prefabs/TimeTavernSystem/GainRewardPromptBox", GameObject.Find("Camera").transform).GetComponent<GainRewardPromptBoxControl>().ControlGainRewardWarnControl(HeroItemIdReward);
    }


    /// <summary>
    /// 根据等级获取升级所需要的经验
    /// </summary>
    /// <param name="grade"></param>
    /// <returns></returns>
    int getNeedExpByGrade(int grade)
    {
        // Returns Exp of the first row whose ID equals grade, or 0 when the level is missing.
        for (int i = 0; i < myGameManager.LocalLv.lvList.Count; i++)
        {
            if (myGameManager.LocalLv.lvList[i].ID == grade)
            {
                return myGameManager.LocalLv.lvList[i].Exp;
            }
        }
        return 0;
    }



    /// <summary>
    /// 更新Label 显示 模仿滚动数字
    /// </summary>
    void updateExpLabelMessage()
    {
        // Called every 0.1 s by InvokeRepeating; reads the shown number after the "+" sign and
        // steps toward addExp.
        string expString = expLabel.text;

        int showExp = int.Parse(expString.Substring(1, expString.Length - 1));

        if (showExp < addExp)
        {
            // Above 20 the step is addExp / 20 in integer division. Example: addExp 250 steps by
            // 12 (0, 12, ..., 252), and the next tick clamps to +250 and stops. At 20 or less it
            // steps by 2, so addExp 5 shows 0, 2, 4, 6 and then clamps to 5.
            if (addExp > 20)
            {
                expLabel.text = "+" + (showExp + Mathf.CeilToInt(addExp / 20)).ToString();
            }
            else
            {
                expLabel.text = "+" + (showExp + 2).ToString();
            }
        }
        else if (showExp >= addExp)
        {
            // The level label changes only when the counter finishes; with addExp 0 this happens
            // on the first tick.
            expLabel.text = "+" + addExp.ToString();


            lvLabel.text = grade_after.ToString();

            CancelInvoke("updateExpLabelMessage");
        }
    }

    /// <summary>
    /// Same stepping as the exp counter but toward coin_configuration, and it stops without
    /// touching the level label.
    /// </summary>
    void updatecoinLabelMessage()
    {
        string coinString = coinLabel.text;

        int showCoin = int.Parse(coinString.Substring(1, coinString.Length - 1));

        if (showCoin < coin_configuration)
        {
            if (coin_configuration > 20)
            {
                coinLabel.text = "+" + (showCoin + Mathf.CeilToInt(coin_configuration / 20)).ToString();
            }
            else
            {
                coinLabel.text = "+" + (showCoin + 2).ToString();
            }
        }
        else if (showCoin >= coin_configuration)
        {
            coinLabel.text = "+" + coin_configuration.ToString();

            CancelInvoke("updatecoinLabelMessage");
        }
    }



    /// <summary>
    /// 设置星星信息
    /// </summary>
    void setStarMessage()
    {

        // The star effect holds three stars; stars above star_num are destroyed by path. star_num
        // 1 removes stars 2 and 3, 2 removes star 3, and any other value keeps all three.
        CommonFunctionControl.LoadNGUIEffect("Common/ui_3/t_xinxin_01", GameObject.Find(star_path).transform, 8015);
        switch (star_num)
        {
            case 1:
                Destroy(GameObject.Find("t_xinxin_01/xinxin/xinxin2/2"));
                Destroy(GameObject.Find("t_xinxin_01/xinxin/xinxin3/3"));
                break;
            case 2:
                Destroy(GameObject.Find("t_xinxin_01/xinxin/xinxin3/3"));
                break;
            case 3:
                break;
            default:
                break;
        }

        // When no level-up happened the buttons appear 0.8 s after the stars, so 1.8 s after
        // Start.
        if (!isUpgradePlayer)
        {
            Invoke("AddButton", 0.8f);
        }
    }
    /// <summary>
    /// 星星粒子特效
    /// </summary>
    /// <param name="parent"></param>
    private IEnumerator AddEffectOnStar(Transform parent)
    {
        // Waits 0.6 s, then places a particle effect at the parent's origin with render level
        // 10000.
        yield return new WaitForSeconds(0.6f);
        GameObject prefab = Resources.Load("Common/t_victory _01/t_victory _02") as GameObject;
        GameObject obj = GameObject.Instantiate(prefab) as GameObject;
        obj.transform.parent = parent;
        obj.transform.localPosition = Vector3.zero;
        GameTool.Tool.SetParticleRendererLevel(10000, obj);
    }



    //通过Id来查找装备下标
    int getEquipIndexById(int id)
    {
        for (int i = 0; i < myGameManager.LocalEqup.equipitem.Count; i++)
        {
            if (myGameManager.LocalEqup.equipitem[i].ID == id)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// 通过Id来查找天赋
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    int getSkillIndexById(int id)
    {
        // Same search over the skill table.
        for (int i = 0; i < myGameManager.LocalSkill.skillList.Count; i++)
        {
            if (myGameManager.LocalSkill.skillList[i].ID == id)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// 通过Id来查找Item
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    int getPropIndexById(int id)
    {
        // Same search over the item table; the rune-land path and the prop branch both use it.
        for (int i = 0; i < myGameManager.LocalItem.itemProperty.Count; i++)
        {
            if (myGameManager.LocalItem.itemProperty[i].ID == id)
            {
                return i;
            }
        }
        return -1;


    }
    /// <summary>
    /// 装备芯片
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    int getEquipChipIndexById(int id)
    {
        // Same search over the equipment chip table.
        for (int i = 0; i < myGameManager.LocalEquipChip.EquipChipList.Count; i++)
        {
            if (myGameManager.LocalEquipChip.EquipChipList[i].ID == id)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// 天赋芯片
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    int getSkillChipIndexById(int id)
    {
        // Same search over the skill chip table.
        for (int i = 0; i < myGameManager.LocalSkillChip.SkillChipList.Count; i++)
        {
            if (myGameManager.LocalSkillChip.SkillChipList[i].ID == id)
            {
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// 英雄灵魂
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    int getHeroSoulIndexById(int id)
    {
        // Same search over the hero soul table.
        for (int i = 0; i < myGameManager.LocalHeroSoul.HeroSoulList.Count; i++)
        {
            if (myGameManager.LocalHeroSoul.HeroSoulList[i].ID == id)
            {
                return i;
            }
        }
        return -1;
    }


    /// <summary>
    /// The ID range picks the table and atlas: for example 1250000 falls in the skill range and
    /// 1450000 in the prop range. IDs in no range, such as 0, destroy the whole slot.
    /// </summary>
    private void setDropItemMessage(int _dropItemId)
    {
        dropItemId = _dropItemId;
        // The count label only applies to the rune-land reward, so it is removed here.
        Destroy(GameObject.Find(equip_path + "/Num"));


        UILabel itemName = GameObject.Find(equip_path + "/Name").GetComponent<UILabel>();


        if (_dropItemId > 1111000 && _dropItemId < 1200000)
        {

            int tempIndex = getEquipIndexById(_dropItemId);
            GameObject.Find(equip_path).GetComponent<UISprite>().atlas = equipAtals;
            GameObject.Find(equip_path).GetComponent<UISprite>().spriteName = myGameManager.LocalEqup.equipitem[tempIndex].Icon.ToString();
            // The frame colour comes from IconFrameColor[Quality - 1], so the item's Quality must
            // be 1 or more; the skill branch uses Type in the same way.
            GameObject.Find(equip_path + "/Frame").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[myGameManager.LocalEqup.equipitem[tempIndex].Quality - 1];

            itemName.text = myGameManager.LocalEqup.equipitem[tempIndex].Name;
            CommonFunctionControl.SetLabelColor(itemName, myGameManager.LocalEqup.equipitem[tempIndex].Quality);

            flag = "equip";
        }
        else if (_dropItemId > 1200000 && _dropItemId < 1400000)
        {

            int tempIndex = getSkillIndexById(_dropItemId);
            GameObject.Find(equip_path).GetComponent<UISprite>().atlas = skillAtals;
            GameObject.Find(equip_path).GetComponent<UISprite>().spriteName = myGameManager.LocalSkill.skillList[tempIndex].Icon.ToString();
            GameObject.Find(equip_path + "/Frame").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[myGameManager.LocalSkill.skillList[tempIndex].Type - 1];


            itemName.text = myGameManager.LocalSkill.skillList[tempIndex].Name;
            CommonFunctionControl.SetLabelColor(itemName, myGameManager.LocalSkill.skillList[tempIndex].Type);

            flag = "skill";
        }
        else if ((_dropItemId > 1400000 && _dropItemId < 1500000) || (_dropItemId < 100 && dropItemId > 0))
        {
            int tempIndex = getPropIndexById(_dropItemId);

            // propContain is overwritten only by a non-empty Contain, keeping the previous value
            // otherwise.
            if (myGameManager.LocalItem.itemProperty[tempIndex].Contain != string.Empty)
            {
                propContain = myGameManager.LocalItem.itemProperty[tempIndex].Contain;
            }
            GameObject.Find(equip_path).GetComponent<UISprite>().atlas = propAtals;
            GameObject.Find(equip_path).GetComponent<UISprite>().spriteName = myGameManager.LocalItem.itemProperty[tempIndex].Icon.ToString();
            GameObject.Find(equip_path + "/Frame").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[myGameManager.LocalItem.itemProperty[tempIndex].Quality - 1];

            itemName.text = myGameManager.LocalItem.itemProperty[tempIndex].Name;
            CommonFunctionControl.SetLabelColor(itemName, myGameManager.LocalItem.itemProperty[tempIndex].Quality);

            flag = "prop";
        }
        else if (_dropItemId > 1500000 && _dropItemId < 1600000)
        {


            int tempIndex = getEquipChipIndexById(_dropItemId);
            GameObject.Find(equip_path).GetComponent<UISprite>().atlas = equipChipAtals;
            GameObject.Find(equip_path).GetComponent<UISprite>().spriteName = myGameManager.LocalEquipChip.EquipChipList[tempIndex].Icon.ToString();
            GameObject.Find(equip_path + "/Frame").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[myGameManager.LocalEquipChip.EquipChipList[tempIndex].Quality - 1];

            itemName.text = myGameManager.LocalEquipChip.EquipChipList[tempIndex].Name;
            CommonFunctionControl.SetLabelColor(itemName, myGameManager.LocalEquipChip.EquipChipList[tempIndex].Quality);


            flag = "equipchip";
        }
        else if (_dropItemId > 1600000 && _dropItemId < 1700000)
        {


            int tempIndex = getSkillChipIndexById(_dropItemId);
            GameObject.Find(equip_path).GetComponent<UISprite>().atlas = skillChipAtals;
            GameObject.Find(equip_path).GetComponent<UISprite>().spriteName = myGameManager.LocalSkillChip.SkillChipList[tempIndex].Icon.ToString();
            GameObject.Find(equip_path + "/Frame").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[myGameManager.LocalSkillChip.SkillChipList[tempIndex].Quality - 1];

            itemName.text = myGameManager.LocalSkillChip.SkillChipList[tempIndex].Name;
            CommonFunctionControl.SetLabelColor(itemName, myGameManager.LocalSkillChip.SkillChipList[tempIndex].Quality);

            flag = "skillchip";
        }
        else if (_dropItemId > 1700000 && _dropItemId < 1800000)
        {


            int tempIndex = getHeroSoulIndexById(_dropItemId);
            GameObject.Find(equip_path).GetComponent<UISprite>().atlas = herosoulAtals;
            GameObject.Find(equip_path).GetComponent<UISprite>().spriteName = "changehead_icon_" + myGameManager.LocalHeroSoul.HeroSoulList[tempIndex].Icon.ToString();
            GameObject.Find(equip_path + "/Frame").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[myGameManager.LocalHeroSoul.HeroSoulList[tempIndex].Quality - 1];

            itemName.text = myGameManager.LocalHeroSoul.HeroSoulList[tempIndex].Name;
            CommonFunctionControl.SetLabelColor(itemName, myGameManager.LocalHeroSoul.HeroSoulList[tempIndex].Quality);


            flag = "herosoul";
        }
        else
        {
            Destroy(GameObject.Find(equip_path));
        }
    }
    /// <summary>
    /// 设置英雄信息
    /// </summary>
    private void setBattleHeroMessage(bool isFirst)
    {
        // One hero prefab per battle hero, spaced 110 apart starting at x = -220 (i = 0 at -220, i
        // = 4 at 220). The addExp set here is for display; the stored exp is added by
        // SaveBattleHeroExpAndLv.
        for (int i = 0; i < myGameManager.BattleHeroInfo.BattleHeroList.Count; i++)
        {
            GameObject Hero = LoadPrefab("Prefabs/BattleScene/Hero", GameObject.Find(heroParent_path).transform);
            Hero.transform.localPosition = new Vector3(-220f + 110f * i, -115f, 0f);//每次增加110
            Hero.GetComponent<EachBattleHeroControl>().heroId = myGameManager.BattleHeroInfo.BattleHeroList[i].ID;
            if (isFirst)
            {
                Hero.GetComponent<EachBattleHeroControl>().addExp = 2 * localMap.MapList[CommonFunctionControl.mapIndex].Exp;
            }
            else
            {
                Hero.GetComponent<EachBattleHeroControl>().addExp = localMap.MapList[CommonFunctionControl.mapIndex].Exp;
            }
        }
    }

    /// <summary>
    /// 将玩家英雄增加的经验保存到本地
    /// </summary>
    public void SaveBattleHeroExpAndLv()
    {
        // The flag makes this run at most once per panel, although Continue, Regain and Next all
        // call it.
        if (isHeroExpSaved)
        {
            return;
        }
        isHeroExpSaved = true;
        int tempAddExp = 0;
        if (isFirstFullStar)
        {
            tempAddExp = 2 * localMap.MapList[CommonFunctionControl.mapIndex].Exp;
        }
        else
        {
            tempAddExp = localMap.MapList[CommonFunctionControl.mapIndex].Exp;
        }
        // Each battle hero is matched to the owned hero list by id, then to the local hero table
        // by itemid for its growth constants, and is saved after its exp is applied.
        for (int i = 0; i < myGameManager.BattleHeroInfo.BattleHeroList.Count; i++)
        {
            for (int j = 0; j < myGameManager.HeroInfoList.HeroListInfo.Count; j++)
            {
                if (myGameManager.HeroInfoList.HeroListInfo[j].id == myGameManager.BattleHeroInfo.BattleHeroList[i].ID)
                {
                    for (int k = 0; k < myGameManager.LocalHero.heroList.Count; k++)
                    {
                        if (myGameManager.LocalHero.heroList[k].ID == myGameManager.HeroInfoList.HeroListInfo[j].itemid)
                        {
                            setEachBattleHeroMessage(j, k, tempAddExp);
                            HeroCommonFunctions.SaveLocalHeroData(myGameManager.HeroInfoList.HeroListInfo[j]);
                            break;
                        }
                    }
                    break;
                }

            }

        }
    }

    /// <summary>
    /// 添加单个英雄经验
    /// </summary>
    private void setEachBattleHeroMessage(int index_date, int index_local, int addExp)
    {
        // Applies exp recursively, one level per call. Example: exp 80, needExp 100, addExp 50
        // with room to level: the leftover is 50 - 20 = 30, lv rises by one, exp resets to 0,
        // needExp is recomputed, and the call repeats with 30.
        GameData.PBHeroListStruct tempPBHero = myGameManager.HeroInfoList.HeroListInfo[index_date];
        GameData.PBHeroItem heroInfo = myGameManager.LocalHero.heroList[index_local];

        if (tempPBHero.exp + addExp < tempPBHero.needExp)
        {
            //增加经验值 等级不可能超过玩家等级
            tempPBHero.exp += addExp;
        }
        else//当英雄等级等于玩家等级3倍的时候 直接返回
        {

            // A hero at three times the player's level or more keeps exp pinned at needExp and
            // drops the leftover.
            if (tempPBHero.lv >= (3 * myGameManager.UserInfo.lv))
            {
                tempPBHero.exp = tempPBHero.needExp;
                return;
            }
            else
            {
                int nextExp = addExp - (tempPBHero.needExp - tempPBHero.exp);//剩余的经验值
                tempPBHero.lv++;
                tempPBHero.exp = 0;//经验归零
                // The new requirement is lv raised to ExpA / 10, plus lv times ExpB, plus ExpC,
                // truncated to an int.
                tempPBHero.needExp = (int)(Mathf.Pow(tempPBHero.lv, heroInfo.ExpA / (float)(10)) + tempPBHero.lv * heroInfo.ExpB + heroInfo.ExpC);
                setEachBattleHeroMessage(index_date, index_local, nextExp);
            }
        }

    }

    /// <summary>
    /// 符文之地胜利界面
    /// </summary>
    void setBattleWinMessageInSignMine()
    {
        // Rune-land wins show +0 coin and exp and hide the first full-star text; heroes are spaced
        // 100 apart from x = -200 and gain 0 exp.
        coinLabel.text = "+0";
        expLabel.text = "+0";
        lvLabel.text = myGameManager.UserInfo.lv.ToString();
        GameObject.Find(firstfullStar_path).SetActive(false);
        for (int i = 0; i < myGameManager.BattleHeroInfo.BattleHeroList.Count; i++)
        {

            GameObject Hero = LoadPrefab("Prefabs/BattleScene/Hero", GameObject.Find(heroParent_path).transform);
            Hero.transform.localPosition = new Vector3(-200f + 100f * i, -118f, 0f);
            Hero.GetComponent<EachBattleHeroControl>().heroId = myGameManager.BattleHeroInfo.BattleHeroList[i].ID;
            Hero.GetComponent<EachBattleHeroControl>().addExp = 0;
        }

        // The reward is propId_mine, shown with the count "X" plus propNum_mine; dropItemId and
        // flag are set so the slot click opens it as a prop.
        int tempIndex = getPropIndexById(myGameManager.propId_mine);
        GameObject.Find(equip_path).GetComponent<UISprite>().atlas = propAtals;
        GameObject.Find(equip_path).GetComponent<UISprite>().spriteName = myGameManager.LocalItem.itemProperty[tempIndex].Icon.ToString();
        GameObject.Find(equip_path + "/Frame").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[myGameManager.LocalItem.itemProperty[tempIndex].Quality - 1];

        UILabel itemName = GameObject.Find(equip_path + "/Name").GetComponent<UILabel>();
        itemName.text = myGameManager.LocalItem.itemProperty[tempIndex].Name;

        UILabel itemNum = GameObject.Find(equip_path + "/Num").GetComponent<UILabel>();
        itemNum.text = "X" + myGameManager.propNum_mine.ToString();

        CommonFunctionControl.SetLabelColor(itemName, myGameManager.LocalItem.itemProperty[tempIndex].Quality);
        flag = "prop";

        dropItemId = myGameManager.LocalItem.itemProperty[tempIndex].ID;
    }

    /// <summary>
    /// 设置Coin信息
    /// </summary>
    void setBattleWinCoinMessage(bool isFirst)
    {
        // A negative mapIndex skips the lookup, leaving coin_configuration at its previous value.
        if (CommonFunctionControl.mapIndex >= 0)
        {
            if (isFirst)
            {
                coin_configuration = 2 * localMap.MapList[CommonFunctionControl.mapIndex].Money;
            }
            else
            {
                coin_configuration = localMap.MapList[CommonFunctionControl.mapIndex].Money;
            }
        }

        coinLabel.text = "+0";//每次进来先设置成 +0;
        lvLabel.text = myGameManager.UserInfo.lv.ToString();

        // Gold is added at once; the label only animates toward the amount already added.
        myGameManager.UserInfo.gold += coin_configuration;//添加玩家的金钱
        setBattleWinPlayerExpMessage(isFirst);

        // Cancelling first keeps a single counter running even if this method is called again.
        CancelInvoke("updatecoinLabelMessage");
        InvokeRepeating("updatecoinLabelMessage", 0f, 0.1f);
    }

    /// <summary>
    /// 设置玩家信息  加经验 --根据玩家剩余的经验总值来处理  剩余经值=曾经剩余的经验-玩家当前等级所需要的经验值
    /// exp >= currentexp currentEXP - tempExp = 剩余的 * needEXP = 剩余 needEXP - tempnext
    ///              需要升级             currentNeedEXP=newNeedExp             currentEXP = tempExp     
    ///       未满足升级                  currentEXP+= addExp           
    /// </summary>
    void setBattleWinPlayerExpMessage(bool isFirst)
    {
        // addExp is added to the cumulative UserInfo.exp, and SetPlayerGradeAndExp then derives lv
        // and currentEXP from that total.
        if (isFirst)
        {
            addExp = 2 * localMap.MapList[CommonFunctionControl.mapIndex].Exp;
        }
        else
        {
            addExp = localMap.MapList[CommonFunctionControl.mapIndex].Exp;
        }
        expLabel.text = "+0";//设置每次玩家

        myGameManager.UserInfo.exp += addExp;//增加玩家经验


        SetPlayerGradeAndExp();

        exp_after = myGameManager.UserInfo.currentEXP;
        grade_after = myGameManager.UserInfo.lv;

        // No visible change, for example at level 60 where currentEXP stays at the row's Exp,
        // zeroes addExp so the counter shows +0.
        if (exp_before == exp_after && grade_after == grade_before)
        {
            addExp = 0;
        }
        if (grade_after > grade_before)
        {
            isUpgradePlayer = true;
        }


        CancelInvoke("updateExpLabelMessage");
        InvokeRepeating("updateExpLabelMessage", 0f, 0.1f);
    }




    /// <summary>
    /// 设置头像信息
    /// </summary>
    void setPlayerHeadMessage()
    {
        // The head sprite name is built from the player's icon number.
        GameObject.Find(head_path).GetComponent<UISprite>().spriteName = "hero_icon_p" + myGameManager.UserInfo.icon.ToString();

        UISprite headBase1 = GameObject.Find(headBase_path + "1").GetComponent<UISprite>();
        UISprite headBase2 = GameObject.Find(headBase_path + "2").GetComponent<UISprite>();
        // VIP bands: 0 shows one frame and hides the second; 1 to 4, 5 to 9 and 10 to 14 each have
        // their own pair; 15 and above, and any negative value, use the last pair.
        if (myGameManager.UserInfo.vip == 0)//无VIP
        {
            headBase1.spriteName = "hero_icon_yingxiongkuan_01";
            headBase2.gameObject.SetActive(false);
        }
        else if (myGameManager.UserInfo.vip > 0 && myGameManager.UserInfo.vip < 5)//银突VIP
        {
            headBase1.spriteName = "hero_icon_yingxiongkuan_02";

            headBase2.gameObject.SetActive(true);
            headBase2.spriteName = "hero_icon_yingxiongkuan_002";
        }
        else if (myGameManager.UserInfo.vip > 4 && myGameManager.UserInfo.vip < 10)//金突VIP
        {
            headBase1.spriteName = "hero_icon_yingxiongkuan_03";

            headBase2.gameObject.SetActive(true);
            headBase2.spriteName = "hero_icon_yingxiongkuan_003";
        }
        else if (myGameManager.UserInfo.vip > 9 && myGameManager.UserInfo.vip < 15)//黑突VIP
        {
            headBase1.spriteName = "hero_icon_yingxiongkuan_04";

            headBase2.gameObject.SetActive(true);
            headBase2.spriteName = "hero_icon_yingxiongkuan_004";
        }
        else//彩虹VIP
        {
            headBase1.spriteName = "hero_icon_yingxiongkuan_05";

            headBase2.gameObject.SetActive(true);
            headBase2.spriteName = "hero_icon_yingxiongkuan_005";
        }
    }

    /// <summary>
    /// 首次达到3星奖励光石
    /// </summary>
    void setFirstFullStar(bool isFirst)
    {
        // Reads the field isFirstFullStar for the decision; diamonds are granted only when this
        // battle is marked as the first full star.
        bool firstFullStar = false;
        int Diamond = 0;
        if (!isFirstFullStar)//不是首次三星 销毁面板
        {

            DestroyObject(GameObject.Find(firstfullStar_path));
        }
        else
        {
            //如果是boss关则不显示--boss杀死后可再次进入本界面
            if (localMap.MapList[CommonFunctionControl.mapIndex].LvBoss == 1)
            {
                // LvBoss stages lose the text, and the LvBoss check inside the loop also keeps
                // them from granting diamonds.
                DestroyObject(GameObject.Find(firstfullStar_path));
            }

            // Looks up chapter battleChapterNum and the current difficulty; when totalStarNum
            // reaches FullStar, the entry's Diamond is added to the player and havereward is set
            // to 1.
            for (int i = 0; i < myGameManager.BattleInfo.battle.Count; i++)
            {
                if (myGameManager.BattleInfo.battle[i].bid == myGameManager.battleChapterNum)
                {
                    for (int j = 0; j < myGameManager.BattleInfo.battle[i].battleType.Count; j++)
                    {
                        if (myGameManager.BattleInfo.battle[i].battleType[j].type == myGameManager.LocalMap.MapList[CommonFunctionControl.mapIndex].Difficulty
                            && myGameManager.LocalMap.MapList[CommonFunctionControl.mapIndex].LvBoss != 1)
                        {
                            if (myGameManager.BattleInfo.battle[i].battleType[j].totalStarNum >= myGameManager.LocalMap.MapList[CommonFunctionControl.mapIndex].FullStar)
                            {
                                firstFullStar = true;
                                Diamond = myGameManager.LocalMap.MapList[CommonFunctionControl.mapIndex].Diamond;
                                myGameManager.UserInfo.diamond += Diamond;
                                myGameManager.BattleInfo.battle[i].battleType[j].havereward = 1;
                            }
                            break;
                        }
                    }
                    break;
                }
            }
        }


        // The prop label shows the diamond amount only when the reward was granted; otherwise it
        // is removed.
        if (firstFullStar)
        {
            GameObject.Find(prop_path).GetComponent<UILabel>().text = Diamond.ToString();
        }
        else
        {
            DestroyObject(GameObject.Find(prop_path));
        }
    }


    /// <summary>
    /// 根据ID获取MapIndex
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    int getMapIndexById(int id)
    {
        // Returns the MapList index of the first entry with this ID, or -1.
        for (int i = 0; i < localMap.MapList.Count; i++)
        {
            if (localMap.MapList[i].ID == id)
            {
                return i;
            }
        }

        return -1;
    }


    /// <summary>
    /// profiler
    /// </summary>

    void ProfilerTool()
    {
        // Only battles from DropPage with a positive dropItemId report one item of that ID; every
        // other source sends nothing.
        Debug.Log(myGameManager.myBattleSourcePage);
        switch (myGameManager.myBattleSourcePage)
        {
            case GameManager.BattleSourcePage.DropPage:
                {

                    if (dropItemId > 0)
                    {
                        ChannelManager.Instance.profilerTool.LevelPropBonus(dropItemId.ToString(), 1);//存储关卡中获得的物品
                    }
                }
                break;

            default:
                break;

        }
    }
    #endregion
}
