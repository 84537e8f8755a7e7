/*
 * Runs the star tree activity page. The page keeps a countdown task panel, where the player hands
 * in an item or pays diamonds for tree experience, and a fruit tree whose fruits ripen on a pick
 * cooldown and are picked for star chips. Start reads the shared star tree state from GameManager,
 * finds the UI under fixed scene paths and wires every button to BtnEventControl. Update then
 * redraws the task and fruit panels each frame from the shared countdowns. Taps send pick or
 * submit requests and lock input through isClick. The network callbacks then apply the server's
 * result to the local state, call SetPageUI and unlock input. Function guide steps 2 to 5 are
 * threaded through the same handlers.
 */
using Common.Audio;
using GameData;
using lolprotocol;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// MonoBehaviour-style page script. It reads and writes shared state on GameManager.Instance, such
/// as StarTreeStruct, UserInfo, item lists and guide info, and it receives server replies through
/// the overridden GameBehaviour message callbacks.
/// </summary>
public class SkyPageSeting : GameBehaviour
{
    /// <summary>
    /// Icon atlases chosen in SetNeedNews by task item category: equipment (11), skill (13), prop
    /// (14), hero soul (17), plus commonAlta for the question-mark placeholder.
    /// </summary>
    public UIAtlas EquipAlta; 
    public UIAtlas SkillAlta; 
    public UIAtlas PropAlta;
    public UIAtlas SoulAlta; 
    public UIAtlas commonAlta; 

     /// <summary>
     /// UI references resolved once by GetObjects in Start. Most methods dereference them without
     /// null checks, so GetObjects must run first.
     /// </summary>
     private GameObject numlable;
     private GameObject progress;
     private GameObject nextNum; 
     private GameObject iconNews; 
     private GameObject directBtn; 
     private GameObject finishReward; 
     private GameObject finishReward2; 
     private UISprite pickBtnlable; 
     private UILabel PickCDlable; 
    public RuneLandPageControl activityMainPage;
    /// <summary>
    /// Star tree progress taken from GameManager in Start. It supplies exp, task order, task and
    /// pick countdowns and the pick count.
    /// </summary>
    private PBStarTreeStruct starTreeStruct;
    /// <summary>
    /// Config row for the current level, reloaded in SetPageUI and handleFinishTask. PickTime,
    /// PickNum, Fruits, TaskExp, UpExp, UpTxt and TimeVal are all read from it.
    /// </summary>
    private PBStarTreeProperty starTreeItem;
    private int starNum;
    /// <summary>
    /// Experience above the current level's threshold. It is written only as a side effect of
    /// GetGradeByCurrExp and drives the progress bar.
    /// </summary>
    private int SurplusExp;
    private int currentLv;
    private int afterLv;
    private int currentTaskItemID;
    /// <summary>
    /// Output of GetCurrentCDTime, read right after each call to build an HH:MM:SS string.
    /// </summary>
    private int hour;
    private int minitue;
    private int second;
    /// <summary>
    /// Fruit-stage thresholds in seconds derived from PickTime in milliseconds with integer
    /// division. For PickTime 9000, state1Time is 9000/1000/3 = 3 and state2Time is 9000/1000*2/3 =
    /// 6.
    /// </summary>
    private int state1Time;
    private int state2Time;
    /// <summary>
    /// Interpolation factor for the star-chip counter, advanced by frame time in ChangeInfo while
    /// ispickedAfter is true.
    /// </summary>
    private float t;
    /// <summary>
    /// Turns on the counter animation in ChangeInfo; SetFruitUI clears it once the fruits reach the
    /// second stage.
    /// </summary>
    public bool ispickedAfter;
    /// <summary>
    /// Counter animation endpoints: SetPageUI stores the old starNum in beforeNum before it reads
    /// the new total into starNum and AfterNum.
    /// </summary>
    private int beforeNum; 
    private int AfterNum; 
    /// <summary>
    /// Id of the owned item to hand in. It is sent with the item submit request and used by
    /// handleFinishTask to remove or decrement that item locally.
    /// </summary>
    public int SelectedID; 
    private GameObject fruitEffect; 

     /// <summary>
     /// Scene paths assume the parent panel was instantiated from a prefab and keeps the default
     /// "RuneLandPanel(Clone)" name.
     /// </summary>
     private string commonTreePath="RuneLandPanel(Clone)/FramePanel/SkyPanel/tree/";
     private string commonNumShow = "RuneLandPanel(Clone)/FramePanel/SkyPanel/NumShow/";
     private string commonNeedShow = "RuneLandPanel(Clone)/FramePanel/SkyPanel/NeedShow/";
     /// <summary>
     /// Sprite names swapped onto the pick and direct-finish buttons to show them as usable or
     /// unusable.
     /// </summary>
     private string btnactive = "landing_btn_shuang";
     private string btnNoactive = "strengt_btn_anniuhui"; 
     /// <summary>
     /// Fruit growth sprites: stage 1 right after a pick, stage 2 in the middle of the cooldown,
     /// stage 3 ripe. Stage 3 also gets the shine effect and, when pickable, the finger hint.
     /// </summary>
     private string fruitState1="sky_icon_guoshi1";
     private string fruitState2="sky_icon_guoshi2" ;
     private string fruitState3="sky_icon_guoshi3" ;
   /// <summary>
   /// Fruit slots currently shown for this level, refilled by AddAllFruit and walked by
   /// ChangeFruitSprite and HandlePickFruitEvent.
   /// </summary>
   List<GameObject> fruitsObject = new List<GameObject>();
    private GameObject taskRedPoint;
    private GameObject pickRedPoint;
   /// <summary>
   /// Input gate: set false while a pick or submit request is outstanding and set back to true by
   /// the success handlers or onMessageFailCallback. activityMainPage.isCanClick is toggled in step
   /// with it.
   /// </summary>
   public bool isClick = true;
    /// <summary>
    /// Chooses how a ready task is completed: true means pay diamonds, false means hand in the item
    /// SelectedID. handleFinishTask sets it back to true after every completed task.
    /// </summary>
    public bool isDirectFinish = true;

