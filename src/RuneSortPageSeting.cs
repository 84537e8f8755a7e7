/*
 * Shows the player's runes as horizontally paged groups of four inside an NGUI scroll view, with
 * four category tabs, page buttons and a fuse or wear button on each rune. Start, resetUI and
 * ChangeSortSignList each replace the Scroll View with a fresh prefab instance and then build the
 * pages through CreatSignGroup, which configures a SignView on it. SetPageInfo then tracks the
 * visible page every 0.02 seconds. The tab key and the 0-based page are kept in RuneSystemHelp
 * statics, so a reopened page restores them. In wear mode (isWear) the tabs are removed and a rune
 * click sends a wear request; issendMessage blocks all clicks until the success or failure
 * callback clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameData;

public class RuneSortPageSeting : RuneCommonFunc
{
    /// <summary>
    /// Number of pages. Each page holds up to four runes, so this is the rune count divided by
    /// four, rounded up.
    /// </summary>
    public int signGroupCout = 0;               //符文一共有几组

    private GameObject signGroupPre;               //每一组符文的预设
    private GameObject signGroupParent;            //放置显示符文组的控件

    private UISlider SignSlider = null;            //符文滑动条

    private string signBtn_path = "RunePanel/FramePanel/Frame/";
    private string signGroupParent_path = "RunePanel/FramePanel/Frame/Scroll View";

    private ArrayList signGroupList = new ArrayList();      //用来存储所有符文组的列表
    /// <summary>
    /// Nothing here adds entries. The lookups in ButEventControl and in the guide callback use the
    /// fuse button's parent as the key, so each item object must be registered here before its
    /// button is pressed.
    /// </summary>
    public Dictionary<GameObject, PBSignStruct> SignStructByButName = new Dictionary<GameObject, PBSignStruct>();   //符文按钮所在的物体作为键，对应一个符文
    /// <summary>
    /// True when the page is opened to pick a rune for a hero slot. It relabels the item buttons,
    /// removes the category tabs and turns fuse clicks into wear requests.
    /// </summary>
    public bool isWear = false;
    /// <summary>
    /// Hero slot that the rune goes into. The SIGN_WEAR callback maps the values 1 to 6 to sign1
    /// through sign6 and writes no slot for any other value.
    /// </summary>
    public int wearPos = 0;
    /// <summary>
    /// Kept between the wear request and its SIGN_WEAR reply, which reads its IDs.
    /// </summary>
    private PBSignStruct WearSignStruct = new PBSignStruct();       //新装备的符文

    /// <summary>
    /// Sprite names swapped onto a tab's background. A tab counts as selected when its sprite
    /// equals btnActive, and ButEventControl checks this to ignore repeat clicks.
    /// </summary>
    private string btnActive = "task_btn_cehong";
    private string btnNoActive = "task_btn_celan";

    private UISprite TotalBtn = null;
    private UISprite DWBtn = null;
    private UISprite FYBtn = null;
    private UISprite YJBtn = null;

    private UILabel pageLable = null;            //用来显示1/3的label;
    /// <summary>
    /// 0-based page the SignView starts on. SetPageInfo measures the scroll offset relative to this
    /// page.
    /// </summary>
    private int startIndex = 0;                  //起始页
    /// <summary>
    /// 1-based page shown in the label. SetPageInfo keeps it current, and the page buttons use it
    /// as their bound.
    /// </summary>
    private int currentPage = 1;

    private GameObject scollViewParent = null;               //滑动条的父物体
    private GameObject scollViewPre = null;                  //滑动条的预设

    public bool isAddEffect = true;
    
    
    /// <summary>
    /// Set while a wear request is in flight. ButEventControl ignores every click until a success
    /// or failure callback clears it.
    /// </summary>
    private bool issendMessage = false;
	
	void Start ()
    {
        ChannelManager.Instance.profilerTool.ModelObserve(ProfilerTools.ModelName.Rune);
               
        // Runs before CreatByType, which reads the SortedSignList lists at the end of Start.
        CallSortedFuc();
        pageLable = FindObjectByPath("RunePanel/BottomPanel/PageLabel").GetComponent<UILabel>();
        SignSlider = FindObjectByPath(signBtn_path + "Scroll Bar").GetComponent<UIScrollBar>();
        
        signGroupPre = Resources.Load("Prefabs/RuneSystem/RuneGroup", typeof(GameObject)) as GameObject;

        scollViewPre = Resources.Load("Prefabs/RuneSystem/Scroll View") as GameObject;
        //根据signGroupParent_path(父物体路径)找到SignFramPanel底下的SignGroupParent;
        signGroupParent = FindObjectByPath(signGroupParent_path);
        GetBtnSprtes();            //得到所有button上的sprite

        AddAllButs();               //给所有的button添加button时间
 
        //得到父物体
        scollViewParent = signGroupParent.transform.parent.gameObject;
  
        //销毁父物体原有的子物体:
        Destroy(signGroupParent);
        // The scroll view from the scene is replaced by a fresh prefab instance, named Scroll View
        // and placed at the parent's origin. Each build therefore starts with no leftover SignView
        // and no scrolled position. resetUI and ChangeSortSignList repeat the same steps.
        GameObject newScollView = Instantiate(scollViewPre) as GameObject;
        newScollView.transform.name = "Scroll View";
        newScollView.transform.parent = scollViewParent.transform;
        newScollView.transform.localPosition = Vector3.zero;
        newScollView.transform.localScale = Vector3.one;
        signGroupParent = newScollView;

       

        // A zero clip offset together with a zero position puts the starting page in view.
        signGroupParent.transform.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        
        //创建符文组
        CreatByType();
	}

    /// <summary>
    /// Rebuilds the list for the stored tab and page after the rune data changes. It refreshes the
    /// sorted lists first and clears the item lookup, so stale item objects are dropped.
    /// </summary>
    public void resetUI()
    {

        CallSortedFuc();
        //得到父物体
        scollViewParent = signGroupParent.transform.parent.gameObject;

        //销毁父物体原有的子物体:
        Destroy(signGroupParent);
        GameObject newScollView = Instantiate(scollViewPre) as GameObject;
        newScollView.transform.name = "Scroll View";
        newScollView.transform.parent = scollViewParent.transform;
        newScollView.transform.localPosition = Vector3.zero;
        newScollView.transform.localScale = Vector3.one;
        signGroupParent = newScollView;

        signGroupParent.transform.localPosition = Vector3.zero;
        signGroupParent.transform.GetComponent<UIPanel>().clipOffset = Vector2.zero;


        signGroupList.Clear();
        SignStructByButName.Clear();


        //创建符文组
        CreatByType();
    
    }

    /// <summary>
    /// Drops the held references, then asks Unity to unload assets that nothing references any
    /// more, such as the loaded prefabs.
    /// </summary>
    private void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    private void ClearAll()
    {
        signGroupPre = null;               //每一组符文的预设
        signGroupParent = null;            //放置显示符文组的控件
        SignStructByButName = null;
        SignSlider = null;            //符文滑动条
        WearSignStruct = null;       //新装备的符文
        TotalBtn = null;
        DWBtn = null;
        FYBtn = null;
        YJBtn = null;
        pageLable = null;            //用来显示1/3的label;
        scollViewParent = null;               //滑动条的父物体
        scollViewPre = null;                  //滑动条的预设
    }

    private void CreatByType()
    {
        // Restores the page saved on an earlier visit. The tab comes from currentPageString below.
        startIndex = RuneSystemHelp.currentValue;
        isAddEffect = true;
        // All four tabs are first set to the inactive sprite at depth 1. The chosen one then gets
        // the active sprite at depth 5, so it draws above the others.
        SetBtnActive(TotalBtn, btnNoActive, 1);
        SetBtnActive(DWBtn, btnNoActive, 1);
        SetBtnActive(FYBtn, btnNoActive, 1);
        SetBtnActive(YJBtn, btnNoActive, 1);
        PBSignList list = new PBSignList();
        list.signStruct.Clear();
        // An empty or unknown key, as left by Return or by InitData, falls back to the Total tab.
        if (RuneSystemHelp.currentPageString == "Total")
        {
            SetBtnActive(TotalBtn, btnActive, 5);
            list = SortedSignList_Total;
        }
        else if (RuneSystemHelp.currentPageString == "DW")
        {
            SetBtnActive(DWBtn, btnActive, 5);
            list = SortedSignList_DW;
        }
        else if(RuneSystemHelp.currentPageString == "FY")
        {
            SetBtnActive(FYBtn, btnActive, 5);
            list = SortedSignList_FY;
        }
        else if(RuneSystemHelp.currentPageString == "YJ")
        {
            SetBtnActive(YJBtn, btnActive, 5);
            list = SortedSignList_YJ;
        }
        else
        {
            SetBtnActive(TotalBtn, btnActive, 5);
            list = SortedSignList_Total;
        }
        signGroupCout = GetGroupCount(list);
        int checkIndex = 0;
        // If the saved page is past the end of a non-empty list, the view starts on the last page
        // and checkIndex records the overflow. Example: 9 runes make 3 pages, and a saved value of
        // 5 becomes startIndex 2 with checkIndex 3.
        if (startIndex >= signGroupCout && list.signStruct.Count > 0)
        {
            startIndex = signGroupCout;
            checkIndex = startIndex;
            startIndex -= 1;
        }
        CreatSignGroup(list, startIndex);
        // After a clamp, the scroll bar moves to its end. With a single page there is nowhere to
        // scroll, so the bar stays at 0.
        if (checkIndex >= signGroupCout && list.signStruct.Count > 0)
        {
            if (signGroupCout == 1)
            {
                SignSlider.value = 0;
            }
            else
            {
                SignSlider.value = 1;
            }
        }
        
        // In wear mode the tab buttons, which are the parents of the background sprites, are
        // removed at once, so the list stays on the restored category.
        if (this.isWear)
        {
            if (TotalBtn != null)
            {
                DestroyImmediate(TotalBtn.transform.parent.gameObject);
            }
            if (DWBtn != null)
            {
                DestroyImmediate(DWBtn.transform.parent.gameObject);
            }
            if (FYBtn != null)
            {
                DestroyImmediate(FYBtn.transform.parent.gameObject);
            }
            if (YJBtn != null)
            {
                DestroyImmediate(YJBtn.transform.parent.gameObject);
            }
        }
    }

    /// <summary>
    /// Caches the background sprites of the four tab buttons. Their sprite name marks which tab is
    /// selected.
    /// </summary>
    private void GetBtnSprtes()
    {
        TotalBtn = FindObjectByPath(signBtn_path + "AllRune/Background").GetComponent<UISprite>();
        DWBtn = FindObjectByPath(signBtn_path + "CarvingRune/Background").GetComponent<UISprite>();
        FYBtn = FindObjectByPath(signBtn_path + "ImprintRune/Background").GetComponent<UISprite>();
        YJBtn = FindObjectByPath(signBtn_path + "StampRune/Background").GetComponent<UISprite>();
    }

    private void Update()
    {
    }

    /// <summary>
    /// Derives the visible page from the scroll view's x position, using 776 as the width of one
    /// page. The offset from startIndex's page divided by 776 gives pageIndex. The same offset plus
    /// half a page gives pageIndex2, which is one higher once the view is dragged past the middle
    /// of a page. Example with startIndex 0: x = -500 gives pageIndex 0 and pageIndex2 1, so the
    /// label reads 2/N; x = -300 gives 0 and 0, so it reads 1/N.
    /// </summary>
    private void SetPageInfo()
    {
        if (signGroupParent != null)
        {
            int pageIndex = (int)(-(signGroupParent.transform.localPosition.x - startIndex * 776) / 776);
    
            int pageIndex2 = (int)(-(signGroupParent.transform.localPosition.x - 388 - startIndex * 776) / 776);
            int signCount = 0;
            // With no runes there are zero pages. The total is shown as 1, so the label reads 1/1
            // rather than 1/0.
            if (signGroupCout == 0)
            {
                signCount = 1;
            }
            else
            {
                signCount = signGroupCout;
            }
            // The pixel remainder of the offset is compared with pageIndex. When this test passes,
            // the larger of the two indexes is shown; otherwise pageIndex is shown.
            if (Mathf.Abs(-(signGroupParent.transform.localPosition.x - startIndex * 776) % 776 - pageIndex) > 0.5f)
            {
                if (pageIndex2 > pageIndex)
                {
                    pageLable.text = (pageIndex2 + 1).ToString() + "/" + signCount.ToString();
                    // Callers save currentPage - 1 as the 0-based page for the next visit.
                    currentPage = pageIndex2 + 1;
                }
                else
                {
                    pageLable.text = (pageIndex + 1).ToString() + "/" + signCount.ToString();
                    currentPage = pageIndex + 1;
                }
            }
            else
            {
                pageLable.text = (pageIndex + 1).ToString() + "/" + signCount.ToString() ;
                currentPage = pageIndex + 1;
            }
        }
    }

    /// <summary>
    /// Rounds the rune count up to whole pages of four: 0 runes give 0 pages, 4 give 1, and 5 give
    /// 2.
    /// </summary>
    public int GetGroupCount(PBSignList list)
    {
        int tempCount = 0;
        if (list.signStruct.Count % 4 == 0)
        {
            tempCount = list.signStruct.Count / 4;
        }
        else
        {
            tempCount = list.signStruct.Count / 4 + 1;
        }
        return tempCount;
    }


    /// <summary>
    /// Builds the pages for a list, starting at the page index. The index is clamped to at least 0
    /// and at most the page count. The clamped value becomes startIndex, so SetPageInfo measures
    /// from the same page.
    /// </summary>
    private void CreatSignGroup(PBSignList signList, int index)
    {
        SignStructByButName.Clear();
        signGroupCout = GetGroupCount(signList);
        signGroupList.Clear();
        if (index <= 0)
        {
            index = 0;
        }
        else if (index >= signGroupCout)
        {
            index = signGroupCout;
        }

        // A new SignView is added on every call. Each caller replaces the scroll view first, so
        // each instance carries a single SignView.
        SignView signview = signGroupParent.AddComponent<SignView>();
        signview.enabled = true;
        signview.arrangeDirection = SignView.ArrangeDirection.Left_to_Right;
        signview.itemPrefab = signGroupPre;
        signview.scrollView = signGroupParent.GetComponent<UIScrollView>();
        signview.itemParent = signGroupParent;
        signview.pageCout = signGroupCout;
        signview.currentList = signList;
        signview.startNum = index;

        startIndex = index;

        signview.StartSet();
        
        // Runs once now, so the label is right before the first repeat.
        SetPageInfo();
      
        // Repeats every 0.02 seconds, so the label follows dragging.
        InvokeRepeating("SetPageInfo", 0, 0.02f);
    }
    
    /// <summary>
    /// Fills one rune item from its stored struct and the rune's table entry. Quality is used as a
    /// 1-based index into the colour and frame arrays, so quality 1 picks element 0.
    /// </summary>
    public void SetSignItemContents(GameObject item, PBSignStruct signstruct)
    {
        PBSignProperty itemProperty = GetExcelLocalStruct.GetSignItem(signstruct.itemid);

        UILabel title = GetObjectChildLable(item, "runTitleCase/TitleName");
        title.text = itemProperty.Name;
        title.color = GetColorByV4(equipNameColor);
        title.gradientTop = GetColorByV4(equipNameRightColor);
        title.gradientBottom= GetColorByV4(equipNameLeftColor[itemProperty.Quality - 1]);

        GetObjectChildLable(item, "runeiconBround/runeGrade").text = "LV." + signstruct.lv.ToString();
       
        GetObjectChildSprite(item, "runeiconBround/iconBack/iconFrame").color = signIconColorFrame[itemProperty.Quality - 1];

        GetObjectChildSprite(item, "runeiconBround/iconBack/iconFrame/icon").spriteName = itemProperty.Icon.ToString();

        GetObjectChildSprite(item, "runeiconBround/runeQualityColor").spriteName = GradeFrameColor[itemProperty.Quality - 1];

        GetObjectChildLable(item, "runInstro").text = itemProperty.Txt;
        GetObjectChildLable(item, "runProperty/propertyLable").text = GetExcelLocalStruct.GetProTypeStruct(itemProperty.AddType).RatioName + ":";
        GetObjectChildLable(item, "runProperty/propertyValue").text = "+" + GetSignAddValue(signstruct, itemProperty);

        GetObjectChildLable(item, "runOwnBack/runOwnNum").text = signstruct.Num.ToString();
        // The same button reads as wear in wear mode and as fuse otherwise. In both modes it is
        // named FuseBut and handled by the FuseBut case.
        if (isWear)
        {
            GetObjectChildLable(item, "FuseBut/Label").text = "佩戴";
        }
        else
        {
            GetObjectChildLable(item, "FuseBut/Label").text = "熔合";
        }
        // Routes the click to ButEventControl, which finds the rune through the button's parent,
        // the item object.
        UIEventListener.Get(GetChildObject(item, "FuseBut")).onClick = ButEventControl;
    }

    void AddOneButListen(string path)
    {
        UIEventListener.Get(FindObjectByPath(path)).onClick = ButEventControl;
    }

    /// <summary>
    /// Wires up the return button, the four tabs, help and the chip Check button. ButEventControl
    /// dispatches each one by its object name.
    /// </summary>
    void AddAllButs()
    {
        AddOneButListen(signBtn_path + "Return");
        AddOneButListen(signBtn_path + "AllRune");
        AddOneButListen(signBtn_path + "CarvingRune");
        AddOneButListen(signBtn_path + "ImprintRune");
        AddOneButListen(signBtn_path + "StampRune");
        AddOneButListen(signBtn_path + "Help");
        AddOneButListen("RunePanel/FramePanel/FrameBase/Check");
    }

    public void ButEventControl(GameObject but)
    {
        // While a wear request is pending every click is dropped, so the same rune cannot be sent
        // twice.
        if (!issendMessage)
        {
            switch (but.name)
            {
                case "Check":
                    // Entry 2 of the play-open table holds the level that unlocks the chip page.
                    // Below that level, a tip showing the level appears instead.
                    PBPlayOpenProperty propertyDataItem = GetExcelLocalStruct.GetPlayProperty(2);
                    if (GameManager.Instance.UserInfo.lv >= propertyDataItem.OpenLv)
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji3);

                        // This page is hidden rather than destroyed and is passed to the chip page
                        // as mainObject.
                        ChipCombineUIControl temp = LoadPrefab("Prefabs/ChipPage/ChipCombinePanel", GameObject.Find("UI Root/Camera").transform).GetComponent<ChipCombineUIControl>();
                        temp.mainObject = gameObject;
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                        GetExcelLocalStruct.CreatePlayOpenTips(propertyDataItem.OpenLv + "级开启", 1.5f);
                    }
                    break;
                case "upPageBtn":
                    // Moving the panel right by one page width and shifting the clip offset left
                    // by the same amount keeps the clip region on screen while showing the
                    // previous page. SignView is then validated for the new offset.
                    if (currentPage > 1)
                    {
                        Vector2 temp = signGroupParent.GetComponent<UIPanel>().clipOffset;
                        temp.x -= 776;
                        signGroupParent.transform.localPosition = new Vector3(signGroupParent.transform.localPosition.x + 776, signGroupParent.transform.localPosition.y, 0);
                        signGroupParent.transform.GetComponent<UIPanel>().clipOffset = temp;
                        SignView signView = signGroupParent.GetComponent<SignView>();
                        signView.Validate();
                    }
                    break;
                case "downPageBtn":
                    // The mirror move runs only while a later page exists, since currentPage is
                    // 1-based and signGroupCout is the page total.
                    if (currentPage < signGroupCout)
                    {
                        Vector2 temp = signGroupParent.transform.GetComponent<UIPanel>().clipOffset;
                        temp.x += 776;
                        signGroupParent.transform.localPosition = new Vector3(signGroupParent.transform.localPosition.x - 776, signGroupParent.transform.localPosition.y, 0);
                        signGroupParent.transform.GetComponent<UIPanel>().clipOffset = temp;

                        SignView signView = signGroupParent.GetComponent<SignView>();
                        signView.Validate();

                    }
                    break;
                case "Help":
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    HelpPageControl contex = LoadPrefab("Prefabs/HelpSystem/HelpPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<HelpPageControl>();
                    contex.lastPage = gameObject;
                    // Opens help entry 5. The help panel receives this page as lastPage while it
                    // is hidden.
                    contex.currentId = 5;
                    gameObject.SetActive(false);
                    break;
                case "Return":
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    // Wear mode returns to the hero's sign page and keeps the current page for the
                    // next visit. Otherwise the stored tab and page are cleared, so the next visit
                    // starts on Total at page 0.
                    if (isWear)
                    {
                        GameObject temp = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                        HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroSign/SignContents", "SignContents", temp);
                        Destroy(gameObject);
                        RuneSystemHelp.currentValue = currentPage - 1;
                    }
                    else
                    {
                        GetExcelLocalStruct.currrentMainObject.SetActive(true);
                        SignStructByButName.Clear();
                        Destroy(gameObject);
                        RuneSystemHelp.currentPageString = string.Empty;
                        RuneSystemHelp.currentValue = 0;
                    }
                    break;
                case "AllRune":
                    // A tab that already shows the active sprite only plays a different sound.
                    // Otherwise the list is rebuilt from its first page.
                    if (TotalBtn.spriteName != btnActive)
                    {
                        ChangeSortSignList(SignType.Total, SortedSignList_Total, 0);
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    }
                    break;
                case "CarvingRune":
                    if (DWBtn.spriteName != btnActive)
                    {
                        ChangeSortSignList(SignType.DW, SortedSignList_DW, 0);
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    }
                    break;
                case "ImprintRune":
                    if (FYBtn.spriteName != btnActive)
                    {
                        ChangeSortSignList(SignType.FY, SortedSignList_FY, 0);
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    }
                    break;
                case "StampRune":
                    if (YJBtn.spriteName != btnActive)
                    {
                        ChangeSortSignList(SignType.YJ, SortedSignList_YJ, 0);
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    }
                    break;
                case "FuseBut":
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    // At step 26 of guide type 4, with the guide overlay shown, the click only
                    // reports guide progress. The fuse or wear action runs later, in the
                    // UPDATE_FUCTION_GUIDE callback, once the step reaches 27.
                    if (FunctionGuideControl.guideStep == 26 && FunctionGuideControl.guideType == 4 && FunctionGuideControl.guidePage != null)
                    {
                        LoadNetWork();
                        GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
                    }
                    else
                    {
                        // The saved value is 0-based here, matching startIndex; the Return path
                        // saves it the same way.
                        RuneSystemHelp.currentValue = currentPage - 1;
                        if (isWear)
                        {
                            // The item object, the parent of the button, is the key. If it is not
                            // registered, the dictionary lookup throws.
                            WearSignStruct = SignStructByButName[but.transform.parent.gameObject];
                            // Sends the wear request for the current hero and the chosen slot,
                            // then locks clicks until a reply arrives.
                            GameManager.Instance.NetworkManager.SendSignOpReq(lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_WEAR, GameManager.Instance.UserInfo.HeroConOutHeroStruct, 2, WearSignStruct, wearPos, 0, 0);
                            issendMessage = true;
                        }
                        else
                        {
                            GetExcelLocalStruct.LoadPage("Prefabs/RuneSystem/RuneFuse/RuneFusePanel", "RuneFusePanel");
                            SignStructByButName.Clear();
                            Destroy(gameObject);
                        }
                    }
                    break;
            }
        }
    }

    private void SetBtnActive(UISprite btn, string active, int depth)
    {
        btn.spriteName = active;
        btn.depth = depth;
    }

    /// <summary>
    /// Switches tabs. It rebuilds the scroll view as Start does, highlights the chosen tab and
    /// builds the pages from the given index. The tab key is stored in
    /// RuneSystemHelp.currentPageString so a later visit opens on it; the saved page number is left
    /// unchanged here.
    /// </summary>
    private void ChangeSortSignList(SignType type, PBSignList list, int index)
    {
        //得到父物体
        scollViewParent = signGroupParent.transform.parent.gameObject;

        //销毁父物体原有的子物体:
        Destroy(signGroupParent);

        GameObject newScollView = Instantiate(scollViewPre) as GameObject;
        newScollView.transform.name = "Scroll View";
        newScollView.transform.parent = scollViewParent.transform;
        newScollView.transform.localPosition = Vector3.zero;
        newScollView.transform.localScale = Vector3.one;
        signGroupParent = newScollView;

        SetBtnActive(TotalBtn, btnNoActive, 1);
        SetBtnActive(DWBtn, btnNoActive, 1);
        SetBtnActive(FYBtn, btnNoActive, 1);
        SetBtnActive(YJBtn, btnNoActive, 1);
        switch (type)
        {
            case SignType.Total:
                SetBtnActive(TotalBtn, btnActive, 5);
                RuneSystemHelp.currentPageString = "Total";
                break;
            case SignType.DW:
                SetBtnActive(DWBtn, btnActive, 5);
                RuneSystemHelp.currentPageString = "DW";
                break;
            case SignType.FY:
                SetBtnActive(FYBtn, btnActive, 5);
                RuneSystemHelp.currentPageString = "FY";
                break;
            case SignType.YJ:
                SetBtnActive(YJBtn, btnActive, 5);
                RuneSystemHelp.currentPageString = "YJ";
                break;
        }
        signGroupParent.transform.localPosition = Vector3.zero;
        signGroupParent.transform.GetComponent<UIPanel>().clipOffset = Vector2.zero;

        signGroupList.Clear();
        SignStructByButName.Clear();
        CreatSignGroup(list, index);

        signGroupCout = GetGroupCount(list);
    }

    protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
                // Only the first guide entry of the current guide type is counted, and the global
                // step advances with it.
                for (int i = 0; i < GameManager.Instance.GuideInfo.oneguide.Count; i++)
                {

                    if (GameManager.Instance.GuideInfo.oneguide[i].type == FunctionGuideControl.guideType)
                    {
                        GameManager.Instance.GuideInfo.oneguide[i].num += 1;
                        FunctionGuideControl.guideStep += 1;
                        break;
                    }
                }
                if (FunctionGuideControl.guidePage != null)
                {
                    // Removes the guide overlay and shows the guided button again.
                    DestroyImmediate(FunctionGuideControl.guidePage);
                }
                if (FunctionGuideControl.guideBtn != null)
                {
                    FunctionGuideControl.guideBtn.SetActive(true);
                }
                // Step 27 of type 4 is reached after the FuseBut click at step 26. The deferred
                // action runs here, using the guide button's parent as the item key in place of
                // the clicked button.
                if (FunctionGuideControl.guideStep == 27 && FunctionGuideControl.guideType == 4)
                {
                    RuneSystemHelp.currentValue = currentPage - 1;
                    if (isWear)
                    {
                        WearSignStruct = SignStructByButName[FunctionGuideControl.guideBtn.transform.parent.gameObject];
                        GameManager.Instance.NetworkManager.SendSignOpReq(lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_WEAR, GameManager.Instance.UserInfo.HeroConOutHeroStruct, 2, WearSignStruct, wearPos, 0, 0);
                        issendMessage = true;
                    }
                    else
                    {
                        GetExcelLocalStruct.LoadPage("Prefabs/RuneSystem/RuneFuse/RuneFusePanel", "RuneFusePanel");
                        SignStructByButName.Clear();
                        Destroy(gameObject);
                    }
                }
                break;
            case NET_MSG_NAME.SIGN_WEAR:
                {
                    // Takes the last id in the worn rune's struct that is not yet worn (isCloth
                    // 0). If every id is worn, it stays 0.
                    int fuseSignid = 0;
                    for (int j = WearSignStruct.IDs.Count - 1; j >= 0; j--)
                    {
                        if (WearSignStruct.IDs[j].isCloth == 0)
                        {
                            fuseSignid = WearSignStruct.IDs[j].id;
                            break;
                        }
                    }
                    // Marks the first matching unworn id in the global rune list as worn by the
                    // current hero, by storing the hero id in isCloth. It then writes that id into
                    // the hero slot that wearPos names.
                    foreach (var item in GameManager.Instance.SignInfoList.signStruct)
                    {
                        for (int l = item.IDs.Count - 1; l >= 0; l--)
                        {
                            if (item.IDs[l].isCloth == 0 && item.IDs[l].id == fuseSignid)
                            {
                                item.IDs[l].isCloth = GameManager.Instance.UserInfo.HeroConOutHeroStruct;
                                foreach (var temp in GameManager.Instance.HeroInfoList.HeroListInfo)
                                {
                                    if (temp.id == GameManager.Instance.UserInfo.HeroConOutHeroStruct)
                                    {
                                        if (wearPos == 1)
                                        {
                                            temp.sign1 = item.IDs[l].id;
                                        }
                                        else if (wearPos == 2)
                                        {
                                            temp.sign2 = item.IDs[l].id;
                                        }
                                        else if (wearPos == 3)
                                        {
                                            temp.sign3 = item.IDs[l].id;
                                        }
                                        else if (wearPos == 4)
                                        {
                                            temp.sign4 = item.IDs[l].id;
                                        }
                                        else if (wearPos == 5)
                                        {
                                            temp.sign5 = item.IDs[l].id;
                                        }
                                        else if (wearPos == 6)
                                        {
                                            temp.sign6 = item.IDs[l].id;
                                        }
                                        // Returns to the hero's sign page. Destroy takes effect
                                        // only at the end of the frame, so the loops and the save
                                        // below still run.
                                        GameObject page = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                                        HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroSign/SignContents", "SignContents", page);
                                        Destroy(gameObject);
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }

                    // Saves the current hero's data locally and unlocks clicks, even when no
                    // matching id was found.
                    HeroCommonFunctions.SaveLocalHeroData(GetExcelLocalStruct.GetPBHeroListStructByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct)); 
  
                    issendMessage = false;
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Any failed reply, wear or otherwise, unlocks clicks, so the page cannot stay blocked.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.SIGN_WEAR:
                issendMessage = false;
                break;
            default:
                issendMessage = false;
                break;
        }
    }
}
