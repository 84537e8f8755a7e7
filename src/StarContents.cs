/*
 * Runs the hero star-upgrade panel: it reads the hero record, the star chip count and the counts
 * of the two star stones, then draws the stars, growth values, progress bar and button states. If
 * the hero is the player's own, it loads the record from the selected hero id and hooks up the
 * buttons. If not, it uses the enemy record and hooks up no clicks. Clicking a stone frame selects
 * at most one of the small or big stone. The upgrade button sends a star-upgrade request and
 * blocks further sends until the server callback arrives. On success the new star level and exp
 * are written into the hero list, UpStarResoult deducts the costs, and ChageInfo, SetStarInfo and
 * SetBtnState redraw the panel. During the tutorial (guide type 2, step 9), the first upgrade
 * click first reports guide progress, and the real upgrade is sent from the guide-update callback.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;
using XTool;
using lolprotocol;
/// <summary>
///  星级
/// </summary>
public class StarContents : HeroCommonFunctions
{
    //星级
    private UILabel BattleValueLable;

    /// <summary>
    /// Growth value labels; ChangeGrowInfo fills them from the hero item's growth fields.
    /// </summary>
    private UILabel growLifeLable;
    private UILabel growPhyAttLable;
    private UILabel growMagAttLable;
    private UILabel growPhyDeeLale;
    private UILabel growMagDeelable;
    private UILabel growAttSpeedLable;


    /// <summary>
    /// Frame sprites of the small and big stone buttons; SetBtnState swaps their spriteName to show
    /// which stone is selected.
    /// </summary>
    private UISprite iconFrame1Btn;
    private UISprite iconFrame2Btn;
    private GameObject upBtn;
    private GameObject OneKeyUpBtn;
    private GameObject currentStarParent;
    private UILabel starLimitLable;
    private UISlider progressSlide;
    private UILabel costLable;
    private UILabel ownLable;

    /// <summary>
    /// OwnProp is refreshed from UserInfo.starChip, and costProp comes from GetCostPropByUpStar in
    /// SetStarInfo. Comparing the two decides whether the upgrade buttons are active.
    /// </summary>
    private int OwnProp = 0;
    private int costProp = 0;

    /// <summary>
    /// Exp needed at the current star grade. It is the progress bar denominator, and the one-key
    /// page gets currentMaxExp minus starexp as its remaining exp.
    /// </summary>
    private int currentMaxExp = 0;

    /// <summary>
    /// Counts of items 1400010 (BigProp) and 1400009 (SmallProp) from PropInfo. A count of 0 masks
    /// that frame, and clicking it then opens an item info window instead of selecting it.
    /// </summary>
    public int BigProp;
    public int SmallProp;

    /// <summary>
    /// Stone selection flags. Clicks keep them exclusive. They decide which stone is attached to
    /// the upgrade request and which count UpStarResoult decrements.
    /// </summary>
    private bool isSmall;
    private bool isBig;

    /// <summary>
    /// Scene paths prefixed onto the relative names used by the lookups in AddButListen.
    /// </summary>
    private string StarCommonPath = "HeroCommonPanel/HeroTeamContents/StarContents/starContents/";
    private string GrowCommonPath = "HeroCommonPanel/HeroTeamContents/StarContents/GrowProperty/";
    private string StarParentPath = "HeroCommonPanel/HeroTeamTop/teamStarParent";

    /// <summary>
    /// Star grade before an upgrade. Whenever herostruct.heroStarGrade is higher than this, new
    /// star icons are added and the up-star window is shown.
    /// </summary>
    public int upBeforeHeroGrade;
    /// <summary>
    /// Send guard: cleared when an upgrade request goes out, and set again by the success or
    /// failure callback, so only one request is pending at a time.
    /// </summary>
    bool isSendMessage = true;
    public GameData.PBHeroItem heroItem;
    public GameData.PBHeroListStruct herostruct;
    /// <summary>
    /// The four button objects. They are handed to UpStarMessSeting.initData when a star is gained.
    /// </summary>
    public List<GameObject> buts = new List<GameObject>();

    /// <summary>
    /// The order matters: herostruct and heroItem must be loaded before the UI is drawn, and
    /// AddButListen must find the labels and sprites before SetStarUI and SetBtnState write to
    /// them.
    /// </summary>
    void Start()
    {
        buts.Clear();

        // The player's own hero is looked up by the selected hero id; otherwise the enemy record
        // set elsewhere is shown.
        if (CommonFunctionControl.isPlayerOwn)
        {
            herostruct = GetExcelLocalStruct.GetPBHeroListStructByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct);
        }
        else
        {
            herostruct = CommonFunctionControl.enemyList;
        }


        heroItem = GetExcelLocalStruct.GetPBHeroItem(herostruct.itemid);


        // The star chip count is held as an int copy and re-read in SetStarInfo and UpStarResoult.
        OwnProp = (int)GameManager.Instance.UserInfo.starChip;

        // If an item is missing from the prop list, its count keeps its current value, which is 0
        // on first open.
        foreach (GameData.PBUserPropList prop in GameManager.Instance.PropInfo.PropList)
        {
            if (prop.ID == 1400009)
            {
                SmallProp = prop.Number;
            }

            if (prop.ID == 1400010)
            {
                BigProp = prop.Number;
            }
        }
         
        // Made equal to the current grade so the first draw adds no new star icons.
        upBeforeHeroGrade = herostruct.heroStarGrade;

        AddButListen();


        SetStarUI();

     

        SetBtnState();

        // Shows the tutorial highlight on the upgrade button if the guide is at step 9.
        starTreeEvent_10_1();
    }

    void OnDestroy()
    {
        // Drops the references this panel held, then asks Unity to free assets nothing references
        // any more.
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
        // Destroys the shared prop icon atlas object, clears its texture and nulls the static
        // field, so later users must load it again.
        if (GetExcelLocalStruct.mypropIconAtlas != null)
        {
            DestroyImmediate(GetExcelLocalStruct.mypropIconAtlas.gameObject, true);
            GetExcelLocalStruct.mypropIconAtlas.spriteMaterial.mainTexture = null;
            GetExcelLocalStruct.mypropIconAtlas = null;
        }
        BattleValueLable = null;

        growLifeLable = null;
        growPhyAttLable = null;
        growMagAttLable = null;
        growPhyDeeLale = null;
        growMagDeelable = null;
        growAttSpeedLable = null;


        iconFrame1Btn = null;
        iconFrame2Btn = null;
        upBtn = null;
        OneKeyUpBtn = null;
        currentStarParent = null;
        starLimitLable = null;
        progressSlide = null;
        costLable = null;
        ownLable = null;
        heroItem = null;
        herostruct = null;

        // Nulls each button entry before dropping the list itself.
        int count = buts.Count;
        for (int i = 0; i < count; i++)
        {
            buts[i] = null;
        }
        buts = null;
    }

  

    /// <summary>
    /// Refreshes after a purchase. It puts EffectCamera back to depth 4 (the out-of-stock window
    /// raised it to 7), re-reads both stone counts and redraws the star info. Resetting
    /// upBeforeHeroGrade first stops any star icons from being added.
    /// </summary>
    public void updateMessageAfterBuy()
    {
        GameObject.Find("EffectCamera").GetComponent<Camera>().depth = 4;

        foreach (GameData.PBUserPropList prop in GameManager.Instance.PropInfo.PropList)
        {
            if (prop.ID == 1400009)
            {
                SmallProp = prop.Number;
            }

            if (prop.ID == 1400010)
            {
                BigProp = prop.Number;
            }
        }

        upBeforeHeroGrade = herostruct.heroStarGrade;

        SetStarInfo(herostruct.heroStarGrade, GameManager.Instance.UserInfo.HeroConOutHeroStruct, heroItem);

        SetBtnState();
    }



    /// <summary>
    /// Recursively sets the named layer on every descendant of _effect but not on _effect itself;
    /// callers set the root's layer separately.
    /// </summary>
    void SetEffectLayer(Transform _effect, string layer)
    {

        for (int i = 0; i < _effect.childCount; i++)
        {
            _effect.GetChild(i).gameObject.layer = LayerMask.NameToLayer(layer);
            SetEffectLayer(_effect.GetChild(i), layer);
        }

    }


    /// <summary>
    /// 设置按钮状态
    /// </summary>
    void SetBtnState()
    {
        // A selected stone gets one frame sprite and an unselected one gets the other.
        if (isSmall == true)
        {
            iconFrame1Btn.spriteName = "herostar_btn_huangkuang";
        }
        else
        {
            iconFrame1Btn.spriteName = "herostar_btn_huikuang";
        }
        if (isBig == true)
        {
            iconFrame2Btn.spriteName = "herostar_btn_huangkuang";
        }
        else
        {
            iconFrame2Btn.spriteName = "herostar_btn_huikuang";
        }
        // The red point is found by its clone name, so it is only created or destroyed once.
        GameObject redPoint = HeroCommonFunctions.GetChildOfParent(upBtn, "redPoint(Clone)");
        // Both upgrade buttons turn gray when chips are short or the star limit is reached. For
        // example, OwnProp 30 with costProp 50 grays them and removes the red point.
        if (OwnProp < costProp || herostruct.heroStarGrade == heroItem.Starlimit)
        {
            upBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "strengt_btn_anniuhui";
            OneKeyUpBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "strengt_btn_anniuhui";
            if (redPoint != null) Destroy(redPoint);
        }
        else
        {
            upBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "landing_btn_shuang";
            OneKeyUpBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "landing_btn_slv";
            // The red point is added only for the player's own hero and only when none exists yet.
            if (redPoint == null && CommonFunctionControl.isPlayerOwn)
            {
                HeroCommonFunctions.CreatRedCircle(upBtn, new Vector3(58, 18, 0), 15);
            }
        }
    }

    /// <summary>
    /// 添加事件
    /// </summary>
    void AddButListen()
    {
        iconFrame1Btn = GetObjectSprite(StarCommonPath + "starUpProperty/IconFrame1");
        iconFrame2Btn = GetObjectSprite(StarCommonPath + "starUpProperty/IconFrame2");
        upBtn = FindObjectWithPath(StarCommonPath + "starUpProperty/upStar");
        OneKeyUpBtn = FindObjectWithPath(StarCommonPath + "starUpProperty/OneKeyUpStar");
        // An enemy hero's panel is display-only, so no click handlers are attached.
        if (CommonFunctionControl.isPlayerOwn)
        {
            UIEventListener.Get(iconFrame1Btn.gameObject).onClick = BtnEventControl;
            UIEventListener.Get(iconFrame2Btn.gameObject).onClick = BtnEventControl;
            UIEventListener.Get(upBtn).onClick = BtnEventControl;
            UIEventListener.Get(OneKeyUpBtn).onClick = BtnEventControl;
        }

        // The buttons are collected here whether or not handlers were attached.
        buts.Add(iconFrame1Btn.gameObject);
        buts.Add(iconFrame2Btn.gameObject);
        buts.Add(upBtn);
        buts.Add(OneKeyUpBtn);


        costLable = GetObjectLable(StarCommonPath + "starUpProperty/CostPropName/value");
        ownLable = GetObjectLable(StarCommonPath + "starUpProperty/OwnPropName/value");


        // The progress bar's value label is a child named "value", read in SetStarInfo.
        progressSlide = FindObjectWithPath(StarCommonPath + "UpStarExpPro/Progress Bar").GetComponent<UISlider>();
        starLimitLable = GetObjectLable(StarCommonPath + "StarGradeMax/value");
        currentStarParent = FindObjectWithPath(StarCommonPath + "currentStarGrade/starBround");

        BattleValueLable = GetObjectLable("HeroCommonPanel/HeroTeamTop/heroteamBattle/value");

        //一级属性成长

        growLifeLable = GetObjectLable(GrowCommonPath + "GrowLeft/Lifegrow/Value");
        growPhyAttLable = GetObjectLable(GrowCommonPath + "GrowLeft/PhyAttgrow/Value");
        growMagAttLable = GetObjectLable(GrowCommonPath + "GrowLeft/MagicAttgrow/Value");
        growPhyDeeLale = GetObjectLable(GrowCommonPath + "GrowRight/Phygrow/Value");
        growMagDeelable = GetObjectLable(GrowCommonPath + "GrowRight/MagicDengrow/Value");
        growAttSpeedLable = GetObjectLable(GrowCommonPath + "GrowRight/attSpeedgrow/Value");


    }
    /// <summary>
    /// UI初始化
    /// </summary>
    void SetStarUI()
    {


        // Draws the current star icons under currentStarParent, then fills the rest of the info.
        ShowStars(herostruct.heroStarGrade, currentStarParent, -35, 2);

        ChageInfo();

    }


    /// <summary>
    /// 改变星级属性
    /// </summary>
    public void ChageInfo()
    {
        // Adds the newly gained stars to the top bar only when the grade rose since
        // upBeforeHeroGrade.
        if (upBeforeHeroGrade < herostruct.heroStarGrade)
        {
            AddStar(herostruct.heroStarGrade, FindObjectWithPath(StarParentPath), 190, 187, upBeforeHeroGrade);
        }

        // Growth values are scaled per hero by GetTeamGrowValue, so they are redrawn after each
        // upgrade.
        ChangeGrowInfo(heroItem);

        BattleValueLable.text = herostruct.currentBattleValue.ToString();

        SetStarInfo(herostruct.heroStarGrade, GameManager.Instance.UserInfo.HeroConOutHeroStruct, heroItem);
    }

    /// <summary>
    /// Draws stone counts, star limit, exp progress, cost and owned chips, and stone masks for
    /// starGrade. It also recomputes costProp, so SetBtnState and the click checks see the cost for
    /// the new grade.
    /// </summary>
    void SetStarInfo(int starGrade, int heroid, GameData.PBHeroItem heroitem)
    {
        // Lets the parent panel recompute its own star red point after counts change.
        GameObject.Find("HeroCommonPanel").GetComponent<HeroCommonPannelSet>().judgeStarRedPoint();

        iconFrame1Btn.transform.FindChild("numBround/Label").GetComponent<UILabel>().text = SmallProp.ToString();
        iconFrame2Btn.transform.FindChild("numBround/Label").GetComponent<UILabel>().text = BigProp.ToString();

        // Same grade check as ChageInfo, but it adds stars to the panel's own star row.
        if (upBeforeHeroGrade < herostruct.heroStarGrade)
        {
            AddStar(herostruct.heroStarGrade, currentStarParent, -35, 2, upBeforeHeroGrade);
        }

        starLimitLable.text = starGrade.ToString() + "/" + heroitem.Starlimit.ToString() + "星";

        // The progress fraction is starexp over currentMaxExp. For example, 30 exp of 120 gives
        // 0.25 and the label "30/120".
        currentMaxExp = GetCurrentMaxStarExp(starGrade, heroitem);

        progressSlide.value = (float)herostruct.starexp / (float)currentMaxExp;

        progressSlide.transform.FindChild("value").GetComponent<UILabel>().text = herostruct.starexp.ToString() + "/" + currentMaxExp;

        // At the star limit, the bar is forced full and shows max/max, whatever starexp holds.
        if (starGrade == heroitem.Starlimit)
        {
            progressSlide.value = 1f;
            progressSlide.transform.FindChild("value").GetComponent<UILabel>().text = currentMaxExp.ToString() + "/" + currentMaxExp;
        }

        // Chips are re-read before the cost is computed, so the labels and button state match the
        // stored count.
        OwnProp = (int)GameManager.Instance.UserInfo.starChip;
        costProp = GetCostPropByUpStar(starGrade, heroitem);

        SetBtnState();

        costLable.text = costProp.ToString();
        ownLable.text = OwnProp.ToString();
        //当升星石归为0 的时候
        if (SmallProp == 0)
        {
            // The mask prefab is added once, detected by its clone name among the frame's direct
            // children.
            if (!IsHasObject(iconFrame1Btn.gameObject, "ZheZhao(Clone)"))
            {
                var zhezhao = (GameObject)Instantiate(Resources.Load("Prefabs/HeroContersPage/HeroStar/ZheZhao", typeof(GameObject)) as GameObject);
                zhezhao.transform.parent = iconFrame1Btn.transform;
                zhezhao.transform.localPosition = Vector3.zero;
                zhezhao.transform.localScale = Vector3.one;
            }
            GetExcelLocalStruct.GetGrayIconSprite(iconFrame1Btn.transform.FindChild("icon").GetComponent<UISprite>(), GetExcelLocalStruct.GetPBItemProperty(1400009).Icon.ToString(), "prop");
            // A stone that has run out is deselected, so it cannot be sent with the next request.
            isSmall = false;
        }
        else
        {
            // With stock present, the colored icon is restored and any mask is removed.
            iconFrame1Btn.transform.FindChild("icon").GetComponent<UISprite>().spriteName = GetExcelLocalStruct.GetPBItemProperty(1400009).Icon.ToString();
            if (IsHasObject(iconFrame1Btn.gameObject, "ZheZhao(Clone)"))
            {
                Destroy(iconFrame1Btn.transform.FindChild("ZheZhao(Clone)").gameObject);
            }
        }

        // The same masking rules as the small stone, applied to item 1400010.
        if (BigProp == 0)
        {
            if (!IsHasObject(iconFrame2Btn.gameObject, "ZheZhao(Clone)"))
            {
                var zhezhao = (GameObject)Instantiate(Resources.Load("Prefabs/HeroContersPage/HeroStar/ZheZhao", typeof(GameObject)) as GameObject);
                zhezhao.transform.parent = iconFrame2Btn.transform;
                zhezhao.transform.localPosition = Vector3.zero;
                zhezhao.transform.localScale = Vector3.one;
            }

            GetExcelLocalStruct.GetGrayIconSprite(iconFrame2Btn.transform.FindChild("icon").GetComponent<UISprite>(), GetExcelLocalStruct.GetPBItemProperty(1400010).Icon.ToString(), "prop");

            isBig = false;
        }
        else
        {
            iconFrame2Btn.transform.FindChild("icon").GetComponent<UISprite>().spriteName = GetExcelLocalStruct.GetPBItemProperty(1400010).Icon.ToString();

            if (IsHasObject(iconFrame2Btn.gameObject, "ZheZhao(Clone)"))
            {
                Destroy(iconFrame2Btn.transform.FindChild("ZheZhao(Clone)").gameObject);
            }
        }
    }

    /// <summary>
    /// Checks only direct children by exact name, not deeper descendants.
    /// </summary>
    bool IsHasObject(GameObject parent, string childName)
    {
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            if (parent.transform.GetChild(i).transform.name == childName) return true;
        }
        return false;
    }

    /// <summary>
    /// Five values are shown with one decimal; attack speed growth is shown with three.
    /// </summary>
    public void ChangeGrowInfo(GameData.PBHeroItem heroitem)
    {
        growLifeLable.text = (GetTeamGrowValue(heroitem.GrowHp, herostruct)).ToString("f1");
        growPhyAttLable.text = (GetTeamGrowValue(heroitem.GrowPhyack, herostruct)).ToString("f1");
        growMagAttLable.text = (GetTeamGrowValue(heroitem.GrowMagack, herostruct)).ToString("f1");
        growPhyDeeLale.text = (GetTeamGrowValue(heroitem.GrowPhydee, herostruct)).ToString("f1");
        growMagDeelable.text = (GetTeamGrowValue(heroitem.GrowMagdee, herostruct)).ToString("f1");
        growAttSpeedLable.text = (GetTeamGrowValue(heroitem.GrowAckspeed, herostruct)).ToString("f3");
    }

    /// <summary>
    /// Tutorial step 9: points the guide at the upgrade button and routes the overlay's click to
    /// BtnEventControl.
    /// </summary>
    void starTreeEvent_10_1()
    {
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.StarTree)
        {
            XDebug.Log("currentTye:" + FunctionGuideControl.guideType + "current step:" + FunctionGuideControl.guideStep);
            if (FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 9)
            {
                FunctionGuideControl.guideBtn = GameObject.Find("starUpProperty/upStar");
                GameObject clickButton = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(10, 127, 0), new Vector3(0, 0, 0), new Vector3(-127, -200, 0), true);
                UIEventListener.Get(clickButton).onClick = BtnEventControl;
            }
        }
    }

    /// <summary>
    /// At guide step 9, this sends guide progress instead of an upgrade. The UPDATE_FUCTION_GUIDE
    /// callback then moves to step 10 and sends the real upgrade request.
    /// </summary>
    void starTreeEvent_10_2()
    {
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.StarTree)
        {
            XDebug.Log("currentTye:" + FunctionGuideControl.guideType + "current step:" + FunctionGuideControl.guideStep);
            if (FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 9)
            {
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
            }
        }
    }

    /// <summary>
    /// After a successful upgrade at guide step 10, points the guide at the team close button and
    /// hands its click to the parent panel's handler.
    /// </summary>
    void starTreeEvent_11_1()
    {
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.StarTree)
        {
            XDebug.Log("currentTye:" + FunctionGuideControl.guideType + "current step:" + FunctionGuideControl.guideStep);
            if (FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 10)
            {
                FunctionGuideControl.guideBtn = GameObject.Find("HeroTeamRightButs/teamCloseBut");
                GameObject clickButton = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(-195, -96, 0), new Vector3(0, 0, 0), new Vector3(476, 216, 0));
                HeroCommonPannelSet heroCommonPannelSet = GameObject.Find("HeroCommonPanel").GetComponent<HeroCommonPannelSet>();
                UIEventListener.Get(clickButton).onClick = heroCommonPannelSet.BtnEventControl;
            }
        }
    }


    /// <summary>
    /// Dispatches on the clicked object's name, so the scene objects must keep these exact names.
    /// </summary>
    void BtnEventControl(GameObject btn)
    {
        string str = btn.name;

        switch (str)
        {
            //升星石 小
            case "IconFrame1":
                // When the small stone is in stock, a click toggles it on (clearing the big stone)
                // or off.
                if (SmallProp != 0)
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    if (isSmall == false)
                    {
                        isSmall = true; isBig = false;
                    }
                    else
                    {
                        isSmall = false;
                    }
                    SetBtnState();
                }
                else
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    SetBtnState();

                    // When the stone is out of stock, opens an item window for it. The window gets
                    // the stone's index in LocalItem.itemProperty, or -1 if the stone is not
                    // listed.
                    CannotOpenThirdPropPage cannotOpenThirdPropPage = LoadPrefab("Prefabs/PropPage/PropWindowPanel3", GameObject.Find("UI Root/Camera").transform).GetComponent<CannotOpenThirdPropPage>();
                    int currentPropId = -1;
                    for (int i = 0; i < GameManager.Instance.LocalItem.itemProperty.Count; i++)
                    {
                        if (GameManager.Instance.LocalItem.itemProperty[i].ID == 1400009)
                        {
                            currentPropId = i;
                            break;
                        }

                    }
                    // The window and all its children move to the Effect layer, and EffectCamera
                    // is raised to depth 7 so it draws on top; updateMessageAfterBuy lowers it
                    // again.
                    cannotOpenThirdPropPage.gameObject.layer = LayerMask.NameToLayer("Effect");
                    SetEffectLayer(cannotOpenThirdPropPage.transform, "Effect");
                    GameObject.Find("EffectCamera").GetComponent<Camera>().depth = 7;
                    cannotOpenThirdPropPage.SetLabelContent(currentPropId);
                    cannotOpenThirdPropPage.lastPage = GameObject.Find("HeroCommonPanel");
                }
                break;

            //升星石 大
            case "IconFrame2":
                // Same toggle and out-of-stock handling as the small stone, for item 1400010.
                if (BigProp != 0)
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    if (isBig == false)
                    {
                        isBig = true; isSmall = false;
                    }
                    else
                    {
                        isBig = false;
                    }
                    SetBtnState();
                }
                else
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    SetBtnState();
                    CannotOpenThirdPropPage cannotOpenThirdPropPage = LoadPrefab("Prefabs/PropPage/PropWindowPanel3", GameObject.Find("UI Root/Camera").transform).GetComponent<CannotOpenThirdPropPage>();
                    int currentPropId = -1;
                    for (int i = 0; i < GameManager.Instance.LocalItem.itemProperty.Count; i++)
                    {
                        if (GameManager.Instance.LocalItem.itemProperty[i].ID == 1400010)
                        {
                            currentPropId = i;
                            break;
                        }

                    }
                    cannotOpenThirdPropPage.gameObject.layer = LayerMask.NameToLayer("Effect");
                    SetEffectLayer(cannotOpenThirdPropPage.transform, "Effect");
                    GameObject.Find("EffectCamera").GetComponent<Camera>().depth = 7;
                    cannotOpenThirdPropPage.SetLabelContent(currentPropId);
                    cannotOpenThirdPropPage.lastPage = GameObject.Find("HeroCommonPanel");
                }
                break;

            //一键升星
            case "OneKeyUpStar":
                // Opens the one-key upgrade page only when chips cover one upgrade and the limit
                // is not reached; otherwise the click does nothing.
                if (OwnProp >= costProp && herostruct.heroStarGrade < heroItem.Starlimit)
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    upBeforeHeroGrade = herostruct.heroStarGrade;
                    GameObject page = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroStar/oneKeyUpStarPage", "oneKeyUpStarPage");
                    OneKeyUpStarControl c = page.GetComponent<OneKeyUpStarControl>();
                    c.starPage = this;
                    // Remaining exp to the next star. For example, currentMaxExp 120 with starexp
                    // 30 passes 90.
                    c.currentNeedExp = currentMaxExp - herostruct.starexp;
                    c.herostruct = herostruct;
                    c.oneCostChips = costProp;
                    // The one-key page receives which resource drives it: 3 for the big stone, 2
                    // for the small stone, 1 for chips alone, with the matching owned count.
                    if (isBig == true)
                    {
                        c.propType = 3;
                        c.ownPropTypeNum = BigProp;
                    }
                    else if (isSmall == true)
                    {
                        c.propType = 2;
                        c.ownPropTypeNum = SmallProp;
                    }
                    else
                    {
                        c.propType = 1;
                        c.ownPropTypeNum = OwnProp;
                    }

                }


                break;

            //升星
            case "upStar":
                // Upgrades only with enough chips, below the limit, and with no request pending.
                if (OwnProp >= costProp && herostruct.heroStarGrade < heroItem.Starlimit && isSendMessage == true)
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    // During tutorial step 9 the real request is deferred until the guide update
                    // callback.
                    if (FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 9)
                    {
                        starTreeEvent_10_2();
                    }
                    else
                    {
                        // The pre-upgrade grade is saved so UpStarResoult can detect a star gain.
                        upBeforeHeroGrade = herostruct.heroStarGrade;
                        // One unit of each selected stone is attached; with no selection the
                        // request carries an empty prop list.
                        GameData.PBUserProp propList = new GameData.PBUserProp();
                        if (isSmall == true)
                        {
                            GameData.PBUserPropList smallstarprop = new GameData.PBUserPropList();
                            smallstarprop.ID = 1400009;
                            smallstarprop.Number = 1;
                            propList.PropList.Add(smallstarprop);
                        }
                        if (isBig == true)
                        {
                            GameData.PBUserPropList bigstarprop = new GameData.PBUserPropList();
                            bigstarprop.ID = 1400010;
                            bigstarprop.Number = 1;
                            propList.PropList.Add(bigstarprop);
                        }
                        GameManager.Instance.NetworkManager.SendCoreChangeReq(GameManager.Instance.UserInfo.HeroConOutHeroStruct,
                            herostruct.itemid, propList, CS_CMD.CS_REQ_CMD_HERO_UPGRADE_STAR, 1);
                        // Blocks further sends until onMessageSuccessCallback or
                        // onMessageFailCallback clears the guard.
                        isSendMessage = false;
                    }
                    
                }
                else if (herostruct.heroStarGrade >= heroItem.Starlimit)
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    GameObject parent = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroStar/StarMaxMessage", "StarMaxMessage");
                    Destroy(parent, 1);
                }
                else if (OwnProp < costProp && herostruct.heroStarGrade < heroItem.Starlimit && isSendMessage == true)
                {

                    // Not enough chips: opens the resource-source page, and its back target is the
                    // hero panel.
                    GameObject obj1 = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/GetResoucePath", "starchipNoEnough");

                    ResourceNotPageControl r = obj1.GetComponent<ResourceNotPageControl>();

                    r.LastPage = GameObject.Find("HeroCommonPanel");
                }
                else
                {
                    // Any other case, such as a request still pending, only plays a different
                    // click sound.
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                }
                break;
            default:
                break;
        }
    }

    //处理升星结果
    public void UpStarResoult()
    {
        // Deducts costProp locally and decrements the selected stone's entry in PropInfo. The
        // selection flags stay set for the next upgrade.
        GameManager.Instance.UserInfo.starChip -= costProp;
        OwnProp = (int)GameManager.Instance.UserInfo.starChip;

        foreach (GameData.PBUserPropList prop in GameManager.Instance.PropInfo.PropList)
        {
            if (prop.ID == 1400009 && isSmall == true)
            {
                prop.Number--;
                SmallProp = prop.Number;
            }
            if (prop.ID == 1400010 && isBig == true)
            {
                prop.Number--;
                BigProp = prop.Number;
            }
        }

        // Reloads the hero record and item from local data, which the success callback has just
        // saved.
        herostruct = GetExcelLocalStruct.GetPBHeroListStructByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct);

        heroItem = GetExcelLocalStruct.GetPBHeroItem(herostruct.itemid);

        if (upBeforeHeroGrade < herostruct.heroStarGrade)
        {
            // When the grade rose, shows the star-up window with the old grade and the button
            // list.
            GameObject no = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroStar/UpStarMessWindow", "UpStarMessWindow");
            UpStarMessSeting upStarmess = no.GetComponent<UpStarMessSeting>();
            upStarmess.initData(heroItem, upBeforeHeroGrade, herostruct, buts);
        }
        
        ChageInfo();
    }

    /// <summary>
    /// Reports the selected stone's use with its current shop price. If no stone is selected,
    /// itemid stays 0 and a report is sent only if the shop lists that id.
    /// </summary>
    void PropProfilerTool()
    {
        //星晶
        int itemid = 0;
        if (isSmall == true)
        {
           
            itemid = 1400009;
        }
        if (isBig == true)
        {
            
            itemid = 1400010;
        }

        GameData.PBShopProperty shopItem = GameManager.Instance.LocalShoop.ShopList.Find(a => a.ItemID == itemid);

        if (shopItem != null)
        {
            ChannelManager.Instance.profilerTool.Use(itemid, 1, shopItem.NowPce);
        }
    }

    /// <summary>
    /// Server replies for this panel's requests; only UPSTAR and guide updates are handled here.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.UPSTAR:
                PropProfilerTool();
                foreach (GameData.PBHeroListStruct h in GameManager.Instance.HeroInfoList.HeroListInfo)
                {
                    if (h.id == GameManager.Instance.UserInfo.HeroConOutHeroStruct)
                    {
                        // The first hero in the reply supplies the new star level and exp, which
                        // are written to the selected hero's entry and saved locally.
                        h.heroStarGrade = packet.body.actorList.heroInfo.heroList[0].starlv;
                        h.starexp = packet.body.actorList.heroInfo.heroList[0].starexp;
                        HeroCommonFunctions.SaveLocalHeroData(h);
                        // UpStarResoult runs only when a matching hero entry is found.
                        UpStarResoult();
                        break;
                    }
                }
                // Allows the next upgrade request, then shows the next tutorial step if the guide
                // is at step 10.
                isSendMessage = true;
                starTreeEvent_11_1();
                break;
            // Advances the guide step first. If that reaches step 10, the deferred upgrade request
            // from tutorial step 9 is sent now, with the same stone rules as the button.
            case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
                starTreeEvent_commonMethod();

                if (FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 10)
                {
                    upBeforeHeroGrade = herostruct.heroStarGrade;
                    GameData.PBUserProp propList = new GameData.PBUserProp();
                    if (isSmall == true)
                    {
                        GameData.PBUserPropList smallstarprop = new GameData.PBUserPropList();
                        smallstarprop.ID = 1400009;
                        smallstarprop.Number = 1;
                        propList.PropList.Add(smallstarprop);
                    }
                    if (isBig == true)
                    {
                        GameData.PBUserPropList bigstarprop = new GameData.PBUserPropList();
                        bigstarprop.ID = 1400010;
                        bigstarprop.Number = 1;
                        propList.PropList.Add(bigstarprop);
                    }
                    GameManager.Instance.NetworkManager.SendCoreChangeReq(GameManager.Instance.UserInfo.HeroConOutHeroStruct,
                                         herostruct.itemid, propList, CS_CMD.CS_REQ_CMD_HERO_UPGRADE_STAR, 1);

                    isSendMessage = false;
                }
                break;
            default:
                Debug.LogError("消息回调失败: " + "没有对应消息名");
                break;
        }
    }

    /// <summary>
    /// For the first guide entry matching the current type, it increments the stored count and the
    /// step. It then removes the guide overlay and re-shows the guided button.
    /// </summary>
    void starTreeEvent_commonMethod()
    {
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.StarTree)
        {
            for (int i = 0; i < GameManager.Instance.GuideInfo.oneguide.Count; i++)
            {
                if (GameManager.Instance.GuideInfo.oneguide[i].type == FunctionGuideControl.guideType)
                {
                    GameManager.Instance.GuideInfo.oneguide[i].num += 1;
                    FunctionGuideControl.guideStep += 1;
                    break;
                }
            }
            if (FunctionGuideControl.guidePage != null) DestroyImmediate(FunctionGuideControl.guidePage);
            if (FunctionGuideControl.guideBtn != null) FunctionGuideControl.guideBtn.SetActive(true);
        }
    }

    /// <summary>
    /// A failed upgrade only clears the send guard, so the player can retry.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.UPSTAR:
                isSendMessage = true;
                break;
            default:
                Debug.LogError("消息回调失败: " + "没有对应消息名");
                break;
        }
    }
}
