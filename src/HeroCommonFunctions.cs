/*
 * Shared hero helpers for an NGUI-based Unity game: colour and frame tables, star rows, the
 * novice-guide overlay, ordering heroes for formation screens, and stat calculation.
 * GetBasePropertyLable builds each stat as (level base + equipment base + flat bonuses) × (1 +
 * ratio bonuses), and GetExtraPropertyValue gathers those bonuses from nine sources.
 * SaveLocalHeroData writes the results into a PBHeroListStruct, and GetBattleValue weights them
 * with the factor table. GetSoredHeroList splits heroes into in-formation and not, then by
 * quality, then by descending battle value. It fills one of four static result lists and reuses
 * static quality buckets as scratch space. Some methods are static, while others read or write
 * instance fields and need a scene instance.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using XTool;
using GameData;
using Global;

/// <summary>
/// Mixes static helpers, which any code can call, with instance members that depend on the
/// component's own fields such as hero, herofontColor and the lookup tables below.
/// </summary>
public class HeroCommonFunctions : GameBehaviour
{
    /// <summary>
    /// Set by GetColorAndGradeByID together with the next two fields. They keep the last hero
    /// quality's text colour (0–255 RGBA), frame sprite name and grade label until the next call.
    /// </summary>
    public Vector4 herofontColor;
    public string heroGradeColorFrame;
    public string heroGradetxt;
    /// <summary>
    /// The model instance created by the most recent GetHero call.
    /// </summary>
    public GameObject hero;

    //装备的名字的左右边的颜色
    public Vector4 equipNameColor = new Vector4(255, 255, 255, 255);
    /// <summary>
    /// Four RGBA colours on a 0–255 scale. GetColorByV4 converts values like these to Unity Color.
    /// </summary>
    public Vector4[] equipNameLeftColor = 
        {
            new Vector4(174,174,174,255),
            new Vector4(168,255,0,255),
            new Vector4(0,180,255,255),
            new Vector4(255,124,0,255)
        };
    /// <summary>
    /// Uses the same 0–255 scale as the arrays around it, so it must go through GetColorByV4 before
    /// it is used as a Color.
    /// </summary>
    public Vector4 equipNameRightColor = new Vector4(255, 255, 255, 255);
    //装备的文本颜色
    public Vector4[] equipfontcolor = 
        { 
            new Vector4(244,243,220,255),
            new Vector4(144,255,0,255),
            new Vector4(0,194,255,255),
            new Vector4(255,124,0,255)
        };
    /// <summary>
    /// Sprite names indexed directly by weapon id. Index 0 is empty, so ids 1 to 7 map to the seven
    /// icons with no offset.
    /// </summary>
    private string[] WeaponType = { string.Empty, "prop_icon_dao", "prop_icon_jian", "prop_icon_fazhang", "prop_icon_gong", "prop_icon_qiang", "prop_icon_fu", "prop_icon_ji" };
    /// <summary>
    /// Indexed by hero Type − 1 in GetHeroJobType, so Types 1 to 5 select these five labels in
    /// order.
    /// </summary>
    public string[] HeroJobType = { "肉盾", "战士", "刺客", "射手", "法师" };
    public string[] coreEquipOutputType = { "access_icon_guan", "access_icon_huo" };
    public string[] coreEquipOutputBack = { "access_icon_lanyuan", "access_icon_lvyuan" };
    //主要是头像边框的颜色
    public static Color[] IconFrameColor = 
    {
        new Color(0.9490196F , 0.9490196F  ,0.9019608F , 1),
        new Color(0.8470588F , 1           ,0.3176471F , 1),
        new Color(0F         , 0.7607843F  ,1          , 1),
        new Color(0.8901961F , 0.4941177F  ,0.07058824F, 1)
    };
    //文字的等级
    public static string[] gradeTXT = 
    {
        "普通",
        "高级",
        "稀有",
        "传说"
    };



    //关卡用
    public string[] mapGrade = { "普通", "一般", "困难" };

    //命格的所有资源
    public static string[] FateGradeFrame =
    { 
        "prop_icon_baikuang2",
        "prop_icon_lvkuang2", 
        "prop_icon_lankuang2",
        "prop_icon_chengkuang"
    };
     /// <summary>
     /// Matches FateGradeFrame except for the last entry, which names a different frame sprite.
     /// </summary>
     public static string[] OldFateGradeFrame =
    { 
        "prop_icon_baikuang2",
        "prop_icon_lvkuang2", 
        "prop_icon_lankuang2",
        "prop_icon_zikuang2"
    };
    /// <summary>
    /// Five icon sprite names held as an instance table.
    /// </summary>
    public string[] fateIcons = { "fate_icon_guojia", "fate_icon_zhuangbei", "fate_icon_zhiye", "fate_icon_pinji", "fate_icon_yingxiong" };

    /// <summary>
    /// Result lists for GetSoredHeroList, one per HeroPos value. They are static, so every instance
    /// and screen shares them, and each call rebuilds only the list for the position it was given.
    /// </summary>
    public static List<PBHeroListStruct> SortedTotalHeroList = new List<PBHeroListStruct>();
    public static List<PBHeroListStruct> SortedForHeoList = new List<PBHeroListStruct>();
    public static List<PBHeroListStruct> SortedMidHeroList = new List<PBHeroListStruct>();
    public static List<PBHeroListStruct> SortedBackHeroList = new List<PBHeroListStruct>();
    /// <summary>
    /// Scratch buckets for qualities 4, 3, 2 and 1 in that order. SortHeroList fills them in its
    /// quality mode, and GetGradeAndBattleEquipList clears them before each use.
    /// </summary>
    private static List<PBHeroListStruct> FirstGrade = new List<PBHeroListStruct>();
    private static List<PBHeroListStruct> SecondGrade = new List<PBHeroListStruct>();
    private static List<PBHeroListStruct> ThirdGrade = new List<PBHeroListStruct>();
    private static List<PBHeroListStruct> FourthGrade = new List<PBHeroListStruct>();
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 所有界面显示关卡UI
    /// </summary>
    /// <param name="childPanelPath"></param>
    /// <param name="name"></param>
    /// <param name="parent"></param>
    /// <returns></returns>
    public static GameObject CreateChildPanel(string childPanelPath, string name, GameObject parent)
    {
        // Loads the prefab by resource path and places it under the parent's "HeroTeamContents"
        // child, 8 units below that child's origin. The parent must have that child and a
        // HeroCommonPannelSet component, which then records the new panel as the current one.
        GameObject childPanel = Instantiate(Resources.Load(childPanelPath) as GameObject) as GameObject;
            childPanel.transform.parent = parent.transform.FindChild("HeroTeamContents");
            childPanel.transform.localPosition = Vector3.up * -8;
            childPanel.transform.localScale = Vector3.one;
            childPanel.transform.name = name;
        parent.GetComponent<HeroCommonPannelSet>().CurrentPannel = childPanel;
        return childPanel;
    }

    /// <summary>
    /// 创建红点
    /// </summary>
    public static void CreatRedCircle(GameObject parent, Vector3 pos, int depth)
    {
        // Instantiates the red-dot prefab under the parent at the given local position. Its sprite
        // depth is set so callers can draw it above neighbouring widgets.
        GameObject item = Instantiate(Resources.Load("Prefabs/HeroContersPage/redPoint")) as GameObject;
        item.transform.parent = parent.transform;
        item.transform.localPosition = pos;
        item.transform.localScale = Vector3.one;
        item.GetComponent<UISprite>().depth = depth;
    }

    /// <summary>
    /// 创建新手引导界面
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="layer"></param>
    /// <param name="noviceItem"></param>
    /// <returns></returns>
    public static GameObject CreatNewLeadPanel(GameObject parent, int layer, PBNoviceProperty noviceItem)
    {
        // Local offset of the guide pointer inside its target. The target named "Fate" gets the
        // pointer raised 90 units, and every other target keeps it at the target's origin.
        Vector3 BtnPanel = Vector3.zero;
        // The hint bubble's position and text come from the guide row. For the "Continue" target
        // this position may be scaled further down.
        Vector3 BtnTxtPosition = new Vector3(noviceItem.txt_x, noviceItem.txt_y, 0);
        string LableTxt = noviceItem.TXT;
        

        if (parent.name != "Fate")
        {
            BtnPanel = Vector3.zero;
        }
        else
        {
            BtnPanel = Vector3.up * 90;
        }

        // Reuses an existing panel found by name, or loads one. firstOpen is true only when the
        // panel is loaded by this call, and several screen-fit offsets later apply only on that
        // first load.
        GameObject newLeadPanel = GameObject.Find("NewLeadPanel");
        bool firstOpen = false;
        if (newLeadPanel == null)
        {
            newLeadPanel = GetExcelLocalStruct.LoadPage("Prefabs/NewlbeLead/NewLeadPanel", "NewLeadPanel");
            firstOpen = true;
        }
        else
        {
            firstOpen = false;
        }

        // These child references are looked up once and cached in PlayerOpenFucHelp. Later calls
        // reuse them and do not search the current panel again.
        if (PlayerOpenFucHelp.newLeadFather == null)
        {
            PlayerOpenFucHelp.newLeadFather = newLeadPanel.transform.FindChild("father").gameObject;
        }
        if (PlayerOpenFucHelp.newLeadBtn == null)
        {
            PlayerOpenFucHelp.newLeadBtn = newLeadPanel.transform.FindChild("father/leadBtn").gameObject;
        }
        if (PlayerOpenFucHelp.newLeadTxt == null)
        {
            PlayerOpenFucHelp.newLeadTxt = newLeadPanel.transform.FindChild("father/newlbeTxt").gameObject;
        }
        // Panel, pointer and bubble go on the caller's layer so the same camera renders them
        // together.
        newLeadPanel.layer = layer;
        PlayerOpenFucHelp.newLeadBtn.layer = layer;
        PlayerOpenFucHelp.newLeadTxt.layer = layer;

        PlayerOpenFucHelp.newLeadTxt.transform.FindChild("Label").GetComponent<UILabel>().text = LableTxt;
        // Turns on the full-screen background collider, which takes taps that miss the highlighted
        // button.
        newLeadPanel.transform.FindChild("BackBround").GetComponent<BoxCollider>().enabled = true;

        GameObject copyBtn = null;
        // Four targets (Battle, Continue, ReturnBtn, IsOpen1) are moved into the guide layer
        // themselves. Every other target is cloned, and the clone is shown above the overlay.
        if (parent.name != "Battle" && parent.name != "Continue" && parent.name != "ReturnBtn" && parent.name != "IsOpen1")
        {
            // The clone first takes the original's parent, local position and scale. Reparenting
            // it to the guide root then keeps its world placement, because setting
            // Transform.parent preserves world position by default, so the copy lands exactly over
            // the original.
            copyBtn = Instantiate(parent) as GameObject;
            copyBtn.transform.parent = parent.transform.parent;
            copyBtn.transform.localPosition = parent.transform.localPosition;
            copyBtn.transform.localScale = parent.transform.localScale;

            copyBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
            copyBtn.transform.name = parent.name;
            
            // The pointer becomes a child of the clone, so it follows the clone at the BtnPanel
            // offset.
            PlayerOpenFucHelp.newLeadBtn.transform.parent = copyBtn.transform;
            PlayerOpenFucHelp.newLeadBtn.transform.localPosition = BtnPanel;
            PlayerOpenFucHelp.newLeadBtn.transform.localScale = Vector3.one;
            
            // Moves the whole guide root, clone and pointer included, onto the "Player" layer.
            // This overrides the caller's layer for these objects.
            GetExcelLocalStruct.SetLayer(PlayerOpenFucHelp.newLeadFather, LayerMask.NameToLayer("Player"));
            if (parent.name == "HeroStorageSlot(Clone)")
            {
                // Clones of storage slots get a fixed local position instead of the one they
                // inherited.
                copyBtn.transform.localPosition = new Vector3(186, -64.5f, 0f);
            }

            // Only the clone takes taps. The original's collider is switched off so a tap cannot
            // reach both objects.
            if (copyBtn.GetComponent<BoxCollider>() != null)
            {
                copyBtn.GetComponent<BoxCollider>().enabled = true;
            }
            if (parent.GetComponent<BoxCollider>() != null)
            {
                parent.GetComponent<BoxCollider>().enabled = false;
            }
            // The clone is stored in PlayerOpenFucHelp.newCopyBtn.
            PlayerOpenFucHelp.newCopyBtn = copyBtn;
        }
        else
        {
            // No clone here: copyBtn refers to the real target, which is moved under the guide
            // root, so every later position change moves the live button.
            copyBtn = parent;
            parent.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
            if (parent.name == "Battle")
            {
                float width = 0;
                // For guide steps 14 and 34, the Battle button's x is set to a fixed base that
                // moves 40 units further left for each unit FitScreen.Size rises above 1. For
                // example, step 14 with Size 1.5 gives −350 − 20 = −370. For any other step, width
                // stays 0 and x becomes 0.
                if (GameManager.Instance.NewlbeLeadStruct.currentID == 14)
                {
                    if (FitScreen.Size <= 1)
                    {
                        width = -350;
                    }
                    else
                    {
                        width = -350 - 40 * (FitScreen.Size - 1);
                    }
                }
                else if (GameManager.Instance.NewlbeLeadStruct.currentID == 34)
                {
                    if (FitScreen.Size <= 1)
                    {
                        width = -207;
                    }
                    else
                    {
                        width = -207 - 40 * (FitScreen.Size - 1);
                    }
                }
                parent.transform.localPosition = new Vector3(width, parent.transform.localPosition.y, 0);
            }
            else if (parent.name == "Continue")
            {
                // For the Continue button, only the pointer is put on the "NGUI" layer.
                GetExcelLocalStruct.SetLayer(PlayerOpenFucHelp.newLeadBtn, LayerMask.NameToLayer("NGUI"));
            }

            PlayerOpenFucHelp.newLeadBtn.transform.parent = parent.transform;
            PlayerOpenFucHelp.newLeadBtn.transform.localPosition = BtnPanel;
            PlayerOpenFucHelp.newLeadBtn.transform.localScale = Vector3.one;
        }
        // Stretches x by FitScreen.Size for these names. This includes PlayBtn, which goes through
        // the clone path, so both the moved and the cloned cases can be rescaled here. For
        // example, x 100 at Size 1.2 becomes 120.
        if (parent.name == "ReturnBtn" || parent.name == "PlayBtn" || parent.name == "IsOpen1")
        {
            copyBtn.transform.localPosition = new Vector3(copyBtn.transform.localPosition.x * FitScreen.Size, copyBtn.transform.localPosition.y, 0);
        }
        // When the horizontal scale is below the vertical one, some named targets have x alone, or
        // both x and y, multiplied by FitScreen.Size. On first load, "Return" and "Quick" get both
        // axes, and other targets get x only while GetExcelLocalStruct.currrentMainObject is
        // active. On later calls, Upgrade, Use and btn_OK get both axes.
        if (FitScreen.ScaX < FitScreen.ScaY)
        {
            if (firstOpen)
            {
                if (parent.name == "Return" || parent.name == "Quick")
                {
                    copyBtn.transform.localPosition = new Vector3(copyBtn.transform.localPosition.x * FitScreen.Size, copyBtn.transform.localPosition.y * FitScreen.Size, 0);
                }
                else if (GetExcelLocalStruct.currrentMainObject != null && GetExcelLocalStruct.currrentMainObject.activeSelf)
                {
                    copyBtn.transform.localPosition = new Vector3(copyBtn.transform.localPosition.x * FitScreen.Size, copyBtn.transform.localPosition.y, 0);
                }
            }
            else
            {
                if (parent.name == "Upgrade" || parent.name == "Use" || parent.name == "btn_OK")
                {
                    copyBtn.transform.localPosition = new Vector3(copyBtn.transform.localPosition.x * FitScreen.Size, copyBtn.transform.localPosition.y * FitScreen.Size, 0);
                }
            }
            if (parent.name == "Continue")
            {
                // The Continue hint bubble is scaled together with the screen, so it stays next to
                // the button.
                BtnTxtPosition *= FitScreen.Size;
            }
        }
        else
        {
            // In the other orientation, on first load only, three buttons move right by 450 ×
            // (Size − 1). For example, Size 1.2 adds 90 units.
            if (firstOpen && FitScreen.ScaX != FitScreen.ScaY)
            {
                if (parent.name == "BuzhenBtn" || parent.name == "EquipBtn" || parent.name == "PropBtn")
                {
                    copyBtn.transform.localPosition = new Vector3(copyBtn.transform.localPosition.x + 450 * (FitScreen.Size - 1), copyBtn.transform.localPosition.y, 0);
                }
            }
        }

        // Clone and bubble scales are reset to 1 after the reparenting and position changes above.
        copyBtn.transform.localScale = Vector3.one;
        PlayerOpenFucHelp.newLeadTxt.transform.localScale = Vector3.one;
        PlayerOpenFucHelp.newLeadTxt.transform.localPosition = BtnTxtPosition;
        // Mirrors the bubble about Y when the row's turn is 1, and restores it when turn is 0. The
        // label gets the same 180° turn, so its net rotation cancels and the text still reads
        // forward. Each branch acts only when the bubble is currently in the opposite state, so
        // repeated calls do not toggle it back and forth.
        if (noviceItem.turn == 1 && PlayerOpenFucHelp.newLeadTxt.transform.localRotation == Quaternion.Euler(Vector3.zero))
        {
            PlayerOpenFucHelp.newLeadTxt.transform.localRotation = Quaternion.Euler(Vector3.up * 180f);
            PlayerOpenFucHelp.newLeadTxt.transform.FindChild("Label").localRotation = Quaternion.Euler(Vector3.up * 180f);
        }
        else if (noviceItem.turn == 0 && PlayerOpenFucHelp.newLeadTxt.transform.localRotation == Quaternion.Euler(Vector3.up * 180f))
        {
            PlayerOpenFucHelp.newLeadTxt.transform.localRotation = Quaternion.Euler(Vector3.zero);
            PlayerOpenFucHelp.newLeadTxt.transform.FindChild("Label").localRotation = Quaternion.Euler(Vector3.zero);
        }
        // Returns the overlay panel, not the clone or the target.
        return newLeadPanel;
    }

    /// <summary>
    /// 释放上一个英雄模型
    /// </summary>
    /// <param name="copyhero"></param>
    public static void ReleaseHeroMode(GameObject copyhero)
    {
    }


    /// <summary>
    /// 获取摆阵英雄的排序列表
    /// </summary>
    /// <param name="localHeroList"></param>
    /// <param name="pos"></param>
    public static void GetSoredHeroList(List<PBHeroListStruct> localHeroList, HeroPos pos)
    {
        // Only the list for the requested position is emptied, so results already built for other
        // positions stay as they were.
        if (SortedTotalHeroList.Count != 0 && pos == HeroPos.total)
        {
            SortedTotalHeroList.Clear();
        }
        if (SortedForHeoList.Count != 0 && pos == HeroPos.forward)
        {
            SortedForHeoList.Clear();
        }
        if (SortedMidHeroList.Count != 0 && pos == HeroPos.middle)
        {
            SortedMidHeroList.Clear();
        }
        if (SortedBackHeroList.Count != 0 && pos == HeroPos.back)
        {
            SortedBackHeroList.Clear();
        }
        // Heroes in the formation (isheroBattled 1) are processed before those outside it (0), so
        // in the result every in-formation hero comes first.
        List<PBHeroListStruct> BeBattled = SortHeroList(localHeroList, SortHeroType.SortHeroType_IsBattled, 1);
        List<PBHeroListStruct> UnBattle = SortHeroList(localHeroList, SortHeroType.SortHeroType_IsBattled, 0);

        GetGradeAndBattleEquipList(BeBattled, pos);
        GetGradeAndBattleEquipList(UnBattle, pos);
    }

    /// <summary>
    /// Splits one group into quality buckets, then appends each bucket sorted by battle value. The
    /// final order is quality 4, 3, 2, 1, and highest battle value first within each. Heroes whose
    /// Quality is outside 1–4 are dropped.
    /// </summary>
    private static void GetGradeAndBattleEquipList(List<PBHeroListStruct> list, HeroPos pos)
    {
        // The buckets are static and SortHeroList only appends to them, so they must be emptied
        // before each group, or the previous group's heroes would be counted again.
        if (FirstGrade.Count != 0)
        {
            FirstGrade.Clear();
        }
        if (SecondGrade.Count != 0)
        {
            SecondGrade.Clear();
        }
        if (ThirdGrade.Count != 0)
        {
            ThirdGrade.Clear();
        }
        if (FourthGrade.Count != 0)
        {
            FourthGrade.Clear();
        }
        // Called only for its effect of filling the four buckets. In this mode its returned list
        // is always empty.
        SortHeroList(list, SortHeroType.SortHeroType_IsHighQuality, 0);
        GetDiffentTypeHeroList(FirstGrade, pos);
        GetDiffentTypeHeroList(SecondGrade, pos);
        GetDiffentTypeHeroList(ThirdGrade, pos);
        GetDiffentTypeHeroList(FourthGrade, pos);
    }


    /// <summary>
    /// Orders one bucket by descending currentBattleValue and appends it to the static result list
    /// chosen by pos. A pos outside the four cases adds nothing.
    /// </summary>
    private static void GetDiffentTypeHeroList(List<PBHeroListStruct> list, HeroPos pos)
    {
        List<PBHeroListStruct> result = SortHeroList(list, SortHeroType.SortHeroType_IsHighBattleValue, 0);
        foreach (PBHeroListStruct item in result)
        {
            switch (pos)
            {
                case HeroPos.total:
                    SortedTotalHeroList.Add(item);
                    break;
                case HeroPos.forward:
                    SortedForHeoList.Add(item);
                    break;
                case HeroPos.middle:
                    SortedMidHeroList.Add(item);
                    break;
                case HeroPos.back:
                    SortedBackHeroList.Add(item);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// 将计算后的英雄信息更新
    /// </summary>
    /// <param name="herostruct"></param>
    public static void SaveLocalHeroData(PBHeroListStruct herostruct)
    {
        // Fills each cached stat from GetBasePropertyLable using its numeric property code. Codes
        // 6 to 11 are the level-based stats that GetHeroBaseValue handles, and the rest come only
        // from bonus sources. Some results are truncated to int by the casts.
        herostruct.heroAckSpeed = GetBasePropertyLable(11, herostruct);
        herostruct.herolifeValue = (int)GetBasePropertyLable(6, herostruct);
        herostruct.heroMagAck = (int)GetBasePropertyLable(8, herostruct);
        herostruct.heroMagDee = (int)GetBasePropertyLable(10, herostruct);
        herostruct.heroPhyAck = (int)GetBasePropertyLable(7, herostruct);
        herostruct.heroPhyDee = (int)GetBasePropertyLable(9, herostruct);
        herostruct.herolifeRecover = GetBasePropertyLable(15, herostruct);
        herostruct.heroPhypie = GetBasePropertyLable(16, herostruct);
        herostruct.heroMagpie = GetBasePropertyLable(17, herostruct);
        herostruct.heroHpSteal = GetBasePropertyLable(18, herostruct);
        herostruct.heroHpAbsorb = GetBasePropertyLable(19, herostruct);
        herostruct.heroCrit = GetBasePropertyLable(20, herostruct);
        herostruct.heroUng = GetBasePropertyLable(21, herostruct);
        herostruct.heroHimt = GetBasePropertyLable(22, herostruct);
        herostruct.heroDodge = GetBasePropertyLable(23, herostruct);
        herostruct.heroExtraMag = GetBasePropertyLable(31, herostruct);
        herostruct.heroExtraReal = GetBasePropertyLable(32, herostruct);
        herostruct.heroStartSheild = GetBasePropertyLable(33, herostruct);
        herostruct.heroAgainLife = GetBasePropertyLable(34, herostruct);
        herostruct.heroPhyImmune = GetBasePropertyLable(35, herostruct);
        herostruct.heroMagImmune = GetBasePropertyLable(36, herostruct);
        herostruct.heroLongResist = GetBasePropertyLable(37, herostruct);
        herostruct.heroPhyResist = GetBasePropertyLable(38, herostruct);
        herostruct.heroMagResist = GetBasePropertyLable(39, herostruct);
        herostruct.heroPhyHurt = GetBasePropertyLable(40, herostruct);
        herostruct.heroMagHurt = GetBasePropertyLable(41, herostruct);
        // These three come last because GetBattleValue(PBHeroListStruct) reads the stat fields
        // written just above. Computing it earlier would use stale values.
        herostruct.needExp = (int)GetUpGradeExp(herostruct);
        herostruct.currentBattleValue = (int)GetBattleValue(herostruct);
        herostruct.heroCaptain = (int)GetHeroEnergyValue(herostruct);
    }

    /// <summary>
    /// 得到是否已经摆阵了
    /// </summary>
    public void GetIsBattled()
    {
        // Every hero is reset to "not in formation" before the formation's heroes are flagged. The
        // order matters: reversing it would clear the flags that were just set.
        if (GameManager.Instance.HeroInfoList.HeroListInfo.Count > 0)
        {
            foreach (PBHeroListStruct item in GameManager.Instance.HeroInfoList.HeroListInfo)
            {
                GetExcelLocalStruct.GetPBHeroListStructByID(item.id).isheroBattled = 0;
            }
        }
        if (GameManager.Instance.BattleHeroInfo.BattleHeroList.Count > 0)
        {
            foreach (PBBattleHeroList battleheroitem in GameManager.Instance.BattleHeroInfo.BattleHeroList)
            {
                GetExcelLocalStruct.GetPBHeroListStructByID(battleheroitem.ID).isheroBattled = 1;
            }
        }
    }

    /// <summary>
    /// 按照字符切割
    /// </summary>
    /// <param name="A"></param>
    /// <param name="a"></param>
    /// <returns></returns>
    public static string[] GetStringsByString(string A, char a)
    {
        // Thin wrapper over string.Split. Empty fields between adjacent separators are kept as
        // empty strings.
        return A.Split(a);
    }


    /// <summary>
    /// Looks up the model name of the hero in UserInfo.HeroConOutHeroStruct, spawns it under the
    /// parent, and plays the stand animation on Spine track 1, looping. The collider is turned off
    /// so the model does not catch UI taps. It is placed at (40, −80), scaled by 20 and put on the
    /// "Player" layer, and also stored in the hero field.
    /// </summary>
    public GameObject GetHero(Transform parent)
    {
        GameData.PBHeroItem item = GetExcelLocalStruct.GetPBHeroItem(GetExcelLocalStruct.GetItemIdByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct, IDType.heroID));
        hero = LoadPrefab("Prefabs/BattleScene/Actor/" + item.Model, parent);
        if (hero.GetComponent<BoxCollider>() != null)
        {
            hero.GetComponent<BoxCollider>().enabled = false;
        }
        hero.GetComponent<SkeletonAnimation>().state.SetAnimation(1, BattleSystem.SpineAnimation.stand, true);
        hero.transform.parent = parent;
        hero.transform.localPosition = new Vector3(40, -80, 0);
        hero.transform.localScale = Vector3.one * 20f;
        hero.layer = LayerMask.NameToLayer("Player");
        return hero;
    }
    /// <summary>
    /// Returns the first direct child, in sibling order, whose name contains childName as a
    /// substring, or null if none does. Grandchildren are not searched. A short name can match a
    /// longer one, for example "Btn" matches "BuzhenBtn".
    /// </summary>
    public static GameObject GetChildOfParent(GameObject parent, string childName)
    {
        GameObject Item = null;
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            if (parent.transform.GetChild(i).name.Contains(childName))
            {
                return parent.transform.GetChild(i).gameObject;
            }
        }
        return Item;
    }

    /// <summary>
    /// 升级所需经验的公式
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static float GetUpGradeExp(int id)
    {
        // Looks up the hero's table row and live data from its instance id, then uses the same
        // formula as the overload below.
        float result = 0;
        GameData.PBHeroItem herocontant = GetExcelLocalStruct.GetPBHeroItem(GetExcelLocalStruct.GetItemIdByID(id, IDType.heroID));
        GameData.PBHeroListStruct heroitem = GetExcelLocalStruct.GetPBHeroListStructByID(id);
        // Experience = lv^(ExpA/10) + lv × ExpB + ExpC. The float cast makes the exponent
        // fractional, so ExpA 15 gives 1.5. For example, lv 10 with ExpA 20, ExpB 5 and ExpC 100
        // gives 100 + 50 + 100 = 250.
        result = Mathf.Pow(heroitem.lv, (float)herocontant.ExpA / 10) + heroitem.lv * herocontant.ExpB + herocontant.ExpC;
        return result;
    }

    /// <summary>
    /// Same formula, but reads the table row from the struct's itemid, skipping the lookup by
    /// instance id.
    /// </summary>
    public static float GetUpGradeExp(PBHeroListStruct herostruct)
    {
        float result = 0;
        GameData.PBHeroItem herocontant = GetExcelLocalStruct.GetPBHeroItem(herostruct.itemid);
        result = Mathf.Pow(herostruct.lv, (float)herocontant.ExpA / 10) + herostruct.lv * herocontant.ExpB + herocontant.ExpC;
        return result;
    }

    public GameObject FindObjectWithPath(string path)
    {
        return GameObject.Find(path);
    }

    //英雄排序
    public static List<PBHeroListStruct> SortHeroList(List<PBHeroListStruct> list, SortHeroType type, int value)
    {
        List<PBHeroListStruct> result = new List<PBHeroListStruct>();
        switch (type)
        {
            case SortHeroType.SortHeroType_IsBattled:
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].isheroBattled == value)
                    {
                        result.Add(list[i]);
                    }
                }
                break;
            case SortHeroType.SortHeroType_IsHighQuality:
                for (int i = 0; i < list.Count; i++)
                {
                    GameData.PBHeroItem herocontant = GetExcelLocalStruct.GetPBHeroItem(list[i].itemid);
                    if (herocontant.Quality == 4)
                    {
                        FirstGrade.Add(list[i]);
                    }
                    else if (herocontant.Quality == 3)
                    {
                        SecondGrade.Add(list[i]);
                    }
                    else if (herocontant.Quality == 2)
                    {
                        ThirdGrade.Add(list[i]);
                    }
                    else if (herocontant.Quality == 1)
                    {
                        FourthGrade.Add(list[i]);
                    }
                }
                break;
            case SortHeroType.SortHeroType_IsHighBattleValue:
                List<BattleStruct> battlelist = new List<BattleStruct>();
                for (int i = 0; i < list.Count; i++)
                {
                    // Each entry pairs a battle value with its index in list. The sort moves these
                    // pairs, and the indexes are then used to read the heroes back in the new
                    // order.
                    BattleStruct AA = new BattleStruct();
                    AA.value = list[i].currentBattleValue;
                    AA.id = i;
                    battlelist.Add(AA);
                    result.Add(list[i]);
                }
                result = GetListAfterSortList(result, battlelist);
                break;
            default:
                break;
        }
        return result;
    }

    /// <summary>
    /// Pairs a position in a hero list (id) with its battle value for GetSortAfter.
    /// </summary>
    public struct BattleStruct
    {
        public int id;
        public float value;
    }

    /// <summary>
    /// Chooses which filter or order SortHeroList applies.
    /// </summary>
    public enum SortHeroType
    {
        SortHeroType_IsBattled,
        SortHeroType_IsHighQuality,
        SortHeroType_IsHighBattleValue
    }

    /// <summary>
    /// Builds a list in the order of the sorted pairs. Each pair's id must be a valid index into
    /// list.
    /// </summary>
    public static List<PBHeroListStruct> GetListAfterSortList(List<PBHeroListStruct> list, List<BattleStruct> values)
    {
        List<PBHeroListStruct> result = new List<PBHeroListStruct>(values.Count);
        List<BattleStruct> sortafterstruct = GetSortAfter(values);
        for (int i = 0; i < sortafterstruct.Count; i++)
        {
            result.Add(list[sortafterstruct[i].id]);
        }
        return result;
    }

    /// <summary>
    /// Bubble sort, largest value first, done in place on the given list and returned as the same
    /// object. Because equal values are also swapped (&gt;=), ties come out in reverse of their
    /// input order. For example, [a:5, b:5, c:5] becomes [c, b, a].
    /// </summary>
    private static List<BattleStruct> GetSortAfter(List<BattleStruct> values)
    {
        BattleStruct copyStruct = new BattleStruct();
        for (int i = 0; i < values.Count; i++)
        {
            for (int j = values.Count - 2; j >= i; j--)
            {
                if (values[j + 1].value >= values[j].value)
                {
                    copyStruct = values[j + 1];
                    values[j + 1] = values[j];
                    values[j] = copyStruct;
                }
            }
        }
        return values;
    }

    /// <summary>
    /// //英雄对应品质对应的背景颜色
    /// </summary>
    /// <param name="itemid"></param>
    public void GetColorAndGradeByID(int itemid)
    {

        // Quality 1 to 4 sets the text colour, frame sprite and label. The labels match gradeTXT
        // entries 0 to 3. Any other quality leaves the three fields as they were from the previous
        // call.
        switch (GetExcelLocalStruct.GetPBHeroItem(itemid).Quality)
        {
            case 1:
                herofontColor = new Vector4(244, 243, 220, 255);
                heroGradeColorFrame = "prop_icon_baikuang2";//白色
                heroGradetxt = "普通";
                break;
            case 2:
                herofontColor = new Vector4(144, 255, 0, 255);
                heroGradeColorFrame = "prop_icon_lvkuang2";//绿色
                heroGradetxt = "高级";
                break;
            case 3:
                herofontColor = new Vector4(0, 194, 255, 255);
                heroGradeColorFrame = "prop_icon_lankuang2";//蓝色
                heroGradetxt = "稀有";
                break;
            case 4:
                herofontColor = new Vector4(245, 127, 15, 255);
                heroGradeColorFrame = "prop_icon_chengkuang";//金色
                heroGradetxt = "传说";
                break;
            default:
                break;
        }
    }

    public string GetWeaponSpriteByWeaponId(int weaponId)
    {
        // No bounds check: weaponId must be 0 to 7 to index WeaponType.
        return WeaponType[weaponId];
    }

    //获取武器类型
    public int GetWeaponTypeByitemid(int itemid)
    {
        return GetExcelLocalStruct.GetPBHeroItem(itemid).Weapon;
    }

    /// <summary>
    /// 获取阵营类型
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public int GetCampTypeByItemId(int itemId)
    {
        return GetExcelLocalStruct.GetPBHeroItem(itemId).Camp;
    }
    /// <summary>
    /// Type 1 to 5 selects HeroJobType[Type − 1], and Type 0 also selects the first entry. Any
    /// other Type throws an index error.
    /// </summary>
    public string GetHeroJobType(int itemid)
    {
        string HeroJob = string.Empty;
        if (GetExcelLocalStruct.GetPBHeroItem(itemid).Type != 0)
        {
            HeroJob = HeroJobType[GetExcelLocalStruct.GetPBHeroItem(itemid).Type - 1];
        }
        else if (GetExcelLocalStruct.GetPBHeroItem(itemid).Type == 0)
        {
            HeroJob = HeroJobType[0];
        }
        return HeroJob;
    }

    /// <summary>
    /// Looks the object up by scene path with GameObject.Find, so the path must name an active
    /// object that has the requested component.
    /// </summary>
    public UILabel GetObjectLable(string path)
    {
        return FindObjectWithPath(path).GetComponent<UILabel>();
    }

    public UISprite GetObjectSprite(string path)
    {
        return FindObjectWithPath(path).GetComponent<UISprite>();
    }


    /// <summary>
    /// 增加英雄显示的星级
    /// </summary>
    /// <param name="stargrade">当前星级</param>
    /// <param name="item"></param>
    /// <param name="startX"></param>
    /// <param name="startY"></param>
    /// <param name="beforeStarGrade">之前星级</param>
    public void AddStar(int stargrade, GameObject item, int startX, int startY, int beforeStarGrade)
    {
        if (stargrade <= 5)
        {
            if (startX != -35)
            {
                // In the centred layout, the row shifts left by (5 − before) × 10, gets the new
                // star at slot before, then shifts right by (5 − new) × 10. For example, going
                // from 2 to 3 moves the row 30 left and 20 right, a net −10, which keeps the
                // shorter row centred. When before is 0, no shift is applied.
                if (beforeStarGrade != 0)
                {
                    item.transform.localPosition -= Vector3.right * (5 - beforeStarGrade) * 10;
                }
                GameObject star = Instantiate(Resources.Load("Prefabs/HeroContersPage/starYelllow", typeof(GameObject)) as GameObject) as GameObject;
                star.transform.parent = item.transform;
                star.transform.localPosition = new Vector3(startX + beforeStarGrade * 20, startY);
                star.transform.localScale = Vector3.one;
                star.GetComponent<UISprite>().depth = 10;
                star.transform.name = (beforeStarGrade + 1).ToString();
                if (beforeStarGrade != 0)
                {
                    item.transform.localPosition += Vector3.right * (5 - stargrade) * 10;
                }
            }
            else
            {
                // Assumes the star named stargrade exists, as ShowStars creates one for every slot
                // from 1 to 5 in this layout. The new yellow star takes slot before and name
                // before + 1, so it matches only when stargrade is before + 1.
                Destroy(item.transform.FindChild(stargrade.ToString()).gameObject);
                GameObject star = Instantiate(Resources.Load("Prefabs/HeroContersPage/starYelllow", typeof(GameObject)) as GameObject) as GameObject;
                star.transform.parent = item.transform;
                star.transform.localPosition = new Vector3(startX + beforeStarGrade * 20, startY);
                star.transform.localScale = Vector3.one;
                star.GetComponent<UISprite>().depth = 10;
                star.transform.name = (beforeStarGrade + 1).ToString();
            }
        }
        else
        {
            // For example, grade 7 destroys yellow star "2" and puts a red star named "7" at
            // startX + 20, the second slot.
            Destroy(item.transform.FindChild((stargrade - 5).ToString()).gameObject);
            GameObject star = Instantiate(Resources.Load("Prefabs/HeroContersPage/starRed", typeof(GameObject)) as GameObject) as GameObject;
            star.transform.parent = item.transform;
            star.transform.localPosition = new Vector3(startX + (stargrade - 5 - 1) * 20, startY);
            star.transform.localScale = Vector3.one;
            star.GetComponent<UISprite>().depth = 10;
            star.transform.name = stargrade.ToString();
        }
    }

    /// <summary>
    /// 是否未首次进入英雄页面生成星星
    /// </summary>
    /// <param name="stargrade"></param>
    /// <param name="item"></param>
    /// <param name="startX"></param>
    /// <param name="startY"></param>
    public void ShowStars(int stargrade, GameObject item, int startX, int startY)
    {
        if (stargrade <= 5)
        {
            if (startX != -35)
            {
                for (int i = 0; i < stargrade; i++)
                {
                    GameObject star = Instantiate(Resources.Load("Prefabs/HeroContersPage/starYelllow", typeof(GameObject)) as GameObject) as GameObject;
                    star.transform.parent = item.transform;
                    star.transform.localPosition = new Vector3(startX + i * 20, startY);
                    star.transform.localScale = Vector3.one;
                    star.GetComponent<UISprite>().depth = 10;
                    star.transform.name = (i + 1).ToString();
                }
                // Centres a short row. For example, 3 stars shift right 20 units, which is half
                // the width of the two missing 20-unit slots.
                item.transform.localPosition += Vector3.right * (5 - stargrade) * 10;
            }
            else
            {
                for (int i = 0; i < 5; i++)
                {
                    if (i < stargrade)
                    {
                        GameObject star = Instantiate(Resources.Load("Prefabs/HeroContersPage/starYelllow", typeof(GameObject)) as GameObject) as GameObject;
                        star.transform.parent = item.transform;
                        star.transform.localPosition = new Vector3(startX + i * 20, startY);
                        star.transform.localScale = Vector3.one;
                        star.GetComponent<UISprite>().depth = 10;
                        star.transform.name = (i + 1).ToString();
                    }
                    else
                    {
                        GameObject star = Instantiate(Resources.Load("Prefabs/HeroContersPage/starBlack", typeof(GameObject)) as GameObject) as GameObject;
                        star.transform.parent = item.transform;
                        star.transform.localPosition = new Vector3(startX + i * 20, startY);
                        star.transform.localScale = Vector3.one;
                        star.GetComponent<UISprite>().depth = 10;
                        star.transform.name = (i + 1).ToString();
                    }
                }
            }
        }
        else
        {
            // For example, grade 7 gives red stars "6" and "7" in slots 0 and 1, then yellow stars
            // "3", "4" and "5" in slots 2 to 4. This is the layout AddStar expects when it
            // replaces star grade − 5.
            for (int i = 0; i < stargrade - 5; i++)
            {
                GameObject star = Instantiate(Resources.Load("Prefabs/HeroContersPage/starRed", typeof(GameObject)) as GameObject) as GameObject;
                star.transform.parent = item.transform;
                star.transform.localPosition = new Vector3(startX + i * 20, startY);
                star.transform.localScale = Vector3.one;
                star.GetComponent<UISprite>().depth = 10;
                star.transform.name = (5 + i + 1).ToString();
            }
            for (int i = 0; i < 10 - stargrade; i++)
            {
                GameObject star = Instantiate(Resources.Load("Prefabs/HeroContersPage/starYelllow", typeof(GameObject)) as GameObject) as GameObject;
                star.transform.parent = item.transform;
                star.transform.localPosition = new Vector3(startX + (i + stargrade - 5) * 20, startY);
                star.transform.localScale = Vector3.one;
                star.GetComponent<UISprite>().depth = 10;
                star.transform.name = (i + stargrade - 5 + 1).ToString();
            }
        }
    }

    /// <summary>
    /// 根据成长属性计算升星后的成长属性
    /// </summary>
    /// <param name="StartGrowValue"></param>
    /// <param name="herostruct"></param>
    /// <returns></returns>
    public static float GetTeamGrowValue(float StartGrowValue, PBHeroListStruct herostruct)
    {
        // Each star raises growth by a tenth. The 10f keeps the division fractional, so star 3
        // gives 1.3 × StartGrowValue.
        return StartGrowValue * (1 + herostruct.heroStarGrade / 10f);
    }

    /// <summary>
    /// 符签附加属性
    /// </summary>
    /// <param name="signstruct"></param>
    /// <param name="sign"></param>
    public string GetSignAddValue(PBSignStruct signstruct, PBSignProperty sign)
    {
        string value = string.Empty;
        if (sign.AddRatio != 0)
        {
            value = ((sign.AddRatio + (signstruct.lv - 1) * sign.UpAdd) * 100).ToString("f2") + "%";
        }
        else if (sign.AddValue != 0)
        {
            float MM = sign.AddValue + (signstruct.lv - 1) * sign.UpAdd;
            // A flat value with a decimal point is treated as a fraction and shown as a percent.
            // Two decimals are used only if the percent is still fractional, so 0.125 gives
            // "12.50%" and 0.12 gives "12%". Whole numbers are shown as they are, so 30 gives
            // "30".
            if (MM.ToString().Contains("."))
            {
                if ((MM * 100).ToString().Contains("."))
                {
                    value = (MM * 100).ToString("f2") + "%";
                }
                else
                {
                    value = (MM * 100) + "%";
                }
            }
            else
            {
                value = (MM).ToString();
            }
        }
        return value;
    }


    /// <summary>
    /// 对应装备上的技能和装备上的属性
    /// </summary>
    /// <param name="type"></param>
    /// <param name="order"></param>
    /// <returns></returns>
    public string GetAddValueLable(CoreType type, int order)
    {
        string value = string.Empty;
        switch (type)
        {
            case CoreType.CoreType_Equip:
                GameData.PBCoreEquipProperty equip = GetExcelLocalStruct.GetCoreEquipStructByitemID(order);
                if (equip.AddValue != 0 && equip.AddRatio == 0)
                {

                    if (equip.AddValue.ToString().Contains("."))
                    {
                        value = (equip.AddValue * 100).ToString() + "%";
                    }
                    else
                    {
                        value = equip.AddValue.ToString();
                    }
                }
                else if (equip.AddValue == 0 && equip.AddRatio != 0)
                {
                    value = (equip.AddRatio * 100).ToString() + "%";
                }
                break;
            case CoreType.CoreType_Skill:
                GameData.PBBelongSkillProperty skill = GetExcelLocalStruct.GetBelongStructByItemId(order);
                if (skill.AddValue != 0 && skill.AddRatio == 0)
                {
                    if (skill.AddValue.ToString().Contains("."))
                    {
                        value = (skill.AddValue * 100).ToString() + "%";
                    }
                    else
                    {
                        value = skill.AddValue.ToString();
                    }
                }
                else if (skill.AddValue == 0 && skill.AddRatio != 0)
                {
                    value = (skill.AddRatio * 100).ToString() + "%";
                }
                break;
            default:
                break;
        }
        return value;
    }

    /// <summary>
    /// 装备成长属性
    /// </summary>
    /// <param name="equipstruct"></param>
    /// <returns></returns>
    public static float GetEquipGrowValue(PBEquipListStruct equipstruct)
    {
        float result = 0;
        PBEquipItem equipItem = GetExcelLocalStruct.GetPBEquipItem(equipstruct.itemid);
        // Blends GrowMin to GrowMax by equipQuality, so quality 0 yields GrowMin and quality 1
        // yields GrowMax.
        result = equipItem.GrowMin + equipstruct.equipQuality * (equipItem.GrowMax - equipItem.GrowMin);
        return result;
    }


    /// <summary>
    /// 英雄的基础属性
    /// </summary>
    /// <param name="type"></param>
    /// <param name="herostruct"></param>
    /// <returns></returns>
    public static float GetHeroBaseValue(int type, PBHeroListStruct herostruct)
    {
        float result = 0;
        PBHeroItem baseitem = GetExcelLocalStruct.GetPBHeroItem(herostruct.itemid);
        switch (type)
        {
            case 6://生命
                result = baseitem.StartHp + GetTeamGrowValue(baseitem.GrowHp, herostruct) * (herostruct.lv - 1);
                break;
            case 7://物攻
                result = baseitem.StartPhyack + GetTeamGrowValue(baseitem.GrowPhyack, herostruct) * (herostruct.lv - 1);
                break;
            case 8://法术
                result = baseitem.StartMagack + GetTeamGrowValue(baseitem.GrowMagack, herostruct) * (herostruct.lv - 1);
                break;
            case 9://物防
                result = baseitem.StartPhydee + GetTeamGrowValue(baseitem.GrowPhydee, herostruct) * (herostruct.lv - 1);
                break;
            case 10://法防
                result = baseitem.StartMagdee + GetTeamGrowValue(baseitem.GrowMagdee, herostruct) * (herostruct.lv - 1);
                break;
            case 11://速度
                result = baseitem.StartAckspeed + GetTeamGrowValue(baseitem.GrowAckspeed, herostruct) * (herostruct.lv - 1);
                break;
            default:
                break;
        }
        return result;
    }


    /// <summary>
    /// The stat helpers down to GetEquipMacDenValue share one pattern. An unequipped item, or one
    /// whose table Max for this stat is 0, adds nothing. Otherwise the result is Min + quality ×
    /// (Max − Min) + grow × (equiplv − 1). For example, HpMin 50, HpMax 80, quality 1, grow 4 and
    /// level 3 give 80 + 8 = 88.
    /// </summary>
    public static float GetEquipLifeValue(PBEquipListStruct equipstruct)
    {
        float result = 0;
        PBEquipItem equpip = GetExcelLocalStruct.GetPBEquipItem(equipstruct.itemid);
        if (equipstruct.isequiped != 0 && equpip.HpMax != 0)//说明是生命装备
        {
            result = equpip.HpMin + equipstruct.equipQuality * (equpip.HpMax - equpip.HpMin) + GetEquipGrowValue(equipstruct) * (equipstruct.equiplv - 1);
        }
        else
        {
            result = 0;
        }
        return result;
    }

    public static float GetEquipPhyAttValue(PBEquipListStruct equipStruct)
    {
        float result = 0;
        PBEquipItem equip = GetExcelLocalStruct.GetPBEquipItem(equipStruct.itemid);
        if (equipStruct.isequiped != 0 && equip.PhyAckMax != 0)
        {
            result = equip.PhyAckMin + equipStruct.equipQuality * (equip.PhyAckMax - equip.PhyAckMin) + GetEquipGrowValue(equipStruct) * (equipStruct.equiplv - 1);
        }
        else
        {
            result = 0;
        }
        return result;
    }

    public static float GetEuipMacAttValue(PBEquipListStruct equipstruct)
    {
        float result = 0;
        PBEquipItem equip = GetExcelLocalStruct.GetPBEquipItem(equipstruct.itemid);
        if (equipstruct.isequiped != 0 && equip.MagAckMax != 0)
        {
            result = equip.MagAckMin + equipstruct.equipQuality * (equip.MagAckMax - equip.MagAckMin) + GetEquipGrowValue(equipstruct) * (equipstruct.equiplv - 1);
        }
        else
        {
            result = 0;
        }
        return result;
    }

    public static float GetEquipPhyDenValue(PBEquipListStruct equipstruct)
    {
        float result = 0;
        PBEquipItem equip = GetExcelLocalStruct.GetPBEquipItem(equipstruct.itemid);
        if (equipstruct.isequiped != 0 && equip.PhyDeeMax != 0)
        {
            result = equip.PhyDeeMin + equipstruct.equipQuality * (equip.PhyDeeMax - equip.PhyDeeMin) + GetEquipGrowValue(equipstruct) * (equipstruct.equiplv - 1);
        }
        else
        {
            result = 0;
        }
        return result;
    }
    public static float GetEquipMacDenValue(PBEquipListStruct equipstruct)
    {
        float result = 0;
        PBEquipItem equip = GetExcelLocalStruct.GetPBEquipItem(equipstruct.itemid);
        if (equipstruct.isequiped != 0 && equip.MagDeeMax != 0)
        {
            result = equip.MagDeeMin + equipstruct.equipQuality * (equip.MagDeeMax - equip.MagDeeMin) + GetEquipGrowValue(equipstruct) * (equipstruct.equiplv - 1);
        }
        else
        {
            result = 0;
        }
        return result;
    }


    /// <summary>
    /// 装备上的技能额外属性
    /// </summary>
    /// <param name="targetType"></param>
    /// <param name="equipstruct"></param>
    /// <param name="valueType"></param>
    /// <returns></returns>
    public static float GetEquipAddValue(int targetType, PBEquipListStruct equipstruct, AddValueType valueType)
    {
        // Gives an equipment's special bonus only when it is equipped and its AddProType matches
        // the requested stat. The flat value or the ratio is returned unchanged; it does not grow
        // with equipment level.
        float result = 0;
        PBEquipItem equipitem = GetExcelLocalStruct.GetPBEquipItem(equipstruct.itemid);
        if (equipitem.AddProType != 0 && equipitem.AddProType == targetType && equipstruct.isequiped != 0)
        {
            switch (valueType)
            {
                case AddValueType.AddValueType_Value:
                    if (equipitem.AddProVal != 0)
                    {
                        result = equipitem.AddProVal;
                    }
                    break;
                case AddValueType.AddValueType_Ratio:
                    if (equipitem.AddProRat != 0)
                    {
                        result = equipitem.AddProRat;
                    }
                    break;
                default:
                    break;
            }
        }
        return result;
    }

    /// <summary>
    /// Same rule for the hero's own table bonus. No equipped-style check applies, so the bonus
    /// always counts when its type matches.
    /// </summary>
    public static float GetHeroSelfAddValue(int targetType, PBHeroListStruct herostruct, AddValueType valueType)
    {
        float result = 0;
        PBHeroItem heroItem = GetExcelLocalStruct.GetPBHeroItem(herostruct.itemid);
        if (heroItem.AddType != 0 && heroItem.AddType == targetType)
        {
            switch (valueType)
            {
                case AddValueType.AddValueType_Value:
                    if (heroItem.AddValue != 0)
                    {
                        result = heroItem.AddValue;
                    }
                    break;
                case AddValueType.AddValueType_Ratio:
                    if (heroItem.AddRatio != 0)
                    {
                        result = heroItem.AddRatio;
                    }
                    break;
            }
        }
        return result;
    }

    /// <summary>
    /// 判断上阵天天佩装备是否可以激活属性
    /// </summary>
    /// <param name="coreequip"></param>
    /// <param name="herostruct"></param>
    /// <returns></returns>
    public static bool IsAddCoreEquipExtraValue(PBCoreEquipProperty coreequip, PBHeroListStruct herostruct)
    {
        // Activated when any of the six equipment slots holds an equipped item whose itemid equals
        // the core row's EquipId. The search stops at the first match.
        bool ret = false;
        PBEquipListStruct equip1 = GetExcelLocalStruct.GetPBEquipListStructByID(herostruct.equip1);
        PBEquipListStruct equip2 = GetExcelLocalStruct.GetPBEquipListStructByID(herostruct.equip2);
        PBEquipListStruct equip3 = GetExcelLocalStruct.GetPBEquipListStructByID(herostruct.equip3);
        PBEquipListStruct equip4 = GetExcelLocalStruct.GetPBEquipListStructByID(herostruct.equip4);
        PBEquipListStruct equip5 = GetExcelLocalStruct.GetPBEquipListStructByID(herostruct.equip5);
        PBEquipListStruct equip6 = GetExcelLocalStruct.GetPBEquipListStructByID(herostruct.equip6);
        if (coreequip.EquipId == equip1.itemid && equip1.isequiped != 0)
        {
            ret = true;
            return ret;
        }
        if (coreequip.EquipId == equip2.itemid && equip2.isequiped != 0)
        {
            ret = true;
            return ret;
        }
        if (coreequip.EquipId == equip3.itemid && equip3.isequiped != 0)
        {
            ret = true;
            return ret;
        }
        if (coreequip.EquipId == equip4.itemid && equip4.isequiped != 0)
        {
            ret = true;
            return ret;
        }
        if (coreequip.EquipId == equip5.itemid && equip5.isequiped != 0)
        {
            ret = true;
            return ret;
        }
        if (coreequip.EquipId == equip6.itemid && equip6.isequiped != 0)
        {
            ret = true;
            return ret;
        }
        ret = false;
        return ret;
    }

    /// <summary>
    /// 根据装备Id获取显示的颜色
    /// </summary>
    /// <param name="coreitemid"></param>
    /// <param name="herostruct"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public Vector4 GetCoreEquipColorV4(int coreitemid, PBHeroListStruct herostruct, CoreType type)
    {
        // Returns an active or inactive tint on a 0–255 RGBA scale, depending on whether the core
        // bonus is activated. An unknown type returns the zero vector.
        Vector4 value = new Vector4();
        switch (type)
        {
            case CoreType.CoreType_Equip:
                if (IsAddCoreEquipExtraValue(GetExcelLocalStruct.GetCoreEquipStructByitemID(coreitemid), herostruct))
                {
                    value = new Vector4(92, 239, 247, 255);
                }
                else
                {
                    value = new Vector4(140, 195, 220, 255);
                }
                break;
            case CoreType.CoreType_Skill:
                if (isAddCoreSkillExtraValue(GetExcelLocalStruct.GetBelongStructByItemId(coreitemid), herostruct))
                {
                    value = new Vector4(92, 239, 247, 255);
                }
                else
                {
                    value = new Vector4(140, 195, 220, 255);
                }
                break;
            default:
                break;
        }
        return value;
    }

    /// <summary>
    /// Captain value grows linearly: Captain + GrowCaptain × (lv − 1). This overload looks up both
    /// the table row and the level from the hero's instance id.
    /// </summary>
    public static float GetHeroEnergyValue(int id)           //初始化能量
    {
        PBHeroItem herocontant = GetExcelLocalStruct.GetPBHeroItem(GetExcelLocalStruct.GetItemIdByID(id, IDType.heroID));
        float result = 0;
        result = herocontant.Captain + herocontant.GrowCaptain * (GetExcelLocalStruct.GetPBHeroListStructByID(id).lv - 1);
        return result;
    }
    public static float GetHeroEnergyValue(PBHeroListStruct herostruct)
    {
        PBHeroItem herocontant = GetExcelLocalStruct.GetPBHeroItem(herostruct.itemid);
        float result = 0;
        result = herocontant.Captain + herocontant.GrowCaptain * (herostruct.lv - 1);
        return result;
    }

    /// <summary>
    /// 天天佩装备属性
    /// </summary>
    /// <param name="valueType">属性类型</param>
    /// <returns></returns>
    public static float GetCoreEquiplAddValue(int targetType, PBCoreEquipProperty coreEquip, AddValueType valueType, PBHeroListStruct herostruct)
    {
        float result = 0;
        if (coreEquip.AddType != 0 && coreEquip.AddType == targetType && IsAddCoreEquipExtraValue(coreEquip, herostruct))
        {
            XDebug.Log(coreEquip.EquipId + " ");
            switch (valueType)
            {
                case AddValueType.AddValueType_Value:
                    if (coreEquip.AddValue != 0)
                    {
                        result = coreEquip.AddValue;
                    }
                    break;
                case AddValueType.AddValueType_Ratio:
                    if (coreEquip.AddRatio != 0)
                    {
                        result = coreEquip.AddRatio;
                    }
                    break;
            }
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// 得到天赋符单个属性
    /// </summary>
    /// <param name="targetType"></param>
    /// <param name="valueType"></param>
    /// <returns></returns>
    public static float GetGiftSignAddValue(int targetType, AddValueType valueType, PBHeroListStruct heroStruct)
    {
        float result = 0;
        PBHeroItem heroitem = GetExcelLocalStruct.GetPBHeroItem(heroStruct.itemid);
        PBSignProperty sign = GetExcelLocalStruct.GetSignItem(heroitem.SignID);

        if (sign.AddType != 0 && sign.AddType == targetType)
        {
            switch (valueType)
            {
                case AddValueType.AddValueType_Value:
                    if (sign.AddValue != 0)
                    {
                        result = sign.AddValue + sign.UpAdd * (heroStruct.signlv - 1);
                    }
                    break;
                case AddValueType.AddValueType_Ratio:
                    if (sign.AddRatio != 0)
                    {
                        result = sign.AddRatio + sign.UpAdd * (heroStruct.signlv - 1);
                    }
                    break;
                default:
                    break;
            }
        }
        return result;
    }

    /// <summary>
    /// 符签得属性
    /// </summary>
    /// <param name="targetType">符签类型</param>
    /// <param name="signID">符签ID</param>
    /// <param name="valueType">增加百分比还是固定值</param>
    /// <returns></returns>
    public static float GetSignValue(int targetType, int signID, AddValueType valueType)
    {
        float result = 0;
        PBSignStruct signstruct = GetExcelLocalStruct.GetSignStruct(signID);
        PBSignProperty sign = GetExcelLocalStruct.GetSignItem(signstruct.itemid);
        if (sign.AddType != 0 && sign.AddType == targetType)
        {
            for (int i = 0; i < signstruct.IDs.Count; i++)
            {
                if (signstruct.IDs[i].id == signID && signstruct.IDs[i].isCloth != 0)
                {
                    switch (valueType)
                    {
                        case AddValueType.AddValueType_Value:
                            if (sign.AddValue != 0)
                            {
                                result = sign.AddValue + sign.UpAdd * (signstruct.lv - 1);
                            }
                            break;
                        case AddValueType.AddValueType_Ratio:
                            if (sign.AddRatio != 0)
                            {
                                result = sign.AddRatio + sign.UpAdd * (signstruct.lv - 1);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// 技能5个角色属性
    /// </summary>
    /// <param name="targetType"></param>
    /// <param name="skilllist"></param>
    /// <param name="valueType"></param>
    /// <returns></returns>
    public static float GetSkillAddValue(int targetType, PBUserSkillList skilllist, AddValueType valueType)
    {
        float result = 0;
        PBSkillItem skillitem = GetExcelLocalStruct.GetSkillItem(skilllist.ItemId);
        if (skillitem.AddProType != 0 && skillitem.AddProType == targetType && skilllist.Dress != 0)
        {
            switch (valueType)
            {
                case AddValueType.AddValueType_Value:
                    if (skillitem.AddProVal != 0)
                    {
                        result = skillitem.AddProVal + skillitem.UpProVal * (skilllist.Grade - 1);
                    }
                    break;
                case AddValueType.AddValueType_Ratio:
                    if (skillitem.AddProRat != 0)
                    {
                        result = skillitem.AddProRat + skillitem.UpProVal * (skilllist.Grade - 1);
                    }
                    break;
            }
        }
        return result;
    }

    /// <summary>
    /// 判断技能技能属性是否激活
    /// </summary>
    /// <param name="belongskill"></param>
    /// <param name="herostruct"></param>
    /// <returns></returns>
    public static bool isAddCoreSkillExtraValue(PBBelongSkillProperty belongskill, PBHeroListStruct herostruct)
    {
        bool ret = false;
        PBUserSkillList skill1 = GetExcelLocalStruct.GetPBUserSkillListByid(herostruct.skill1);
        PBUserSkillList skill2 = GetExcelLocalStruct.GetPBUserSkillListByid(herostruct.skill2);
        PBUserSkillList skill3 = GetExcelLocalStruct.GetPBUserSkillListByid(herostruct.skill3);
        PBUserSkillList skill4 = GetExcelLocalStruct.GetPBUserSkillListByid(herostruct.skill4);
        if (belongskill.SkillId == skill1.ItemId && skill1.Dress != 0)
        {
            ret = true;
            return ret;
        }
        if (belongskill.SkillId == skill2.ItemId && skill2.Dress != 0)
        {
            ret = true;
            return ret;
        }
        if (belongskill.SkillId == skill3.ItemId && skill3.Dress != 0)
        {
            ret = true;
            return ret;
        }
        if (belongskill.SkillId == skill4.ItemId && skill4.Dress != 0)
        {
            ret = true;
            return ret;
        }
        ret = false;
        return ret;
    }


    /// <summary>
    /// 天赋技能属性
    /// </summary>
    /// <param name="targetType"></param>
    /// <param name="belongskill"></param>
    /// <param name="valueType"></param>
    /// <param name="herostruct"></param>
    /// <returns></returns>
    public static float GetCoreSkillAddValue(int targetType, PBBelongSkillProperty belongskill, AddValueType valueType, PBHeroListStruct herostruct)
    {
        float result = 0;
        if (belongskill.AddType != 0 && belongskill.AddType == targetType && isAddCoreSkillExtraValue(belongskill, herostruct))
        {
            switch (valueType)
            {
                case AddValueType.AddValueType_Value:
                    if (belongskill.AddValue != 0)
                    {
                        result = belongskill.AddValue;
                    }
                    break;
                case AddValueType.AddValueType_Ratio:
                    if (belongskill.AddRatio != 0)
                    {
                        result = belongskill.AddRatio;
                    }
                    break;
            }
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// 获得天赋技能的属性
    /// </summary>
    /// <param name="targetType"></param>
    /// <param name="herostruct"></param>
    /// <param name="valueType"></param>
    /// <param name="giftId"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public static float GetGiftSkillAddValue(int targetType, PBHeroListStruct herostruct, AddValueType valueType, int giftId, int index)
    {
        // Each gift-skill slot unlocks at a minimum hero grade: index 0 at 0, 1 at 3, 2 at 30. Any
        // other index also gets 0, but then giftskill[index] below must still exist.
        float value = 0;
        int star = 0;
        if (index == 0)
        {
            star = 0;
        }
        else if (index == 1)
        {
            star = 3;
        }
        else if (index == 2)
        {
            star = 30;
        }
        PBSkillItem item = GetExcelLocalStruct.GetSkillItem(giftId);
        // Only rows with TrackType 0 count. The bonus grows with that slot's Grade. For example,
        // AddProVal 5, UpProVal 1 and Grade 3 give 7.
        if (item.AddProType != 0 && item.AddProType == targetType && item.TrackType == 0 && herostruct.grade >= star)
        {
            switch (valueType)
            {
                case AddValueType.AddValueType_Value:
                    if (item.AddProVal != 0)
                    {
                        value = item.AddProVal + item.UpProVal * (herostruct.giftskill[index].Grade - 1);
                    }
                    break;
                case AddValueType.AddValueType_Ratio:
                    if (item.AddProRat != 0)
                    {
                        value = item.AddProRat + item.UpProVal * (herostruct.giftskill[index].Grade - 1);
                    }
                    break;
                default:
                    break;
            }
        }
        return value;
    }

    /// <summary>
    /// Sums every luck entry matching the stat, for heroes found in the given formation. Unlike the
    /// other bonus helpers, several matches accumulate. A hero not in the formation gets an empty
    /// PBBattleHeroList with ID 0, which this check treats as absent.
    /// </summary>
    public static float GetFormAddValue(int targetType, PBHeroListStruct herostruct, AddValueType valueType, PBBattleHero battleHeroList)
    {
        float value = 0;
        PBBattleHeroList judeBattleHeroList = JuageHeroIsBattled(herostruct, battleHeroList);
        if (judeBattleHeroList.ID != 0 && judeBattleHeroList.luck.Count > 0)
        {
            foreach (var item in judeBattleHeroList.luck)
            {
                PBLuckProperty formitem = GetExcelLocalStruct.GetPBLuckPropertyByid(item.ID);
                if (formitem.AddType != 0 && formitem.AddType == targetType)
                {
                    switch (valueType)
                    {
                        case AddValueType.AddValueType_Value:
                            if (formitem.AddValue != 0)
                            {
                                value += formitem.AddValue;
                            }
                            break;
                        case AddValueType.AddValueType_Ratio:
                            if (formitem.AddRatio != 0)
                            {
                                value += formitem.AddRatio;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        return value;
    }
    /// <summary>
    /// Returns the formation entry whose ID equals the hero's id, or a new empty entry when there
    /// is none.
    /// </summary>
    private static PBBattleHeroList JuageHeroIsBattled(PBHeroListStruct judgeHero, PBBattleHero battlehero)
    {
        PBBattleHeroList result = new PBBattleHeroList();
        for (int i = 0; i < battlehero.BattleHeroList.Count; i++)
        {
            if (battlehero.BattleHeroList[i].ID == judgeHero.id)
            {
                return battlehero.BattleHeroList[i];
            }
        }
        return result;
    }

    /// <summary>
    /// 英雄装备加成基础属性以拼接形式返回加成
    /// </summary>
    /// <param name="PropertyType"></param>
    /// <returns></returns>
    public static float GetHeroEquipBaseProperty(int PropertyType, PBHeroListStruct herostruct)
    {
        // Adds the equipment base stat for codes 6 to 10 over all six slots. Any other code,
        // including 11 (speed), returns 0.
        float result = 0;
        PBEquipListStruct equip1 = GetExcelLocalStruct.GetPBEquipListStructByID(herostruct.equip1);
        PBEquipListStruct equip2 = GetExcelLocalStruct.GetPBEquipListStructByID(herostruct.equip2);
        PBEquipListStruct equip3 = GetExcelLocalStruct.GetPBEquipListStructByID(herostruct.equip3);
        PBEquipListStruct equip4 = GetExcelLocalStruct.GetPBEquipListStructByID(herostruct.equip4);
        PBEquipListStruct equip5 = GetExcelLocalStruct.GetPBEquipListStructByID(herostruct.equip5);
        PBEquipListStruct equip6 = GetExcelLocalStruct.GetPBEquipListStructByID(herostruct.equip6);
        switch (PropertyType)
        {
            case 6://生命
                result = GetEquipLifeValue(equip1) + GetEquipLifeValue(equip2) + GetEquipLifeValue(equip3) + GetEquipLifeValue(equip4) + GetEquipLifeValue(equip5) + GetEquipLifeValue(equip6);
                break;
            case 7://物攻
                result = GetEquipPhyAttValue(equip1) + GetEquipPhyAttValue(equip2) + GetEquipPhyAttValue(equip3) + GetEquipPhyAttValue(equip4) + GetEquipPhyAttValue(equip5) + GetEquipPhyAttValue(equip6);
                break;
            case 8://法强
                result = GetEuipMacAttValue(equip1) + GetEuipMacAttValue(equip2) + GetEuipMacAttValue(equip3) + GetEuipMacAttValue(equip4) + GetEuipMacAttValue(equip5) + GetEuipMacAttValue(equip6);
                break;
            case 9://物 防
                result = GetEquipPhyDenValue(equip1) + GetEquipPhyDenValue(equip2) + GetEquipPhyDenValue(equip3) + GetEquipPhyDenValue(equip4) + GetEquipPhyDenValue(equip5) + GetEquipPhyDenValue(equip6);
                break;
            case 10://法防
                result = GetEquipMacDenValue(equip1) + GetEquipMacDenValue(equip2) + GetEquipMacDenValue(equip3) + GetEquipMacDenValue(equip4) + GetEquipMacDenValue(equip5) + GetEquipMacDenValue(equip6);
                break;
            default:
                break;
        }
        return result;
    }

    /// <summary>
    /// Same formula as the overload below, but looks the hero up by id and uses the formation
    /// passed in. For example, base 148 + equipment 50 + flat 2 with a ratio of 0.1 gives 200 × 1.1
    /// = 220.
    /// </summary>
    public static float GetBasePropertyLable(int name, int id, PBBattleHero battlehero)
    {
        float result = 0;
        PBHeroListStruct herostruct = GetExcelLocalStruct.GetPBHeroListStructByID(id);
        result = (GetHeroBaseValue(name, herostruct) + GetHeroEquipBaseProperty(name, herostruct)
            + GetExtraPropertyValue(name, herostruct, AddValueType.AddValueType_Value, battlehero))
            * (GetExtraPropertyValue(name, herostruct, AddValueType.AddValueType_Ratio, battlehero) + 1);
        return result;
    }

    /// <summary>
    /// 多态重载
    /// </summary>
    /// <param name="name"></param>
    /// <param name="herostruct"></param>
    /// <returns></returns>
    public static float GetBasePropertyLable(int name, PBHeroListStruct herostruct)
    {
        float result = 0;
        PBBattleHero battlehero = new PBBattleHero();
        // CommonFunctionControl.isPlayerOwn selects whether formation bonuses come from the
        // player's formation or from the enemy list.
        if (CommonFunctionControl.isPlayerOwn)
        {
            battlehero = GameManager.Instance.BattleHeroInfo;
        }
        else
        {
            battlehero = CommonFunctionControl.battleHeroEnemyList;
        }
        result = (GetHeroBaseValue(name, herostruct) + GetHeroEquipBaseProperty(name, herostruct)
            + GetExtraPropertyValue(name, herostruct, AddValueType.AddValueType_Value, battlehero))
            * (GetExtraPropertyValue(name, herostruct, AddValueType.AddValueType_Ratio, battlehero) + 1);
        return result;
    }


    /// <summary>
    /// 获取一个武将的额外属性
    /// </summary>
    /// <param name="property"></param>
    /// <param name="herostruct"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public static float GetExtraPropertyValue(int property, PBHeroListStruct herostruct, AddValueType type, PBBattleHero battlehero)
    {
        // The flat and the ratio pass each call this once with the same sources. Summing a ratio
        // across sources means two 10% bonuses give 1.2×, not 1.21×.
        float extrapro = 0.0f;
        //英雄自身
        float selfvalue = GetHeroSelfAddValue(property, herostruct, type);
        //装备
        PBEquipListStruct equip1 = GetExcelLocalStruct.GetPBEquipListStructByID(herostruct.equip1);
        PBEquipListStruct equip2 = GetExcelLocalStruct.GetPBEquipListStructByID(herostruct.equip2);
        PBEquipListStruct equip3 = GetExcelLocalStruct.GetPBEquipListStructByID(herostruct.equip3);
        PBEquipListStruct equip4 = GetExcelLocalStruct.GetPBEquipListStructByID(herostruct.equip4);
        PBEquipListStruct equip5 = GetExcelLocalStruct.GetPBEquipListStructByID(herostruct.equip5);
        PBEquipListStruct equip6 = GetExcelLocalStruct.GetPBEquipListStructByID(herostruct.equip6);
        // Despite its name, this is the hero's own table row. Its Skill2 to Skill4 supply the
        // three gift-skill ids below.
        PBHeroItem equiptItem = GetExcelLocalStruct.GetPBHeroItem(herostruct.itemid);
        //装备
        float equipvalue =
              GetEquipAddValue(property, equip1, type) + GetEquipAddValue(property, equip2, type)
            + GetEquipAddValue(property, equip3, type) + GetEquipAddValue(property, equip4, type)
            + GetEquipAddValue(property, equip5, type) + GetEquipAddValue(property, equip6, type);
        //天赋
        float coreequipvalue =
            GetCoreEquiplAddValue(property, (GetExcelLocalStruct.GetCoreEquipStructByitemID(herostruct.core1)), type, herostruct)
            + GetCoreEquiplAddValue(property, (GetExcelLocalStruct.GetCoreEquipStructByitemID(herostruct.core2)), type, herostruct)
            + GetCoreEquiplAddValue(property, (GetExcelLocalStruct.GetCoreEquipStructByitemID(herostruct.core3)), type, herostruct)
            + GetCoreEquiplAddValue(property, (GetExcelLocalStruct.GetCoreEquipStructByitemID(herostruct.core4)), type, herostruct);
        //技能
        float skillvalue =
            GetSkillAddValue(property, GetExcelLocalStruct.GetPBUserSkillListByid(herostruct.skill1), type)
            + GetSkillAddValue(property, GetExcelLocalStruct.GetPBUserSkillListByid(herostruct.skill2), type)
            + GetSkillAddValue(property, GetExcelLocalStruct.GetPBUserSkillListByid(herostruct.skill3), type)
            + GetSkillAddValue(property, GetExcelLocalStruct.GetPBUserSkillListByid(herostruct.skill4), type);
        //技能天赋
        float coreskillvalue =
            GetCoreSkillAddValue(property, GetExcelLocalStruct.GetBelongStructByItemId(herostruct.belong1), type, herostruct)
            + GetCoreSkillAddValue(property, GetExcelLocalStruct.GetBelongStructByItemId(herostruct.belong2), type, herostruct)
            + GetCoreSkillAddValue(property, GetExcelLocalStruct.GetBelongStructByItemId(herostruct.belong3), type, herostruct)
            + GetCoreSkillAddValue(property, GetExcelLocalStruct.GetBelongStructByItemId(herostruct.belong4), type, herostruct);
        //英雄天赋技能
        float giftmyskillvalue =
            GetGiftSkillAddValue(property, herostruct, type, equiptItem.Skill2, 0)
            + GetGiftSkillAddValue(property, herostruct, type, equiptItem.Skill3, 1)
            + GetGiftSkillAddValue(property, herostruct, type, equiptItem.Skill4, 2);
        //符签天赋
        float myscoreskillvalue =
              GetSignValue(property, herostruct.sign1, type)
            + GetSignValue(property, herostruct.sign2, type)
            + GetSignValue(property, herostruct.sign3, type)
            + GetSignValue(property, herostruct.sign4, type)
            + GetSignValue(property, herostruct.sign5, type)
            + GetSignValue(property, herostruct.sign6, type);
        //英雄属性上的符签加成
        float mygiftsignvalue = GetGiftSignAddValue(property, type, herostruct);
        //阵容加成
        float formvalue = GetFormAddValue(property, herostruct, type, battlehero);
        extrapro = selfvalue + equipvalue + coreequipvalue + skillvalue + coreskillvalue + giftmyskillvalue + myscoreskillvalue + mygiftsignvalue + formvalue;
        return extrapro;
    }
    /// <summary>
    /// StarExp holds '|'-separated values indexed by the current star grade. For example,
    /// "10|20|40" at star 1 gives 20. The grade must be within the list, and each field must parse
    /// as an int.
    /// </summary>
    public int GetCurrentMaxStarExp(int heroStarGrade, PBHeroItem heroitem)
    {
        int currentstarexp = 0;
        GameData.PBUpStarsProperty currentiteamList = GetPBUpStarsProperty(heroitem);
        currentstarexp = int.Parse(GetStringsByString(currentiteamList.StarExp, '|')[heroStarGrade]);
        return currentstarexp;
    }

    public PBUpStarsProperty GetPBUpStarsProperty(PBHeroItem heroitem)
    {
        // Star-up rows are indexed by Quality − 1, so quality 1 reads entry 0.
        return GameManager.Instance.LocalStars.UpStarsList[heroitem.Quality - 1];
    }

    /// <summary>
    /// Same lookup as GetCurrentMaxStarExp, but reads the AddStar column.
    /// </summary>
    public int GetCostPropByUpStar(int heroStarGrade, PBHeroItem heroitem)
    {
        int value = 0;
        GameData.PBUpStarsProperty currentiteamList = GetPBUpStarsProperty(heroitem);
        value = int.Parse(GetStringsByString(currentiteamList.AddStar, '|')[heroStarGrade]);
        return value;
    }


    /// <summary>
    /// 通过多态实现针对是否已经上阵的战力计算
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static float GetBattleValue(int id, PBBattleHero battleheroList)
    {
        float Battlevalue = 0;
        Battlevalue = ((int)GetBasePropertyLable(6, id, battleheroList) + GetBasePropertyLable(33, id, battleheroList)) * GetFactor("生命系数")
                + ((int)GetBasePropertyLable(7, id, battleheroList) * GetFactor("攻击力系数") + (int)GetBasePropertyLable(8, id, battleheroList) * GetFactor("法强系数")
                + (int)GetBasePropertyLable(9, id, battleheroList) * GetFactor("物防系数") + (int)GetBasePropertyLable(10, id, battleheroList) * GetFactor("法防系数"))*GetBasePropertyLable(11, id, battleheroList)
                + GetBasePropertyLable(22, id, battleheroList) * GetFactor("命中系数")
               + GetBasePropertyLable(23, id, battleheroList) * GetFactor("闪避系数") + GetBasePropertyLable(20, id, battleheroList) * GetFactor("暴击系数")
               + GetBasePropertyLable(21, id, battleheroList) * GetFactor("抗暴系数") + GetBasePropertyLable(16, id, battleheroList) * GetFactor("物理穿透系数")
               + GetBasePropertyLable(17, id, battleheroList) * GetFactor("法术穿透系数") + GetBasePropertyLable(18, id, battleheroList) * GetFactor("生命偷取系数")
               + GetBasePropertyLable(19, id, battleheroList) * GetFactor("法术吸血系数") + GetBasePropertyLable(38, id, battleheroList) * GetFactor("物理抵抗系数")
               + GetBasePropertyLable(39, id, battleheroList) * GetFactor("法术抵抗系数") + GetBasePropertyLable(34, id, battleheroList) * GetFactor("复生系数")
               + GetBasePropertyLable(32, id, battleheroList) * GetFactor("真实伤害系数");
        Battlevalue = Battlevalue / 100;
        return Battlevalue;
    }
    /// <summary>
    /// Same formula, reading the stats cached by SaveLocalHeroData. The struct must be filled
    /// first, or stale values are weighted.
    /// </summary>
    public static float GetBattleValue(PBHeroListStruct herostruct)
    {
        float Battlevalue = 0;
        Battlevalue = (herostruct.herolifeValue + herostruct.heroStartSheild) * GetFactor("生命系数")
                + ((int)herostruct.heroPhyAck * GetFactor("攻击力系数") + (int)herostruct.heroMagAck * GetFactor("法强系数")
                + (int)herostruct.heroPhyDee * GetFactor("物防系数") + (int)herostruct.heroMagDee * GetFactor("法防系数")) * herostruct.heroAckSpeed
                + herostruct.heroHimt * GetFactor("命中系数")
               + herostruct.heroDodge * GetFactor("闪避系数") + herostruct.heroCrit * GetFactor("暴击系数")
               + herostruct.heroUng * GetFactor("抗暴系数") + herostruct.heroPhypie * GetFactor("物理穿透系数")
               + herostruct.heroMagpie * GetFactor("法术穿透系数") + herostruct.heroHpSteal * GetFactor("生命偷取系数")
               + herostruct.heroHpAbsorb * GetFactor("法术吸血系数") + herostruct.heroPhyResist * GetFactor("物理抵抗系数")
               + herostruct.heroMagResist * GetFactor("法术抵抗系数") + herostruct.heroAgainLife * GetFactor("复生系数")
               + herostruct.heroExtraReal * GetFactor("真实伤害系数");
        Battlevalue = Battlevalue / 100;
        return Battlevalue;
    }

    /// <summary>
    /// Collects the player's skills whose table SkillType is 2. Skills missing from the local table
    /// get type 0 and are left out.
    /// </summary>
    public GameData.PBUserSkil GetPBUserSkil()
    {
        GameData.PBUserSkil result = new PBUserSkil();
        for (int i = 0; i < GameManager.Instance.SkillInfo.SkillList.Count; i++)
        {
            if (getSkillTypeById(GameManager.Instance.SkillInfo.SkillList[i].ItemId) == 2)
            {
                result.SkillList.Add(GameManager.Instance.SkillInfo.SkillList[i]);
            }
        }
        return result;
    }

    private int getSkillTypeById(int id)
    {
        for (int i = 0; i < GameManager.Instance.LocalSkill.skillList.Count; i++)
        {
            if (GameManager.Instance.LocalSkill.skillList[i].ID == id)
            {
                return GameManager.Instance.LocalSkill.skillList[i].SkillType;
            }
        }
        return 0;
    }

    /// <summary>
    /// Linear search of the factor table, where the last row with a matching name wins. A missing
    /// name gives 0, which drops that term from the battle value.
    /// </summary>
    public static float GetFactor(string factorName)
    {
        float result = 0;
        foreach (GameData.PBFatorItem item in GameManager.Instance.LocalFator.fatoritem)
        {
            if (item.RatioName == factorName)
            {
                result = item.RatioVal;
            }
        }
        return result;
    }
    /// <summary>
    /// Vector4转Color
    /// </summary>
    /// <param name="color"></param>
    /// <returns></returns>
    public static Color GetColorByV4(Vector4 color)
    {
        // Converts 0–255 channels to Unity's 0–1 range. For example, (255, 124, 0, 255) becomes
        // (1, about 0.486, 0, 1).
        return new Color(color.x / 255, color.y / 255, color.z / 255, color.w / 255);
    }

    /// <summary>
    /// Selects whether bonus helpers return the flat addition or the ratio multiplier.
    /// </summary>
    public enum AddValueType
    {
        AddValueType_Value,
        AddValueType_Ratio
    }

    /// <summary>
    /// Selects whether a core id refers to an equipment row or a belong-skill row.
    /// </summary>
    public enum CoreType
    {
        CoreType_Equip,
        CoreType_Skill
    }

    public SkeletonDataAsset GetSpineSkeleAsset(string path)
    {
        return null;
    }
}
