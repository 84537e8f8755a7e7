/*
 * Drives the hero inheritance page, where one upgraded hero absorbs a second, consumed hero by
 * spending one of four carry props, and previews and then applies the level, star and rune gain.
 * Start resolves the upgraded hero's positions in the local table and the server hero list, fills
 * the prop slots and the hero icon, ranks the eligible heroes and builds their list. Selecting a
 * prop or a consumed hero recomputes the transferable experience and runs the recursive level and
 * star simulations that feed the preview labels. Confirming sends the inherit request and blocks
 * clicks. The HERO_CARRY reply triggers a user info refresh, and the ALL_INFO reply starts the
 * effect coroutine, which after 1.6 seconds shows the result panel and rebuilds the page.
 */
using Common.Audio;
using lolprotocol;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XTool;

public class HeroCarryPageControl : GameBehaviour
{
    /// <summary>
    /// Local hero table ID of the hero being upgraded; Start uses it to find index_Local.
    /// </summary>
    public int UpGradeHeroItemId;
    /// <summary>
    /// Server-side ID of the hero being upgraded; used to find index_Data and sent in the inherit
    /// request.
    /// </summary>
    public int UpGradeHeroId;
    /// <summary>
    /// The carry button is only switched to its ready sprite while this is true and the selected
    /// prop is owned; reset to false when the ALL_INFO reply arrives.
    /// </summary>
    public bool isSecect = false;          //传承英雄窗口是否选中英雄初始状态未选中

    /// <summary>
    /// Incremented once per level the simulation in GetAddGrade crosses, so it must be zeroed
    /// before each run (ChangeSelectExpendHero does this).
    /// </summary>
    private int addGrade = 0;            //遍历计算加的等级
    /// <summary>
    /// Incremented once per star the simulation in GetAddStar crosses; zeroed with addGrade before
    /// each run.
    /// </summary>
    private int addStar = 0;              //加星
    private int propNum;                 //道具的数量

    /// <summary>
    /// Level experience after applying the selected prop's ExpInherit percentage to
    /// addGradeExp_original.
    /// </summary>
    private int addGradeExp;              //英雄等级经验加的多少
    private int addStarExp;               //英雄星级经验加的多少
    /// <summary>
    /// Total level experience of the consumed hero: its current exp plus the cost of every level
    /// below its current one.
    /// </summary>
    private int addGradeExp_original;     //未经过转换的被传承的英雄等级经验值
    private int addStarExp_original;      //未经过转化的被传承的英雄星级经验值

    /// <summary>
    /// Rebuilt by GetExpendHeroList on each ranking; holds the server entries that are neither in
    /// the battle list nor the upgraded hero.
    /// </summary>
    private GameData.PBHeroInfoList ExpendHero = null; //排除出战和被传承英雄的被消耗英雄表

    /// <summary>
    /// Filled by GetAddGrade's end case: predicted exp inside the final level, clamped to the
    /// requirement at the level cap.
    /// </summary>
    private int gradeExpAfter;       //传承之后英雄经验值
    private int needExpAfter;        //传承之后经验上限

    private int starExpAfter;             //传承之后英雄星级经验

    private bool isCarrySign;             //是否传承符文

    /// <summary>
    /// Both indexes stay -1 when no matching entry exists; almost every display and simulation
    /// method indexes with them directly.
    /// </summary>
    private int index_Local = -1;        //英雄ID在本地英雄表中对应的索引
    private int index_Data = -1;         //英雄ID在服务器英雄表中对应的索引

    private GameManager myGameManager;

    /// <summary>
    /// Consumed-hero IDs in display order, produced by HeroRankByQualityAndBattle and read by
    /// CreatAllHeroMessage.
    /// </summary>
    private int[] HeroRankId;
    private UILabel describeLabel1;      //历程经验描述文本
    private UILabel describeLabel2;      //星级经验描述文本
    private UILabel describeLabel3;      //全部继承符文描述文本

    private UISprite carrybtnSprite;     //点击返回按钮sprite
    private GameObject scrollview;       //scrollview容器

    /// <summary>
    /// Carry prop slot, 1 to 4; adding 1400028 gives the prop item ID, so slot 1 reads item
    /// 1400029, matching CarryPropMeaaageControl.
    /// </summary>
    private int carryId = 1;             //选中传承道具Id
    /// <summary>
    /// startLv and heroStarGrade are captured when the request is sent, so the result panel can
    /// show the values before the inheritance.
    /// </summary>
    private int startLv;           //传承前英雄lv
    private int heroStarGrade;           //传承前英雄星级

    /// <summary>
    /// Server ID of the hero chosen to be consumed; -1 until one is picked.
    /// </summary>
    public int SelectHeroId = -1;       //选中被传承英雄ID

    /// <summary>
    /// Cleared while a request is pending; ClickButtonEffect ignores every click while it is false.
    /// </summary>
    public bool isCanClick = true; //  传承等待回包是否点击
    /// <summary>
    /// The four red point flags are read once in AddAllButton during Start, so they only take
    /// effect if set before Start runs.
    /// </summary>
    public bool type_red;
    public bool skill_red;
    public bool star_red;
    public bool rune_red;

