/*
 * Drives a pop-up panel that shows one skill's name, icon, stat bonus, level, energy cost,
 * fighting value and description, in one of two modes picked by IsSkillChangePage before Start
 * runs. In skill-change mode Start resolves the skill from GetExcelLocalStruct.currentSkillID and
 * the open HeroCommonPanel, and offers a take-off button and an upgrade button. In the other mode
 * only an OK button shows, and skillItem comes from whoever sets it. Every button goes through
 * ButEventControl, and the issendMessage flag blocks it while a take-off request is pending. A
 * SKILL_PICK success empties the chosen slot on the shown hero, saves it, refreshes the hero panel
 * and closes this one, while a failure just re-enables the buttons.
 */
using Common.Audio;
using GameData;
using lolprotocol;
using UnityEngine;

public class SkillChangeSeting : HeroCommonFunctions
{
    /// <summary>
    /// The player's owned skill record for currentSkillID, set only in skill-change mode, where its
    /// Grade, ID, ItemId and Dress are read.
    /// </summary>
    private PBUserSkillList skillstruct;
    /// <summary>
    /// Static data for the skill being shown. Start reads skillItem.ID, so outside skill-change
    /// mode it has to be assigned before Start runs.
    /// </summary>
    public PBSkillItem skillItem;
    /// <summary>
    /// The hero panel under this page. Its herostruct supplies the ids for the take-off request,
    /// and it is refreshed or destroyed when this page closes.
    /// </summary>
    private HeroCommonPannelSet heroPageSet;
    /// <summary>
    /// True from sending a take-off request until the SKILL_PICK reply succeeds or fails; while
    /// set, ButEventControl ignores every click.
    /// </summary>
    private bool issendMessage;

    /// <summary>
    /// Hierarchy paths handed to the lookup helpers to reach the panel's labels, sprites and
    /// buttons.
    /// </summary>
    private string strengtTitle = "SkillChangePanel/EquipChangeCenterPanel/EquipChangeCenterContents/EquipChangeCenterLeft/equipTitleCase/equipTitleLabel";
    private string iconFramePath = "SkillChangePanel/EquipChangeCenterPanel/EquipChangeCenterContents/EquipChangeCenterLeft/equiptIcon/equipUnderframe/StrengtColorFrame";
    private string iconPath = "SkillChangePanel/EquipChangeCenterPanel/EquipChangeCenterContents/EquipChangeCenterLeft/equiptIcon/equipUnderframe/StrengtColorFrame/StrengtBlackFrame/StrengtPic";
	private string gradeFrame = "SkillChangePanel/EquipChangeCenterPanel/EquipChangeCenterContents/EquipChangeCenterLeft/equiptIcon/equipGrade";
    private string attackValue = "SkillChangePanel/EquipChangeCenterPanel/EquipChangeCenterContents/EquipChangeCenterLeft/StrengtBaseProperty/WeaponBround";
    private string leftGradeValue = "SkillChangePanel/EquipChangeCenterPanel/EquipChangeCenterContents/EquipChangeCenterLeft/StrengtBaseProperty/GradeLabel/GradeValue";
    private string leftEnergy = "SkillChangePanel/EquipChangeCenterPanel/EquipChangeCenterContents/EquipChangeCenterLeft/StrengtBaseProperty/energy/energyLable";
    private string battleValue = "SkillChangePanel/EquipChangeCenterPanel/EquipChangeCenterContents/EquipChangeCenterLeft/StrengtBaseProperty/BattleLable/OnlyEffectValue";
    private string strengtIntro = "SkillChangePanel/EquipChangeCenterPanel/EquipChangeCenterContents/EquipChangeCenterLeft/changeIntroduceBround/equipChangeIndroduceContents";
    private string equipChangeCloseBut = "SkillChangePanel/EquipChangeTypeButs/EquipchangeCloseBut";
    /// <summary>
    /// Button names are appended to this prefix, which is why it ends with a slash.
    /// </summary>
    private string commonBtnPath = "SkillChangePanel/ChangeBottomPanel/StrengtBottomButs/";

    /// <summary>
    /// True by default, so a caller wanting the OK-only view has to clear it before Start.
    /// </summary>
    public bool IsSkillChangePage = true;

