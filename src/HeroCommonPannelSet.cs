/*
 * Runs the shared frame of a hero detail screen: it loads the player's own hero record or an
 * enemy's, fills the top bar, portrait, level bar and six equipment slots, and keeps red dots on
 * the four tab buttons current. Start caches the tab buttons before anything touches them, and
 * reads CurrentPannel's name to learn the open tab. BtnEventControl handles every click, swapping
 * tabs by destroying CurrentPannel and creating a new child panel, or opening other pages. One-key
 * equip runs as a chain over slots 1 to 6 between HandleOneKeyWearEquip, onMessageSuccessCallback
 * and nextSendEquipWear, with isSendEquipWearMessage blocking clicks while a request is pending.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroCommonPannelSet : HeroCommonFunctions
{
    /// <summary>
    /// Path prefix of the top bar; child names such as "heroteamBattle/value", "heroteamGrade",
    /// "teamStarParent" and "LotBut" are appended to it for the lookups in SetCommonPageUI,
    /// ResetBattleValue and AddBtnListen.
    /// </summary>
    private string CommonTopPath = "HeroCommonPanel/HeroTeamTop/";
    /// <summary>
    /// Path prefix of the right-hand tab column; GetRigntBtns appends the five button names to it,
    /// and Start uses it to find the rune tab for the function guide.
    /// </summary>
    private string CommonRigntBtnPath = "HeroCommonPanel/HeroTeamRightButs/";
    /// <summary>
    /// Path prefix of the hero area that holds the name, level, weapon and camp badges, the model,
    /// the equipment slots and the experience bar.
    /// </summary>
    public string CommonHeroPath = "HeroCommonPanel/HeroTeamContents/HeroProperty/";

    /// <summary>
    /// Static table entry for the hero, looked up by herostruct.itemid; it supplies Quality, Name,
    /// Model and Starlimit, and is reloaded in Start and at the end of a one-key equip run.
    /// </summary>
    public GameData.PBHeroItem heroitem;
    public GameObject copyHero;
    /// <summary>
    /// Runtime record of the shown hero: its equip1..equip6, skill1..skill4 and sign1..sign6 ids
    /// drive the slots and red dots; after each successful wear it is replaced with the updated
    /// entry from the hero list.
    /// </summary>
    public GameData.PBHeroListStruct herostruct;

    /// <summary>
    /// Tab buttons cached by GetRigntBtns; ChangeBtnBack resets all four tab backgrounds, so these
    /// must be found before any tab is highlighted.
    /// </summary>
    private GameObject BtnProperty;
    private GameObject BtnSkill;
    private GameObject BtnStar;
    private GameObject BtnRune;
    private GameObject BtnClose;

    /// <summary>
    /// "redPoint" children of the four tab buttons; the judge*RedPoint methods toggle them, and
    /// teamCarryBut hands their current state to the carry page.
    /// </summary>
    private GameObject btnproRedPoint;
    private GameObject btnskillRed;
    private GameObject btnstarRed;
    private GameObject btnruneRed;

    /// <summary>
    /// Open child panel under this page; its name ("TeamContents", "SkillContents", "StarContents"
    /// or "SignContents") chooses behaviour throughout, and Start reads it, so it has to be
    /// assigned before Start runs.
    /// </summary>
    public GameObject CurrentPannel;
    /// <summary>
    /// Page shown again when this screen closes; when null and no enemy or lead page is waiting,
    /// the hero container page is loaded instead.
    /// </summary>
    public GameObject lastPage;
    /// <summary>
    /// Buttons whose colliders LotBut switches off before the fate page opens; AddBtnListen adds
    /// six, and each ShowEquipIcon call appends the six slot objects again, so a slot can appear in
    /// the list more than once.
    /// </summary>
    public List<GameObject> commonBtns = new List<GameObject>();

    /// <summary>
    /// Model shown in the hero area; SetCommonPageUI creates it only while it is null, so later
    /// refreshes reuse it.
    /// </summary>
    private GameObject currentHero;
    /// <summary>
    /// Name of the model object; BtnEventControl compares the clicked object's name with it to tell
    /// a model click from a button click.
    /// </summary>
    private string playerName = string.Empty;
    /// <summary>
    /// Per-slot result of ShowEquip, true only when a worn item can be upgraded; BtnEventControl
    /// passes it to the equipment change page.
    /// </summary>
    private bool equip1RedPoint;
    private bool equip2RedPoint;
    private bool equip3RedPoint;
    private bool equip4RedPoint;
    private bool equip5RedPoint;
    private bool equip6RedPoint;

    /// <summary>
    /// "LotBut" in the top bar; it sits at x -396 on most tabs and at x -66 on the star tab, and is
    /// hidden when an enemy hero is shown.
    /// </summary>
    private GameObject fateBtn;

    /// <summary>
    /// Candidate picked for the slot being processed in a one-key equip run; the EQUIP_WEAR success
    /// handler writes its id into slot OneCurretPos.
    /// </summary>
    private GameData.PBEquipListStruct OneCurretEquip;
    /// <summary>
    /// Slot number, 1 to 6, of the wear request now in flight; the success handler uses it to
    /// choose which equip field to update and where the chain continues.
    /// </summary>
    private int OneCurretPos;

    /// <summary>
    /// True from sending a wear request until its success or failure callback; while set,
    /// BtnEventControl ignores every click and HandleOneKeyWearEquip sends nothing new.
    /// </summary>
    private bool isSendEquipWearMessage = false;

    /// <summary>
    /// Setup runs in a fixed order: hero record, then the static item it points to, then buttons,
    /// listeners, page content, tab highlight and red dots, and last any function-guide spotlight.
    /// </summary>
    void Start()
    {
        // Starts the list empty before AddBtnListen and the ShowEquip calls fill it.
        commonBtns.Clear();
        // The player's own hero is found by the id stored in UserInfo.HeroConOutHeroStruct;
        // otherwise the enemy record left in CommonFunctionControl is shown.
        if (CommonFunctionControl.isPlayerOwn)
        {
            herostruct = GetExcelLocalStruct.GetPBHeroListStructByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct);
        }
        else
        {
            herostruct = CommonFunctionControl.enemyList;
        }
        // Depends on herostruct, so it must follow the branch above.
        heroitem = GetExcelLocalStruct.GetPBHeroItem(herostruct.itemid);
        // Fills BtnProperty through btnruneRed; AddBtnListen, SetBtnStartActive and the four
        // red-dot checks below all dereference them.
        GetRigntBtns();
        AddBtnListen();
        SetCommonPageUI();
        SetBtnStartActive();
        // judgeSkillRedPoint also writes the energy totals into GetExcelLocalStruct that
        // judgeSkillRed reads.
        judgePropertyRedPoint();
        judgeSkillRedPoint();
        judgeStarRedPoint();
        judgeSignRedPoint();
        // Guide type 4 at step 24 spotlights the rune tab; a click on the guide overlay goes to
        // BtnEventControl, and the teamRuneBut case then sends the step advance instead of
        // switching tabs.
        if ((FunctionGuideControl.guideStep == 24) && (FunctionGuideControl.guideType == 4))
        {
            FunctionGuideControl.guideBtn = GameObject.Find(CommonRigntBtnPath + "teamRuneBut");
            GameObject guidePanel = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(0, -100, 0), Vector3.zero, new Vector3(60, 253, 0));
            UIEventListener.Get(guidePanel).onClick = BtnEventControl;
        }
        else if ((FunctionGuideControl.guideStep == 8) && (FunctionGuideControl.guideType == 2))
        {
            // Guide type 2 at step 8 spotlights the star tab, but only when the guide page type is
            // StarTree.
            starTreeEvent_9_1();
        }
    }

    /// <summary>
    /// Asks the server to move the current guide to the next step; the local step only changes in
    /// the UPDATE_FUCTION_GUIDE success handler, which adds one and then opens tabs or closes the
    /// page by the new step.
    /// </summary>
    public void SendFunctionGuide()
    {
        // LoadNetWork is called before every request this class sends.
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, (FunctionGuideControl.guideStep) + 1);
    }

    /// <summary>
    /// Sends the fixed step 28 for the current guide type instead of step plus one.
    /// </summary>
    public void SendEndFunctionGuide()
    {
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, 28);
    }

    /// <summary>
    /// Drops the cached references, then asks Unity to unload assets that nothing references any
    /// more.
    /// </summary>
    void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Clears every cached object and record; commonBtns ends up null, so no method here that
    /// touches it may run after OnDestroy.
    /// </summary>
    void ClearAll()
    {
        heroitem = null;
        copyHero = null;
        herostruct = null;
        lastPage = null;
        BtnProperty = null;
        BtnSkill = null;
        BtnStar = null;
        BtnRune = null;
        BtnClose = null;
        btnproRedPoint = null;
        btnskillRed = null;
        btnstarRed = null;
        btnruneRed = null;
        CurrentPannel = null;
        for (int i = 0; i < commonBtns.Count;i++ )
        {
            commonBtns[i] = null;
        }
        commonBtns = null;
        currentHero = null;
        fateBtn = null;
        OneCurretEquip = null;
    }

    /// <summary>
    /// Refreshes the star panel after a purchase only when it is the open tab; on any other tab the
    /// call does nothing.
    /// </summary>
    public void UpDatestar()
    {
        if (CurrentPannel.name == "StarContents")
        {
            CurrentPannel.GetComponent<StarContents>().updateMessageAfterBuy();
        }
    }

    /// <summary>
    /// Refreshes the sign panel with ShowAfterNormalNews(0) only when it is the open tab.
    /// </summary>
    public void UpdateSmelt()
    {
        if (CurrentPannel.name == "SignContents")
        {
            CurrentPannel.GetComponent<SignContents>().ShowAfterNormalNews(0);
        }
    }

    /// <summary>
    /// Refreshes the sign panel's gift view only when it is the open tab.
    /// </summary>
    public void UpdateSoul()
    {
        if (CurrentPannel.name == "SignContents")
        {
            CurrentPannel.GetComponent<SignContents>().ShowGiftSignNews();
        }
    }

    /// <summary>
    /// Highlights the tab that matches the panel opened with the page; a name outside the four
    /// cases leaves every tab sprite as the prefab set it.
    /// </summary>
    void SetBtnStartActive()
    {
        switch (CurrentPannel.name)
        {
            case "TeamContents":
                ChangeBtnBack(BtnProperty, 11);
                break;
            case "SkillContents":
                ChangeBtnBack(BtnSkill, 11);
                break;
            case "StarContents":
                ChangeBtnBack(BtnStar, 11);
                break;
            case "SignContents":
                ChangeBtnBack(BtnRune, 11);
                break;
        }
    }

    /// <summary>
    /// For the player's own hero the property dot shows if any of the six slots passes judgeProRed;
    /// the else-if chain stops at the first slot that does, and the dot is hidden for an enemy
    /// hero.
    /// </summary>
    public void judgePropertyRedPoint()
    {
        if (CommonFunctionControl.isPlayerOwn)
        {
            if (judgeProRed(herostruct.equip1, 1))
            {
                // The activeSelf checks throughout these methods call SetActive only when the
                // state really changes.
                if (!btnproRedPoint.activeSelf)
                {
                    btnproRedPoint.SetActive(true);
                }
            }
            else if (judgeProRed(herostruct.equip2, 2)) 
            {
                if (!btnproRedPoint.activeSelf)
                {
                    btnproRedPoint.SetActive(true);
                }
            }
            else if (judgeProRed(herostruct.equip3, 3))
            {
                if (!btnproRedPoint.activeSelf)
                {
                    btnproRedPoint.SetActive(true);
                }
            }
            else if (judgeProRed(herostruct.equip4, 4))
            {
                if (!btnproRedPoint.activeSelf)
                {
                    btnproRedPoint.SetActive(true);
                }
            }
            else if (judgeProRed(herostruct.equip5, 5))
            {
                if (!btnproRedPoint.activeSelf)
                {
                    btnproRedPoint.SetActive(true);
                }
            }
            else if (judgeProRed(herostruct.equip6, 6))
            {
                if (!btnproRedPoint.activeSelf)
                {
                    btnproRedPoint.SetActive(true);
                }
            }
            else 
            {
                if (btnproRedPoint.activeSelf)
                {
                    btnproRedPoint.SetActive(false);
                }
            }
        }
        else
        {
            if (btnproRedPoint.activeSelf)
            {
                btnproRedPoint.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Skill dot: first stores the hero's energy cap (heroCaptain) and the energy already spent by
    /// its equipped skills, then shows the dot if any of the four skill slots passes judgeSkillRed.
    /// </summary>
    public void judgeSkillRedPoint()
    {
        if (CommonFunctionControl.isPlayerOwn)
        {
            // These two globals must be set before the checks below, because judgeSkillRed reads
            // their difference as the energy left.
            GetExcelLocalStruct.HeroEnergy = herostruct.heroCaptain;
            // Sum over the four skill slots of each skill's Ability when it is dressed on this
            // hero; with abilities 3 and 2 dressed and two free slots the total is 5.
            GetExcelLocalStruct.currentEnergy = (GetCurentEnergy(herostruct.skill1) + GetCurentEnergy(herostruct.skill2) + GetCurentEnergy(herostruct.skill3) + GetCurentEnergy(herostruct.skill4));
            if (judgeSkillRed(herostruct.skill1))
            {
                if (!btnskillRed.activeSelf)
                {
                    btnskillRed.SetActive(true);
                }
            }
            else if (judgeSkillRed(herostruct.skill2))
            {
                if (!btnskillRed.activeSelf)
                {
                    btnskillRed.SetActive(true);
                }
            }
            else if (judgeSkillRed(herostruct.skill3))
            {
                if (!btnskillRed.activeSelf)
                {
                    btnskillRed.SetActive(true);
                }
            }
            else if (judgeSkillRed(herostruct.skill4))
            {
                if (!btnskillRed.activeSelf)
                {
                    btnskillRed.SetActive(true);
                }
            }
            else
            {
                if (btnskillRed.activeSelf)
                {
                    btnskillRed.SetActive(false);
                }
            }
        }
        else
        {
            if (btnskillRed.activeSelf)
            {
                btnskillRed.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Star dot follows judgeStarRed for the player's own hero and is hidden for an enemy hero.
    /// </summary>
    public void judgeStarRedPoint()
    {
        if (CommonFunctionControl.isPlayerOwn)
        {
            if (judgeStarRed())
            {
                if (!btnstarRed.activeSelf)
                {
                    btnstarRed.SetActive(true);
                }
            }
            else
            {
                if (btnstarRed.activeSelf)
                {
                    btnstarRed.SetActive(false);
                }
            }
        }
        else
        {
            if (btnstarRed.activeSelf)
            {
                btnstarRed.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sign dot shows if any of the six sign slots passes judgeSignRed, stopping at the first that
    /// does; it is hidden for an enemy hero.
    /// </summary>
    public void judgeSignRedPoint()
    {
        if (CommonFunctionControl.isPlayerOwn)
        {
            if (judgeSignRed(herostruct.sign1, 1))
            {
                if (!btnruneRed.activeSelf)
                {
                    btnruneRed.SetActive(true);
                }
            }
            else if (judgeSignRed(herostruct.sign2, 2))
            {
                if (!btnruneRed.activeSelf)
                {
                    btnruneRed.SetActive(true);
                }
            }
            else if (judgeSignRed(herostruct.sign3, 3))
            {
                if (!btnruneRed.activeSelf)
                {
                    btnruneRed.SetActive(true);
                }
            }
            else if (judgeSignRed(herostruct.sign4, 4))
            {
                if (!btnruneRed.activeSelf)
                {
                    btnruneRed.SetActive(true);
                }
            }
            else if (judgeSignRed(herostruct.sign5, 5))
            {
                if (!btnruneRed.activeSelf)
                {
                    btnruneRed.SetActive(true);
                }
            }
            else if (judgeSignRed(herostruct.sign6, 6))
            {
                if (!btnruneRed.activeSelf)
                {
                    btnruneRed.SetActive(true);
                }
            }
            else
            {
                if (btnruneRed.activeSelf)
                {
                    btnruneRed.SetActive(false);
                }
            }
        }
        else
        {
            if (btnruneRed.activeSelf)
            {
                btnruneRed.SetActive(false);
            }
        }

    }

    /// <summary>
    /// A sign slot can only be red while empty (its sign has no IDs); slots map in pairs to sign
    /// item types, 1 and 2 to Type 1, 3 and 4 to Type 3, 5 and 6 to Type 2, and the slot is red if
    /// any owned sign of that type has an entry with isCloth 0.
    /// </summary>
    private bool judgeSignRed(int signID, int pos)
    {
        GameData.PBSignStruct sign = GetExcelLocalStruct.GetSignStruct(signID);
        // A filled slot, or a pos outside 1 to 6, falls through to false.
        if (sign.IDs.Count == 0)
        {
            if (pos == 1 || pos == 2)
            {
                foreach (GameData.PBSignStruct s in GameManager.Instance.SignInfoList.signStruct)
                {
                    if (GetExcelLocalStruct.GetSignItem(s.itemid).Type == 1)
                    {
                        foreach (GameData.PBSignStructID i in s.IDs)
                        {
                            if (i.isCloth == 0)
                            {
                                return true;
                            }
                        }
                    }
                }
             }
            if (pos == 3 || pos == 4)
            {
                foreach (GameData.PBSignStruct s in GameManager.Instance.SignInfoList.signStruct)
                {
                    if (GetExcelLocalStruct.GetSignItem(s.itemid).Type == 3 )
                    {
                        foreach (GameData.PBSignStructID i in s.IDs)
                        {
                            if (i.isCloth == 0)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            if (pos == 5 || pos == 6)
            {
                foreach (GameData.PBSignStruct s in GameManager.Instance.SignInfoList.signStruct)
                {
                    if (GetExcelLocalStruct.GetSignItem(s.itemid).Type == 2 )
                    {
                        foreach (GameData.PBSignStructID i in s.IDs)
                        {
                            if (i.isCloth == 0)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True when the player holds at least the star chips the next star costs and the hero is below
    /// its star limit; at grade 3, limit 5, cost 100 and 120 chips it is true, while at grade 5 it
    /// is false whatever the chips.
    /// </summary>
    private bool judgeStarRed()
    {
        if (GameManager.Instance.UserInfo.starChip >= GetCostPropByUpStar(herostruct.heroStarGrade, heroitem)&&herostruct.heroStarGrade<heroitem.Starlimit)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A skill slot is red only if the skill in it is not dressed (Dress 0) and the player owns an
    /// undressed skill of SkillType 2 whose Ability fits in the energy left; with cap 10 and 5
    /// spent, a free type 2 skill of Ability 4 counts but one of Ability 6 does not.
    /// </summary>
    private bool judgeSkillRed(int id)
    {
        GameData.PBUserSkillList skill = GetExcelLocalStruct.GetPBUserSkillListByid(id);
        // A slot whose skill is dressed is never red, even if better skills are free.
        if (skill.Dress != 0)
        {
            return false;
        }
        else
        {
            foreach (GameData.PBUserSkillList s in GameManager.Instance.SkillInfo.SkillList)
            {
                GameData.PBSkillItem itemskill = GetExcelLocalStruct.GetSkillItem(s.ItemId);
                // Relies on HeroEnergy and currentEnergy written by judgeSkillRedPoint just
                // before.
                if (s.Dress == 0 && (itemskill.Ability <= (GetExcelLocalStruct.HeroEnergy - GetExcelLocalStruct.currentEnergy)) && (itemskill.SkillType == 2))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Ability of the skill with this id, counted only when its Dress equals this hero's id; any
    /// other skill adds 0.
    /// </summary>
    private float GetCurentEnergy(int id)
    {
        float energyvalue = 0;
        GameData.PBUserSkillList userSkill = GetExcelLocalStruct.GetPBUserSkillListByid(id);
        GameData.PBSkillItem itemSkill = GetExcelLocalStruct.GetSkillItem(userSkill.ItemId);
        if (userSkill.Dress == herostruct.id)
        {
            energyvalue = itemSkill.Ability;
        }
        return energyvalue;
    }

    /// <summary>
    /// A filled slot is red when its item can be upgraded; an empty slot is red when a free item of
    /// a fitting type exists. isequiped holds the wearing hero's id, 0 when free, as the EQUIP_WEAR
    /// handler sets it.
    /// </summary>
    private bool judgeProRed(int id, int pos)
    {
        GameData.PBEquipListStruct equipmsg = GetExcelLocalStruct.GetPBEquipListStructByID(id);
        GameData.PBEquipItem itemEquip = GetExcelLocalStruct.GetPBEquipItem(equipmsg.itemid);
        if (equipmsg.isequiped != 0)
        {
            // Upgrade cost is (lv to the power A/10 + lv × B + C) × quality factor / 10, truncated
            // to int, with A, B and C read by GetFactor; with lv 4, A 20, B 10, C 5 and factor 10
            // it is (16 + 40 + 5) × 10 / 10 = 61.
            int upgradeCost = (int)((Mathf.Pow(equipmsg.equiplv, (GetFactor("强化系数A") / 10f)) + (equipmsg.equiplv * GetFactor("强化系数B")) + GetFactor("强化系数C")) * EquipCommonFunctions.GetQualityFator(itemEquip) / 10f);
            // Level must stay below three times the player level and the cost must be strictly
            // below the gold held; at player level 5 the cap is 15, so lv 4 with 61 cost and 100
            // gold is red.
            if ((equipmsg.equiplv < GameManager.Instance.UserInfo.lv * 3) && (upgradeCost < GameManager.Instance.UserInfo.gold))
            {
                return true;
            }
            return false;
        }
        else
        {
            // Slots 1 and 2 accept Type 1 items, 3 and 4 accept Type 2 or 3, 5 and 6 accept Type 4
            // or 5; ShowEquip and FindCorrentEquip use the same pairing.
            if (pos == 1 || pos == 2)
            {
                foreach (GameData.PBEquipListStruct e in GameManager.Instance.EquipInfoList.EquipInfoList)
                {
                    if (GetExcelLocalStruct.GetPBEquipItem(e.itemid).Type == 1 && e.isequiped == 0)
                    {
                        return true;
                    }
                }
            }
            else if (pos == 3 || pos == 4)
            {
                foreach (GameData.PBEquipListStruct e in GameManager.Instance.EquipInfoList.EquipInfoList)
                {
                    if (GetExcelLocalStruct.GetPBEquipItem(e.itemid).Type == 2 || GetExcelLocalStruct.GetPBEquipItem(e.itemid).Type == 3)
                    {
                        if (e.isequiped == 0)
                        {
                            return true;
                        }
                    }
                }
            }
            else if (pos == 5 || pos == 6)
            {
                foreach (GameData.PBEquipListStruct e in GameManager.Instance.EquipInfoList.EquipInfoList)
                {
                    if (GetExcelLocalStruct.GetPBEquipItem(e.itemid).Type == 4 || GetExcelLocalStruct.GetPBEquipItem(e.itemid).Type == 5)
                    {
                        if (e.isequiped == 0)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Scans only the direct children of parent for an exact name match; deeper descendants are not
    /// searched.
    /// </summary>
    private bool JugeChild(GameObject parent, string childname)
    {
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            if (parent.transform.GetChild(i).name == childname)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Writes the hero's current battle value into the top bar; the one-key equip run calls it
    /// again after the last slot.
    /// </summary>
    public void ResetBattleValue()
    {
        GetObjectLable(CommonTopPath+"heroteamBattle/value").text = herostruct.currentBattleValue.ToString();
    }

    /// <summary>
    /// Fills the whole shared area: battle value, quality frame, stars, level and name, weapon and
    /// camp badges, the six slots, the model, the battle badge and the experience bar.
    /// </summary>
    void SetCommonPageUI()
    {
        ResetBattleValue();
        // Quality is used as a 1-based index, so Quality 1 picks the first frame in
        // FateGradeFrame; the name gradient below indexes equipNameLeftColor the same way.
        GetObjectSprite(CommonTopPath + "heroteamGrade").spriteName = FateGradeFrame[heroitem.Quality - 1];
        ShowStars(herostruct.heroStarGrade, FindObjectWithPath(CommonTopPath + "teamStarParent"), 190, 187);
        GetObjectLable(CommonHeroPath + "TitleName/Label").text = "LV" + herostruct.lv;
        UILabel HeroName = GetObjectLable(CommonHeroPath + "TitleName");
        HeroName.text = heroitem.Name;
        HeroName.color = GetColorByV4(equipNameColor);
        HeroName.gradientTop = GetColorByV4(equipNameRightColor);
        HeroName.gradientBottom = GetColorByV4(equipNameLeftColor[heroitem.Quality - 1]);

        int weaponId = 0;
        weaponId = GetWeaponTypeByitemid(herostruct.itemid);
        string weaponSprite = GetWeaponSpriteByWeaponId(weaponId);
        // A hero with no weapon sprite loses the weapon badge; JugeChild checks it is still there
        // before FindObjectWithPath is asked for it.
        if (weaponSprite == string.Empty)
        {
            if (JugeChild(GameObject.Find(CommonHeroPath), "Weaponbound"))
            {
                Destroy((FindObjectWithPath(CommonHeroPath + "Weaponbound/WeaponType").transform.parent).gameObject);
            }
        }
        else
        {
            // The badge's parent object becomes the click target and is renamed "Weapon" plus the
            // weapon id.
            UISprite weaponIcon = GetObjectSprite(CommonHeroPath + "Weaponbound/WeaponType");
            GameObject weaponButton = weaponIcon.transform.parent.gameObject;
            weaponButton.name = "Weapon" + weaponId;
            UIEventListener.Get(weaponButton).onClick = BtnEventControl;
            weaponIcon.spriteName = weaponSprite;
            // Only the "prop_icon_jian" sprite gets 33 by 41; the other listed sprites get 43 by
            // 42, and an unlisted sprite keeps the size the prefab set.
            switch (weaponSprite)
            {
                case "prop_icon_dao":
                    weaponIcon.width = 43;
                    weaponIcon.height = 42;
                    break;
                case "prop_icon_jian":
                    weaponIcon.width = 33;
                    weaponIcon.height = 41;
                    break;
                case "prop_icon_ji":
                    weaponIcon.width = 43;
                    weaponIcon.height = 42;
                    break;
                case "prop_icon_qiang":
                    weaponIcon.width = 43;
                    weaponIcon.height = 42;
                    break;
                case "prop_icon_gong":
                    weaponIcon.width = 43;
                    weaponIcon.height = 42;
                    break;
                case "prop_icon_fazhang":
                    weaponIcon.width = 43;
                    weaponIcon.height = 42;
                    break;
                case "prop_icon_fu":
                    weaponIcon.width = 43;
                    weaponIcon.height = 42;
                    break;
                default: break;
            }
        }
       
        // Camp id 0 removes the camp badge; any other id renames the button "Camp" plus the id and
        // picks the sprite "guojia_icon_" plus the id.
        int campId = GetCampTypeByItemId(herostruct.itemid);
        if (campId == 0)
        {
            if (JugeChild(GameObject.Find(CommonHeroPath), "Campbound"))
            {
                Destroy((FindObjectWithPath(CommonHeroPath + "Campbound/CampType").transform.parent).gameObject);
            }
        }
        else
        {
            UISprite campIcon = GetObjectSprite(CommonHeroPath+"Campbound/CampType");
            GameObject campButton = campIcon.transform.parent.gameObject;
            campButton.name = "Camp" + campId;
            UIEventListener.Get(campButton).onClick = BtnEventControl;
            campIcon.spriteName = "guojia_icon_" + campId;
        }
        ShowEquipIcon();
        // The model is built only once; the player's own hero comes from GetHero, while an enemy's
        // is loaded from the actor prefab named by heroitem.Model and set up here by hand.
        if (currentHero == null)
        {
            if (CommonFunctionControl.isPlayerOwn)
            {
                currentHero = GetHero(FindObjectWithPath(CommonHeroPath).transform);
                // SpineRenderQ is initialised with render queue 3000 for both kinds of model.
                currentHero.AddComponent<SpineRenderQ>().Init(3000);
            }
            else
            {
                currentHero = LoadPrefab("Prefabs/BattleScene/Actor/"+heroitem.Model,FindObjectWithPath(CommonHeroPath).transform);
                if (currentHero.GetComponent<BoxCollider>() != null)
                {
                    currentHero.GetComponent<BoxCollider>().enabled = true;
                }
                currentHero.AddComponent<SpineRenderQ>().Init(3000);
                // The enemy model loops "stand" on track 1 and is placed at (40, -80) at scale 20
                // on the Player layer.
                currentHero.GetComponent<SkeletonAnimation>().state.SetAnimation(1, "stand", true);
                currentHero.transform.localPosition = new Vector3(40, -80, 0);
                currentHero.transform.localScale = Vector3.one * 20;
                currentHero.layer = LayerMask.NameToLayer("Player");
            }
            
        }
        if (currentHero != null)
        {
            // Enabling the collider makes the model clickable; storing its name lets
            // BtnEventControl send model clicks to ChangePlayerAnimation.
            currentHero.GetComponent<BoxCollider>().enabled = true;
            playerName = currentHero.name;
            UIEventListener.Get(currentHero).onClick = BtnEventControl;
        }
        JudgeIsBattled();
        // Bar fill is exp divided by needExp, so 30 of 120 fills 0.25 and the label reads
        // "30/120".
        FindObjectWithPath(CommonHeroPath + "Progress Bar").GetComponent<UISlider>().value = (float)herostruct.exp / (float)(herostruct.needExp);
        GetObjectLable(CommonHeroPath + "Progress Bar/value").text = herostruct.exp.ToString() + "/" + herostruct.needExp.ToString();
    }

    /// <summary>
    /// Rebuilds all six slots and keeps each slot's upgrade flag for the equipment change page.
    /// </summary>
    public void ShowEquipIcon()
    {
        equip1RedPoint = ShowEquip(herostruct.equip1, "equip1",1);
        equip2RedPoint = ShowEquip(herostruct.equip2, "equip2",2);
        equip3RedPoint = ShowEquip(herostruct.equip3, "equip3",3);
        equip4RedPoint = ShowEquip(herostruct.equip4, "equip4",4);
        equip5RedPoint = ShowEquip(herostruct.equip5, "equip5",5);
        equip6RedPoint = ShowEquip(herostruct.equip6, "equip6",6);
    }

    /// <summary>
    /// Rebuilds one slot: removes the old icon or empty-frame clone, then adds a worn item icon or
    /// an empty frame; returns true only when a worn item can be upgraded, so an empty slot returns
    /// false even when it gets a red circle.
    /// </summary>
    bool ShowEquip(int id, string parent,int pos)
    {
        bool createRedcircle = false;
        GameObject equipicon;
        GameData.PBEquipListStruct equipmsg = new GameData.PBEquipListStruct();
        // An enemy's item is searched by id in equipEnemyList; when none matches, the freshly
        // constructed struct is used.
        if (CommonFunctionControl.isPlayerOwn)
        {
            equipmsg = GetExcelLocalStruct.GetPBEquipListStructByID(id);
        }
        else
        {
            for (int i = 0; i < CommonFunctionControl.equipEnemyList.EquipInfoList.Count; i++)
            {
                if (CommonFunctionControl.equipEnemyList.EquipInfoList[i].id == id)
                {
                    equipmsg = CommonFunctionControl.equipEnemyList.EquipInfoList[i];
                    break;
                }
            }
        }
       
        GameData.PBEquipItem itemEquip = GetExcelLocalStruct.GetPBEquipItem(equipmsg.itemid);
        GameObject everyEquip = FindObjectWithPath(CommonHeroPath+"HeroEquip").transform.FindChild(parent).gameObject;
        GameObject oldIcon = GetChildOfParent(everyEquip, "icon(Clone)");
        GameObject oldEquipedMark = GetChildOfParent(everyEquip, "ISequiped(Clone)");
        // Old clones are found by their "(Clone)" names and destroyed so repeated refreshes do not
        // stack icons.
        if (oldIcon != null)
        {
            Destroy(oldIcon);
        }
        if (oldEquipedMark != null)
        {
            Destroy(oldEquipedMark);
        }
        if (equipmsg.isequiped != 0)
        {
            // The frame is tinted by item quality, with Quality 1 at index 0 of IconFrameColor.
            everyEquip.GetComponent<UISprite>().color = IconFrameColor[itemEquip.Quality - 1];
            equipicon = (GameObject)Instantiate(Resources.Load("Prefabs/HeroContersPage/Heroteam/icon", typeof(GameObject)) as GameObject);
            equipicon.transform.parent = everyEquip.transform;
            equipicon.transform.localPosition = Vector3.zero;
            equipicon.GetComponent<UISprite>().spriteName = itemEquip.Icon.ToString();
            equipicon.transform.FindChild("GradeBround/Value").GetComponent<UILabel>().text = equipmsg.equiplv.ToString();
            if (CommonFunctionControl.isPlayerOwn)
            {
                // Same cost formula and limits as judgeProRed, applied only to the player's own
                // hero.
                int upgradeCost = (int)((Mathf.Pow(equipmsg.equiplv, (GetFactor("强化系数A") / 10f)) + (equipmsg.equiplv * GetFactor("强化系数B")) + GetFactor("强化系数C")) * EquipCommonFunctions.GetQualityFator(itemEquip) / 10f);
                if ((equipmsg.equiplv < GameManager.Instance.UserInfo.lv * 3) && (upgradeCost < GameManager.Instance.UserInfo.gold))
                {
                    CreatRedCircle(equipicon, new Vector3(22, 22, 0), 15);
                    createRedcircle = true;
                }
                else
                {
                    createRedcircle = false;
                }
            }
        }
        else
        {
            // Empty slots get an empty-frame sprite that depends on the slot pair, and a red
            // circle when a free item of a fitting type exists, using the pairing from
            // judgeProRed.
            equipicon = (GameObject)Instantiate(Resources.Load("Prefabs/HeroContersPage/Heroteam/ISequiped", typeof(GameObject)) as GameObject);
            if (pos == 1 || pos == 2)
            {
                equipicon.GetComponent<UISprite>().spriteName = "hero nature_icon_xiekuang";
                if (CommonFunctionControl.isPlayerOwn)
                {
                    foreach (GameData.PBEquipListStruct e in GameManager.Instance.EquipInfoList.EquipInfoList)
                    {
                        if (GetExcelLocalStruct.GetPBEquipItem(e.itemid).Type == 1 && e.isequiped == 0)
                        {
                            CreatRedCircle(equipicon, new Vector3(22, 28, 0), 15);
                            break;
                        }                     
                    }
                }
            }
            else if (pos == 3 || pos == 4)
            {
                equipicon.GetComponent<UISprite>().spriteName = "hero nature_icon_jiankuang";
                if (CommonFunctionControl.isPlayerOwn)
                {
                    foreach (GameData.PBEquipListStruct e in GameManager.Instance.EquipInfoList.EquipInfoList)
                    {
                        if (GetExcelLocalStruct.GetPBEquipItem(e.itemid).Type == 2 || GetExcelLocalStruct.GetPBEquipItem(e.itemid).Type == 3)
                        {
                            if (e.isequiped == 0)
                            {
                                CreatRedCircle(equipicon, new Vector3(22, 28, 0), 15);
                                break;
                            }
                        }
                    }
                }
            }
            else if (pos == 5 || pos == 6)
            {
                equipicon.GetComponent<UISprite>().spriteName = "hero nature_icon_dunkuang";
                if (CommonFunctionControl.isPlayerOwn)
                {
                    foreach (GameData.PBEquipListStruct e in GameManager.Instance.EquipInfoList.EquipInfoList)
                    {
                        if (GetExcelLocalStruct.GetPBEquipItem(e.itemid).Type == 4 || GetExcelLocalStruct.GetPBEquipItem(e.itemid).Type == 5)
                        {
                            if (e.isequiped == 0)
                            {
                                CreatRedCircle(equipicon, new Vector3(22, 28, 0), 15);
                                break;
                            }
                        }
                    }
                }
            }
            // Setting transform.parent keeps the world transform, so local position and scale are
            // reset after parenting.
            equipicon.transform.parent = everyEquip.transform;
            equipicon.transform.localPosition = new Vector3(0.9f, -3, 0);
        }
        equipicon.transform.localScale = Vector3.one;
        // Only the player's own slots react to clicks; every slot is still added to commonBtns.
        if (CommonFunctionControl.isPlayerOwn)
        {
            UIEventListener.Get(everyEquip).onClick = BtnEventControl;
        }
        commonBtns.Add(everyEquip);
        return createRedcircle;
    }

    /// <summary>
    /// Adds a badge when isheroBattled is non-zero; each call adds another copy, and
    /// SetCommonPageUI calls it once.
    /// </summary>
    void JudgeIsBattled()
    {
        if (herostruct.isheroBattled != 0)
        {
            GameObject battledobj = (GameObject)Instantiate(Resources.Load("Prefabs/HeroContersPage/Heroteam/HeroIsBattled", typeof(GameObject)) as GameObject);
            battledobj.transform.parent = FindObjectWithPath(CommonHeroPath).transform;
            battledobj.transform.localPosition = new Vector3(150, 100, 0);
            battledobj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Wires the fate, tab and close buttons to BtnEventControl and records them in commonBtns; the
    /// carry and one-key buttons are wired only for the player's own hero.
    /// </summary>
    void AddBtnListen()
    {
        fateBtn = FindObjectWithPath(CommonTopPath + "LotBut");
        if (CommonFunctionControl.isPlayerOwn)
        {
            UIEventListener.Get(fateBtn).onClick = this.BtnEventControl;
            // The fate button's spot depends on the open tab: x -66 on the star tab and x -396
            // otherwise, the same spots used when tabs change.
            if (CurrentPannel.name != "StarContents")
            {
                fateBtn.transform.localPosition = new Vector3(-396, 187, 0);
            }
            else
            {
                fateBtn.transform.localPosition = new Vector3(-66, 187, 0);
            }
        }
        else
        {
            fateBtn.SetActive(false);
        }
        UIEventListener.Get(BtnProperty).onClick = BtnEventControl;
        UIEventListener.Get(BtnSkill).onClick = BtnEventControl;
        UIEventListener.Get(BtnStar).onClick = BtnEventControl;
        UIEventListener.Get(BtnRune).onClick = BtnEventControl;
        UIEventListener.Get(BtnClose).onClick = BtnEventControl;
        if (CommonFunctionControl.isPlayerOwn)
        {
            UIEventListener.Get(GameObject.Find("HeroCommonPanel/HeroTeamRightButs/teamCarryBut")).onClick = BtnEventControl;
            UIEventListener.Get(GameObject.Find("HeroCommonPanel/HeroTeamContents/HeroProperty/oneKeyBtn")).onClick = BtnEventControl;
        }
        commonBtns.Add(BtnProperty); commonBtns.Add(BtnSkill); commonBtns.Add(BtnStar); commonBtns.Add(BtnRune);
        commonBtns.Add(BtnClose); commonBtns.Add(fateBtn);
    }

    /// <summary>
    /// Plays one of four animations at random on track 1 (Random.Range with ints excludes the upper
    /// bound, so index 0 to 3), then schedules a return to "stand" after that entry's EndTime.
    /// </summary>
    void ChangePlayerAnimation()
    {
        string[] Anim = new string[] { "relax", "run", "walk", "win" };
        currentHero.GetComponent<SkeletonAnimation>().state.SetAnimation(1, Anim[Random.Range(0, Anim.Length)], true);
        float waitTime = currentHero.GetComponent<SkeletonAnimation>().state.GetCurrent(1).EndTime;
        Invoke("stopPlayerAnimation", waitTime);
    }

    /// <summary>
    /// Called by Invoke from ChangePlayerAnimation to put the model back to its looping "stand".
    /// </summary>
    void stopPlayerAnimation()
    {
        currentHero.GetComponent<SkeletonAnimation>().state.SetAnimation(1, "stand", true);
    }

    /// <summary>
    /// Moves the one-key run from slot currentpos to the next one; the middle argument is the item
    /// type sought, 1 for slots 1 and 2, then 2, 3, 4 and 5 for slots 3 to 6, which
    /// FindCorrentEquip widens to the pairs 2/3 and 4/5.
    /// </summary>
    private void nextSendEquipWear(int currentpos)
    {
        switch (currentpos)
        {
            case 1:
                HandleOneKeyWearEquip(herostruct.equip2, 1, 2);
                break;
            case 2:
                HandleOneKeyWearEquip(herostruct.equip3, 2, 3);
                break;
            case 3:
                HandleOneKeyWearEquip(herostruct.equip4, 3, 4);
                break;
            case 4:
                HandleOneKeyWearEquip(herostruct.equip5, 4, 5);
                break;
            case 5:
                HandleOneKeyWearEquip(herostruct.equip6, 5, 6);
                break;
            // After slot 6 the run ends: the static item, battle value, slots, property dot and
            // the open tab are refreshed; the sign tab needs no refresh here.
            case 6:
                heroitem = GetExcelLocalStruct.GetPBHeroItem(herostruct.itemid);
                ResetBattleValue();
                ShowEquipIcon();
                judgePropertyRedPoint();
                switch (CurrentPannel.name)
                {
                    case "TeamContents":
                        CurrentPannel.GetComponent<TeamContents>().SetTeamContentsUI();
                        break;
                    case "SkillContents":
                        CurrentPannel.GetComponent<SkillContents>().SetCoreSkillUI();
                        break;
                    case "StarContents":
                        CurrentPannel.GetComponent<StarContents>().ChangeGrowInfo(heroitem);
                        break;
                    case "SignContents":
                        break;
                }
                // During the new-player lead the lead button is moved back under its holder, the
                // copy is destroyed, the lead step advances and the next lead points at the close
                // button.
                if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
                {
                    PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                    Destroy(PlayerOpenFucHelp.newCopyBtn);
                    GetExcelLocalStruct.newleaedObject.SetActive(true);
                    GameManager.Instance.NewlbeLeadStruct.currentID++;
                    GetExcelLocalStruct.newleaedObject = BtnClose;
                    CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer("Player"), GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
                    UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = this.BtnEventControl;
                    GetExcelLocalStruct.newleaedObject.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// Handles one slot of the one-key run: a slot already worn by this hero looks for a free item
    /// of higher quality, and any other slot looks for any free fitting item of quality above 0.
    /// Finding nothing moves on to the next slot at once.
    /// </summary>
    private void HandleOneKeyWearEquip(int equipid, int equiptype, int pos)
    {
        OneCurretEquip = null;
        OneCurretPos = pos;
        GameData.PBEquipListStruct curretEquip = GetExcelLocalStruct.GetPBEquipListStructByID(equipid);
        GameData.PBEquipItem equipItem = GetExcelLocalStruct.GetPBEquipItem(curretEquip.itemid);
        // Quality 4 is never replaced, so such a slot moves straight on.
        if (curretEquip.isequiped == herostruct.id)
        {
            if (equipItem.Quality != 4)
            {
                OneCurretEquip = FindCorrentEquip(equipItem.Quality, equiptype);
                // A candidate id of 0 means FindCorrentEquip found nothing.
                if (OneCurretEquip.id != 0)
                {
                    // When a request is already pending nothing is sent and this call does not
                    // advance the chain; otherwise the success callback continues it from pos.
                    if (!isSendEquipWearMessage)
                    {
                        LoadNetWork();
                        GameManager.Instance.NetworkManager.SendEquipWearReq(lolprotocol.CS_CMD.CS_REQ_CMD_EQUIP_WEAR,
                            herostruct.id, herostruct.itemid, OneCurretEquip.id, OneCurretEquip.itemid,
                            pos);
                        isSendEquipWearMessage = true;
                    }
                }
                else
                {
                    nextSendEquipWear(pos);
                }
            }
            else
            {
                nextSendEquipWear(pos);
            }
        }
        else
        {
            // For a slot with quality 2 in a Type 3 pair, a free quality 3 item of Type 2 or 3
            // would be chosen; here, for a slot not worn by this hero, any quality above 0
            // qualifies.
            OneCurretEquip = FindCorrentEquip(0, equiptype);
            if (OneCurretEquip.id != 0)
            {
                if (!isSendEquipWearMessage)
                {
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendEquipWearReq(lolprotocol.CS_CMD.CS_REQ_CMD_EQUIP_WEAR,
                        herostruct.id, herostruct.itemid, OneCurretEquip.id, OneCurretEquip.itemid,
                        pos);
                    isSendEquipWearMessage = true;
                }
            }
            else
            {
                nextSendEquipWear(pos);
            }
        }
    }

    /// <summary>
    /// Returns the first free item in the sorted equipment list whose quality is above
    /// currentQulity and whose type fits: type 1 alone, 2 with 3, 4 with 5. Finding none returns a
    /// new empty struct.
    /// </summary>
    private GameData.PBEquipListStruct FindCorrentEquip(int currentQulity,int type)
    {
        GameData.PBEquipListStruct equip = new GameData.PBEquipListStruct();
        // Refreshes GetExcelLocalStruct.SortedEquipList, which the loop below walks, so the first
        // match is the first item in that sort order.
        EquipCommonFunctions.GetSoredEquipList(GameManager.Instance.EquipInfoList.EquipInfoList,EquipListType.Total);
        foreach (GameData.PBEquipListStruct e in GetExcelLocalStruct.SortedEquipList)
        {
            GameData.PBEquipItem eItem = GetExcelLocalStruct.GetPBEquipItem(e.itemid);
            if (e.isequiped == 0 && eItem.Quality > currentQulity)
            {
                switch (type)
                {
                    case 1:
                        if (eItem.Type == type)
                        {
                            return e;
                        }
                        break;
                    case 2:
                        if (eItem.Type == type || eItem.Type == 3)
                        {
                            return e;
                        }
                        break;
                    case 3:
                        if (eItem.Type == type || eItem.Type == 2)
                        {
                            return e;
                        }
                        break;
                    case 4:
                        if (eItem.Type == type || eItem.Type == 5
                            )
                        {
                            return e;
                        }
                        break;
                    case 5:
                        if (eItem.Type == type || eItem.Type == 4)
                        {
                            return e;
                        }
                        break;
                }
            }
        }
        return equip;
    }

    /// <summary>
    /// Handles guide step updates and finished wear requests.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
                // The step and the guide's count rise by one only if a guide of the current type
                // is in the list.
                for (int i = 0; i < GameManager.Instance.GuideInfo.oneguide.Count; i++)
                {
                    if (GameManager.Instance.GuideInfo.oneguide[i].type == FunctionGuideControl.guideType)
                    {
                        GameManager.Instance.GuideInfo.oneguide[i].num++;
                        FunctionGuideControl.guideStep = FunctionGuideControl.guideStep + 1;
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
                // These checks see the step after the increment, so a request sent at step 24
                // lands here as 25 and opens the sign tab.
                if ((FunctionGuideControl.guideStep == 25) && (FunctionGuideControl.guideType == 4))
                {
                    fateBtn.transform.localPosition = new Vector3(-396, 187, 0);
                    ChangeBtnBack(FunctionGuideControl.guideBtn, 11);
                    Destroy(CurrentPannel);
                    CreateChildPanel("Prefabs/HeroContersPage/HeroSign/SignContents", "SignContents", this.gameObject);
                }
                if ((FunctionGuideControl.guideStep == 9) && (FunctionGuideControl.guideType == 2))
                {
                    fateBtn.transform.localPosition = new Vector3(-66, 187, 0);
                    ChangeBtnBack(FunctionGuideControl.guideBtn, 11);
                    Destroy(CurrentPannel);
                    CreateChildPanel("Prefabs/HeroContersPage/HeroStar/StarContents", "StarContents", this.gameObject);
                }
                // At step 26 of guide type 4 the sign panel, found by name in the scene, runs its
                // wear step.
                if ((FunctionGuideControl.guideStep == 26) && (FunctionGuideControl.guideType == 4))
                {
                    GameObject.Find("SignContents").GetComponent<SignContents>().WearBtnEventAfterFunctionGuide();
                }
                // Step 28 of guide type 4 or step 11 of guide type 2 closes this page the same way
                // the close button's last branch does.
                if (((FunctionGuideControl.guideStep == 28) && (FunctionGuideControl.guideType == 4)) || ((FunctionGuideControl.guideStep == 11) && (FunctionGuideControl.guideType == 2)))
                {
                    if (!CommonFunctionControl.isPlayerOwn)
                    {
                        CommonFunctionControl.seeEnemyPage.SetActive(true);
                        CommonFunctionControl.seeEnemyPage = null;
                    }
                    else if (CommonFunctionControl.seeEnemyPage != null)
                    {
                        CommonFunctionControl.seeEnemyPage.SetActive(true);
                        CommonFunctionControl.seeEnemyPage = null;
                    }
                    else if (lastPage == null)
                    {
                        GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroContainerPanel", "HeroContainerPanel");
                    }
                    else
                    {
                        lastPage.SetActive(true);
                    }
                    HeroCommonFunctions.ReleaseHeroMode(copyHero);
                    Destroy(this.gameObject);
                    FunctionGuideControl.InitFunctionGuideMessage();
                }
                break;
            // Applies a successful wear to the hero entry equal to herostruct: the old item in
            // slot OneCurretPos is freed, the new one is stored and tagged with the hero id, the
            // hero is saved and the chain continues.
            case NET_MSG_NAME.EQUIP_WEAR:
                foreach (GameData.PBHeroListStruct h in GameManager.Instance.HeroInfoList.HeroListInfo)
                {
                    if (h == herostruct)
                    {
                        switch (OneCurretPos)
                        {
                            case 1:
                                if (h.equip1 != 0)
                                {
                                    GetExcelLocalStruct.GetPBEquipListStructByID(h.equip1).isequiped = 0;
                                }
                                h.equip1 = OneCurretEquip.id;
                                GetExcelLocalStruct.GetPBEquipListStructByID(h.equip1).isequiped = h.id;
                                break;
                            case 2:
                                if (h.equip2 != 0)
                                {
                                    GetExcelLocalStruct.GetPBEquipListStructByID(h.equip2).isequiped = 0;
                                }
                                h.equip2 = OneCurretEquip.id;
                                GetExcelLocalStruct.GetPBEquipListStructByID(h.equip2).isequiped = h.id;
                                break;
                            case 3:
                                if (h.equip3 != 0)
                                {
                                    GetExcelLocalStruct.GetPBEquipListStructByID(h.equip3).isequiped = 0;
                                }
                                h.equip3 = OneCurretEquip.id;
                                GetExcelLocalStruct.GetPBEquipListStructByID(h.equip3).isequiped = h.id;
                                break;
                            case 4:
                                if (h.equip4 != 0)
                                {
                                    GetExcelLocalStruct.GetPBEquipListStructByID(h.equip4).isequiped = 0;
                                }
                                h.equip4 = OneCurretEquip.id;
                                GetExcelLocalStruct.GetPBEquipListStructByID(h.equip4).isequiped = h.id;
                                break;
                            case 5:
                                if (h.equip5 != 0)
                                {
                                    GetExcelLocalStruct.GetPBEquipListStructByID(h.equip5).isequiped = 0;
                                }
                                h.equip5 = OneCurretEquip.id;
                                GetExcelLocalStruct.GetPBEquipListStructByID(h.equip5).isequiped = h.id;
                                break;
                            case 6:
                                if (h.equip6 != 0)
                                {
                                    GetExcelLocalStruct.GetPBEquipListStructByID(h.equip6).isequiped = 0;
                                }
                                h.equip6 = OneCurretEquip.id;
                                GetExcelLocalStruct.GetPBEquipListStructByID(h.equip6).isequiped = h.id;
                                break;
                        }
                        SaveLocalHeroData(h);
                        herostruct = h;
                        // The guard is cleared before nextSendEquipWear so the next slot's request
                        // can be sent.
                        isSendEquipWearMessage = false;
                        nextSendEquipWear(OneCurretPos);
                    }
                }
                break;
            default: break;
        }
    }

    /// <summary>
    /// Failures clear the pending flag so clicks work again; the chain is not resumed, so later
    /// slots are left as they are.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.EQUIP_WEAR:
                isSendEquipWearMessage = false;
                break;
            case NET_MSG_NAME.NEWLEAD:
                isSendEquipWearMessage = false;
                break;
            default: Debug.LogError("消息回调失败: 没有对应消息名"); break;
        }
    }

    /// <summary>
    /// Resets the four flags that record which tab was open; callers then set the one that matches
    /// CurrentPannel before opening another page.
    /// </summary>
    private void setDifferentPageBool()
    {
        GetExcelLocalStruct.isClosingEquip = false;
        GetExcelLocalStruct.skillClothEquip = false;
        GetExcelLocalStruct.starClothEquip = false;
        GetExcelLocalStruct.signClothEquip = false;
    }

    /// <summary>
    /// Every click is ignored while a wear request is pending; a click on the model plays an
    /// animation, and every other object is dispatched by name.
    /// </summary>
    public void BtnEventControl(GameObject btn)
    {
        if (!isSendEquipWearMessage)
        {
            if (btn.name == playerName)
            {
                ChangePlayerAnimation();
            }
            else
            {
                switch (btn.name)
                {
                    // Opens the carry page for the hero stored in HeroConOutHeroStruct, passing
                    // the four tab dot states, and closes this page; an itemid of 0 only plays the
                    // second click sound.
                    case "teamCarryBut":
                        int outId = GameManager.Instance.UserInfo.HeroConOutHeroStruct;
                        int itemid = herostruct.itemid;
                        if (itemid != 0)
                        {
                            GameObject carryPanel = LoadPrefab("Prefabs/HeroCarry/CarryPanel",GameObject.Find("Camera").transform);
                            HeroCarryPageControl hcpCtrl = carryPanel.GetComponent<HeroCarryPageControl>();
                            hcpCtrl.UpGradeHeroId = outId;
                            hcpCtrl.UpGradeHeroItemId = itemid;
                            hcpCtrl.type_red = btnproRedPoint.activeSelf;
                            hcpCtrl.skill_red = btnskillRed.activeSelf;
                            hcpCtrl.star_red = btnstarRed.activeSelf;
                            hcpCtrl.rune_red = btnruneRed.activeSelf;
                            Destroy(this.gameObject);
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        }
                        else
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                        }
                        break;
                    // During the lead the current lead step is saved to PlayerPrefs first; the
                    // one-key run then starts at slot 1 with type 1.
                    case "oneKeyBtn":
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
                        {
                            PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                        }
                        HandleOneKeyWearEquip(herostruct.equip1, 1, 1);
                        break;
                    // Opens the fate page over this one: shared buttons and the open tab's own
                    // buttons lose their colliders, and one flag records which tab was open.
                    case "LotBut":
                        GetExcelLocalStruct.SetButBoxClidder(commonBtns, false);
                        setDifferentPageBool();
                        if (CurrentPannel.name == "TeamContents")
                        {
                            GetExcelLocalStruct.isClosingEquip = true;
                            GetExcelLocalStruct.SetButBoxClidder(CurrentPannel.GetComponent<TeamContents>().buts, false);
                        }
                        else if (CurrentPannel.name == "SkillContents")
                        {
                            GetExcelLocalStruct.skillClothEquip = true;
                            GetExcelLocalStruct.SetButBoxClidder(CurrentPannel.GetComponent<SkillContents>().buts, false);
                        }
                        else if (CurrentPannel.name == "StarContents")
                        {
                            GetExcelLocalStruct.starClothEquip = true;
                            GetExcelLocalStruct.SetButBoxClidder(CurrentPannel.GetComponent<StarContents>().buts, false);
                        }
                        else if (CurrentPannel.name == "SignContents")
                        {
                            GetExcelLocalStruct.signClothEquip = true;
                            GetExcelLocalStruct.SetButBoxClidder(CurrentPannel.GetComponent<SignContents>().buts, false);
                        }
                        GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroFate/FatePanel", "FatePanel");
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        break;
                    // Closing takes one of three routes: the new-player lead, a function-guide
                    // step, or the normal return to the previous page.
                    case "teamCloseBut":
                        if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
                        {
                            PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                            PlayerOpenFucHelp.newLeadTxt.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                            Destroy(PlayerOpenFucHelp.newCopyBtn);
                            GetExcelLocalStruct.newleaedObject.SetActive(true);
                            PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                            // Lead step 31 becomes -1, any other step just goes up by one; the
                            // step was already saved to PlayerPrefs above.
                            if (GameManager.Instance.NewlbeLeadStruct.currentID == 31)
                            {
                                GameManager.Instance.NewlbeLeadStruct.currentID = -1;
                            }
                            else
                            {
                                GameManager.Instance.NewlbeLeadStruct.currentID++;
                            }
                            HeroPageControl hpPanel = null;
                            // The main hero page is reused when it exists; otherwise it is loaded
                            // and given an enabled HeroPageControl.
                            if(GetExcelLocalStruct.currrentMainObject!=null)
                            {
                                GetExcelLocalStruct.currrentMainObject.SetActive(true);
                                hpPanel = GetExcelLocalStruct.currrentMainObject.GetComponent<HeroPageControl>();
                            }
                            else
                            {
                                GameObject hp = LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera").transform);
                                if (hp.GetComponent<HeroPageControl>() == null)
                                {
                                    hp.AddComponent<HeroPageControl>();
                                }
                                else if (!hp.GetComponent<HeroPageControl>().enabled)
                                {
                                    hp.GetComponent<HeroPageControl>().enabled = true;
                                }
                                hpPanel = hp.GetComponent<HeroPageControl>();
                            }

                            // Steps -1 and 49 point the next lead at the main page's equipment or
                            // activity button; other steps keep the current lead target.
                            if (GameManager.Instance.NewlbeLeadStruct.currentID == -1)
                            {
                                GetExcelLocalStruct.newleaedObject = GameObject.Find(hpPanel.equip_btn_path);
                                hpPanel.SetNewlbeLeadNews(GetExcelLocalStruct.newleaedObject, GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
                            }
                            else if (GameManager.Instance.NewlbeLeadStruct.currentID == 49)
                            {
                                GetExcelLocalStruct.newleaedObject = GameObject.Find(hpPanel.activity_btn_path);
                                hpPanel.SetNewlbeLeadNews(GetExcelLocalStruct.newleaedObject, GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
                            }
                            // Hides whichever object newleaedObject now refers to.
                            GetExcelLocalStruct.newleaedObject.SetActive(false);
                            if ( GameManager.Instance.NewlbeLeadStruct.currentID == 32)
                            {
                                PlayerOpenFucHelp.newCopyBtn.transform.localPosition = new Vector3(359,-160,0);
                            }
                            else if (GameManager.Instance.NewlbeLeadStruct.currentID == 49)
                            {
                                SetBoxColliderActive("HeroPanel(Clone)", false);
                            }
                            HeroCommonFunctions.ReleaseHeroMode(copyHero);
                            Destroy(this.gameObject);
                        }
                        else if (FunctionGuideControl.guidePage && (FunctionGuideControl.guideStep == 27) && (FunctionGuideControl.guideType == 4) || ((FunctionGuideControl.guideStep == 10) && (FunctionGuideControl.guideType == 2)))
                        {
                            SendFunctionGuide();
                        }
                        else
                        {
                            // An enemy view, or a waiting enemy page, is shown again; otherwise
                            // lastPage, or the hero container page when lastPage is null.
                            if (!CommonFunctionControl.isPlayerOwn)
                            {
                                CommonFunctionControl.seeEnemyPage.SetActive(true);
                                CommonFunctionControl.seeEnemyPage = null;
                            }
                            else if (CommonFunctionControl.seeEnemyPage != null)
                            {
                                CommonFunctionControl.seeEnemyPage.SetActive(true);
                                CommonFunctionControl.seeEnemyPage = null;
                            }
                            else if (lastPage == null)
                            {
                                GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroContainerPanel", "HeroContainerPanel");
                            }
                            else
                            {
                                lastPage.SetActive(true);
                            }
                            HeroCommonFunctions.ReleaseHeroMode(copyHero);
                            Destroy(this.gameObject);
                        }
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        break;
                    // Clicking a tab other than the open one highlights it, moves the fate button,
                    // destroys the current panel and creates the new one; clicking the open tab
                    // only plays the second click sound.
                    case "teamTypeBut":
                        if (CurrentPannel.name != "TeamContents")
                        {
                            fateBtn.transform.localPosition = new Vector3(-396, 187, 0);
                            ChangeBtnBack(btn, 11);
                            Destroy(CurrentPannel);
                            CreateChildPanel("Prefabs/HeroContersPage/Heroteam/TeamContents", "TeamContents", this.gameObject);
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        }
                        else
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                        }
                        break;
                    case "teamSkillBut":
                        if (CurrentPannel.name != "SkillContents")
                        {
                            // During the lead the highlighted object is the lead target rather
                            // than the clicked button, and the lead step is saved and advanced.
                            if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
                            {
                                PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                                PlayerOpenFucHelp.newLeadTxt.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                                Destroy(PlayerOpenFucHelp.newCopyBtn);
                                GetExcelLocalStruct.newleaedObject.SetActive(true);
                                ChangeBtnBack(GetExcelLocalStruct.newleaedObject, 11);
                                PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                                GameManager.Instance.NewlbeLeadStruct.currentID++;
                                ChannelManager.Instance.profilerTool.FinishStoryLevel(ProfilerTools.NewHandStoryLevel.Story24);
                                ChannelManager.Instance.profilerTool.StartStoryLevel(ProfilerTools.NewHandStoryLevel.Story25);
                            }
                            else
                            {
                                ChangeBtnBack(btn, 11);
                            }
                            fateBtn.transform.localPosition = new Vector3(-396, 187, 0);
                            Destroy(CurrentPannel);
                            CreateChildPanel("Prefabs/HeroContersPage/HeroSkill/SkillContents", "SkillContents", this.gameObject);
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        }
                        else
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                        }

                        break;
                    case "teamRuneBut":
                        if (CurrentPannel.name != "SignContents")
                        {
                            // At guide type 4 step 24 with the guide page open, the tab is not
                            // switched here; the success handler opens it when step 25 comes back.
                            if ((FunctionGuideControl.guideStep == 24) && (FunctionGuideControl.guideType == 4) && (FunctionGuideControl.guidePage != null))
                            {
                                LoadNetWork();
                                GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, (FunctionGuideControl.guideStep) + 1);
                            }
                            else
                            {
                                fateBtn.transform.localPosition = new Vector3(-396, 187, 0);
                                ChangeBtnBack(btn, 11);
                                Destroy(CurrentPannel);
                                CreateChildPanel("Prefabs/HeroContersPage/HeroSign/SignContents", "SignContents", this.gameObject);
                            }
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        }
                        else
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                        }
                        break;
                    case "teamStarBut":
                        if (CurrentPannel.name != "StarContents")
                        {
                            // At guide type 2 step 8 the star tab opens from the success handler
                            // at step 9 instead of here.
                            if ((FunctionGuideControl.guideStep == 8) && (FunctionGuideControl.guideType == 2))
                            {
                                starTreeEvent_9_2();
                            }
                            else
                            {
                                fateBtn.transform.localPosition = new Vector3(-66, 187, 0);
                                ChangeBtnBack(btn, 11);
                                Destroy(CurrentPannel);
                                CreateChildPanel("Prefabs/HeroContersPage/HeroStar/StarContents", "StarContents", this.gameObject);
                            }
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        }
                        else
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                        }
                        break;
                    // Slot clicks open either the equipment page or the change page; slot 1 also
                    // advances the new-player lead.
                    case "equip1":
                        EquipWearChange(1, herostruct.equip1, equip1RedPoint);
                        if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
                        {
                            PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                            GameManager.Instance.NewlbeLeadStruct.currentID++;
                            PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                            PlayerOpenFucHelp.newLeadTxt.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                            Destroy(PlayerOpenFucHelp.newCopyBtn);
                            ChannelManager.Instance.profilerTool.FinishStoryLevel(ProfilerTools.NewHandStoryLevel.Story22);
                            ChannelManager.Instance.profilerTool.StartStoryLevel(ProfilerTools.NewHandStoryLevel.Story23);
                        }
                        break;
                    case "equip2":
                        EquipWearChange(2, herostruct.equip2, equip2RedPoint);
                        break;
                    case "equip3":
                        EquipWearChange(3, herostruct.equip3, equip3RedPoint);
                        break;
                    case "equip4":
                        EquipWearChange(4, herostruct.equip4, equip4RedPoint);
                        break;
                    case "equip5":
                        EquipWearChange(5, herostruct.equip5, equip5RedPoint);
                        break;
                    case "equip6":
                        EquipWearChange(6, herostruct.equip6, equip6RedPoint);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Spotlights the star tab for guide type 2 step 8, only when the guide page type is StarTree.
    /// </summary>
    void starTreeEvent_9_1()
    {
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.StarTree)
        {
            XTool.XDebug.Log("current step:" + FunctionGuideControl.guideStep);
            if ((FunctionGuideControl.guideType == 2) && (FunctionGuideControl.guideStep == 8))
            {
                FunctionGuideControl.guideBtn = GameObject.Find("HeroTeamRightButs/teamStarBut");
                GameObject guidePanel = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(50, -167, 0), new Vector3(0, 0, 0), new Vector3(-85, 253, 0));
                UIEventListener.Get(guidePanel).onClick = BtnEventControl;
            }
        }
    }

    /// <summary>
    /// Requests step 9 for guide type 2; the star tab opens when that update succeeds.
    /// </summary>
    void starTreeEvent_9_2()
    {
        if ((FunctionGuideControl.guideType == 2) && (FunctionGuideControl.guideStep == 8))
        {
            LoadNetWork();
            GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, (FunctionGuideControl.guideStep) + 1);
        }
    }

    /// <summary>
    /// Spotlights the star tab with a different overlay layout for guide type 2 step 11, only on
    /// the StarTree guide page.
    /// </summary>
    void starTreeEvent_11_1()
    {
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.StarTree)
        {
            XTool.XDebug.Log("current step:" + FunctionGuideControl.guideStep);
            if ((FunctionGuideControl.guideType == 2) && (FunctionGuideControl.guideStep == 11))
            {
                FunctionGuideControl.guideBtn = GameObject.Find("HeroTeamRightButs/teamStarBut");
                GameObject guidePanel = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(315, 0, 0), new Vector3(0, 40, 0), new Vector3(-350, -220, 0));
                UIEventListener.Get(guidePanel).onClick = BtnEventControl;
            }
        }
    }

    /// <summary>
    /// An empty slot (id 0) leaves for the equipment page, destroying this one; a filled slot opens
    /// the change page on top of this one.
    /// </summary>
    void EquipWearChange(int pos, int equipID,bool isCreatRed)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
        if (equipID == 0)
        {
            GetExcelLocalStruct.isWearHeroToEquip = true;
            ClotheEquip(pos);
        }
        else
        {
            EnterEquipChangePage(pos,equipID,isCreatRed);
        }
    }

    /// <summary>
    /// Records the slot and the worn item's id in shared state, flags the open tab, then tells the
    /// change page it came from here and whether the item can be upgraded.
    /// </summary>
    void EnterEquipChangePage(int position,int equipId,bool iscreatRed)
    {
        setDifferentPageBool();
        if (CurrentPannel.name == "TeamContents")
        {
            GetExcelLocalStruct.isClosingEquip = true;
        }
        else if (CurrentPannel.name == "SkillContents")
        {
            GetExcelLocalStruct.skillClothEquip = true;
        }
        else if (CurrentPannel.name == "StarContents")
        {
            GetExcelLocalStruct.starClothEquip = true;
        }
        else if (CurrentPannel.name == "SignContents")
        {
            GetExcelLocalStruct.signClothEquip = true;
        }
        GetExcelLocalStruct.heroEquipPos = position;
        GameManager.Instance.UserInfo.equipOutStruct = equipId;
        equipChangeSeting equipChangePageCtrl = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/EquipChange/EquipChangePanel", "EquipChangePanel").GetComponent<equipChangeSeting>();
        equipChangePageCtrl.IsEquipChangePage = true;
        equipChangePageCtrl.isCreatRedPoint = iscreatRed;
    }

    /// <summary>
    /// Opens the equipment list to pick an item for slot pos, then releases the model copy and
    /// destroys this page.
    /// </summary>
    void ClotheEquip(int pos)
    {
        setDifferentPageBool();
        switch (CurrentPannel.name)
        {
            case "TeamContents":
                GetExcelLocalStruct.isClosingEquip = true;
                break;
            case "SkillContents":
                GetExcelLocalStruct.skillClothEquip = true;
                break;
            case "StarContents":
                GetExcelLocalStruct.starClothEquip = true;
                break;
            case "SignContents":
                GetExcelLocalStruct.signClothEquip = true;
                break;
        }
        GetExcelLocalStruct.isGetEquipInfo = true;
        GetExcelLocalStruct.heroEquipPos = pos;
        GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/EquipPanel", "EquipPanel");
        HeroCommonFunctions.ReleaseHeroMode(copyHero);
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Resets the four tabs to the plain sprite with depths 5, 4, 3 and 2, then gives btn the
    /// highlighted sprite at the given depth; callers pass 11, which puts it above the others. btn
    /// needs a "Background" child.
    /// </summary>
    void ChangeBtnBack(GameObject btn, int depth)
    {
        UISprite sprite1 = BtnProperty.transform.FindChild("Background").GetComponent<UISprite>();
        sprite1.spriteName = "rune wear_icon_tbl";
        sprite1.depth = 5;
        UISprite sprite2 = BtnSkill.transform.FindChild("Background").GetComponent<UISprite>();
        sprite2.spriteName = "rune wear_icon_tbl";
        sprite2.depth = 4;
        UISprite sprite3 = BtnStar.transform.FindChild("Background").GetComponent<UISprite>();
        sprite3.spriteName = "rune wear_icon_tbl";
        sprite3.depth = 3;
        UISprite sprite4 = BtnRune.transform.FindChild("Background").GetComponent<UISprite>();
        sprite4.spriteName = "rune wear_icon_tbl";
        sprite4.depth = 2;
        UISprite sprite5 = btn.transform.FindChild("Background").GetComponent<UISprite>();
        sprite5.spriteName = "rune wear_icon_tbh";
        sprite5.depth = depth;
    }

    /// <summary>
    /// Each tab button must have a "redPoint" child, or the lookups below fail.
    /// </summary>
    void GetRigntBtns()
    {
        BtnProperty = FindObjectWithPath(CommonRigntBtnPath + "teamTypeBut");
        BtnSkill = FindObjectWithPath(CommonRigntBtnPath + "teamSkillBut");
        BtnRune = FindObjectWithPath(CommonRigntBtnPath + "teamRuneBut");
        BtnStar = FindObjectWithPath(CommonRigntBtnPath + "teamStarBut");
        BtnClose = FindObjectWithPath(CommonRigntBtnPath + "teamCloseBut");

        btnproRedPoint = BtnProperty.transform.FindChild("redPoint").gameObject;
        btnskillRed = BtnSkill.transform.FindChild("redPoint").gameObject;
        btnstarRed = BtnStar.transform.FindChild("redPoint").gameObject;
        btnruneRed = BtnRune.transform.FindChild("redPoint").gameObject;
    }
}
