/*
 * Fills one equip detail panel and handles its buttons. Start loads the data (on the hero page,
 * from UserInfo.equipOutStruct), and this must finish before SetEquipChangeUI reads equipitem. A
 * take-off sends a request and blocks every button through issendMessage. onMessageSuccessCallback
 * then clears the hero's slot and closes the panel, or onMessageFailCallback unblocks it. The
 * strengthen button opens the strengthen page and tears down the hero panel.
 */
using Common.Audio;
using GameData;
using lolprotocol;
using UnityEngine;

/// <summary>
/// Detail panel for one equip. With IsEquipChangePage set, it shows the equip worn by the hero on
/// the hero panel (UserInfo.equipOutStruct) and offers take-off and strengthen. Otherwise it shows
/// a catalogue entry (equipitem) at level one with only an OK button.
/// </summary>
public class equipChangeSeting : HeroCommonFunctions
{
    /// <summary>
    /// Set only in Start, and only on the hero page.
    /// </summary>
    private PBEquipListStruct equipstruct;
    /// <summary>
    /// Public so a catalogue caller can fill it before Start runs; on the hero page Start
    /// overwrites it with the item named by equipstruct.itemid.
    /// </summary>
    public PBEquipItem equipitem;
    private HeroCommonPannelSet heroPageSet;
    /// <summary>
    /// Raised when the take-off request is sent; only a failure reply lowers it, since success
    /// destroys the panel.
    /// </summary>
    private bool issendMessage;

    private string equipTitle = "EquipChangePanel/EquipChangeCenterPanel/EquipChangeCenterContents/EquipChangeCenterLeft/equipTitleCase/equipTitleLabel";
    private string iconFramePath = "EquipChangePanel/EquipChangeCenterPanel/EquipChangeCenterContents/EquipChangeCenterLeft/equiptIcon/equipUnderframe/StrengtColorFrame";
    private string iconPath = "EquipChangePanel/EquipChangeCenterPanel/EquipChangeCenterContents/EquipChangeCenterLeft/equiptIcon/equipUnderframe/StrengtColorFrame/StrengtBlackFrame/StrengtPic";
    private string gradeFrame = "EquipChangePanel/EquipChangeCenterPanel/EquipChangeCenterContents/EquipChangeCenterLeft/equiptIcon/equipGrade";
    private string leftGradeValue = "EquipChangePanel/EquipChangeCenterPanel/EquipChangeCenterContents/EquipChangeCenterLeft/StrengtBaseProperty/GradeLabel/GradeValue";
    private string forceValue = "EquipChangePanel/EquipChangeCenterPanel/EquipChangeCenterContents/EquipChangeCenterLeft/StrengtBaseProperty/WeaponBround/ForceValue";
    private string equipIntro = "EquipChangePanel/EquipChangeCenterPanel/EquipChangeCenterContents/EquipChangeCenterLeft/changeIntroduceBround/equipChangeIndroduceContents";
    private string equipChangeCloseBut = "EquipChangePanel/EquipChangeTypeButs/EquipchangeCloseBut";
    /// <summary>
    /// Ends with a slash so button names are appended directly.
    /// </summary>
    private string commonBtnPath = "EquipChangePanel/ChangeBottomPanel/StrengtBottomButs/";

    /// <summary>
    /// Read in Start and AddButListener, so a different value must be set before Start.
    /// </summary>
    public bool IsEquipChangePage = true;
    //强化按钮上是否加红点
    public bool isCreatRedPoint;

