/*
 * Runs a twelve-cell reward wheel for three cost tiers (bronze, gold, diamond). It builds the ring
 * from a reward row, shows how many of each tier's cost prop the player holds, and sends an
 * open-box request for the selected tier. The three open flags choose the tier, the sprites, the
 * ring contents and the request code. isOpen blocks every click from the moment a request is sent
 * until an empty reply or a failure clears it. A successful reply carries a 1-based cell position;
 * handleOpenTeature turns it into a reward, a local inventory update and the Circle coroutine,
 * which steps the highlight around the ring and then opens the result page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameData;
using lolprotocol;

/// <summary>
/// Server replies arrive through the two callback overrides near the end; handleBtnEvent receives
/// every click on this panel, including clicks on guide pages.
/// </summary>
public class TeatureOpenUIControl : InLandCommonFuc
{
    /// <summary>
    /// Re-activated when Return is clicked. It may be null, and that case is checked there.
    /// </summary>
    public GameObject inLandMain;
    /// <summary>
    /// Assigned in the inspector. SetTeaItemContents picks one of these atlases per reward
    /// category, and commonAltas also supplies every cell frame.
    /// </summary>
    public UIAtlas commonAltas;
    public UIAtlas EquipAltas;
    public UIAtlas skillAltas;
    public UIAtlas soulAltas;
    public UIAtlas propAtlas;
    public UIAtlas chipAltas;

    /// <summary>
    /// These labels hold item counts as text. BtnChangeNews and the OpenBtn branch read them back
    /// with int.Parse, so they must always contain plain integers; SetLable writes "0" when a prop
    /// is absent.
    /// </summary>
    UILabel bronzeNum;
    UILabel goldNum;
    UILabel diamondNum;

    UILabel resetCDTime;

    UISprite openNeedSprite;

    /// <summary>
    /// GetCurrentCDTime writes these values and Update reads them; after its clamping none of them
    /// is negative.
    /// </summary>
    int hour;
    int minitute;
    int seconds;

    string hourString;
    string minituteString;
    string secondString;

    /// <summary>
    /// Only one tier flag is true at a time: bronze starts selected, and every tier switch assigns
    /// all three flags. Each check tests bronze first, then gold, then diamond.
    /// </summary>
    bool openGold = false;
    bool openDiamond = false;

    bool openBronze = true;

    /// <summary>
    /// Scene paths used with GameObject.Find. A path that does not resolve returns null and makes
    /// the following GetComponent or transform access throw.
    /// </summary>
    string commonPath = "LandTeaturePanel/FramePanel/Frame/";
    string centerPath;
    string rightBtnPath;

    /// <summary>
    /// Ring cells in index order 0 to 11, clockwise from the top-left corner. A server position p
    /// maps to index p - 1.
    /// </summary>
    List<GameObject> teamItemGroup = new List<GameObject>();

    /// <summary>
    /// The raw "id:count" strings of the current reward row, in the same order as the ring cells.
    /// </summary>
    List<string> grids = new List<string>();

    /// <summary>
    /// Step counter shared across Circle runs. A tier switch resets it to 0, and each finished spin
    /// leaves it negative so that the next spin starts slowly.
    /// </summary>
    int timeCout;

    /// <summary>
    /// Index of the highlighted cell, which is also the cell the next spin starts from.
    /// </summary>
    int currentOrder;

    /// <summary>
    /// Maps each ring cell to its grid string; handleOpenTeature reads the landing cell's id and
    /// count from it.
    /// </summary>
    Dictionary<GameObject, string> TeamStringByObjecct = new Dictionary<GameObject, string>();

    /// <summary>
    /// Maps each ring cell to its parsed item id; the click handler uses it to choose which detail
    /// page to open.
    /// </summary>
    Dictionary<GameObject, int> IDByObject = new Dictionary<GameObject, int>();

    GameObject bronzeBtn;
    GameObject goldBtn;
    GameObject diaBtn;
    /// <summary>
    /// The reward row loaded in Start. Later tier switches pass their rows straight to
    /// CreateTeatureItem and leave this field unchanged.
    /// </summary>
    PBLevyRewardProperty levyReward = new PBLevyRewardProperty();

    /// <summary>
    /// True while an open or guide request is pending. Every click is ignored while it is set.
    /// </summary>
    public bool isOpen = false;
    GameObject openBtn;
    /// <summary>
    /// Instantiate names each copy "t_dietu_19(Clone)". BtnChangeNews and the OpenBtn branch find
    /// existing copies by exactly that name.
    /// </summary>
    GameObject openEffect;
	[SerializeField]
	private Animator _animator;
	
    /// <summary>
    /// Records which guided action is waiting for the UPDATE_FUCTION_GUIDE reply; the reply handler
    /// reads it and then clears it.
    /// </summary>
    public string currGuideName = string.Empty;

    void Awake()
    {
    }

    void Start()
    {
        // The paths are built first because initBtn, initLable and CreateTeatureItem all look
        // objects up through them.
        centerPath = commonPath + "Center";
        rightBtnPath = commonPath + "Right/";
        // This must load before SetLable runs, because BtnChangeNews (called from SetLable) may
        // instantiate the effect.
        openEffect = Resources.Load("Common/ui_2/t_dietu_19") as GameObject;
        initBtn();
        // The bronze row is loaded first to match openBronze, which starts as true.
        levyReward = GetExcelLocalStruct.GetLevyRewardItem(GameManager.Instance.InLandStruct.bronzeID);
        CreateTeatureItem(levyReward);

        // initLable has to run before SetLable writes the labels, and initBtn before changBtnState
        // reads the buttons.
        initLable();
        SetLable();

        changBtnState();
		
		// Invoke looks the method up by its name string, so renaming StartParticle stops the call
		// without any compile error.
		Invoke("StartParticle", 0.5f);
		
        // On this page at guide step 8, the guide highlights the gold button, and a click on the
        // guide page is routed into handleBtnEvent.
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.InLand && FunctionGuideControl.guideStep == 8)
        {
            FunctionGuideControl.guideBtn = goldBtn;
            GameObject page = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(-280, 44, 0), new Vector3(0, 0, 0), new Vector3(279, 16, 0));
            UIEventListener.Get(page).onClick = handleBtnEvent;
        }
	}
	
	private void StartParticle()
	{
        _animator.enabled = true;
        // World simulation space keeps particles where they were emitted instead of carrying them
        // along when the animator's transform moves.
        ParticleSystem[] ps = _animator.transform.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < ps.Length; i++)
        {
            ps[i].simulationSpace = ParticleSystemSimulationSpace.World;
        }
	}
	
    void OnDestroy()
    {
        inLandMain = null;
        commonAltas = null;
        EquipAltas = null;
        skillAltas = null;
        soulAltas = null;
        propAtlas = null;
        chipAltas = null;
        bronzeNum = null;
        goldNum = null;
        diamondNum = null;

        resetCDTime = null;

        openNeedSprite = null;

        grids.Clear();

        // Destroys the ring cells at once. Both dictionaries below are keyed by these same cell
        // objects.
        foreach (GameObject temItem in teamItemGroup)
        {
            DestroyImmediate(temItem);
        }
        teamItemGroup.Clear();

        foreach (GameObject temItem in TeamStringByObjecct.Keys)
        {
            DestroyImmediate(temItem);
        }
        TeamStringByObjecct.Clear();

        foreach (GameObject temItem in IDByObject.Keys)
        {
            DestroyImmediate(temItem);
        }
        IDByObject.Clear();

        levyReward = null;
        bronzeBtn = null;
        goldBtn = null;
        diaBtn = null;

        openBtn = null;
        openEffect = null;
		_animator = null;
        // Frees loaded assets that nothing references any more, such as the prefabs whose
        // references were cleared above.
        Resources.UnloadUnusedAssets();
    }

    void Update()
    {
        // Recomputes the remaining time every frame from two InLandStruct values, which this class
        // never changes.
        if (GameManager.Instance.InLandStruct != null)
        {
            // Example: with 3725 seconds left, GetCurrentCDTime gives 1, 2 and 5, and the padding
            // below produces 01:02:05.
            GetCurrentCDTime(GameManager.Instance.InLandStruct.teatureCDTime - GameManager.Instance.InLandStruct.teaturePassTime);

            // Pads values under ten to two digits. Hours above 99 print all of their digits.
            if (hour < 10)
            {
                hourString = "0" + hour.ToString();
            }
            else
            {
                hourString = hour.ToString();
            }

            if (minitute < 10)
            {
                minituteString = "0" + minitute.ToString();
            }
            else
            {
                minituteString = minitute.ToString();
            }

            if (seconds < 10)
            {
                secondString = "0" + seconds.ToString();
            }
            else
            {
                secondString = seconds.ToString();
            }
            resetCDTime.text = "刷新剩余时间:" + hourString + ":" + minituteString + ":" + secondString;
        }
    }

    void initLable()
    {
        bronzeNum = initOneLable(centerPath + "/bottom/BonzeNum");
        goldNum = initOneLable(centerPath + "/bottom/GoldNum");
        diamondNum = initOneLable(centerPath + "/bottom/DiamondNum");
        resetCDTime = initOneLable(commonPath + "ResetCDTime");
        // The cost sprite for the open button is reached through a fixed child path under OpenBtn.
        openNeedSprite = GameObject.Find(centerPath + "/OpenBtn/needNum/needBadges").GetComponent<UISprite>();
    }

    void SetLable()
    {
        // Counts start at "0" so that a tier prop missing from PropList, for example after
        // handleOpenTeature removed it at zero, shows 0.
        bronzeNum.text = "0";
        goldNum.text = "0";
        diamondNum.text = "0";
        openNeedSprite.enabled = false;
        // Matches by prop ID. If PropList held the same ID twice, the later entry's count would
        // overwrite the earlier one.
        foreach (PBUserPropList item in GameManager.Instance.PropInfo.PropList)
        {
            switch (item.ID)
            {
                case 1400034:
                    bronzeNum.text = item.Number.ToString();
                    break;
                case 1400035:
                    goldNum.text = item.Number.ToString();
                    break;
                case 1400036:
                    diamondNum.text = item.Number.ToString();
                    break;
            }
        }

        // While a request is pending, only the cost sprite is refreshed and the glow effect is not
        // added back.
        if (isOpen == false)
        {
            BtnChangeNews();
        }
        else
        {
            openNeedSprite.enabled = true;
            if (openBronze)
            {
                openNeedSprite.spriteName = "1400034";
            }
            else if (openGold)
            {
                openNeedSprite.spriteName = "1400035";
            }
            else if (openDiamond)
            {
                openNeedSprite.spriteName = "1400036";
            }
        }
    }

    public void BtnChangeNews()
    {
        // Shows the selected tier's cost sprite and adds one glow effect when that tier's count is
        // at least 1. This method never removes the effect; the OpenBtn branch does that.
        openNeedSprite.enabled = true;
        if (openBronze)
        {
            openNeedSprite.spriteName = "1400034";
            if (int.Parse(bronzeNum.text) >= 1)
            {
                // The name check stops repeated calls from stacking a second effect on the same
                // Background.
                if (judgeHasChild(openBtn.transform.FindChild("Background").gameObject, "t_dietu_19(Clone)") == false)
                {
                    GameObject obj = Instantiate(openEffect) as GameObject;
                    obj.transform.parent = openBtn.transform.FindChild("Background");
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localScale = Vector3.one;
                }
            }
        }
        else if (openGold)
        {
            openNeedSprite.spriteName = "1400035";
            if (int.Parse(goldNum.text) >= 1)
            {
                if (judgeHasChild(openBtn.transform.FindChild("Background").gameObject, "t_dietu_19(Clone)") == false)
                {
                    GameObject obj = Instantiate(openEffect) as GameObject;
                    obj.transform.parent = openBtn.transform.FindChild("Background");
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localScale = Vector3.one;
                }
            }
        }
        else if (openDiamond)
        {
            openNeedSprite.spriteName = "1400036";
            if (int.Parse(diamondNum.text) >= 1)
            {
                if (judgeHasChild(openBtn.transform.FindChild("Background").gameObject, "t_dietu_19(Clone)") == false)
                {
                    GameObject obj = Instantiate(openEffect) as GameObject;
                    obj.transform.parent = openBtn.transform.FindChild("Background");
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localScale = Vector3.one;
                }
            }
        }
    }
    /// <summary>
    /// Looks only at direct children and returns on the first name match.
    /// </summary>
    bool judgeHasChild(GameObject parent, string childName)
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
    /// Rebuilds the whole ring. Destroy is deferred to the end of the frame, so the old cells still
    /// exist while the lists are cleared and the new cells are created.
    /// </summary>
    void CreateTeatureItem(PBLevyRewardProperty levyreward)
    {
        DestoryObject();
        grids.Clear();
        teamItemGroup.Clear();
        TeamStringByObjecct.Clear();
        IDByObject.Clear();

        // Twelve grid strings, stored so that grids[i] belongs to cell i.
        grids.Add(levyreward.Grid1);
        grids.Add(levyreward.Grid2);
        grids.Add(levyreward.Grid3);
        grids.Add(levyreward.Grid4);
        grids.Add(levyreward.Grid5);
        grids.Add(levyreward.Grid6);
        grids.Add(levyreward.Grid7);
        grids.Add(levyreward.Grid8);
        grids.Add(levyreward.Grid9);
        grids.Add(levyreward.Grid10);
        grids.Add(levyreward.Grid11);
        grids.Add(levyreward.Grid12);

        GameObject itemp = Resources.Load("Prefabs/ActivitySystem/InLand/TeatureItem") as GameObject;

        GameObject Parent = GameObject.Find(centerPath);

        // The twelve cells are laid out clockwise on a square ring with 90-unit spacing, so cell
        // 11 sits next to cell 0.
        for (int i = 0; i < 12; i++)
        {
            GameObject temp = Instantiate(itemp) as GameObject;
            temp.transform.parent = Parent.transform;
            temp.transform.localScale = Vector3.one;
            if (i < 4)
            {
                // Top row: i = 0 to 3 gives x = -135, -45, 45, 135 at y = 135.
                temp.transform.localPosition = new Vector3(-135 + (i % 4) * 90, 135, 0);
            }
            else if (i < 7)
            {
                // Right column: i = 4 to 6 gives i % 4 = 0 to 2, so y = 45, -45, -135 at x = 135.
                temp.transform.localPosition = new Vector3(135, 135 - ((i % 4) + 1) * 90, 0);
            }
            else if (i < 10)
            {
                // Bottom row, right to left: i = 7 to 9 gives x = 45, -45, -135 at y = -135.
                temp.transform.localPosition = new Vector3(135 - ((i - 6) * 90), -135, 0);
            }
            else
            {
                // Left column, going up: i = 10 and 11 give y = -45 and 45 at x = -135.
                temp.transform.localPosition = new Vector3(-135, -135 + ((i - 9) * 90), 0);
            }
            // handleBtnEvent relies on the "teaItem" prefix to recognise cells, and
            // SetTeaItemContents relies on "teaItem1" to place the first highlight.
            temp.transform.name = "teaItem" + (i + 1).ToString();
            teamItemGroup.Add(temp);
            // Dictionary.Add throws on a duplicate key. Each cell is a new object and the
            // dictionaries were cleared above, so every key is unique.
            TeamStringByObjecct.Add(temp, grids[i]);
            SetTeaItemContents(temp);
        }
    }

    void SetTeaItemContents(GameObject teaitem)
    {
        // The highlight starts on cell 0, which matches currentOrder being reset to 0 after a
        // rebuild.
        if (teaitem.name == "teaItem1")
        {
            teaitem.transform.FindChild("statePic").GetComponent<UISprite>().enabled = true;
        }
        else
        {
            teaitem.transform.FindChild("statePic").GetComponent<UISprite>().enabled = false;
        }
        // Splits the grid string on ':'. The first part is the item id and the optional second
        // part is the count; any id that is not an integer makes int.Parse throw.
        string[] commonStrings = HeroCommonFunctions.GetStringsByString(TeamStringByObjecct[teaitem], ':');
        IDByObject.Add(teaitem, int.Parse(commonStrings[0]));
        UIEventListener.Get(teaitem).onClick = handleBtnEvent;

        UISprite icon = teaitem.transform.FindChild("icon").GetComponent<UISprite>();
        UILabel num = teaitem.transform.FindChild("num").GetComponent<UILabel>();
        UISprite iconFrame = teaitem.GetComponent<UISprite>();

        // Without a count part, the label keeps the prefab's text.
        if (commonStrings.Length >= 2)
        {
            num.text = "X" + commonStrings[1];
        }
        // The category is id / 100000; for example 1400034 gives 14. Ids below 100000 give
        // category 0, and id % 100000 then selects the sprite.
        switch (int.Parse(commonStrings[0]) / 100000)
        {
            case 0:
                int num1 = int.Parse(commonStrings[0]) % 100000;
                // Only sub-ids 1 to 5 set an icon, and 1 and 5 use the same sprite. Any other
                // sub-id leaves the prefab's icon.
                switch (num1)
                {
                    case 1:
                        icon.atlas = commonAltas;
                        icon.spriteName = "battle_icon_jinbi";
                        break;
                    case 2:
                        icon.atlas = commonAltas;
                        icon.spriteName = "hero_icon_baoshi";
                        break;
                    case 3:
                        icon.atlas = commonAltas;
                        icon.spriteName = "settlement_icon_star";
                        break;
                    case 4:
                        icon.atlas = commonAltas;
                        icon.spriteName = "rune land_icon_shi";
                        break;
                    case 5:
                        icon.atlas = commonAltas;
                        icon.spriteName = "battle_icon_jinbi";
                        break;
                }
                break;
            case 11:
                PBEquipItem equipitem = GetExcelLocalStruct.GetPBEquipItem(int.Parse(commonStrings[0]));
                icon.atlas = EquipAltas;
                icon.spriteName = equipitem.Icon.ToString();
                iconFrame.atlas = commonAltas;
                // The frame colour is indexed by Quality - 1, so Quality 1 uses entry 0 and
                // Quality must be at least 1.
                iconFrame.color = HeroCommonFunctions.IconFrameColor[equipitem.Quality - 1];
                break;
            case 13:
                PBSkillItem skillItem = GetExcelLocalStruct.GetSkillItem(int.Parse(commonStrings[0]));
                icon.atlas = skillAltas;
                icon.spriteName = skillItem.Icon.ToString();
                iconFrame.atlas = commonAltas;
                // For this category the frame colour is indexed by the skill's Type instead of a
                // quality value.
                iconFrame.color = HeroCommonFunctions.IconFrameColor[skillItem.Type - 1];
                break;
            case 14:
                PBItemProperty prop = GetExcelLocalStruct.GetPBItemProperty(int.Parse(commonStrings[0]));
                icon.atlas = propAtlas;
                icon.spriteName = prop.Icon.ToString();
                iconFrame.atlas = commonAltas;
                iconFrame.color = HeroCommonFunctions.IconFrameColor[prop.Quality - 1];
                break;
            case 15:
                PBEquipChipProperty equipChip = GetExcelLocalStruct.GetEquipChipItem(int.Parse(commonStrings[0]));
                icon.atlas = chipAltas;
                icon.spriteName = equipChip.Icon.ToString();
                iconFrame.atlas = commonAltas;
                iconFrame.color = HeroCommonFunctions.IconFrameColor[equipChip.Quality - 1];
                break;
            case 16:
                PBSkillChipProperty skillChip = GetExcelLocalStruct.GetSkillChipItem(int.Parse(commonStrings[0]));
                icon.atlas = chipAltas;
                icon.spriteName = skillChip.Icon.ToString();
                iconFrame.atlas = commonAltas;
                iconFrame.color = HeroCommonFunctions.IconFrameColor[skillChip.Quality - 1];
                break;
            case 17:
                PBHeroSoulProperty soul = GetExcelLocalStruct.GetHeroSoulItem(int.Parse(commonStrings[0]));
                icon.atlas = soulAltas;
                icon.spriteName = soul.Icon.ToString();
                iconFrame.atlas = commonAltas;
                iconFrame.color = HeroCommonFunctions.IconFrameColor[soul.Quality - 1];
                break;
            case 19:
                PBSignChipProperty signChip = GetExcelLocalStruct.GetSignChipItem(int.Parse(commonStrings[0]));
                icon.atlas = chipAltas;
                icon.spriteName = signChip.Icon.ToString();
                iconFrame.atlas = commonAltas;
                iconFrame.color = HeroCommonFunctions.IconFrameColor[signChip.Quality - 1];
                break;
        }
    }

    void initBtn()
    {
        // The three tier buttons are found by name, and these names are also the case labels in
        // handleBtnEvent.
        bronzeBtn = GameObject.Find(rightBtnPath + "BonzeTeaBtn");
        goldBtn = GameObject.Find(rightBtnPath + "GoldTeaBtn");
        diaBtn = GameObject.Find(rightBtnPath + "DiamondTeaBtn");
        // Return has no field of its own; handleBtnEvent recognises it by its name.
        initOneBtn(commonPath + "Return");
        openBtn = GameObject.Find(centerPath + "/OpenBtn");
        UIEventListener.Get(openBtn).onClick = handleBtnEvent;
        UIEventListener.Get(bronzeBtn).onClick = handleBtnEvent;
        UIEventListener.Get(goldBtn).onClick = handleBtnEvent;
        UIEventListener.Get(diaBtn).onClick = handleBtnEvent;
    }

    void initOneBtn(string path)
    {
        GameObject temBtn = GameObject.Find(path);
        UIEventListener.Get(temBtn).onClick = handleBtnEvent;
    }


    void changBtnState()
    {
        // All three buttons are set to the unselected sprite first, then the selected tier's
        // button gets the other sprite.
        bronzeBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "rune land_btn_cai";
        goldBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "rune land_btn_cai";
        diaBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "rune land_btn_cai";
        if (openBronze)
        {
            bronzeBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "notice_btn_lvanniu";
        }
        else if (openGold)
        {
            goldBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "notice_btn_lvanniu";
        }
        else if (openDiamond)
        {
            diaBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "notice_btn_lvanniu";
        }
    }

    void DestoryObject()
    {
        // Skips cells that are already destroyed; Destroy removes the rest at the end of the
        // frame.
        foreach (GameObject item in teamItemGroup)
        {
            if (item != null)
            {
                Destroy(item);
            }
        }
    }

    /// <summary>
    /// Dispatches every click by the clicked object's name. Nothing happens while isOpen is true.
    /// </summary>
    void handleBtnEvent(GameObject btn)
    {
        if (isOpen == false)
        {
            if (btn.name.Contains("teaItem"))
            {
                int itemid = IDByObject[btn];
                // Ids 1 to 99 are treated as resources, and the amount shown is read from user
                // info. An id in that range but outside 1 to 10 shows the page with 0.
                if (itemid < 100 && itemid > 0)
                {
                    int number = 0;
                    switch (itemid)
                    {
                        case 1:
                            number = GameManager.Instance.UserInfo.gold;
                            break;
                        case 2:
                            number = GameManager.Instance.UserInfo.diamond;
                            break;
                        case 3:
                            number = GameManager.Instance.UserInfo.starChip;
                            break;
                        case 4:
                            number = GameManager.Instance.UserInfo.SmeltNum;
                            break;
                        case 5:
                            number = GameManager.Instance.UserInfo.exp;
                            break;
                        case 6:
                            number = GameManager.Instance.UserInfo.phyRe;
                            break;
                        case 7:
                            number = GameManager.Instance.UserInfo.expendGemNum;
                            break;
                        case 8:
                            number = GameManager.Instance.UserInfo.honor;
                            break;
                        case 9:
                            number = GameManager.Instance.ChipPageInfo.robPoint;
                            break;
                        case 10:
                            number = GameManager.Instance.UserInfo.expSection;
                            break;
                        default:
                            break;
                    }

                    PropShowPageControl page1 = GetExcelLocalStruct.LoadPage("Prefabs/ShowPage/PropShowPage", "resourceShow").GetComponent<PropShowPageControl>();
                    page1.propStruct = GetExcelLocalStruct.Getprop(itemid);
                    page1.prop = GetExcelLocalStruct.GetPBItemProperty(itemid);
                    page1.resourceNum = number;
                }
                else
                {
                    // Other ids open a detail page by category. Category 17 and any unlisted
                    // category open nothing, and category 14 opens a page only for prop Types 1,
                    // 3, 4 and 5.
                    switch (itemid / 100000)
                    {
                        case 14:
                            PBItemProperty prop = GetExcelLocalStruct.GetPBItemProperty(itemid);
                            if (prop.Type == 1 || prop.Type == 3 || prop.Type == 4 || prop.Type == 5)
                            {
                                PropShowPageControl page2 = GetExcelLocalStruct.LoadPage("Prefabs/ShowPage/PropShowPage", "propShow").GetComponent<PropShowPageControl>();
                                page2.propStruct = GetExcelLocalStruct.Getprop(itemid);
                                page2.prop = prop;
                            }
                            break;
                        case 11:
                            equipChangeSeting pag = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/EquipChange/EquipChangePanel", "EquipChangePanel").GetComponent<equipChangeSeting>();
                            pag.IsEquipChangePage = false;
                            pag.equipitem = GetExcelLocalStruct.GetPBEquipItem(itemid);
                            break;
                        case 13:
                            SkillChangeSeting pag1 = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/SkillChange/SkillChangePanel", "SkillChangePanel").GetComponent<SkillChangeSeting>();
                            pag1.IsSkillChangePage = false;
                            pag1.skillItem = GetExcelLocalStruct.GetSkillItem(itemid);
                            break;
                        case 15:
                            PropShowPageControl page3 = GetExcelLocalStruct.LoadPage("Prefabs/ShowPage/PropShowPage", "chipShow").GetComponent<PropShowPageControl>();
                            page3.equipchipStruct = GetExcelLocalStruct.GetequipChip(itemid);
                            page3.equipchip = GetExcelLocalStruct.GetEquipChipItem(itemid);
                            break;
                        case 16:
                            PropShowPageControl page4 = GetExcelLocalStruct.LoadPage("Prefabs/ShowPage/PropShowPage", "chipShow").GetComponent<PropShowPageControl>();
                            page4.skillchipStruct = GetExcelLocalStruct.GetskillChip(itemid);
                            page4.skillchip = GetExcelLocalStruct.GetSkillChipItem(itemid);
                            break;
                        case 17:
                            break;
                        case 19:
                            PropShowPageControl page6 = GetExcelLocalStruct.LoadPage("Prefabs/ShowPage/PropShowPage", "signChipShow").GetComponent<PropShowPageControl>();
                            page6.signchipStruct = GetExcelLocalStruct.GetsignChip(itemid);
                            page6.signchip = GetExcelLocalStruct.GetSignChipItem(itemid);
                            break;
                    }
                }

            }
            else
            {
                switch (btn.name)
                {
                    case "Return":
                        // Shows the main screen again and refreshes its red point before this
                        // panel destroys itself, which triggers the OnDestroy cleanup.
                        if (inLandMain != null)
                        {
                            inLandMain.SetActive(true);
                            inLandMain.GetComponent<InLandMainUIControl>().SetRedPoint();
                        }

                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        Destroy(gameObject);
                        break;
                    case "BonzeTeaBtn":
                        // Clicking the tier that is already selected only plays the second sound.
                        if (openBronze == false)
                        {
                            openBronze = true;
                            openGold = false;
                            openDiamond = false;

                            CreateTeatureItem(GetExcelLocalStruct.GetLevyRewardItem(GameManager.Instance.InLandStruct.bronzeID));
                            BtnChangeNews();

                            // These reset to 0 because the rebuilt ring highlights cell 0.
                            timeCout = 0;
                            currentOrder = 0;

                            changBtnState();
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        }
                        else
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                        }
                        break;
                    case "GoldTeaBtn":
                        if (openGold == false)
                        {
                            // At guide step 8, the switch is postponed. The guide request is sent,
                            // isOpen blocks other clicks, and the guide reply performs the switch.
                            if (FunctionGuideControl.guidePage != null && FunctionGuideControl.guideStep == 8)
                            {
                                LoadNetWork();
                                currGuideName = "GoldTeaBtn";
                                isOpen = true;
                                GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
                            }
                            else
                            {
                                openBronze = false;
                                openGold = true;
                                openDiamond = false;
                                CreateTeatureItem(GetExcelLocalStruct.GetLevyRewardItem(GameManager.Instance.InLandStruct.goldID));
                                BtnChangeNews();

                                timeCout = 0;
                                currentOrder = 0;

                                changBtnState();
                            }
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        }
                        else
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                        }
                        break;
                    case "DiamondTeaBtn":
                        if (openDiamond == false)
                        {
                            openBronze = false;
                            openGold = false;
                            openDiamond = true;
                            CreateTeatureItem(GetExcelLocalStruct.GetLevyRewardItem(GameManager.Instance.InLandStruct.diamondID));
                            BtnChangeNews();

                            timeCout = 0;
                            currentOrder = 0;

                            changBtnState();
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        }
                        else
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                        }
                        break;
                    case "OpenBtn":
                        // The glow is removed before the count check and is not added back here.
                        if (judgeHasChild(openBtn.transform.FindChild("Background").gameObject, "t_dietu_19(Clone)") == true)
                        {
                            Destroy(openBtn.transform.FindChild("Background").FindChild("t_dietu_19(Clone)").gameObject);
                        }
                        if (openBronze)
                        {
                            // The count comes from the label text, which SetLable filled from
                            // PropList.
                            if (int.Parse(bronzeNum.text) >= 1)
                            {
                                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                                isOpen = true;
                                // The second argument is the tier code: 1, 2 or 3. isOpen is set
                                // before sending and is cleared by an empty reply or a failure.
                                GameManager.Instance.NetworkManager.SendLandWarInfo(CS_CMD.CS_REQ_CMD_LAND_WAR_OPEN_BOX, 1, 0, 0);
                            }
                            else
                            {
                                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                                GetExcelLocalStruct.CreatePlayOpenTips("当前徽章数不够！", 1f);
                            }
                        }
                        else if (openGold)
                        {
                            if (int.Parse(goldNum.text) >= 1)
                            {
                                isOpen = true;
                                // At guide step 9, the guide request goes out first, and the gold
                                // open request is sent from the "OpenBtn" branch of the guide
                                // reply.
                                if (FunctionGuideControl.guidePage != null && FunctionGuideControl.guideStep == 9)
                                {
                                    LoadNetWork();
                                    currGuideName = "OpenBtn";
                                    GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
                                }
                                else
                                {
                                    GameManager.Instance.NetworkManager.SendLandWarInfo(CS_CMD.CS_REQ_CMD_LAND_WAR_OPEN_BOX, 2, 0, 0);
                                }
                                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                            }
                            else
                            {
                                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                                GetExcelLocalStruct.CreatePlayOpenTips("当前徽章数不够！", 1f);
                            }
                        }
                        else if (openDiamond)
                        {
                            if (int.Parse(diamondNum.text) >= 1)
                            {
                                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                                isOpen = true;
                                GameManager.Instance.NetworkManager.SendLandWarInfo(CS_CMD.CS_REQ_CMD_LAND_WAR_OPEN_BOX, 3, 0, 0);
                            }
                            else
                            {
                                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                                GetExcelLocalStruct.CreatePlayOpenTips("当前徽章数不够！", 1f);
                            }
                        }
                        else
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                        }
                        break;
                }
            }
        }
    }

    void PropProfilerTool()
    {
        // Picks the prop ID of the selected tier and reports one unit of it as used to the channel
        // profiler tool.
        int id = 0;
        if (openBronze)
        {
            id = 1400034;
        }
        else if (openGold)
        {
            id = 1400035;
        }
        else if (openDiamond)
        {
            id = 1400036;
        }
        ChannelManager.Instance.profilerTool.Use(id, 1, 0);
    }

    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.LAND_WAR_OPEN_BOX:
                // pos is a 1-based cell position. A value of 0 leaves nothing to animate and only
                // unblocks clicks. On a non-zero pos isOpen stays true here, and the result page
                // opened at the end of Circle is given a reference to this component.
                if (packet.body.landwarboxlist.pos != 0)
                {
                    handleOpenTeature(packet.body.landwarboxlist.pos);
                    PropProfilerTool();
                }
                else
                {
                    isOpen = false;
                }

                break;
            case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
                // Advances the local guide counter and guideStep once, for the first entry whose
                // type matches.
                for (int i = 0; i < GameManager.Instance.GuideInfo.oneguide.Count; i++)
                {
                    if (GameManager.Instance.GuideInfo.oneguide[i].type == FunctionGuideControl.guideType)
                    {
                        GameManager.Instance.GuideInfo.oneguide[i].num++;
                        FunctionGuideControl.guideStep++;
                        break;
                    }
                }
                // The guide page is removed and the guided button is re-activated before the
                // pending action continues.
                if (FunctionGuideControl.guidePage != null)
                {
                    DestroyImmediate(FunctionGuideControl.guidePage);
                }
                if (FunctionGuideControl.guideBtn != null)
                {
                    FunctionGuideControl.guideBtn.SetActive(true);
                }
                if (currGuideName == "GoldTeaBtn")
                {
                    // Same steps as a manual gold switch, plus clearing isOpen, which was set when
                    // the guide request was sent.
                    isOpen = false;
                    openBronze = false;
                    openGold = true;
                    openDiamond = false;
                    CreateTeatureItem(GetExcelLocalStruct.GetLevyRewardItem(GameManager.Instance.InLandStruct.goldID));
                    BtnChangeNews();

                    timeCout = 0;
                    currentOrder = 0;

                    changBtnState();
                    // guideStep has just been incremented from 8 to 9, so the guide now points at
                    // the open button.
                    if (FunctionGuideControl.guideStep == 9)
                    {
                        //提示开宝箱，并执行引导协议;
                        FunctionGuideControl.guideBtn = openBtn;
                        GameObject page = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(78, -152, 0), new Vector3(0, 0, 0), new Vector3(-185, 4, 0));
                        UIEventListener.Get(page).onClick = handleBtnEvent;
                    }
                }
                else if (currGuideName == "OpenBtn")
                {
                    // Sends the gold open request (code 2). isOpen is still true from the OpenBtn
                    // branch.
                    GameManager.Instance.NetworkManager.SendLandWarInfo(CS_CMD.CS_REQ_CMD_LAND_WAR_OPEN_BOX, 2, 0, 0);
                }

                else if (currGuideName == "Ok")
                {
                    // Ends the guide on this page by setting step 12 and dropping the page
                    // reference.
                    isOpen = false;
                    BtnChangeNews();
                    FunctionGuideControl.myFunctionGuidePage = FunctionGuideControl.FunctionGuidePage.None;
                    FunctionGuideControl.guideStep = 12;
                    FunctionGuideControl.guidePage = null;
                }
                // Cleared so that a later guide reply runs none of the branches above.
                currGuideName = string.Empty;
                break;
        }
    }

    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        // Every failure path clears isOpen, so the panel accepts clicks again.
        switch (name)
        {
            case NET_MSG_NAME.LAND_WAR_OPEN_BOX:
                isOpen = false;
                Debug.Log("消息回调失败: LAND_WAR_OPEN_BOX ERROR");
                break;
            case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
                isOpen = false;
                break;
            default:
                isOpen = false;
                Debug.Log("消息回调失败: 没有对应消息名");
                break;
        }
    }

    void ShowGet(int id, int num)
    {
        // Opens the result page and passes it the reward id, the count and this component.
        GameObject page = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/LandTeatureGet", "LandTeatureGet");
        LandTeatureGetControl getpage = page.GetComponent<LandTeatureGetControl>();
        getpage.GetID = id;
        getpage.GetNum = num;
        getpage.myTeature = gameObject.GetComponent<TeatureOpenUIControl>();
    }

    int SetSpriteCircle(int i)
    {

        // Moves the highlight one cell forward. From the last cell it wraps to cell 0.
        if (i < 11)
        {
            teamItemGroup[i].transform.FindChild("statePic").GetComponent<UISprite>().enabled = false;
            teamItemGroup[i + 1].transform.FindChild("statePic").GetComponent<UISprite>().enabled = true;
        }
        else
        {
            teamItemGroup[i].transform.FindChild("statePic").GetComponent<UISprite>().enabled = false;
            // Returns -1, so the caller's loop increment brings i back to 0.
            i = -1;
            teamItemGroup[i + 1].transform.FindChild("statePic").GetComponent<UISprite>().enabled = true;
        }

        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.choujiang1);
        return i;
    }

    /// <summary>
    /// The highlight moves one cell per step, and the delay before each step depends on timeCout:
    /// 0.2 s while it is negative, then 0.10 s for 0 to 11, 0.05 s for 12 to 23, 0.10 s for 24 to
    /// 35 and 0.2 s from 36 on.
    /// </summary>
    IEnumerator Circle(int endgrid, int index, int id, int num)
    {
        while (true)
        {
            // SetSpriteCircle wraps i, so this loop never ends by itself; the coroutine exits only
            // through yield break.
            for (int i = index; i < teamItemGroup.Count; i++)
            {
                timeCout++;

                // Stops before moving once timeCout reaches 36 + endgrid. Fresh run with endgrid
                // 5: 40 moves from cell 0 land on 40 % 12 = 4, which is cell endgrid - 1.
                if (timeCout >= 36 + endgrid)
                {
                    // Carries a negative start into the next spin. Example: the previous endgrid
                    // was 5 and the new one is 9, so timeCout is -8. The spin makes 36 + 9 - 1 + 8
                    // = 52 moves from cell 4, landing on (4 + 52) % 12 = 8.
                    timeCout = endgrid - 13;
                    yield return new WaitForSeconds(0.8f);
                    ShowGet(id, num);

                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.choujiang2);
                    yield break;
                }

                if (timeCout < 0)
                {
                    yield return new WaitForSeconds(0.2f);
                    i = SetSpriteCircle(i);
                }
                else if (timeCout / 12 == 0)
                {
                    yield return new WaitForSeconds(0.10f);
                    i = SetSpriteCircle(i);
                }
                else if (timeCout / 12 == 1)
                {
                    yield return new WaitForSeconds(0.05f);
                    i = SetSpriteCircle(i);
                }
                else if (timeCout / 12 == 2)
                {
                    yield return new WaitForSeconds(0.10f);
                    i = SetSpriteCircle(i);
                }
                else if (timeCout / 12 == 3)
                {
                    yield return new WaitForSeconds(0.2f);
                    i = SetSpriteCircle(i);
                }
                // Waits one more frame between steps in addition to the band delay.
                yield return 0;
            }
        }
    }

    void handleOpenTeature(int endGrid)
    {
        // Reads the landing cell, pos - 1. Unlike the ring builder, this parse requires a count
        // part, so temStrings[1] must exist.
        string[] temStrings = HeroCommonFunctions.GetStringsByString(TeamStringByObjecct[teamItemGroup[endGrid - 1]], ':');
        int id = int.Parse(temStrings[0]);
        int num = int.Parse(temStrings[1]);

        // Only the animation waits. The reward and counts below are applied at once, before the
        // spin finishes.
        StartCoroutine(Circle(endGrid, currentOrder, id, num));

        // The next spin starts from the landing cell, which is where Circle leaves the highlight.
        currentOrder = endGrid - 1;

        AddRewardToLocal(id, num);

        if (openBronze)
        {
            // Uses up one of the selected tier's props and removes its entry when the count
            // reaches zero, so SetLable then shows 0.
            GetExcelLocalStruct.Getprop(1400034).Number--;
            if (GetExcelLocalStruct.Getprop(1400034).Number == 0)
            {
                GameManager.Instance.PropInfo.PropList.Remove(GetExcelLocalStruct.Getprop(1400034));
            }
        }
        else if (openGold)
        {
            GetExcelLocalStruct.Getprop(1400035).Number--;
            if (GetExcelLocalStruct.Getprop(1400035).Number == 0)
            {
                GameManager.Instance.PropInfo.PropList.Remove(GetExcelLocalStruct.Getprop(1400035));
            }
        }
        else if (openDiamond)
        {
            GetExcelLocalStruct.Getprop(1400036).Number--;
            if (GetExcelLocalStruct.Getprop(1400036).Number == 0)
            {
                GameManager.Instance.PropInfo.PropList.Remove(GetExcelLocalStruct.Getprop(1400036));
            }
        }
        // isOpen is still true here, so SetLable updates the cost sprite but does not add the glow
        // back.
        SetLable();

    }

    //更新本地金币，宝石等。
    public static void AddRewardToLocal(int id, int addRewardnum)
    {
        // The category is id / 100000. Currency ids below 100000 update user info fields directly,
        // and item categories go to AddOnePropToLocal.
        switch (id / 100000)
        {
            case 0:
                switch (id % 100000)
                {
                    case 1:
                        GameManager.Instance.UserInfo.gold += addRewardnum;
                        break;
                    case 2:
                        GameManager.Instance.UserInfo.diamond += addRewardnum;
                        break;
                    case 3:
                        GameManager.Instance.UserInfo.starChip += addRewardnum;
                        break;
                    case 4:
                        GameManager.Instance.UserInfo.SmeltNum += addRewardnum;
                        break;
                    case 5:
                        // Adds the exp, then recomputes the level and applies the stamina limit
                        // using currGrade, the level from before the exp was added.
                        GameManager.Instance.UserInfo.exp += addRewardnum;
                        int currGrade = GameManager.Instance.UserInfo.lv;
                        GetGradeByCurrExp(GameManager.Instance.UserInfo.exp);
                        SetPhyReLimitByLv(currGrade);
                        break;
                }
                break;
            case 11:			//装备
                // Categories 11 and 13 change nothing locally; they ask the server for refreshed
                // user info with modes 4 and 2.
                GameManager.Instance.NetworkManager.SendUpdateUserInfoReq(GameManager.Instance.UserInfo.uid, 4, 0, 0);
                break;
            case 13:			//技能
                GameManager.Instance.NetworkManager.SendUpdateUserInfoReq(GameManager.Instance.UserInfo.uid, 2, 0, 0);
                break;
            case 14:			//道具
                // Categories 14, 15, 16, 17 and 19 map to masks 1 to 5 in that order. Any other
                // category is ignored.
                AddOnePropToLocal(1, id, addRewardnum);
                break;
            case 15:		//装备碎片
                AddOnePropToLocal(2, id, addRewardnum);
                break;
            case 16:		//技能碎片
                AddOnePropToLocal(3, id, addRewardnum);
                break;
            case 17:			//英雄魂魄
                AddOnePropToLocal(4, id, addRewardnum);
                break;
            case 19:			//军徽碎片
                AddOnePropToLocal(5, id, addRewardnum);
                break;
            default:
                break;

        }
    }

    //增加一个道具到本地
    public static void AddOnePropToLocal(int mask, int itemid, int addNum)
    {
        // mask selects one of five inventory lists. An existing entry gets the amount added;
        // otherwise a new entry is appended with flag equal to mask.
        switch (mask)
        {
            case 1:
                // Find returns the first entry with that ID, so repeated rewards add to one entry
                // instead of creating duplicates.
                PBUserPropList data1 = GameManager.Instance.PropInfo.PropList.Find(a => a.ID == itemid);
                if (data1 != null)
                {
                    data1.Number += addNum;
                }
                else
                {
                    PBUserPropList data = new PBUserPropList();
                    data.ID = itemid;
                    data.Number = addNum;
                    data.flag = 1;
                    GameManager.Instance.PropInfo.PropList.Add(data);
                }

                break;
            case 2:
                PBUserEquipChipList data2 = GameManager.Instance.PropInfo.EquipChipList.Find(a => a.ID == itemid);
                if (data2 != null)
                {
                    data2.Number += addNum;
                }
                else
                {
                    PBUserEquipChipList data = new PBUserEquipChipList();
                    data.ID = itemid;
                    data.Number = addNum;
                    data.flag = 2;
                    GameManager.Instance.PropInfo.EquipChipList.Add(data);
                }
                break;

            case 3:
                PBUserSkillChipList data3 = GameManager.Instance.PropInfo.SkillChipList.Find(a => a.ID == itemid);
                if (data3 != null)
                {
                    data3.Number += addNum;
                }
                else
                {
                    PBUserSkillChipList data = new PBUserSkillChipList();
                    data.ID = itemid;
                    data.Number = addNum;
                    data.flag = 3;
                    GameManager.Instance.PropInfo.SkillChipList.Add(data);
                }
                break;
            case 4:
                PBUserHeroSoulList data4 = GameManager.Instance.PropInfo.HeroSoulList.Find(a => a.ID == itemid);
                if (data4 != null)
                {
                    data4.Number += addNum;
                }
                else
                {
                    PBUserHeroSoulList data = new PBUserHeroSoulList();
                    data.ID = itemid;
                    data.Number = addNum;
                    data.flag = 4;
                    GameManager.Instance.PropInfo.HeroSoulList.Add(data);
                }
                break;
            case 5:
                PBUserSignChipList data5 = GameManager.Instance.PropInfo.SignChipList.Find(a => a.ID == itemid);
                if (data5 != null)
                {
                    data5.Number += addNum;
                }
                else
                {
                    PBUserSignChipList data = new PBUserSignChipList();
                    data.ID = itemid;
                    data.Number = addNum;
                    data.flag = 5;
                    GameManager.Instance.PropInfo.SignChipList.Add(data);
                }
                break;
            default:
                break;
        }
    }

    void GetCurrentCDTime(int totalSeconds)
    {
        // Splits the total seconds into hours, minutes and seconds. Example: 7384 gives 2, 3 and
        // 4.
        hour = totalSeconds / 3600;
        minitute = (totalSeconds % 3600) / 60;
        seconds = (totalSeconds % 3600) % 60;
        // A negative total, once the time has run out, truncates to zero or negative parts, and
        // each part is clamped to 0. Example: -30 gives 0, 0 and -30, which becomes 0.
        if (hour <= 0)
        {
            hour = 0;
        }
        if (minitute <= 0)
        {
            minitute = 0;
        }
        if (seconds <= 0)
        {
            seconds = 0;
        }
    }
}
