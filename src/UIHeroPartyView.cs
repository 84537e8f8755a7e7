/*
 * Runs the hero party screen as the view part of a model–control pair. Awake adds the model and
 * control as components on this object, registers this view as all three model observer kinds, and
 * looks up the storage and scroll view by scene path. Start passes view and model to the control.
 * The model then calls UpdataHeroUI, UpdataLuckUI or UpdataHeroListUI, which rebuild the hero
 * grid, party storage, luck icons and battle total from model data, while clicks and drops go
 * straight to the control. Novice-guide steps keyed on NewlbeLeadStruct.currentID move highlight
 * panels between buttons and save progress to PlayerPrefs, and the last step swaps this panel for
 * the checkpoint panel.
 */
using UnityEngine;
using System.Collections.Generic;
using XTool;

public class UIHeroPartyView : MonoBehaviour,IHeroPartyObserve,IHeroLuckObserver,IHeroListObserver 
{
    /// <summary>
    /// Both are added as components in InitMVC during Awake and set to null again in ClearAll when
    /// the object is destroyed.
    /// </summary>
    private IHeroPartyModel model;
    private IHeroPartyControl control;
    //UI控件挂载变量
    public UILabel txtTotalBattleNum;
    public UILabel txtLuckType;
    public UISprite tgFront;
    public UISprite tgMiddle;
    public UISprite tgBehind;
    public GameObject btnQuick;
    public GameObject btnBattle;
    public GameObject btnHelp;
    public GameObject btnClose;

    /// <summary>
    /// ToggleEventControl maps each value to whichever of the three formation sprites is
    /// highlighted.
    /// </summary>
    public enum HeroButtonEvent
    {
        FrontEvent,
        MiddleEvent,
        BehindEvent,
    }

    private UIHeroStorage heroStorage;
    private UIScrollView scrollView;

    private GameObject scrollArea;
    /// <summary>
    /// Both paths are resolved with GameObject.Find in InitUI, so the panel must exist under this
    /// exact instantiated name and be active when Awake runs.
    /// </summary>
    private string uiheroStorage_path = "TeamPanel(Clone)/FramePanel/Frame/Frame1/HeroStorage";
    private string scrollView_path = "TeamPanel(Clone)/FramePanel/Frame/Frame2/Scroll View";
    /// <summary>
    /// Grid items built by InitHeroList, kept so the next refresh can destroy them before
    /// rebuilding.
    /// </summary>
    private List<GameObject> heroListObj = new List<GameObject>();
    //用来记录缘分所以对应的实例化物体
    private List<GameObject> luckListObj = new List<GameObject>();

    //新手引导队伍界面层
    private GameObject leadPanel;
    //之前的界面，传回引导接触后继续加载
    public GameObject mainObject;

    /// <summary>
    /// InitMVC must run before InitUI, because the model and control have to exist before buttons
    /// are wired to forward to the control.
    /// </summary>
    void Awake()
    {
        ChannelManager.Instance.profilerTool.ModelObserve(ProfilerTools.ModelName.Team);
        gameObject.AddComponent<Adapter>();

        this.InitMVC();
        this.InitUI();
    }