    /// <summary>
    /// Scene paths are appended with a slot number at use, e.g. describe_path + 1 or carryProp_path
    /// + 3.
    /// </summary>
    private string UpgradeHeroId_path = "CarryPanel(Clone)/FramePanel/Frame/Frame1/HeroMessage/Icon1";
    private string expendHeroId_path = "CarryPanel(Clone)/FramePanel/Frame/Frame1/HeroMessage/Icon2";
    private string describe_path = "CarryPanel(Clone)/FramePanel/Frame/Frame1/HeroMessage/Describe";
    private string carryProp_path = "CarryPanel(Clone)/FramePanel/Frame/Frame1/ExpendProp/Prop";
    private string scrollview_path = "CarryPanel(Clone)/FramePanel/Frame/Frame2/Scroll View";
    private string prop_btn_path = "CarryPanel(Clone)/FramePanel/Frame/Frame1/ExpendProp/Prop";
    private string return_btn_path = "CarryPanel(Clone)/FramePanel/Frame/Return";
    private string carry_btn_path = "CarryPanel(Clone)/FramePanel/Frame/Frame1/HeroMessage/Carry";    //传承按钮地址
    private string type_btn_path = "CarryPanel(Clone)/FramePanel/FrameBase/teamTypeBut";
    private string skill_btn_path = "CarryPanel(Clone)/FramePanel/FrameBase/teamSkillBut";
    private string star_btn_path = "CarryPanel(Clone)/FramePanel/FrameBase/teamStarBut";
    private string rune_btn_path = "CarryPanel(Clone)/FramePanel/FrameBase/teamRuneBut";
    private string carrypage_btn_path = "CarryPanel(Clone)/FramePanel/FrameBase/teamCarryBut";

    private static Dictionary<string, int> nc;

    /// <summary>
    /// Caches the manager, the three description labels, the carry button sprite and the scroll
    /// view; later methods assume these objects exist in the scene.
    /// </summary>
    void Awake()
    {
        InitGameManager(GameManager.Instance);
        describeLabel1 = GameObject.Find(describe_path + 1).GetComponent<UILabel>();
        describeLabel2 = GameObject.Find(describe_path + 2).GetComponent<UILabel>();
        describeLabel3 = GameObject.Find(describe_path + 3).GetComponent<UILabel>();
        carrybtnSprite = GameObject.Find(carry_btn_path).GetComponentInChildren<UISprite>();
        scrollview = GameObject.Find(scrollview_path);
    }

