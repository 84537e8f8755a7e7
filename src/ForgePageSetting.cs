/*
 * Drives an equipment forging page for the equipment whose id is in UserInfo.equipOutStruct,
 * filling NGUI labels and sprites found by fixed hierarchy paths and handling the server's forge
 * and sell replies. Start captures the current stats into the Result_*Before fields and computes a
 * preview of the same stats at equipQuality 1.0. It then sets the forge button's background and
 * draws both panels. A successful EQUIP_FORGE reply writes the new equipQuality into the shared
 * equipment table, recomputes the Result_*After and Preview_* fields, consumes costForge props and
 * redraws. A successful EQUIP_SELL reply pays gold, removes the equipment from the lists and page
 * counts kept on GetExcelLocalStruct, reopens the equipment panel and destroys this page.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;
using lolprotocol;
using Common.Audio;

public class ForgePageSetting : EquipCommonFunctions
{
    /// <summary>
    /// Within this class only setForgeValue writes the Result_*Before fields, and it runs once from
    /// Start. Later forges therefore compare the newest result against the state when the page
    /// opened, not against the previous forge.
    /// </summary>
    public float Result_forgeStartBefore;//强化起始值
    public float Result_forgeAttackBefore;//强化攻击力值
    public float Result_forgeGrowthBefore;//强化成长
    /// <summary>
    /// The Result_*After fields start equal to the Before values and are replaced by
    /// AfterForgeResult after each successful forge.
    /// </summary>
    public float Result_forgeStartAfter;//强化起始值
    public float Result_forgeAttackAfter;//强化攻击力值
    public float Result_forgeGrowthAfter;//强化成长
    public string Result_forgeQualityBefore = string.Empty;//强化品阶
    public string Result_forgeQualityAfter = string.Empty;//强化品阶
    /// <summary>
    /// ChangeForgeUI fills these arrow sprite names: grennArrow when the after value is greater
    /// than or equal to the before value, redArrow otherwise.
    /// </summary>
    private string Result_forgeStartArrow;//起始位置箭头
    private string Result_forgeAttackArrow;//攻击力值箭头
    private string Result_forgeGrowthArrow;//成长箭头
    private string Result_forgeQualityArrow;//品阶箭头


    /// <summary>
    /// Preview_*Before mirror the latest result. Preview_*After hold the same stats recomputed
    /// while the table's equipQuality is forced to 1.0.
    /// </summary>
    public float Preview_forgeStartBefore;//预览起始值
    public float Preview_forgeAttackBefore;//预览起始攻击力
    public float Preview_forgeGrowthBefore;//预览起始成长
    public string Preview_forgeQualityBefore;//预览当前品阶
    public float Preview_forgeStartAfter;//预览起始值
    public float Preview_forgeAttackAfter;//预览起始攻击力
    public float Preview_forgeGrowthAfter;//预览起始成长
    public string Preview_forgeQualityAfter;//预览当前品阶
    /// <summary>
    /// Number of props with ID 1400015 the forge button needs before it lights up, and the amount
    /// each successful forge subtracts; AfterForgeResult resets it to 1.
    /// </summary>
    public int costForge = 1;

    public bool isForge;
    /// <summary>
    /// The equipment's real equipQuality, saved so the preview code can write 1.0 into the table
    /// and then put this value back.
    /// </summary>
    public float Current_RangeX;
    /// <summary>
    /// When this is set, each successful forge increments GetExcelLocalStruct.taskAddNum; ClearAll
    /// nulls it on destroy.
    /// </summary>
    public GameObject lastPage;
    /*---------------------------------------*/
    /*-------显示界面 升级左侧------*/
    private string grennArrow = "strengt_icon_lvjian";
    private string redArrow = "strengt_icon_hongjiantou";
    private string ButSprite_active = "landing_btn_shuang";
    private string ButSprite_Noactive = "strengt_btn_anniuhui";
    /// <summary>
    /// ChangeForgeInfo swaps this button's Background sprite between ButSprite_active and
    /// ButSprite_Noactive depending on the prop count.
    /// </summary>
    private string ForgeButPath = "StrengtForgePanel/StrengtForgeBottomPanel/StrengtForgeBottomButs/StrengtForgeBut";

    /// <summary>
    /// Components are on a 0–255 scale and pass through SetColor before being assigned to a label
    /// colour.
    /// </summary>
    private Vector4 fontGreenColor = new Vector4(34, 248, 156, 255);
    private Vector4 fontRedColor = new Vector4(200, 32, 35, 255);
    /// <summary>
    /// Several of these paths are used as parents, with the child's name passed as the second
    /// argument to GetObjectLable or GetObjectSprite.
    /// </summary>
    private string forgeTitlePath = "StrengtForgePanel/StrengtForgeCenterPanel/StrengtForgeCenterContents/StrengtForgeCenterLeft/StrengtTitleCase/StrengtTitleLabel";
    private string iconFramePath = "StrengtForgePanel/StrengtForgeCenterPanel/StrengtForgeCenterContents/StrengtForgeCenterLeft/StrengtIcon/StrengtUnderframe/StrengtColorFrame";
    private string iconPath = "StrengtForgePanel/StrengtForgeCenterPanel/StrengtForgeCenterContents/StrengtForgeCenterLeft/StrengtIcon/StrengtUnderframe/StrengtColorFrame/StrengtBlackFrame/StrengtPic";
    private string gradeFramePath = "StrengtForgePanel/StrengtForgeCenterPanel/StrengtForgeCenterContents/StrengtForgeCenterLeft/StrengtIcon/StrengtGrade";
    private string leftQuality = "StrengtForgePanel/StrengtForgeCenterPanel/StrengtForgeCenterContents/StrengtForgeCenterLeft/StrengtBaseProperty/StrengtForgeGradeSprite";
    private string leftGradePath = "StrengtForgePanel/StrengtForgeCenterPanel/StrengtForgeCenterContents/StrengtForgeCenterLeft/StrengtBaseProperty/GradeLabel";
    private string leftExtraPath = "StrengtForgePanel/StrengtForgeCenterPanel/StrengtForgeCenterContents/StrengtForgeCenterLeft/StrengtBaseProperty/ExtraProperty";
    private string leftOnlyEffect = "StrengtForgePanel/StrengtForgeCenterPanel/StrengtForgeCenterContents/StrengtForgeCenterLeft/StrengtBaseProperty/OnlyEffectLable";
    private string equipIntroPath = "StrengtForgePanel/StrengtForgeCenterPanel/StrengtForgeCenterContents/StrengtForgeCenterLeft/StrengtIntroduceBround/SrengtIndroduceContents";
    private string equipForcePath = "StrengtForgePanel/StrengtForgeCenterPanel/StrengtForgeCenterContents/StrengtForgeCenterLeft/StrengtIntroduceBround/StrengtForgeWeaponSprite";
    private string equipBattlePath = "StrengtForgePanel/StrengtForgeCenterPanel/StrengtForgeCenterContents/StrengtForgeCenterLeft/StrengtIntroduceBround/SwordSprite";
    private string equipPricePath = "StrengtForgePanel/StrengtForgeCenterPanel/StrengtForgeCenterContents/StrengtForgeCenterLeft/StrengtIntroduceBround/CoinSprite";

    /*---------------------------------------*/
    /*-------显示界面 升级右侧------*/
    private string resultStartPath = "StrengtForgePanel/StrengtForgeCenterPanel/StrengtForgeCenterContents/StrengtForgeCenterRight/ForgeResult/StartLable";
    /// <summary>
    /// Each result row has Before and After value children plus an Arrows sprite. setForgeUI fills
    /// the Before side and blanks the After side, and ChangeForgeUI fills the After side and the
    /// arrows.
    /// </summary>
    private string resultAttackPath = "StrengtForgePanel/StrengtForgeCenterPanel/StrengtForgeCenterContents/StrengtForgeCenterRight/ForgeResult/AttackLable";
    private string resultGrowPath = "StrengtForgePanel/StrengtForgeCenterPanel/StrengtForgeCenterContents/StrengtForgeCenterRight/ForgeResult/GrowLabel";
    private string resultQualityPath = "StrengtForgePanel/StrengtForgeCenterPanel/StrengtForgeCenterContents/StrengtForgeCenterRight/ForgeResult/QualityLabel";

    /// <summary>
    /// Preview rows set the current stats against the stats at equipQuality 1.0. setForgeUI gives
    /// their arrows the green sprite once, whatever the values.
    /// </summary>
    private string previewStartPath = "StrengtForgePanel/StrengtForgeCenterPanel/StrengtForgeCenterContents/StrengtForgeCenterRight/ForgePreview/StartLable";
    private string previewAttackPath = "StrengtForgePanel/StrengtForgeCenterPanel/StrengtForgeCenterContents/StrengtForgeCenterRight/ForgePreview/AttackLable";
    private string previewGrowPath = "StrengtForgePanel/StrengtForgeCenterPanel/StrengtForgeCenterContents/StrengtForgeCenterRight/ForgePreview/GrowLabel";
    private string previewQualityPath = "StrengtForgePanel/StrengtForgeCenterPanel/StrengtForgeCenterContents/StrengtForgeCenterRight/ForgePreview/QualityLabel";
    /*---------------------------------------*/
    private string forgeOwn = "StrengtForgePanel/StrengtForgeBottomPanel/StrengtForgeBottomLables/CurrentForgeMaxLable";
    /// <summary>
    /// forgeOwn displays currentForge and forgeCost displays costForge; both are refreshed at the
    /// end of ChangeForgeUI.
    /// </summary>
    private string forgeCost = "StrengtForgePanel/StrengtForgeBottomPanel/StrengtForgeBottomLables/CostForgeLabel";
    /*---------------------------------------*/
    /*prop info*/
    public GameData.PBEquipListStruct equipstruct;
    /// <summary>
    /// Item data looked up through equipstruct.itemid; it supplies the name, icon, quality, part
    /// type, description and growth inputs.
    /// </summary>
    private GameData.PBEquipItem equipitem;
    /// <summary>
    /// Quality sprite name captured in Start; JudgeForgeIsUP compares it with the table's current
    /// sprite to pick the quality arrow.
    /// </summary>
    private string Currrent_Quality;
    /*---------------------------------------*/
    void Start()
    {
        // Every lookup on this page goes through the id in UserInfo.equipOutStruct, so it must be
        // set before this component starts.
        equipstruct = GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct);
        equipitem = GetExcelLocalStruct.GetPBEquipItem(equipstruct.itemid);
        // This loop has no break, so if several entries share ID 1400015 the last one sets
        // currentForge; with no match currentForge keeps its previous value.
        foreach (PBUserPropList prop in GameManager.Instance.PropInfo.PropList)
        {
            if (prop.ID == 1400015)
            {
                GameManager.Instance.UserInfo.currentForge = prop.Number;
            }
        }
        // Captured before setForgeValue, which writes 1.0 into the table's equipQuality for the
        // preview and needs this value to restore it.
        Current_RangeX = GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct).equipQuality;
        Currrent_Quality = GetQualitySprite(GameManager.Instance.UserInfo.equipOutStruct);
        // Order matters: setForgeValue fills the fields before anything is drawn, and setForgeUI
        // runs last, so it blanks the result After labels that ChangeForgeUI just filled, leaving
        // them empty until the first forge.
        setForgeValue();
        ChangeForgeInfo();
        setForgeUI();
    }
    void OnDestroy()
    {
        // References are dropped first so that Resources.UnloadUnusedAssets can release any assets
        // they were keeping alive.
        ClearAll();
        Resources.UnloadUnusedAssets();
    }
    void ClearAll()
    {
        equipstruct = null;
        equipitem = null;
        lastPage = null;
    }
    /// <summary>
    /// Draws the name with its colour gradient, the icon and frames, level, extra stat, description
    /// and price, plus the result Before column and the preview After column.
    /// </summary>
    void setForgeUI()
    {
        //title set
        GetColorFrameByQuality(GameManager.Instance.UserInfo.equipOutStruct);
        UILabel title = GetObjectLable(forgeTitlePath);
        title.text = equipitem.Name;
        title.color = SetColor(equipNameColor);
        title.gradientTop = SetColor(equipNameRightColor);
        // Item Quality indexes equipNameLeftColor from 1: a Quality of 1 picks element 0, while 0
        // or a value past the array's length throws.
        title.gradientBottom = SetColor(equipNameLeftColor[equipitem.Quality - 1]);

        this.GetObjectSprite(iconFramePath).color = IconColorFrame;
        this.GetObjectSprite(iconPath).spriteName = equipitem.Icon.ToString();
        this.GetObjectSprite(gradeFramePath).spriteName = GradeColorFrame;
        string addType = GetBaseType(equipitem);
        this.GetObjectLable(leftGradePath, "GradeValue").text = "LV" + equipstruct.equiplv.ToString();
        this.GetObjectLable(leftExtraPath, "ExtraValueLable").text = GetExtraType(equipitem) + GetExtraValue(equipitem);
        // Only the zero case writes the effect label; for any other AddEff the label keeps the
        // text it already has.
        if (equipitem.AddEff == 0)
        {
            // Adding a char to a string concatenates, so this yields a one-character string.
            this.GetObjectLable(leftOnlyEffect, "OnlyEffectValue").text = '无' + string.Empty;
        }
        // partType is 1-based as well: a partType of 1 reads partType[0].
        this.GetObjectLable(equipForcePath, "WeaponLable").text = partType[equipitem.partType - 1];

        UILabel introLabel = GetObjectLable(equipIntroPath);
        // Descriptions of up to 18 characters are centred. Longer ones are left-aligned, prefixed
        // with two spaces and passed through GameBehaviour.ToSBC.
        if (equipitem.Explanation.Length <= 18)
        {
            introLabel.alignment = NGUIText.Alignment.Center;
            introLabel.text = equipitem.Explanation;
        }
        else
        {
            introLabel.alignment = NGUIText.Alignment.Left;
            introLabel.text = GameBehaviour.ToSBC("  " + equipitem.Explanation);
        }

        // Price comes from GetMoneyByEquip at the current level, the same call EQUIP_SELL uses to
        // credit gold.
        this.GetObjectLable(equipPricePath, "CoinValue").text = GetMoneyByEquip(equipstruct.equiplv).ToString();
        /*--------------------------------*/
        //参数
        this.GetObjectLable(resultAttackPath).text = addType + "：";
        //強化前
        this.GetObjectLable(resultStartPath, "StartValueBefore").text = ((int)Result_forgeStartBefore).ToString();
        // The int cast truncates toward zero, so 152.9 shows as 152. Growth keeps one decimal with
        // "f1", so 3.46 shows as 3.5.
        this.GetObjectLable(resultAttackPath, "AttackBeforeValue").text = ((int)Result_forgeAttackBefore).ToString();
        this.GetObjectLable(resultGrowPath, "GrowValueBefore").text = Result_forgeGrowthBefore.ToString("f1");
        this.GetObjectSprite(resultQualityPath, "QualityValueBefore").spriteName = Result_forgeQualityBefore;
        //強化后預覽
        this.GetObjectLable(previewAttackPath).text = addType + "：";
        // Preview arrows are set to green unconditionally; only the result arrows are chosen by
        // comparison.
        this.GetObjectSprite(previewStartPath, "StartArrows").spriteName = grennArrow;
        this.GetObjectSprite(previewAttackPath, "AttackArrows").spriteName = grennArrow;
        this.GetObjectSprite(previewGrowPath, "GrowArrows").spriteName = grennArrow;
        this.GetObjectSprite(previewQualityPath, "QualityArrows").spriteName = grennArrow;
        this.GetObjectLable(previewStartPath, "StartValueAfter").text = ((int)Preview_forgeStartAfter).ToString();
        this.GetObjectLable(previewAttackPath, "AttackAfterValue").text = ((int)Preview_forgeAttackAfter).ToString();
        this.GetObjectLable(previewGrowPath, "GrowValueAfter").text = Preview_forgeGrowthAfter.ToString("f1");
        this.GetObjectSprite(previewQualityPath, "QualityValueAfter").spriteName = Preview_forgeQualityAfter;
        // Clears the result After column, so before the first forge only the Before values are
        // visible.
        this.GetObjectLable(resultStartPath, "StartValueAfter").text = string.Empty;
        this.GetObjectLable(resultAttackPath, "AttackAfterValue").text = string.Empty;
        this.GetObjectLable(resultGrowPath, "GrowValueAfter").text = string.Empty;
        this.GetObjectSprite(resultQualityPath, "QualityValueAfter").spriteName = string.Empty;
    }
    /// <summary>
    /// Re-reads equipstruct from the table, recomputes the left-panel stat and battle value, and
    /// fills the result After column, the result arrows, the preview Before column and the prop
    /// counts.
    /// </summary>
    void ChangeForgeUI()
    {
        equipstruct = GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct);
        float tmp = GetBaseEquipValue(equipstruct.equiplv, equipstruct);
        // The battle value is the base value scaled by a percentage factor: a base of 200 with a
        // factor of 150 gives 200 * 150 / 100 = 300.
        float tmp1 = tmp * GetBattleFator(equipstruct) / 100.0f;
        // The battle value is truncated to int and stored in the table entry's BattleValue.
        GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct).BattleValue = (int)(tmp1);

        this.GetObjectLable(equipForcePath, "ForceValueLable").text = GetBaseType(equipitem) + "：+" + ((int)tmp).ToString();
        this.GetObjectLable(equipBattlePath, "SwordValue").text = ((int)tmp1).ToString();

        // Before any forge, Result_forgeQualityAfter equals the value captured in setForgeValue,
        // so this sprite shows the opening quality.
        this.GetObjectSprite(leftQuality).spriteName = Result_forgeQualityAfter;
        this.GetObjectLable(leftQuality, "StrengtForgeStartLabel").text = "初始 " + ((int)GetEquipBaseProperty(GameManager.Instance.UserInfo.equipOutStruct)).ToString();
        this.GetObjectLable(leftQuality, "StrengtForgeGrowUpLable").text = "成长 " + GetGrowValue(equipitem, equipstruct.equipQuality).ToString("f1");
        
        this.GetObjectLable(resultStartPath, "StartValueAfter").text = ((int)Result_forgeStartAfter).ToString();
        this.GetObjectLable(resultAttackPath, "AttackAfterValue").text = ((int)Result_forgeAttackAfter).ToString();
        this.GetObjectLable(resultGrowPath, "GrowValueAfter").text = Result_forgeGrowthAfter.ToString("f1");
        this.GetObjectSprite(resultQualityPath, "QualityValueAfter").spriteName = Result_forgeQualityAfter;
        this.GetObjectLable(previewStartPath, "StartValueBefore").text = ((int)Preview_forgeStartBefore).ToString();
        this.GetObjectLable(previewAttackPath, "AttackBeforeValue").text = ((int)Preview_forgeAttackBefore).ToString();
        this.GetObjectLable(previewGrowPath, "GrowValueBefore").text = Preview_forgeGrowthBefore.ToString("f1");
        this.GetObjectSprite(previewQualityPath, "QualityValueBefore").spriteName = Preview_forgeQualityBefore;


        //数值显示
        if (Result_forgeStartBefore <= Result_forgeStartAfter)
        {
            Result_forgeStartArrow = grennArrow;
            this.GetObjectLable(resultStartPath, "StartValueAfter").color = SetColor(fontGreenColor);
        }
        else
        {
            Result_forgeStartArrow = redArrow;
            this.GetObjectLable(resultStartPath, "StartValueAfter").color = SetColor(fontRedColor);
        }
        if (Result_forgeAttackBefore <= Result_forgeAttackAfter)
        {
            Result_forgeAttackArrow = grennArrow;
            this.GetObjectLable(resultAttackPath, "AttackAfterValue").color = SetColor(fontGreenColor);
        }
        else
        {
            Result_forgeAttackArrow = redArrow;
            this.GetObjectLable(resultAttackPath, "AttackAfterValue").color = SetColor(fontRedColor);
        }
        if (Result_forgeGrowthBefore <= Result_forgeGrowthAfter)
        {
            this.GetObjectLable(resultGrowPath, "GrowValueAfter").color = SetColor(fontGreenColor);
            Result_forgeGrowthArrow = grennArrow;
        }
        else
        {
            Result_forgeGrowthArrow = redArrow;
            this.GetObjectLable(resultGrowPath, "GrowValueAfter").color = SetColor(fontRedColor);
        }
        // The quality arrow compares Currrent_Quality from Start with the table's current sprite,
        // not the Result_ quality fields.
        if (JudgeForgeIsUP(Currrent_Quality, GetQualitySprite(GameManager.Instance.UserInfo.equipOutStruct)))
        {
            //升级
            Result_forgeQualityArrow = grennArrow;
        }
        else
        {
            Result_forgeQualityArrow = redArrow;
        }
        this.GetObjectSprite(resultStartPath, "StartArrows").spriteName = Result_forgeStartArrow;
        this.GetObjectSprite(resultAttackPath, "AttackArrows").spriteName = Result_forgeAttackArrow;
        this.GetObjectSprite(resultGrowPath, "GrowArrows").spriteName = Result_forgeGrowthArrow;
        this.GetObjectSprite(resultQualityPath, "QualityArrows").spriteName = Result_forgeQualityArrow;

        // currentForge is kept in step by Start, UpdateMessageAfterBuy and AfterForgeResult before
        // this label is drawn.
        this.GetObjectLable(forgeOwn, "CurrentForgeMaxValue").text = GameManager.Instance.UserInfo.currentForge.ToString();

        this.GetObjectLable(forgeCost, "CostForgeValue").text = costForge.ToString();//强化石显示
    }

    /// <summary>
    /// Sets both result columns to the current stats and clears the arrows, then computes the
    /// preview pair.
    /// </summary>
    void setForgeValue()
    {
        Result_forgeStartBefore = GetEquipBaseProperty(GameManager.Instance.UserInfo.equipOutStruct);
        Result_forgeAttackBefore = GetBaseEquipValue(equipstruct.equiplv, GameManager.Instance.UserInfo.equipOutStruct);
        Result_forgeGrowthBefore = GetGrowValue(equipitem, equipstruct.equipQuality);
        Result_forgeQualityBefore = GetQualitySprite(GameManager.Instance.UserInfo.equipOutStruct);
        Result_forgeStartAfter = Result_forgeStartBefore;
        Result_forgeAttackAfter = Result_forgeAttackBefore;
        Result_forgeGrowthAfter = Result_forgeGrowthBefore;
        Result_forgeQualityAfter = Result_forgeQualityBefore;
        Result_forgeStartArrow = string.Empty;
        Result_forgeAttackArrow = string.Empty;
        Result_forgeGrowthArrow = string.Empty;
        Result_forgeQualityArrow = string.Empty;


        //假设下一次强化参数
        Preview_forgeStartBefore = Result_forgeStartAfter;
        Preview_forgeAttackBefore = Result_forgeAttackAfter;
        Preview_forgeGrowthBefore = Result_forgeGrowthAfter;
        Preview_forgeQualityBefore = Result_forgeQualityAfter;
        //最大強化
        GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct).equipQuality = 1.0f;
        Preview_forgeStartAfter = GetEquipBaseProperty(GameManager.Instance.UserInfo.equipOutStruct);
        Preview_forgeAttackAfter = GetBaseEquipValue(equipstruct.equiplv, GameManager.Instance.UserInfo.equipOutStruct);
        Preview_forgeGrowthAfter = GetGrowValue(equipitem, equipstruct.equipQuality);
        Preview_forgeQualityAfter = GetQualitySprite(GameManager.Instance.UserInfo.equipOutStruct);
        //重塑区间范围
        GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct).equipQuality = Current_RangeX;
    }
    /// <summary>
    /// Treats the five sprite names as a ranking, liepin, liangpin, shangpin, youpin, jipin, and
    /// returns true when AfterSprite ranks at or above currentSprite. For example, current youpin
    /// with after shangpin returns false. For liangpin, any AfterSprite other than liepin, even an
    /// unlisted one, returns true, and an unlisted currentSprite returns false.
    /// </summary>
    private bool JudgeForgeIsUP(string currentSprite, string AfterSprite)
    {
        bool isUP = false;
        switch (currentSprite)
        {
            case "strengt_icon_liepin":
                isUP = true;
                break;
            case "strengt_icon_liangpin":
                if (AfterSprite == "strengt_icon_liepin")
                {
                    isUP = false;
                }
                else
                {
                    isUP = true;
                }
                break;
            case "strengt_icon_shangpin":
                if (AfterSprite == "strengt_icon_jipin" || AfterSprite == "strengt_icon_shangpin" || AfterSprite == "strengt_icon_youpin")
                {
                    isUP = true;
                }
                else
                {
                    isUP = false;
                }
                break;
            case "strengt_icon_youpin":
                if (AfterSprite == "strengt_icon_jipin" || AfterSprite == "strengt_icon_youpin")
                {
                    isUP = true;
                }
                else
                {
                    isUP = false;
                }
                break;
            case "strengt_icon_jipin":
                if (AfterSprite == "strengt_icon_jipin")
                {
                    isUP = true;
                }
                else
                {
                    isUP = false;
                }
                break;
        }
        return isUP;
    }
    /// <summary>
    /// Re-reads the count of prop 1400015, stopping at the first match, then refreshes the button
    /// and the page through ChangeForgeInfo.
    /// </summary>
    public void UpdateMessageAfterBuy()
    {
        foreach (PBUserPropList prop in GameManager.Instance.PropInfo.PropList)
        {
            if (prop.ID == 1400015)
            {
                GameManager.Instance.UserInfo.currentForge = prop.Number;
                break;
            }
        }
        ChangeForgeInfo();
    }
    void ChangeForgeInfo()
    {
        // With currentForge 0 and costForge 1 the background turns grey; this method only swaps
        // the sprite and does not block clicks.
        if (GameManager.Instance.UserInfo.currentForge >= costForge)
        {//显示高亮的背景板
            // GameObject.Find searches the scene by this absolute path on every call; if the
            // button or its Background child is missing, the chain throws.
            GameObject.Find(ForgeButPath).transform.FindChild("Background").GetComponent<UISprite>().spriteName = ButSprite_active;
        }
        else
        {//背景板为灰色-禁用
            GameObject.Find(ForgeButPath).transform.FindChild("Background").GetComponent<UISprite>().spriteName = ButSprite_Noactive;
        }
        ChangeForgeUI();
    }
    /// <summary>
    /// Reads the new equipQuality from the table as the real value, refreshes Result_*After and the
    /// preview pair with the same 1.0 write-and-restore as setForgeValue, then charges the forge.
    /// </summary>
    void AfterForgeResult()
    {
        equipstruct = GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct);
        // Must be captured before the 1.0 write below, because the restore uses it.
        Current_RangeX = equipstruct.equipQuality;
        Result_forgeStartAfter = GetEquipBaseProperty(GameManager.Instance.UserInfo.equipOutStruct);
        Result_forgeAttackAfter = GetBaseEquipValue(equipstruct.equiplv, GameManager.Instance.UserInfo.equipOutStruct);
        Result_forgeGrowthAfter = GetGrowValue(equipitem, equipstruct.equipQuality);
        Result_forgeQualityAfter = GetQualitySprite(GameManager.Instance.UserInfo.equipOutStruct);
        //假设下一次强化参数
        Preview_forgeStartBefore = Result_forgeStartAfter;
        Preview_forgeAttackBefore = Result_forgeAttackAfter;
        Preview_forgeGrowthBefore = Result_forgeGrowthAfter;
        Preview_forgeQualityBefore = Result_forgeQualityAfter;
        //重塑区间变成最大值
        GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct).equipQuality = 1.0f;
        Preview_forgeStartAfter = GetEquipBaseProperty(GameManager.Instance.UserInfo.equipOutStruct);
        Preview_forgeAttackAfter = GetBaseEquipValue(equipstruct.equiplv, GameManager.Instance.UserInfo.equipOutStruct);
        Preview_forgeGrowthAfter = GetGrowValue(equipitem, equipstruct.equipQuality);
        Preview_forgeQualityAfter = GetQualitySprite(GameManager.Instance.UserInfo.equipOutStruct);
        //重塑区间范围
        GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct).equipQuality = Current_RangeX;
        //强化次数消耗
        foreach (PBUserPropList prop in GameManager.Instance.PropInfo.PropList)
        {
            if (prop.ID == 1400015)
            {
                prop.Number -= costForge;
                GameManager.Instance.UserInfo.currentForge = prop.Number;
            }
        }
        // Puts the cost back to one for the next forge.
        costForge = 1;
    }
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.EQUIP_FORGE:
                ChannelManager.Instance.profilerTool.Use(1400015, 1, 19d);
                foreach (OneEquip equipinfo in packet.body.actorList.equipInfo.equipList)
                {
                    //强化装备
                    if (equipinfo.id == GameManager.Instance.UserInfo.equipOutStruct)
                    {
                        // iplanx is divided by 100, so 85 becomes 0.85. AfterForgeResult reads
                        // this value next as the equipment's real quality.
                        GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct).equipQuality = equipinfo.iplanx / 100.0f;
                    }
                }

                // AfterForgeResult must run before ChangeForgeInfo, because ChangeForgeInfo draws
                // the fields that AfterForgeResult fills.
                GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/ForgeEffect", "ForgeEffect");
                AfterForgeResult();
                ChangeForgeInfo();
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.qianghua);

                // The sell branch sets this same flag to false.
                GetExcelLocalStruct.isChangeEquipBattle = true;
                foreach (PBHeroListStruct heroinfo in GameManager.Instance.HeroInfoList.HeroListInfo)
                {
                    int id = GameManager.Instance.UserInfo.equipOutStruct;
                    // The first hero holding this equipment in any of the six slots is saved
                    // locally, and the search stops there.
                    if (heroinfo.equip1 == id || heroinfo.equip2 == id || heroinfo.equip3 == id || heroinfo.equip4 == id || heroinfo.equip5 == id || heroinfo.equip6 == id)
                    {
                        HeroCommonFunctions.SaveLocalHeroData(heroinfo);
                        break;
                    }
                }
                if (lastPage != null)
                {
                    GetExcelLocalStruct.taskAddNum++;
                }
                break;
            case NET_MSG_NAME.EQUIP_SELL:
                // num stays 0 if the equipment is not found, so the prompt then shows "+0".
                int num = 0;
                foreach (PBEquipListStruct equip in GameManager.Instance.EquipInfoList.EquipInfoList)
                {
                    if (equip.id == GameManager.Instance.UserInfo.equipOutStruct)
                    {
                        num = GetMoneyByEquip(equip.equiplv);
                        GameManager.Instance.UserInfo.gold += num;
                        // Removing during foreach only works because a break follows; a List
                        // enumerator throws on the next MoveNext after the list is modified.
                        GameManager.Instance.EquipInfoList.EquipInfoList.Remove(equip);//直接移除装备
                        /*---------条件分支是否装备按类型分--------*/
                        int equiptatalNum = 0;
                        // Only one sorted list is updated, checked in the order equipTotal,
                        // equipAtt, equipDee, equipLife; if none of these flags is set, no sorted
                        // list or page count changes.
                        if (GetExcelLocalStruct.equipTotal == true)
                        {
                            GetExcelLocalStruct.SortedEquipList.Remove(equip);
                            // Pages hold four items, rounded up: 9 items give 2 + 1 = 3 pages, and
                            // 8 give 2.
                            if (GetExcelLocalStruct.SortedEquipList.Count % 4 == 0)
                            {
                                equiptatalNum = GetExcelLocalStruct.SortedEquipList.Count / 4;
                            }
                            else
                            {
                                equiptatalNum = GetExcelLocalStruct.SortedEquipList.Count / 4 + 1;
                            }
                            // If the stored page value differs from the new count, it drops by
                            // one. For example, a stored 3 with the list falling from 9 to 8 (2
                            // pages) becomes 2. Otherwise it is rewritten with the same number.
                            if (GetExcelLocalStruct.equipTotalValue != equiptatalNum)
                            {
                                GetExcelLocalStruct.equipTotalValue--;
                            }
                            else
                            {
                                GetExcelLocalStruct.equipTotalValue = equiptatalNum;//重置
                            }
                        }
                        else if (GetExcelLocalStruct.equipAtt == true)
                        {
                            GetExcelLocalStruct.SortedAttackInfoList.Remove(equip);
                            if (GetExcelLocalStruct.SortedAttackInfoList.Count % 4 == 0)
                            {
                                equiptatalNum = GetExcelLocalStruct.SortedAttackInfoList.Count / 4;
                            }
                            else
                            {
                                equiptatalNum = GetExcelLocalStruct.SortedAttackInfoList.Count / 4 + 1;
                            }
                            if (GetExcelLocalStruct.equipAttValue != equiptatalNum)
                            {
                                GetExcelLocalStruct.equipAttValue--;
                            }
                            else
                            {
                                GetExcelLocalStruct.equipAttValue = equiptatalNum;
                            }
                        }
                        else if (GetExcelLocalStruct.equipDee == true)
                        {
                            GetExcelLocalStruct.SortedDefenceInfoList.Remove(equip);
                            if (GetExcelLocalStruct.SortedDefenceInfoList.Count % 4 == 0)
                            {
                                equiptatalNum = GetExcelLocalStruct.SortedDefenceInfoList.Count / 4;
                            }
                            else
                            {
                                equiptatalNum = GetExcelLocalStruct.SortedDefenceInfoList.Count / 4 + 1;
                            }
                            if (GetExcelLocalStruct.equipDeeValue != equiptatalNum)
                            {
                                GetExcelLocalStruct.equipDeeValue--;
                            }
                            else
                            {
                                GetExcelLocalStruct.equipDeeValue = equiptatalNum;
                            }
                        }
                        else if (GetExcelLocalStruct.equipLife == true)
                        {
                            GetExcelLocalStruct.SortedLifeInfoList.Remove(equip);
                            if (GetExcelLocalStruct.SortedLifeInfoList.Count % 4 == 0)
                            {
                                equiptatalNum = GetExcelLocalStruct.SortedLifeInfoList.Count / 4;
                            }
                            else
                            {
                                equiptatalNum = GetExcelLocalStruct.SortedLifeInfoList.Count / 4 + 1;
                            }
                            if (GetExcelLocalStruct.equipLifeValue != equiptatalNum)
                            {
                                GetExcelLocalStruct.equipLifeValue--;
                            }
                            else
                            {
                                GetExcelLocalStruct.equipLifeValue = equiptatalNum;
                            }
                        }
                        /*---------------*/
                        break;
                    }
                }
                // After the list updates, sibling components are flagged, a gold prompt is shown
                // briefly, the equipment panel is reloaded and this page is destroyed.
                this.gameObject.GetComponent<StrengtClickButEvent>().isequipsell = true;
                GetExcelLocalStruct.isChangeEquipBattle = false;
                GameObject sellPrompt = GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/SellCoinPrompt", "SellCoinPrompt");
                // Adding the char '+' to a string concatenates, so num 120 shows as "+120".
                sellPrompt.transform.FindChild("PromptLabel").GetComponent<UILabel>().text = '+' + num.ToString();
                // The prompt object is destroyed 0.7 seconds after loading.
                Object.Destroy(sellPrompt, 0.7f);
                this.gameObject.GetComponent<ForgeClickButEvent>().issendMessage = false;
                GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/EquipPanel", "EquipPanel");
                Object.Destroy(this.gameObject);
                break;
            default:
                // An unexpected reply name only clears the send flag and logs.
                this.gameObject.GetComponent<ForgeClickButEvent>().issendMessage = false;
                Debug.Log("消息回调失败: 没有对应消息名");
                break;
        }
    }
    /// <summary>
    /// 重写消息回调，获取消息回调失败
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        // The send flag is cleared for every failure before the switch; an EQUIP_FORGE failure
        // changes nothing else, so the displayed values stay as they were.
        this.gameObject.GetComponent<ForgeClickButEvent>().issendMessage = false;
        switch (name)
        {
            case NET_MSG_NAME.EQUIP_FORGE:
                break;
            default:
                Debug.Log("消息回调失败: 没有对应消息名");
                break;
        }
    }
}
