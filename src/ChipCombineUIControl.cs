/*
 * Runs a chip-combining panel with two views, chosen by three toggles: equipment and skill chips
 * in ChipContent, and sign (rune) chips in RuneContent. Awake finds widgets by absolute scene
 * paths, wires click handlers, has the page manager send its chip and rob messages, and hides both
 * views until a toggle turns one on. A toggle starts a refresh coroutine that clears the slots and
 * item groups and rebuilds groups of six from the manager's chip lists. The picked item is stored
 * in _pageManager.curClickItem and shown by SetItemInfo or SetRuneInfo, and HandleButtonEvent acts
 * on it by the clicked object's name. A repeating one-second InvokeCdTimer counts down per-item
 * cooldowns kept in the manager's TimeCdDict, and certain function-guide steps send a guide
 * request instead of acting directly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using XTool;
using Common;
using GameData;

/// <summary>
/// Nearly every widget is found with GameObject.Find under the ChipCombinePanel(Clone) root, so
/// renaming or moving a node in the prefab makes the lookups return null and the following
/// GetComponent calls throw.
/// </summary>
public class ChipCombineUIControl : MonoBehaviour
{

    /// <summary>
    /// Shown when tg_Equip or tg_Skill is on; RuneContent is shown in the opposite state, so
    /// exactly one of the two is visible after any toggle fires.
    /// </summary>
    [SerializeField]
    GameObject ChipContent;
    [SerializeField]
    GameObject RuneContent;
    /// <summary>
    /// Hidden by InitDefaultParameter and by FilterBtnCallback, and shown by InitFilterPanel when
    /// the filter button is clicked.
    /// </summary>
    [SerializeField]
    GameObject RuneFilterPanel;

    /// <summary>
    /// A btn_Combine click that passes every check plays the ParticleSystem found under this
    /// object.
    /// </summary>
    public GameObject efxPrefab;
    /// <summary>
    /// Overwritten in InitChipSlot with the object found at pieceSlotGroup_path, so any inspector
    /// value is replaced during Awake.
    /// </summary>
    public GameObject pieceSlotGroup;

    /// <summary>
    /// Holds the shared selection state (curClickItem, activeItemId), the cooldown dictionary and
    /// the message sends; this component reads and writes those fields directly instead of through
    /// calls.
    /// </summary>
    ChipCombinePageManager _pageManager;
    ChipSlotGroupControl slotGroup;

    /// <summary>
    /// The background sprite of the highlighted item. Selecting another item restores it to the
    /// default sprite and 114x120 size before the new one is enlarged; null means nothing is
    /// highlighted.
    /// </summary>
    UISprite preActiveSprite;
    /// <summary>
    /// Its sprite name is the visible enabled or grey state. Its collider is turned off while a
    /// combine request runs, and InitDefaultParameter turns it back on.
    /// </summary>
    UISprite btnCombine;
    UISprite imgItemIcon;
    UISprite imgItemMask;

    UILabel txtItemName;
    UILabel txtPlunderPoint;
    UILabel txtItemInfo;
    UILabel txtItemNum;
    /// <summary>
    /// Shows the cooldown text. SetItemInfo hides it, and InvokeCdTimer re-enables it once it has a
    /// live countdown for the selected item.
    /// </summary>
    UILabel txtItemIceTime;

    /// <summary>
    /// The rune-view widgets below are looked up lazily in InitRuneUI rather than in Awake and are
    /// cached after the first lookup.
    /// </summary>
    UILabel txtRuneName;
    UILabel txtRuneNum;
    UILabel txtRunePay;
    UILabel txtRuneHave;

    /// <summary>
    /// The left pair shows the sign chip piece (its icon comes from the sign chip property); the
    /// right pair shows the resulting item.
    /// </summary>
    UISprite left_imgRuneIcon;
    UISprite left_imgRuneMask;

    UISprite right_imgRuneIcon;
    UISprite right_imgRuneMask;

    UIButton btnRuneSub;
    UIButton btnRuneSubMin;
    UIButton btnRuneAdd;
    UIButton btnRuneAddMax;

    UISprite btnRuneComb;
    UIButton btnRuneFilter;

    /// <summary>
    /// One group object per page of up to six items, in page order. Index i also fixes the
    /// scrollbar position used in SetActiveItem.
    /// </summary>
    List<GameObject> objGrouplist = new List<GameObject>();

    UIScrollBar scrollBar;
    [HideInInspector]
    public UIScrollView scrollView;
    [HideInInspector]
    public GameObject groupParent;
    /// <summary>
    /// Besides switching views, the tg_Equip and tg_Skill values decide whether InvokeCdTimer
    /// rebuilds the list when an item's cooldown runs out.
    /// </summary>
    UIToggle tg_Equip;
    UIToggle tg_Skill;
    UIToggle tg_Rune;

    GameObject efxRoot;
    /// <summary>
    /// The page to return to on close. When it is null, closing loads HeroPanel instead.
    /// </summary>
    public GameObject mainObject;

    /// <summary>
    /// Set by FilterToggleCallback and applied only when FilterBtnCallback runs. It keeps its value
    /// between openings of the filter panel, and None shows every sign chip.
    /// </summary>
    RuneFilterType runeFilterType = RuneFilterType.None;

    /// <summary>
    /// FilterBtnCallback maps each value by its case, not by its number: Normal, Advanced, Rare and
    /// Lengde select quality 1, 2, 3 and 4, and Rune, Glyphs and Stamp select runeType 1, 2 and 3.
    /// </summary>
    enum RuneFilterType
    {
        None = 0,
        Normal,
        Advanced,
        Lengde,
        Rare,
        Glyphs,
        Stamp,
        Rune,
    }

    /// <summary>
    /// These paths are searched from the scene root. GameObject.Find returns only active objects,
    /// so each target must be active at the moment it is looked up.
    /// </summary>
    string scrollView_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/Base/Scroll View";
    string scrollBar_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/Base/Scroll Bar";
    string efx_root_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/ChipContent/ItemFrame/BG1";
    string help_path = "ChipCombinePanel(Clone)/FramePanel/Help";
    string plunderNum_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/ChipContent/PlunderValue/Value";
    string itemCombineNum_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/ChipContent/ItemFrame/ItemNum";
    string itemName_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/ChipContent/ItemFrame/ItemName";
    string itemIcon_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/ChipContent/ItemFrame/ItemIcon";
    string itemMask_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/ChipContent/ItemFrame/Mask";
    string itemInfo_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/ChipContent/ItemFrame/ItemInfo";
    string pieceTimeInfo_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/ChipContent/PieceSlotFrame/TimeInfo";
    string pieceSlotGroup_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/ChipContent/PieceSlotFrame/PieceSlotGroup";
    string combine_btn_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/ChipContent/ItemFrame/btn_Combine";
    string close_btn_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/Return";
    /// <summary>
    /// Ends in a slash so that toggle names such as "tg_Rune" can be appended directly.
    /// </summary>
    string toggleTypeGroup_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/ToggleType/";

    /// <summary>
    /// These rune paths are resolved in InitRuneUI, which runs after RuneContent is activated. An
    /// earlier lookup would fail because GameObject.Find skips inactive objects.
    /// </summary>
    string runeName_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/RuneContent/ItemFrame/ItemName";
    string runeIcon_right_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/RuneContent/ItemFrame/ItemIcon";
    string runeMask_right_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/RuneContent/ItemFrame/Mask";
    string runeIcon_left_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/RuneContent/PieceSlotFrame/Icon";
    string runeMask_left_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/RuneContent/PieceSlotFrame/Mask";
    string runeNum_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/RuneContent/ItemFrame/ItemNum";
    string runePay_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/RuneContent/PieceSlotFrame/txtPayNum";
    string runeHaveNum_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/RuneContent/PieceSlotFrame/txtHaveNum";
    string runeSubMin_btn_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/RuneContent/ItemFrame/Buttons/btn_SubMin";
    string runeSub_btn_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/RuneContent/ItemFrame/Buttons/btn_Sub";
    string runeAddMax_btn_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/RuneContent/ItemFrame/Buttons/btn_AddMax";
    string runeAdd_btn_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/RuneContent/ItemFrame/Buttons/btn_Add";
    string runeComb_btn_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/RuneContent/btn_CombineRune";
    string runeFilter_btn_path = "ChipCombinePanel(Clone)/FramePanel/Content/Frame/RuneContent/btn_Filter";
    /// <summary>
    /// Unlike the other paths, these two are rooted at FilterPanel and are only valid after
    /// InitFilterPanel has activated RuneFilterPanel.
    /// </summary>
    string filterOK_btn_path = "FilterPanel/FramePanel/Frame/btn_Filter";
    string filterRoot_tg_path = "FilterPanel/FramePanel/Frame/Content/Scroll View/Wrap";

    #region system function

    /// <summary>
    /// The order matters here. The page manager must exist before InitDefaultParameter writes
    /// curClickItem, and every ChipContent widget must be found before SetToggleObject hides the
    /// views, because GameObject.Find cannot reach them once they are inactive.
    /// </summary>
    void Awake()
    {
        ChannelManager.Instance.profilerTool.ModelObserve(ProfilerTools.ModelName.ChipCombine);
        // Reuse a manager already on the prefab, else add one.
        _pageManager = gameObject.GetComponent<ChipCombinePageManager>();
        if (_pageManager == null)
        {
            _pageManager = gameObject.AddComponent<ChipCombinePageManager>();
        }

        scrollBar = GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>();
        scrollView = GameObject.Find(scrollView_path).GetComponent<UIScrollView>();
        groupParent = scrollView.transform.FindChild("Grid").gameObject;
        btnCombine = GameObject.Find(combine_btn_path).GetComponent<UISprite>();
        imgItemIcon = GameObject.Find(itemIcon_path).GetComponent<UISprite>();
        imgItemMask = GameObject.Find(itemMask_path).GetComponent<UISprite>();
        txtItemName = GameObject.Find(itemName_path).GetComponent<UILabel>();
        txtItemInfo = GameObject.Find(itemInfo_path).GetComponent<UILabel>();
        txtItemNum = GameObject.Find(itemCombineNum_path).GetComponent<UILabel>();
        txtPlunderPoint = GameObject.Find(plunderNum_path).GetComponent<UILabel>();
        txtItemIceTime = GameObject.Find(pieceTimeInfo_path).GetComponent<UILabel>();
        efxRoot = GameObject.Find(efx_root_path);

        // AddButton skips paths that are not found, so a missing Help node leaves no handler
        // instead of throwing.
        AddButton(close_btn_path);
        AddButton(help_path);
        AddButton(combine_btn_path);
        // These inspector objects are dispatched by their GameObject names in HandleButtonEvent,
        // for example "ItemIcon" and "PieceSlotFrame".
        UIEventListener.Get(ChipItemIcon).onClick = HandleButtonEvent;
        UIEventListener.Get(RuneItemIcon).onClick = HandleButtonEvent;
        UIEventListener.Get(RuneChipIcon).onClick = HandleButtonEvent;

        ToggleEventRegister();
        // Needs btnCombine, the labels and scrollBar found above; it also clears any selection
        // before the first list is built.
        InitDefaultParameter();
        InitChipSlot();
        _pageManager.SendChipAndRobMessage();

        // Both views stay hidden until a toggle's onChange reaches ToggleCallBack, either from a
        // user tap or from ActiveToggle setting a value.
        SetToggleObject(ChipContent, false);
        SetToggleObject(RuneContent, false);

        ControlRuneLandFunctionGuideAfterOpenStone();
    }

    /// <summary>
    /// Runs on the first enable after Awake and again each time the panel is reactivated, for
    /// example after the rob panel or help page hid it. It pairs with OnDisable, which cancels the
    /// timer.
    /// </summary>
    void OnEnable()
    {
        UpdateThePageMessage();
    }

    /// <summary>
    /// If the selected item was tracking a server cooldown (isCdTimer set in SetItemInfo), the
    /// cooldown is requested again. Repeating then starts with a 1-second delay and a 1-second
    /// period. It runs once per enable because OnDisable cancels it.
    /// </summary>
    void UpdateThePageMessage()
    {
        if (_pageManager.curClickItem != null && _pageManager.curClickItem.chipItemData.itemID > 0 && _pageManager.curClickItem.isCdTimer)
            _pageManager.SendItemCdTimeMessage(_pageManager.curClickItem.chipItemData.itemID);
        InvokeRepeating("InvokeCdTimer", 1, 1);
    }

    /// <summary>
    /// Only for the RuneLand guide: steps 17 to 19 all restart at 17, pointing at the rune toggle.
    /// The guide object's toggle is wired to ToggleCallBack, which sends anything other than
    /// tg_Equip or tg_Skill to the rune view.
    /// </summary>
    void ControlRuneLandFunctionGuideAfterOpenStone()
    {
        if(FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.RuneLand)
        {
            switch(FunctionGuideControl.guideStep)
            {
            case 17:
            case 18:
            case 19:
                FunctionGuideControl.guideStep = 17;
                FunctionGuideControl.guideBtn = GameObject.Find(toggleTypeGroup_path + "tg_Rune");
                GameObject guideObj = FunctionGuideControl.CreatFunctionGuidePage((int)FunctionGuidePanelControl.FunctionGuidePanelType.UnderInfomation,FunctionGuideControl.guideType,FunctionGuideControl.guideStep,new Vector3(-243,106,0.0f),Vector3.zero,new Vector3(413.06f,-56.0f,0.0f));
                EventDelegate.Add(guideObj.GetComponent<UIToggle>().onChange,ToggleCallBack);
                break;
            }
        }
    }

    /// <summary>
    /// Points the guide at the AddMax button. A click on the overlay goes to HandleButtonEvent,
    /// which routes it by the overlay's GameObject name.
    /// </summary>
    public void CreatFunctionGuideForAddMaxBtn()
    {
        FunctionGuideControl.guideBtn = GameObject.Find(runeAddMax_btn_path);
        GameObject guideObj = FunctionGuideControl.CreatFunctionGuidePage((int)FunctionGuidePanelControl.FunctionGuidePanelType.UnderInfomation,FunctionGuideControl.guideType,FunctionGuideControl.guideStep,new Vector3(-130f,125f,0),Vector3.zero,new Vector3(308.66f,-5.4f,0.0f));
        UIEventListener.Get(guideObj).onClick = HandleButtonEvent;
    }

    public void CreatFunctionGuideForRuneCombBtn()
    {
        FunctionGuideControl.guideBtn = GameObject.Find(runeComb_btn_path);
        GameObject guideObj = FunctionGuideControl.CreatFunctionGuidePage((int)FunctionGuidePanelControl.FunctionGuidePanelType.UnderInfomation,FunctionGuideControl.guideType,FunctionGuideControl.guideStep,new Vector3(14f,170f,0),Vector3.zero,new Vector3(166.46f,-58.41f,0.0f));
        UIEventListener.Get(guideObj).onClick = HandleButtonEvent;
    }

    /// <summary>
    /// Dereferences curClickItem without a check, so an item must already be selected.
    /// </summary>
    public void sendRuneCombReq()
    {
        _pageManager.SendRuneCombineMessage(_pageManager.curClickItem.chipItemData);
    }

    public void CreatFunctionGuideForReturnBtn()
    {
        FunctionGuideControl.guideBtn = GameObject.Find(close_btn_path);
        GameObject guideObj = FunctionGuideControl.CreatFunctionGuidePage((int)FunctionGuidePanelControl.FunctionGuidePanelType.UnderInfomation,FunctionGuideControl.guideType,FunctionGuideControl.guideStep,new Vector3(-200f,-87.0f,0),Vector3.zero,new Vector3(368.06f,237f,0.0f));
        UIEventListener.Get(guideObj).onClick = HandleButtonEvent;
    }

    /// <summary>
    /// Does the same as the "Return" branch of HandleButtonEvent, without its guide check. A
    /// RuneLandPanel(Clone) host is restored by resetting its local position rather than by
    /// activating it, and a RunePanel host also gets resetUI.
    /// </summary>
    public void ReturnHeroPage()
    {
        if (mainObject != null)
        {
            if(mainObject.name == "RuneLandPanel(Clone)")
            {        
                mainObject.transform.localPosition = Vector3.zero;
            } else
            {
                mainObject.SetActive(true);

                if(mainObject.name == "RunePanel")
                {
                    mainObject.GetComponent<RuneSortPageSeting>().resetUI();
                }

            }
        }
        else
        {
            // With no host page, a HeroPanel is loaded under the same parent, and its
            // HeroPageControl is added or re-enabled so the page runs.
            GameObject go = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/HeroPanel", transform.parent);
            if (go.GetComponent<HeroPageControl>() == null)
                go.AddComponent<HeroPageControl>();
            else
            {
                if (!go.GetComponent<HeroPageControl>().enabled)
                    go.GetComponent<HeroPageControl>().enabled = true;
            }
        }

        // Deactivating first calls OnDisable and cancels the repeating timer at once, because
        // Object.Destroy only takes effect at the end of the frame.
        gameObject.SetActive(false);
        Object.Destroy(gameObject);
    }

    void OnDisable()
    {
        CancelInvoke("InvokeCdTimer");
    }

    /// <summary>
    /// ClearAll drops this component's references first, so they no longer keep assets such as the
    /// atlases loaded when Resources.UnloadUnusedAssets runs.
    /// </summary>
    void OnDestroy()
    {
        XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// After this runs, the paths, widgets and manager are all null, so any later call into this
    /// component would throw; call it only at teardown.
    /// </summary>
    void ClearAll()
    {
        _pageManager = null;
        slotGroup = null;
        for (int i = 0; i < objGrouplist.Count; i++)
        {
            objGrouplist[i] = null;
        }
        objGrouplist = null;
        scrollView_path = null;
        scrollBar_path = null;
        efx_root_path = null;
        plunderNum_path = null;
        itemCombineNum_path = null;
        itemName_path = null;
        itemIcon_path = null;
        itemMask_path = null;
        itemInfo_path = null;
        pieceTimeInfo_path = null;
        pieceSlotGroup_path = null;
        pieceSlotGroup = null;
        combine_btn_path = null;
        close_btn_path = null;
        help_path = null;
        toggleTypeGroup_path = null;

        runeName_path = null;
        runeIcon_right_path = null;
        runeMask_right_path = null;
        runeIcon_left_path = null;
        runeMask_left_path = null;
        runeNum_path = null;
        runePay_path = null;
        runeHaveNum_path = null;
        runeSubMin_btn_path = null;
        runeSub_btn_path = null;
        runeAddMax_btn_path = null;
        runeAdd_btn_path = null;
        runeComb_btn_path = null;
        runeFilter_btn_path = null;
        filterOK_btn_path = null;
        filterRoot_tg_path = null;

        ChipContent = null;
        RuneContent = null;
        RuneFilterPanel = null;
        efxPrefab = null;
        preActiveSprite = null;
        btnCombine = null;
        imgItemIcon = null;
        imgItemMask = null;
        txtItemName = null;
        txtPlunderPoint = null;
        txtItemInfo = null;
        txtItemNum = null;
        txtItemIceTime = null;

        txtRuneName = null;
        txtRuneNum = null;
        txtRunePay = null;
        txtRuneHave = null;
        left_imgRuneIcon = null;
        left_imgRuneMask = null;
        right_imgRuneIcon = null;
        right_imgRuneMask = null;
        btnRuneSub = null;
        btnRuneSubMin = null;
        btnRuneAdd = null;
        btnRuneAddMax = null;
        btnRuneComb = null;
        btnRuneFilter = null;

        scrollBar = null;
        scrollView = null;
        groupParent = null;
        tg_Equip = null;
        tg_Skill = null;
        tg_Rune = null;
        efxRoot = null;
        mainObject = null;
        equipAtlas = null;
        skillAtlas = null;
        signAtlas = null;
    }

    /******************************************** TOP UI EVENT *********************************************/
    void AddButton(string path)
    {
        if (GameObject.Find(path) != null)
        {
            GameObject buttonObj = GameObject.Find(path);
            UIEventListener.Get(buttonObj).onClick = this.HandleButtonEvent;
        }
    }

    /// <summary>
    /// Every click routed here is dispatched on obj.name, so the prefab's object names are part of
    /// the contract. An open-function guide is dismissed first, whichever button was pressed.
    /// </summary>
    void HandleButtonEvent(GameObject obj)
    {
        if (PlayerOpenFucHelp.CurrentOpenGuidStruct.isOpenGuid)
        {
            PlayerOpenFucHelp.initData();
            if (PlayerOpenFucHelp.openGuidBtn != null && PlayerOpenFucHelp.openTxt != null)
            {
                Destroy(PlayerOpenFucHelp.openGuidBtn);
                Destroy(PlayerOpenFucHelp.openTxt);
                Destroy(PlayerOpenFucHelp.openCirtle);
            }
            
        }
        switch (obj.name)
        {
            case "Return":
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                // At guide step 21 of guide type 4, the close click only sends a guide request for
                // step 22, and the panel stays open.
                if (FunctionGuideControl.guideStep == 21 && FunctionGuideControl.guideType == 4 && FunctionGuideControl.guidePage != null)
                {
                    _pageManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
                }
                else
                {
                    if (mainObject != null)
                    {
                        if (mainObject.name == "RuneLandPanel(Clone)")
                        {        
                            mainObject.transform.localPosition = Vector3.zero;
                        } else
                        {
                            mainObject.SetActive(true);

                            if(mainObject.name == "RunePanel")
                            {
                                mainObject.GetComponent<RuneSortPageSeting>().resetUI();
                            }

                        }
                    }
                    else
                    {
                        GameObject go = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/HeroPanel", transform.parent);
                        if (go.GetComponent<HeroPageControl>() == null)
                            go.AddComponent<HeroPageControl>();
                        else
                        {
                            if (!go.GetComponent<HeroPageControl>().enabled)
                                go.GetComponent<HeroPageControl>().enabled = true;
                        }
                    }

                    gameObject.SetActive(false);
                    Object.Destroy(gameObject);
                }
                
                break;
            // The help page receives this panel as lastPage before the panel is deactivated; the
            // deactivation also stops InvokeCdTimer through OnDisable.
            case "Help":
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                HelpPageControl helpPage = GameTool.Tool.LoadPrefab("Prefabs/HelpSystem/HelpPanel", GameObject.Find("Camera").transform).GetComponent<HelpPageControl>();
                helpPage.lastPage = gameObject;
                helpPage.currentId = 12;
                gameObject.SetActive(false);
                break;
            case "btn_Combine":
                // Reads curClickItem.isCombine, set by SetItemInfo, to choose the sound and to
                // return early when combining is not allowed.
                GameManager.Instance.AudioManager.PlaySoundEffect( _pageManager.curClickItem.isCombine ? Common.Audio.AudioName.suipian : Common.Audio.AudioName.dianji2);

                if (!_pageManager.curClickItem.isCombine)
                    return;
                // The selected item must have an id, a positive remaining combine count, and a
                // cost in points no higher than the player's robPoint.
                if (_pageManager.curClickItem != null && _pageManager.curClickItem.chipItemData.itemID > 0 && _pageManager.curClickItem.chipItemData.combNum > 0
                    && _pageManager.curClickItem.payPoint <= GameManager.Instance.ChipPageInfo.robPoint)
                {
                    // Blocks repeat clicks while the SendItemCombineMessage coroutine runs;
                    // InitDefaultParameter turns the collider back on after a refresh.
                    btnCombine.collider.enabled = false;
                    ParticleSystem ps = efxPrefab.transform.GetComponentInChildren<ParticleSystem>();
                    ps.Play(true);
                    StartCoroutine(_pageManager.SendItemCombineMessage(_pageManager.curClickItem.chipItemData));
                }
                break;
            case "btn_CombineRune":
                // The grey sprite name is the disabled state: any other sprite counts as
                // clickable. The plus and minus handlers keep the sprite in step with the chosen
                // amount.
                bool canClick = (btnRuneComb.spriteName != "strengt_btn_anniuhui");
                GameManager.Instance.AudioManager.PlaySoundEffect(canClick ? Common.Audio.AudioName.suipian : Common.Audio.AudioName.dianji2);

                if (!canClick)
                    return;

                if (_pageManager.curClickItem != null && _pageManager.curClickItem.chipItemData.itemID > 0 && _pageManager.curClickItem.chipItemData.combNum > 0)
                {
                    // At guide step 19 of guide type 4, the click advances the guide instead of
                    // sending the combine request.
                    if (FunctionGuideControl.guideStep == 19 && FunctionGuideControl.guideType == 4 && FunctionGuideControl.guidePage != null)
                    {
                        _pageManager.SendFunctionGuideReq(FunctionGuideControl.guideType,FunctionGuideControl.guideStep+1);
                    }
                    else
                    {
                        _pageManager.SendRuneCombineMessage(_pageManager.curClickItem.chipItemData);
                    }
                }
                break;
            case "btn_Filter":
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                InitFilterPanel();
                break;
            // Sets the amount to zero; the Mathf.Max that follows cannot change it. Cost and
            // button then show the zero state.
            case "btn_SubMin":
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                _pageManager.curClickItem.chipItemData.combNum = 0;
                _pageManager.curClickItem.chipItemData.combNum = Mathf.Max(_pageManager.curClickItem.chipItemData.combNum, 0);

                txtRuneNum.text = _pageManager.curClickItem.chipItemData.combNum.ToString();
                txtRunePay.text = "0";

                btnRuneComb.spriteName = "strengt_btn_anniuhui";
                break;
            // Cost is combNum times needNum, and the button is enabled only while that cost is
            // positive and within the pieces owned. Example: needNum 5, 12 owned, combNum 3
            // becomes 2, giving a cost of 10, which is at most 12, so the button is enabled. Going
            // down to 0 greys it, and the clamp keeps it from going negative.
            case "btn_Sub":
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);

                ChipPieceItem subTemp = _pageManager.curClickItem;

                subTemp.chipItemData.combNum--;
                subTemp.chipItemData.combNum = Mathf.Max(subTemp.chipItemData.combNum, 0);

                txtRuneNum.text = subTemp.chipItemData.combNum.ToString();
                txtRunePay.text = subTemp.chipItemData.combNum * subTemp.chipItemData.needNum + "";

                int oneSubTimeSubValue = subTemp.chipItemData.combNum * subTemp.chipItemData.needNum;
                btnRuneComb.spriteName = (oneSubTimeSubValue > 0 && oneSubTimeSubValue <= subTemp.chipItemData.chipList[0].Number) ? "landing_btn_shuang" : "strengt_btn_anniuhui";

                _pageManager.curClickItem = subTemp;
                break;
            // The maximum is the pieces owned divided by needNum with integer division; for
            // example 12 owned and needNum 5 gives 2, with a cost of 10. The Mathf.Min with the
            // owned count never lowers that result when needNum is at least 1. needNum must not be
            // zero, because integer division by zero throws.
            case "btn_AddMax":
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                ChipPieceItem maxAddTemp = _pageManager.curClickItem;
                int chipPieceCount = maxAddTemp.chipItemData.chipList[0].Number / maxAddTemp.chipItemData.needNum;
                chipPieceCount = Mathf.Min(chipPieceCount, maxAddTemp.chipItemData.chipList[0].Number);
                maxAddTemp.chipItemData.combNum = chipPieceCount;
                txtRuneNum.text = chipPieceCount.ToString();
                txtRunePay.text = (chipPieceCount * maxAddTemp.chipItemData.needNum) + "";
                btnRuneComb.spriteName = (chipPieceCount > 0 && (chipPieceCount * maxAddTemp.chipItemData.needNum) <= maxAddTemp.chipItemData.chipList[0].Number) ? "landing_btn_shuang" : "strengt_btn_anniuhui";
                _pageManager.curClickItem = maxAddTemp;

                
                // At guide step 18 of guide type 4, this click also advances the guide to step 19.
                if(FunctionGuideControl.guidePage != null && FunctionGuideControl.guideStep == 18 && FunctionGuideControl.guideType == 4)
                {
                    _pageManager.SendFunctionGuideReq(FunctionGuideControl.guideType,FunctionGuideControl.guideStep+1);
                }

                break;
            // No upper bound here: combNum can rise past what is affordable, and the button then
            // greys. Example: 12 owned, needNum 5, combNum 3 gives a cost of 15, which is more
            // than 12, so the button is grey.
            case "btn_Add":
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                ChipPieceItem addTemp = _pageManager.curClickItem;
                addTemp.chipItemData.combNum++;
                txtRuneNum.text = addTemp.chipItemData.combNum.ToString();
                txtRunePay.text = addTemp.chipItemData.combNum * addTemp.chipItemData.needNum + "";
                int chipPayPoint = addTemp.chipItemData.combNum * addTemp.chipItemData.needNum;
                btnRuneComb.spriteName = (chipPayPoint > 0 && chipPayPoint <= addTemp.chipItemData.chipList[0].Number) ? "landing_btn_shuang" : "strengt_btn_anniuhui";
                _pageManager.curClickItem = addTemp;
                break;
            case "ItemIcon":
                
                // Flag 2 opens the equipment detail page and Flag 3 the skill detail page, each
                // for the selected itemID; Flag 5 only logs, and other values do nothing.
                switch(_pageManager.curClickItem.chipItemData.Flag)
                {
                case 2:
                    equipChangeSeting ecs = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/EquipChange/EquipChangePanel", "EquipChangePanel").GetComponent<equipChangeSeting>();
                    ecs.IsEquipChangePage = false;
                    ecs.equipitem = GetExcelLocalStruct.GetPBEquipItem(_pageManager.curClickItem.chipItemData.itemID);
                    break;
                case 3:
                    SkillChangeSeting scs = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/SkillChange/SkillChangePanel", "SkillChangePanel").GetComponent<SkillChangeSeting>();
                    scs.IsSkillChangePage = false;
                    scs.skillItem = GetExcelLocalStruct.GetSkillItem(_pageManager.curClickItem.chipItemData.itemID);
                    break;
                case 5:

                    XDebug.Log("sign chipKKKKKKKKKKKKKK");


                    break;
                }

                break;
            // Returns when nothing is selected or the item id is 0. Otherwise it shows details for
            // the first piece in chipList and renames the opened page to "signChipShow".
            case "PieceSlotFrame":

                if (_pageManager.curClickItem == null || _pageManager.curClickItem.itemId == 0)
                    return;
                int chipid = _pageManager.curClickItem.chipItemData.chipList[0].chipID;
                PropShowPageControl psp = GetExcelLocalStruct.LoadPage("Prefabs/ShowPage/PropShowPage", "chipShow").GetComponent<PropShowPageControl>();
                psp.name = "signChipShow";

                psp.signchipStruct = GetExcelLocalStruct.GetsignChip(chipid);

                psp.signchip = GetExcelLocalStruct.GetSignChipItem(chipid);

                break;

            default:
                break;

        }
    }


    /// <summary>
    /// Sends the same request as btn_CombineRune, without the guide step check or the sprite-based
    /// enabled check.
    /// </summary>
    public void ChipFromRuneLand()
    {
        if (_pageManager.curClickItem != null && _pageManager.curClickItem.chipItemData.itemID > 0 && _pageManager.curClickItem.chipItemData.combNum > 0)
        {
            _pageManager.SendRuneCombineMessage(_pageManager.curClickItem.chipItemData);
        }
    }


    /********************************************** TOP / UI CONTROL *********************************************/
    void InitChipSlot()
    {
        // Found while ChipContent is still active, which is why Awake calls this before hiding the
        // views.
        pieceSlotGroup = GameObject.Find(pieceSlotGroup_path);
        slotGroup = pieceSlotGroup.GetComponent<ChipSlotGroupControl>();
    }

    /// <summary>
    /// Returns early when GameManager.Instance is null. Otherwise it resets the detail pane and the
    /// selection and scrolls back to the first page; setting the scrollbar value and calling
    /// ForceUpdate moves the view right away.
    /// </summary>
    public void InitDefaultParameter()
    {
        if (GameManager.Instance == null)
            return;
        RuneFilterPanel.SetActive(false);
        btnCombine.spriteName = "strengt_btn_anniuhui";
        btnCombine.collider.enabled = true;
        imgItemIcon.enabled = false;
        imgItemMask.enabled = false;
        txtPlunderPoint.text = GameManager.Instance.ChipPageInfo.robPoint.ToString();
        txtItemIceTime.text = string.Empty;
        txtItemName.text = string.Empty;
        txtItemNum.text = string.Empty;
        txtItemInfo.text = string.Empty;
        preActiveSprite = null;
        _pageManager.curClickItem = null;
        _pageManager.activeItemId = 0;
        scrollBar.value = 0;
        scrollBar.ForceUpdate();
    }

    /// <summary>
    /// Uses DestroyImmediate because Object.Destroy is deferred: the old groups would still be
    /// children when the rebuild and SetActiveItem read groupParent's children in the same frame.
    /// The list itself is cleared later, in LoadChipDataAndInit.
    /// </summary>
    void ClearAllChipGroup()
    {
        for (int i = 0, length = objGrouplist.Count; i < length; i++)
        {
            Object.DestroyImmediate(objGrouplist[i]);
        }
    }

    /// <summary>
    /// A linear search of the group's pieces for _pageManager.activeItemId. Returns null when no
    /// piece matches.
    /// </summary>
    GameObject FindActiveItemInGroup(GameObject group)
    {
        ChipPieceItem[] chips = group.GetComponentsInChildren<ChipPieceItem>();
        foreach (ChipPieceItem item in chips)
        {
            XTool.XDebug.Log("==>" + item.itemId + ", cur " + _pageManager.activeItemId);
            if (item.itemId == _pageManager.activeItemId)
                return item.gameObject;
        }
        return null;
    }

    /// <summary>
    /// Runs once per second while enabled and does nothing if no item is selected or no cooldowns
    /// are tracked. Each entry's lastCleanTime counts down by one second. Its quality picks the
    /// hours used to restart the countdown: quality 1 gives 12, 2 gives 24, 3 gives 48, 4 gives 72,
    /// and anything else gives 0.
    /// </summary>
    void InvokeCdTimer()
    {
        if (_pageManager.curClickItem == null) return;
        if (_pageManager.TimeCdDict.Count == 0) return;
        // Expired keys are collected and removed after the loop, because removing from a
        // Dictionary while enumerating it throws. The field updates through the indexer are legal
        // during enumeration because ChipCombineData is a reference type; a member assignment
        // through the indexer would not compile on a struct.
        List<int> overTimeChipGroup = new List<int>();
        int timeCd = 0;
        foreach (KeyValuePair<int, ChipCombineData> pairKey in _pageManager.TimeCdDict)
        {
            switch (_pageManager.TimeCdDict[pairKey.Key].Quality)
            {
                case 1:
                    timeCd = 12;
                    break;
                case 2:
                    timeCd = 24;
                    break;
                case 3:
                    timeCd = 48;
                    break;
                case 4:
                    timeCd = 72;
                    break;
                default:
                    timeCd = 0;
                    break;
            }
            _pageManager.TimeCdDict[pairKey.Key].lastCleanTime--;

            int index = GameManager.Instance.ChipPageInfo.combItemInfo.FindIndex(a => a.id == pairKey.Key);
            if(index >=0 && GameManager.Instance.ChipPageInfo.combItemInfo[index].num > 0)
            {
                // Caps the local combine count at the server count held in combItemInfo, when that
                // entry exists and is positive.
                _pageManager.TimeCdDict[pairKey.Key].combNum = _pageManager.TimeCdDict[pairKey.Key].combNum > GameManager.Instance.ChipPageInfo.combItemInfo[index].num ? GameManager.Instance.ChipPageInfo.combItemInfo[index].num : _pageManager.TimeCdDict[pairKey.Key].combNum;
            }


            // When the countdown reaches exactly 0 and uses remain, one use is consumed and the
            // countdown restarts at hours times 3600. Example: quality 2, lastCleanTime 1, combNum
            // 1 leads to lastCleanTime 0 and then combNum 0, lastCleanTime 86400, a fresh cooldown
            // request, and the key queued for removal.
            if (_pageManager.TimeCdDict[pairKey.Key].lastCleanTime == 0 && _pageManager.TimeCdDict[pairKey.Key].combNum > 0)
            {
                _pageManager.TimeCdDict[pairKey.Key].combNum--;
                _pageManager.TimeCdDict[pairKey.Key].lastCleanTime = timeCd * 3600;
                if (_pageManager.TimeCdDict[pairKey.Key].combNum == 0)
                {
                    _pageManager.SendItemCdTimeMessage(pairKey.Key);
                    overTimeChipGroup.Add(pairKey.Key);
                }

                // Keeps the shared combItemInfo in step by taking one away there too, and drops
                // the entry when it reaches zero.
                if(index >= 0 && GameManager.Instance.ChipPageInfo.combItemInfo[index].num > 0)
                {
                    GameManager.Instance.ChipPageInfo.combItemInfo[index].num--;
                    if (GameManager.Instance.ChipPageInfo.combItemInfo[index].num == 0)
                        GameManager.Instance.ChipPageInfo.combItemInfo.RemoveAt(index);
                }
                
            }

            
            // Only the entry for the selected item updates the labels; CoverCdTime formats the
            // remaining seconds.
            if (_pageManager.TimeCdDict[pairKey.Key].itemID == _pageManager.curClickItem.chipItemData.itemID)
            {
                txtItemNum.text = string.Format("剩余拼合次数: {0}", _pageManager.TimeCdDict[pairKey.Key].combNum);
                txtItemIceTime.text = string.Format("{0} 后还未获得任何残片则减少一次拼合次数", _pageManager.CoverCdTime(_pageManager.TimeCdDict[pairKey.Key].lastCleanTime));
                txtItemIceTime.enabled = true;
            }
        }

        // Each expired key is removed, and the visible list is rebuilt only when its flag matches
        // the active tab: 2 when tg_Equip is on, 3 when tg_Skill is on.
        foreach (int itemKey in overTimeChipGroup)
        {
            int flag = _pageManager.TimeCdDict[itemKey].Flag;
            _pageManager.TimeCdDict.Remove(itemKey);
            XDebug.Log("flag:" + flag);
            if (tg_Equip.value && flag == 2)
                StartCoroutine(RefreshChipPageEquipData());
            else if (tg_Skill.value && flag == 3)
                StartCoroutine(RefreshChipPageSkillData());
        }
    }

    /// <summary>
    /// Activates the filter panel first, so the GameObject.Find lookups below can reach its
    /// toggles; then wires each toggle and the confirm button.
    /// </summary>
    void InitFilterPanel()
    {
        RuneFilterPanel.SetActive(true);
        UIToggle tg_Normal = GameObject.Find(filterRoot_tg_path + "/tg_Normal").GetComponent<UIToggle>();
        UIToggle tg_Advanced = GameObject.Find(filterRoot_tg_path + "/tg_Advanced").GetComponent<UIToggle>();
        UIToggle tg_Rare = GameObject.Find(filterRoot_tg_path + "/tg_Rare").GetComponent<UIToggle>();
        UIToggle tg_Glyphs = GameObject.Find(filterRoot_tg_path + "/tg_Glyphs").GetComponent<UIToggle>();
        UIToggle tg_Stamp = GameObject.Find(filterRoot_tg_path + "/tg_Stamp").GetComponent<UIToggle>();
        UIToggle tg_Rune = GameObject.Find(filterRoot_tg_path + "/tg_Rune").GetComponent<UIToggle>();
        UIToggle tg_Lengde = GameObject.Find(filterRoot_tg_path + "/tg_Lengde").GetComponent<UIToggle>();

        EventDelegate.Add(tg_Normal.onChange, FilterToggleCallback);
        EventDelegate.Add(tg_Advanced.onChange, FilterToggleCallback);
        EventDelegate.Add(tg_Rare.onChange, FilterToggleCallback);
        EventDelegate.Add(tg_Glyphs.onChange, FilterToggleCallback);
        EventDelegate.Add(tg_Stamp.onChange, FilterToggleCallback);
        EventDelegate.Add(tg_Rune.onChange, FilterToggleCallback);
        EventDelegate.Add(tg_Lengde.onChange, FilterToggleCallback);

        UIEventListener.Get(GameObject.Find(filterOK_btn_path)).onClick = FilterBtnCallback;
    }

    /// <summary>
    /// Type 2 builds equipment chips, 3 skill chips and 5 sign chips, matching the Flag values
    /// checked elsewhere. Any other type builds nothing and leaves the list empty.
    /// </summary>
    void InitChipGroupByType(UIAtlas atlas, int type)
    {
        switch (type)
        {
            case 2:
                LoadChipDataAndInit(ChipCombinePageManager.LoadEquipChipList(), atlas);
                break;
            case 3:
                LoadChipDataAndInit(ChipCombinePageManager.LoadSkillChipList(), atlas);
                break;
            case 5:
                LoadChipDataAndInit(ChipCombinePageManager.LoadSignChipList(), atlas);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Empties the list passed in as it pages through it, so callers must not reuse that list
    /// afterwards. Every entry needs at least one chip, because chipList[0] is read both here and
    /// when items are selected.
    /// </summary>
    void LoadChipDataAndInit(List<ChipCombineData> chipDataList, UIAtlas atlas)
    {
        for (int i = 0; i < chipDataList.Count; i++)
        {
            string txt = string.Format("itemID:{0},chipID:{1},isCOmbine:{2}", chipDataList[i].itemID, chipDataList[i].chipList[0].chipID, chipDataList[i].isCombine);
            XDebug.Log("==>" + txt);
        }
        GameObject loadObj = Resources.Load("Prefabs/ChipPage/ChipItemGroup", typeof(GameObject)) as GameObject;
        try
        {
            if (loadObj != null)
            {
                objGrouplist.Clear();
                // Pages hold six items: 14 entries give CeilToInt(14/6) = 3 groups of 6, 6 and 2,
                // placed at x = 0, 770 and 1540.
                int groupSize = Mathf.CeilToInt((chipDataList.Count * 1f) / 6f);
                // An empty list still creates one placeholder group with default data and no atlas
                // or callback. The slots and detail pane are reset, and curClickItem is then
                // pointed at the placeholder piece, after InitDefaultParameter has set it to null,
                // so later handlers do not find it null.
                if (groupSize == 0)
                {
                    List<ChipCombineData> list = new List<ChipCombineData>(1);
                    ChipCombineData data = new ChipCombineData();
                    list.Add(data);
                    GameObject loadObjTemp = NGUITools.AddChild(groupParent, loadObj);
                    loadObjTemp.name = "0";
                    loadObjTemp.transform.localPosition = new Vector3(0, 0, 0);
                    loadObjTemp.GetComponent<ChipItemGroupControl>().InitChipItemInGroup(list, null, null);
                    slotGroup.InitDefalutChipSlot();
                    InitDefaultParameter();
                    objGrouplist.Add(loadObjTemp);
                    _pageManager.curClickItem = loadObjTemp.GetComponentInChildren<ChipPieceItem>();
                    return;
                }

                for (int i = 0, length = groupSize; i < length; i++)
                {
                    List<ChipCombineData> temp = new List<ChipCombineData>(6);
                    // Takes the first six entries and removes them, so the next iteration starts
                    // on the next page.
                    if (chipDataList.Count > 6)
                    {
                        for (int j = 0; j < 6; j++)
                        {
                            temp.Add(chipDataList[j]);
                        }
                        chipDataList.RemoveRange(0, 6);
                    }
                    else
                    {
                        temp.AddRange(chipDataList);
                        chipDataList.Clear();
                    }
                    GameObject loadObjTemp = NGUITools.AddChild(groupParent, loadObj);
                    loadObjTemp.name = i.ToString();
                    loadObjTemp.transform.localPosition = new Vector3(i * 770, 0, 0);
                    // The first entry's Flag picks the click callback for the whole group, which
                    // assumes a page holds only one kind of chip.
                    if (temp[0].Flag != 5)
                        loadObjTemp.GetComponent<ChipItemGroupControl>().InitChipItemInGroup(temp, atlas, OnClickCallbackForChipItem);
                    else
                        loadObjTemp.GetComponent<ChipItemGroupControl>().InitChipItemInGroup(temp, atlas, OnClickCallbackForSignItem);
                    objGrouplist.Add(loadObjTemp);
                }

                // Resets the scroll view before SetActiveItem moves the scrollbar to the group
                // holding the remembered item.
                scrollView.ResetPosition();
                SetActiveItem();
            }
        }
        catch (UnityException ex)
        {
            // Only UnityException is caught here; other exception types propagate to the caller.
            Debug.LogException(new UnityException("初始化碎片失败:" + ex));
        }

    }

    /// <summary>
    /// The open-function guide is dismissed only while a touch is in progress. The highlight moves
    /// from the previous sprite to this one, growing from 114x120 to 120x125.
    /// </summary>
    void OnClickCallbackForChipItem(GameObject go)
    {
        if (UICamera.currentTouch != null && UICamera.currentTouch.current != null)
        {
            if (PlayerOpenFucHelp.CurrentOpenGuidStruct.isOpenGuid)
            {
                PlayerOpenFucHelp.initData();
                if (PlayerOpenFucHelp.openGuidBtn != null && PlayerOpenFucHelp.openTxt != null)
                {
                    Destroy(PlayerOpenFucHelp.openGuidBtn);
                    Destroy(PlayerOpenFucHelp.openTxt);
                    Destroy(PlayerOpenFucHelp.openCirtle);
                }

            }
        }
        string activeSpriteName = "boss_icon_faguanganniu";
        string defaultSpriteName = "bag_icon_lansedikang";

        if (preActiveSprite != null)
        {
            preActiveSprite.spriteName = defaultSpriteName;
            preActiveSprite.width = 114;
            preActiveSprite.height = 120;
        }
        preActiveSprite = go.GetComponent<UISprite>();
        preActiveSprite.spriteName = activeSpriteName;
        preActiveSprite.width = 120;
        preActiveSprite.height = 125;

        // If slotGroup is missing, the click only changes the highlight; selection and details
        // stay as they were.
        if (slotGroup == null)
            return;
        _pageManager.curClickItem = go.GetComponent<ChipPieceItem>();
        // Clears the remembered item once a selection is made, so later rebuilds fall back to the
        // first item unless activeItemId is set again.
        _pageManager.activeItemId = 0;
        // Quality 2, 3 and 4 build 3, 4 and 5 slots; for any other quality the slots are not
        // rebuilt.
        switch (_pageManager.curClickItem.quality)
        {
            case 2:
                slotGroup.InitChipSlot(_pageManager.curClickItem.chipItemData.chipList, 3, OnClickCallBackForChipSlot);
                break;
            case 3:
                slotGroup.InitChipSlot(_pageManager.curClickItem.chipItemData.chipList, 4, OnClickCallBackForChipSlot);
                break;
            case 4:
                slotGroup.InitChipSlot(_pageManager.curClickItem.chipItemData.chipList, 5, OnClickCallBackForChipSlot);
                break;
        }
        SetItemInfo(ref _pageManager.curClickItem);
        PlayerOpenModelGuideHelp.mInstance.ControlModelGuideSetup();
    }

    /// <summary>
    /// Selecting a sign chip always resets its chosen amount to 0, so SetRuneInfo starts from a
    /// zero count and a grey combine button.
    /// </summary>
    void OnClickCallbackForSignItem(GameObject go)
    {
        string activeSpriteName = "boss_icon_faguanganniu";
        string defaultSpriteName = "bag_icon_lansedikang";

        if (preActiveSprite != null)
        {
            preActiveSprite.spriteName = defaultSpriteName;
            preActiveSprite.width = 114;
            preActiveSprite.height = 120;
        }
        preActiveSprite = go.GetComponent<UISprite>();
        preActiveSprite.spriteName = activeSpriteName;
        preActiveSprite.width = 120;
        preActiveSprite.height = 125;

        _pageManager.curClickItem = go.GetComponent<ChipPieceItem>();
        _pageManager.curClickItem.chipItemData.combNum = 0;
        SetRuneInfo(_pageManager.curClickItem);
    }

    /// <summary>
    /// Hides this panel, which stops the timer through OnDisable, and opens the rob panel with this
    /// panel as its return page; reactivation through OnEnable restarts the timer.
    /// </summary>
    void OnClickCallBackForChipSlot(GameObject go)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
        NGUITools.SetActive(gameObject, false);
        ChipRobUIControl chipRobControl = GameTool.Tool.LoadPrefab("Prefabs/ChipPage/ChipRobPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<ChipRobUIControl>();
        chipRobControl.mainObject = gameObject;
        ChipPieceSlot slot = go.GetComponent<ChipPieceSlot>();
        chipRobControl.initDefaultUI(slot.itemID, slot.flag);
    }

    /// <summary>
    /// Quality 1 to 4 selects a color, a fator row (38 to 41) and the cooldown hours (12, 24, 48,
    /// 72); quality 1 swaps the mask sprite, while the others tint the mask instead.
    /// </summary>
    void SetItemInfo(ref ChipPieceItem chip)
    {
        int _fatorIndex = 0;
        int timeCd = 0;
        Color color = new Color();
        switch (chip.quality)
        {
            case 1:
                color = new Color(0.95686275f, 0.9529412f, 0.8627451f);
                _fatorIndex = 38;
                timeCd = 12;
                imgItemMask.spriteName = "changehead_icon_baijie";
                break;
            case 2:
                color = new Color(0.8235294f, 1, 0);
                _fatorIndex = 39;
                timeCd = 24;
                imgItemMask.color = color;
                break;
            case 3:
                color = new Color(0, 0.7607843f, 1);
                _fatorIndex = 40;
                timeCd = 48;
                imgItemMask.color = color;
                break;
            case 4:
                color = new Color(0.8784314f, 0.4509804f, 0);
                _fatorIndex = 41;
                timeCd = 72;
                imgItemMask.color = color;
                break;
            default:
                break;
        }
        // Counts pieces the player does not have; the cost is that count times the row's RatioVal,
        // rounded. Example: 2 missing and RatioVal 1.5 give 3 points.
        int chipCount = 0;
        foreach (var item in chip.chipItemData.chipList)
        {
            chipCount = !item.isHave ? chipCount + 1 : chipCount;
        }

        PBFator LocalFatorStruct = GameManager.Instance.LocalFator;

        // A row with this index must exist, because fator is used without a null check; an unknown
        // quality leaves the index at 0.
        PBFatorItem fator = LocalFatorStruct.fatoritem.FindLast(f => f.ID == _fatorIndex);
        int needPoints = Mathf.RoundToInt(chipCount * fator.RatioVal);
        chip.payPoint = needPoints;

        txtItemName.text = string.Format("{0}", chip.itemName.text);
        txtItemName.color = color;
        txtItemIceTime.enabled = false;
        imgItemMask.enabled = true;
        imgItemIcon.enabled = true;
        imgItemIcon.spriteName = chip.itemIcon.spriteName;
        imgItemIcon.atlas = chip.itemIcon.atlas;
        txtPlunderPoint.text = GameManager.Instance.ChipPageInfo.robPoint.ToString();
        txtItemInfo.text = string.Format("可以消耗{0}点掠夺点数直接拼合", needPoints);
        txtItemIceTime.text = string.Format("{0}:00:00 后还未获得任何残片则减少一次拼合次数", timeCd);
        // Combining is allowed when no piece is missing, or when uses remain and the cost fits
        // within robPoint. This is worked out before combNum is refreshed from combItemInfo below,
        // so it uses the count already on the item.
        chip.isCombine = (chipCount == 0) || ((chip.chipItemData.combNum > 0) && needPoints <= GameManager.Instance.ChipPageInfo.robPoint) ? true : false;



        btnCombine.spriteName = chip.isCombine ? "landing_btn_shuang" : "strengt_btn_anniuhui";
        int itemID = chip.chipItemData.itemID;
        int index = GameManager.Instance.ChipPageInfo.combItemInfo.FindIndex(a => a.id == itemID);
        if (index >= 0 && GameManager.Instance.ChipPageInfo.combItemInfo[index].num > 0)
            chip.chipItemData.combNum = GameManager.Instance.ChipPageInfo.combItemInfo[index].num;

        txtItemNum.text = string.Format("剩余拼合次数: {0}", chip.chipItemData.combNum);

        chip.isCdTimer = false;

        // When every piece is missing and uses remain, the server cooldown is requested and
        // isCdTimer is set, so OnEnable requests it again; the label stays hidden until
        // InvokeCdTimer fills it.
        if (chipCount == chip.chipItemData.chipList.Count && chip.chipItemData.combNum > 0)
        {
            _pageManager.SendItemCdTimeMessage(chip.chipItemData.itemID);
            txtItemIceTime.enabled = false;
            chip.isCdTimer = true;
        }

    }

    /// <summary>
    /// Loads the sign chip property for the first piece to get its icon and NeedNum. The combine
    /// button is enabled only when combNum times NeedNum is positive and within the pieces owned.
    /// </summary>
    void SetRuneInfo(ChipPieceItem chip)
    {
        PBSignChipProperty item = GetExcelLocalStruct.GetSignChipItem(chip.chipItemData.chipList[0].chipID);

        Color color = Color.white;

        switch (chip.quality)
        {
            case 1:
                color = new Color(0.95686275f, 0.9529412f, 0.8627451f);
                break;
            case 2:
                color = new Color(0.8235294f, 1, 0);
                break;
            case 3:
                color = new Color(0, 0.7607843f, 1);
                break;
            case 4:
                color = new Color(0.8784314f, 0.4509804f, 0);
                break;
            default:
                break;
        }
        txtRuneName.text = chip.itemName.text;
        txtRuneName.color = color;
        right_imgRuneMask.enabled = true;
        left_imgRuneMask.enabled = true;
        right_imgRuneMask.spriteName = "rune wear_icon_baige";
        left_imgRuneMask.spriteName = "rune wear_icon_baige";
        right_imgRuneMask.color = color;
        left_imgRuneMask.color = color;
        right_imgRuneIcon.enabled = true;
        left_imgRuneIcon.enabled = true;
        right_imgRuneIcon.spriteName = chip.itemIcon.spriteName;
        left_imgRuneIcon.spriteName = item.Icon.ToString();
        txtRuneNum.text = "0";
        txtRunePay.text = "0";
        txtRuneHave.text = chip.chipItemData.chipList[0].Number.ToString();
        btnRuneSub.isEnabled = true;
        btnRuneAdd.isEnabled = true;
        btnRuneSubMin.isEnabled = true;
        btnRuneAddMax.isEnabled = true;
        // From OnClickCallbackForSignItem combNum is 0 here, so this always yields the grey sprite
        // on selection.
        btnRuneComb.spriteName = (chip.chipItemData.combNum > 0 && chip.chipItemData.combNum * item.NeedNum <= chip.chipItemData.chipList[0].Number) ? "landing_btn_shuang" : "strengt_btn_anniuhui";
    }

    /// <summary>
    /// When activeItemId is set, the item is searched for group by group and the scrollbar is set
    /// to i/(count-1); with 3 groups and a match in group 2, the value is 1.0. A single group uses
    /// a divisor of 1, so the value stays 0.
    /// </summary>
    void SetActiveItem()
    {
        if (groupParent == null) return;
        if (groupParent.transform.childCount == 0) return;
        for (int i = 0, length = objGrouplist.Count; i < length; i++)
        {
            if (_pageManager.activeItemId == 0)
                break;
            GameObject item = FindActiveItemInGroup(objGrouplist[i]);
            if (item != null)
            {
                int maxValue = objGrouplist.Count - 1 > 0 ? objGrouplist.Count - 1 : 1;
                scrollBar.value = i * 1.0f / maxValue;
                scrollBar.ForceUpdate();
                ChipPieceItem chip = item.GetComponent<ChipPieceItem>();
                // A matched sign item scrolls into view but is not selected, and the method
                // returns without falling through to the first item.
                if (chip.chipItemData.Flag != 5)
                    OnClickCallbackForChipItem(item);
                return;
            }
        }
        // Falls back to the first piece of the first group; childCount was checked above, so
        // GetChild(0) has a child to return.
        Transform group = groupParent.transform.GetChild(0);
        if (group != null)
        {
            GameObject item = group.GetChild(0).gameObject;
            ChipPieceItem chip = item.GetComponent<ChipPieceItem>();
            if (chip.chipItemData.Flag != 5)
                OnClickCallbackForChipItem(item);
            else
                OnClickCallbackForSignItem(item);
        }
    }

    /// <summary>
    /// Runs once after a battle started from this page: isBattleEnd equal to 2 with the
    /// ChipCombPage source triggers ReceiveMessageSuccess, and both flags are reset so it does not
    /// fire again.
    /// </summary>
    void CheckBattleEndEvent()
    {
        if (GameManager.Instance == null)
            return;
        if (GameManager.Instance.isBattleEnd == 2 && GameManager.Instance.myBattleSourcePage == GameManager.BattleSourcePage.ChipCombPage)
        {
            _pageManager.ReceiveMessageSuccess();
            GameManager.Instance.isBattleEnd = 0;
            GameManager.Instance.myBattleSourcePage = GameManager.BattleSourcePage.Null;
        }
    }

    /*************************************** TOP UI TOGGLE  ***************************************************/
    void ToggleEventRegister()
    {
        tg_Equip = GameObject.Find(toggleTypeGroup_path + "tg_Equip").GetComponent<UIToggle>();
        tg_Skill = GameObject.Find(toggleTypeGroup_path + "tg_Skill").GetComponent<UIToggle>();
        tg_Rune = GameObject.Find(toggleTypeGroup_path + "tg_Rune").GetComponent<UIToggle>();
        EventDelegate.Add(tg_Equip.onChange, ToggleCallBack);
        EventDelegate.Add(tg_Skill.onChange, ToggleCallBack);
        EventDelegate.Add(tg_Rune.onChange, ToggleCallBack);
    }

    /// <summary>
    /// Each switch fires onChange for the toggle turning off as well; those events return here. A
    /// name other than tg_Equip or tg_Skill falls to the rune branch, including the guide overlay
    /// toggle.
    /// </summary>
    void ToggleCallBack()
    {
        bool value = UIToggle.current.value;
        if (!value)
            return;

        if (UICamera.currentTouch != null && UICamera.currentTouch.current != null)
        {
            if (PlayerOpenFucHelp.CurrentOpenGuidStruct.isOpenGuid)
            {
                PlayerOpenFucHelp.initData();
                if (PlayerOpenFucHelp.openGuidBtn != null && PlayerOpenFucHelp.openTxt != null)
                {
                    Destroy(PlayerOpenFucHelp.openGuidBtn);
                    Destroy(PlayerOpenFucHelp.openTxt);
                    Destroy(PlayerOpenFucHelp.openCirtle);
                }

            }
        }
        // The click sound plays only for a real touch, so a programmatic switch through
        // ActiveToggle stays silent.
        if (enabled)
        {
            if(UICamera.currentTouch != null)
            {
                 GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
            }


            string name = UIToggle.current.gameObject.name;

            if (name == "tg_Equip")
            {
                SetToggleObject(ChipContent, value);
                SetToggleObject(RuneContent, !value);
                StartCoroutine(RefreshChipPageEquipData());
            }
            else if (name == "tg_Skill")
            {
                SetToggleObject(ChipContent, value);
                SetToggleObject(RuneContent, !value);
                StartCoroutine(RefreshChipPageSkillData());
            }
            else
            {
                SetToggleObject(ChipContent, !value);
                SetToggleObject(RuneContent, value);
                StartCoroutine(RefreshChipPageRuneData());
             
                // At guide step 17 of guide type 4, opening the rune tab advances the guide to
                // step 18.
                if(FunctionGuideControl.guideStep == 17 && FunctionGuideControl.guideType == 4 && FunctionGuideControl.guidePage != null)
                {
                    _pageManager.SendFunctionGuideReq(FunctionGuideControl.guideType,FunctionGuideControl.guideStep+1);
                }

            }
        }
    }

    void SetToggleObject(GameObject go, bool state)
    {
        if (go != null)
            NGUITools.SetActive(go, state);
    }

    /// <summary>
    /// Setting value to true fires onChange and so ToggleCallBack, which swaps the views and
    /// rebuilds the list. Names other than tg_Equip and tg_Skill select the rune tab.
    /// </summary>
    public void ActiveToggle(string name, bool active)
    {
        switch (name)
        {
            case "tg_Equip":
                tg_Equip.value = true;
                break;
            case "tg_Skill":
                tg_Skill.value = true;
                break;
            default:
                tg_Rune.value = true;
                break;
        }
    }

    /******************************************** TOP REFRESH ********************************************/
    public void RefreshChipPageDataForCdTimer(string type)
    {
        ClearAllChipGroup();
        if (type == "equip")
        {
            InitChipGroupByType(equipAtlas, 2);
        }
        else
        {
            InitChipGroupByType(skillAtlas, 3);
        }

    }

    /// <summary>
    /// Slots and details are reset, then the rebuild waits one frame; a pending battle result is
    /// handled before the equipment list is rebuilt.
    /// </summary>
    public IEnumerator RefreshChipPageEquipData()
    {
        slotGroup.ClearAllSlot();
        InitDefaultParameter();
        yield return null;
        ClearAllChipGroup();
        CheckBattleEndEvent();
        InitChipGroupByType(equipAtlas, 2);
    }

    public IEnumerator RefreshChipPageSkillData()
    {
        slotGroup.ClearAllSlot();
        InitDefaultParameter();
        yield return null;
        ClearAllChipGroup();
        CheckBattleEndEvent();
        InitChipGroupByType(skillAtlas, 3);
    }

    /// <summary>
    /// No frame wait here: InitRuneUI runs before the list is built, so the rune labels exist when
    /// SetActiveItem selects the first item and SetRuneInfo fills them.
    /// </summary>
    public IEnumerator RefreshChipPageRuneData()
    {
        slotGroup.ClearAllSlot();
        ClearAllChipGroup();
        InitRuneUI();
        InitChipGroupByType(signAtlas, 5);
        yield return null;
    }

    /// <summary>
    /// Clears the selection, caches each rune widget on first use and resets them to an empty,
    /// disabled state; SetRuneInfo re-enables the buttons. Assigning onClick replaces any earlier
    /// handler instead of adding another one.
    /// </summary>
    void InitRuneUI()
    {
        preActiveSprite = null;
        _pageManager.curClickItem = null;
        _pageManager.activeItemId = 0;
        txtRuneName = txtRuneName != null ? txtRuneName : GameObject.Find(runeName_path).GetComponent<UILabel>();
        txtRuneNum = txtRuneNum != null ? txtRuneNum : GameObject.Find(runeNum_path).GetComponent<UILabel>();
        txtRunePay = txtRunePay != null ? txtRunePay : GameObject.Find(runePay_path).GetComponent<UILabel>();
        txtRuneHave = txtRuneHave != null ? txtRuneHave : GameObject.Find(runeHaveNum_path).GetComponent<UILabel>();
        right_imgRuneIcon = right_imgRuneIcon != null ? right_imgRuneIcon : GameObject.Find(runeIcon_right_path).GetComponent<UISprite>();
        right_imgRuneMask = right_imgRuneMask != null ? right_imgRuneMask : GameObject.Find(runeMask_right_path).GetComponent<UISprite>();
        left_imgRuneIcon = left_imgRuneIcon != null ? left_imgRuneIcon : GameObject.Find(runeIcon_left_path).GetComponent<UISprite>();
        left_imgRuneMask = left_imgRuneMask != null ? left_imgRuneMask : GameObject.Find(runeMask_left_path).GetComponent<UISprite>();
        btnRuneSub = btnRuneSub != null ? btnRuneSub : GameObject.Find(runeSub_btn_path).GetComponent<UIButton>();
        btnRuneSubMin = btnRuneSubMin != null ? btnRuneSubMin : GameObject.Find(runeSubMin_btn_path).GetComponent<UIButton>();
        btnRuneAdd = btnRuneAdd != null ? btnRuneAdd : GameObject.Find(runeAdd_btn_path).GetComponent<UIButton>();
        btnRuneAddMax = btnRuneAddMax != null ? btnRuneAddMax : GameObject.Find(runeAddMax_btn_path).GetComponent<UIButton>();
        btnRuneComb = btnRuneComb != null ? btnRuneComb : GameObject.Find(runeComb_btn_path).GetComponent<UISprite>();
        btnRuneFilter = btnRuneFilter != null ? btnRuneFilter : GameObject.Find(runeFilter_btn_path).GetComponent<UIButton>();
        txtRuneName.text = string.Empty;
        txtRuneNum.text = "0";
        txtRunePay.text = "0";
        txtRuneHave.text = "0";
        right_imgRuneIcon.enabled = true;
        right_imgRuneMask.enabled = true;
        left_imgRuneIcon.enabled = true;
        left_imgRuneMask.enabled = true;
        btnRuneSub.isEnabled = false;
        btnRuneAdd.isEnabled = false;
        btnRuneSubMin.isEnabled = false;
        btnRuneAddMax.isEnabled = false;
        btnRuneComb.spriteName = "strengt_btn_anniuhui";

        //event
        UIEventListener.Get(btnRuneSub.gameObject).onClick = this.HandleButtonEvent;
        UIEventListener.Get(btnRuneSubMin.gameObject).onClick = this.HandleButtonEvent;
        UIEventListener.Get(btnRuneAdd.gameObject).onClick = this.HandleButtonEvent;
        UIEventListener.Get(btnRuneAddMax.gameObject).onClick = this.HandleButtonEvent;
        UIEventListener.Get(btnRuneComb.gameObject).onClick = this.HandleButtonEvent;
        UIEventListener.Get(btnRuneFilter.gameObject).onClick = this.HandleButtonEvent;
    }

    /// <summary>
    /// Only records the choice; off-events are ignored, and nothing is refiltered until the confirm
    /// button calls FilterBtnCallback.
    /// </summary>
    void FilterToggleCallback()
    {
        bool value = UIToggle.current.value;
        if (!value)
            return;
        if (enabled)
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);

            string name = UIToggle.current.gameObject.name;
            switch (name)
            {
                case "tg_Normal":
                    runeFilterType = RuneFilterType.Normal;
                    break;
                case "tg_Advanced":
                    runeFilterType = RuneFilterType.Advanced;
                    break;
                case "tg_Rare":
                    runeFilterType = RuneFilterType.Rare;
                    break;
                case "tg_Lengde":
                    runeFilterType = RuneFilterType.Lengde;
                    break;
                case "tg_Glyphs":
                    runeFilterType = RuneFilterType.Glyphs;
                    break;
                case "tg_Stamp":
                    runeFilterType = RuneFilterType.Stamp;
                    break;
                case "tg_Rune":
                    runeFilterType = RuneFilterType.Rune;
                    break;
                default:
                    runeFilterType = RuneFilterType.None;
                    break;
            }
        }
    }

    /// <summary>
    /// Rebuilds from a freshly loaded sign chip list rather than the one on screen, so filters do
    /// not stack; None shows all entries.
    /// </summary>
    void FilterBtnCallback(GameObject go)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
        InitRuneUI();
        ClearAllChipGroup();
        List<ChipCombineData> chipList = ChipCombinePageManager.LoadSignChipList();
        List<ChipCombineData> filterList = new List<ChipCombineData>();
        switch (runeFilterType)
        {
            case RuneFilterType.Normal:
                filterList = chipList.FindAll(a => a.Quality == 1);
                break;
            case RuneFilterType.Advanced:
                filterList = chipList.FindAll(a => a.Quality == 2);
                break;
            case RuneFilterType.Rare:
                filterList = chipList.FindAll(a => a.Quality == 3);
                break;
            case RuneFilterType.Lengde:
                filterList = chipList.FindAll(a => a.Quality == 4);
                break;
            case RuneFilterType.Glyphs:
                filterList = chipList.FindAll(a => a.runeType == 2);
                break;
            case RuneFilterType.Rune:
                filterList = chipList.FindAll(a => a.runeType == 1);
                break;
            case RuneFilterType.Stamp:
                filterList = chipList.FindAll(a => a.runeType == 3);
                break;
            default:
                filterList = chipList;
                break;
        }
        RuneFilterPanel.SetActive(false);
        LoadChipDataAndInit(filterList, signAtlas);
    }

    /// <summary>
    /// Waits one frame, then opens the show page with the atlas for the chip's Flag (2, 3 or 5);
    /// for any other Flag the page is created but Init is not called.
    /// </summary>
    public IEnumerator ShowBox(ChipCombineData chipItemData)
    {
        yield return 0;

        GameObject go = GameTool.Tool.LoadPrefab("Prefabs/ChipPage/ChipShowPage", GameObject.Find("UI Root/Camera").transform);
        ChipShowPage _chipShow = go.GetComponent<ChipShowPage>();
        switch (chipItemData.Flag)
        {
            case 2:
                _chipShow.Init(chipItemData, equipAtlas);
                break;
            case 3:
                _chipShow.Init(chipItemData, skillAtlas);
                break;
            case 5:
                _chipShow.Init(chipItemData, signAtlas);
                break;
        }

        go = null;
        _chipShow = null;
        PlayerOpenModelGuideHelp.mInstance.ControlModelGuideSetup();
    }

    #endregion
    #region 装备碎片
    /// <summary>
    /// Assigned in the inspector and chosen by chip type: equipAtlas for 2, skillAtlas for 3,
    /// signAtlas for 5.
    /// </summary>
    [SerializeField]
    public UIAtlas equipAtlas;
    [SerializeField]
    public UIAtlas skillAtlas;
    [SerializeField]
    public UIAtlas signAtlas;

    /// <summary>
    /// These three are given click handlers in Awake and dispatched by their GameObject names in
    /// HandleButtonEvent.
    /// </summary>
    [SerializeField]
    public GameObject ChipItemIcon;
    [SerializeField]
    public GameObject RuneItemIcon;
    [SerializeField]
    public GameObject RuneChipIcon;
    #endregion
}