    void Start()
    {
        // Both indexes must be resolved first, because every initialisation step below reads the
        // hero lists through them.
        index_Local = GetLocalHeroIndexByHeroId(UpGradeHeroItemId);
        index_Data = GetDataHeroIndexByHeroId(UpGradeHeroId);

        //初始化被传承英雄的信息
        needExpAfter = myGameManager.HeroInfoList.HeroListInfo[index_Data].needExp;
        gradeExpAfter = myGameManager.HeroInfoList.HeroListInfo[index_Data].exp;
        starExpAfter = myGameManager.HeroInfoList.HeroListInfo[index_Data].starexp;
        // Prop slots are drawn before ranking and buttons; propNum is read afterwards so the
        // button state reflects slot 1, the initial carryId.
        CarryPropMeaaageControl();
        StartCreatUpgradeMessage();
        HeroRankByQualityAndBattle();
        CreatAllHeroMessage();           //创建所有可传承英雄的信息
        AddAllButton();
        propNum = getPropNumById(carryId + 1400028);
        ControlCarryButtonMessage();     //控制传承按钮状态
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    /// <summary>
    /// Drops references to the page's objects and data, then unloads assets that nothing references
    /// anymore.
    /// </summary>
    void OnDestroy()
    {

        XDebug.Log("Clear unused asset");
        ClearAll();

        Resources.UnloadUnusedAssets();
    }

    private void ClearAll()
    {
        ExpendHero = null;
        HeroRankId = null;
        describeLabel1 = null;
        describeLabel2 = null;
        describeLabel3 = null;
        carrybtnSprite = null;
        scrollview = null;
        myGameManager = null;
    }

    //按钮点击特效
    void ClickButtonEffect(GameObject Button)
    {
        // Every branch, including tab switching and Return, is inert while a request is pending.
        if (isCanClick)
        {
            switch (Button.name)
            {
                // Each tab button loads the shared HeroCommonPanel with its own child content,
                // then destroys this page.
                case "teamRuneBut":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    GameObject runePanel = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                    HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroSign/SignContents", "SignContents", runePanel);
                    Destroy(gameObject);
                    break;
                case "teamStarBut":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    GameObject starPanel = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                    HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroStar/StarContents", "StarContents", starPanel);
                    Destroy(gameObject);
                    break;
                case "teamSkillBut":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    GameObject skillPanel = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                    HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroSkill/SkillContents", "SkillContents", skillPanel);
                    Destroy(gameObject);
                    break;
                case "teamTypeBut":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    GameObject typePanel = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                    HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/Heroteam/TeamContents", "TeamContents", typePanel);
                    Destroy(gameObject);
                    break;
                // The current tab only plays a sound; nothing is reloaded.
                case "teamCarryBut":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                    break;
                case "Return":
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroContainerPanel", "HeroContainerPanel");
                    Destroy(gameObject);
                    break;
                //进入继承界面
                case "Carry":
                    // The ready sprite is only set when a hero is selected and the prop is owned
                    // (see ControlCarryButtonMessage), so this branch opens the confirmation
                    // prompt and disables this panel's colliders behind it.
                    if (carrybtnSprite.spriteName == "landing_btn_shuang")
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);

                        GameObject go = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
                        SetBoxColliderActive("CarryPanel(Clone)", false);
                        go.transform.localPosition = Vector3.zero;
                        go.name = "HeroCarry";
                        go.GetComponent<PromptBoxPageControl>().lastPage = this.gameObject;
                        go.GetComponent<PromptBoxPageControl>().needGemNum = 0;
                        go.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("继承会吞噬掉该英雄及其身上的装备和技能，是否确定？");
                    }
                    else if (propNum < 1)
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);

                        var obj = LoadPrefab("Prefabs/PropPage/PropWindowPanel3", GameObject.Find("UI Root/Camera/Anchor/UIPanel").transform);
                        var script = obj.GetComponent<CannotOpenThirdPropPage>();
                        var index = -1;
                        for (int i = 0; i < GameManager.Instance.LocalItem.itemProperty.Count; i++)
                        {
                            if (GameManager.Instance.LocalItem.itemProperty[i].ID == (carryId + 1400028))
                            {
                                index = i;
                                break;
                            }
                        }
                        script.SetLabelContent(index);
                        script.lastPage = gameObject;
                    }
                    else
                    {
                        // Prop owned but no hero selected: only a different click sound.
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                    }
                    break;
                // Each Prop1 to Prop4 button selects the carry slot with the same number.
                case "Prop1":
                    OnClickCarryPropButtonEffect(1);
                    break;
                case "Prop2":
                    OnClickCarryPropButtonEffect(2);
                    break;
                case "Prop3":
                    OnClickCarryPropButtonEffect(3);
                    break;
                case "Prop4":
                    OnClickCarryPropButtonEffect(4);
                    break;
                default:
                    break;

            }
        }
    }
    //发送对服务器传承请求
    public void SendCarryHeroMessage()
    {
        startLv = myGameManager.HeroInfoList.HeroListInfo[index_Data].lv;
        heroStarGrade = myGameManager.HeroInfoList.HeroListInfo[index_Data].heroStarGrade;
        LoadNetWork();              //回包前限制用户操作
        isCanClick = false;         //回包前限制按钮操作
        myGameManager.NetworkManager.SendHeroCarryReq(CS_CMD.CS_REQ_CMD_HERO_INHERIT,
                  UpGradeHeroId, SelectHeroId, carryId);
    }

    //添加消耗商店道具汇报数据
    void PropProfilerTool()
    {
        int id = carryId + 1400028;          //当前传承道具ID
        var temp = GameManager.Instance.LocalShoop.ShopList.Find(item => item.ItemID == id);
        if (temp != null)
        {
            ChannelManager.Instance.profilerTool.Use(id, 1, temp.NowPce);
        }
        else
        {
            ChannelManager.Instance.profilerTool.Use(id, 1, 0);
        }
    }
    #region 继承消息回包 成功或失败
    //继承消息回包 成功或失败
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.HERO_CARRY:
                myGameManager.AudioManager.PlaySoundEffect(AudioName.jicheng);
                LoadNetWork();
                myGameManager.NetworkManager.SendUpdateUserInfoReq(myGameManager.UserInfo.uid, 15, 0, 0);
                PropProfilerTool();
                break;
            case NET_MSG_NAME.ALL_INFO:
                StartCoroutine(addEffect());
                isSecect = false;
                index_Data = GetDataHeroIndexByHeroId(UpGradeHeroId);
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    /// <summary>
    /// On failure of either stage, clicks are re-enabled so the user can retry; no page state is
    /// rolled back.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.HERO_CARRY:
                isCanClick = true;         //继承失败解禁按钮
                break;
            case NET_MSG_NAME.ALL_INFO:
                isCanClick = true;         //继承失败解禁按钮
                break;

            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }
    #endregion
    //购买商店道具后执行的道具有关的逻辑
    public void UpdateMessageAfterBuyShoop()
    {
        for (int i = 1; i < 5; i++)
        {
            if (i == carryId)
            {
                EachCarryPropMessageControlByPropId(carryId + 1400028, carryId, true);
                propNum = getPropNumById(carryId + 1400028);
            }
            else
            {
                EachCarryPropMessageControlByPropId(i + 1400028, i, false);
            }
        }
        ControlCarryButtonMessage();
    }
    //控制传承按钮状态
    void ControlCarryButtonMessage()
    {
        if (propNum > 0)
        {
            if (isSecect == true)
            {
                carrybtnSprite.spriteName = "landing_btn_shuang";
            }
            else
            {
                carrybtnSprite.spriteName = "strengt_btn_anniuhui";
            }
        }
        else
        {
            carrybtnSprite.spriteName = "strengt_btn_anniuhui";
        }
    }

    //传承成功后 弹出传承界面
    void carrySucceedEffect(int startLv, int startStarLv)
    {
        // Local count only; the shared PropList entry is decremented separately below.
        propNum -= 1;        //传承成功后道具减一
        LoadPrefab("Prefabs/HeroCarry/CarryWinPanel", GameObject.Find("UI Root/Camera/Anchor/UIPanel").transform).GetComponent<CarrySucceedPanelControl>().
            ControlCarrySucceedMessage(index_Local, startLv, addGrade, startStarLv, addStar);
        // isSecect was set false by the ALL_INFO reply, so this empties the consumed-hero slot.
        SelectHeroMessageControl();     //控制可消耗英雄头像状态
        UpgradeHeroMessageControlWhenCarry();   //控制被传承英雄头像状态

        HeroRankByQualityAndBattle();
        CreatAllHeroMessage();
        // Decrements the first matching prop entry and removes it at 0; getPropNumById then
        // returns 0 for that ID.
        for (int i = 0; i < myGameManager.PropInfo.PropList.Count; i++)
        {
            if (myGameManager.PropInfo.PropList[i].ID == (carryId + 1400028))
            {
                myGameManager.PropInfo.PropList[i].Number -= 1;
                if (myGameManager.PropInfo.PropList[i].Number == 0)
                {
                    myGameManager.PropInfo.PropList.RemoveAt(i);
                }
                break;
            }
        }
        CarryPropNumControl(carryId, propNum);        //控制道具数量显示
        ControlCarryButtonMessage();
    }

    //选中道具后 执行的操作
    void OnClickCarryPropButtonEffect(int num)
    {
        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);

        if (carryId != num)
        {
            CarryPropUseMessageControl(false, carryId);
            carryId = num;
            CarryPropUseMessageControl(true, carryId);
            propNum = getPropNumById(carryId + 1400028);
            if (isSecect == true)
            {
                ChangeSelectExpendHero();
            }
        }
    }

    //添加按钮的监听事件和跳转事件
    void AddAllButton()
    {
        AddButton(return_btn_path);
        AddButton(carry_btn_path);

        AddButton(prop_btn_path + 1);
        AddButton(prop_btn_path + 2);
        AddButton(prop_btn_path + 3);
        AddButton(prop_btn_path + 4);

        GameObject typeButton = GameObject.Find(type_btn_path);
        GameObject skillButton = GameObject.Find(skill_btn_path);
        GameObject starButton = GameObject.Find(star_btn_path);
        GameObject runeButton = GameObject.Find(rune_btn_path);
        UIEventListener.Get(typeButton).onClick = ClickButtonEffect;
        UIEventListener.Get(skillButton).onClick = ClickButtonEffect;
        UIEventListener.Get(starButton).onClick = ClickButtonEffect;
        UIEventListener.Get(runeButton).onClick = ClickButtonEffect;
        AddButton(carrypage_btn_path);
        //判断按钮上小红点是否存在
        if (!type_red)
        {
            typeButton.transform.FindChild("redPoint").gameObject.SetActive(false);
        }
        if (!skill_red)
        {
            skillButton.transform.FindChild("redPoint").gameObject.SetActive(false);
        }
        if (!star_red)
        {
            starButton.transform.FindChild("redPoint").gameObject.SetActive(false);
        }
        if (!rune_red)
        {
            runeButton.transform.FindChild("redPoint").gameObject.SetActive(false);
        }
    }
    //为按钮添加跳转事件
    void AddButton(string path)
    {
        if (GameObject.Find(path) != null)
        {
            GameObject Button1 = GameObject.Find(path);
            UIEventListener.Get(Button1).onClick = ClickButtonEffect;
        }

    }
    #region 分步计算等级 星级经验函数
    //获取该ID英雄在本地英雄列表中的索引
    int GetLocalHeroIndexByHeroId(int itemId)
    {
        for (int i = 0; i < myGameManager.LocalHero.heroList.Count; i++)
        {
            if (myGameManager.LocalHero.heroList[i].ID == itemId)
            {
                return i;
            }
        }
        return -1;
    }
    //获取该ID英雄在服务器英雄列表中的索引
    int GetDataHeroIndexByHeroId(int id)
    {
        for (int i = 0; i < myGameManager.HeroInfoList.HeroListInfo.Count; i++)
        {
            if (myGameManager.HeroInfoList.HeroListInfo[i].id == id)
            {
                return i;
            }
        }
        return -1;
    }
    //选择消耗英雄时计算最终加的星级经验和加的等级经验
    public void SelectAfterCalculate()
    {
        GetAddStarExpBySelectHeroId(SelectHeroId);
        GetAddGradeExpBySelectHeroId(SelectHeroId);
    }
    //递归处理等级的加值
    void GetAddGrade(int grade, int addExp, int needExp, int currentExp)
    {
        // At the cap no more levels are added; exp is clamped to the requirement. With user level
        // 10 the cap is 30.
        if (grade >= myGameManager.UserInfo.lv * 3)
        {
            if (needExp <= currentExp + addExp)
            {
                gradeExpAfter = needExp;
                needExpAfter = needExp;
            }
            else
            {
                gradeExpAfter = currentExp + addExp;
                needExpAfter = needExp;
            }
        }
        else
        {
            if (needExp <= currentExp + addExp)
            {
                addGrade += 1;
                // This local shadows the field of the same name and only carries the next level's
                // requirement into the recursion; the field is written in the end cases.
                var needExpAfter = (int)(Mathf.Pow(grade + 1, myGameManager.LocalHero.heroList[index_Local].ExpA / 10f) + (grade + 1) * myGameManager.LocalHero.heroList[index_Local].ExpB + myGameManager.LocalHero.heroList[index_Local].ExpC);
                // Passes the leftover as currentExp and 0 as addExp, so the pool is not counted
                // twice.
                GetAddGrade(grade + 1, 0, needExpAfter, addExp + currentExp - needExp);
            }
            else
            {
                gradeExpAfter = currentExp + addExp;
                needExpAfter = needExp;
            }

        }

    }

    //递归处理星级的加值
    void GetAddStar(int StarGrade, int addStarExp, int currentStarExp)
    {
        for (int i = 0; i < myGameManager.LocalStars.UpStarsList.Count; i++)
        {
            if (myGameManager.LocalStars.UpStarsList[i].ID == myGameManager.LocalHero.heroList[index_Local].Quality)
            {
                var StarExp = myGameManager.LocalStars.UpStarsList[i].StarExp.Split('|');
                for (int j = 0; j < StarExp.Length - 1; j++)
                {
                    if (j == StarGrade)
                    {
                        // Reaching the hero's Starlimit ends the simulation with starExpAfter set
                        // to 0.
                        if (StarGrade >= myGameManager.LocalHero.heroList[index_Local].Starlimit)
                        {
                            starExpAfter = 0;
                        }
                        else if (int.Parse(StarExp[j]) <= currentStarExp + addStarExp)
                        {
                            addStar += 1;
                            GetAddStar(StarGrade + 1, 0, (currentStarExp + addStarExp - int.Parse(StarExp[j])));
                        }
                        else
                        {
                            starExpAfter = currentStarExp + addStarExp;
                        }
                    }
                }
            }
        }
    }

    #endregion
    #region 检查被消耗英雄继承等级经验和星级经验
    //根据传入的被消耗英雄英雄Id计算可传递的等级经验
    public void GetAddGradeExpBySelectHeroId(int heroId)
    {
        addGradeExp_original = 0;

        for (int i = 0; i < myGameManager.HeroInfoList.HeroListInfo.Count; i++)
        {
            if (myGameManager.HeroInfoList.HeroListInfo[i].id == heroId)
            {
                addGradeExp_original += myGameManager.HeroInfoList.HeroListInfo[i].exp;
                for (int j = 0; j < myGameManager.LocalHero.heroList.Count; j++)
                {
                    if (myGameManager.LocalHero.heroList[j].ID == myGameManager.HeroInfoList.HeroListInfo[i].itemid)
                    {
                        for (int k = 1; k < myGameManager.HeroInfoList.HeroListInfo[i].lv; k++)
                        {
                            addGradeExp_original += (int)(Mathf.Pow(k, myGameManager.LocalHero.heroList[j].ExpA / 10f)
                                + k * myGameManager.LocalHero.heroList[j].ExpB + myGameManager.LocalHero.heroList[j].ExpC);
                        }
                        break;
                    }
                }
            }
        }
    }

    //根据传入的被消耗英雄英雄Id计算可传递的星级经验
    void GetAddStarExpBySelectHeroId(int heroId)
    {
        addStarExp_original = 0;
        for (int i = 0; i < myGameManager.HeroInfoList.HeroListInfo.Count; i++)
        {
            if (myGameManager.HeroInfoList.HeroListInfo[i].id == heroId)
            {
                addStarExp_original += myGameManager.HeroInfoList.HeroListInfo[i].starexp;
                for (int j = 0; j < myGameManager.LocalHero.heroList.Count; j++)
                {
                    if (myGameManager.LocalHero.heroList[j].ID == myGameManager.HeroInfoList.HeroListInfo[i].itemid)
                    {
                        for (int k = 0; k < myGameManager.LocalStars.UpStarsList.Count; k++)
                        {
                            if (myGameManager.LocalStars.UpStarsList[k].ID == myGameManager.LocalHero.heroList[j].Quality)
                            {
                                var StartExp = myGameManager.LocalStars.UpStarsList[k].StarExp.Split('|');
                                for (int x = 0; x < myGameManager.HeroInfoList.HeroListInfo[i].heroStarGrade; x++)
                                {
                                    addStarExp_original += int.Parse(StartExp[x]);
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
    #endregion

    //根据选中的道具Id 按照不同的传承比例 控制传承描述文本    
    void ControlCarryDescribeContent(int index)
    {
        addGradeExp = 0;
        addStarExp = 0;
        // Level experience present: it always occupies label 1.
        if (myGameManager.LocalHeroCarry.HeresList[index].ExpInherit > 0)
        {
            addGradeExp = (int)(myGameManager.LocalHeroCarry.HeresList[index].ExpInherit / 100.0f * addGradeExp_original);

            describeLabel1.text = "[87EFFF]" + "等级经验 " + "[90FF00]" + addGradeExp.ToString();
            if (myGameManager.LocalHeroCarry.HeresList[index].StarsInherit > 0)
            {
                addStarExp = (int)(myGameManager.LocalHeroCarry.HeresList[index].StarsInherit / 100.0f * addStarExp_original);
                describeLabel2.text = "[87EFFF]" + "星级经验 " + "[90FF00]" + addStarExp.ToString();
                if (myGameManager.LocalHeroCarry.HeresList[index].SignInherit > 0)
                {
                    isCarrySign = true;
                    describeLabel3.text = "[87EFFF]" + "继承全部佩戴符文";
                }
                else
                {
                    describeLabel3.text = string.Empty;
                }
            }
            else
            {
                if (myGameManager.LocalHeroCarry.HeresList[index].SignInherit > 0)
                {
                    isCarrySign = true;
                    describeLabel2.text = "[87EFFF]" + "继承全部佩戴符文";
                    describeLabel3.text = string.Empty;
                }
                else
                {
                    describeLabel2.text = string.Empty;
                    describeLabel3.text = string.Empty;
                }
            }
        }
        else
        {
            if (myGameManager.LocalHeroCarry.HeresList[index].StarsInherit > 0)
            {
                addStarExp = (int)(myGameManager.LocalHeroCarry.HeresList[index].StarsInherit / 100.0f * addStarExp_original);
                describeLabel1.text = "[87EFFF]" + "星级经验 " + "[90FF00]" + addStarExp.ToString();
                if (myGameManager.LocalHeroCarry.HeresList[index].SignInherit > 0)
                {
                    isCarrySign = true;
                    describeLabel2.text = "[87EFFF]" + "继承全部佩戴符文";
                    describeLabel3.text = string.Empty;
                }
                else
                {
                    describeLabel2.text = string.Empty;
                    describeLabel3.text = string.Empty;
                }
            }
            else
            {
                if (myGameManager.LocalHeroCarry.HeresList[index].SignInherit > 0)
                {
                    isCarrySign = true;
                    describeLabel1.text = "[87EFFF]" + "继承全部佩戴符文";
                    describeLabel2.text = string.Empty;
                    describeLabel3.text = string.Empty;
                }
                else
                {

                    describeLabel1.text = string.Empty;
                    describeLabel2.text = string.Empty;
                    describeLabel3.text = string.Empty;
                }
            }
        }
    }

    //改变被消耗的英雄
    public void ChangeSelectExpendHero()
    {
        addStar = 0;
        addGrade = 0;
        for (int i = 0; i < myGameManager.LocalHeroCarry.HeresList.Count; i++)
        {
            if (myGameManager.LocalHeroCarry.HeresList[i].ID == carryId)
            {
                ControlCarryDescribeContent(i);
                break;
            }
        }

        // Stars are simulated before levels; the two are independent, and each only writes its own
        // fields.
        GetAddStar(myGameManager.HeroInfoList.HeroListInfo[index_Data].heroStarGrade, addStarExp, myGameManager.HeroInfoList.HeroListInfo[index_Data].starexp);
        GetAddGrade(myGameManager.HeroInfoList.HeroListInfo[index_Data].lv, addGradeExp, myGameManager.HeroInfoList.HeroListInfo[index_Data].needExp, myGameManager.HeroInfoList.HeroListInfo[index_Data].exp);
        GameObject.Find(UpgradeHeroId_path + "/StarNum/NumUp").GetComponent<UILabel>().text = (myGameManager.HeroInfoList.HeroListInfo[index_Data].heroStarGrade + addStar).ToString();
        GameObject.Find(UpgradeHeroId_path + "/GradeNum/NumUp").GetComponent<UILabel>().text = (myGameManager.HeroInfoList.HeroListInfo[index_Data].lv + addGrade).ToString();
        ControlCarryButtonMessage();
    }
    //当继承结束后 被传承英雄Icon上显示的信息
    void UpgradeHeroMessageControlWhenCarry()
    {
        Destroy(GameObject.Find(UpgradeHeroId_path + "/GradeNum"));
        Destroy(GameObject.Find(UpgradeHeroId_path + "/StarNum"));

        GameObject GradeNumMessage = LoadPrefab("Prefabs/HeroCarry/GradeNum1", GameObject.Find(UpgradeHeroId_path).transform);
        GradeNumMessage.name = "GradeNum";
        GradeNumMessage.transform.localPosition = new Vector3(20, -65, 0);
        GradeNumMessage.GetComponent<UILabel>().text = myGameManager.HeroInfoList.HeroListInfo[index_Data].lv.ToString();
        GameObject StarMessage = LoadPrefab("Prefabs/HeroCarry/StarNum1", GameObject.Find(UpgradeHeroId_path).transform);
        StarMessage.name = "StarNum";
        StarMessage.transform.localPosition = new Vector3(20, -98, 0);
        StarMessage.GetComponent<UILabel>().text = myGameManager.HeroInfoList.HeroListInfo[index_Data].heroStarGrade.ToString();
        describeLabel1.text = string.Empty;
        describeLabel2.text = string.Empty;
        describeLabel3.text = string.Empty;
        ControlCarryButtonMessage();         //控制继承英雄信息
    }

    //当选中一个可被继承的英雄后 被传承英雄Icon上显示的信息
    public void UpgradeHeroMessageControlWhenSelectHero()
    {
        Destroy(GameObject.Find(UpgradeHeroId_path + "/GradeNum"));
        Destroy(GameObject.Find(UpgradeHeroId_path + "/StarNum"));

        GameObject GradeNumMessage = LoadPrefab("Prefabs/HeroCarry/GradeNum", GameObject.Find(UpgradeHeroId_path).transform);
        GradeNumMessage.name = "GradeNum";
        GradeNumMessage.transform.localPosition = new Vector3(0, -65, 0);
        GradeNumMessage.GetComponent<UILabel>().text = myGameManager.HeroInfoList.HeroListInfo[index_Data].lv.ToString();
        GameObject StarMessage = LoadPrefab("Prefabs/HeroCarry/StarNum", GameObject.Find(UpgradeHeroId_path).transform);
        StarMessage.name = "StarNum";
        StarMessage.transform.localPosition = new Vector3(0, -98, 0);
        StarMessage.GetComponent<UILabel>().text = myGameManager.HeroInfoList.HeroListInfo[index_Data].heroStarGrade.ToString();
        ChangeSelectExpendHero();
        ControlCarryButtonMessage();         //控制除去描述文本之外的信息
    }
    //创建进入界面时传承英雄的信息
    void StartCreatUpgradeMessage()
    {
        describeLabel1.text = string.Empty;
        describeLabel2.text = string.Empty;
        describeLabel3.text = string.Empty;
        GameObject.Find(UpgradeHeroId_path + "/StarNum").GetComponent<UILabel>().text = myGameManager.HeroInfoList.HeroListInfo[index_Data].heroStarGrade.ToString();
        GameObject.Find(UpgradeHeroId_path + "/GradeNum").GetComponent<UILabel>().text = myGameManager.HeroInfoList.HeroListInfo[index_Data].lv.ToString();
        GameObject.Find(UpgradeHeroId_path).GetComponent<UISprite>().spriteName = "changehead_icon_" + myGameManager.LocalHero.heroList[index_Local].Icon;
        GameObject.Find(UpgradeHeroId_path + "/Name").GetComponent<UILabel>().text = myGameManager.LocalHero.heroList[index_Local].Name;
        CommonFunctionControl.SetLabelColor(GameObject.Find(UpgradeHeroId_path + "/Name").GetComponent<UILabel>(), myGameManager.LocalHero.heroList[index_Local].Quality);
        // IconFrameColor is indexed by Quality - 1, so Quality 1 uses entry 0.
        GameObject.Find(UpgradeHeroId_path + "/Base").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[myGameManager.LocalHero.heroList[index_Local].Quality - 1];

    }

    /// <summary>
    /// Walks the hierarchy depth-first and assigns layer 14 to every descendant; the caller sets
    /// the root's layer.
    /// </summary>
    void SetEffectLayer(Transform _effect, int layer)
    {
        for (int i = 0; i < _effect.childCount; i++)
        {
            _effect.GetChild(i).gameObject.layer = 14;
            SetEffectLayer(_effect.GetChild(i), layer);
        }
    }

    /// <summary>
    /// Plays three effects, on the consumed icon, beside description label 2 and on the upgraded
    /// icon, then waits 1.6 seconds. It then runs the success handling with the values captured at
    /// send time and removes the effects.
    /// </summary>
    IEnumerator addEffect()
    {
        GameObject effect3 = LoadPrefab("Common/ui_2/t_dietu_16_01", GameObject.Find(expendHeroId_path).transform);
        effect3.layer = 14;
        effect3.transform.localPosition = Vector3.zero;
        effect3.name = "Effect1";
        SetEffectLayer(effect3.transform, 14);

         GameObject effect2 = LoadPrefab("Common/ui_2/t_feixing_02", describeLabel2.transform);
        effect2.layer = 14;
        effect2.transform.localPosition = new Vector3(120, 0, 0);
        effect2.name = "Effect2";
        SetEffectLayer(effect2.transform, 14);

        GameObject effect1 = LoadPrefab("Common/ui_2/t_dietu_16_02", GameObject.Find(UpgradeHeroId_path).transform);
        effect1.layer = 14;
        effect1.transform.localPosition = Vector3.zero;
        effect1.name = "Effect3";
        SetEffectLayer(effect1.transform, 14);
        yield return new WaitForSeconds(1.6f);
        carrySucceedEffect(startLv, heroStarGrade);
        Destroy(effect1);
        Destroy(effect2);
        Destroy(effect3);
        
    }

    //控制可消耗英雄头像状态
    public void SelectHeroMessageControl()
    {
        ControlCarryButtonMessage();
        if (isSecect == false)
        {
            GameObject.Find(expendHeroId_path).GetComponent<UISprite>().enabled = false;
            GameObject.Find(expendHeroId_path + "/Name").GetComponent<UILabel>().text = string.Empty;
            GameObject.Find(expendHeroId_path + "/Base").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[0];
            GameObject.Find(expendHeroId_path + "/GradeNum").GetComponent<UILabel>().text = string.Empty;
            GameObject.Find(expendHeroId_path + "/StarNum").GetComponent<UILabel>().text = string.Empty;
        }
        else
        {
            GameObject.Find(expendHeroId_path).GetComponent<UISprite>().enabled = true;
            GameObject.Find(expendHeroId_path + "/Base").GetComponent<UISprite>().enabled = true;
            for (int i = 0, length = myGameManager.HeroInfoList.HeroListInfo.Count; i < length; i++)
            {
                if (myGameManager.HeroInfoList.HeroListInfo[i].id == SelectHeroId)
                {
                    for (int j = 0, length2 = myGameManager.LocalHero.heroList.Count; j < length2; j++)
                    {
                        if (myGameManager.LocalHero.heroList[j].ID == myGameManager.HeroInfoList.HeroListInfo[i].itemid)
                        {
                            GameObject.Find(expendHeroId_path).GetComponent<UISprite>().spriteName = "changehead_icon_" + myGameManager.LocalHero.heroList[j].Icon;
                            GameObject.Find(expendHeroId_path + "/Name").GetComponent<UILabel>().text = myGameManager.LocalHero.heroList[j].Name;
                            CommonFunctionControl.SetLabelColor(GameObject.Find(expendHeroId_path + "/Name").GetComponent<UILabel>(), myGameManager.LocalHero.heroList[j].Quality);
                            GameObject.Find(expendHeroId_path + "/Base").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[myGameManager.LocalHero.heroList[j].Quality - 1];
                            GameObject.Find(expendHeroId_path + "/GradeNum").GetComponent<UILabel>().text = myGameManager.HeroInfoList.HeroListInfo[i].lv.ToString();
                            GameObject.Find(expendHeroId_path + "/StarNum").GetComponent<UILabel>().text = myGameManager.HeroInfoList.HeroListInfo[i].heroStarGrade.ToString();
                            break;
                        }
                    }
                    break;
                }
            }
        }

    }

    //控制传承道具信息
    void CarryPropMeaaageControl()
    {
        EachCarryPropMessageControlByPropId(1400029, 1, true);             //第一张轮盘选中
        EachCarryPropMessageControlByPropId(1400030, 2, false);
        EachCarryPropMessageControlByPropId(1400031, 3, false);
        EachCarryPropMessageControlByPropId(1400032, 4, false);
    }
    //根据祭献道具的Id获取本地道具表中该ID的索引值,同时得到该道具对应的数量
    int getPropNumById(int id)
    {
        for (int i = 0; i < myGameManager.PropInfo.PropList.Count; i++)
        {
            if (myGameManager.PropInfo.PropList[i].ID == id)
            {
                return myGameManager.PropInfo.PropList[i].Number;
            }
        }
        return 0;
    }
    //根据道具的Id 和道具的颜色与贴图控制每个道具上显示的信息
    void EachCarryPropMessageControlByPropId(int propId, int num, bool isClick)
    {
        CarryPropUseMessageControl(isClick, num);     //控制每个道具按钮Sprite是否点击后取消
        CarryPropNumControl(num, getPropNumById(propId));
        for (int i = 0; i < myGameManager.LocalItem.itemProperty.Count; i++)
        {
            if (myGameManager.LocalItem.itemProperty[i].ID == propId)
            {
                GameObject.Find(carryProp_path + num).GetComponent<UISprite>().spriteName = myGameManager.LocalItem.itemProperty[i].Icon.ToString();
                int quality = myGameManager.LocalItem.itemProperty[i].Quality;
                GameObject.Find(carryProp_path + num + "/Grade").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[quality - 1];
                UILabel nameLabel = GameObject.Find(carryProp_path + num + "/Name").GetComponent<UILabel>();
                nameLabel.text = myGameManager.LocalItem.itemProperty[i].Name;
                CommonFunctionControl.SetLabelColorName(nameLabel, quality);
            }
        }
    }
    //控制道具数量显示
    void CarryPropNumControl(int num, int propNum)
    {
        GameObject.Find(carryProp_path + num + "/Num").GetComponent<UILabel>().text = "拥有：" + propNum.ToString();
    }
    //控制道具选中贴图是否显示
    void CarryPropUseMessageControl(bool isClick, int num)
    {
        GameObject.Find(carryProp_path + num + "/Base").GetComponent<UISprite>().enabled = isClick;
    }
    //查询该英雄是否为出战英雄
    bool isBattleById(int id)
    {
        for (int i = 0, length = myGameManager.BattleHeroInfo.BattleHeroList.Count; i < length; i++)
        {
            if (myGameManager.BattleHeroInfo.BattleHeroList[i].ID == id)
            {
                return true;
            }
        }
        return false;
    }
    //通过查找出战英雄表获得被消耗的英雄信息表
    void GetExpendHeroList()
    {
        ExpendHero = new GameData.PBHeroInfoList();          //除去出战 和被传承英雄外的英雄
        for (int i = 0, length = myGameManager.HeroInfoList.HeroListInfo.Count; i < length; i++)
        {
            if (!isBattleById(myGameManager.HeroInfoList.HeroListInfo[i].id) && myGameManager.HeroInfoList.HeroListInfo[i].id != UpGradeHeroId)
            {
                ExpendHero.HeroListInfo.Add(myGameManager.HeroInfoList.HeroListInfo[i]);
            }
        }
    }
    //查询英雄Id是否已在排序结果中
    bool isContainHeroRankId(int Id)
    {
        for (int i = 0; i < HeroRankId.Length; i++)
        {
            if (HeroRankId[i] == Id)
            {
                return true;
            }
        }
        return false;
    }

    //根据英雄Id获取英雄道具Id
    int getItemIdById(int id)
    {
        for (int i = 0, length = ExpendHero.HeroListInfo.Count; i < length; i++)
        {
            if (ExpendHero.HeroListInfo[i].id == id)
            {
                return ExpendHero.HeroListInfo[i].itemid;
            }
        }
        return 0;
    }

    //根据英雄Id获取英雄战力
    float getFightById(int id)
    {
        for (int i = 0, length = ExpendHero.HeroListInfo.Count; i < length; i++)
        {
            if (ExpendHero.HeroListInfo[i].id == id)
            {
                return ExpendHero.HeroListInfo[i].currentBattleValue;
            }
        }
        return 0;

    }
    //按照优先级1阶段2战力3Id生成英雄的排列顺序
    void HeroRankByQualityAndBattle()
    {
        GetExpendHeroList();
        HeroRankId = new int[ExpendHero.HeroListInfo.Count];
        for (int i = 0; i < ExpendHero.HeroListInfo.Count; i++)
        {
            int index = 0;
            for (int j = 0; j < ExpendHero.HeroListInfo.Count; j++)
            {
                if (!isContainHeroRankId(ExpendHero.HeroListInfo[j].id))
                {
                    index = j;
                    for (int k = 0; k < ExpendHero.HeroListInfo.Count; k++)
                    {
                        if (k != j && !isContainHeroRankId(ExpendHero.HeroListInfo[k].id))
                        {
                            var localIndex1 = GetLocalHeroIndexByHeroId(ExpendHero.HeroListInfo[index].itemid);
                            var localIndex2 = GetLocalHeroIndexByHeroId(ExpendHero.HeroListInfo[k].itemid);
                            if (myGameManager.LocalHero.heroList[localIndex1].Quality < myGameManager.LocalHero.heroList[localIndex2].Quality)
                            {
                                index = k;
                            }
                            else if (myGameManager.LocalHero.heroList[localIndex1].Quality == myGameManager.LocalHero.heroList[localIndex2].Quality)
                            {
                                if (getFightById(ExpendHero.HeroListInfo[index].id) < getFightById(ExpendHero.HeroListInfo[k].id))
                                {
                                    index = k;
                                }
                                else if (getFightById(ExpendHero.HeroListInfo[index].id) == getFightById(ExpendHero.HeroListInfo[k].id) &&
                                    ExpendHero.HeroListInfo[index].id < ExpendHero.HeroListInfo[k].id)
                                {
                                    index = k;
                                }
                            }


                        }
                    }
                    // Only the first unranked j starts a pass; the inner k loop has already found
                    // the best of all remaining heroes.
                    break;
                }
            }
            //把每一次比较的结果存到相应的数组
            HeroRankId[i] = ExpendHero.HeroListInfo[index].id;
        }
    }
    //进入界面后创建自己上阵前多个英雄按钮

    void CreatAllHeroMessage()
    {
        // Clears the previous entries but keeps the child named "bound".
        if (scrollview.transform.childCount > 0)
        {
            for (int i = 0; i < scrollview.transform.childCount; i++)
            {
                if (scrollview.transform.GetChild(i).name != "bound")
                {
                    Destroy(scrollview.transform.GetChild(i).gameObject);
                }
            }
        }
        // Builds one entry per ranked hero, spaced 106 units down from y = 112 (112, 6, -100, and
        // so on), named by hero ID and filled with its item ID, grade and battle value.
        for (int i = 0; i < HeroRankId.Length; i++)
        {
            int heroIndex = GetDataHeroIndexByHeroId(HeroRankId[i]);
            int _itemId = myGameManager.HeroInfoList.HeroListInfo[heroIndex].itemid;
            int _grade = myGameManager.HeroInfoList.HeroListInfo[heroIndex].grade;
            float _currentBattleValue = myGameManager.HeroInfoList.HeroListInfo[heroIndex].currentBattleValue;

            GameObject Herocarry = (LoadPrefab("Prefabs/HeroCarry/HeroItem", scrollview.transform));
            Herocarry.transform.localPosition = new Vector3(0, 112 - 106 * i, 0);
            //添加滚动时的拉伸效果
            CommonFunctionControl.AddTweenScale(Herocarry, CommonFunctionControl.SurfaceType.Horizontal_page);
            Herocarry.name = HeroRankId[i].ToString();
            Herocarry.GetComponent<SelectExpendHeroMessageControl>().ShowSelectExpendHeroMessage(HeroRankId[i], _itemId, _grade, _currentBattleValue);
        }
    }
}
