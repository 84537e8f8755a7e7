/*
 * Runs the hero collection page. It splits the owned heroes by seat, pads the chosen list with
 * heroes not yet owned, and lays the list out in a horizontally paged scroll view whose page label
 * follows the scroll position. Start reads one of four filters (all, front, middle, back) and a
 * saved page from static fields on GetExcelLocalStruct, rebuilds the scroll view from a prefab,
 * and hands the list to a HeroView component through CreatHeroGroup. Every button click reaches
 * ListenerButEvent, which pages the view, switches filters through ChangeSortHeroList, or opens
 * another panel. Before opening another panel, SavePageWhenClose writes the current page back to
 * those static fields so the next Start resumes there. A function-guide step spans a click, which
 * sends a request, and the server reply handled in onMessageSuccessCallback.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Global;
using lolprotocol;

/// <summary>
/// The base class supplies path lookups, prefab loading, star display, the colour and grade fields
/// and the network callbacks overridden below.
/// </summary>
public class HeroConPageSetting :HeroCommonFunctions
{
    /// <summary>
    /// ChangeSortHeroList switches on these values to choose which one of the four static filter
    /// flags it sets.
    /// </summary>
    public enum HeroButType
    {
        heroTotal = 0,
        heroFront,
        heroMid,
        heroBack

    }

    public enum HeroQualityType
    {
        firstQuality = 0,
        secondQuality,
        thirdQuality,
        FourthQuality
    }

    /// <summary>
    /// GetListByType fills this list with owned heroes whose table seat is 1; the middle and back
    /// lists below take seats 2 and 3.
    /// </summary>
    public List<GameData.PBHeroListStruct> HeroFontList = new List<GameData.PBHeroListStruct>();

    public List<GameData.PBHeroListStruct> HeroMidList = new List<GameData.PBHeroListStruct>();

    public List<GameData.PBHeroListStruct> HeroBackList = new List<GameData.PBHeroListStruct>();

    /// <summary>
    /// Maps each hero card object to the value written to HeroConOutHeroStruct when that card is
    /// clicked. The indexer throws for a card that is not registered, and a stored 0 sends the
    /// click to the altar panel instead of the team panel.
    /// </summary>
    public Dictionary<GameObject, int> HeroIDByButName = new Dictionary<GameObject, int>();

    /// <summary>
    /// Assigned in Start and in ChangeSortHeroList; ChangeSortHeroList assigns it only after
    /// CreatHeroGroup has appended the unowned heroes to the list.
    /// </summary>
    public List<GameData.PBHeroListStruct> currentList= new List<GameData.PBHeroListStruct>();

    private GameObject heroTotalBtn;

    /// <summary>
    /// Filter button to highlight; of the four filters, only the total filter assigns it.
    /// </summary>
    private GameObject targetobject;

    #region pathpath

    /// <summary>
    /// Parent of the hero groups. Start and ChangeSortHeroList replace the scroll view around it,
    /// after which HeroGrounpParent refers to the new scroll view's first child instead of an
    /// object found by this path.
    /// </summary>
    private string heroItemFather = "HeroContainerPanel/HeroConCenterPanel/HeroConScrollView/HeroConContents";

    private string HeroCloseBut = "HeroContainerPanel/HeroConButs/HeroConCloseBut";
    private string HeroTotalBut = "HeroContainerPanel/HeroConButs/HeroConTotalBut";
    private string HeroFrontBut = "HeroContainerPanel/HeroConButs/HeroConFrontBut";
    private string HeroMidBut = "HeroContainerPanel/HeroConButs/HeroConMiddleBut";
    private string HeroBackBut = "HeroContainerPanel/HeroConButs/HeroConBackBut";
    private string CheckBut = "HeroContainerPanel/HeroConButs/Check";
    private string HelpBut = "HeroContainerPanel/HeroConButs/Help";
    private string advanceBut = "HeroContainerPanel/HeroConButs/AdvanceBtn";

    /// <summary>
    /// These three paths are relative to a single hero item, not to the page.
    /// </summary>
    private string heroItemName = "heroconTitleCase/TitleName";
    private string heroStars = "StarsParent";
    private string heroItemIconInfo = "heroiconBround";

    /// <summary>
    /// Label that SetHeroConPageLable writes as current page over total pages.
    /// </summary>
    private string pagePath = "HeroContainerPanel/HeroConCenterPanel/pageCout";

    #endregion

    private GameObject PlayerCamera;

    public int GroupNum;

    private GameObject heroGrounp;

    private GameObject HeroGrounpParent;

    private UISlider heroSliderValue;

    private ArrayList HeroGroupFather = new ArrayList();

    /// <summary>
    /// Page limit for the down button and the total shown in the page label: 12 after Start, and
    /// the number of four-hero groups after a filter change.
    /// </summary>
    public int groupCount;

    private UILabel pageLable;

    /// <summary>
    /// Zero-based page the content starts at, kept between 0 and 12 by CreatHeroGroup;
    /// SetHeroConPageLable adds it to the scroll offset when numbering pages.
    /// </summary>
    private int startIndex=0;

    /// <summary>
    /// One-based page now shown, refreshed by SetHeroConPageLable; the paging buttons test it and
    /// SavePageWhenClose stores it minus one.
    /// </summary>
    private int currentPage=1;

    private GameObject scollviewParent;
    private GameObject scollviewPre;

    /// <summary>
    /// Set in Start only when the view opens at page index 0.
    /// </summary>
    public bool isAddEffect = false;//判断是否要给最后一个英雄排列添加特效 

    /// <summary>
    /// Key into HeroIDByButName used during the newbie lead in place of the clicked card.
    /// </summary>
    public GameObject heroitem1;

    /// <summary>
    /// Registers this page with the profiler tool under the hero city module before Start runs.
    /// </summary>
    void Awake()
    {
        ChannelManager.Instance.profilerTool.ModelObserve(ProfilerTools.ModelName.HeroCity);
    }
    // Use this for initialization
    void Start()
    {
        PlayerCamera = GameObject.Find("PlayerCamera");
        pageLable = GetObjectLable(pagePath);
        GetIsBattled();
        // Drops card mappings left from any earlier use of this component before new cards are
        // registered.
        if (HeroIDByButName.Count > 0)
        {
            HeroIDByButName.Clear();
        }
        // Splits owned heroes into the seat lists. AddListenterToBut must run next, before the
        // filter choice below, because it is what sets heroTotalBtn for targetobject.
        GetListByType(GameManager.Instance.HeroInfoList.HeroListInfo);
        AddListenterToBut();

        HeroCommonFunctions.GetSoredHeroList(GameManager.Instance.HeroInfoList.HeroListInfo,Global.HeroPos.total);//这个地方主要是排序一下所有的英雄，英雄的总排序必须在这个方法之前调用，不然会出错误

        heroGrounp = Resources.Load("Prefabs/HeroContersPage/HeroGroup", typeof(GameObject)) as GameObject;
        //手动创建
        scollviewPre = Resources.Load("Prefabs/HeroContersPage/HeroConScrollView") as GameObject;
        HeroGrounpParent = FindObjectWithPath(heroItemFather);
        // The scroll bar sits beside the scroll view under their common parent, so it survives the
        // scroll view being destroyed further down.
        heroSliderValue = HeroGrounpParent.transform.parent.parent.transform.FindChild("Scroll Bar").GetComponent<UIScrollBar>();
        //加载英雄类型对应的英雄列表
        if (GetExcelLocalStruct.heroTotal)
        {
            // The static flags record the filter left open last time, and each Value field holds
            // the page SavePageWhenClose saved for that filter. The first set flag wins; with none
            // set, the total list opens at the saved total page.
            currentList = HeroCommonFunctions.SortedTotalHeroList;
            targetobject = heroTotalBtn;//初始化英雄页面默认的点亮按钮
            startIndex = GetExcelLocalStruct.heroTotalValue;
        }
        else if (GetExcelLocalStruct.heroFor)
        {

            currentList = HeroCommonFunctions.SortedForHeoList;
            startIndex = GetExcelLocalStruct.heroForValue;
        }
        else if (GetExcelLocalStruct.heroMid)
        {
            currentList = HeroCommonFunctions.SortedMidHeroList;
            startIndex = GetExcelLocalStruct.heroMidValue;
        }
        else if (GetExcelLocalStruct.heroBack)
        {
            currentList = HeroCommonFunctions.SortedBackHeroList;
            startIndex = GetExcelLocalStruct.heroBackValue;
        }
        else//默认第一次
        {
            currentList = HeroCommonFunctions.SortedTotalHeroList;
            targetobject = heroTotalBtn;
            startIndex = GetExcelLocalStruct.heroTotalValue;
        }
        //判断是否信息最新的不是第一张面板
        if (startIndex == 0)
        {
            // A page index of 0 means the view opens on its first page.
            isAddEffect = true;
        }


        int saveInde = 0;
        groupCount = 12;
        // Example: a saved index of 12 with a non-empty list keeps 12 in saveInde and starts the
        // view at 11; after the build the scroll bar is moved to its end. Indices up to 11 start
        // where saved and leave the scroll bar alone.
        if (startIndex >= groupCount&&currentList.Count>0)
        {
            saveInde = startIndex;
            startIndex -= 1;
        }

        // The old scroll view is thrown away and rebuilt from the prefab so position and clip
        // offset start at zero. Destroy takes effect at the end of the frame, so the new copy
        // briefly exists next to the old one under the same parent.
        scollviewParent = HeroGrounpParent.transform.parent.parent.gameObject;
        Destroy(HeroGrounpParent.transform.parent.gameObject);

        GameObject scollv = Instantiate(scollviewPre) as GameObject;
        scollv.name = "HeroConScrollView";
        scollv.transform.parent = scollviewParent.transform;
        scollv.transform.localPosition = Vector3.zero;
        scollv.transform.localScale = Vector3.one;

        // The new items parent must be the prefab's first child; resetting its scroll view makes
        // page numbering start from startIndex.
        HeroGrounpParent = scollv.transform.GetChild(0).gameObject;
        HeroGrounpParent.transform.parent.localPosition=Vector3.zero;
        HeroGrounpParent.transform.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;

        CreatHeroGroup(currentList, startIndex);

        if (saveInde >= groupCount&&currentList.Count>0)
        {
            // Done after CreatHeroGroup has filled the view, so the bar moves over the built
            // content.
            heroSliderValue.value = 1;
        }
    }
    void OnDestroy()
    {
        // References are dropped first so UnloadUnusedAssets can release the prefabs and textures
        // this page loaded.
        Debug.Log("Clear unused asset");

        ClearAll();

        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Resets instance fields and the cloned atlas. The static filter flags and saved page values
    /// are left in place, which is how the next page instance knows where to resume.
    /// </summary>
    void ClearAll()

    {
        heroTotalBtn = null;

        targetobject = null;

        PlayerCamera = null;

        currentList.Clear();

        HeroFontList.Clear();

        HeroMidList.Clear();

        HeroBackList.Clear();

        HeroIDByButName.Clear();

        heroGrounp = null;

        HeroGrounpParent = null;

        heroSliderValue = null;

        HeroGroupFather = null;

        pageLable = null;

        heroitem1 = null;

        scollviewParent = null;
        scollviewPre = null;

        if (GetExcelLocalStruct.cloneAlta != null)
        {
            // The cloned atlas object is destroyed with allowDestroyingAssets set to true, and the
            // static reference is then cleared.
            DestroyImmediate(GetExcelLocalStruct.cloneAlta.gameObject, true);
            GetExcelLocalStruct.cloneAlta.spriteMaterial.mainTexture = null;
            GetExcelLocalStruct.cloneAlta = null;
        }
    }

    /// <summary>
    /// Handles server replies for this page; only user info and function-guide updates have
    /// handlers.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
    {

        switch (name)
        {
            // On a user info reply, this page and the main object are destroyed and the altar
            // panel opens with this page's object as heroPage. Destroy is deferred to the end of
            // the frame, so the object still exists when the reference is set.
            case NET_MSG_NAME.USER_INFO:
                Destroy(this.gameObject);
                Destroy(GetExcelLocalStruct.currrentMainObject);
                GameObject heroPanel = LoadPrefab("Prefabs/AltarSystem/AltarPanel", GameObject.Find("UI Root/Camera").transform);
                heroPanel.GetComponent<AltarPageControl>().heroPage = this.gameObject;
                break;

            // Second half of a function-guide click: ListenerButEvent sent step plus one. Here the
            // first local guide entry of the current type has its count raised, and the global
            // step advances by one.
            case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
                for (int i = 0; i < GameManager.Instance.GuideInfo.oneguide.Count; i++)
                {
                    if (GameManager.Instance.GuideInfo.oneguide[i].type == FunctionGuideControl.guideType)
                    {
                        GameManager.Instance.GuideInfo.oneguide[i].num = GameManager.Instance.GuideInfo.oneguide[i].num + 1;
                        FunctionGuideControl.guideStep += 1;
                        break;
                    }
                }
                // The guide overlay is removed at once and the guide button shown again.
                if (FunctionGuideControl.guidePage != null)
                {
                    GameObject.DestroyImmediate(FunctionGuideControl.guidePage);
                }
                if (FunctionGuideControl.guideBtn != null)
                {
                    FunctionGuideControl.guideBtn.SetActive(true);
                }

                // Example: a click at step 23 of type 4 sends 24, the step here becomes 24, and
                // the team panel opens for the hero bound to the guide button; type 2 does the
                // same going from step 7 to 8. Other steps stay on this page.
                if ((FunctionGuideControl.guideStep == 24 && FunctionGuideControl.guideType == 4) || (FunctionGuideControl.guideStep == 8 && FunctionGuideControl.guideType == 2))
                {
                    GameObject objBtn = FunctionGuideControl.guideBtn;
                    PlayerCamera.GetComponent<Camera>().orthographicSize = 1;
                    PlayerCamera.GetComponent<Camera>().rect=new Rect(0f,0f,1f,1f);
                    if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead == 0)
                    {
                        // Outside the newbie lead, the guide button must be a key in
                        // HeroIDByButName or the indexer throws.
                        GameManager.Instance.UserInfo.HeroConOutHeroStruct = HeroIDByButName[objBtn];
                    }
                    HeroIDByButName.Clear();
                    GameObject teamPanel = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                    HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/Heroteam/TeamContents", "TeamContents", teamPanel);
                    SavePageWhenClose();
                    Destroy(gameObject);
                }
                break;
            default:
                Debug.Log("消息回调失败: 没有对应消息名");
                break;
        }
    }

    /// <summary>
    /// Failures of the two listed requests are ignored without a log; any other name is logged.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {

        switch (name)
        {
            case NET_MSG_NAME.USE_PROP_REQ:
                break;
            case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
                break;
            default:
                Debug.Log("消息回调失败: 没有对应消息名");
                break;
        }
    }

    //生成英雄组 并且将其随机
    void CreatHeroGroup(List<GameData.PBHeroListStruct> list, int index)
    {

        // Every hero in the local hero table that is missing from the owned list, and whose seat
        // fits the list passed in, is appended to that list, with id 0 marking it as not owned.
        // Only IDs below 1050000 are added. A hero already in the list is not appended again.
        for (int j = 0; j < GameManager.Instance.LocalHero.heroList.Count; j++)
        {
            // A hero counts as owned when GameManager's hero info list holds an entry with the
            // same itemid; the search is linear for each table row.
            GameData.PBHeroListStruct ch = GameManager.Instance.HeroInfoList.HeroListInfo.Find(a => a.itemid == GameManager.Instance.LocalHero.heroList[j].ID);
            if (ch == null)//未拥有
            {
                // For a seat list, the table seat must match the list: 1 for the front list, 2 for
                // the middle list, and 3 for any other list. The total list takes every seat.
                if (GameManager.Instance.LocalHero.heroList[j].ID < 1050000 && list.Find(a => a.itemid == GameManager.Instance.LocalHero.heroList[j].ID) == null && (list == HeroCommonFunctions.SortedTotalHeroList || GetExcelLocalStruct.GetPBHeroItem(GameManager.Instance.LocalHero.heroList[j].ID).Seat == (list == HeroCommonFunctions.SortedForHeoList ? 1 : list == HeroCommonFunctions.SortedMidHeroList ? 2 : 3)))
                {
                    GameData.PBHeroListStruct hl = new GameData.PBHeroListStruct();
                    hl.itemid = GameManager.Instance.LocalHero.heroList[j].ID;
                    // An id of 0 is what SetHeroItemContents reads as unowned: grey icon, hidden
                    // level and an unknown battle value.
                    hl.id = 0;
                    list.Add(hl);
                }
            }
        }

        #region 排列英雄
        groupCount = 12;
        HeroIDByButName.Clear();
        HeroGroupFather.Clear();
        // The start page is clamped to 0 through 12, so 15 becomes 12 and -2 becomes 0; startIndex
        // follows so the page label uses the same origin.
        if (index >= groupCount)
        {
            index = groupCount;
            startIndex = groupCount;
        }
        else if (index <= 0)
        {
            index = 0;
            startIndex = 0;
        }
        // A fresh HeroView is added because the items parent belongs to a newly built scroll view
        // each time. It gets the group prefab, 12 as its page count and the start page, and
        // StartSet is called only after every field is in place.
        HeroView pagepane = HeroGrounpParent.AddComponent<HeroView>();
        pagepane.enabled = true;

        pagepane.arrangeDirection = HeroView.ArrangeDirection.Left_to_Right;

        pagepane.itemPrefab = heroGrounp;

        pagepane.scrollView = HeroGrounpParent.transform.parent.GetComponent<UIScrollView>();

        pagepane.itemParent = HeroGrounpParent;
        pagepane.pageCout = groupCount;
        pagepane.currentList = list;
        pagepane.startNum = index;
        startIndex = index;

        pagepane.StartSet();

        ChangeButColor(targetobject);

        // The label is set once right away, then refreshed every 0.02 seconds, which keeps
        // currentPage in step with dragging as well as with the paging buttons.
        SetHeroConPageLable();
        InvokeRepeating("SetHeroConPageLable", 0, 0.02f);
        #endregion
        if (list.Count < 0 && GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
        {
            GetExcelLocalStruct.newleaedObject = GameObject.Find(HeroCloseBut);
            HeroCommonFunctions.CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer("Player"), GetExcelLocalStruct.GetNoviceItem(51));
            PlayerOpenFucHelp.newLeadTxt.transform.localPosition = new Vector3(250f, 130f, 0f);
            UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = ListenerButEvent;
            GetExcelLocalStruct.newleaedObject.SetActive(false);
        }
    }
    //计算Group数量
    public int GetGroupCount(List<GameData.PBHeroListStruct> list)
    {
        // Rounds up to whole groups of four: 8 heroes give 2, 9 give 3, and an empty list gives 0.
        int count = 0;

        if (list.Count % 4 == 0)
        {
            count = list.Count / 4;
        }
        else
        {
            count = list.Count / 4 + 1;
        }

        return count;
    }

    //设置当前页数和总页数
    void SetHeroConPageLable()
    {
        if (HeroGrounpParent != null)
        {
            // Pages are 776 units wide, and the scroll view moves left as pages advance. s is the
            // page the view has passed into and d the page nearest its centre, both offset by
            // startIndex. With startIndex 0 and x at -1200, s is 1 and d is 2, so page 3 is shown;
            // at x 0 with startIndex 3, both are 3 and page 4 is shown.
            int s = (int)(-(HeroGrounpParent.transform.parent.localPosition.x - 776 * startIndex) / 776f);
            int d = (int)(-(HeroGrounpParent.transform.parent.localPosition.x - 388f - 776 * startIndex) / 776f);
            int count = 0;
            // With an empty filter groupCount is 0, and the label shows 1 as the total instead.
            if (groupCount == 0)
            {
                count = 1;
            }
            else
            {
                count = groupCount;
            }

            //当前所在页数为0代表第1页 依次类推至12
            if (Mathf.Abs(-(HeroGrounpParent.transform.parent.localPosition.x - startIndex * 776) % 776f - s) > 0.5f)
            {
                // Taking the larger of d and s rounds to the nearest page; at x -776 with
                // startIndex 0 both are 1, and page 2 is shown.
                if (d > s)
                {
                    pageLable.text = (d + 1).ToString() + "/" + count.ToString();
                    currentPage = d + 1;
                }
                else
                {
                    pageLable.text = (s + 1).ToString() + "/" + count.ToString();
                    currentPage = s + 1;
                }
            }
            else
            {
                pageLable.text = (s + 1).ToString() + "/" + count.ToString();
                currentPage = s + 1;
            }
        }
    }
    //改变按钮颜色
    void ChangeButColor(GameObject target)
    {
        string hw = "task_btn_cehong";
        string hw1 = "task_btn_celan";
        // Only the highlighted look is ever applied here. Target is null for the position filters
        // because targetobject is only set for the total filter, so nothing is changed then.
        if (target == null) return;
        target.transform.FindChild("Background").GetComponent<UISprite>().spriteName = hw;
        target.transform.FindChild("Background").GetComponent<UISprite>().depth =  3;
    }

    //设置英雄主题装备栏
    public void SetHeroItemContents(GameObject item, GameData.PBHeroListStruct herostruct, List<GameObject> groupList)
    {
        // Fills one hero card from the table row for the hero's itemid. GetColorAndGradeByID must
        // run first because it sets the inherited colour fields and heroGradeColorFrame read
        // below.
        GameData.PBHeroItem excelStruct = GetExcelLocalStruct.GetPBHeroItem(herostruct.itemid);
        string itemIconName = excelStruct.Model;
        GetColorAndGradeByID(herostruct.itemid);
        //英雄名字
        UILabel heroName = GetObjectChildLable(item, heroItemName);
        heroName.text = excelStruct.Name;
        heroName.color = GetColorByV4(equipNameColor);
        heroName.gradientTop = GetColorByV4(equipNameRightColor);
        // Quality counts from 1 here: quality 1 reads element 0 of equipNameLeftColor, so 0 or a
        // value past the array's end throws.
        heroName.gradientBottom = GetColorByV4(equipNameLeftColor[excelStruct.Quality - 1]);


        //英雄品质底色
        UISprite heroQualityColor = GetObjectChildSprite(item.transform.FindChild(heroItemIconInfo).gameObject, "HeroQualityColor");
        heroQualityColor.spriteName = heroGradeColorFrame;


        //英雄头像
        UISprite heroIcon = GetObjectChildSprite(item.transform.FindChild(heroItemIconInfo).gameObject, "HeroSp");
        heroIcon.spriteName = "daiji_" + itemIconName;

        //是否拥有
        if (herostruct.id == 0)
        {
            //英雄等级
            UILabel herojiblable = GetObjectChildLable(item.transform.FindChild(heroItemIconInfo).gameObject, "HeroGrade");
            // Unowned card: the level label is hidden and the icon is drawn grey with
            // HeroPersonShader, while the lock overlay stays visible.
            herojiblable.gameObject.SetActive(false);
            GetExcelLocalStruct.GetGrayIconSprite(heroIcon, "daiji_" + itemIconName, "HeroPersonShader");
        }
        else
        {
            //英雄等级
            UILabel herojiblable = GetObjectChildLable(item.transform.FindChild(heroItemIconInfo).gameObject, "HeroGrade");
            herojiblable.text = "LV." + (herostruct.lv).ToString();
            // Owned card: the level is shown and the lock overlay hidden.
            item.transform.FindChild("heroiconBround/islock").gameObject.SetActive(false);
        }
        showIsBattle(herostruct, item);
        //武器
        int weapontype = GetWeaponTypeByitemid(herostruct.itemid);
        string weaponName = GetWeaponSpriteByWeaponId(weapontype);

        // With no sprite for the weapon type, the whole weapon badge is removed. Otherwise the
        // badge is renamed Weapon plus the type number, a name that matches no branch of
        // ListenerButEvent, so its click does nothing there; the camp badge works the same way.
        if (weaponName == string.Empty)
        {
            Destroy(item.transform.FindChild("heroiconBround/WeaponBound").gameObject);
        }
        else
        {
            //武器名字
            UISprite heroWeaponspirte = GetObjectChildSprite(item.transform.FindChild("heroiconBround/WeaponBound").gameObject, "type");
            GameObject wea = heroWeaponspirte.transform.parent.gameObject;
            wea.name = "Weapon" + weapontype;
            UIEventListener.Get(wea).onClick = ListenerButEvent;
            heroWeaponspirte.spriteName = weaponName;
            #region weapontype
            switch (weaponName)
            {
                // Every listed weapon icon is 43 by 42 except prop_icon_jian, which is 33 by 41; a
                // name not listed keeps the prefab's size.
                case "prop_icon_dao":
                    heroWeaponspirte.width = 43;
                    heroWeaponspirte.height = 42;
                    break;
                case "prop_icon_jian":
                    heroWeaponspirte.width = 33;
                    heroWeaponspirte.height = 41;
                    break;
                case "prop_icon_ji":
                    heroWeaponspirte.width = 43;
                    heroWeaponspirte.height = 42;
                    break;
                case "prop_icon_qiang":
                    heroWeaponspirte.width = 43;
                    heroWeaponspirte.height = 42;
                    break;
                case "prop_icon_gong":
                    heroWeaponspirte.width = 43;
                    heroWeaponspirte.height = 42;
                    break;
                case "prop_icon_fazhang":
                    heroWeaponspirte.width = 43;
                    heroWeaponspirte.height = 42;
                    break;
                case "prop_icon_fu":
                    heroWeaponspirte.width = 43;
                    heroWeaponspirte.height = 42;
                    break;
            }
            #endregion
        }

        //阵营
        int camptype = GetCampTypeByItemId(herostruct.itemid);
        // Camp type 0 removes the camp badge; any other value picks the sprite guojia_icon_
        // followed by that number.
        if (camptype == 0)
        {
            Destroy(item.transform.FindChild("heroiconBround/CmpBound").gameObject);
        }
        else
        {
            //国家名字
            UISprite heroCmpspirte = GetObjectChildSprite(item.transform.FindChild("heroiconBround/CmpBound").gameObject, "type");
            GameObject cmp = heroCmpspirte.transform.parent.gameObject;
            cmp.name = "Camp" + camptype;
            UIEventListener.Get(cmp).onClick = ListenerButEvent;
            heroCmpspirte.spriteName = "guojia_icon_" + camptype;
        }

        //英雄类型
        UILabel heroType = GetObjectChildLable(item.transform.FindChild("HeroTypeBround").gameObject, "HeroTypeLabel");
        heroType.text = "类型：" + GetHeroJobType(herostruct.itemid);
        //英雄战斗力
        if (herostruct.id != 0)
        {
            // Owned heroes show their current battle value; unowned ones show ??? below.
            UILabel heroBattleValue = GetObjectChildLable(item.transform.FindChild("HeroBattleBround").gameObject, "HeroBattleLabel");
            heroBattleValue.text = "战斗力：" + herostruct.currentBattleValue;
        }
        else
        {
            UILabel heroBattleValue = GetObjectChildLable(item.transform.FindChild("HeroBattleBround").gameObject, "HeroBattleLabel");
            heroBattleValue.text = "战斗力：???";
        }
        //英雄星级
        ShowStars(herostruct.heroStarGrade, item.transform.FindChild(heroStars).gameObject, -40 , -30);

    }

    /// <summary>
    /// Adds the deployed marker under the icon background only when isheroBattled is non-zero;
    /// otherwise the item is left as it is.
    /// </summary>
    private void showIsBattle(GameData.PBHeroListStruct herostruct, GameObject item)
    {
        if (herostruct.isheroBattled != 0)
        {
            GameObject heroIsBattle = Instantiate(Resources.Load("Prefabs/HeroContersPage/Heroteam/HeroIsBattled", typeof(GameObject)) as GameObject) as GameObject;
            heroIsBattle.transform.parent = item.transform.FindChild("heroiconBround");
            heroIsBattle.transform.localPosition = new Vector3(65, 103, 0);
            heroIsBattle.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Both helpers expect the child to exist: Transform.FindChild returns null for a missing path,
    /// and the GetComponent call after it then throws a NullReferenceException.
    /// </summary>
    UILabel GetObjectChildLable(GameObject father, string path)
    {
        return father.transform.FindChild(path).GetComponent<UILabel>();
    }

    UISprite GetObjectChildSprite(GameObject father, string path)
    {
        return father.transform.FindChild(path).GetComponent<UISprite>();
    }
    //添加监听事件
    private void AddListenterToBut()
    {
        // heroTotalBtn is assigned here, so this must run before Start picks targetobject.
        heroTotalBtn = FindObjectWithPath(HeroTotalBut);

        GameObject closeBtn = FindObjectWithPath(HeroCloseBut);

        GameObject checkBut = FindObjectWithPath(CheckBut);

        GameObject helpBut = FindObjectWithPath(HelpBut);

        GameObject advanceBtn = FindObjectWithPath(advanceBut);

        GameObject upPageBtn = FindObjectWithPath("HeroContainerPanel/HeroConCenterPanel/upPageBtn");

        GameObject conwonPageBtn = FindObjectWithPath("HeroContainerPanel/HeroConCenterPanel/downPageBtn");

        // Every button routes to ListenerButEvent, which tells them apart by the object's name.
        UIEventListener.Get(closeBtn).onClick = ListenerButEvent;
        UIEventListener.Get(heroTotalBtn).onClick = ListenerButEvent;

        UIEventListener.Get(checkBut).onClick = ListenerButEvent;

        UIEventListener.Get(helpBut).onClick = ListenerButEvent;

        UIEventListener.Get(advanceBtn).onClick = ListenerButEvent;

        UIEventListener.Get(upPageBtn).onClick = ListenerButEvent;

        UIEventListener.Get(conwonPageBtn).onClick = ListenerButEvent;
    }

    /// <summary>
    /// Dispatch is by the clicked object's name, in order: a name containing lower-case hero is a
    /// hero card, one containing Carry is a carry button, and all others go to the switch. Contains
    /// is case-sensitive, so the page's own HeroCon buttons reach the switch.
    /// </summary>
    public void ListenerButEvent(GameObject but)
    {
        if (but.name.Contains("hero"))
        {
            #region 新手指引
            // During the newbie lead, the hero for heroitem1 is used whatever was clicked. The
            // lead overlay goes back under its parent, the lead progress is saved in PlayerPrefs
            // under a key ending in the user id, and the lead moves to its next id.
            if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
            {
                GameManager.Instance.UserInfo.HeroConOutHeroStruct = HeroIDByButName[heroitem1];
                PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                PlayerOpenFucHelp.newLeadTxt.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                Destroy(PlayerOpenFucHelp.newCopyBtn);
                GetExcelLocalStruct.newleaedObject.SetActive(true);
                PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                GameManager.Instance.NewlbeLeadStruct.currentID += 1;
            }
            #endregion
            #region 功能指引
            // At guide step 23 of type 4 with the guide page open, or at step 7 of type 2, the
            // click only sends step plus one; the page change waits for the success callback.
            if ((FunctionGuideControl.guidePage != null && FunctionGuideControl.guideStep == 23 && FunctionGuideControl.guideType == 4) || (FunctionGuideControl.guideStep == 7 && FunctionGuideControl.guideType == 2))
            {
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
            }
            #endregion
            else
            {
                // Normal hero click: the camera is reset to full screen, and the hero comes from
                // the card mapping unless the newbie lead already chose it. A non-zero hero opens
                // the team panel while 0 opens the altar panel; the page is then saved and this
                // object destroyed.
                PlayerCamera.GetComponent<Camera>().orthographicSize = 1;
                PlayerCamera.GetComponent<Camera>().rect=new Rect(0f,0f,1f,1f);
                if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead == 0)
                {
                    GameManager.Instance.UserInfo.HeroConOutHeroStruct = HeroIDByButName[but];
                }
                HeroIDByButName.Clear();
                if (GameManager.Instance.UserInfo.HeroConOutHeroStruct != 0)
                {
                    GameObject teamPanel = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                    HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/Heroteam/TeamContents", "TeamContents", teamPanel);
                }
                else
                {
                    LoadPrefab("Prefabs/AltarSystem/AltarPanel", GameObject.Find("UI Root/Camera").transform);
                }
                SavePageWhenClose();
                Destroy(this.gameObject);
            }
            // The click sound plays for every hero-card outcome.
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
        }

        else if (but.name.Contains("Carry"))
        {
            // The hero id follows the five-character prefix, so Carry1234 gives 1234; anything
            // other than digits after the prefix makes int.Parse throw. The matching owned hero's
            // itemid is then looked up, with the last match winning.
            int HeroID = int.Parse(but.name.Substring(5));
            int HeroItemId = 0;
            for (int i = 0; i < GameManager.Instance.HeroInfoList.HeroListInfo.Count; i++)
            {
                if (GameManager.Instance.HeroInfoList.HeroListInfo[i].id == HeroID)
                {
                    HeroItemId = GameManager.Instance.HeroInfoList.HeroListInfo[i].itemid;
                }
            }
            // An unknown id leaves HeroItemId at 0, and only the failure sound plays.
            if (HeroItemId != 0)
            {
                PlayerCamera.GetComponent<Camera>().orthographicSize = 1;
                PlayerCamera.GetComponent<Camera>().rect = new Rect(0f, 0f, 1f, 1f);
                GameObject CarryPage = LoadPrefab("Prefabs/HeroCarry/CarryPanel", GameObject.Find("Camera").transform);
                CarryPage.GetComponent<HeroCarryPageControl>().UpGradeHeroId = HeroID;
                CarryPage.GetComponent<HeroCarryPageControl>().UpGradeHeroItemId = HeroItemId;
                SavePageWhenClose();
                Destroy(this.gameObject);
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
            }
            else
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
            }
        }
        else
        {
            switch (but.name)
            {
                case "upPageBtn":
                    if (currentPage > 1)
                    {
                        // Moves one page back: the panel shifts right by 776 while its clip offset
                        // shifts left by 776, so the clip region keeps covering the same screen
                        // area. HeroView.Validate then runs on the moved view; nothing happens on
                        // page 1.
                        Vector2 hero4 = HeroGrounpParent.transform.parent.GetComponent<UIPanel>().clipOffset;
                        hero4.x -= 776;
                        HeroGrounpParent.transform.parent.localPosition = new Vector3(HeroGrounpParent.transform.parent.localPosition.x + 776, HeroGrounpParent.transform.parent.localPosition.y, 0);
                        HeroGrounpParent.transform.parent.GetComponent<UIPanel>().clipOffset = hero4;

                        HeroView pointCpt = HeroGrounpParent.GetComponent<HeroView>();
                        pointCpt.Validate();
                    }
                    break;
                case "downPageBtn":
                    // The down button makes the mirror step and is allowed while currentPage is
                    // below groupCount.
                    if (currentPage < groupCount)
                    {
                        Vector2 hero3 = HeroGrounpParent.transform.parent.GetComponent<UIPanel>().clipOffset;
                        hero3.x += 776;
                        HeroGrounpParent.transform.parent.localPosition = new Vector3(HeroGrounpParent.transform.parent.transform.localPosition.x - 776, HeroGrounpParent.transform.parent.transform.localPosition.y, 0);
                        HeroGrounpParent.transform.parent.GetComponent<UIPanel>().clipOffset = hero3;

                        HeroView pointCpt = HeroGrounpParent.GetComponent<HeroView>();
                        pointCpt.Validate();
                    }
                    break;
                case "AdvanceBtn":
                    // The page is saved before Destroy, which only takes effect at the end of the
                    // frame, so the lines after it still run.
                    SavePageWhenClose();
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    Destroy(this.gameObject);
                    GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/AdvanceFramePanel","AdvanceFramePanel");
                    break;
                case "Check":
                    SavePageWhenClose();
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    Destroy(this.gameObject);
                    LoadPrefab("Prefabs/AltarSystem/HeroSoulPanel", GameObject.Find("Camera").transform).GetComponent<HeroSoulPageControl>().Heropage = GetExcelLocalStruct.currrentMainObject;
                    break;
                case "Help"://请求帮助
                    // Help hides this page instead of destroying it and hands it to the help panel
                    // as lastPage, so its scroll state is kept.
                    PlayerCamera.GetComponent<Camera>().orthographicSize = 1;
                    PlayerCamera.GetComponent<Camera>().rect = new Rect(0f, 0f, 1f, 1f);
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    HelpPageControl helpPage = LoadPrefab("Prefabs/HelpSystem/HelpPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<HelpPageControl>();
                    helpPage.lastPage = gameObject;
                    helpPage.currentId = 1;
                    gameObject.SetActive(false);
                    break;
                case "HeroConCloseBut":
                    PlayerCamera.GetComponent<Camera>().orthographicSize = 1;
                    PlayerCamera.GetComponent<Camera>().rect=new Rect(0f,0f,1f,1f);
                    // With a main object to return to, that object is reactivated and the filter
                    // is reset to the total list at page 0. Otherwise a hero panel is loaded, and
                    // its HeroPageControl is added or enabled.
                    if (GetExcelLocalStruct.currrentMainObject != null)
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        GetExcelLocalStruct.currrentMainObject.SetActive(true);
                        HeroIDByButName.Clear();
                        GetExcelLocalStruct.heroTotal = true;
                        GetExcelLocalStruct.heroFor = false;
                        GetExcelLocalStruct.heroMid = false;
                        GetExcelLocalStruct.heroBack = false;
                        GetExcelLocalStruct.heroTotalValue = 0;
                    }
                    else
                    {
                        GameObject heroPanel = LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera/Anchor/UIPanel").transform);
                        if (heroPanel.GetComponent<HeroPageControl>() == null)
                        {
                            heroPanel.AddComponent("HeroPageControl");
                        }
                        else if (!heroPanel.GetComponent<HeroPageControl>().enabled)
                        {
                            heroPanel.GetComponent<HeroPageControl>().enabled = true;
                        }
                    }
                    // Closing during the newbie lead fixes the lead id at 51, saves it locally,
                    // sends it to the server and ends the lead.
                    if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
                    {
                        GameManager.Instance.NewlbeLeadStruct.currentID = 51;
                        PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                        GameManager.Instance.NetworkManager.SendNewGuidInfo(51);
                        PlayerOpenFucHelp.HandleNewLeadEnd();
                    }
                    Destroy(this.gameObject);
                    break;
                case "HeroConTotalBut":
                    // Clicking the filter already active only plays the failure sound; any other
                    // filter rebuilds the view through ChangeSortHeroList. The next three cases
                    // follow the same pattern.
                    if (!GetExcelLocalStruct.heroTotal)
                    {
                        ChangeSortHeroList(HeroButType.heroTotal, HeroCommonFunctions.SortedTotalHeroList);
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    }
                    break;
                case "HeroConFrontBut":
                    if (!GetExcelLocalStruct.heroFor)
                    {
                        ChangeSortHeroList(HeroButType.heroFront, HeroCommonFunctions.SortedForHeoList);
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    }
                    break;
                case "HeroConMiddleBut":
                    if (!GetExcelLocalStruct.heroMid)
                    {
                        ChangeSortHeroList(HeroButType.heroMid, HeroCommonFunctions.SortedMidHeroList);
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    }
                    break;
                case "HeroConBackBut":
                    if (!GetExcelLocalStruct.heroBack)
                    {
                        ChangeSortHeroList(HeroButType.heroBack, HeroCommonFunctions.SortedBackHeroList);
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    }
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Stores currentPage minus one in the slot of the active filter, falling back to the total
    /// slot when no flag is set. Example: leaving the middle filter on page 3 stores 2 in
    /// heroMidValue, which the next Start reads back as its start index.
    /// </summary>
    private void SavePageWhenClose()
    {
        if (GetExcelLocalStruct.heroTotal)
        {
            GetExcelLocalStruct.heroTotalValue = currentPage - 1;
        }
        else if (GetExcelLocalStruct.heroFor)
        {
            GetExcelLocalStruct.heroForValue = currentPage - 1;
        }
        else if (GetExcelLocalStruct.heroMid)
        {
            GetExcelLocalStruct.heroMidValue = currentPage - 1;
        }
        else if (GetExcelLocalStruct.heroBack)
        {
            GetExcelLocalStruct.heroBackValue = currentPage - 1;
        }
        else
        {
            GetExcelLocalStruct.heroTotalValue = currentPage - 1;
        }
    }
    //改变英雄列表模式
    private void ChangeSortHeroList(HeroButType type, List<GameData.PBHeroListStruct> list)
    {
        // Same rebuild as in Start: the old scroll view is destroyed and a fresh one made, so the
        // new list starts at page 1 with zero offsets.
        scollviewParent = HeroGrounpParent.transform.parent.parent.gameObject;
        Destroy(HeroGrounpParent.transform.parent.gameObject);

        //创建一个新的
        GameObject scollv = Instantiate(scollviewPre) as GameObject;
        scollv.name = "HeroConScrollView";
        scollv.transform.parent = scollviewParent.transform;
        scollv.transform.localPosition = Vector3.zero;
        scollv.transform.localScale = Vector3.one;

        HeroGrounpParent = scollv.transform.GetChild(0).gameObject;

        // All four flags are cleared before one is set, so exactly one filter is active for
        // SavePageWhenClose and for the next Start.
        GetExcelLocalStruct.heroTotal = false;
        GetExcelLocalStruct.heroFor = false;
        GetExcelLocalStruct.heroMid = false;
        GetExcelLocalStruct.heroBack = false;

        switch (type)
        {
            case HeroButType.heroTotal:
                GetExcelLocalStruct.heroTotal = true;
                // Only the total filter assigns the highlight target.
                targetobject = heroTotalBtn;
                break;
            case HeroButType.heroFront:
                GetExcelLocalStruct.heroFor = true;
                break;
            case HeroButType.heroMid:
                GetExcelLocalStruct.heroMid = true;
                break;
            case HeroButType.heroBack:
                GetExcelLocalStruct.heroBack = true;
                break;
            default:
                break;
        }
        HeroGrounpParent.transform.parent.localPosition = Vector3.zero;
        HeroGrounpParent.transform.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;

        HeroGroupFather.Clear();

        HeroIDByButName.Clear();
        
        // CreatHeroGroup appends the unowned heroes and sets groupCount to 12. groupCount is then
        // overwritten with the group count of the padded list, so that line must stay after this
        // call; 10 heroes, for example, give 3.
        CreatHeroGroup(list, 0);

        currentList = list;

        groupCount = GetGroupCount(list);
    }

    //将列表分类
    private void GetListByType(List<GameData.PBHeroListStruct> list)
    {
        // Sorts heroes by table seat into the three lists, appending to whatever they already
        // hold; seats other than 1, 2 and 3 are dropped.
        for (int i = 0; i < list.Count; i++)
        {
            GameData.PBHeroItem heroitem = GetExcelLocalStruct.GetPBHeroItem(list[i].itemid);
            switch (heroitem.Seat)
            {
                case 1:
                    HeroFontList.Add(list[i]);
                    break;
                case 2:
                    HeroMidList.Add(list[i]);
                    break;
                case 3:
                    HeroBackList.Add(list[i]);
                    break;
                default:
                    break;
            }
        }
    }
}