    void Start()
    {
        if (IsEquipChangePage)
        {
            heroPageSet = GameObject.Find("HeroCommonPanel").GetComponent<HeroCommonPannelSet>();
            equipstruct = GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct);
            equipitem = GetExcelLocalStruct.GetPBEquipItem(equipstruct.itemid);
        }
        AddButListener();
        SetEquipChangeUI();
    }

    void OnDestroy()
    {
        equipstruct = null;
        equipitem = null;
        heroPageSet = null;
        Resources.UnloadUnusedAssets();
    }

    private void SetEquipChangeUI()
    {
        UILabel label = GetObjectLable(equipTitle);
        label.text = equipitem.Name;
        // Quality is 1-based, like the skill Type in SkillChangeSeting.
        label.color = GetColorByV4(equipNameColor);
        label.gradientTop = GetColorByV4(equipNameRightColor);
        // Quality picks the color entry at Quality - 1, so quality 3 reads index 2; Quality must
        // be at least 1.
        label.gradientBottom = GetColorByV4(equipNameLeftColor[equipitem.Quality - 1]);
        GetObjectSprite(iconFramePath).color = IconFrameColor[equipitem.Quality - 1];
        GetObjectSprite(iconPath).spriteName = equipitem.Icon.ToString();
        GetObjectSprite(gradeFrame).spriteName = FateGradeFrame[equipitem.Quality - 1];
        if (IsEquipChangePage)
        {
            GetObjectLable(leftGradeValue).text = "LV" + equipstruct.equiplv.ToString();
            // The cast drops any fraction, so a base value of 123.9 shows as 123.
            GetObjectLable(forceValue).text = ((int)EquipCommonFunctions.GetBaseEquipValue(equipstruct.equiplv, equipstruct)).ToString();
        }
        else
        {
            // Catalogue entries always show level one; the force label is left as the prefab has
            // it.
            GetObjectLable(leftGradeValue).text = "LV1";
        }
        UILabel intro = GetObjectLable(equipIntro);
        // Explanations up to 19 characters are centered as given; a 20-character one is
        // left-aligned, indented by two spaces and passed through ToSBC.
        if (equipitem.Explanation.Length <= 19)
        {
            intro.alignment = NGUIText.Alignment.Center;
            intro.text = equipitem.Explanation;
        }
        else
        {
            intro.alignment = NGUIText.Alignment.Left;
            intro.text = ToSBC("  " + equipitem.Explanation);
        }
    }

    private void AddButListener()
    {
        if (IsEquipChangePage)
        {
            FindObjectWithPath(commonBtnPath + "OKBtn").SetActive(false);
            GameObject StrenthBut = FindObjectWithPath(commonBtnPath + "StrengtBut");
            UIEventListener.Get(FindObjectWithPath(commonBtnPath + "ChangeBut")).onClick = ButEventControl;
            UIEventListener.Get(StrenthBut).onClick = ButEventControl;
            if (isCreatRedPoint)
            {
                // The red point is drawn only on the hero page, on the strengthen button.
                CreatRedCircle(StrenthBut, new Vector3(58f, 18f, 0f), 15);
            }
        }
        else
        {
            FindObjectWithPath(commonBtnPath + "ChangeBut").SetActive(false);
            FindObjectWithPath(commonBtnPath + "StrengtBut").SetActive(false);
            UIEventListener.Get(FindObjectWithPath(commonBtnPath + "OKBtn")).onClick = ButEventControl;
        }
        // The close button is wired in both modes.
        UIEventListener.Get(FindObjectWithPath(equipChangeCloseBut)).onClick = ButEventControl;
    }

    private void ButEventControl(GameObject but)
    {
        // 卸下请求发出后，到回复前所有按钮不响应
        if (issendMessage)
        {
            return;
        }
        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
        // Dispatches on the clicked object's name, so renaming a button in the prefab silently
        // drops its case.
        switch (but.name)
        {
            case "EquipchangeCloseBut":
            case "OKBtn":
                Destroy(gameObject);
                break;
            case "ChangeBut":
                // Raised before sending, so a second tap during the wait returns at the guard.
                issendMessage = true;
                GameManager.Instance.NetworkManager.SendEquipWearReq(CS_CMD.CS_REQ_CMD_EQUIP_TAKE_OFF_REQ, heroPageSet.herostruct.id, heroPageSet.herostruct.itemid,
                    equipstruct.id, equipstruct.itemid, GetExcelLocalStruct.heroEquipPos);
                break;
            case "StrengtBut":
                // 强化界面关闭时按英雄界面的标记回到英雄界面
                GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/StrengtPanel", "StrengtPanel");
                Destroy(gameObject);
                // Destroy only takes effect at the end of the frame, so heroPageSet is still
                // usable here after this object is destroyed.
                ReleaseHeroMode(heroPageSet.copyHero);
                Destroy(heroPageSet.gameObject);
                break;
        }
    }

    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        if (name == NET_MSG_NAME.EQUIP_PICK)
        {
            PBHeroListStruct herostruct = heroPageSet.herostruct;
            // heroEquipPos 1-6 is the slot the equip is taken from
            switch (GetExcelLocalStruct.heroEquipPos)
            {
                case 1: herostruct.equip1 = 0; break;
                case 2: herostruct.equip2 = 0; break;
                case 3: herostruct.equip3 = 0; break;
                case 4: herostruct.equip4 = 0; break;
                case 5: herostruct.equip5 = 0; break;
                case 6: herostruct.equip6 = 0; break;
            }
            equipstruct.isequiped = 0;
            // Saves the changed hero, then recomputes the battle value and redraws the equip icons
            // before closing.
            SaveLocalHeroData(herostruct);
            heroPageSet.ResetBattleValue();
            heroPageSet.ShowEquipIcon();
            Destroy(gameObject);
        }
    }

    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        // Any failed message unblocks the buttons, not only the take-off.
        issendMessage = false;
    }
}