    /// <summary>
    /// Order matters here. currentLv is computed before SetPageUI so the first refresh sees no
    /// level change and plays no level-up effect. GetObjects must come before AddBtnEvent and
    /// SetPageUI because both dereference the found objects.
    /// </summary>
    void Start ()
    {
      // Looked up by name at start, replacing any inspector value, because the click lock is
      // shared with this parent page.
      activityMainPage = GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>();
      taskRedPoint = GameObject.Find(commonNeedShow + "iconFrame/redPoint");
      pickRedPoint = GameObject.Find(commonTreePath + "PickBtn/redPoint");
         // Shine prefab loaded once here and instantiated for each ripe fruit in
         // ChangeFruitSprite.
         fruitEffect = Resources.Load("Prefabs/ActivitySystem/Sky/t_dietu_01_01") as GameObject;
        starTreeStruct = GameManager.Instance.StarTreeStruct;
        currentLv = GetGradeByCurrExp(starTreeStruct.currentExp);
        GetObjects();
        AddBtnEvent();
        SetPageUI();
        // Set after SetPageUI because starNum is only read from UserInfo inside it.
        numlable.GetComponent<UILabel>().text = starNum.ToString();

        starTreeEvent_switch();
    }
    /// <summary>
    /// Resumes the star tree function guide when the page opens, based on the saved guide step.
    /// Step 3 is rewound to 2 because starTreeEvent_3_1 only builds its overlay at step 2, so the
    /// direct-finish prompt flow starts over. Step 4 rebuilds the pick button overlay; other steps
    /// do nothing here.
    /// </summary>
    void starTreeEvent_switch() {
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.StarTree)
        {
            switch (FunctionGuideControl.guideStep)
            {
                case 2:
                    starTreeEvent_3_1();
                    break;
                case 3:
                    FunctionGuideControl.guideStep = 2;
                    starTreeEvent_3_1();
                    break;
                case 4:
                    starTreeEvent_5_1();
                    break;
                case 5:
                    break;
                case 6:
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Guide step 2: points the overlay at the direct-finish button. A tap on the overlay goes to
    /// BtnEventControl like a normal button tap.
    /// </summary>
    void starTreeEvent_3_1() {
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.StarTree) {
            XTool.XDebug.Log("currentTye:"+FunctionGuideControl.guideType+"current step:"+FunctionGuideControl.guideStep);
            if (FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 2) {
                FunctionGuideControl.guideBtn = GameObject.Find("NeedShow/DirectFinishBtn");
                GameObject guidepage=FunctionGuideControl.CreatFunctionGuidePage(9,FunctionGuideControl.guideType,FunctionGuideControl.guideStep,new Vector3(-50,137,0),new Vector3(0,0,0),new Vector3(259,-165,0));
                UIEventListener.Get(guidepage).onClick = BtnEventControl;
            }
        }
    }

    /// <summary>
    /// Called on the direct-finish tap during guide step 2. It shows loading and asks the server to
    /// move the guide to step 3. The UPDATE_FUCTION_GUIDE reply then advances the local step and
    /// opens the diamond-cost prompt. Outside that step it only removes the overlay and re-shows
    /// the guided button.
    /// </summary>
    void starTreeEvent_3_2() {
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.StarTree) {
            XTool.XDebug.Log("currentTye:"+FunctionGuideControl.guideType+"current step:"+FunctionGuideControl.guideStep);
            if (FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 2) {
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep+1);
            } else {
                if (FunctionGuideControl.guidePage != null) {
                    DestroyImmediate(FunctionGuideControl.guidePage);
                }
                if (FunctionGuideControl.guideBtn != null) {
                    FunctionGuideControl.guideBtn.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Guide step 4: points the overlay at the pick button. It runs on page open and again after a
    /// task submit succeeds while still at step 4.
    /// </summary>
    void starTreeEvent_5_1() {
         XTool.XDebug.Log("currentTye:"+FunctionGuideControl.guideType+"current step:"+FunctionGuideControl.guideStep);
        if (FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 4) {
            FunctionGuideControl.guideBtn = GameObject.Find("tree/PickBtn");
            GameObject guidepage = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(58, 172, 0), new Vector3(0, 0, 0), new Vector3(-40, -212, 0));
            UIEventListener.Get(guidepage).onClick = BtnEventControl;
        }
    }

    /// <summary>
    /// Pick-button counterpart of starTreeEvent_3_2. At step 4 it requests step 5, and the step-5
    /// reply sends the real pick request from onMessageSuccessCallback. Otherwise it just removes
    /// the overlay.
    /// </summary>
    void starTreeEvent_5_2() {
        if (FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 4) {
            LoadNetWork();
            GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
        } else {
            if (FunctionGuideControl.guidePage != null) {
                DestroyImmediate(FunctionGuideControl.guidePage);
            }
            if (FunctionGuideControl.guideBtn != null) {
                FunctionGuideControl.guideBtn.SetActive(true);
            }
        }
    }
    /// <summary>
    /// After a successful pick during guide step 5, hands the next guide step to the parent
    /// RuneLandPageControl.
    /// </summary>
    void starTreeEvent_6_1() {
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.StarTree && FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 5)
        {
            RuneLandPageControl script = GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>();
            if (script != null) {
                script.starTreeEvent_6_1();
            }
        }
    }
    /// <summary>
    /// Per-frame refresh so the task and pick countdowns tick without server traffic. Mathf.Lerp
    /// clamps t to 0..1, so the counter reaches AfterNum once t passes 1. For example beforeNum
    /// 100, AfterNum 160 and t 0.5 show "130".
    /// </summary>
    void ChangeInfo()
    {
        SetNeedNews();
        SetFruitUI();
        if (ispickedAfter)
        {
            t += Time.deltaTime;
            numlable.GetComponent<UILabel>().text = Mathf.Lerp(beforeNum, AfterNum, t).ToString("f0");
        }
    }

    void Update()
    {
        ChangeInfo();
        
    }

    /// <summary>
    /// Releases what this page holds: the shared cloned atlas, with its texture cleared, the fruit
    /// slot objects and every cached reference.
    /// </summary>
    void ClearAll() {
        if (GetExcelLocalStruct.cloneAlta != null)
        {
            DestroyImmediate(GetExcelLocalStruct.cloneAlta.gameObject, true);
            GetExcelLocalStruct.cloneAlta.spriteMaterial.mainTexture = null;
            GetExcelLocalStruct.cloneAlta = null;
        }

        EquipAlta = null;
        SkillAlta = null;
        PropAlta = null;
        SoulAlta = null;
        commonAlta = null;

        numlable = null;
        progress = null;
        nextNum = null;
        iconNews = null;
        directBtn = null;
        finishReward = null;
        finishReward2 = null;
        pickBtnlable = null;
        PickCDlable = null;

          foreach (GameObject item in fruitsObject)
          {
              DestroyImmediate(item);
          }

          fruitsObject.Clear();
        
        activityMainPage = null;
         starTreeStruct = null;
         starTreeItem = null;
         fruitEffect = null;
        taskRedPoint = null;
         pickRedPoint = null;
    }

    /// <summary>
    /// References are dropped before UnloadUnusedAssets so the atlases and effect prefabs this page
    /// held can be unloaded.
    /// </summary>
    void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();        
    }

    /// <summary>
    /// Rebuilds the whole page from the shared state; it runs on start and after every pick or
    /// submit. Level-up is detected by comparing with currentLv from the previous call, so a jump
    /// from 3 to 4 plays the sound and effect once. The config row, star count, fruit thresholds
    /// and fruit slots are then reloaded before the panels are redrawn.
    /// </summary>
    void SetPageUI()
    {
        beforeNum = starNum;
        afterLv = GetGradeByCurrExp(starTreeStruct.currentExp);
        if (afterLv > currentLv)
        {
            // 升级 音效 
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.xingshu); 
            // Level-up effect parented under the fruit group, moved to the Effect layer including
            // its children, and destroyed after one second.
            GameObject tempEffect = Instantiate(Resources.Load("Common/ui_2/t_upgrade_02") as GameObject) as GameObject;
            tempEffect.transform.parent = GameObject.Find(commonTreePath+"Fruits").transform;
            tempEffect.transform.localPosition = Vector3.zero;
            tempEffect.transform.localScale = Vector3.one;
            ChangeObjectAndChildLayer(tempEffect, LayerMask.NameToLayer("Effect"));
            Destroy(tempEffect, 1);
        }
        currentLv = afterLv;
        starTreeItem = GetExcelLocalStruct.GetStarTreeItem(currentLv);
        currentTaskItemID = starTreeStruct.taskItemid;
        starNum = GameManager.Instance.UserInfo.starChip;
        AfterNum = starNum;
        // Thresholds must be set before AddAllFruit, which uses them to pick each fruit's starting
        // sprite.
        state1Time = starTreeItem.PickTime / 1000 / 3;
        state2Time = starTreeItem.PickTime / 1000*2 / 3;

