/*
 * Shows one arena opponent's card, or the player's own line-up, and starts or skips an arena
 * fight. ControlEnemyPositionMessageMessage must run first. It binds the GameManager, copies the
 * line-up and hero details into battleHero and hero, fills the labels and nine hero slots, and
 * wires both buttons to ClickButtonEffect. A challenge sends a start request. Its success reply
 * either builds a BattleManager battle from the copied line-up or, when no line-up was copied,
 * sends the finish request at once, and that reply opens the win panel. Returning or winning
 * reshows the arena or rank page, and destroying the page clears its references and unloads unused
 * assets.
 */
using UnityEngine;

using lolprotocol;
using GameData;

using System.Collections.Generic;

using BattleSystem;

public class EnemyPositionMessagePageControl : GameBehaviour
{
    /// <summary>
    /// Pages reshown on Return and after a win; Return prefers rankPage whenever it is set and
    /// falls back to arenaPage otherwise.
    /// </summary>
    public GameObject arenaPage;
    public GameObject rankPage;

    /// <summary>
    /// Scene paths under the cloned panel, resolved with GameObject.Find, so they only work while
    /// ArenaBattlePagePanel(Clone) is active in the scene; hero_path gets a slot number appended.
    /// </summary>
    string name_path = "ArenaBattlePagePanel(Clone)/FramePanel/Frame/Name";
    string grade_path = "ArenaBattlePagePanel(Clone)/FramePanel/Frame/Grade";
    string battlePower_path = "ArenaBattlePagePanel(Clone)/FramePanel/Frame/BattleNum";
    string section_path = "ArenaBattlePagePanel(Clone)/FramePanel/Frame/GradeName";
    string etc_path = "ArenaBattlePagePanel(Clone)/FramePanel/Frame/TotalNum";
    string etcWin_path = "ArenaBattlePagePanel(Clone)/FramePanel/Frame/WinNum";
    string etcWinRate_path = "ArenaBattlePagePanel(Clone)/FramePanel/Frame/WinRate";
    string hero_path = "ArenaBattlePagePanel(Clone)/FramePanel/Frame/Hero";
    string battle_btn_path = "ArenaBattlePagePanel(Clone)/FramePanel/Frame/Battle";
    string return_btn_path = "ArenaBattlePagePanel(Clone)/FramePanel/Frame/Return";

    /// <summary>
    /// Daily challenge limit checked against UserInfo.battletimes: with 9 used a challenge is still
    /// allowed, at 10 the button turns grey and Battle shows the not-enough-times error.
    /// </summary>
    int challengeNum_total = 10;

    /// <summary>
    /// True when the card shows the player's own line-up; Battle then opens team editing instead of
    /// starting a fight.
    /// </summary>
    private bool isPlayer;

    /// <summary>
    /// Copied from the enemy record. uid is sent with both the start and finish requests, and uid
    /// and enemySection are stored on GameManager before a fight.
    /// </summary>
    private int enemySection;

    /// <summary>
    /// Own-card totals kept from an earlier call that had an enemy record; on a fresh instance they
    /// are 0, so the rate shows 0%.
    /// </summary>
    private int Etc;

    private int WinEtc;

    private int uid;

    GameManager myGameManager;

    /// <summary>
    /// Local copies of the shown line-up (slot and hero ID) and of the heroes' full data; entries
    /// are paired by hero id equal to line-up ID.
    /// </summary>
    PBBattleHero battleHero = new PBBattleHero();

    PBHeroInfoList hero = new PBHeroInfoList();

