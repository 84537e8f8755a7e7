/*
 * Runs when the main summoner scene loads and decides which UI panel to open: the hero panel after
 * a function guide, a page picked from the battle-failure screen, the novice-guide step to resume,
 * or the page a battle was started from. Awake sets the GameManager reference that the other
 * methods read, and Start then starts the main-menu music. Two network replies are handled in the
 * callbacks: the hero-info reply opens a novice page, and the arena enemy-list reply rebuilds
 * ArenaInfo.oneEnemy and reloads the arena panel. The luck section checks each LocalLuck entry
 * against the current battle heroes and adds or removes its ID in myLuck. OnDestroy drops both
 * fields and unloads unreferenced assets.
 */
using GameTool;
using System;
using System.Collections.Generic;
using UnityEngine;
using lolprotocol;
using Common.Audio;
using XTool;

/// <summary>
/// 召唤师系统的控制类
/// </summary>
public class SummonerSystemControl : GameBehaviour
{
    #region 读取entity(游戏管理器)
    /// <summary>
    /// Same object as GameManager.Instance once Awake has run; some methods use this field and
    /// others the singleton. ClearAll sets it to null, so no method that reads it may run after
    /// OnDestroy.
    /// </summary>
    private GameManager myGameManager;
    /// <summary>
    /// IDs of the luck entries that are currently active. AddOrRemoveLuckyType only adds an ID that
    /// is not already present, so each ID appears at most once. Lookups into this list go by ID,
    /// not by position.
    /// </summary>
    private GameData.PBLuck myLuck = new GameData.PBLuck();
    #endregion
    #region 静态变量
    static private Dictionary<string, int> wp;

    #endregion
    public SummonerSystemControl()
    {

    }