        AddAllFruit();
        // Nextnum
        nextNum.GetComponent<UILabel>().text =  starTreeItem.UpTxt;
        // 进度条
        if (currentLv < 10)
        {
            // Below level 10 the bar is SurplusExp over this level's UpExp. For example SurplusExp
            // 30 and UpExp 120 give 0.25 and the label "30/120".
            PBStarTreeProperty tempStarTreeItem = GetExcelLocalStruct.GetStarTreeItem(currentLv);
            progress.GetComponent<UISlider>().value = (float)SurplusExp / (float)tempStarTreeItem.UpExp;
            GetObjectChildLable(progress, "value").text = (SurplusExp.ToString() + "/" + tempStarTreeItem.UpExp.ToString());
        }
        else if (currentLv == 10)
        {
            // At level 10 the bar is forced full and the label repeats UpExp + ReachExp on both
            // sides.
            progress.GetComponent<UISlider>().value = 1;
            GetObjectChildLable(progress, "value").text = ((starTreeItem.UpExp + starTreeItem.ReachExp).ToString() + "/" + (starTreeItem.UpExp + starTreeItem.ReachExp).ToString());
        }
        //等级
        GetObjectChildLable(progress, "grade").text = (currentLv.ToString());
        SetNeedNews();
        SetFruitUI();
    }

    /// <summary>
    /// 直接完成
    /// </summary>
    public void OnClickDirectFinishBtn() {
        if (GameManager.Instance.UserInfo.diamond >= GetDirectFinishCost(starTreeStruct))
        {
            GameManager.Instance.NetworkManager.SendStarTreeOpReq(CS_CMD.CS_REQ_CMD_STAR_TREE_SUBMIT_QUEST, SelectedID, currentTaskItemID, 2);
            isClick = false;
            activityMainPage.isCanClick = false;
        }
        else
        {
            GameObject content = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
            // The collider added to the prompt root catches taps over a 1024 by 614 area.
            content.AddComponent<BoxCollider>().size = new Vector3(1024, 614, 0);
            content.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("您的钻石不足，是否充值？");
            content.GetComponent<PromptBoxPageControl>().lastPage = gameObject;
            content.name = "GemsNotEnough";
        }
    }

    /// <summary>
    /// Shared click handler for all page buttons, guide overlays and fruits, dispatched by the
    /// tapped object's name. Fruit slots match no case, so a fruit tap only runs the open-function
    /// guide cleanup. Nothing happens while isClick is false.
    /// </summary>
    private void BtnEventControl(GameObject btn)
    {
        if (isClick)
        {
            // Any tap resets the open-function hint and destroys its objects. The branch for hint
            // 3 at index 2 on the pick button destroys them without checking for null.
            if (PlayerOpenFucHelp.CurrentOpenGuidStruct.openProperty.ID == 3 && PlayerOpenFucHelp.CurrentOpenGuidStruct.nextindex == 2 && btn.name == "PickBtn")
            {
                PlayerOpenFucHelp.initData();
                Destroy(PlayerOpenFucHelp.openTxt);
                Destroy(PlayerOpenFucHelp.openGuidBtn);
                Destroy(PlayerOpenFucHelp.openCirtle);
            }
            else
            {
                PlayerOpenFucHelp.initData();
                if (PlayerOpenFucHelp.openTxt != null && PlayerOpenFucHelp.openGuidBtn != null)
                {
                    Destroy(PlayerOpenFucHelp.openTxt);
                    Destroy(PlayerOpenFucHelp.openGuidBtn);
                    Destroy(PlayerOpenFucHelp.openCirtle);
                }
            }

            switch (btn.name)
            {
                case "DirectFinishBtn":
                    // A task can be completed only when taskOrder is between 1 and 10 and its
                    // countdown has run out; otherwise the tap just plays the second click sound.
                    if (starTreeStruct.taskOrder != 0 && GameManager.Instance.StarTreeStruct.taskcd - GameManager.Instance.StarTreeStruct.taskPassTime <= 0 && starTreeStruct.taskOrder < 11)
                    {
                        if (isDirectFinish)
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                            // During guide step 2 the tap goes through the guide server request,
                            // and the cost prompt is opened later from the guide reply.
                            if (FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 2)
                            {
                                starTreeEvent_3_2();
                            }
                            else
                            {
                                // Confirmation prompt named CostGemText, showing the current cost,
                                // for example 60 diamonds at taskOrder 3. The diamond request is
                                // only sent from OnClickDirectFinishBtn.
                                GameObject promptBox = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
                                promptBox.AddComponent<BoxCollider>().size = new Vector3(1024, 614, 0);
                                promptBox.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("是否需要消耗" + GetDirectFinishCost(starTreeStruct) + "钻石，立刻完成此次任务？");
                                promptBox.GetComponent<PromptBoxPageControl>().lastPage = gameObject;
                                promptBox.name = "CostGemText";
                            }
                        }
                        else
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                            // Item hand-in path: submits SelectedID for the current task item with
                            // the last argument 1 and locks input.
                            GameManager.Instance.NetworkManager.SendStarTreeOpReq(CS_CMD.CS_REQ_CMD_STAR_TREE_SUBMIT_QUEST, SelectedID, currentTaskItemID, 1);
                            isClick = false;
                            activityMainPage.isCanClick = false;

                        }
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
                    }
                    break;
                case "iconFrame":
                    if (starTreeStruct.taskOrder != 0 && starTreeStruct.taskcd - starTreeStruct.taskPassTime <= 0 && starTreeStruct.taskOrder < 11)
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        // Item id category by integer division, for example 1300042 / 100000 = 13
                        // for a skill. Categories outside 11, 13, 14 and 17 only get the click
                        // sound.
                        switch (currentTaskItemID / 100000)
                        {
                            case 11:
                                // The equipment page opens only when an unequipped copy of the
                                // task item is owned; otherwise the access page shows where to get
                                // it.
                                bool isEuipApear = false;
                                foreach (PBEquipListStruct item in GameManager.Instance.EquipInfoList.EquipInfoList)
                                {
                                    if (item.itemid == currentTaskItemID && item.isequiped == 0)
                                    {
                                        isEuipApear = true;
                                        break;
                                    }
                                }

                                if (isEuipApear)
                                {
                                    GameObject equipPage = GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/EquipPanel", "EquipPanel");
                                    equipPage.GetComponent<EquipPageSetting>().ActivityItemID = currentTaskItemID;
                                    // The grandparent of this object is the activity root. It is
                                    // hidden and passed to the opened page so that page can return
                                    // to it.
                                    equipPage.GetComponent<EquipPageSetting>().ActivityObject = base.transform.parent.parent.gameObject;
                                    equipPage.GetComponent<EquipPageSetting>().isActivityEnter = true;
                                    base.transform.parent.parent.gameObject.SetActive(false);
                                }
                                else
                                {
                                    HeroAccessPageSetting heroAccessEquipScript = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroAccess/AccessPanel", "AccessPanel").GetComponent<HeroAccessPageSetting>();
                                    heroAccessEquipScript.activityEquipItem = GetExcelLocalStruct.GetPBEquipItem(currentTaskItemID);
                                    heroAccessEquipScript.activitySkillItem = null;
                                    heroAccessEquipScript.lastPage = base.transform.parent.parent.gameObject;
                                }
                                break;
                            case 13:
                                bool isSkillApear = false;
                                foreach (PBUserSkillList item in GameManager.Instance.SkillInfo.SkillList)
                                {
                                    if (item.ItemId == currentTaskItemID && item.Dress == 0)
                                    {
                                        isSkillApear = true;
                                        break;
                                    }
                                }

                                if (isSkillApear)
                                {
                                    GameObject skillPage = LoadPrefab("Prefabs/SkillSystem/SkillPanel", GameObject.Find("UI Root/Camera").transform);
                                    skillPage.GetComponent<SkillPageControl>().ActivityObject = base.transform.parent.parent.gameObject;
                                    skillPage.GetComponent<SkillPageControl>().Activityitemid = currentTaskItemID;
                                    skillPage.GetComponent<SkillPageControl>().isActivityEnter = true;
                                    base.transform.parent.parent.gameObject.SetActive(false);
                                }
                                else
                                {
                                    HeroAccessPageSetting heroAccessSkillScript = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroAccess/AccessPanel", "AccessPanel").GetComponent<HeroAccessPageSetting>();
                                    heroAccessSkillScript.activitySkillItem = GetExcelLocalStruct.GetSkillItem(currentTaskItemID);
                                    heroAccessSkillScript.activityEquipItem = null;
                                    heroAccessSkillScript.lastPage = base.transform.parent.parent.gameObject;
                                }
                                break;
                            case 14:
                                GameObject propPage = LoadPrefab("Prefabs/PropPage/PropPanel", GameObject.Find("UI Root/Camera").transform);
                                propPage.GetComponent<PropPageControl>().isActivityEnter = true;
                                propPage.GetComponent<PropPageControl>().ActivityObject = base.transform.parent.parent.gameObject;
                                propPage.GetComponent<PropPageControl>().ActivityItemid = currentTaskItemID;
                                base.transform.parent.parent.gameObject.SetActive(false);
                                break;
                            case 17:
                                GameObject soulPage = LoadPrefab("Prefabs/AltarSystem/HeroSoulPanel", GameObject.Find("Camera").transform);
                                soulPage.GetComponent<HeroSoulPageControl>().isActivityEnter = true;
                                soulPage.GetComponent<HeroSoulPageControl>().ActivityObject = base.transform.parent.parent.gameObject;
                                soulPage.GetComponent<HeroSoulPageControl>().ActivityItemid = currentTaskItemID;
                                base.transform.parent.parent.gameObject.SetActive(false);
                                break;
                        } 
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
                    }
                    break;
                // Outside guide step 4, starTreeEvent_5_2 only clears any guide overlay before the
                // normal pick check.
                case "PickBtn":
                    //手指点击
                    if (!(FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 4))
                    {
                        starTreeEvent_5_2();
                    }
                    // Picking needs fewer than PickNum picks done and an elapsed pick cooldown.
                    if (starTreeStruct.pickFinishTimes < starTreeItem.PickNum && GameManager.Instance.StarTreeStruct.pickcd - GameManager.Instance.StarTreeStruct.pickPassTime <= 0)
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        //受指导的时候，点击事件不发送请求
                        if (FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 4)
                        {
                            starTreeEvent_5_2();
                        }
                        else
                        {
                            GameManager.Instance.NetworkManager.SendStarTreeOpReq(CS_CMD.CS_REQ_CMD_STAR_TREE_PICK_FRUIT, 0, 0, 0);
                            isClick = false;
                            activityMainPage.isCanClick = false;
                        }
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
                    }
                    break;
                case "RuleBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    GameObject skyRulePage = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/Sky/SkyRulePanel", "SkyRulePanel");
                    skyRulePage.GetComponent<SkyRulePageSeting>().activityObject = GameObject.Find("RuneLandPanel(Clone)");
                    // The activity panel is moved to x 2000 rather than deactivated while the rule
                    // page is open; SkyRulePageSeting gets the panel so it can bring it back.
                    GameObject.Find("RuneLandPanel(Clone)").transform.localPosition = new Vector3(2000, 0, 0);
                    break;
                default:
                    break;
            }
        }
       

    }


    /// <summary>
    /// Mirrors a successful submit into local state before redrawing. Diamond mode charges 20 ×
    /// taskOrder using the order before it is incremented below, so taskOrder 3 costs 60 and adds
    /// 60 wish points. Item mode removes or decrements the item with id SelectedID from the list
    /// for its category.
    /// </summary>
    void handleFinishTask(SCPackage packet)
    {
        if (isDirectFinish)
        {
            GameManager.Instance.UserInfo.diamond = GameManager.Instance.UserInfo.diamond - GetDirectFinishCost(starTreeStruct);
            GameManager.Instance.UserInfo.wishPoint += GetDirectFinishCost(starTreeStruct);
        }
        else
        {
            switch (currentTaskItemID / 100000)
            {
                case 11:
                    foreach (PBEquipListStruct item in GameManager.Instance.EquipInfoList.EquipInfoList)
                    {
                        if (item.id == SelectedID)
                        {
                            GameManager.Instance.EquipInfoList.EquipInfoList.Remove(item);
                            break;
                        }
                    }
                    break;
                case 13:
                    foreach (PBUserSkillList item in GameManager.Instance.SkillInfo.SkillList)
                    {
                        if (item.ID == SelectedID)
                        {
                            GameManager.Instance.SkillInfo.SkillList.Remove(item);
                            break;
                        }
                    }
                    break;
                case 14:
                    foreach (PBUserPropList item in GameManager.Instance.PropInfo.PropList)
                    {
                        if (item.ID == SelectedID)
                        {
                            // Stackable props and hero souls lose one from the stack, and the
                            // entry is removed when the count reaches zero.
                            item.Number--;
                            if (item.Number == 0)
                            {
                                GameManager.Instance.PropInfo.PropList.Remove(item);
                                break;
                            }
                        }
                    }
                    break;
                case 17:
                    foreach (PBUserHeroSoulList item in GameManager.Instance.PropInfo.HeroSoulList)
                    {
                        if (item.ID == SelectedID)
                        {
                            item.Number--;
                            if (item.Number == 0)
                            {
                                GameManager.Instance.PropInfo.HeroSoulList.Remove(item);
                                break;
                            }
                        }
                    }
                    break;
            }
        }

        // Experience is granted only below level 10: TaskExp × (vip/10 + 1), truncated, so TaskExp
        // 50 at vip 3 adds 65.
        if (currentLv < 10)
        {
            GameManager.Instance.StarTreeStruct.currentExp = GameManager.Instance.StarTreeStruct.currentExp + (int)GetRewardExp(starTreeItem, GameManager.Instance.UserInfo.vip);
        }
        GameManager.Instance.StarTreeStruct.taskPassTime = 0;
        // The config row is reloaded for the new level before the cooldown and task timing below
        // read PickTime and TimeVal.
        afterLv = GetGradeByCurrExp(GameManager.Instance.StarTreeStruct.currentExp);
        starTreeItem = GetExcelLocalStruct.GetStarTreeItem(afterLv);

        if (afterLv > currentLv)
        {
            //重置cd
            if (GameManager.Instance.StarTreeStruct.pickcd > GameManager.Instance.StarTreeStruct.pickPassTime)
            {
                GameManager.Instance.StarTreeStruct.pickcd = starTreeItem.PickTime / 1000;
                GameManager.Instance.StarTreeStruct.pickPassTime = 0;
                GameManager.Instance.ChangePickPassTime();
            }
            // When the parent page's HeroPage is the achievement page, the achievement task
            // counter grows by the number of levels gained.
            if (base.transform.parent.parent.gameObject.GetComponent<RuneLandPageControl>().HeroPage != null && base.transform.parent.parent.gameObject.GetComponent<RuneLandPageControl>().HeroPage.name == "AchievePage")
            {
                GetExcelLocalStruct.taskAddNum = GetExcelLocalStruct.taskAddNum + (afterLv - currentLv);
            }
        }

        //更改taskcd以及任务id
        if (starTreeStruct.taskOrder < 10)
        {
            GameManager.Instance.StarTreeStruct.taskcd = int.Parse(HeroCommonFunctions.GetStringsByString(starTreeItem.TimeVal, '|')[starTreeStruct.taskOrder - 1]) / 1000;
            GameManager.Instance.StarTreeStruct.taskOrder++;
            GameManager.Instance.StarTreeStruct.taskItemid = packet.body.submitItem.itemid;
            GameManager.Instance.ChangeTaskPassTime();
        }
        else
        {
            GameManager.Instance.StarTreeStruct.taskOrder = 0;
        }
        // The cloned atlas is released before SetPageUI redraws the task icon.
        if (GetExcelLocalStruct.cloneAlta != null)
        {
            DestroyImmediate(GetExcelLocalStruct.cloneAlta.gameObject, true);
            GetExcelLocalStruct.cloneAlta.spriteMaterial.mainTexture = null;
            GetExcelLocalStruct.cloneAlta = null;
        }
        // Reset before SetPageUI so the panel redraws in diamond mode and input is unlocked only
        // after the redraw.
        isDirectFinish = true;
        SetPageUI();
        isClick = true;
        activityMainPage.isCanClick = true;
    }

    /// <summary>
    /// Mirrors a successful pick: star chips grow by Fruits × GetStarNumByPick, truncated. For
    /// example Fruits 4, BaseNum 10 and AddRatio 20 below level 10 give 4 × 12 = 48. The pick
    /// cooldown then restarts from PickTime and the pick count goes up by one.
    /// </summary>
    void handlePickFruits()
    {
       
        GameManager.Instance.UserInfo.starChip = GameManager.Instance.UserInfo.starChip + (int)(starTreeItem.Fruits * (GetStarNumByPick(starTreeItem, starTreeStruct)));
        GameManager.Instance.StarTreeStruct.pickcd = starTreeItem.PickTime / 1000;
        GameManager.Instance.StarTreeStruct.pickFinishTimes++;
        GameManager.Instance.StarTreeStruct.pickPassTime = 0;
        GameManager.Instance.ChangePickPassTime();
        SetPageUI();
        isClick = true;
        activityMainPage.isCanClick = true;
    }

    /// <summary>
    /// Per-fruit pick effect: removes the finger hint, plays the pick sound and spawns a flying
    /// effect with its particle Animator disabled. FlyEffectControl gets the fruit's flyTarget
    /// child, the NumShow path and this page. HandlePickFruitEvent only starts it for fruits that
    /// have the finger child, which the first line relies on.
    /// </summary>
    IEnumerator CreateFruitEffect(GameObject parent)
    {
        Destroy(parent.transform.FindChild("t_dietu_17_01(Clone)").gameObject);
        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.caizhai);
       GameObject flyeffct = Instantiate(Resources.Load("Common/ui_2/t_feixing_02") as GameObject) as GameObject;
        flyeffct.transform.FindChild("Particle System").GetComponent<Animator>().enabled = false;
        flyeffct.transform.parent = parent.transform;
        flyeffct.transform.localPosition = Vector3.zero;
        flyeffct.transform.localScale = Vector3.one;
        ChangeObjectAndChildLayer(flyeffct, LayerMask.NameToLayer("Effect"));
        FlyEffectControl flyEffectControl = flyeffct.AddComponent<FlyEffectControl>();
        flyEffectControl.InitObject(parent.transform.FindChild("flyTarget").gameObject, commonNumShow, this);
        yield return 0;
    }

    /// <summary>
    /// Three fruit-panel states. With picks left and the cooldown running it shows the countdown, a
    /// grey button and the growth stage. With picks left and the cooldown over it shows an active
    /// button, ripe fruit and the red point. With the pick limit reached it shows a grey button and
    /// the limit text. The count label always uses a fixed "/3".
    /// </summary>
    void SetFruitUI()
    {
        if (starTreeStruct.pickFinishTimes < starTreeItem.PickNum)
        {
            if (GameManager.Instance.StarTreeStruct.pickcd - GameManager.Instance.StarTreeStruct.pickPassTime > 0)
            {
                // Remaining seconds split into parts, for example 3725 becomes 01:02:05 after the
                // zero padding below.
                GetCurrentCDTime(GameManager.Instance.StarTreeStruct.pickcd - GameManager.Instance.StarTreeStruct.pickPassTime);
                string hourStr = string.Empty;
                string minituteStr = string.Empty;
                string secondStr = string.Empty;

                if (hour < 10)
                {
                    hourStr = "0" + hour;
                }
                else
                {
                    hourStr = hour.ToString();
                }

                if (minitue < 10)
                {
                    minituteStr = "0" + minitue;
                }
                else
                {
                    minituteStr = minitue.ToString();
                }

                if (second < 10)
                {
                    secondStr = "0" + second;
                }
                else
                {
                    secondStr = second.ToString();
                }

                PickCDlable.text = hourStr + ":" + minituteStr + ":" + secondStr;
                pickBtnlable.spriteName = btnNoactive;
                GetObjectChildLable(PickCDlable.gameObject, "lable").text = "成熟剩余时间";
                // Stage by remaining seconds. With state1Time 3 and state2Time 6, remaining 7
                // shows stage 1, 4 shows stage 2 and 2 shows stage 3.
                if (starTreeStruct.pickcd - starTreeStruct.pickPassTime > state2Time)
                {
                    ChangeFruitSprite(fruitState1);
                }
                else if (starTreeStruct.pickcd - starTreeStruct.pickPassTime > state1Time && starTreeStruct.pickcd - starTreeStruct.pickPassTime < state2Time)
                {
                    ChangeFruitSprite(fruitState2);
                    ispickedAfter = false;
                }
                else if (starTreeStruct.pickcd - starTreeStruct.pickPassTime < state1Time)
                {
                    ChangeFruitSprite(fruitState3);
                }
                // The red point is toggled only when its state changes, since this runs every
                // frame.
                if (pickRedPoint.activeSelf)
                {
                    pickRedPoint.SetActive(false);
                }
            }
            else
            {
                pickBtnlable.spriteName = btnactive;
                GetObjectChildLable(PickCDlable.gameObject, "lable").text = "采摘次数";
                PickCDlable.text = starTreeStruct.pickFinishTimes + "/3";
                ChangeFruitSprite(fruitState3);
                if (!pickRedPoint.activeSelf)
                {
                    pickRedPoint.SetActive(true);
                }
            }
        }
        else
        {
            pickBtnlable.spriteName = btnNoactive;
            GetObjectChildLable(PickCDlable.gameObject, "lable").text = "已达上限";
            PickCDlable.text = starTreeStruct.pickFinishTimes + "/3";
            if (pickRedPoint.activeSelf)
            {
                pickRedPoint.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Redraws the task panel each frame. When taskOrder is 0 or above 10 it shows the all-done
    /// text. While the task countdown runs it shows a question-mark placeholder and the countdown.
    /// When the task is ready it shows the item, the reward and the button for the current
    /// completion mode.
    /// </summary>
    void SetNeedNews()
    {
        UISprite icon = GetObjectChildSprite(iconNews, "icon");
        UILabel iconName = GetObjectChildLable(iconNews, "name");
        UILabel costReward = finishReward.GetComponent<UILabel>();
        UISprite btnColor = GetObjectChildSprite(directBtn, "Background");
        UILabel gemsLabel = GetObjectChildLable(directBtn, "cost");
        UILabel btnLabel = GetObjectChildLable(directBtn, "Label");
        string hourStr = string.Empty;
        string minituteStr = string.Empty;
        string secondStr = string.Empty;
        if (starTreeStruct.taskOrder != 0 && starTreeStruct.taskOrder < 11)
        {
            if (starTreeStruct.taskcd - starTreeStruct.taskPassTime > 0)
            {
                GetCurrentCDTime(starTreeStruct.taskcd - starTreeStruct.taskPassTime);
                // Frame color index 0 and the common atlas placeholder are used while the next
                // task is hidden.
                iconNews.GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[0];
                icon.atlas = commonAlta;
                icon.spriteName = "altar_icon_wenhao";
                iconName.text = string.Empty;
                if (hour < 10)
                {
                    hourStr = "0" + hour;
                }
                else
                {
                    hourStr = hour.ToString();
                }

                if (minitue < 10)
                {
                    minituteStr = "0" + minitue;
                }
                else
                {
                    minituteStr = minitue.ToString();
                }

                if (second < 10)
                {
                    secondStr = "0" + second;
                }
                else
                {
                    secondStr = second.ToString();
                }

                costReward.text = "下个任务来临还有"+Environment.NewLine+hourStr + ":" + minituteStr + ":" + secondStr;
                finishReward2.SetActive(false);
                btnColor.spriteName = btnNoactive;
                gemsLabel.text = string.Empty;
                btnLabel.text = "直接完成";
                if (taskRedPoint.activeSelf)
                {
                    taskRedPoint.SetActive(false);
                }
            }
            // 完成
            else
            {
                // A ready task always gets the active button sprite; only the label and the cost
                // text depend on isDirectFinish.
                if (isDirectFinish)
                {
                    btnColor.spriteName = btnactive;
                    btnLabel.text = "直接完成";
                    gemsLabel.text = "消耗" + GetDirectFinishCost(starTreeStruct) + "钻石";
                }
                else
                {
                    btnColor.spriteName = btnactive;
                    btnLabel.text = "提交";
                    gemsLabel.text = string.Empty;
                }
                if (!taskRedPoint.activeSelf)
                {
                    taskRedPoint.SetActive(true);
                }
                // The VIP bonus shown is TaskExp × vip/10, so TaskExp 50 at vip 3 shows "+15".
                // This matches the extra part of GetRewardExp. At level 10 no exp is shown, only a
                // fixed bonus text.
                if (currentLv < 10)
                {
                    costReward.text = "完成后经验+" + starTreeItem.TaskExp;
                    finishReward2.SetActive(true);
                    finishReward2.GetComponent<UILabel>().text = ("+" + (starTreeItem.TaskExp * ((GameManager.Instance.UserInfo.vip / 10.0f))).ToString("f0") + "(vip加成)");
                }
                else
                {
                    costReward.text = "星力产出+10%";
                    finishReward2.SetActive(false);
                }

                // The icon, name and frame color come from the config table for the item category.
                // The frame index is Quality - 1, or Type - 1 for skills. In diamond mode the icon
                // is passed through GetGrayIconSprite.
                switch (currentTaskItemID / 100000)
                {
                    case 11:
                        PBEquipItem temp = GetExcelLocalStruct.GetPBEquipItem(currentTaskItemID);
                        icon.atlas = EquipAlta;
                        iconNews.GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[temp.Quality - 1];
                        icon.spriteName = temp.Icon.ToString();
                        iconName.text = temp.Name;
                        if (isDirectFinish)
                        {
                            GetExcelLocalStruct.GetGrayIconSprite(icon, temp.Icon.ToString(), string.Empty);
                        }
                        break;
                    case 13:
                        PBSkillItem tempSkill = GetExcelLocalStruct.GetSkillItem(currentTaskItemID);
                        icon.atlas = SkillAlta;
                        iconNews.GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[tempSkill.Type - 1];
                        icon.spriteName = tempSkill.Icon.ToString();
                        iconName.text = tempSkill.Name;
                        if (isDirectFinish)
                        {
                            GetExcelLocalStruct.GetGrayIconSprite(icon, tempSkill.Icon.ToString(), string.Empty);
                        }
                        break;
                    case 14:
                        PBItemProperty tempProp = GetExcelLocalStruct.GetPBItemProperty(currentTaskItemID);
                        icon.atlas = PropAlta;
                        icon.spriteName = tempProp.Icon.ToString();
                        iconName.text = tempProp.Name;
                        iconNews.GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[tempProp.Quality - 1];
                        if (isDirectFinish)
                        {
                            GetExcelLocalStruct.GetGrayIconSprite(icon, tempProp.Icon.ToString(), string.Empty);
                        }
                        break;
                    case 17:
                        PBHeroSoulProperty tempHeroSoul = GetExcelLocalStruct.GetHeroSoulItem(currentTaskItemID);
                        icon.atlas = SoulAlta;
                        icon.spriteName = tempHeroSoul.Icon.ToString();
                        iconName.text = tempHeroSoul.Name;
                        iconNews.GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[tempHeroSoul.Quality - 1];
                        if (isDirectFinish)
                        {
                            GetExcelLocalStruct.GetGrayIconSprite(icon, tempHeroSoul.Icon.ToString(), string.Empty);
                        }
                        break;
                    default:
                        Debug.LogError("There is no itemid " + currentTaskItemID);
                        break;
                }
            }
        }
        else
        {
            // No task left: same placeholder as the countdown state plus the all-done text.
            iconNews.GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[0];
            icon.atlas = commonAlta;
            icon.spriteName = "altar_icon_wenhao";
            iconName.text = string.Empty;
            costReward.text = "今日已完成所有任务";
            btnColor.spriteName = btnNoactive;
            gemsLabel.text = string.Empty;
            if (taskRedPoint.activeSelf)
            {
                taskRedPoint.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The pick handler goes on the Background sprite's parent so the tapped object is named
    /// "PickBtn" and matches its case in BtnEventControl.
    /// </summary>
    void AddBtnEvent()
    {
        UIEventListener.Get(iconNews).onClick = BtnEventControl;
        UIEventListener.Get(directBtn).onClick = BtnEventControl;
        UIEventListener.Get(pickBtnlable.transform.parent.gameObject).onClick = BtnEventControl;
        UIEventListener.Get(GameObject.Find(commonTreePath + "RuleBtn")).onClick = BtnEventControl;
    }

    /// <summary>
    /// Applies a growth sprite to every fruit in fruitsObject. For the ripe sprite it adds the
    /// shine once per fruit; Instantiate names the copy with "(Clone)", which JudgeHasChild checks
    /// to avoid duplicates. It adds the finger hint only when the pick cooldown is over. The
    /// stage-1 sprite removes the shine again.
    /// </summary>
    void ChangeFruitSprite(string spriteName)
    {
        foreach (GameObject item in fruitsObject)
        {
            GetObjectChildSprite(item, "fruitState").spriteName = spriteName;
            //ripe
            if (spriteName == fruitState3)
            {
                if (!JudgeHasChild(item, "t_dietu_01_01(Clone)"))
                {
                    GameObject shine = Instantiate(fruitEffect) as GameObject;
                    shine.transform.parent = item.transform;
                    shine.transform.localPosition = Vector3.zero;
                    shine.transform.localScale = Vector3.one;
                }
                if (starTreeStruct.pickcd - starTreeStruct.pickPassTime <= 0 && !JudgeHasChild(item, "t_dietu_17_01(Clone)"))
                {
                    GameObject finger = Instantiate(Resources.Load("Common/ui_2/t_dietu_17_01")) as GameObject;
                    finger.transform.parent = item.transform;
                    finger.transform.localPosition = Vector3.zero;
                    finger.transform.localScale = Vector3.one;
                    ChangeObjectAndChildLayer(finger, LayerMask.NameToLayer("Effect"));
                }
            }
            else if (spriteName == fruitState1)
            {
                if (JudgeHasChild(item, "t_dietu_01_01(Clone)"))
                {
                    Destroy(item.transform.FindChild("t_dietu_01_01(Clone)").gameObject);
                }
            }
        }
    }
    /// <summary>
    /// Checks direct children only, by exact name.
    /// </summary>
    bool JudgeHasChild(GameObject parent, string childName)
    {
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            if (parent.transform.GetChild(i).name == childName)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Rebuilds the fruit list from the six fixed slots; AddOnefruitTogroup decides which of them
    /// the current level shows.
    /// </summary>
    void AddAllFruit()
    {
        fruitsObject.Clear();
        AddOnefruitTogroup(GameObject.Find(commonTreePath + "Fruits/fruit1"));
        AddOnefruitTogroup(GameObject.Find(commonTreePath + "Fruits/fruit2"));
        AddOnefruitTogroup(GameObject.Find(commonTreePath + "Fruits/fruit3"));
        AddOnefruitTogroup(GameObject.Find(commonTreePath + "Fruits/fruit4"));
        AddOnefruitTogroup(GameObject.Find(commonTreePath + "Fruits/fruit5"));
        AddOnefruitTogroup(GameObject.Find(commonTreePath + "Fruits/fruit6"));
    }

    /// <summary>
    /// A slot is shown when its name contains any of the numbers 1..Fruits. With Fruits 4, fruit3
    /// matches at i = 2 and fruit5 never matches, so it is neither added nor has its sprite
    /// enabled. The starting stage is measured from PickTime rather than pickcd, and slots at the
    /// pick limit start in stage 1 without shine.
    /// </summary>
    void AddOnefruitTogroup(GameObject fruit)
    {
        for (int i = 0; i < starTreeItem.Fruits; i++)
        {
            if (fruit.name.Contains((i + 1).ToString()))
            {
                fruitsObject.Add(fruit);
                GetObjectChildSprite(fruit, "fruitState").enabled = true;
                if (starTreeStruct.pickFinishTimes < starTreeItem.PickNum)
                {
                    if ((starTreeItem.PickTime / 1000 - starTreeStruct.pickPassTime) > state2Time)
                    {
                        GetObjectChildSprite(fruit, "fruitState").spriteName = fruitState1;
                    }
                    else if (((starTreeItem.PickTime / 1000 - starTreeStruct.pickPassTime) > state1Time) && (starTreeItem.PickTime / 1000 - starTreeStruct.pickPassTime)<state2Time)
                    {
                        GetObjectChildSprite(fruit, "fruitState").spriteName = fruitState2;
                    }
                    else if ((starTreeItem.PickTime / 1000 - starTreeStruct.pickPassTime)<state1Time)
                    {
                        GetObjectChildSprite(fruit, "fruitState").spriteName = fruitState3;
                    }
                }
                else
                {
                    GetObjectChildSprite(fruit, "fruitState").spriteName = fruitState1;
                    if (JudgeHasChild(fruit, "t_dietu_01_01(Clone)"))
                    {
                        Destroy(fruit.transform.FindChild("t_dietu_01_01(Clone)").gameObject);
                    }
                }
                UIEventListener.Get(fruit).onClick = BtnEventControl;
                return;
            }
        }
    }

    /// <summary>
    /// Splits seconds into hours, minutes and seconds. Negative input clamps each part to 0, for
    /// example -5 gives 00:00:00.
    /// </summary>
    void GetCurrentCDTime(int totalSeconds)
    {

        hour = totalSeconds / 3600;
        minitue = (totalSeconds % 3600) / 60;
        second = totalSeconds % 3600 % 60;
        if (hour <= 0)
        {
            hour = 0;
        }
        if (minitue <= 0)
        {
            minitue = 0;
        }
        if (second <= 0)
        {
            second = 0;
        }
    }

    /// <summary>
    /// Stars per fruit: BaseNum × (1 + AddRatio/100) below level 10. At level 10 taskOrder × 0.1 is
    /// added inside the factor, so BaseNum 10, AddRatio 20 and taskOrder 3 give 10 × 1.5 = 15.
    /// </summary>
    float GetStarNumByPick(PBStarTreeProperty startree, PBStarTreeStruct startreeStruct)
    {
        if (currentLv < 10)
        {
            return startree.BaseNum * (1 + (startree.AddRatio / 100.0f));
        }
        else
        {
            return startree.BaseNum * (1 + (startree.AddRatio / 100.0f) + GetExtraGain(startreeStruct));
        }
    }
    /// <summary>
    /// Sets the layer on the object and, recursively, on every descendant, so effect particles
    /// render on the Effect layer.
    /// </summary>
    void ChangeObjectAndChildLayer(GameObject parent, int layer)
    {
        parent.layer = layer;
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            parent.transform.GetChild(i).gameObject.layer = layer;
            if (parent.transform.GetChild(i).childCount > 0)
            {
                ChangeObjectAndChildLayer(parent.transform.GetChild(i).gameObject, layer);
            }
        }
    }
    /// <summary>
    /// Task experience with the VIP multiplier 1 + vip/10, for example vip 3 gives 1.3 × TaskExp.
    /// </summary>
    float GetRewardExp(PBStarTreeProperty startreeItem, int vip)
    {
        return startreeItem.TaskExp * ((vip / 10.0f) + 1);
    }

    /// <summary>
    /// Diamond cost grows with the task order: 20 at order 1 and 200 at order 10.
    /// </summary>
    int GetDirectFinishCost(PBStarTreeStruct startreeStruct)
    {
        return 20 * startreeStruct.taskOrder;
    }


    /// <summary>
    /// Level-10 pick bonus: 0.1 per current task order.
    /// </summary>
    float GetExtraGain(PBStarTreeStruct startreeStruct)
    {
        return (startreeStruct.taskOrder * 0.1f);
    }
    /// <summary>
    /// Finds the widgets by full path with GameObject.Find, which does not return inactive objects;
    /// a missing widget would fail at its first use.
    /// </summary>
    void GetObjects()
    {
        numlable = GameObject.Find(commonNumShow + "num");
        progress = GameObject.Find(commonNumShow + "Progress Bar");
        nextNum = GameObject.Find(commonNumShow + "Nextnum");
        iconNews = GameObject.Find(commonNeedShow + "iconFrame");
        directBtn = GameObject.Find(commonNeedShow + "DirectFinishBtn");
        finishReward = GameObject.Find(commonNeedShow + "reward");
        finishReward2 = GameObject.Find(commonNeedShow + "reward/lvReward");
        pickBtnlable = GameObject.Find(commonTreePath + "PickBtn/Background").GetComponent<UISprite>();
        PickCDlable = GameObject.Find(commonTreePath + "CDTime").GetComponent<UILabel>();
    }

    /// <summary>
    /// Level from total experience using the ReachExp thresholds in table order; it also sets
    /// SurplusExp. With thresholds 100 and 250, exp 180 returns 1 with SurplusExp 80, and exp 250
    /// returns 2 with SurplusExp 0. Exp below the first threshold returns 0 with SurplusExp equal
    /// to the exp. If no entry decides, it returns 10 and measures the surplus from entry 10.
    /// </summary>
    int GetGradeByCurrExp(int currentExp)
    {
        for (int i = 0; i < GameManager.Instance.LocalStarTree.StarTreeList.Count; i++)
        {
            if (currentExp < GameManager.Instance.LocalStarTree.StarTreeList[i].ReachExp)
            {
                if (i == 0)
                {
                    SurplusExp = currentExp;
                    return i;
                }
                SurplusExp = currentExp - GameManager.Instance.LocalStarTree.StarTreeList[i - 1].ReachExp;
                return i;
            }
            else if (currentExp == GameManager.Instance.LocalStarTree.StarTreeList[i].ReachExp)
            {
                SurplusExp = 0;
                return i + 1;
            }
        }

        SurplusExp = currentExp - GameManager.Instance.LocalStarTree.StarTreeList[10].ReachExp;
        return 10;
    }

    UILabel GetObjectChildLable(GameObject parent, string childName)
    {
        return parent.transform.FindChild(childName).GetComponent<UILabel>();
    }

    UISprite GetObjectChildSprite(GameObject parent, string childName)
    {
        return parent.transform.FindChild(childName).GetComponent<UISprite>();
    }

    /// <summary>
    /// Server success dispatch. A pick starts the fruit effects and local update, then hands off
    /// the step-5 guide. A submit first reopens the pick overlay if the guide is at step 4, then
    /// applies the task result. A guide update advances the step and continues the flow: step 3
    /// opens the cost prompt and step 5 sends the deferred pick request. Any other message only
    /// unlocks input.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
    {
        XTool.XDebug.Log("onMessageSuccessCallback :"+name);
        switch (name)
        {
            case NET_MSG_NAME.STAR_TREE_PICK_FRUIT:
            {
                StartCoroutine(HandlePickFruitEvent());
                starTreeEvent_6_1();
            }
            break;
        case NET_MSG_NAME.STAR_TREE_SUBMIT_QUEST:
            if (FunctionGuideControl.guideType == 2 && FunctionGuideControl.guideStep == 4) {
                    starTreeEvent_5_1();
                }
            handleFinishTask(packet);
            break;
        case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
                starTreeEvent_commonMethod();
                XTool.XDebug.Log("currentTye:"+FunctionGuideControl.guideType+"current step:"+FunctionGuideControl.guideStep);
                // The step was just advanced by starTreeEvent_commonMethod, so 3 here means the
                // request from starTreeEvent_3_2 succeeded and 5 means the one from
                // starTreeEvent_5_2 did.
                if (FunctionGuideControl.guideStep == 3)
                {
                    GameObject promptBox = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
                    promptBox.AddComponent<BoxCollider>().size = new Vector3(1024, 614, 0);
                    promptBox.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("是否需要消耗" + GetDirectFinishCost(starTreeStruct) + "钻石，立刻完成此次任务？");
                    promptBox.GetComponent<PromptBoxPageControl>().lastPage = gameObject;
                    promptBox.name = "CostGemText";
                }
                else if (FunctionGuideControl.guideStep == 5) {
                    GameManager.Instance.NetworkManager.SendStarTreeOpReq(CS_CMD.CS_REQ_CMD_STAR_TREE_PICK_FRUIT, 0, 0, 0);
                isClick = false;
                activityMainPage.isCanClick = false;
                  }     
            break;
        default:
                isClick = true;
                activityMainPage.isCanClick = true;
                break;
        }
    }

    //持续步骤的
    void starTreeEvent_commonMethod() {
        // Advances the local guide step and the matching GuideInfo counter by one for the first
        // entry of the current guide type, then removes the overlay and re-shows the guided
        // button.
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.StarTree)
        {
            for (int i = 0; i < GameManager.Instance.GuideInfo.oneguide.Count; i++)
            {
                if (GameManager.Instance.GuideInfo.oneguide[i].type == FunctionGuideControl.guideType)
                {
                    GameManager.Instance.GuideInfo.oneguide[i].num++;
                    FunctionGuideControl.guideStep++;
                    break;
                }
            }
            if (FunctionGuideControl.guidePage != null)
            {
                DestroyImmediate(FunctionGuideControl.guidePage);
            }
            if (FunctionGuideControl.guideBtn != null)
            {
                FunctionGuideControl.guideBtn.SetActive(true);
            }
        }
    }

    /// <summary>
    /// StartCoroutine runs each CreateFruitEffect up to its first yield right away. The finger
    /// hints are therefore consumed and the fly effects spawned before handlePickFruits restarts
    /// the cooldown and redraws the fruits.
    /// </summary>
    IEnumerator HandlePickFruitEvent()
    {
        foreach (GameObject item in fruitsObject)
        {
            if (JudgeHasChild(item, "t_dietu_17_01(Clone)"))
            {
                StartCoroutine(CreateFruitEffect(item));
            }
        }
        handlePickFruits();
        yield return null;
    }

    /// <summary>
    /// Failed pick or submit requests unlock input again; a failed guide update leaves the lock
    /// unchanged.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.STAR_TREE_PICK_FRUIT:
                isClick = true;
                activityMainPage.isCanClick = true;
                Debug.Log(" pick fruit error");
                break;
            case NET_MSG_NAME.STAR_TREE_SUBMIT_QUEST:
                isClick = true;
                activityMainPage.isCanClick = true;
                Debug.Log(" task error ");
                break;
            case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
                break;
            default:
                break;
        }
    }
}
