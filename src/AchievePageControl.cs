/*
 * Runs a two-tab task page: daily tasks (table Type 1) and all the others, built from the first
 * entry of each group in GameManager's achieve list. Awake takes a snapshot of those first
 * entries. Start and OnEnable split them into DayAchieveList and NoDayAchieveList and order them,
 * and changeListNewsByType rebuilds the visible rows; the daily tab also goes through the
 * drink-row logic in GetDrinkMess or setDrinkMess. Each click either sends a request, guarded by
 * isSendMessage, or opens another page and hides this one. onMessageSuccessCallback applies the
 * replies to GameManager state and rebuilds rows, while itemGroup and GetAchieveStructByObject
 * track the row objects on screen.
 */
using System.Collections.Generic;
using Common.Audio;
using UnityEngine;

public class AchievePageControl : GameBehaviour {
    /// <summary>
    /// Holds the first entry of every achieve group. It is filled in Awake and again after a reward
    /// is claimed, and it is the source list for the tab split.
    /// </summary>
    private List<GameData.oneAchieveStruct> CurrentAchieveItemList = new List<GameData.oneAchieveStruct>();
    /// <summary>
    /// Path prefix for every GameObject.Find on this page; the scroll view, scroll bar, tab
    /// buttons, Return and ActivityBtn all sit under it.
    /// </summary>
    private string commonPath = "AchievePage/FramePanel/Frame2/";
    private GameObject itemParent;
    private GameObject itemPre;
   /// <summary>
   /// Maps each task row built by CreatAchieveItem to its data entry, so a click on a row's Operate
   /// child, looked up through the child's parent, finds the task. It is cleared at each rebuild,
   /// and the drink row is never added to it.
   /// </summary>
   private Dictionary<GameObject, GameData.oneAchieveStruct> GetAchieveStructByObject = new Dictionary<GameObject, GameData.oneAchieveStruct>();
    /// <summary>
    /// Every row object currently shown, the drink row included; changeListNewsByType destroys all
    /// of them before a rebuild, and ClearAll does the same on teardown.
    /// </summary>
    private List<GameObject> itemGroup = new List<GameObject>();



    /// <summary>
    /// Daily tasks and the rest, refilled by GetAchieveListByType; the position of a non-claimable
    /// drink row is computed from the daily count.
    /// </summary>
    private List<GameData.oneAchieveStruct> DayAchieveList = new List<GameData.oneAchieveStruct>();
    private List<GameData.oneAchieveStruct> NoDayAchieveList = new List<GameData.oneAchieveStruct>();

    private GameObject dayBtn;
    private GameObject achieveBtn;
    /// <summary>
    /// Tab background sprites: red marks the selected tab and blue the other, and the tab-click and
    /// reward handlers read the sprite name to tell which tab is showing.
    /// </summary>
    private string btnactiveBlue = "task_btn_celan";
    private string btnactiveRed = "task_btn_cehong";

    /// <summary>
    /// Id of the task whose Operate button was pressed last; handleGetRewardEvent uses it to remove
    /// the claimed entry and to look up its reward.
    /// </summary>
    private int currentGetAchieveID = 0;
    /// <summary>
    /// Row left open when a task page is opened from an unfinished task or when a drink claim is
    /// sent; OnEnable refreshes it on return, and the drink reply destroys it.
    /// </summary>
    private GameObject currentReturnObject;

    /// <summary>
    /// While true, HandleBtnEvent ignores every click, so only one request from this page is
    /// outstanding; the fail callback and several success cases set it back to false.
    /// </summary>
    public bool isSendMessage = false;
    /// <summary>
    /// When set, OnEnable rebuilds the current tab on each activation.
    /// </summary>
    public bool isSignPageFrome = false;
    /// <summary>
    /// Operate button sprites for a claimable row and for a row that is not.
    /// </summary>
    private string GetBtnActive = "landing_btn_shuang";
   private string GetBtnNoActive = "strengt_btn_anniuhui";
   /// <summary>
   /// Either "day" or "noDay". It can be set before Start to choose the first tab, and it is
   /// updated whenever a tab is shown or a task page is opened; any other value falls back to the
   /// daily tab.
   /// </summary>
   public string currentpageName = string.Empty;