    /// <summary>
    /// Adds the frame's scale tween as soon as the page is created, before any data is filled in.
    /// </summary>
    void Awake()
    {
        CommonFunctionControl.AddTweenScale(transform.FindChild("FramePanel").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
    }

    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    void OnDestroy()
    {
        // Resets the shared own-player flag to true whenever this page goes away, whichever way it
        // closes.
        CommonFunctionControl.isPlayerOwn = true;
        XTool.XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    private void ClearAll()
    {
        arenaPage = null;
        rankPage = null;
        myGameManager = null;
        battleHero = null;
        hero = null;
    }

    private void ErrorPromptMessageContrpl(ERRNO _errno)
    {
        // Only one error prompt at a time: a new one is created under BGPanel only if none exists,
        // and it gets this page as its owner.
        if (GameObject.Find("ErrorPrompt(Clone)") == null) 
		{
            GameObject errorPage = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);

            errorPage.GetComponent<ErrorPromptControl>().initErrorControl(gameObject, ErrorType.warning, _errno);
        }
    }

    /// <summary>
    /// Dispatches on the clicked object's name, so the prefab's buttons must be named Battle and
    /// Return.
    /// </summary>
    private void ClickButtonEffect(GameObject Button)
    {
        string buttonName = Button.name;
        switch (buttonName)
        {
            case "Battle":
                // Own card: opens the team panel, gives it this page as mainObject and hides this
                // page instead of destroying it, so the team view can bring it back.
                if (isPlayer == true)
                {
                    myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1); 
                    GameObject team = LoadPrefab("Prefabs/DoubtfulPage/TeamPanel", GameObject.Find("UI Root/Camera").transform);
                    team.GetComponent<UIHeroPartyView>().mainObject = gameObject;
                    gameObject.SetActive(false);
                }
                else if (myGameManager.UserInfo.battletimes < challengeNum_total)
                {
                    myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    // A fight needs the player's own line-up; with none, the prompt asking to set
                    // heroes is shown instead. The target uid and section go to GameManager before
                    // the start request so later steps can read them.
                    if (myGameManager.BattleHeroInfo.BattleHeroList.Count > 0)
                    {
                        myGameManager.uid_PlunderMine = uid;
                        myGameManager.enemySection = enemySection;
                        LoadNetWork();
                        myGameManager.NetworkManager.SendStartOrEndArenaBattleReq(CS_CMD.CS_REQ_CMD_SPORT_START_COMBAT_REQ, uid, 0);
                    }
                    else
                    {
                        SkipDoubtfulWhenNotBattleHero();
                    }
                }
                else
                {
                    // Out of challenges: the other click sound plus the not-enough-times error,
                    // and no request is sent.
                    myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2); 
                    ErrorPromptMessageContrpl(ERRNO.EMRI_SPORT_BATTLE_TIMES_NOT_ENOUGH);
                }
                break;
            case "Return":
                myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1); 
                // No rank page means the arena page is reshown and refreshed (hero info, enemy
                // list 0) before its colliders come back; otherwise the rank page is simply
                // reshown.
                if (rankPage == null)
                {
                    arenaPage.SetActive(true);
                    ArenaPageMessageControl arenaPageControl = arenaPage.GetComponent<ArenaPageMessageControl>();
                    arenaPageControl.InitArenaPageHeroInfo();
                    arenaPageControl.setEnemyMessageControl(0);
                    SetBoxColliderActive("ArenaPagePanel(Clone)", true);
                }
                else
                {
                    rankPage.SetActive(true); ;
                    SetBoxColliderActive("ArenaRankPanel(Clone)", true);   
                }                
                // Unity removes the object at the end of the frame, so the opener is already
                // restored when this page disappears.
                Destroy(gameObject);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Finds the line-up entry at the given slot, then its hero by ID, and publishes that hero for
    /// the detail pages; only the first match counts, and with no match the shared values keep
    /// their old contents. The detail page opens either way, and this page is hidden and stored as
    /// seeEnemyPage so it can be restored.
    /// </summary>
    private void SeeEnemyHeroMessage(int position)
    {
        myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1); 
        for (int i = 0; i < battleHero.BattleHeroList.Count; i++)
        {
            if (battleHero.BattleHeroList[i].Position == position)
            {
                for (int j = 0; j < hero.HeroListInfo.Count; j++)
                {
                    if (hero.HeroListInfo[j].id == battleHero.BattleHeroList[i].ID)
                    {
                        CommonFunctionControl.enemyList = hero.HeroListInfo[j];
                        GameManager.Instance.UserInfo.HeroConOutHeroStruct = hero.HeroListInfo[j].id;
                        break;
                    }
                }
                break;
            }
        }
        GameObject heroConTeamPage = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
        HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/Heroteam/TeamContents", "TeamContents", heroConTeamPage);
        CommonFunctionControl.seeEnemyPage = gameObject;
        gameObject.SetActive(false);
        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1); 
    }

    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.START_ARENA_BATTLE:
                // Start accepted: the fight is counted here, and the battle source is set to the
                // arena page for what follows the battle.
                myGameManager.myBattleSourcePage = GameManager.BattleSourcePage.ArenaPage;
                myGameManager.UserInfo.battletimes++;
                // With a copied enemy line-up the battle is built locally; Unity defers Destroy to
                // the end of the frame, so the fields below are still readable.
                if (battleHero.BattleHeroList.Count > 0)
                {
                    Destroy(gameObject);
                    BattleManager plunderBattle = GameObject.Find("GameManager").AddComponent<BattleManager>();

                    BattleData<BattledActorProperty<PBHeroListStruct>> plunderBattleInit =
                        new BattleData<BattledActorProperty<PBHeroListStruct>>();
                    // One background, a time of 90, battle type4 and level 1; the enemies form a
                    // single wave, one list inside enemiesArray.
                    plunderBattleInit.bgArray = new string[3] { "scene22", null, null };
                    plunderBattleInit.battleTime = 90;
                    plunderBattleInit.battleType = BattleType.type4;
                    plunderBattleInit.levelNumber = 1;

                    plunderBattleInit.enemiesArray = new List<List<BattledActorProperty<PBHeroListStruct>>>();

                    List<BattledActorProperty<PBHeroListStruct>> enemiesInfo = new List<BattledActorProperty<PBHeroListStruct>>();
                    // Each enemy keeps its slot position; if no hero entry has its ID,
                    // ActorProtperty is left unset for that enemy.
                    for (int i = 0; i < battleHero.BattleHeroList.Count; i++)
                    {
                        BattledActorProperty<PBHeroListStruct> enemy = new BattledActorProperty<PBHeroListStruct>();
                        enemy.Position = battleHero.BattleHeroList[i].Position;


                        for (int j = 0; j < hero.HeroListInfo.Count; j++)
                        {
                            if (hero.HeroListInfo[j].id == battleHero.BattleHeroList[i].ID)
                            {
                                enemy.ActorProtperty = new PBHeroListStruct();
                                enemy.ActorProtperty = hero.HeroListInfo[j];
                                break;
                            }
                        }
                        enemiesInfo.Add(enemy);
                    }

                    plunderBattleInit.enemiesArray.Add(enemiesInfo);
                    // The player's side is the GameManager's current line-up object itself.
                    plunderBattleInit.playerHeroesList = new PBBattleHero();
                    plunderBattleInit.playerHeroesList = myGameManager.BattleHeroInfo;

                    plunderBattle.InitBattle<BattledActorProperty<PBHeroListStruct>>(plunderBattleInit);
                }
                else
                {
                    // No enemy line-up to fight: the finish request is sent straight away, and its
                    // reply opens the win panel.
                    LoadNetWork();
                    myGameManager.NetworkManager.SendStartOrEndArenaBattleReq(CS_CMD.CS_REQ_CMD_SPORT_FINISH_COMBAT_REQ, uid, 0);
                }
                break;
            case NET_MSG_NAME.END_ARENA_BATTLE:

                // The skipped-battle path, which gets both replies, was already counted at start,
                // so END_ARENA_BATTLE only raises battletimes when a line-up was stored.
                if (battleHero.BattleHeroList.Count > 0)
                    myGameManager.UserInfo.battletimes++;
                // The win panel is created under Camera and told which item the result dropped.
                GameObject ArenaPlunderWinPage = LoadPrefab("Prefabs/ArenaSystem/ArenaWinPanel", GameObject.Find("Camera").transform);
                ArenaPlunderWinPage.GetComponent<ArenaPlunderWinPageControl>().dropItemId = packet.body.sportresult.itemid;
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        // Failed start or finish requests are ignored and the page stays as it was; only unknown
        // names are logged.
        switch (name)
        {
            case NET_MSG_NAME.START_ARENA_BATTLE:
                break;
            case NET_MSG_NAME.END_ARENA_BATTLE:
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    /// <summary>
    /// Closes this card and fully restores the arena page, including player info and the challenge
    /// count, which the fight may have changed.
    /// </summary>
    public void ArenaBattleWinEffect()
    {
        Destroy(gameObject);
        arenaPage.SetActive(true);
        SetBoxColliderActive("ArenaPagePanel(Clone)", true);
        ArenaPageMessageControl arenaPageControl = arenaPage.GetComponent<ArenaPageMessageControl>();
        arenaPageControl.InitArenaPageHeroInfo();
        arenaPageControl.setEnemyMessageControl(0);
        arenaPageControl.setPlayerMessage();
        arenaPageControl.SetChallengeNum();
    }

    /// <summary>
    /// Shown when the player has no line-up: the prompt is centred, renamed SetBattleHero, and the
    /// DropPanel colliders are turned off so that panel cannot be clicked behind it.
    /// </summary>
    private void SkipDoubtfulWhenNotBattleHero()
    {
        GameObject SkipDoubt = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
        SetBoxColliderActive("DropPanel(Clone)", false);
        SkipDoubt.transform.localPosition = Vector3.zero;
        SkipDoubt.name = "SetBattleHero";
        SkipDoubt.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("您还没有设置出战英雄，是否马上去设置？");
    }

    /// <summary>
    /// Must be called right after the page is created, because myGameManager is bound only here and
    /// both button and reply handlers rely on it. myEnemy may be null only when isMy is true. Lists
    /// are appended to, so a second call on one instance repeats the line-up.
    /// </summary>
    public void ControlEnemyPositionMessageMessage(PBUserArenaEnemy myEnemy, PBBattleHero myBattleHero, PBHeroInfoList myHero, bool isMy)
    {
        InitGameManager(GameManager.Instance);

        isPlayer = isMy;

        if (myEnemy != null)
        {
            uid = myEnemy.uid;
        }

        if (myEnemy != null)
        {
            enemySection = myEnemy.sectionLv;
        }

        // Hides all nine slots, Hero1 to Hero9, first; only slots filled further down are shown
        // again.
        for (int i = 0; i < 9; i++)
        {
            GameObject heroSprite = GameObject.Find(hero_path + (i + 1));
            heroSprite.GetComponent<UISprite>().enabled = false;
        }

        for (int i = 0; i < myBattleHero.BattleHeroList.Count; i++)
        {
            battleHero.BattleHeroList.Add(myBattleHero.BattleHeroList[i]);
        }

        for (int i = 0; i < myHero.HeroListInfo.Count; i++)
        {
            hero.HeroListInfo.Add(myHero.HeroListInfo[i]);
        }

        // Button art follows the remaining challenges: normal below the limit, grey at or above
        // it.
        if (myGameManager.UserInfo.battletimes < challengeNum_total)
        {
            GameObject.Find(battle_btn_path).GetComponentInChildren<UISprite>().spriteName = "landing_btn_slv";
        }
        else
        {
            GameObject.Find(battle_btn_path).GetComponentInChildren<UISprite>().spriteName = "strengt_btn_anniuhui";
        }

        UIEventListener.Get(GameObject.Find(return_btn_path)).onClick = ClickButtonEffect;
        UIEventListener.Get(GameObject.Find(battle_btn_path)).onClick = ClickButtonEffect;
        if (isMy)
        {
            GameObject.Find(battle_btn_path).GetComponentInChildren<UILabel>().text = "调整";
            GameObject.Find(name_path).GetComponent<UILabel>().text = myGameManager.UserInfo.name;
            GameObject.Find(grade_path).GetComponent<UILabel>().text = myGameManager.UserInfo.lv.ToString();

            // Section name and icon come from the first SportLvList entry whose ID matches; with
            // no match the prefab's text stays.
            for (int i = 0; i < myGameManager.LocalSportLv.SportLvList.Count; i++)
            {
                if (myGameManager.LocalSportLv.SportLvList[i].ID == myGameManager.UserInfo.section)
                {
                    GameObject.Find(section_path).GetComponent<UILabel>().text = myGameManager.LocalSportLv.SportLvList[i].Name;
                    GameObject.Find(section_path).GetComponentInChildren<UISprite>().spriteName = myGameManager.LocalSportLv.SportLvList[i].Icon.ToString();
                    break;
                }
            }

            if (myEnemy != null)
            {
                Etc = myEnemy.etc;
                WinEtc = myEnemy.etcWin;
                GameObject.Find(battlePower_path).GetComponent<UILabel>().text = myEnemy.battlePower.ToString();
                // The bracketed hex codes are NGUI label colour markup.
                GameObject.Find(etc_path).GetComponent<UILabel>().text = "[61DDFF]" + "总场次：" + "[A8E4FF]" + myEnemy.etc;
                GameObject.Find(etcWin_path).GetComponent<UILabel>().text = "[61DDFF]" + "胜  场：" + "[A8E4FF]" + myEnemy.etcWin;
                // The zero check avoids dividing by zero. Otherwise the rate is truncated: 7 wins
                // in 9 gives 77.7..., shown as 77%.
                if (myEnemy.etc == 0)
                {
                    GameObject.Find(etcWinRate_path).GetComponent<UILabel>().text = "[61DDFF]" + "胜  率：" + "[A8E4FF]0%";
                }
                else
                {
                    GameObject.Find(etcWinRate_path).GetComponent<UILabel>().text = "[61DDFF]" + "胜  率：" + "[A8E4FF]" + (int)((float)(myEnemy.etcWin) / (float)(myEnemy.etc) * 100) + "%";   
                }
            }
            else
            {
                // Without an enemy record, power is summed over the line-up: heroes worth 1200 and
                // 800 show 2000, and line-up IDs with no hero entry add nothing.
                int battlePower = 0;
                for (int i = 0; i < myBattleHero.BattleHeroList.Count; i++)
                {
                    for (int j = 0; j < myHero.HeroListInfo.Count; j++)
                    {
                        if (myHero.HeroListInfo[j].id == myBattleHero.BattleHeroList[i].ID)
                        {
                            battlePower += myHero.HeroListInfo[j].currentBattleValue;
                            break;
                        }
                    }
                }
                GameObject.Find(battlePower_path).GetComponent<UILabel>().text = battlePower.ToString();
                GameObject.Find(etc_path).GetComponent<UILabel>().text = "[61DDFF]" + "总场次：" + "[A8E4FF]" + Etc;
                GameObject.Find(etcWin_path).GetComponent<UILabel>().text = "[61DDFF]" + "胜  场：" + "[A8E4FF]" + WinEtc;
                if (Etc == 0)
                {
                    GameObject.Find(etcWinRate_path).GetComponent<UILabel>().text = "[61DDFF]" + "胜  率：" + "[A8E4FF]0%";
                }
                else
                {
                    GameObject.Find(etcWinRate_path).GetComponent<UILabel>().text = "[61DDFF]" + "胜  率：" + "[A8E4FF]" + (int)((float)(WinEtc) / (float)(Etc) * 100) + "%";
                }
            }
        }
        else
        {
            // Another player's card reads every value from myEnemy, so it must not be null on this
            // path.
            GameObject.Find(battle_btn_path).GetComponentInChildren<UILabel>().text = "挑战";

            GameObject.Find(name_path).GetComponent<UILabel>().text = myEnemy.name;
            GameObject.Find(grade_path).GetComponent<UILabel>().text = myEnemy.grade.ToString();
            GameObject.Find(battlePower_path).GetComponent<UILabel>().text = myEnemy.battlePower.ToString();
            GameObject.Find(etc_path).GetComponent<UILabel>().text = "[61DDFF]" + "总场次：" + "[A8E4FF]" + myEnemy.etc;
            GameObject.Find(etcWin_path).GetComponent<UILabel>().text = "[61DDFF]" + "胜  场：" + "[A8E4FF]" + myEnemy.etcWin;
            if (myEnemy.etc == 0)
            {
                GameObject.Find(etcWinRate_path).GetComponent<UILabel>().text = "[61DDFF]" + "胜  率：" + "[A8E4FF]0%";
            }
            else
            {
                GameObject.Find(etcWinRate_path).GetComponent<UILabel>().text = "[61DDFF]" + "胜  率：" + "[A8E4FF]" + (int)((float)(myEnemy.etcWin) / (float)(myEnemy.etc) * 100) + "%";
            }

            for (int i = 0; i < myGameManager.LocalSportLv.SportLvList.Count; i++)
            {
                if (myGameManager.LocalSportLv.SportLvList[i].ID == myEnemy.sectionLv)
                {
                    GameObject.Find(section_path).GetComponent<UILabel>().text = myGameManager.LocalSportLv.SportLvList[i].Name;
                    GameObject.Find(section_path).GetComponentInChildren<UISprite>().spriteName = myGameManager.LocalSportLv.SportLvList[i].Icon.ToString();
                    break;
                }
            }
        }

        // The slot is picked by appending the entry's Position to hero_path, so positions must be
        // 1 to 9 for the slot to exist. The icon is shown only when the hero's itemid matches a
        // LocalHero entry; otherwise the slot stays hidden.
        for (int i = 0; i < myBattleHero.BattleHeroList.Count; i++)
        {
            GameObject heroSprite = GameObject.Find(hero_path + myBattleHero.BattleHeroList[i].Position);
            for (int j = 0; j < myHero.HeroListInfo.Count; j++)
            {
                if (myHero.HeroListInfo[j].id == myBattleHero.BattleHeroList[i].ID)
                {
                    for (int m = 0; m < myGameManager.LocalHero.heroList.Count; m++)
                    {
                        if (myGameManager.LocalHero.heroList[m].ID == myHero.HeroListInfo[j].itemid)
                        {
                            heroSprite.GetComponent<UISprite>().enabled = true;
                            heroSprite.GetComponent<UISprite>().spriteName = "hero_icon_" + myGameManager.LocalHero.heroList[m].Icon;
                        }
                    }
                }
            }
        }
    }
}