    /// <summary>
    /// The three entry paths are checked in priority order: the function-guide flag, then the
    /// battle-failure flag, then the return-from-battle and novice path. Each flag is cleared after
    /// use, so a later load of this scene takes the default path.
    /// </summary>
    void Awake()
    {
        // This must run before the branches below and before Start, because both read
        // myGameManager.
        InitGameManager(GameManager.Instance);
        if (FunctionGuideControl.isFunctionGuide)
        {        
            // The hero panel is created under the UI camera. If the prefab lacks a HeroPageControl
            // one is added, otherwise it is re-enabled. StartNewlead repeats this same pattern.
            GameObject manager = GameTool.Tool.LoadPrefab ("Prefabs/HeroPage/HeroPanel", GameObject.Find ("UI Root/Camera").transform);
            if (manager.GetComponent<HeroPageControl>() == null)
            {//如果第一次进去有没有该组件，那么添加组件  否则就把该组件激活
                manager.AddComponent<HeroPageControl>();
            }
            else
            {
                if (!manager.GetComponent<HeroPageControl>().enabled)
                {
                    manager.GetComponent<HeroPageControl>().enabled = true;
                }
            }
            FunctionGuideControl.isFunctionGuide = false;
        }
        else if (CommonFunctionControl.isBattleFail)
        {
            // myClick records which button was pressed on the failure screen. Any other value
            // opens nothing, but isBattleFail is still cleared.
            if(CommonFunctionControl.myClick == CommonFunctionControl.FailClickButtonName.Equip){
                GetExcelLocalStruct.LoadPage ("Prefabs/EquipPage/EquipPanel", "EquipPanel");
                GetExcelLocalStruct.initEquipPageValue();
            }else if(CommonFunctionControl.myClick == CommonFunctionControl.FailClickButtonName.Skill){
                LoadPrefab("Prefabs/SkillSystem/SkillPanel", GameObject.Find("UI Root/Camera").transform);  
            }else if(CommonFunctionControl.myClick == CommonFunctionControl.FailClickButtonName.Hero){
                GetExcelLocalStruct.initHeroPageValue ();
                GetExcelLocalStruct.LoadPage ("Prefabs/HeroContersPage/HeroContainerPanel", "HeroContainerPanel");
            }
            // Clearing the flag here keeps the next scene load from jumping to the same page
            // again.
            CommonFunctionControl.isBattleFail = false;		
        }
        else
        {           
            //从战斗页面进来的
            if (myGameManager.isBattleEnd == 0)
            {
                //进入新手流程......
                StartNewlead();           
            }
            else if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0 && myGameManager.UserInfo.lv >= 3 && myGameManager.NewlbeLeadStruct.currentID > 33)
            {
                // A player who is still in the novice guide, is at least level 3 and has passed
                // step 33 is moved to step 36. StartNewlead then takes the page from the Restart
                // value of novice entry 36.
                myGameManager.NewlbeLeadStruct.currentID = 36;
                StartNewlead();
            }
            else
            {
                //点击战斗失败的按钮进入×××页面
                if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.DropPage)
                {
                    //设置掉落页面
                    LoadPrefab("Prefabs/DropPage/DropPanel", GameObject.Find("UI Root/Camera").transform);
                }
                else if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.RuneLandPage)
                {
                    //会到神符之地页面
                    LoadPrefab("Prefabs/RuneLandSystem/RuneLandPanel", GameObject.Find("UI Root/Camera").transform);
                }
                else if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.ArenaPage)
                {
                    //打开竞技场页面
                    LoadPrefab("Prefabs/ArenaSystem/ArenaPagePanel", GameObject.Find("UI Root/Camera").transform);
                }
                else if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.InlandPage && myGameManager.isBattleEnd == 1)
                {
                    //打开岛屿活动页面 活动失败页面
                    GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/InLandMainPanel", "InLandMainPanel");
                } else if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.ChipRobPage)
                {
                    //打开2v2英雄选择页面
                    LoadPrefab("Prefabs/ChipPage/ChipRobPanel", GameObject.Find("UI Root/Camera").transform);
                }

                //点击胜利界面的按钮进入－－－－－结束界面
                if (myGameManager.isBattleEnd == 2)
                {
                    // Victory results reopen the page the battle came from. The island and
                    // achievement pages go through GetExcelLocalStruct.LoadPage, and the chip
                    // pages go through LoadPrefab under Anchor/UIPanel.
                    if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.InlandPage)
                    {
                        //打开岛屿活动页面
                        GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/InLandMainPanel", "InLandMainPanel");
                    }
                    else if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.ChipCombPage)
                    {
                        //打开模拟系统－合成页面
                        LoadPrefab("Prefabs/ChipPage/ChipCombinePanel", GameObject.Find("UI Root/Camera").transform);
                    }
                    else if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.AchieveWallPage)
                    {
                        //达成成就页面
                        GetExcelLocalStruct.LoadPage("Prefabs/Achieve/AchieveWall", "AchieveWall");
                    }
                    else if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.InlandPage && myGameManager.isBattleEnd == 1)
                    {
                        //打开岛屿活动页面
                        LoadPrefab("Prefabs/ActivitySystem/ActivityPanel", GameObject.Find("UI Root/Camera/Anchor/UIPanel").transform);
                    }
                    else if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.ChipRobPage)
                    {
                        //打开2v2英雄选择页面
                        LoadPrefab("Prefabs/ChipPage/ChipRobPanel", GameObject.Find("UI Root/Camera/Anchor/UIPanel").transform);
                    }
                }
            }

            #region 达成成就关卡时检查是否达成成就
            // This runs only on the default path, and only when WallPushNum holds entries and the
            // novice guide is finished (isNewlbeLead 0).
            if (GetExcelLocalStruct.WallPushNum.Count > 0 && GameManager.Instance.NewlbeLeadStruct.isNewlbeLead == 0)
            {
                // LoadNetWork is called before the NetworkManager is used, which is the same order
                // as in the arena step of StartNewlead.
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendAchieveWallInfo(CS_CMD.CS_REQ_CMD_QUEST_ANNIVERSARY_LIST_REQ, 0, CS_MSGID.CS_REQ_MSGID_QUEST, string.Empty);
            }
            #endregion
        }
    }
    /// <summary>
    /// Music is started only when no background music is set, so an existing track is left alone.
    /// The sound and word config is loaded before the track is played.
    /// </summary>
    void Start()
    {
        if (GameManager.Instance.AudioManager.BackgroundMusic == null)
        {
            myGameManager.AudioManager.GetSoundAndWordConfig();
            GameManager.Instance.AudioManager.PlayBackgroundMusic(AudioName.zhujiemian);
        }
    }

    #region 万能的通用方法
    /// <summary>
    /// 初始化游戏管理器
    /// </summary>
    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }
    #endregion


    /// <summary>
    /// Resources.UnloadUnusedAssets runs asynchronously, so memory is released after this call
    /// returns, not during it.
    /// </summary>
    void OnDestroy()
    {
        XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// After this, the luck methods and anything else that reads myGameManager or myLuck would
    /// fail.
    /// </summary>
    private void ClearAll()
    {
        myGameManager = null;
        myLuck = null;

    }

    /// <summary>
    /// 网络请求成功的回调方法
    /// </summary>
    /// <param name="name"></param>
    /// <param name="packet"></param>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
       
        // Only the two message names below are handled, and every other success reply is ignored.
        switch (name)
        {

            // In the novice flow the hero-info reply opens the get-hero page. The profiler's
            // Story2 is finished before Story3 is started.
            case NET_MSG_NAME.HERO_INFO:
                GetExcelLocalStruct.LoadPage("Prefabs/NewlbeLead/NewbleGetHero", "NewbleGetHero");
                ChannelManager.Instance.profilerTool.FinishStoryLevel(ProfilerTools.NewHandStoryLevel.Story2);
                ChannelManager.Instance.profilerTool.StartStoryLevel(ProfilerTools.NewHandStoryLevel.Story3);
                break;
            case NET_MSG_NAME.DRAG_ARENA_ENEMYLIST:
                // The list is cleared first, so it holds only this reply's enemies. If the body or
                // the player list is null, it stays empty but the panel is still reloaded.
                myGameManager.ArenaInfo.oneEnemy.Clear();
                if (packet.body != null&&packet.body.sportplayerlist!=null)
                {
                    for (int k = 0; k < packet.body.sportplayerlist.sportplayer.Count; k++)
                    {
                        GameData.PBUserArenaEnemy enemyInfo = new GameData.PBUserArenaEnemy();
                        enemyInfo.battlePower = packet.body.sportplayerlist.sportplayer[k].cav;
                        enemyInfo.etc = packet.body.sportplayerlist.sportplayer[k].alltimes;
                        enemyInfo.etcWin = packet.body.sportplayerlist.sportplayer[k].wintimes;
                        enemyInfo.grade = packet.body.sportplayerlist.sportplayer[k].lv;
                        enemyInfo.heroId = packet.body.sportplayerlist.sportplayer[k].heroid;
                        enemyInfo.name = packet.body.sportplayerlist.sportplayer[k].playername;
                        // Raw arena experience is turned into a section ID using the LocalSportLv
                        // thresholds (see GetPlayerSectionByExp).
                        enemyInfo.sectionLv = GetPlayerSectionByExp(packet.body.sportplayerlist.sportplayer[k].sportexp);
                        enemyInfo.uid = packet.body.sportplayerlist.sportplayer[k].uin;
                        enemyInfo.rank = packet.body.sportplayerlist.sportplayer[k].rank;
                        myGameManager.ArenaInfo.oneEnemy.Add(enemyInfo);
                    }
                }
                // The old panel instance is found by its clone name and destroyed, so the new
                // panel is built from the refreshed list. Unity's Destroy takes effect at the end
                // of the frame, so both panels exist briefly.
                GameObject g = GameObject.Find("ArenaPagePanel(Clone)");
                if (g != null)
                    Destroy(g);
                LoadPrefab("Prefabs/ArenaSystem/ArenaPagePanel", GameObject.Find("UI Root/Camera").transform);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 网络请求失败的回调方法
    /// </summary>
    /// <param name="name"></param>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        // Only NEWLEAD failures are logged, and every other failure is ignored.
        switch (name)
        {      
            case NET_MSG_NAME.NEWLEAD:
                Debug.LogError("NEWlEAD  ERROR");
                break;
            default:
                break;
        }

    }
    #region 竞技场中根据玩家的exp查找playerLv
    /// <summary>
    /// Reads SportLvList as ascending AddExp thresholds: entry i covers exp in [AddExp[i-1],
    /// AddExp[i]), the first entry covers anything below its own AddExp, and the last entry also
    /// covers anything at or above its AddExp. With AddExp 100, 300, 600 and IDs 1, 2, 3: exp 50
    /// gives 1, 150 gives 2, 400 gives 3, and 700 gives 3. It returns 0 for an empty list or when
    /// no range matches.
    /// </summary>
    private int GetPlayerSectionByExp(int exp)
    {
      
            for (int i = 0; i < myGameManager.LocalSportLv.SportLvList .Count; i++)
            {
                if (i == 0)
                {
                    if (exp < myGameManager.LocalSportLv.SportLvList[i].AddExp)
                    {
                        return myGameManager.LocalSportLv.SportLvList[i].ID;
                    }
                }
                // The last entry takes every exp at or above its threshold, so values beyond the
                // table still get the top section.
                if (i == myGameManager.LocalSportLv.SportLvList.Count - 1)
                {
                    if (exp >= myGameManager.LocalSportLv.SportLvList[i].AddExp)
                    {
                        return myGameManager.LocalSportLv.SportLvList[i].ID;
                    }
                }
                if (i > 0)
                {
                    if ((exp >= myGameManager.LocalSportLv.SportLvList[i - 1].AddExp) && (exp < myGameManager.LocalSportLv.SportLvList[i].AddExp))
                    {
                        return myGameManager.LocalSportLv.SportLvList[i].ID;
                    }
                }
            }
        
        return 0;
    }
    #endregion
    
    #region 幸运开启
    /// <summary>
    /// 根据英雄id的到 其在localhero中的index
    /// </summary>
    private int getIndexByItemId(int _ItemId)
    {
        // Linear search of LocalHero.heroList by ID; returns the position, or -1 when no entry
        // matches.
        for (int i = 0; i < myGameManager.LocalHero.heroList.Count; i++)
        {
            if (myGameManager.LocalHero .heroList[i].ID == _ItemId)
            {
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// 根据英雄HeroId得到英雄的ItemId
    /// </summary>
    public int getItemIdById(int id)
    {
        // Maps a hero ID in HeroInfoList to its item ID, which the luck checks then look up in
        // LocalHero. Returns 0 when the hero is not found.
        for (int i=0;i<myGameManager .HeroInfoList .HeroListInfo.Count;i++)
        {
            if (myGameManager .HeroInfoList .HeroListInfo [i].id==id)
            {
                return myGameManager.HeroInfoList.HeroListInfo[i].itemid;
            }
        }
        return 0;
    }
    /// <summary>
    /// 根据幸运id得到其在localLuck中的index
    /// </summary>
    private int getIndexByLuckyId(int luckyId)
    {
        // Returns the position of a luck ID within LocalLuck.luckList, or -1 when it is absent.
        for (int i = 0; i < myGameManager.LocalLuck.luckList.Count; i++)
        {
            if (luckyId == myGameManager.LocalLuck.luckList[i].ID)
            {
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// 判断本地的问题是否已经被激活
    /// </summary>
    private bool isContainTheLuckTypeByIndex(int Index)
    {
        // Index is a position in LocalLuck.luckList, not an ID. The ID at that position is
        // searched for in myLuck.
        for (int i = 0; i < myLuck.luckList.Count; i++)
        {
            if (myLuck.luckList[i].ID == myGameManager.LocalLuck.luckList[Index].ID)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 根据本地的索引，得到在Room中的Index
    /// </summary>
    private int getIndexByIndex(int _index)
    {
        // Turns a LocalLuck position into the position of the same ID inside myLuck, or -1 when
        // that luck is not active.
        for (int i = 0; i < myLuck.luckList.Count; i++)
        {
            if (myLuck.luckList[i].ID == myGameManager.LocalLuck.luckList[_index].ID)
            {
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// 根据英雄HeroId 得到幸运类型
    /// </summary>
    private void LuckyTypeByHeroId()
    {
        // 先获取所有类型
        for (int i = 0; i < myGameManager.LocalLuck.luckList.Count; i++)
        {
            // Each LocalLuck entry is checked in turn against the current battle heroes, and its
            // ID is added to or removed from myLuck.
            TheLuckyTypeByLuckyId(i);
        }

    }

    /// <summary>
    /// 根据本地某个索引,判断其是否符合幸运职业的规则
    /// </summary>
    private void TheLuckyTypeByLuckyId(int luckyIndex)
    {
        // Need is split on '|'. The first group names the kind of check and the later groups carry
        // its data.
        int i = luckyIndex;
        string Need = myGameManager.LocalLuck.luckList[i].Need;
        string[] NeedGroupNum;
        NeedGroupNum = Need.Split('|');


        // For Icon 3 every group becomes an integer, with empty groups read as 0, and needNum
        // stays null. For example "3|1||1|" gives needType [3,1,0,1,0], which isThirdKindLuck
        // reads as "heroes must be exactly at positions 1 and 3".
        if (myGameManager.LocalLuck.luckList[i].Icon == 3)
        {
            int[] needType = new int[NeedGroupNum.Length];
            for (int j = 0; j < NeedGroupNum.Length; j++)
            {
                if (NeedGroupNum[j] == string.Empty)
                {
                    needType[j] = 0;
                }
                else
                {
                    needType[j] = int.Parse(NeedGroupNum[j]);
                }
            }
            LuckGroupByLuckNeed(i, NeedGroupNum[0], needType, null);
        }
        else
        {
            // Kind 5 reads only the second group, as colon-separated item IDs that must all be
            // present in the team.
            if (NeedGroupNum[0] == "5")
            {
                string[] IdNeedNum = NeedGroupNum[1].Split(':');
                bool isLucky = isFiveKindLuck(IdNeedNum);
                AddOrRemoveLuckyType(isLucky, i);
            }
            else
            {

                // Each later group is an "id:count" pair. For "1|2:3|4:1", needType becomes [2,4]
                // and needNum becomes [3,1].
                int[] needType = new int[NeedGroupNum.Length - 1];
                int[] needNum = new int[NeedGroupNum.Length - 1];
                for (int j = 1; j < NeedGroupNum.Length; j++)
                {
                    string[] IdNeedNum = NeedGroupNum[j].Split(':');
                    needType[j - 1] = int.Parse(IdNeedNum[0]);
                    needNum[j - 1] = int.Parse(IdNeedNum[1]);
                    // This is called once per pair, while the arrays are still partly filled, for
                    // example first with [2,0]/[3,0] and then with [2,4]/[3,1]. Each call adds or
                    // removes the entry, so the last call, with full arrays, decides the final
                    // state.
                    LuckGroupByLuckNeed(i, NeedGroupNum[0], needType, needNum);
                }
            }
        }
    }
    /// <summary>
    /// 根据幸运需求插入数据
    /// </summary>
    private void LuckGroupByLuckNeed(int index, string _type, int[] needType, int[] needNum)
    {
        // The kind picks the hero attribute being compared: "1" Camp, "2" Weapon, "3" battle
        // positions, "4" Quality. Any other kind leaves myLuck unchanged.
        switch (_type)
        {
            case "1":
                bool isFrist = isFristKindLuck(needType, needNum);
                AddOrRemoveLuckyType(isFrist, index);
                break;
            case "2":
                bool isSecond = isSecondKindLuck(needType, needNum);
                AddOrRemoveLuckyType(isSecond, index);
                break;
            case "3":
                bool isThird = isThirdKindLuck(needType);
                AddOrRemoveLuckyType(isThird, index);
                break;
            case "4":
                bool isFour = isFourKindLuck(needType, needNum);
                AddOrRemoveLuckyType(isFour, index);
                break;
        }
    }
    /// <summary>
    /// 更新本地LocalLucky 
    /// </summary>
    private void AddOrRemoveLuckyType(bool isArouse, int index)
    {
        // A satisfied entry is added only if absent and an unsatisfied one is removed only if
        // present, so repeated checks keep myLuck free of duplicates. Only the ID is set on the
        // new PBLuckProperty.
        bool isExist = isContainTheLuckTypeByIndex(index);
        if (isArouse)
        {
            if (!isExist)
            {
                GameData.PBLuckProperty PBluck = new GameData.PBLuckProperty();
                PBluck.ID = myGameManager.LocalLuck.luckList[index].ID;
                myLuck.luckList.Add(PBluck);
            }

        }
        else
        {
            if (isExist)
            {
                // getIndexByIndex is called twice here and returns the same position both times,
                // because nothing changes between the two calls.
                if (getIndexByIndex(index) >= 0)
                {
                    myLuck.luckList.RemoveAt(getIndexByIndex(index));

                }
            }
        }
    }
    /// <summary>
    /// 判断是否激活第四类幸运属性
    /// </summary>
    private bool isFourKindLuck(int[] needType, int[] needNum)
    {
        // Battle heroes are counted per quality in needType, and each count must equal needNum
        // exactly. With needType [2,4] and needNum [3,1], three quality-2 heroes plus one
        // quality-4 hero pass, but a fourth quality-2 hero fails.
        int[] CurrenttBCount = new int[needNum.Length];
        for (int i = 0; i < myGameManager.BattleHeroInfo.BattleHeroList.Count; i++)
        {
            // The lookup chain goes from battle hero ID to item ID (HeroInfoList) to position in
            // LocalHero.heroList, where the hero's attributes are stored.
            int k = getIndexByItemId(getItemIdById(myGameManager.BattleHeroInfo.BattleHeroList[i].ID));
            for (int j = 0; j < needType.Length; j++)
            {
                if (myGameManager.LocalHero.heroList[k].Quality == needType[j])
                {
                    CurrenttBCount[j]++;
                }
            }
        }
        for (int i = 0; i < CurrenttBCount.Length; i++)
        {
            if (CurrenttBCount[i] != needNum[i])
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// 判断是否激活第三类幸运属性
    /// </summary>
    private bool isThirdKindLuck(int[] needType)
    {
        // Counts the positions flagged 1, starting after the kind value at index 0. The team size
        // must equal that count before the positions themselves are checked.
        int sum = 0;
        for (int i = 1; i < needType.Length; i++)
        {
            if (needType[i] == 1)
            {
                sum += 1;
            }
        }
        if (myGameManager.BattleHeroInfo.BattleHeroList.Count == sum)
        {
            for (int i = 0; i < myGameManager.BattleHeroInfo.BattleHeroList.Count; i++)
            {
                // Position is used directly as an index into needType, so each hero's position
                // must have a non-zero flag.
                int position = myGameManager.BattleHeroInfo.BattleHeroList[i].Position;
                if (needType[position] == 0)
                {
                    return false;
                }

            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// 判断是否激活第二类幸运属性
    /// </summary>
    private bool isSecondKindLuck(int[] needType, int[] needNum)
    {
        // Same exact-count rule as the quality check, but it compares the hero's Weapon value.
        int[] CurrenttBCount = new int[needNum.Length];
        for (int i = 0; i < myGameManager.BattleHeroInfo.BattleHeroList.Count; i++)
        {
            int k = getIndexByItemId(getItemIdById(myGameManager.BattleHeroInfo.BattleHeroList[i].ID));
            for (int j = 0; j < needType.Length; j++)
            {
                if (myGameManager.LocalHero.heroList[k].Weapon == needType[j])
                {
                    CurrenttBCount[j]++;
                }
            }
        }
        for (int i = 0; i < CurrenttBCount.Length; i++)
        {
            if (CurrenttBCount[i] != needNum[i])
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// 判断是否激活第一类幸运属性
    /// </summary>
    private bool isFristKindLuck(int[] needType, int[] needNum)
    {
        // Same exact-count rule as the quality check, but it compares the hero's Camp value.
        int[] CurrenttBCount = new int[needNum.Length];
        for (int i = 0; i < myGameManager.BattleHeroInfo.BattleHeroList.Count; i++)
        {
            int k = getIndexByItemId(getItemIdById(myGameManager.BattleHeroInfo.BattleHeroList[i].ID));
            for (int j = 0; j < needType.Length; j++)
            {
                if (myGameManager.LocalHero.heroList[k].Camp == needType[j])
                {
                    CurrenttBCount[j]++;
                }
            }
        }
        for (int i = 0; i < CurrenttBCount.Length; i++)
        {
            if (CurrenttBCount[i] != needNum[i])
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// 判断是否激活第五类幸运属性
    /// </summary>
    private bool isFiveKindLuck(string[] needType)
    {
        // Counts how many battle heroes carry each required item ID. Every ID needs at least one
        // match, and extra heroes do not matter. For example, with "101:102", a team holding both
        // item 101 and item 102 passes.
        int[] CurrenttBCount = new int[needType.Length];

        for (int i = 0; i < myGameManager.BattleHeroInfo.BattleHeroList.Count; i++)
        {
            for (int j = 0; j < needType.Length; j++)
            {
                // int.Parse runs inside the loop, so a non-numeric ID throws a FormatException
                // here.
                if (getItemIdById(myGameManager.BattleHeroInfo.BattleHeroList[i].ID) == int.Parse(needType[j]))
                {
                    CurrenttBCount[j]++;
                }
            }
        }
        for (int i = 0; i < CurrenttBCount.Length; i++)
        {
            if (CurrenttBCount[i] < 1)
            {
                return false;
            }
        }
        return true;
    }

    #endregion


    /// <summary>
    /// Outside the novice guide only the hero panel opens. Otherwise step 2 (when not restarting)
    /// shows the get-hero page, and any other step is resumed through the Restart value of its
    /// novice entry.
    /// </summary>
    private void StartNewlead()
    {
        if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead == 0)
        {
            GameObject manager = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera").transform);
            if (manager.GetComponent<HeroPageControl>() == null)
            {//如果第一次进去有没有该组件，那么添加组件  否则就把该组件激活
                manager.AddComponent<HeroPageControl>();
            }
            else
            {
                if (!manager.GetComponent<HeroPageControl>().enabled)
                {
                    manager.GetComponent<HeroPageControl>().enabled = true;
                }              
            }
        }
        else
        {
            Debug.Log ("___________" + GameManager.Instance.NewlbeLeadStruct.currentID + GetExcelLocalStruct.isnewleadRestart + "heroconout " + GameManager.Instance.HeroInfoList.HeroListInfo.Count);
            if (GameManager.Instance.NewlbeLeadStruct.currentID == 2 && !GetExcelLocalStruct.isnewleadRestart)
            {
                GetExcelLocalStruct.LoadPage("Prefabs/NewlbeLead/NewbleGetHero", "NewbleGetHero");
            }
            else
            {
                //下一次新手流程需要跳转的页面类型做处理
                GameData.PBNoviceProperty _NoviceStruct = GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID);
                HeroPageControl g0 = null;
                // These Restart values are the cases below that use g0, plus 19 and 20, which load
                // the hero panel under their tips page. All other cases leave g0 null.
                if (_NoviceStruct.Restart == 3 || _NoviceStruct.Restart == 9 || _NoviceStruct.Restart == 19 || _NoviceStruct.Restart == 20 || _NoviceStruct.Restart == 21
                    || _NoviceStruct.Restart == 24 || _NoviceStruct.Restart == 32 || _NoviceStruct.Restart == 36 || _NoviceStruct.Restart == 40 || _NoviceStruct.Restart == 45
                    || _NoviceStruct.Restart == 49 || _NoviceStruct.Restart == -1)
                {
                    GameObject manager = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera").transform);
                    if (manager.GetComponent<HeroPageControl>() == null)
                    {//如果第一次进去有没有该组件，那么添加组件  否则就把该组件激活
                        manager.AddComponent<HeroPageControl>();

                    }
                    else
                    {
                        if (!manager.GetComponent<HeroPageControl>().enabled)
                        {
                            manager.GetComponent<HeroPageControl>().enabled = true;
                        }
                    }
                    g0 = manager.GetComponent<HeroPageControl>();
                }
                switch (_NoviceStruct.Restart)
                {
                    case -1:
                        GameManager.Instance.NewlbeLeadStruct.currentID = -1;
                        // The guide target is found by a path field of HeroPageControl and stored
                        // in GetExcelLocalStruct.newleaedObject. It is then passed to
                        // SetNewlbeLeadNews together with the novice entry of the new currentID.
                        GetExcelLocalStruct.newleaedObject = GameObject.Find(g0.equip_btn_path);
                        g0.SetNewlbeLeadNews(GetExcelLocalStruct.newleaedObject, GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
                        break;
                    case 3:
                        GameManager.Instance.NewlbeLeadStruct.currentID = 3;
                        GetExcelLocalStruct.newleaedObject = GameObject.Find(g0.fate_btn_path);
                        g0.SetNewlbeLeadNews(GetExcelLocalStruct.newleaedObject, GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
                        break;
                    case 6:
                        GameManager.Instance.NewlbeLeadStruct.currentID = 6;
                        // This step opens the altar panel directly and does not use the hero
                        // panel.
                        GameObject newJueSehSummon = GameTool.Tool.LoadPrefab("Prefabs/AltarSystem/AltarPanel", GameObject.Find("UI Root/Camera").transform);
                        AltarPageControl AltarPageControlInfo = newJueSehSummon.GetComponent<AltarPageControl>();
                        break;
                    case 9:
                        GameManager.Instance.NewlbeLeadStruct.currentID = 9;
                        GetExcelLocalStruct.newleaedObject = GameObject.Find(g0.buzhen_btn_path);
                        g0.SetNewlbeLeadNews(GetExcelLocalStruct.newleaedObject, GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
                        break;
                    case 11:
                        GameManager.Instance.NewlbeLeadStruct.currentID = 11;
                        LoadPrefab("Prefabs/DoubtfulPage/TeamPanel", GameObject.Find("UI Root/Camera").transform);
                        break;
                    case 13:
                        GameManager.Instance.NewlbeLeadStruct.currentID = 13;
                        GameObject loadCheckPointPage = GameTool.Tool.LoadPrefab("Prefabs/CheckPointPage/CheckPointPanel", GameObject.Find("UI Root/Camera").transform);
                        break;
                    case 19:
                    case 20:
                        // Restart values 19 and 20 both continue as step 20 and show the tips
                        // page.
                        GameManager.Instance.NewlbeLeadStruct.currentID = 20;
                        GetExcelLocalStruct.LoadPage("Prefabs/NewlbeLead/NewLeadTips", "NewLeadTips");
                        break;
                    case 21:
                        GameManager.Instance.NewlbeLeadStruct.currentID = 21;
                        GetExcelLocalStruct.newleaedObject = GameObject.Find(g0.prop_btn_path);
                        g0.SetNewlbeLeadNews(GetExcelLocalStruct.newleaedObject, GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
                        break;
                    case 24:
                        GameManager.Instance.NewlbeLeadStruct.currentID = 24;
                        GetExcelLocalStruct.newleaedObject = GameObject.Find(g0.maincity_btn_path);
                        g0.SetNewlbeLeadNews(GetExcelLocalStruct.newleaedObject, GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));

                        break;
                    case 29:
                        myGameManager.NewlbeLeadStruct.currentID = 29;
                        // The first hero in HeroInfoList is chosen before the hero panel opens, so
                        // that list must not be empty at this step. SkillContents is then created
                        // as a child of the returned panel.
                        GameManager.Instance.UserInfo.HeroConOutHeroStruct = GameManager.Instance.HeroInfoList.HeroListInfo[0].id;
                        GameObject Heroconout = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                        HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroSkill/SkillContents", "SkillContents", Heroconout);

                        break;
                    case 40:
                        GameManager.Instance.NewlbeLeadStruct.currentID = 40;
                        GetExcelLocalStruct.newleaedObject = GameObject.Find(g0.hero_btn_path);
                        g0.SetNewlbeLeadNews(GetExcelLocalStruct.newleaedObject, GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
                        break;
                    case 45:
                        GameManager.Instance.NewlbeLeadStruct.currentID = 45;
                        GetExcelLocalStruct.newleaedObject = GameObject.Find(g0.maincity_btn_path);
                        g0.SetNewlbeLeadNews(GetExcelLocalStruct.newleaedObject, GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
                        break;
                    case 49:
                        GameManager.Instance.NewlbeLeadStruct.currentID = 49;
                        GetExcelLocalStruct.newleaedObject = GameObject.Find(g0.activity_btn_path);
                        g0.SetNewlbeLeadNews(GetExcelLocalStruct.newleaedObject, GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
                        // This is the only step that also switches off the box colliders of the
                        // hero panel instance.
                        GameTool.Tool.SetBoxColliderActive("HeroPanel(Clone)", false);
                        break;
                    case 51:
                        GameManager.Instance.NewlbeLeadStruct.currentID = 51;
                        // With no cached enemies, a list request is sent, and the
                        // DRAG_ARENA_ENEMYLIST success callback fills oneEnemy and opens the
                        // panel. Otherwise the cached list is reused, and the panel is recreated
                        // with this object set as its HeroPage.
                        if (GameManager.Instance.ArenaInfo.oneEnemy.Count <= 0)
                        {
                            LoadNetWork();
                            GameManager.Instance.NetworkManager.SendDragArenaEnemyListReq(CS_CMD.CS_REQ_CMD_SPORT_GET_PLAYER_LIST_REQ, 0, 0);
                        }
                        else
                        {
                            GameObject arenaPage = GameObject.Find("ArenaPagePanel(Clone)");
                            if (arenaPage != null)
                                Destroy(arenaPage);

                            GameObject ArenaPagegameObject = LoadPrefab("Prefabs/ArenaSystem/ArenaPagePanel", GameObject.Find("UI Root/Camera").transform);
                            ArenaPageMessageControl manager = ArenaPagegameObject.GetComponent<ArenaPageMessageControl>();
                            manager.HeroPage = gameObject;
                        }
                        break;
                    case 32:
                        GameManager.Instance.NewlbeLeadStruct.currentID = 32;
                        GetExcelLocalStruct.newleaedObject = GameObject.Find(g0.playbtn_btn_path);
                        g0.SetNewlbeLeadNews(GetExcelLocalStruct.newleaedObject, GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
                        // PlayerOpenFucHelp.newCopyBtn must already exist when this step runs,
                        // because it is moved to a fixed local position.
                        PlayerOpenFucHelp.newCopyBtn.transform.localPosition = new Vector3(359f, -160f, 0);
                        break;
                    case 36:
                        // Restart 36 continues as step 40: currentID becomes 40 and the hero
                        // button is highlighted, which is the same as case 40.
                        GameManager.Instance.NewlbeLeadStruct.currentID = 40;
                        GetExcelLocalStruct.newleaedObject = GameObject.Find(g0.hero_btn_path);
                        g0.SetNewlbeLeadNews(GetExcelLocalStruct.newleaedObject, GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
                        break;

                }
            }
        }
    }
}