    #region
    /// <summary>
    /// Builds the task snapshot before Start, so the list is ready when Start splits it.
    /// </summary>
    void Awake() {
        ChannelManager.Instance.profilerTool.ModelObserve(ProfilerTools.ModelName.Quest);
        GetCurrentAchieveList();
    }
    /// <summary>
    /// Order matters here: the row parent and prefab are found before any row is built, the lists
    /// are split, and the buttons are bound before changeListNewsByType, which reads dayBtn and
    /// achieveBtn.
    /// </summary>
    void Start() {
        itemParent = GameObject.Find(commonPath + "Scroll View");
        // Row prefab for every task row; itemParent is the Scroll View the rows are parented to.
        itemPre = Resources.Load("Prefabs/Achieve/taskitem") as GameObject;
        GetAchieveListByType(CurrentAchieveItemList);
        initBtn();
        // "day" and "noDay" go through changeListNewsByType, and the "day" path still reaches
        // GetDrinkMess because currentpageName is "day". Any other value selects the daily tab and
        // calls GetDrinkMess directly, since initBtn has already painted the day tab red.
        if (currentpageName == "day")
        {
            currentpageName = "day";
            changeListNewsByType(DayAchieveList, dayBtn, achieveBtn);
        }
        else if(currentpageName =="noDay")
        {
            currentpageName = "noDay";
            changeListNewsByType(NoDayAchieveList, achieveBtn, dayBtn);
        }else{
           currentpageName = "day";
           GetDrinkMess();
        }
        // Scrolls back to the top after the first build.
        GameObject.Find(commonPath + "Scroll Bar").GetComponent <UIScrollBar> ().value =0f;
    }
    /// <summary>
    /// Runs on every activation, for example when a page opened from this one sets this object
    /// active again on return.
    /// </summary>
    void OnEnable()
    {
        // A task page was opened from this row. If the entry's canGet is not 1, only its row is
        // redrawn, which re-reads val against the target. Otherwise the lists are split again and
        // the current tab is rebuilt, so the entry moves into the claimable group.
        if (currentReturnObject != null)
        {
            if (GetAchieveStructByObject[currentReturnObject].canGet != 1)
          {
                SetTaskItemNews(currentReturnObject, GetAchieveStructByObject[currentReturnObject]);
            }
            else
            {
                GetAchieveListByType(CurrentAchieveItemList);
                if (currentpageName == "day")
                {
                    changeListNewsByType(DayAchieveList, dayBtn, achieveBtn);
                   
                }
                else
                {
                    changeListNewsByType(NoDayAchieveList, achieveBtn, dayBtn);
                }

            }
            // Cleared so a later activation without a new task jump does not redraw an old row.
            currentReturnObject = null;
        }
         // Page names other than "day" and "noDay" fall back to the daily tab.
         if(isSignPageFrome)
        {
            if (currentpageName == "day")
            {
                changeListNewsByType(DayAchieveList, dayBtn, achieveBtn);
                currentpageName = "day";
            }
            else if (currentpageName == "noDay")
            {
                changeListNewsByType(NoDayAchieveList, achieveBtn, dayBtn);
                currentpageName = "noDay";
            }else{
           currentpageName = "day";
           changeListNewsByType(DayAchieveList, dayBtn, achieveBtn);
        }
        }
    }
    /// <summary>
    /// Destroys the rows and drops references, then asks Unity to unload assets no longer
    /// referenced; with itemPre cleared first, this page no longer holds the loaded task prefab.
    /// </summary>
    void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }
    /// <summary>
    /// Row objects are destroyed immediately rather than at frame end. The data lists are then
    /// emptied; they only hold references to entries in GameManager's achieve data, so that data is
    /// left as it is.
    /// </summary>
    void ClearAll()
    {
        dayBtn = null;
        achieveBtn = null;
        currentReturnObject = null;
        itemParent = null;
        itemPre = null;

        foreach (GameObject item in this.GetAchieveStructByObject.Keys)
            {
                GameObject.DestroyImmediate(item);
            }
            this.GetAchieveStructByObject.Clear();
            foreach (GameObject item in itemGroup)
            {
                GameObject.DestroyImmediate(item);
            }
            itemGroup.Clear();
            for (int i = 0; i < DayAchieveList.Count; i++)
            {
                DayAchieveList[i] = null;
            }
            DayAchieveList.Clear();
            for (int i = 0; i < NoDayAchieveList.Count; i++)
            {
                NoDayAchieveList[i] = null;
            }
            NoDayAchieveList.Clear();
            for (int i = 0; i < CurrentAchieveItemList.Count; i++)
            {
                CurrentAchieveItemList[i] = null;
            }
            CurrentAchieveItemList.Clear();
    }

    #endregion

    #region  获取成就信息
    /// <summary>
    /// Takes achieve[0] of each group, so only the first entry of each group is ever shown. Each
    /// group must hold at least one entry, and handleGetRewardEvent removes a group once its last
    /// entry is claimed.
    /// </summary>
    private void GetCurrentAchieveList()
    {
        this.CurrentAchieveItemList.Clear();
        for (int i = 0; i < GameManager.Instance.AchieveList.achievelist.Count; i++)
        {
            CurrentAchieveItemList.Add(GameManager.Instance.AchieveList.achievelist[i].achieve[0]);
        }
    }
        #endregion
    #region 初始创建界面

    /// <summary>
    /// Binds both tabs, Return and ActivityBtn to the shared click handler, which dispatches on the
    /// object name. It paints the day tab as selected (red, depth 3) above the other tab (blue,
    /// depth 1).
    /// </summary>
    private void initBtn()
    {
        dayBtn = GameObject.Find(commonPath + "DayBtn");
        achieveBtn = GameObject.Find(commonPath + "AchieveBtn");
        UIEventListener.Get(dayBtn).onClick = this.HandleBtnEvent;
        UIEventListener.Get(achieveBtn).onClick = this.HandleBtnEvent;

        UIEventListener.Get(GameObject.Find(commonPath + "Return")).onClick = this.HandleBtnEvent;
        UIEventListener.Get(GameObject.Find(commonPath + "ActivityBtn")).onClick = this.HandleBtnEvent;
        dayBtn.transform.FindChild("Background").GetComponent<UISprite> ().spriteName = btnactiveRed;
        dayBtn.transform.FindChild("Background").GetComponent<UISprite> ().depth = 3;
        achieveBtn.transform.FindChild("Background").GetComponent<UISprite> ().spriteName = btnactiveBlue;
        achieveBtn.transform.FindChild("Background").GetComponent<UISprite> ().depth = 1;
        
    }
    /// <summary>
    /// Single click handler for every button on the page, dispatched by the clicked object's name;
    /// task rows come in through their "Operate" child and the drink row through "OperateDrink".
    /// </summary>
    private void HandleBtnEvent(GameObject btn)
    {
        // Nothing is handled while a request from this page is pending.
        if (!this.isSendMessage)
        {
            

            switch (btn.name)
            {
                case "OperateDrink":
                    // eatstate 1 means the drink reward can be claimed; otherwise only the second
                    // click sound plays.
                    if (GameManager.Instance.UserInfo.eatstate == 1)
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        // The drink row itself, which the DRINK_ADDLIFT reply destroys.
                        this.currentReturnObject = btn.transform.parent.gameObject; //保持当前物体
                        LoadNetWork(); //远程请求提示
                        this.isSendMessage = true;
                        StartCoroutine(this.WaitTimeSetBool(this.isSendMessage, 10f)); //定时隐藏提示
                        GameManager.Instance.NetworkManager.SendAddCoinsAddDrinkmReq(lolprotocol.CS_CMD.CS_REQ_CMD_EAT_ADD_HP_REQ);
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
                    }

                    break;
                // Reactivates the page stored in GetExcelLocalStruct.currrentMainObject and
                // destroys this page, so OnDestroy runs ClearAll.
                case "Return":
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    GetExcelLocalStruct.currrentMainObject.SetActive(true);
                    Destroy(this.gameObject);

                    break;
                case "DayBtn":
                    // A tab that already shows the red sprite is the selected one, so clicking it
                    // again only plays the second sound.
                    if (this.dayBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName != btnactiveRed)
                    {
                        currentpageName = "day";
                        changeListNewsByType(DayAchieveList, dayBtn, achieveBtn);

                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
                    }
                    break;
                case "AchieveBtn":
                    if (this.achieveBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName != btnactiveRed)
                    {
                        currentpageName = "noDay";
                        changeListNewsByType(NoDayAchieveList, achieveBtn, dayBtn);
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
                    }
                    break;
                // With sign-in data cached, the sign-in page opens at once. Without it, a sign-in
                // info request is sent and the SIGNIN_INFO reply opens the page; in both cases
                // that page gets this object as its return page and this page is hidden.
                case "ActivityBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    if(GameManager.Instance.SignInStruct != null)
                    {
                        GameObject signInPage = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/SignIn/signinPagePanel", "signinPagePanel");
                        signInControl signinpagecontrol = signInPage.GetComponent<signInControl>();
                        signinpagecontrol.lastAchievePage = this.gameObject;
                        this.gameObject.SetActive(false);
                    }
                    else//请求签到信息
                    {
                        if(GameManager.Instance.SignInStruct == null || GameManager.Instance.SignInStruct.isSignIn == 1)
                        {
                        LoadNetWork();
                             this.isSendMessage = true;
                             StartCoroutine(this.WaitTimeSetBool(this.isSendMessage, 10f));
                        GameManager.Instance.NetworkManager.SendSignInOp(lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_IN_INFO);
                        }
                        else
                        {
                            GameObject signInPage = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/SignIn/signinPagePanel", "signinPagePanel");
                        signInControl signinpagecontrol = signInPage.GetComponent<signInControl>();
                        signinpagecontrol.lastAchievePage = this.gameObject;
                        this.gameObject.SetActive(false);
                        }
                    }
                    break;
                // The clicked button's parent is the task row, which is the key in
                // GetAchieveStructByObject.
                case "Operate":
                    this.currentGetAchieveID = GetAchieveStructByObject[btn.transform.parent.gameObject].id;

                    // canGet 1 was set by SetTaskItemNews once val reached the target. The reward
                    // request carries the task id, and its reply is handled by
                    // handleGetRewardEvent.
                    if (GetAchieveStructByObject[btn.transform.parent.gameObject].canGet == 1)
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        LoadNetWork();
                        GameManager.Instance.NetworkManager.SendAchieveOp(
                            lolprotocol.CS_CMD.CS_REQ_CMD_QUEST_REWARD_REQ,
                            this.currentGetAchieveID,
                            lolprotocol.CS_MSGID.CS_REQ_MSGID_SG);


                        isSendMessage = true;
                        StartCoroutine(this.WaitTimeSetBool(isSendMessage, 10f));
                    }
                    else
                    {


                        // Otherwise the player is sent to the page where the task can be advanced.
                        // The row is kept so OnEnable can refresh it on return, and
                        // currentpageName is set from the task's Type so the matching tab is
                        // rebuilt.
                        currentReturnObject = btn.transform.parent.gameObject; //保持当前物体  
                        GetExcelLocalStruct.taskAddNum = 0;

                      GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);


                        GameData.PBAchievementProperty AchieveProperty = GetExcelLocalStruct.GetAchieveProperty(currentGetAchieveID);
                        if (AchieveProperty.Type == 1)
                        {
                            currentpageName = "day";
                        }
                        else
                        {
                            currentpageName = "noDay";
                        }
                        // The task's table Sort value picks the destination page. The branches
                        // that open a page hand this object over as the page to return to and then
                        // deactivate this one, while Sort 5 and unlisted values do nothing.
                        switch (AchieveProperty.Sort)
                        {
                            case 1://膜拜
                                GameObject AltarPageObject = LoadPrefab("Prefabs/AltarSystem/AltarPanel", GameObject.Find("UI Root/Camera").transform);
                                AltarPageControl altarSetting = AltarPageObject.GetComponent<AltarPageControl>();
                                altarSetting.lastpage = this.gameObject;
                                this.gameObject.SetActive(false);
                                break;
                            case 2:
                            case 3:
                            case 4:
                            case 16:
                            case 17:
                            case 18:
                            case 23:
                                 // Works out which battle chapter to open on the drop page; with
                                 // no battle records it is chapter 1.
                                 if(GameManager.Instance.BattleInfo.battle.Count > 0)
                                 {
                                      // Collects the local maps of the latest chapter: Seat equals
                                      // the last battle entry's bid and Difficulty equals its
                                      // first battle type.
                                      GameData.PBMap  PBMapList = new GameData.PBMap();
                                      foreach (GameData.PBMapProperty eachmap in GameManager.Instance.LocalMap.MapList)
                                      {
                                              if (eachmap.Seat == GameManager.Instance.BattleInfo.battle[GameManager.Instance.BattleInfo.battle.Count - 1].bid && eachmap.Difficulty == GameManager.Instance.BattleInfo.battle[GameManager.Instance.BattleInfo.battle.Count - 1].battleType[0].type)
                                             {
                                                        PBMapList.MapList.Add(eachmap);
                                              }
                                      }



                                       // If the latest chapter has an attack record for every one
                                       // of its maps and the last record has stars, the next
                                       // chapter opens; otherwise the latest one does. Example:
                                       // with 3 chapters recorded and 5 maps and 5 attacks in the
                                       // last one, the fifth at starlv 2, battleChapterNum becomes
                                       // 4; with only 4 attacks it stays 3.
                                       int eachbatNumber = GameManager.Instance.BattleInfo.battle[GameManager.Instance.BattleInfo.battle.Count - 1].battleType[0].attack.Count;
                                      //加载下一章
                                        if (eachbatNumber == PBMapList.MapList.Count)
                                        {
                                            if (GameManager.Instance.BattleInfo.battle[GameManager.Instance.BattleInfo.battle.Count - 1].battleType[0].attack[eachbatNumber - 1].starlv > 0)
                                            {
                                                GameManager.Instance.battleChapterNum = GameManager.Instance.BattleInfo.battle.Count + 1;
                                            }
                                            else
                                            {
                                                 GameManager.Instance.battleChapterNum = GameManager.Instance.BattleInfo.battle.Count;
                                            }
                                        }
                                        else
                                        {
                                            GameManager.Instance.battleChapterNum = GameManager.Instance.BattleInfo.battle.Count;
                                        }

                                        
                                 }
                                 else
                                 {
                                    
                                      GameManager.Instance.battleChapterNum = 1;
                                 }
                                  // The drop page opens with the round id and end flag reset, and
                                  // GetExcelLocalStruct.heroAccess ends up pointing at this page.
                                  GetExcelLocalStruct.heroAccess = null;
                            GameObject DropPageObject = LoadPrefab("Prefabs/DropPage/DropPanel", GameObject.Find("UI Root/Camera/Anchor/UIPanel").transform);
                            GameManager.Instance.battleBoutId = 0;
                            GameManager.Instance.isBattleEnd = 0;
                            DropPageControl dropSetting = DropPageObject.GetComponent<DropPageControl>();
                             dropSetting.isDoinjGo = true;
                            GetExcelLocalStruct.heroAccess = this.gameObject;
                           
                               
                            this.gameObject.SetActive(false);
                                break;

                            case 6:

                            case 21:



                            // Opens the treasure page; a Sort value of 6 also sets its target task
                            // name to "equip".
                            GameObject treasurePageObject = LoadPrefab("Prefabs/Treasure/TreasurePanel", GameObject.Find("UI Root/Camera").transform);
                        
                            TreasurePageControl treasureSetting = treasurePageObject.GetComponent<TreasurePageControl>();
                            treasureSetting.LastPage = this.gameObject;
                            if (AchieveProperty.Sort == 17) 
                                {
                                treasureSetting.targetTaskName = "choujiang";
                                }
                            else if (AchieveProperty.Sort == 6)
                                {
                                treasureSetting.targetTaskName = "equip";
                                }
                            this.gameObject.SetActive(false);
                                break;
                            case 5:
                                break;
                            case 7:
                                // The strengthen page opens on the first entry of EquipInfoList
                                // and receives the task's progress value, so that list must not be
                                // empty.
                                GameManager.Instance.UserInfo.equipOutStruct = GameManager.Instance.EquipInfoList.EquipInfoList[0].id;
                                GameObject StrengtPageObject = GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/StrengtPanel", "StrengtPanel");
                                StrengtPageSetting StrengtSetting = StrengtPageObject.GetComponent<StrengtPageSetting>();
                                StrengtSetting.lastpage = this.gameObject;
                                StrengtSetting.CurrentTaskValue = this.GetAchieveStructByObject[btn.transform.parent.gameObject].val;
                                this.gameObject.SetActive(false);
                                break;
                            case 8:
                                GameManager.Instance.UserInfo.equipOutStruct = GameManager.Instance.EquipInfoList.EquipInfoList[0].id;
                                GameObject ForgePageObject = GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/StrengtForgePanel", "StrengtForgePanel");
                                ForgePageSetting ForgeSetting = ForgePageObject.GetComponent<ForgePageSetting>();
                                ForgeSetting.lastPage = this.gameObject;
                                this.gameObject.SetActive(false);
                                break;
                            case 9:
                                // The hero core equip page opens on the first hero in
                                // HeroInfoList.
                                GameManager.Instance.UserInfo.HeroConOutHeroStruct = GameManager.Instance.HeroInfoList.HeroListInfo[0].id;
                                GameObject HeroCoreEquipPageObject = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroCoreEquipRes/HeroCoreEquipPanel", "HeroCoreEquipPanel");
                                HeroCoreEquipPageSetting HeroCoreEquipSetting = HeroCoreEquipPageObject.GetComponent<HeroCoreEquipPageSetting>();
                                HeroCoreEquipSetting.lastpage = this.gameObject;
                                this.gameObject.SetActive(false);
                                break;
                            case 10:
                                GameManager.Instance.UserInfo.HeroConOutHeroStruct = GameManager.Instance.HeroInfoList.HeroListInfo[0].id;
                                GameObject HeroCoreSkillPageObject = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroCoreSkill/HeroCoreSkillPanel", "HeroCoreSkillPanel");
                                HeroCoreSkillSeting HeroCoreSkillSetting = HeroCoreSkillPageObject.GetComponent<HeroCoreSkillSeting>();
                                HeroCoreSkillSetting.lastpage = this.gameObject;
                                this.gameObject.SetActive(false);
                                break;
                            case 11:

                            // Opens the rune land page on its "tree" view only once the player
                            // level reaches the open level of play entry 3; below that level, a
                            // one-second tip shows the required level.
                            GameData.PBPlayOpenProperty openConfig1 = GetExcelLocalStruct.GetPlayProperty(3);
                            if (GameManager.Instance.UserInfo.lv >= openConfig1.OpenLv)
                            {
                                GameObject runelandObj = LoadPrefab("Prefabs/RuneLandSystem/RuneLandPanel", GameObject.Find("UI Root/Camera").transform);
                                RuneLandPageControl herolandSetting = runelandObj.GetComponent<RuneLandPageControl>();
                                herolandSetting.HeroPage = this.gameObject;
                                herolandSetting.CurrPageName = "tree";
                                this.gameObject.SetActive(false);
                            }
                            else
                            {
                                GetExcelLocalStruct.CreatePlayOpenTips("星树" + openConfig1.OpenLv.ToString() + "级开启", 1f);
                            }
                                break;
                            case 12:
                            case 19:
                             // Sort 12 and 19 open the InLand page, gated by play entry 5 in the
                             // same way.
                             GameData.PBPlayOpenProperty openConfig2 =GetExcelLocalStruct.GetPlayProperty(5);
                            if (GameManager.Instance.UserInfo.lv >= openConfig2.OpenLv)
                            {
                                GameObject inlandPageObject = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/InLandMainPanel", "InLandMainPanel");
                                inlandPageObject.GetComponent<InLandMainUIControl>().activityObject = this.gameObject;
                                this.gameObject.SetActive(false);
                            }
                            else
                            {
                                GetExcelLocalStruct.CreatePlayOpenTips("征战之地" + openConfig2.OpenLv.ToString() + "级开启", 1f);
                            }
                                break;
                            case 13:
                                GameObject runeFuseObj = GetExcelLocalStruct.LoadPage("Prefabs/RuneSystem/RuneFuse/RuneFusePanel", "RuneFusePanel");
                                RuneFusePageSeting runefusSetting = runeFuseObj.GetComponent<RuneFusePageSeting>();
                                runefusSetting.lastPage = this.gameObject;
                                this.gameObject.SetActive(false);
                                break;
                            case 14:
                                GameManager.Instance.UserInfo.HeroConOutHeroStruct = GameManager.Instance.HeroInfoList.HeroListInfo[0].id;
                                GameObject heroCommonPageObj = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                                HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroSign/SignContents", "SignContents", heroCommonPageObj);
                                HeroCommonPannelSet chopuSetting = heroCommonPageObj.GetComponent<HeroCommonPannelSet>();
                                    chopuSetting.lastPage = this.gameObject;
                                this.gameObject.SetActive(false);
                                break;
                            case 20:
                            // Gated by play entry 6. With rune land data cached, the page opens on
                            // its "runeland" view; with none, the data is requested and the
                            // DRAG_RUNELANDLIST reply opens the page.
                            GameData.PBPlayOpenProperty openConfig6 = GetExcelLocalStruct.GetPlayProperty(6);
                            if (GameManager.Instance.UserInfo.lv >= openConfig6.OpenLv)
                            {
                                if (GameManager.Instance.RuneLandInfo.oneRuneLand.Count > 0)
                                {
                                    GameObject runelandObj = LoadPrefab("Prefabs/RuneLandSystem/RuneLandPanel", GameObject.Find("UI Root/Camera").transform);
                                    RuneLandPageControl herolandSetting = runelandObj.GetComponent<RuneLandPageControl>();
                                    herolandSetting.HeroPage = this.gameObject;
                                    herolandSetting.CurrPageName = "runeland";
                                    this.gameObject.SetActive(false);
                                }
                                else
                                {
                                    LoadNetWork();
                                    isSendMessage = true;
                                    StartCoroutine(this.WaitTimeSetBool(this.isSendMessage, 10f));
                                    GameManager.Instance.NetworkManager.SendDragRuneLandListAndExploitAndGainReq(lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_MINE_GET_INFO_REG,
                                        0, 0, 0);
                                }
                            }
                            else
                            {
                                GetExcelLocalStruct.CreatePlayOpenTips("符文之地" + openConfig6.OpenLv.ToString() + "级开启", 1f);
                            }
                                break;
                            case 22:
                            // Opens the shop page with no prop preselected.
                            GameObject shopPageObject = LoadPrefab("Prefabs/ShopSystem/ShopPanel", GameObject.Find("UI Root/Camera").transform);
                            ShopPageControl shopSetting = shopPageObject.GetComponent<ShopPageControl>();
                            shopSetting.buyPropid = 0;
                            shopSetting.heroPage = this.gameObject;
                            this.gameObject.SetActive(false);
                                break;
                            default:
                                break;
                        }


                    }
                    break;
            }
        }

    }