    void Start()
    {
        // Called in Start rather than Awake, so the model, control and all UI references are
        // already set when the control receives them.
        control.Init(this, model);

        // The guide logic runs only when the guide struct exists and isNewlbeLead is nonzero.
        if (GameManager.Instance.NewlbeLeadStruct != null && GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0) 
        {
            // With no heroes at all, the guide jumps to step 51, stores it under "NewLead" plus
            // the user id string, reports it to the server and ends the guide.
            if (GameManager.Instance.HeroInfoList.HeroListInfo.Count <= 0) 
            {
								//上阵一个英雄
                GameManager.Instance.NewlbeLeadStruct.currentID = 51;
                PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);

                GameManager.Instance.NetworkManager.SendNewGuidInfo(51);

                PlayerOpenFucHelp.HandleNewLeadEnd();
            }
            else 
            {
                //进入页面没有任何跳转，就立即开始
                if (model.isHasFrontHero()) 
                {
                    Debug.Log(model.isHasFrontHero() + "  istrue ");
                    // At step 10 with a front hero present, the guide hand is tweened along a
                    // four-point path instead of opening a new guide panel.
                    if (GameManager.Instance.NewlbeLeadStruct.currentID == 10)
                    {
                        Vector3[] path = new Vector3[4];
                        // Takes the first sibling whose name contains "HeroItem", matching the
                        // "HeroItem" + index names that InitHeroList gives the grid items.
                        for (int i = 0; i < PlayerOpenFucHelp.newLeadFather.transform.parent.childCount; i++)
                        {
                            if (PlayerOpenFucHelp.newLeadFather.transform.parent.GetChild(i).name.Contains("HeroItem"))
                            {
                                // Item position relative to the copy button. For example, an item
                                // at (300, 50, 0) and a button at (100, 20, 0) give temp (200, 30,
                                // 0), so path[0] becomes (116, 30, 0).
                                Vector3 temp=PlayerOpenFucHelp.newLeadFather.transform.parent.GetChild(i).localPosition- PlayerOpenFucHelp.newCopyBtn.transform.localPosition;
                                path[0] = new Vector3(temp.x-84, temp.y, temp.z);
                                // The first three points are identical, so the motion runs from
                                // that point to the zero end point. If no HeroItem is found, all
                                // four points stay at the default zero.
                                path[1] = path[0];
                                path[2] = path[0];
                                break;
                            }
                        }

                        path[3] = Vector3.zero;
                        // setLoopClamp repeats the two-second move without end.
                        LeanTween.moveLocal(PlayerOpenFucHelp.newLeadBtn, path, 2f).setLoopClamp();

                    }
                    else 
                    {
                        this.InitNewPlayerLead();
                    }
                }
                else if (GameManager.Instance.NewlbeLeadStruct.currentID == 10)
                {
                    GameManager.Instance.NewlbeLeadStruct.currentID = 11;
                    GetExcelLocalStruct.newleaedObject.SetActive(true);
                    GameObject NewLeadPanelobj = GameObject.Find("NewLeadPanel");
                    if (NewLeadPanelobj != null)
                    {
                        // Removed immediately rather than at frame end, so it is already gone when
                        // InitNewPlayerLead creates the new guide panel.
                        GameObject.DestroyImmediate(NewLeadPanelobj);
                        NewLeadPanelobj = null;
                    }
                    this.InitNewPlayerLead();
                }
                else
                {
                    this.InitNewPlayerLead();
                }
            }
        }
    }

    /// <summary>
    /// Full refresh: the grid and storage are rebuilt first, then the luck icons and battle total.
    /// </summary>
    public void UpdataHeroUI()
    {
        this.InitHeroList();
        this.InitHeroParty();

        this.InitLuckType();
        this.InitBattleNum();
    }

    /// <summary>
    /// A luck change only affects the luck icons and the total, so the grid and storage are left as
    /// they are.
    /// </summary>
    public void UpdataLuckUI()
    {
        this.InitLuckType();
        this.InitBattleNum();
    }

    public void UpdataHeroListUI()
    {
        this.InitHeroList();
    }

    //初始化MVC
    private void InitMVC()
    {
        //注册MVC
        model = gameObject.AddComponent<UIHeroPartyModel>();
        control = gameObject.AddComponent<UIHeroPartyControl>();

        //设置MVC之间关系
        model.RegisterObserver((IHeroPartyObserve)this);
        model.RegisterObserver((IHeroLuckObserver)this);
        model.RegisterObserver((IHeroListObserver)this);
    }

    //初始化当前界面组件变量
    private void InitUI()
    {
        heroStorage = GameObject.Find(uiheroStorage_path).GetComponent<UIHeroStorage>();
        scrollView = GameObject.Find(scrollView_path).GetComponent<UIScrollView>();
        // The scroll view's parent serves as the drop target that InitButton wires.
        scrollArea = scrollView.transform.parent.gameObject;

        //初始化按钮
        this.InitButton();
    }

    /// <summary>
    /// Rebuilds the grid from the model's hero group list: old items are destroyed, one slot prefab
    /// is added per hero, and the grid is relaid out.
    /// </summary>
    private void InitHeroList()
    {
        List<UIHeroPartyData> heroList = new List<UIHeroPartyData>();
        model.LoadHeroGroupList(ref heroList);
       
        Transform trans = scrollView.transform.FindChild("Grid");
        for (int i = 0; i < heroListObj.Count; i++)
        {
            // Destroyed immediately so Reposition later in this call no longer counts the old
            // children.
            GameObject.DestroyImmediate(heroListObj[i]);
        }
        heroListObj.Clear();
        // With an empty list no items are built. An active guide takes the same jump to step 51 as
        // in Start.
        if (heroList == null || heroList.Count == 0)
        {
            XDebug.Log("此组没有对应的英雄数据");
            if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
            {
                //上阵一个英雄
                GameManager.Instance.NewlbeLeadStruct.currentID = 51;
                PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);

                GameManager.Instance.NetworkManager.SendNewGuidInfo(51);

                PlayerOpenFucHelp.HandleNewLeadEnd();
            }

            return;
        }
        
        GameObject itemprefab = (GameObject)Resources.Load("Prefabs/DoubtfulPage/HeroItemSlot", typeof(GameObject));
        for (int j = 0, max = heroList.Count; j < max; j++)
        {
            GameObject heroObj = NGUITools.AddChild(trans.gameObject, itemprefab);
            heroObj.transform.name = "HeroItem" + j;
            heroObj.GetComponent<UIHeroItemSlot>().Init(heroList[j]);
            heroListObj.Add(heroObj);
            //新手指引关于heroItem的
            if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0 && heroList.Count > 0 && heroList[j].Group == 1)
            {
                if (GameManager.Instance.NewlbeLeadStruct.currentID == 10)
                {
                    PlayerOpenFucHelp.copyHeroItem = heroObj;

                    // Records the grid as the item's parent before the item is reparented to the
                    // guide panel.
                    PlayerOpenFucHelp.parentCopyObject = heroObj.transform.parent.gameObject;
                    NGUITools.SetLayer(heroObj, LayerMask.NameToLayer("Effect"));

                    NGUITools.SetLayer(GameObject.Find("NewLeadPanel"), LayerMask.NameToLayer("Effect"));


                    heroObj.transform.parent = GameObject.Find("NewLeadPanel").transform;
                    #region
                    // Scales the moved item only when ScaX < ScaY. With Size 0.8, a local position
                    // of (200, 0, 0) becomes (160, 0, 0) and the scale shrinks by the same factor.
                    if (FitScreen.ScaX < FitScreen.ScaY)
                    {
                        heroObj.transform.localPosition = heroObj.transform.localPosition * FitScreen.Size;
                        heroObj.transform.localScale = heroObj.transform.localScale * FitScreen.Size;
                    }
                    #endregion
                }
            } 
        }


        // Lays out the remaining children and returns the scroll view to its start position.
        trans.GetComponent<UIGrid>().Reposition();
        scrollView.ResetPosition();


        trans = null;
        itemprefab = null;
        heroList = null;
    }

    /// <summary>
    /// Hands the party list to the storage widget and publishes its count in the static
    /// UIItemSlot.AddHeroNum.
    /// </summary>
    private void InitHeroParty()
    {
        List<UIHeroPartyData> heroPartyList = new List<UIHeroPartyData>();
        model.LoadAddHeroList(ref heroPartyList);
        heroStorage.InitStorageData(heroPartyList);

        UIItemSlot.AddHeroNum = heroPartyList.Count;
    }

    private void InitBattleNum()
    {
        int allBattleNum = 0;
        // The total is filled by the model through the ref parameter and shown as plain text.
        model.LoadAddHeroBattleCount(ref allBattleNum);
        txtTotalBattleNum.text = allBattleNum.ToString();
    }

    /// <summary>
    /// Replaces the luck icons with at most four new ones, or shows a hint text when the model
    /// returns no luck entries.
    /// </summary>
    private void InitLuckType()
    {
        List<GameData.PBLuckProperty> heroLuck = new List<GameData.PBLuckProperty>();
        model.LoadAddHeroLuck(ref heroLuck);

        //先清除原来的实例化物体
        for (int j = 0, max = luckListObj.Count; j < max; j++)
        {
            GameObject.DestroyImmediate(luckListObj[j]);
        }
        luckListObj.Clear();
        if (heroLuck.Count > 0)
        {
            // The label text is cleared so only the icons added as its children show.
            txtLuckType.text = string.Empty;
            
            GameObject itemprefab = (GameObject)Resources.Load("Prefabs/DoubtfulPage/LuckType", typeof(GameObject));
            // The cap of four places icons at x = -250, -110, 30 and 170. Further entries are not
            // shown.
            for (int i = 0, max = heroLuck.Count; i < max && i < 4; i++)
            {
                GameObject luckObj = NGUITools.AddChild(txtLuckType.gameObject, itemprefab);
                luckObj.transform.localPosition = new Vector3(-250 + 140 * i, -3.64f, 0);
                luckObj.transform.name = "LuckType";
                luckObj.GetComponent<UIHeroLuckItem>().InitLuckUI(heroLuck[i]);

                // Clicking a luck icon is sent to the control just like the panel buttons.
                UIEventListener.Get(luckObj).onClick = OnButtonCallback;

                luckListObj.Add(luckObj);
            }
            itemprefab = null;
        }
        else
        {
            // Fixed hint text shown when the model returns no luck entries.
            txtLuckType.text = "尚未触发缘分队形";
        }
    }

    private void InitButton()
    {
        // Dropping a dragged object onto the scroll area is passed to the control with both
        // objects.
        UIEventListener.Get(scrollArea).onDrop = this.OnDropEvent;

        UIEventListener.Get(tgFront.gameObject).onClick = this.OnButtonCallback;
        UIEventListener.Get(tgMiddle.gameObject).onClick = this.OnButtonCallback;
        UIEventListener.Get(tgBehind.gameObject).onClick = this.OnButtonCallback;

        UIEventListener.Get(btnQuick).onClick = this.OnButtonCallback;
        UIEventListener.Get(btnBattle).onClick = this.OnButtonCallback;
        UIEventListener.Get(btnHelp).onClick = this.OnButtonCallback;
        UIEventListener.Get(btnClose).onClick = this.OnButtonCallback;
    }

    /// <summary>
    /// Only forwards the click, so the control decides the action from which object was clicked.
    /// </summary>
    private void OnButtonCallback(GameObject go)
    {
        control.OnButtonCallback(go);
    }

    private void OnDropEvent(GameObject go, GameObject draggedObject)
    {
        control.OnDropEvent(go, draggedObject);
    }

    /// <summary>
    /// Exactly one of the three sprites gets "doubtful_btn_anniu1" and the other two get
    /// "doubtful_btn_anniu2".
    /// </summary>
    public void ToggleEventControl(HeroButtonEvent btnEvent)
    {
        switch (btnEvent)
        {
            case HeroButtonEvent.FrontEvent:
                tgFront.spriteName = "doubtful_btn_anniu1";
                tgMiddle.spriteName = "doubtful_btn_anniu2";
                tgBehind.spriteName = "doubtful_btn_anniu2";
                break;
            case HeroButtonEvent.MiddleEvent:
                tgFront.spriteName = "doubtful_btn_anniu2";
                tgMiddle.spriteName = "doubtful_btn_anniu1";
                tgBehind.spriteName = "doubtful_btn_anniu2";
                break;
            case HeroButtonEvent.BehindEvent:
                tgFront.spriteName = "doubtful_btn_anniu2";
                tgMiddle.spriteName = "doubtful_btn_anniu2";
                tgBehind.spriteName = "doubtful_btn_anniu1";
                break;
        }
    }

    /// <summary>
    /// After unregistering and dropping references, UnloadUnusedAssets frees Resources-loaded
    /// prefabs that nothing references any more.
    /// </summary>
    private void OnDestroy()
    {
        this.model.UnRegisterObserver((IHeroPartyObserve)this);
        this.ClearAll();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Drops every held reference, so nothing on this destroyed view keeps UI objects or lists
    /// alive.
    /// </summary>
    private void ClearAll()
    {
        this.model = null;
        this.control = null;
        this.mainObject = null;

        this.uiheroStorage_path = null;
        this.scrollView_path = null;

        this.txtTotalBattleNum = null;
        this.txtLuckType = null;

        this.tgFront = null;
        this.tgMiddle = null;
        this.tgBehind = null;

        this.btnQuick = null;
        this.btnBattle = null;
        this.btnHelp = null;
        this.btnClose = null;

        this.heroStorage = null;
        this.scrollView = null;
        this.scrollArea = null;

        this.leadPanel = null;

        this.heroListObj = null;
        this.luckListObj = null;
    }


    //新手引导部分，进入战斗或者快速创建英雄下阵之后的
    public void InitNewPlayerLead()
    {
        // Acts only at guide step 11. All colliders under the panel are disabled, then only
        // btnQuick's is enabled again, so it is the one clickable button.
        if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
        {
            if (GameManager.Instance.NewlbeLeadStruct.currentID == 11)
            {
                control.SetBoxColliderActive("TeamPanel(Clone)", false);
                btnQuick.GetComponent<BoxCollider>().enabled = true;
                GetExcelLocalStruct.newleaedObject = btnQuick;
                // The guide panel is built around btnQuick on the Player layer, with text fetched
                // for the current step. The click on its copy is routed to the control, and the
                // original button is hidden.
                leadPanel = HeroCommonFunctions.CreatNewLeadPanel(btnQuick, LayerMask.NameToLayer("Player"), GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
                UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = this.OnButtonCallback;
                GetExcelLocalStruct.newleaedObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Handles the quick-create guide click: the hand and text return to newLeadFather, the copy is
    /// destroyed, the step is saved and advanced, and btnBattle gets the next guide panel.
    /// </summary>
    public void NewPlayerLeadCallbackForQulick(GameObject Button)
    {
        if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
        {
            Button.GetComponent<BoxCollider>().enabled = false;
            PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
            PlayerOpenFucHelp.newLeadTxt.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
            Destroy(PlayerOpenFucHelp.newCopyBtn);
            GetExcelLocalStruct.newleaedObject.SetActive(true);
            // Saves the step just finished before incrementing. For example, at 11 it stores 11,
            // currentID becomes 12, and the new panel text is fetched for 12.
            PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
            GameManager.Instance.NewlbeLeadStruct.currentID++;
            #region
            btnBattle.GetComponent<BoxCollider>().enabled = true;
            GetExcelLocalStruct.newleaedObject = btnBattle;

            //创建好我们的新手指引UI界面。
            leadPanel = HeroCommonFunctions.CreatNewLeadPanel(btnBattle, LayerMask.NameToLayer("Effect"), GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));

            UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = this.OnButtonCallback;
            // The new copy's Animator is switched off, so the highlighted battle button does not
            // animate.
            PlayerOpenFucHelp.newCopyBtn.GetComponent<Animator>().enabled = false;

            GetExcelLocalStruct.newleaedObject.SetActive(false);
            // Profiler tracking moves from Story11 to Story12 in step with the guide.
            ChannelManager.Instance.profilerTool.FinishStoryLevel(ProfilerTools.NewHandStoryLevel.Story11);
            ChannelManager.Instance.profilerTool.StartStoryLevel(ProfilerTools.NewHandStoryLevel.Story12);
            #endregion
        }
    }

    /// <summary>
    /// Handles the battle guide click: it restores the guide hand, saves and advances the step,
    /// then replaces this panel with the checkpoint panel.
    /// </summary>
    public void NewPlayerLeadCallbackForBattle()
    {
        if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
        {
            PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
            PlayerOpenFucHelp.newLeadTxt.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
            GetExcelLocalStruct.newleaedObject.SetActive(true);
            Destroy(PlayerOpenFucHelp.newCopyBtn);
            PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
            GameManager.Instance.NewlbeLeadStruct.currentID++;
            #region
            //先还原新手指引中为我们进行过一系列操作的prefab实例

            #region
            NGUITools.SetActive(gameObject, false);
            // The checkpoint panel is loaded under the UI camera and given mainObject as HeroPage,
            // so that screen can return to the previous one.
            GameObject checkpointPrefab = GameTool.Tool.LoadPrefab("Prefabs/CheckPointPage/CheckPointPanel", GameObject.Find("UI Root/Camera").transform);
            checkpointPrefab.GetComponent<CheckPointPageControl>().HeroPage = mainObject;
            // Immediate destruction runs OnDestroy and ClearAll at once. The profiler calls that
            // follow use no fields of this view.
            NGUITools.DestroyImmediate(gameObject);
           
            #endregion


            #endregion     
            ChannelManager.Instance.profilerTool.FinishStoryLevel(ProfilerTools.NewHandStoryLevel.Story12);
            ChannelManager.Instance.profilerTool.StartStoryLevel(ProfilerTools.NewHandStoryLevel.Story13);
        }
    }
}