    /// <summary>
    /// Wires the buttons first, then in skill-change mode loads the skill, so hiding StrengtBut
    /// afterwards leaves its listener attached on a hidden button.
    /// </summary>
    void Start()
    {		
        CommonFunctionControl.AddTweenScale(transform.FindChild("EquipChangeTypeButs").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
        CommonFunctionControl.AddTweenScale(transform.FindChild("EquipChangeCenterPanel").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
        CommonFunctionControl.AddTweenScale(transform.FindChild("ChangeBottomPanel").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
        CommonFunctionControl.AddTweenScale(transform.FindChild("equipchangecase").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
        AddButListener();
        if (IsSkillChangePage)
        {
            heroPageSet = GameObject.Find("HeroCommonPanel").GetComponent<HeroCommonPannelSet>();
            skillstruct = GetExcelLocalStruct.GetPBUserSkillListByid(GetExcelLocalStruct.currentSkillID);

            skillItem = GetExcelLocalStruct.GetSkillItem(skillstruct.ItemId);

            // With no current skill the lookups above stand and no button is hidden.
            if (GetExcelLocalStruct.currentSkillID != 0)
            {
                // When the user skill carries ItemId 0, the first entry of SkillList supplies the
                // item shown if the list is not empty, and upgrading is hidden.
                if (skillstruct.ItemId == 0)
                {
                    if (GameManager.Instance.SkillInfo.SkillList.Count > 0)
                        skillItem = GetExcelLocalStruct.GetSkillItem(GameManager.Instance.SkillInfo.SkillList[0].ItemId);
                    FindObjectWithPath(commonBtnPath + "StrengtBut").SetActive(false);
                }
                else if (skillstruct.Dress == 0)
                {
                    FindObjectWithPath(commonBtnPath + "StrengtBut").SetActive(false);
                }
            }
        }

        // An item with ID 0 leaves the panel's labels as the prefab has them.
        if (skillItem.ID != 0)
            SetSkillChangeUI();
    }

    void OnDestroy()
    {
        // Drops the cached references, then asks Unity to release assets nothing references any
        // more.
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    private void ClearAll()
    {
        skillstruct = null;
        skillItem = null;
        heroPageSet = null;
    }

    private void SetSkillChangeUI()
    {
        UILabel label = GetObjectLable(strengtTitle);
        label.text = skillItem.Name;

        //set UI color,Increased effect
        label.color = GetColorByV4(equipNameColor);
        label.gradientTop = GetColorByV4(equipNameRightColor);
        // Type must be at least 1, since it indexes the color and frame tables as Type - 1.
        label.gradientBottom = GetColorByV4(equipNameLeftColor[skillItem.Type - 1]);

        GetObjectSprite(iconFramePath).color = IconFrameColor[skillItem.Type - 1];
        GetObjectSprite(iconPath).spriteName = skillItem.Icon.ToString();
        GetObjectSprite(gradeFrame).spriteName = FateGradeFrame[skillItem.Type - 1];
        FindObjectWithPath(attackValue).transform.FindChild("WeaponLabel").GetComponent<UILabel>().text = GetExcelLocalStruct.GetProTypeStruct(skillItem.AddProType).RatioName;

        float paraValue = 0;
        string strPara = string.Empty;
        // A flat bonus grows by UpProVal per level above 1: AddProVal 10, UpProVal 2, Grade 3
        // gives 10 + 2 * 2 = 14, shown as 14. If both or neither of AddProVal and AddProRat are
        // non-zero, strPara stays empty and the value label is blanked.
        if (skillItem.AddProVal != 0 && skillItem.AddProRat == 0)
        {
            if (IsSkillChangePage)
                paraValue = skillItem.AddProVal + skillItem.UpProVal * (skillstruct.Grade - 1);
            else
                paraValue = skillItem.AddProVal;

            // A fractional result is shown as a percentage: 0.05 prints as 5.00%.
            if (paraValue.ToString().Contains("."))
                strPara = (paraValue * 100).ToString("f2") + "%";
            else
                strPara = paraValue.ToString();
        }
        else if (skillItem.AddProVal == 0 && skillItem.AddProRat != 0)
        {
            // The rate also grows by UpProVal per level: AddProRat 0.1, UpProVal 0.02, Grade 2
            // gives 0.12, shown as 12.00%.
            if (IsSkillChangePage)
                paraValue = skillItem.AddProRat + skillItem.UpProVal * (skillstruct.Grade - 1);
            else
                paraValue = skillItem.AddProRat;
            strPara = (paraValue * 100).ToString("f2") + "%";
        }
        FindObjectWithPath(attackValue).transform.FindChild("ForceValue").GetComponent<UILabel>().text = strPara;

        // Outside skill-change mode there is no owned record, so the level is always shown as 1.
        if (IsSkillChangePage)
            GetObjectLable(leftGradeValue).text = "LV" + skillstruct.Grade.ToString();
        else
            GetObjectLable(leftGradeValue).text = "LV1";

        GetObjectLable(leftEnergy).text = skillItem.Ability.ToString();
        GetObjectLable(battleValue).text = skillItem.Fighting.ToString();

        UILabel labelStrenthIntro = GetObjectLable(strengtIntro);
        // Descriptions of up to 19 characters are centered; longer ones are left-aligned with two
        // leading spaces before going through ToSBC.
        if (skillItem.Speak.Length <= 19)
        {
            labelStrenthIntro.alignment = NGUIText.Alignment.Center;
            labelStrenthIntro.text = skillItem.Speak;
        }
        else
        {
            labelStrenthIntro.alignment = NGUIText.Alignment.Left;
            labelStrenthIntro.text = ToSBC("  " + skillItem.Speak);
        }
    }

    private void AddButListener()
    {
        // Skill-change mode offers take-off and upgrade and hides OK; the other mode shows only
        // OK. The close button is wired in both.
        if (IsSkillChangePage)
        {
            FindObjectWithPath(commonBtnPath + "OKBtn").SetActive(false);
            GameObject TipBut = FindObjectWithPath(commonBtnPath + "ChangeBut");
            GameObject StrenthBut = FindObjectWithPath(commonBtnPath + "StrengtBut");

            UIEventListener.Get(TipBut).onClick = ButEventControl;
            UIEventListener.Get(StrenthBut).onClick = ButEventControl;
        }
        else
        {
            FindObjectWithPath(commonBtnPath + "ChangeBut").SetActive(false);
            FindObjectWithPath(commonBtnPath + "StrengtBut").SetActive(false);
            GameObject OKBtn = FindObjectWithPath(commonBtnPath + "OKBtn");
            UIEventListener.Get(OKBtn).onClick = ButEventControl;
        }

        GameObject EquipCloseBut = FindObjectWithPath(equipChangeCloseBut);
        UIEventListener.Get(EquipCloseBut).onClick = ButEventControl;
    }

    private void ButEventControl(GameObject but)
    {
        // Dispatches on the clicked object's name, so the button names in the prefab must match
        // these cases.
        if (!issendMessage)
        {
            switch (but.name)
            {
                case "EquipchangeCloseBut":
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    Destroy(gameObject);

                    // Closing from skill-change mode clears the upgrade flag that EquipStrengtFun
                    // and ClotheEquip set.
                    if (IsSkillChangePage && GetExcelLocalStruct.isUpHeroSkill)
                        GetExcelLocalStruct.isUpHeroSkill = false;
                    break;
                case "ChangeBut":
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    // Set before sending so repeated clicks cannot send a second request.
                    // HandlePickSkill or onMessageFailCallback clears it.
                    issendMessage = true;

                    // Sends the hero's id and item id, the owned skill's ID and item id, and the
                    // slot from heroSkillPos.
                    GameManager.Instance.NetworkManager.SendSkillWearReq(CS_CMD.CS_REQ_CMD_SKILL_TAKE_OFF_REQ, heroPageSet.herostruct.id, heroPageSet.herostruct.itemid, skillstruct.ID, skillstruct.ItemId
                        , GetExcelLocalStruct.heroSkillPos);
                    break;
                case "StrengtBut":
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    EquipStrengtFun();
                    break;
                case "OKBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    Destroy(gameObject);
                    break;
            }
        }
    }

    private void EquipStrengtFun()
    {
        // Raises the upgrade flag, then opens the upgrade page in place of this page and the hero
        // panel.
        GetExcelLocalStruct.isUpHeroSkill = true;

        GetExcelLocalStruct.LoadPage("Prefabs/SkillSystem/SkillUpgradePanel", "SkillUpgradePanel(Clone)");

        // The upgrade page is filled in this order: assist skill copied from the hero panel's
        // SkillContents, assist list built, list ranked, extra list set, then the current skill
        // shown at its stored grade.
        GameObject.Find("SkillUpgradePanel(Clone)").GetComponent<UpgradeSkillPageControl>().AssistSkill = GameObject.Find("HeroCommonPanel/HeroTeamContents/SkillContents").GetComponent<SkillContents>().AssistSkill;
        GameObject.Find("SkillUpgradePanel(Clone)").GetComponent<UpgradeSkillPageControl>().GetAssistSkillList();
        GameObject.Find("SkillUpgradePanel(Clone)").GetComponent<UpgradeSkillPageControl>().skillRankByGradeAndAbility();
        GameObject.Find("SkillUpgradePanel(Clone)").GetComponent<UpgradeSkillPageControl>().SetExtraList();
        GameObject.Find("SkillUpgradePanel(Clone)").GetComponent<UpgradeSkillPageControl>().ShowTheSkillMessage(GetExcelLocalStruct.currentSkillID, GetExcelLocalStruct.GetPBUserSkillListByid(GetExcelLocalStruct.currentSkillID).Grade);
        Destroy(gameObject);

        // Releases the hero model copy before the hero panel that holds it is destroyed.
        ReleaseHeroMode(heroPageSet.copyHero);

        Destroy(heroPageSet.gameObject);
    }

    private void ClotheEquip()
    {
        // Only when the skill is dressed on the hero being shown is currentEnergy lowered by the
        // skill's Ability; then the skill list page replaces this page and the hero panel.
        if (skillstruct.Dress == GameManager.Instance.UserInfo.HeroConOutHeroStruct) //dress on hero
            GetExcelLocalStruct.currentEnergy -= skillItem.Ability;
        GetExcelLocalStruct.isUpHeroSkill = true;
        GetExcelLocalStruct.LoadPage("Prefabs/SkillSystem/SkillPanel", "SkillPanel(Clone)");

        Destroy(gameObject);

        //释放模型资源
        ReleaseHeroMode(heroPageSet.copyHero);

        Destroy(heroPageSet.gameObject);
    }

	/// <summary>
	/// Only SKILL_PICK is acted on; any other message reaching this page is ignored.
	/// </summary>
	protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet){
		switch(name){
		case NET_MSG_NAME.SKILL_PICK:
			HandlePickSkill();
			break;
		default:
			break;	
		}
	}
	/// <summary>
	/// A failed SKILL_PICK only clears issendMessage so the buttons respond again; the panel stays
	/// open.
	/// </summary>
	protected override void onMessageFailCallback(NET_MSG_NAME name){
		switch(name){
		case NET_MSG_NAME.SKILL_PICK:
			issendMessage = false;
			break;	
		}
	}
	
    private void HandlePickSkill()
    {
        PBHeroListStruct herostruct = GetExcelLocalStruct.GetPBHeroListStructByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct);
        // heroSkillPos picks slot 1 to 4: the skill in it gets Dress 0 and the slot becomes 0. Any
        // other value changes nothing, but the hero is still saved and the UI refreshed.
        switch (GetExcelLocalStruct.heroSkillPos)
        {
            case 1:
                GetExcelLocalStruct.GetPBUserSkillListByid(herostruct.skill1).Dress = 0;
                herostruct.skill1 = 0;
                break;
            case 2:
                GetExcelLocalStruct.GetPBUserSkillListByid(herostruct.skill2).Dress = 0;
                herostruct.skill2 = 0;
                break;
            case 3:
                GetExcelLocalStruct.GetPBUserSkillListByid(herostruct.skill3).Dress = 0;
                herostruct.skill3 = 0;
                break;
            case 4:
                GetExcelLocalStruct.GetPBUserSkillListByid(herostruct.skill4).Dress = 0;
                herostruct.skill4 = 0;
                break;
        }
        HeroCommonFunctions.SaveLocalHeroData(herostruct);

        // Pushes the updated hero into the hero panel and its current SkillContents so battle
        // value, red points and icons show the emptied slot.
        heroPageSet.herostruct = herostruct;
        heroPageSet.heroitem = GetExcelLocalStruct.GetPBHeroItem(herostruct.itemid);
        heroPageSet.ResetBattleValue();
        heroPageSet.judgeSkillRedPoint();
        SkillContents skillContents = heroPageSet.CurrentPannel.GetComponent<SkillContents>();
        skillContents.herostruct = herostruct;
        skillContents.SetCoreSkillUI();
        skillContents.SetProgressUI();
        skillContents.ShowSkillIcon();
        // Cleared before closing, then the upgrade flag is reset as on the close button, and the
        // page destroys itself.
        issendMessage = false;

        if (IsSkillChangePage && GetExcelLocalStruct.isUpHeroSkill)
            GetExcelLocalStruct.isUpHeroSkill = false;
        Destroy(gameObject);
    }
}