#endregion

    #region  修改休闲饮品
  /// <summary>
  /// Called from the DRAG_DRINK reply once eatstate is refreshed. Before 19:00 it builds a drink
  /// row, except in the 12 and 18 o'clock hours while eatstate is 0; from 19:00 on it builds no
  /// drink row. The daily task rows are built in every case.
  /// </summary>
  private void setDrinkMess()
  {
     // Uses the device's local clock, so the drink windows follow device time.
     System.DateTime dt = System.DateTime.Now;
     if(dt.Hour < 19)
     {
        if(GameManager.Instance.UserInfo.eatstate != 0 || ((dt.Hour < 12 || dt.Hour >= 13) && (dt.Hour < 18 || dt.Hour >= 19)))
       {



    GameObject drinkItem;
    drinkItem = Instantiate(Resources.Load("Prefabs/Achieve/drinkitem")as GameObject) as GameObject;
    drinkItem.transform.parent =GameObject.Find(commonPath + "Scroll View").transform;
    drinkItem.transform.localScale = Vector3.one;
   UILabel progressLabel = drinkItem.transform.FindChild("progress").GetComponent<UILabel>();
   UILabel describeLabel = drinkItem.transform.FindChild("Describe").GetComponent<UILabel>();
   GameObject btnobj = drinkItem.transform.FindChild("OperateDrink").gameObject;
     // A claimable drink row takes the top slot (y 140) and gets the click handler, and
     // CreatAchieveItem then shifts the task rows down by one slot. Otherwise the row sits below
     // the last daily task, e.g. with 3 daily tasks y = 140 - 107*3 = -181, and its button is left
     // unbound.
     if(GameManager.Instance.UserInfo.eatstate == 1)
     {
     UIEventListener.Get(btnobj).onClick = this.HandleBtnEvent;
   drinkItem.transform.localPosition = new Vector3(0,140,0);
     progressLabel.text = "进度：1/1";
   btnobj.transform.FindChild("Background").GetComponent<UISprite>().spriteName = GetBtnActive;
   btnobj.transform.FindChild("Label").GetComponent<UILabel>().text = "领取奖励";
     }else{
            drinkItem.transform.localPosition = new Vector3(0,(140 - 107 * DayAchieveList.Count),0);
     progressLabel.text = "进度：0/1";
   btnobj.transform.FindChild("Background").GetComponent<UISprite>().spriteName = GetBtnNoActive;
   btnobj.transform.FindChild("Label").GetComponent<UILabel>().text = "未到时间";
   }
   drinkItem.transform.FindChild("Name").GetComponent<UILabel>().text = "休闲饮品";

   // Before 13:00 the text names the noon window; after that, the evening window.
   if(dt.Hour < 13)
   {describeLabel.text = "每天12：00-13：00喝杯饮品增加体力";}
   else
   {describeLabel.text = "每天18：00-19：00喝杯饮品增加体力";}
   // The rows in itemGroup were already destroyed by changeListNewsByType; on the daily tab,
   // CreatAchieveItem keeps the drink row in the list and appends the task rows after it.
   itemGroup.Clear();
   itemGroup.Add(drinkItem);



       }
     }
     CreatAchieveItem(DayAchieveList);
  }
    #endregion

    /// <summary>
    /// Applies server replies to requests sent from this page.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
    {
        StopCoroutine("WaitTimeSetBool");
        switch (name)
        {
            // Reply to a reward claim.
            case NET_MSG_NAME.ACHIEVE_REWARD:
                handleGetRewardEvent();
                break;
            // Rune land data reply: stores the data, then opens the rune land page on its
            // "runeland" view.
            case NET_MSG_NAME.DRAG_RUNELANDLIST:
                CommonFunctionControl.UpDateDragRuneLandMessage(packet);
                GameObject runelandObj = LoadPrefab("Prefabs/RuneLandSystem/RuneLandPanel", GameObject.Find("UI Root/Camera").transform);
                RuneLandPageControl herolandSetting = runelandObj.GetComponent<RuneLandPageControl>();
                herolandSetting.HeroPage = this.gameObject;
                herolandSetting.CurrPageName = "runeland";
                isSendMessage = false;
                this.gameObject.SetActive(false);
                break;
            // Drink info reply: stores the server's eatstate and builds the daily tab with its
            // drink row.
            case NET_MSG_NAME.DRAG_DRINK:
                GameManager.Instance.UserInfo.eatstate = packet.body.actorList.baseInfo.eatstate;
                setDrinkMess();
                isSendMessage = false;
                break;
            // Drink claim reply: eatstate returns to 0, phyRe rises by 60, the claimed row is
            // removed and the daily tab rebuilt. The reward popup then shows id 6 with 60, the
            // same id that handleGetRewardEvent adds to phyRe.
            case NET_MSG_NAME.DRINK_ADDLIFT:
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.yinpin);
                GameManager.Instance.UserInfo.eatstate = 0;
                 GameManager.Instance.UserInfo.phyRe += 60;
                Destroy(this.currentReturnObject);
                this.currentReturnObject = null;
                changeListNewsByType(DayAchieveList, dayBtn, achieveBtn);

                // isReGetDrinkMess is cleared after the rebuild, so the rebuild above still sees
                // its earlier value.
                GetExcelLocalStruct.isReGetDrinkMess = false;
                GameObject Obj = GetExcelLocalStruct.LoadPage("Prefabs/Achieve/AchieveGet", "AchieveGet");
                AchieveRewardShowControl _rewardControl = Obj.GetComponent<AchieveRewardShowControl>();
                _rewardControl.achievePage = this;
                _rewardControl.rewardID = 6;
                _rewardControl.rewardNum = 60;


                break;
            // Sign-in info reply: copies the counts and flag into the cached sign-in data. Only
            // when NowsignNum is 0 is the per-day reward table replaced from the reply, with one
            // DaySignInfo per day and one reward per item.
            case NET_MSG_NAME.SIGNIN_INFO:
            lolprotocol.SCLogicUserBase userbase = packet.body.actorList.baseInfo;
             if (userbase.signininfo != null)
              {
                      GameData.PBSignInStruct SignInStruct = GameManager.Instance.SignInStruct;
                     SignInStruct.NowsignNum = userbase.signininfo.nowsignnum;
                     SignInStruct.FirstSignNum = userbase.signininfo.firstsigninnum;
                     SignInStruct.isSignIn = userbase.signininfo.signinflag;
                     if (SignInStruct.NowsignNum == 0)//是否是第一天签到 ，是，设置每天奖励
                     {
                         SignInStruct.AllDaysInfo.Clear();
                         for (int i = 0; i < userbase.signininfo.onedayinfo.Count; i++)
                         {
                             GameData.DaySignInfo SingleDayInfo = new GameData.DaySignInfo();
                             for (int j = 0; j < userbase.signininfo.onedayinfo[i].oneiteminfo.Count; j++)
                             {
                                 GameData.DaysignInRewardStruct EachReward = new GameData.DaysignInRewardStruct();
                                 EachReward.itemID = userbase.signininfo.onedayinfo[i].oneiteminfo[j].itemid;
                                 EachReward.itemNum = userbase.signininfo.onedayinfo[i].oneiteminfo[j].itemnun;
                                 SingleDayInfo.onedayInfo.Add(EachReward);
                             }
                             SignInStruct.AllDaysInfo.Add(SingleDayInfo);
                         }
                     }
              }
                    // The sign-in page opens whether or not the reply carried sign-in info.
                    GameObject Obj1 = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/SignIn/signinPagePanel", "signinPagePanel");
                    signInControl _signinControl = Obj1.GetComponent<signInControl>();
                    _signinControl.lastAchievePage = this.gameObject;
                    this.gameObject.SetActive(false);
                     isSendMessage = false;
            break;
            default:
                isSendMessage = false;
                Debug.Log(" there is no this ");
                break;
        }
    }
    /// <summary>
    /// Any failed request re-enables the buttons.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {

        isSendMessage = false;

    }
    /// <summary>
    /// Applies a claimed reward locally. The group whose first entry has the claimed id loses that
    /// entry, and the group is dropped once empty, so the next entry of the group becomes the one
    /// shown; the snapshot and split are then redone.
    /// </summary>
    private void handleGetRewardEvent()
    {
        for (int i = 0; i < GameManager.Instance.AchieveList.achievelist.Count; i++)
        {
            if (GameManager.Instance.AchieveList.achievelist[i].achieve[0].id == this.currentGetAchieveID)
            {
                GameManager.Instance.AchieveList.achievelist[i].achieve.Remove(GameManager.Instance.AchieveList.achievelist[i].achieve[0]);
                if (GameManager.Instance.AchieveList.achievelist[i].achieve.Count <= 0)
                {
                    GameManager.Instance.AchieveList.achievelist.Remove(GameManager.Instance.AchieveList.achievelist[i]);
                    break;
                }

            }
        }
        GetCurrentAchieveList();
        GetAchieveListByType(CurrentAchieveItemList);
       // Rebuilds whichever tab shows the red sprite.
       if (dayBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName == btnactiveRed)
        {
            changeListNewsByType(DayAchieveList, dayBtn, achieveBtn);
        }
        else if (achieveBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName == btnactiveRed)
        {
            changeListNewsByType(NoDayAchieveList, achieveBtn, dayBtn);
        }
        GameData.PBAchievementProperty AchieveProperty = GetExcelLocalStruct.GetAchieveProperty(currentGetAchieveID);
        // The reward is "id:count". Ids 0 to 9, where rewardID / 10 is 0, are currencies on
        // UserInfo or ChipPageInfo, and larger ids are props; for example, "2:50" adds 50 to
        // diamond.
        string[] rewardStrings = HeroCommonFunctions.GetStringsByString(AchieveProperty.Reward, ':');
        int rewardID = int.Parse(rewardStrings[0]);
        int rewardNum = int.Parse(rewardStrings[1]);
        XTool.XDebug.Log(rewardID + "  rewardIDkkkkkkkkkkkkkkkkkkkkk " + rewardNum);
        //道具或者货币
       if (rewardID / 10 == 0) //是货币
        {
            switch (rewardID)
            {
                case 1: //金币
                    GameManager.Instance.UserInfo.gold += rewardNum;
                    break;
                case 2: //钻石
                    GameManager.Instance.UserInfo.diamond += rewardNum;
                    break;
                case 3: //星魄
                    GameManager.Instance.UserInfo.starChip += rewardNum;
                    break;
                case 4: //熔炼点
                    GameManager.Instance.UserInfo.SmeltNum += rewardNum;
                    break;
                // Experience can raise the level. GetGradeByCurrExp recomputes it from exp,
                // SetPhyReLimitByLv is called with the old level, and if the level rose the
                // level-up panel is shown with the old and new levels.
                case 5: //经验值
                    GameManager.Instance.UserInfo.exp += rewardNum;
                    int oldLv = GameManager.Instance.UserInfo.lv;
                    InLandCommonFuc.GetGradeByCurrExp(GameManager.Instance.UserInfo.exp);
                    InLandCommonFuc.SetPhyReLimitByLv(oldLv);
                    if (GameManager.Instance.UserInfo.lv > oldLv)
                    {
                        PlayerUpgradePageControl upgradePage = LoadPrefab("Prefabs/DropPage/LevelUpPanel", GameObject.Find("Camera").transform).GetComponent<PlayerUpgradePageControl>();
                        upgradePage.upPlayerLv = GameManager.Instance.UserInfo.lv;
                        upgradePage.downPlayerLv = oldLv;
                        upgradePage.isBattle = false;
                    }
                    break;
                case 6: //体力
                    GameManager.Instance.UserInfo.phyRe += rewardNum;
                    break;
                case 7://vip
                    InLandCommonFuc.ChangeVIPByExp(rewardNum);
                    break;
                case 8://声望
                    GameManager.Instance.UserInfo.honor += rewardNum;
                    break;
                case 9://碎片洗练值
                    GameManager.Instance.ChipPageInfo.robPoint += rewardNum;
                    break;
                default:
                    break;
            }
        }
        else //是道具
        {
            // A prop the player already owns gets its Number raised; otherwise a new entry with
            // flag 1 is added.
            GameData.PBUserPropList propInfo = GameManager.Instance.PropInfo.PropList.Find((GameData.PBUserPropList a) => { return a.ID == rewardID; });
            if (propInfo != null) //道具存在
            {
                propInfo.Number += rewardNum;
            }
            else//不存在
            {
                GameData.PBUserPropList addProp = new GameData.PBUserPropList();
                addProp.ID = rewardID;
                addProp.Number = rewardNum;
                addProp.flag = 1;
                GameManager.Instance.PropInfo.PropList.Add(addProp);
            }
        }
        // Decrements the count of claimable achievements and shows the reward popup for the parsed
        // id and count.
        GameManager.Instance.UserInfo.AchieveInfoCount--;
        GameObject getRewardObject = GetExcelLocalStruct.LoadPage("Prefabs/Achieve/AchieveGet", "AchieveGet");
        AchieveRewardShowControl rewardControl = getRewardObject.GetComponent<AchieveRewardShowControl>();
        rewardControl.achievePage = this;
        rewardControl.rewardID = rewardID;
        rewardControl.rewardNum = rewardNum;

    }
    /// <summary>
    /// Rebuilds the rows for a tab. If the tab being selected still shows blue, the two tab sprites
    /// and depths are swapped.
    /// </summary>
    private void changeListNewsByType(List<GameData.oneAchieveStruct> list, GameObject activeBtn,
                      GameObject noactiveBtn)
    {
        if (activeBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName == btnactiveBlue)
        {
            UISprite btnactivesprite = activeBtn.transform.FindChild("Background").GetComponent<UISprite>();
            btnactivesprite.spriteName = btnactiveRed;
            btnactivesprite.depth = 3;
            UISprite btnnoactivesprite = noactiveBtn.transform.FindChild("Background").GetComponent<UISprite>();
            btnnoactivesprite.spriteName = btnactiveBlue;
            btnnoactivesprite.depth = 1;
        }
        // Old rows are destroyed immediately so the new rows do not overlap them. The daily tab
        // then builds through GetDrinkMess, the other tab straight through CreatAchieveItem, and
        // the scroll bar returns to the top.
        foreach (GameObject item in itemGroup)
        {
            GameObject.DestroyImmediate(item);
        }
        //特殊处理 体力饮品
    if (this.currentpageName == "day")
        {
            GetDrinkMess();
        }
        else
        {
            CreatAchieveItem(list);
        }
        GameObject.Find(commonPath + "Scroll Bar").GetComponent<UIScrollBar>().value =0f;
    }
    /// <summary>
    /// Chooses the daily tab's drink handling by the local hour. From 20:00 only the task rows are
    /// built and isReGetDrinkMess is set. In the 12 and 18 o'clock hours, a set isReGetDrinkMess
    /// sends a drink-state request whose DRAG_DRINK reply builds the tab through setDrinkMess, and
    /// otherwise the task rows are built with no drink row; at any other hour, 19 included, a drink
    /// row that cannot be claimed is built below the tasks.
    /// </summary>
    private void GetDrinkMess()
    {
        System.DateTime dt = System.DateTime.Now;
        if(dt.Hour>19)
        {
            GetExcelLocalStruct.isReGetDrinkMess = true;
             CreatAchieveItem(DayAchieveList);
        }
        else if((dt.Hour >= 12 && dt.Hour < 13)||(dt.Hour >= 18 && dt.Hour < 19))
        {
             if(GetExcelLocalStruct.isReGetDrinkMess)
              {
                  LoadNetWork();
                  this.isSendMessage = true;
                 StartCoroutine(this.WaitTimeSetBool(this.isSendMessage, 10f)); //定时隐藏提示
                 GameManager.Instance.NetworkManager.SendAddCoinsAddDrinkmReq(lolprotocol.CS_CMD.CS_REQ_CMD_EAT_INFO_REQ);
             }else
             {
                  CreatAchieveItem(DayAchieveList);
             }
        }
        else
       {
             GetExcelLocalStruct.isReGetDrinkMess = true;
           GameObject drinkItem;
    drinkItem = Instantiate(Resources.Load("Prefabs/Achieve/drinkitem")as GameObject) as GameObject;
    drinkItem.transform.parent =GameObject.Find(commonPath + "Scroll View").transform;
    drinkItem.transform.localScale = Vector3.one;
   UILabel progressLabel = drinkItem.transform.FindChild("progress").GetComponent<UILabel>();
   UILabel describeLabel = drinkItem.transform.FindChild("Describe").GetComponent<UILabel>();
   GameObject btnobj = drinkItem.transform.FindChild("OperateDrink").gameObject;
     // Placed after the last daily task: with 2 tasks, y = 140 - 214 = -74.
     drinkItem.transform.localPosition = new Vector3(0,(140 - 107 * DayAchieveList.Count),0);
     progressLabel.text = "进度：0/1";
   btnobj.transform.FindChild("Background").GetComponent<UISprite>().spriteName = GetBtnNoActive;
   btnobj.transform.FindChild("Label").GetComponent<UILabel>().text = "未到时间";
   drinkItem.transform.FindChild("Name").GetComponent<UILabel>().text = "休闲饮品";

   // Before 12:00 the text names the noon window and from 13:00 to 17:59 the evening one; in the
   // 19 o'clock hour neither matches, so the prefab's own text stays.
   if(dt.Hour < 12)
   {describeLabel.text = "每天12：00-13：00喝杯饮品增加体力";}
   else if(dt.Hour >= 13 && dt.Hour < 18)
   {describeLabel.text = "每天18：00-19：00喝杯饮品增加体力";}
   itemGroup.Clear();
   itemGroup.Add(drinkItem);
   CreatAchieveItem(DayAchieveList);

       }
        
    }

    /// <summary>
    /// Builds one row per entry from the task prefab, 107 units apart starting at y 140, records
    /// each one in GetAchieveStructByObject and itemGroup, and fills it through SetTaskItemNews.
    /// </summary>
    private void CreatAchieveItem(List<GameData.oneAchieveStruct> list)
    {
        //清楚之前创建的物体
        if(currentpageName != "day")
        {
        // On the other tab itemGroup is emptied here; on the daily tab it is kept because it may
        // already hold the drink row.
        itemGroup.Clear();
        }
        GetAchieveStructByObject.Clear();
         int DayheadItem = 0;
        // A claimable drink row takes the top slot on the daily tab, so task i goes to slot i + 1
        // and the first task moves from y 140 to y 33.
        if(GameManager.Instance.UserInfo.eatstate ==1&& this.currentpageName == "day")
        {
         DayheadItem = 1; 
        }

        for (int i = 0; i < list.Count; i++)
        {
            GameObject taskItem;
            taskItem = Instantiate(itemPre) as GameObject;
            taskItem.transform.parent = itemParent.transform;
            taskItem.transform.localPosition = new Vector3(0, (140 - 107 * (i + DayheadItem)), 0);
            taskItem.transform.localScale = Vector3.one;
            GetAchieveStructByObject.Add(taskItem, list[i]);
            itemGroup.Add(taskItem);
            //具体布置item信息
            SetTaskItemNews(taskItem, list[i]);


        }
    }
    /// <summary>
    /// Fills one row from the achievement table entry for the task id. When progress reaches the
    /// target, the entry's canGet is set to 1, which SortAchieveList and the Operate click read
    /// later; this method never sets it back.
    /// </summary>
    private void SetTaskItemNews(GameObject item, GameData.oneAchieveStruct achieve)
    {
        //根据配置设定信息
        GameData.PBAchievementProperty AchieveProperty = GetExcelLocalStruct.GetAchieveProperty(achieve.id);
        //领取按钮
        UILabel getLabel = item.transform.FindChild("Operate/Label").GetComponent<UILabel>();
        UISprite getBtn = item.transform.FindChild("Operate/Background").GetComponent<UISprite>();
        // The target is the third '|'-separated field of Need, parsed as an integer.
        string needString = HeroCommonFunctions.GetStringsByString(AchieveProperty.Need, '|')[2];
        if (achieve.val >= int.Parse(needString))
        { 
            getLabel.text = "领取奖励";
            getBtn.spriteName =this.GetBtnActive;
            achieve.canGet = 1;
        }
        else
        {
            getLabel.text = "未完成";
              getBtn.spriteName = this.GetBtnNoActive;
        }
        //成就名字
        item.transform.FindChild("Name").GetComponent<UILabel>().text = AchieveProperty.Name;
        //成就说明
        item.transform.FindChild("Describe").GetComponent<UILabel>().text = AchieveProperty.Txt;
        //icon
        item.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = AchieveProperty.Icon.ToString();
        // The reward is "id:count"; the icon comes from the item table entry for that id, and an
        // icon named "7" is resized to its pixel size.
        string[] rewardStrings = HeroCommonFunctions.GetStringsByString(AchieveProperty.Reward, ':');
        UISprite iconSprite = item.transform.FindChild("rewardNum/icon").GetComponent<UISprite>();
        GameData.PBItemProperty itemProperty = GetExcelLocalStruct.GetPBItemProperty(int.Parse(rewardStrings[0]));

        iconSprite.spriteName = itemProperty.Icon.ToString();
  if(iconSprite.spriteName== "7")
       {
          iconSprite.MakePixelPerfect();
       }
        //奖励数量
        item.transform.FindChild("rewardNum").GetComponent<UILabel>().text = "X" + rewardStrings[1];
        //完成程度
        if (achieve.val >= int.Parse(needString))
        {
            // Progress is capped at the target: val 12 against a target of 10 shows 10/10, and val
            // 4 shows 4/10.
            item.transform.FindChild("progress").GetComponent<UILabel>().text = "进度：" + needString + "/" + needString;
        }
        else
        {
            item.transform.FindChild("progress").GetComponent<UILabel>().text = "进度：" + achieve.val + "/" + needString;
        }
        // The Operate child is bound to the shared handler, which finds the row through the
        // child's parent.
        UIEventListener.Get(item.transform.FindChild("Operate").gameObject).onClick = this.HandleBtnEvent;

    }
    #region 分类整理
    /// <summary>
    /// Splits entries by table Type, with 1 going to the daily list, and reorders both lists so
    /// claimable entries come first. canGet here is whatever the data holds or what an earlier
    /// SetTaskItemNews call set.
    /// </summary>
    private void GetAchieveListByType(List<GameData.oneAchieveStruct> list)
    {
        DayAchieveList.Clear();
        NoDayAchieveList.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            GameData.PBAchievementProperty DayAchieveProperty = GetExcelLocalStruct.GetAchieveProperty(list[i].id);
            if (DayAchieveProperty.Type == 1)
            {
                DayAchieveList.Add(list[i]);
            }
            else
            {
                NoDayAchieveList.Add(list[i]);
            }

        }
        // SortAchieveList returns a new list, so both fields are reassigned.
        DayAchieveList = SortAchieveList(DayAchieveList);
        NoDayAchieveList = SortAchieveList(NoDayAchieveList);

    }
    //自定义 排序
    private List<GameData.oneAchieveStruct> SortAchieveList(List<GameData.oneAchieveStruct> achieveList)
    {
        // Splits the entries by canGet and joins the two groups, claimable first, each group
        // passed through SortAchieveByLocalSort.
        List<GameData.oneAchieveStruct> newList = new List<GameData.oneAchieveStruct>();
        List<GameData.oneAchieveStruct> canGetList = new List<GameData.oneAchieveStruct>();
        List<GameData.oneAchieveStruct> noCanGetList = new List<GameData.oneAchieveStruct>();
        for (int i = 0; i < achieveList.Count; i++)
        {
            if (achieveList[i].canGet == 1)
            {
                canGetList.Add(achieveList[i]);
            }
            else
            {
                noCanGetList.Add(achieveList[i]);
            }
        }
        foreach (GameData.oneAchieveStruct each in SortAchieveByLocalSort(canGetList))
        {
            newList.Add(each);
        }
        foreach (GameData.oneAchieveStruct each in SortAchieveByLocalSort(noCanGetList))
        {
            newList.Add(each);
        }
        return newList;

    }
    private List<GameData.oneAchieveStruct> SortAchieveByLocalSort(List<GameData.oneAchieveStruct> list)
    {
        GameData.PBAchievementProperty temp = new GameData.PBAchievementProperty();
        for (int i = 0; i + 1 < list.Count; i++)
        {
            GameData.PBAchievementProperty AchieveProperty = GetExcelLocalStruct.GetAchieveProperty(list[i].id);
            GameData.PBAchievementProperty AchieveProperty1 = GetExcelLocalStruct.GetAchieveProperty(list[i + 1].id);
            if (AchieveProperty.Sort >= AchieveProperty1.Sort)
            {
                temp = AchieveProperty;
                AchieveProperty = AchieveProperty1;
                AchieveProperty1 = temp;
            }

        }
        return list;
    }
    #endregion
}
