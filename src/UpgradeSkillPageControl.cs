/*
 * Runs a skill upgrade panel. It shows a target skill with its current and next-level bonus, lets
 * the player fill up to five material slots (Skill1 to Skill5) from a scrollable list of
 * candidates, and shows a success rate and a gold cost computed from those picks. Awake caches the
 * game manager, the factor table, the scroll frame and the item prefab. Start wires the buttons,
 * zeroes the labels, empties the slots and begins polling the page label. Candidates live in
 * skillRankId, which GetAssistSkillList and skillRankByGradeAndAbility fill, and picked material
 * lives in SelectSkill. ShowTheSkillMessage depends on SetExtraList having filled ExtraById.
 * Clicking Upgrade sends a gift-skill or regular request depending on
 * GetExcelLocalStruct.isUpHeroGiftkill, and the success callback stores the returned grade, drops
 * the used material and redraws the page.
 */
using Common.Audio;
using GameData;
using lolprotocol;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UpgradeSkillPageControl : GameBehaviour
{
    /// <summary>
    /// Local skill table, loaded lazily from myGameManager.LocalSkill by skillRankByGradeAndAbility
    /// or ShowTheSkillMessage. The index helpers dereference it, so one of those two must run
    /// before any lookup.
    /// </summary>
    private PBSkill localSkillInfo;
    /// <summary>
    /// Factor table read in Awake. getWinRatFactor and getExpendCoinsFactor search its fatoritem
    /// entries by ID and fall back to 1 when nothing matches.
    /// </summary>
    private PBFator localFactorInfo;
    /// <summary>
    /// Grade of the skill being upgraded, set by ShowTheSkillMessage. It is the divisor in the rate
    /// formula and a multiplier in the cost formula, and an Upgrade click is refused when it is 15
    /// or more.
    /// </summary>
    public int upgradeSkillgrade;
    /// <summary>
    /// Player-skill ID of the target. It is left out of the assist list when nonzero and is sent
    /// with the regular upgrade request.
    /// </summary>
    public int upgradeId;
    /// <summary>
    /// Set to true by every successful server reply. Return reads it to decide whether the skill
    /// page must rebuild its lists.
    /// </summary>
    public bool isUpgrade;
    /// <summary>
    /// Index into the hero's giftskill list. In gift-skill mode it drives the display, the rate and
    /// cost factors, the success check and the request.
    /// </summary>
    public int giftSkillIndex;
    /// <summary>
    /// Maps property type IDs to label text. It stays empty until SetExtraList runs, and
    /// setSkillMessageWhenUpgrade indexes it directly, so a type with no key throws
    /// KeyNotFoundException.
    /// </summary>
    Dictionary<int, string> ExtraById = new Dictionary<int, string>();
    /// <summary>
    /// Every path below is an absolute scene path for GameObject.Find, so each only resolves while
    /// the panel instance named SkillUpgradePanel(Clone) is in the scene.
    /// </summary>
    string skillname_path = "SkillUpgradePanel(Clone)/FramePanel/Frame/Frame1/SkillMessage/SkillName";
    string adornnum_path = "SkillUpgradePanel(Clone)/FramePanel/Frame/Frame1/SkillMessage/AdornNum";
    string iconpicture_path = "SkillUpgradePanel(Clone)/FramePanel/Frame/Frame1/SkillMessage/Icon/Picture";
    string iconbase_path = "SkillUpgradePanel(Clone)/FramePanel/Frame/Frame1/SkillMessage/Icon/Base";
    string iconskillgrade_path = "SkillUpgradePanel(Clone)/FramePanel/Frame/Frame1/SkillMessage/Icon/SkillGrade";
    string skillgrade_path = "SkillUpgradePanel(Clone)/FramePanel/Frame/Frame1/SkillMessage/Gradenum";
    string propertynum_path = "SkillUpgradePanel(Clone)/FramePanel/Frame/Frame1/SkillMessage/Propertynum";
    string currentgradenum_path = "SkillUpgradePanel(Clone)/FramePanel/Frame/Frame1/SkillMessage/CurrentGradeNum";
    string nextgradenum_path = "SkillUpgradePanel(Clone)/FramePanel/Frame/Frame1/SkillMessage/NextGradeNum";
    string winratenum_path = "SkillUpgradePanel(Clone)/FramePanel/Frame/Frame1/ExpendSkill/WinAndExpend/WinRateNum";
    string expendcoinnum_path = "SkillUpgradePanel(Clone)/FramePanel/Frame/Frame1/ExpendSkill/WinAndExpend/ExpendCoinNum";
    /// <summary>
    /// A slot number 1 to 5 is appended to reach each material slot. The slot's MarkMessage.Id
    /// holds the skill ID placed there, or 0 when the slot is empty.
    /// </summary>
    string skillSelect_path = "SkillUpgradePanel(Clone)/FramePanel/Frame/Frame1/ExpendSkill/Skill";
    string cancel_btn_path = "SkillUpgradePanel(Clone)/FramePanel/Frame/Frame1/Cancel";
    string upgrade_btn_path = "SkillUpgradePanel(Clone)/FramePanel/Frame/Frame1/Upgrade";
    string return_btn_path = "SkillUpgradePanel(Clone)/FramePanel/Frame/Return";
    string frame_path = "SkillUpgradePanel(Clone)/FramePanel/Frame/Frame2/Parent";
    string scrollBar_path = "SkillUpgradePanel(Clone)/FramePanel/Frame/Frame2/Scroll Bar";
    string page_path = "SkillUpgradePanel(Clone)/FramePanel/Frame/Frame2/PageLabel";
	
    /// <summary>
    /// Ordered candidate list handed to the scroll view. NotEquipSkillInScrollView counts four
    /// entries per page when computing pageTotal.
    /// </summary>
    public PBUserSkil skillRankId = new PBUserSkil();
    /// <summary>
    /// Material skills picked for the upgrade. They are sent with the request and removed from the
    /// player's skill list after any success reply.
    /// </summary>
    public PBUserSkil SelectSkill = new PBUserSkil();
    /// <summary>
    /// Unequipped skills other than the target, filled by GetAssistSkillList and then sorted into
    /// skillRankId.
    /// </summary>
    public PBUserSkil AssistSkill = new PBUserSkil();
    /// <summary>
    /// Number of filled slots. Slots 1 to selectNum stay contiguous because onClickSkillEffect
    /// shifts later slots down. Update uses it for the Cancel sprite, and the Upgrade sprite
    /// follows it too.
    /// </summary>
    public int selectNum;
    public bool isAllSkill=true;
    private GameObject scrollView;
    /// <summary>
    /// Zero-based page the scroll view opens on. It is computed in NotEquipSkillInScrollView and
    /// added back into the offset in SetPageNum.
    /// </summary>
    public int startPageNum;
    public UILabel pageLabel;
    private int pageTotal;
    /// <summary>
    /// Local y of the scroll view right after it was built. SetPageNum measures scroll distance
    /// from this value.
    /// </summary>
    private float start_y;
    /// <summary>
    /// One-based page requested for the next rebuild, where 0 means the first page.
    /// onClickSkillEffect resets it to 0.
    /// </summary>
    public int selectPageNum;
    public GameObject skillPage;
    /// <summary>
    /// Four sprite names indexed by skill Type minus 1, so Type must be 1 to 4 wherever it is used.
    /// </summary>
    private string[] gradeframe;
    private GameManager myGameManager;
    private Transform frame;
    private GameObject upgradeSkillGroup;
    /// <summary>
    /// Rebuilds AssistSkill from the player's skill list, keeping only entries with Dress 0 and,
    /// when upgradeId is nonzero, also dropping the target. Example: IDs 5 (Dress 0), 6 (Dress 1)
    /// and 7 (Dress 0) with upgradeId 7 leave only 5.
    /// </summary>
    public void GetAssistSkillList()
    {
        PBUserSkil currentSkillInfo = GameManager.Instance.SkillInfo;
        // Clearing first stops repeated calls from piling up duplicate entries.
        this.AssistSkill.SkillList.Clear();
        for (int i = 0; i < currentSkillInfo.SkillList.Count; i++)
        {
            if (this.upgradeId != 0)
            {
                if (currentSkillInfo.SkillList[i].Dress == 0 && currentSkillInfo.SkillList[i].ID != this.upgradeId)
                {
                    this.AssistSkill.SkillList.Add(currentSkillInfo.SkillList[i]);
                }
            }
            else
            {
                if (currentSkillInfo.SkillList[i].Dress == 0)
                {
                    this.AssistSkill.SkillList.Add(currentSkillInfo.SkillList[i]);
                }
            }
        }
    }
    /// <summary>
    /// Caches the references the rest of the class uses. The Find calls need the panel hierarchy to
    /// be in the scene already when this object is created.
    /// </summary>
    void Awake()
    {
        this.InitGameManager(GameManager.Instance);
        localFactorInfo = myGameManager.LocalFator;
        frame = GameObject.Find(frame_path).transform;
        upgradeSkillGroup = Resources.Load("Prefabs/SkillSystem/Group", typeof(GameObject)) as GameObject;
        pageLabel = GameObject.Find(page_path).GetComponent<UILabel>();
        selectNum = 0;
        // The order matches Type 1 to 4, which callers index as Type minus 1.
        gradeframe = new string[] { "prop_icon_baikuang2", "prop_icon_lvkuang2", "prop_icon_lankuang2", "prop_icon_zikuang2" };
    }
    /// <summary>
    /// With selectNum at 0, the two set calls write "0%" and "0". Each slot is then emptied before
    /// the page-label polling starts.
    /// </summary>
    void Start()
    {
        AddAllButton();
        setWinRatNumber();
        setExpendCoinsNumber();
        // Passing 0 as the ID makes getItemIdByID return 0 unless a player skill has ID 0, so each
        // slot takes the empty branch: no icon, placeholder shown, collider off.
        setSelectedSkill(1, 0);
        setSelectedSkill(2, 0);
        setSelectedSkill(3, 0);
        setSelectedSkill(4, 0);
        setSelectedSkill(5, 0);
        // Runs SetPageNum immediately and then every 0.2 seconds. That method does nothing until a
        // scroll view has been built.
        InvokeRepeating("SetPageNum", 0, 0.2f);
    }
    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }
    /// <summary>
    /// Drops the cached references, then asks Unity to unload assets that are no longer referenced,
    /// such as the loaded item prefab.
    /// </summary>
    void OnDestroy()
    {
        XTool.XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }


    private void ClearAll()
    {
        localSkillInfo = null;
        localFactorInfo = null;
        ExtraById = null;
        skillRankId = null;
        AssistSkill = null;
        scrollView = null;
        pageLabel = null;
        skillPage = null;
        gradeframe = null;
        myGameManager = null;
        frame = null;
        upgradeSkillGroup = null;
    }
    #region
    /// <summary>
    /// Recursively puts every descendant of _effect on layer 14. The root itself is not changed, so
    /// the caller sets its layer separately.
    /// </summary>
    private void SetEffectLayer(Transform _effect)
    {
        for (int i = 0; i < _effect.childCount; i++)
        {
            _effect.GetChild(i).gameObject.layer = 14;
            SetEffectLayer(_effect.GetChild(i));
        }
    }
    /// <summary>
    /// Coroutine that must be started with StartCoroutine. It shows an overlay under the UI camera
    /// and places the effect prefab inside it. It calls SetBoxColliderActive on the panel with
    /// false, waits one second, calls it with true, and then destroys the overlay and the effect.
    /// </summary>
    IEnumerator AddUpgradeEffect()
    {
        GameObject background = LoadPrefab("Prefabs/PropPage/OpenBoxPanel", GameObject.Find("UI Root/Camera").transform);
        GameObject prefab =  Resources.Load("Common/t_upgrade_01/t_upgrade_01") as GameObject;
        GameObject Effect = UnityEngine.Object.Instantiate(prefab) as GameObject;
        Effect.layer = 14;
        SetEffectLayer(Effect.transform);
        // Reparenting happens after the layer changes. Zeroing localPosition afterwards centres
        // the effect on the overlay.
        Effect.transform.parent = background.transform;
        Effect.transform.localPosition = Vector3.zero;
        SetBoxColliderActive("SkillUpgradePanel(Clone)", false);
        yield return new WaitForSeconds(1f);
        SetBoxColliderActive("SkillUpgradePanel(Clone)", true);
        UnityEngine.Object.Destroy(background);
		UnityEngine.Object.Destroy(Effect);
    }
    #endregion
    #region SkillMessage
    /// <summary>
    /// Handles server replies for both kinds of upgrade. Success is judged by comparing the
    /// returned level with the grade stored locally before that grade is overwritten. Example:
    /// stored grade 3 and reply level 4 plays the effect, while a reply level of 3 shows the
    /// failure prompt. In both outcomes the new level is stored, the page is redrawn, the selected
    /// material is removed from the player's list, SelectSkill is cleared and the affected hero is
    /// saved.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        // Set for every reply name, including ones that fall into the default branch.
        this.isUpgrade = true;
        switch (name)
        {
            case NET_MSG_NAME.UPGRADE_SKILL:
                selectNum = 0;
                // The comparison must run before the loop below writes the new grade, or the two
                // values would always be equal. getGradeById returns 0 for an ID it cannot find,
                // so an unknown ID with a level above 0 counts as success.
                if (packet.body.actorList.baseInfo != null && packet.body.actorList.skillInfo != null && getGradeById(packet.body.actorList.skillInfo.skillList[0].id) < packet.body.actorList.skillInfo.skillList[0].skilllv)
                {
                    Debug.Log("升级成功");
                        StartCoroutine(AddUpgradeEffect());
                }
                else
                {
                    Debug.Log("升级失败");
                    GameObject errorPanel = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", gameObject.transform);
					errorPanel.GetComponent<ErrorPromptControl>().initErrorControl(gameObject, ErrorType.warning, ERRNO.CE_UPGRADE_SKILL_FAIL);
                }
                // Writes the returned level into the shared player skill list so that other pages
                // read the new grade.
                for (int j = 0; j < myGameManager.SkillInfo.SkillList.Count; j++)
                {
                      if (myGameManager.SkillInfo.SkillList[j].ID == packet.body.actorList.skillInfo.skillList[0].id)
                      {
                          myGameManager.SkillInfo.SkillList[j].Grade = packet.body.actorList.skillInfo.skillList[0].skilllv;
                      }
                }
                // Redraws the target at its new grade, recomputes the labels, empties the slots
                // and rebuilds the scroll view.
                refreshPageWhenUpgrade(packet.body.actorList.skillInfo.skillList[0].id, packet.body.actorList.skillInfo.skillList[0].skilllv);
                // Removes each selected material skill from the player's list by matching ID.
                for (int i = 0; i < SelectSkill.SkillList.Count; i++)
                {
                    for (int j = 0; j < myGameManager.SkillInfo.SkillList.Count; j++)
                    {
                        if (myGameManager.SkillInfo.SkillList[j].ID == SelectSkill.SkillList[i].ID)
                        {
                            myGameManager.SkillInfo.SkillList.RemoveAt(j);
                        }
                    }
                }
                this.SelectSkill.SkillList.Clear();
                // Saves only the first hero whose skill1 to skill4 fields contain the upgraded ID,
                // because the break stops the search.
                foreach (var item in myGameManager.HeroInfoList.HeroListInfo)
                {
                    if (item.skill1 == packet.body.actorList.skillInfo.skillList[0].id || item.skill2 == packet.body.actorList.skillInfo.skillList[0].id || item.skill3 == packet.body.actorList.skillInfo.skillList[0].id || item.skill4 == packet.body.actorList.skillInfo.skillList[0].id)
                    {
                        HeroCommonFunctions.SaveLocalHeroData(item);
                        break;
                    }
                }
                break;
            // The hero is looked up through UserInfo.HeroConOutHeroStruct. The stored grade at
            // giftSkillIndex is compared with the level of the first skill of the first hero in
            // the reply.
            case NET_MSG_NAME.GIFTSKILL_UP:
                PBHeroListStruct heroInfo = GetExcelLocalStruct.GetPBHeroListStructByID(myGameManager.UserInfo.HeroConOutHeroStruct);
                if (heroInfo.giftskill[giftSkillIndex].Grade < packet.body.actorList.heroInfo.heroList[0].skill[0].skilllv)
                {
                    Debug.Log("升级成功");
                        StartCoroutine(AddUpgradeEffect());
                }
                else
                {
                    Debug.Log("升级失败");
                    GameObject errorPanel = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", gameObject.transform);
					errorPanel.GetComponent<ErrorPromptControl>().initErrorControl(gameObject, ErrorType.warning, ERRNO.CE_UPGRADE_SKILL_FAIL);
                }
                // Writes the returned level into every gift-skill entry of this hero struct whose
                // ID matches the reply.
                for (int i = 0; i < heroInfo.giftskill.Count; i++)
                {
                    if (heroInfo.giftskill[i].ID == packet.body.actorList.heroInfo.heroList[0].skill[0].id)
                    {
                        heroInfo.giftskill[i].Grade = packet.body.actorList.heroInfo.heroList[0].skill[0].skilllv;
                    }
                }
                refreshPageWhenUpgrade(packet.body.actorList.heroInfo.heroList[0].skill[0].id, packet.body.actorList.heroInfo.heroList[0].skill[0].skilllv);
                for (int i = 0; i < SelectSkill.SkillList.Count; i++)
                {
                    for (int j = 0; j < myGameManager.SkillInfo.SkillList.Count; j++)
                    {
                        if (myGameManager.SkillInfo.SkillList[j].ID == SelectSkill.SkillList[i].ID)
                        {
                            myGameManager.SkillInfo.SkillList.RemoveAt(j);
                        }
                    }
                }
                this.SelectSkill.SkillList.Clear();
                // Looks the hero up again by the same ID and saves that struct.
                HeroCommonFunctions.SaveLocalHeroData(GetExcelLocalStruct.GetPBHeroListStructByID(myGameManager.UserInfo.HeroConOutHeroStruct));
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }
    /// <summary>
    /// Both known message names are ignored with no feedback to the player. Only unknown names are
    /// logged.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.UPGRADE_SKILL:
                break;
            case NET_MSG_NAME.GIFTSKILL_UP:
			break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }
    #endregion
    /// <summary>
    /// Each frame, looks up the Cancel button again and sets its sprite from selectNum, so Cancel
    /// looks active whenever at least one slot is filled.
    /// </summary>
    void Update()
    {
        if (selectNum > 0)
        {
            GameObject.Find(cancel_btn_path).GetComponentInChildren<UISprite>().spriteName = "landing_btn_slv";
        }
        else
        {
            GameObject.Find(cancel_btn_path).GetComponentInChildren<UISprite>().spriteName = "strengt_btn_anniuhui";
        }
    }
    /// <summary>
    /// Fills ExtraById. It uses Add, which throws ArgumentException on an existing key, so it must
    /// run once before any property text is drawn and before ClearAll nulls the map.
    /// </summary>
    public void SetExtraList()
    {
        ExtraById.Add(6, "生命");
        ExtraById.Add(7, "攻击");
        ExtraById.Add(8, "法强");
        ExtraById.Add(9, "物防");
        ExtraById.Add(10, "法抗");
        ExtraById.Add(15, "生命恢复");
        ExtraById.Add(16, "物理穿透");
        ExtraById.Add(17, "法术穿透");
        ExtraById.Add(18, "生命偷取");
        ExtraById.Add(19, "法术吸血");
        ExtraById.Add(20, "暴击概率");
        ExtraById.Add(21, "抗暴概率");
        ExtraById.Add(22, "命中概率");
        ExtraById.Add(23, "闪避概率");
        ExtraById.Add(31, "附加法伤");
        ExtraById.Add(32, "附加真实");
        ExtraById.Add(33, "初始护盾");
        ExtraById.Add(34, "复生系数");
        ExtraById.Add(35, "物理免疫");
        ExtraById.Add(36, "魔法免疫");
        ExtraById.Add(37, "远程抵抗");
        ExtraById.Add(38, "物理抵抗");
        ExtraById.Add(39, "魔法抵抗");
        ExtraById.Add(40, "物理反伤");
        ExtraById.Add(41, "魔法反伤");
    }
    /// <summary>
    /// One click handler for all eight buttons, dispatched on the GameObject name. The scene object
    /// names must match these case labels exactly.
    /// </summary>
    private void ClickButtonEffect(GameObject Button)
    {
        string name = Button.name;
        switch (name)
        {
            case "Upgrade":
                // Whether Upgrade is enabled is read from its sprite name.
                // NotEquipSkillInScrollView and onClickSkillEffect set that name to
                // landing_btn_shuang when selectNum is above 0. Otherwise a different sound plays
                // and nothing is sent.
                if (GameObject.Find(upgrade_btn_path).GetComponentInChildren<UISprite>().spriteName == "landing_btn_shuang")
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    // Grade 15 or above is refused locally, before the gold check.
                    if (upgradeSkillgrade >= 15)
                    {
                        GameObject ErrorPanel = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("Camera").transform);
                        ErrorPanel.GetComponent<ErrorPromptControl>().initErrorControl(gameObject, ErrorType.warning, ERRNO.CE_SKILL_MAX);
                        return;
                    }
                    // The gold cost is parsed back from the label written by setExpendCoinsNumber,
                    // so that label must hold a plain integer or int.Parse throws.
                    int goldNeed = int.Parse(GameObject.Find(expendcoinnum_path).GetComponent<UILabel>().text);
                    if (myGameManager.UserInfo.gold < goldNeed)
                    {
                        GameObject ErrorPanel = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("Camera").transform);
                        ErrorPanel.GetComponent<ErrorPromptControl>().initErrorControl(gameObject, ErrorType.warning, ERRNO.CE_GOLD_LESS);
                        return;
                    }
                    // Gift mode sends the hero ID, the hero item ID,
                    // GetExcelLocalStruct.currentSkillID, the gift skill's ItemId and the
                    // material. Regular mode sends upgradeId, its ItemId and the material.
                    if (GetExcelLocalStruct.isUpHeroGiftkill)
                    {
                        PBHeroListStruct heroInfo = GetExcelLocalStruct.GetPBHeroListStructByID(myGameManager.UserInfo.HeroConOutHeroStruct);
                        myGameManager.NetworkManager.SendUpgradeGiftSkillReq(myGameManager.UserInfo.HeroConOutHeroStruct, heroInfo.itemid, GetExcelLocalStruct.currentSkillID, heroInfo.giftskill[giftSkillIndex].ItemId, this.SelectSkill);
                    }
                    else
                    {
                        // LoadNetWork is called only in the regular branch.
                        LoadNetWork();
                        myGameManager.NetworkManager.SendUpgradeSkillReq(upgradeId, getItemIdByID(upgradeId), SelectSkill);
                    }
                }
                else
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                    return;
                }
                break;
            // When either hero flag is set, this rebuilds the hero common panel with its skill
            // contents child, clears both flags and hands AssistSkill over. Otherwise it
            // reactivates skillPage and, only if a reply has arrived, makes it rebuild its lists
            // for upgradeId. Either way this panel is destroyed.
            case "Return":
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                if (GetExcelLocalStruct.isUpHeroSkill || GetExcelLocalStruct.isUpHeroGiftkill)
                {
                    
                        GameObject currentPagePanel = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                        HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroSkill/SkillContents", "SkillContents", currentPagePanel);
                    GetExcelLocalStruct.isUpHeroSkill = false;
                    GetExcelLocalStruct.isUpHeroGiftkill = false;
                    // This must come after CreateChildPanel, because Find needs the new child to
                    // be in the scene already.
                    GameObject.Find("HeroCommonPanel/HeroTeamContents/SkillContents").GetComponent<SkillContents>().AssistSkill = this.AssistSkill;
                }
                else
                {
                    this.skillPage.SetActive(true);
                    if (this.isUpgrade)
                    {
                        SkillPageControl skillPageControl = this.skillPage.GetComponent<SkillPageControl>();
                        skillPageControl.getAssistSkillList();
                        skillPageControl.skillRankByGradeAndAbility();
                        skillPageControl.upgradeSkillId = this.upgradeId;
                        skillPageControl.RefreahAllSkillMessage();
                    }
                }
                Destroy(this.gameObject);
                break;
            // Empties the slots from the last one down to slot 1. Each call then removes the
            // current last filled slot, so no shifting happens and slot indices stay valid.
            // Example: three picks call onClickSkillEffect for slots 3, 2 and 1.
            case "Cancel":
                if (selectNum > 0)
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    for (int i = selectNum; i > 0; i--)
                    {
                        onClickSkillEffect(GameObject.Find(skillSelect_path + i.ToString()), i);
                    }
                }
                else
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                }
                break;
            // Clicking a filled slot removes that pick. Empty slots have their collider turned off
            // by setSelectedSkill, so they receive no click.
            case "Skill1":
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                onClickSkillEffect(Button, 1);
                break;
            case "Skill2":
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                onClickSkillEffect(Button, 2);
                break;
            case "Skill3":
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                onClickSkillEffect(Button, 3);
                break;
            case "Skill4":
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                onClickSkillEffect(Button, 4);
                break;
            case "Skill5":
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                onClickSkillEffect(Button, 5);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Linear search of skillRankId that reports whether any entry has the given ID.
    /// </summary>
    private bool isContainSkillRankId(int Id)
    {
        for (int i = 0; i < skillRankId.SkillList.Count; i++)
        {
            if (skillRankId.SkillList[i].ID == Id)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Appends AssistSkill entries to skillRankId without clearing it first. Entries are grouped by
    /// Type in the order 4, 3, 2, 1, and within a type sorted by descending Fighting + (Grade - 1)
    /// * UpFig, with ties going to the higher ID. Example: A with Fighting 100, UpFig 10 and Grade
    /// 3 scores 120; B with Fighting 110, UpFig 5 and Grade 2 scores 115; so A comes first. Entries
    /// whose Type is outside 1 to 4 are dropped.
    /// </summary>
    public void skillRankByGradeAndAbility()
    {
        if (localSkillInfo == null)
        {
            localSkillInfo = myGameManager.LocalSkill;
        }
        PBUserSkil skill1 = new PBUserSkil();
        PBUserSkil skill2 = new PBUserSkil();
        PBUserSkil skill3 = new PBUserSkil();
        PBUserSkil skill4 = new PBUserSkil();
        for (int i = 0; i < AssistSkill.SkillList.Count; i++)
        {
            // The table row is found by the skill's ItemId. A miss returns -1, and indexing with
            // -1 throws.
            int index = getSkillIndexWithId(AssistSkill.SkillList[i].ItemId);
            switch (localSkillInfo.skillList[index].Type)
            {
                case 1: skill1.SkillList.Add(AssistSkill.SkillList[i]); break;
                case 2: skill2.SkillList.Add(AssistSkill.SkillList[i]); break;
                case 3: skill3.SkillList.Add(AssistSkill.SkillList[i]); break;
                case 4: skill4.SkillList.Add(AssistSkill.SkillList[i]); break;
                default: break;
            }
        }
        // Running totals split the loop index into per-type ranges. Example: counts of 2, 1, 3 and
        // 0 for types 4, 3, 2 and 1 give bounds 2, 3, 6 and 6, so i = 0 to 1 draws from type 4, i
        // = 2 from type 3 and i = 3 to 5 from type 2.
        int skill4Count = skill4.SkillList.Count;
        int skill43Count = skill4.SkillList.Count + skill3.SkillList.Count;
        int skill432Count = skill4.SkillList.Count + skill3.SkillList.Count + skill2.SkillList.Count;
        int skill4321Count = skill432Count + skill1.SkillList.Count;
        for (int i = 0; i < skill4321Count; i++)
        {
            if (i < skill4Count)
            {
                // This is a selection step. Each pass scans the remaining bucket for the highest
                // score, appends that entry and removes it, so the bucket shrinks by one per outer
                // iteration.
                int maxIndex = 0;
                for (int j = 0; j < skill4.SkillList.Count; j++)
                {
                    int maxId = getSkillIndexWithId(skill4.SkillList[maxIndex].ItemId);
                    int jId = getSkillIndexWithId(skill4.SkillList[j].ItemId);
                    if (localSkillInfo.skillList[maxId].Fighting + (skill4.SkillList[maxIndex].Grade - 1) * localSkillInfo.skillList[maxId].UpFig < localSkillInfo.skillList[jId].Fighting + (skill4.SkillList[j].Grade - 1) * localSkillInfo.skillList[jId].UpFig)
                    {
                        maxIndex = j;
                    }
                    else if (localSkillInfo.skillList[maxId].Fighting + (skill4.SkillList[maxIndex].Grade - 1) * localSkillInfo.skillList[maxId].UpFig == localSkillInfo.skillList[jId].Fighting + (skill4.SkillList[j].Grade - 1) * localSkillInfo.skillList[jId].UpFig && skill4.SkillList[maxIndex].ID < skill4.SkillList[j].ID)
                    {
                        maxIndex = j;
                    }
                }
                skillRankId.SkillList.Add(skill4.SkillList[maxIndex]);
                skill4.SkillList.RemoveAt(maxIndex);
            }
            else if (i >= skill4Count && i < skill43Count)
            {
                int maxIndex = 0;
                for (int j = 0; j < skill3.SkillList.Count; j++)
                {
                    int maxId = getSkillIndexWithId(skill3.SkillList[maxIndex].ItemId);
                    int jId = getSkillIndexWithId(skill3.SkillList[j].ItemId);
                    if (localSkillInfo.skillList[maxId].Fighting + (skill3.SkillList[maxIndex].Grade - 1) * localSkillInfo.skillList[maxId].UpFig < localSkillInfo.skillList[jId].Fighting + (skill3.SkillList[j].Grade - 1) * localSkillInfo.skillList[jId].UpFig)
                    {
                        maxIndex = j;
                    }
                    else if (localSkillInfo.skillList[maxId].Fighting + (skill3.SkillList[maxIndex].Grade - 1) * localSkillInfo.skillList[maxId].UpFig == localSkillInfo.skillList[jId].Fighting + (skill3.SkillList[j].Grade - 1) * localSkillInfo.skillList[jId].UpFig && skill3.SkillList[maxIndex].ID < skill3.SkillList[j].ID)
                    {
                        maxIndex = j;
                    }
                }
                skillRankId.SkillList.Add(skill3.SkillList[maxIndex]);
                skill3.SkillList.RemoveAt(maxIndex);
            }
            else if (i >= skill43Count && i < skill432Count)
            {
                int maxIndex = 0;
                for (int j = 0; j < skill2.SkillList.Count; j++)
                {
                    int maxId = getSkillIndexWithId(skill2.SkillList[maxIndex].ItemId);
                    int jId = getSkillIndexWithId(skill2.SkillList[j].ItemId);
                    if (localSkillInfo.skillList[maxId].Fighting + (skill2.SkillList[maxIndex].Grade - 1) * localSkillInfo.skillList[maxId].UpFig < localSkillInfo.skillList[jId].Fighting + (skill2.SkillList[j].Grade - 1) * localSkillInfo.skillList[jId].UpFig)
                    {
                        maxIndex = j;

                    }
                    else if (localSkillInfo.skillList[maxId].Fighting + (skill2.SkillList[maxIndex].Grade - 1) * localSkillInfo.skillList[maxId].UpFig == localSkillInfo.skillList[jId].Fighting + (skill2.SkillList[j].Grade - 1) * localSkillInfo.skillList[jId].UpFig && skill2.SkillList[maxIndex].ID < skill2.SkillList[j].ID)
                    {
                        maxIndex = j;
                    }
                }
                skillRankId.SkillList.Add(skill2.SkillList[maxIndex]);
                skill2.SkillList.RemoveAt(maxIndex);
            }
            else
            {
                int maxIndex = 0;
                for (int j = 0; j < skill1.SkillList.Count; j++)
                {
                    int maxId = getSkillIndexWithId(skill1.SkillList[maxIndex].ItemId);
                    int jId = getSkillIndexWithId(skill1.SkillList[j].ItemId);
                    if (localSkillInfo.skillList[maxId].Fighting + (skill1.SkillList[maxIndex].Grade - 1) * localSkillInfo.skillList[maxId].UpFig < localSkillInfo.skillList[jId].Fighting + (skill1.SkillList[j].Grade - 1) * localSkillInfo.skillList[jId].UpFig)
                    {
                        maxIndex = j;
                    }
                    else if (localSkillInfo.skillList[maxId].Fighting + (skill1.SkillList[maxIndex].Grade - 1) * localSkillInfo.skillList[maxId].UpFig == localSkillInfo.skillList[jId].Fighting + (skill1.SkillList[j].Grade - 1) * localSkillInfo.skillList[jId].UpFig && skill1.SkillList[maxIndex].ID < skill1.SkillList[j].ID)
                    {
                        maxIndex = j;
                    }
                }
                skillRankId.SkillList.Add(skill1.SkillList[maxIndex]);
                skill1.SkillList.RemoveAt(maxIndex);
            }
        }
    }
    /// <summary>
    /// Returns the row index in the local table whose ID matches, or -1 with an error log. It is
    /// the same search as getIndexWithId apart from the log.
    /// </summary>
    private int getSkillIndexWithId(int id)
    {
        for (int i = 0; i < localSkillInfo.skillList.Count; i++)
        {
            if (localSkillInfo.skillList[i].ID == id)
            {
                return i;
            }
        }
        Debug.LogError("the Skill's  is error");
        return -1;
    }
    /// <summary>
    /// Returns the RatioVal of the factor entry whose ID equals 7 plus the Type of the given table
    /// row, or 1 when there is none. Example: Type 2 looks up ID 9. An index of -1 throws. The
    /// result divides the rate and multiplies the cost.
    /// </summary>
    private float getWinRatFactor(int index)
    {
        for (int i = 0; i < localFactorInfo.fatoritem.Count; i++)
        {
            if (localFactorInfo.fatoritem[i].ID == 7 + localSkillInfo.skillList[index].Type)
            {
                return localFactorInfo.fatoritem[i].RatioVal;
            }
        }
        return 1f;
    }
    /// <summary>
    /// Returns the RatioVal of factor entry 33, or 1 when that entry is absent.
    /// </summary>
    private float getExpendCoinsFactor()
    {
        for (int i = 0; i < localFactorInfo.fatoritem.Count; i++)
        {
            if (localFactorInfo.fatoritem[i].ID == 33)
            {
                return localFactorInfo.fatoritem[i].RatioVal;
            }
        }
        return 1f;
    }
    /// <summary>
    /// Returns the grade from the player's skill list, or 0 when the ID is absent.
    /// </summary>
    public int getGradeById(int id)
    {
        for (int i = 0; i < myGameManager.SkillInfo.SkillList.Count; i++)
        {
            if (myGameManager.SkillInfo.SkillList[i].ID == id)
            {
                return myGameManager.SkillInfo.SkillList[i].Grade;
            }
        }
        return 0;
    }
    /// <summary>
    /// Redraws the page after a reply. ShowTheSkillMessage rebuilds the display and the scroll view
    /// first. Then the slots are marked empty, Upgrade is greyed, the rate and cost are recomputed
    /// with selectNum at 0 (giving "0%" and "0"), and each slot is emptied.
    /// </summary>
    public void refreshPageWhenUpgrade(int _skillId, int _skillGrade)
    {
        ShowTheSkillMessage(_skillId, _skillGrade);
        selectNum = 0;
        GameObject.Find(upgrade_btn_path).GetComponentInChildren<UISprite>().spriteName = "strengt_btn_anniuhui";
        setWinRatNumber();
        setExpendCoinsNumber();
        setSelectedSkill(1, 0);
        setSelectedSkill(2, 0);
        setSelectedSkill(3, 0);
        setSelectedSkill(4, 0);
        setSelectedSkill(5, 0);
    }
    /// <summary>
    /// Removes the pick in slot num. Later slots shift down by one, the last filled slot is
    /// emptied, the skill moves from SelectSkill to the front of skillRankId, the list is rebuilt
    /// at page 1, selectNum drops by one and the labels update. Example: slots holding A, B and C
    /// with slot 1 clicked end as B, C and empty, with A first in the list and selectNum at 2.
    /// </summary>
    private void onClickSkillEffect(GameObject _button, int num)
    {
        int skillId = _button.GetComponent<MarkMessage>().Id;
         GameObject currentBtn = GameObject.Find(skillId.ToString());
        // When num is the last filled slot, there is nothing to shift and only that slot is
        // emptied.
        if (selectNum > num)
        {
            for (int i = num; i < selectNum; i++)
            {
                // Slot i takes the ID read from slot i + 1 before the next iteration overwrites
                // slot i + 1.
                int moveSkillId = GameObject.Find(this.skillSelect_path + (i + 1).ToString()).GetComponent<MarkMessage>().Id;
                this.setSelectedSkill(i, 0);
                this.setSelectedSkill(i, moveSkillId);
            }
            this.setSelectedSkill(selectNum, 0);
        }
        else
        {
            this.setSelectedSkill(num, 0);
        }
        for (int i = 0; i < this.SelectSkill.SkillList.Count; i++)
        {
            if (this.SelectSkill.SkillList[i].ID == skillId)
            {
                // Inserting at index 0 puts the returned skill at the top of the candidate list,
                // on the first page that the reset below opens.
                this.skillRankId.SkillList.Insert(0, this.SelectSkill.SkillList[i]);
                this.SelectSkill.SkillList.RemoveAt(i);
            }
        }
         
        // A value of 0 makes NotEquipSkillInScrollView start at the first page.
        selectPageNum = 0;
        NotEquipSkillInScrollView();
        selectNum--;
        setWinRatNumber();
        setExpendCoinsNumber();
        if (selectNum == 0)
        {
            GameObject.Find(upgrade_btn_path).GetComponentInChildren<UISprite>().spriteName = "strengt_btn_anniuhui";
        }
        else
        {
            GameObject.Find(upgrade_btn_path).GetComponentInChildren<UISprite>().spriteName = "landing_btn_shuang";
        }
    }
    /// <summary>
    /// Returns the table row index by table ID, or -1 without logging. Callers pass the result of
    /// getItemIdByID, so a player skill's ItemId is used as a table ID.
    /// </summary>
    private int getIndexWithId(int id)
    {
        for (int i = 0; i < localSkillInfo.skillList.Count; i++)
        {
            if (localSkillInfo.skillList[i].ID == id)
            {
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// Returns the ID of the first table row with the given icon, or 0 when no row matches.
    /// </summary>
    private int getIdByIcon(int _icon)
    {
        for (int i = 0; i < localSkillInfo.skillList.Count; i++)
        {
            if (localSkillInfo.skillList[i].Icon == _icon)
            {
                return localSkillInfo.skillList[i].ID;
            }
        }
        return 0;
    }
    /// <summary>
    /// Maps a player-skill ID to its ItemId, returning 0 when the ID is missing. setSelectedSkill
    /// treats that 0 as an empty slot.
    /// </summary>
    private int getItemIdByID(int id)
    {
        for (int i = 0; i < myGameManager.SkillInfo.SkillList.Count; i++)
        {
            if (myGameManager.SkillInfo.SkillList[i].ID == id)
            {
                return myGameManager.SkillInfo.SkillList[i].ItemId;
            }
        }
        return 0;
    }
    /// <summary>
    /// Sets the target and its grade, and loads the table if needed. The name, ability, icon, frame
    /// colour and grade-frame sprite come from the gift item in gift mode or from the table row
    /// otherwise. It then writes the property texts, rebuilds the scroll view and recomputes the
    /// rate and cost. Type is used as a 1-based index here, so it must be 1 to 4.
    /// </summary>
    public void ShowTheSkillMessage(int _skillId, int _skillGrade)
    {
        upgradeSkillgrade = _skillGrade;
        upgradeId = _skillId;
        if (localSkillInfo == null)
        {
            localSkillInfo = myGameManager.LocalSkill;
        }
        if (GetExcelLocalStruct.isUpHeroGiftkill)
        {
            PBHeroListStruct heroInfo = GetExcelLocalStruct.GetPBHeroListStructByID(myGameManager.UserInfo.HeroConOutHeroStruct);
            PBSkillItem skillItem = GetExcelLocalStruct.GetGiftSkillItem(heroInfo.giftskill[giftSkillIndex].ItemId);
         
                GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>().value = 0f;
                GameObject.Find(skillname_path).GetComponent<UILabel>().text = skillItem.Name;
                SetLabelColorName(GameObject.Find(skillname_path).GetComponent<UILabel>(),skillItem.Type);
                GameObject.Find(adornnum_path).GetComponent<UILabel>().text = skillItem.Ability.ToString();
                GameObject.Find(iconpicture_path).GetComponent<UISprite>().spriteName = skillItem.Icon.ToString();
                GameObject.Find(iconbase_path).GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[skillItem.Type - 1];
                GameObject.Find(iconskillgrade_path).GetComponent<UISprite>().spriteName = gradeframe[skillItem.Type - 1];
        }
        else
        {
            GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>().value = 0f;
            // Two-step lookup: the player ID gives the ItemId, and the ItemId gives the table row.
            int index = getIndexWithId(getItemIdByID(upgradeId));
            GameObject.Find(skillname_path).GetComponent<UILabel>().text = localSkillInfo.skillList[index].Name;
            SetLabelColorName(GameObject.Find(skillname_path).GetComponent<UILabel>(), localSkillInfo.skillList[index].Type);
            GameObject.Find(adornnum_path).GetComponent<UILabel>().text = localSkillInfo.skillList[index].Ability.ToString();
            GameObject.Find(iconpicture_path).GetComponent<UISprite>().spriteName = localSkillInfo.skillList[index].Icon.ToString();
            GameObject.Find(iconbase_path).GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[localSkillInfo.skillList[index].Type - 1];
            GameObject.Find(iconskillgrade_path).GetComponent<UISprite>().spriteName = gradeframe[localSkillInfo.skillList[index].Type - 1];
        }
        setSkillMessageWhenUpgrade(_skillId, _skillGrade);
        NotEquipSkillInScrollView();
        setWinRatNumber();
        setExpendCoinsNumber();
    }
    /// <summary>
    /// Writes the grade and the bonus at the current and next grade, where the value at grade g is
    /// base + UpProVal * (g - 1). Example: base 0.05 with UpProVal 0.01 at grade 3 gives about 7%
    /// now and about 8% next. Base 100 with UpProVal 20 gives 140 and 160. When both base fields
    /// are 0, none of these texts are rewritten.
    /// </summary>
    private void setSkillMessageWhenUpgrade(int _skillId, int _skillGrade)
    {
        if (GetExcelLocalStruct.isUpHeroGiftkill)
        {
            GameObject.Find(skillgrade_path).GetComponent<UILabel>().text = _skillGrade.ToString();
            PBHeroListStruct heroInfo = GetExcelLocalStruct.GetPBHeroListStructByID(myGameManager.UserInfo.HeroConOutHeroStruct);
            PBSkillItem skillItem = GetExcelLocalStruct.GetGiftSkillItem(heroInfo.giftskill[giftSkillIndex].ItemId);
            // TigerType 0 uses the flat property fields. Any other value delegates to
            // GetGiftSkillAddProperty, once at the current grade and once at grade + 1.
            if (skillItem.TigerType == 0)
            {
                if (skillItem.AddProVal != 0)
                {
                    // Percent or plain form is chosen by whether the base value's string contains
                    // a decimal point: 0.5 is shown as a percent and 2 as a plain number. The
                    // computed value is multiplied by 100 before display.
                    if ((skillItem.AddProVal).ToString().Contains("."))
                    {
                        GameObject.Find(propertynum_path).GetComponent<UILabel>().text = ExtraById[skillItem.AddProType] + ((skillItem.AddProVal + skillItem.UpProVal * (_skillGrade - 1)) * 100f).ToString() + "%";
                        GameObject.Find(currentgradenum_path).GetComponent<UILabel>().text = ExtraById[skillItem.AddProType] + ((skillItem.AddProVal + skillItem.UpProVal * (_skillGrade - 1)) * 100f).ToString() + "%";
                        GameObject.Find(nextgradenum_path).GetComponent<UILabel>().text = ExtraById[skillItem.AddProType] + ((skillItem.AddProVal + skillItem.UpProVal * _skillGrade) * 100f).ToString() + "%";
                    }
                    else
                    {
                        GameObject.Find(propertynum_path).GetComponent<UILabel>().text = ExtraById[skillItem.AddProType] + (skillItem.AddProVal + skillItem.UpProVal * (_skillGrade - 1)).ToString();
                        GameObject.Find(currentgradenum_path).GetComponent<UILabel>().text = ExtraById[skillItem.AddProType] + (skillItem.AddProVal + skillItem.UpProVal * (_skillGrade - 1)).ToString();
                        GameObject.Find(nextgradenum_path).GetComponent<UILabel>().text = ExtraById[skillItem.AddProType] + (skillItem.AddProVal + skillItem.UpProVal * _skillGrade).ToString();
                    }
                }
                else if (skillItem.AddProRat != 0)
                {
                    GameObject.Find(propertynum_path).GetComponent<UILabel>().text = ExtraById[skillItem.AddProType] + ((skillItem.AddProRat + skillItem.UpProVal * (_skillGrade - 1)) * 100f).ToString() + "%";
                    GameObject.Find(currentgradenum_path).GetComponent<UILabel>().text = ExtraById[skillItem.AddProType] + ((skillItem.AddProRat + skillItem.UpProVal * (_skillGrade - 1)) * 100f).ToString() + "%";
                    GameObject.Find(nextgradenum_path).GetComponent<UILabel>().text = ExtraById[skillItem.AddProType] + ((skillItem.AddProRat + skillItem.UpProVal * _skillGrade) * 100f).ToString() + "%";
                }
            }
            else
            {
                GameObject.Find(propertynum_path).GetComponent<UILabel>().text = GetGiftSkillAddProperty(skillItem, _skillGrade);
                GameObject.Find(currentgradenum_path).GetComponent<UILabel>().text = GetGiftSkillAddProperty(skillItem, _skillGrade);
                GameObject.Find(nextgradenum_path).GetComponent<UILabel>().text = GetGiftSkillAddProperty(skillItem, _skillGrade + 1);
            }
            GameObject.Find(skillgrade_path).GetComponent<UILabel>().text = _skillGrade.ToString();
        }
        else
        {
            int index = getIndexWithId(getItemIdByID(_skillId));
            GameObject.Find(skillgrade_path).GetComponent<UILabel>().text = _skillGrade.ToString();
            // In regular mode the property name goes into the child label Property with a colon,
            // and propertynum holds only the number. The current and next labels carry the name
            // prefix themselves.
            GameObject.Find(propertynum_path + "/Property").GetComponent<UILabel>().text = ExtraById[localSkillInfo.skillList[index].AddProType] + ":";
            if (localSkillInfo.skillList[index].AddProVal != 0)
            {
                if ((localSkillInfo.skillList[index].AddProVal).ToString().Contains("."))
                {
                    GameObject.Find(propertynum_path).GetComponent<UILabel>().text = ((localSkillInfo.skillList[index].AddProVal + localSkillInfo.skillList[index].UpProVal * (_skillGrade - 1)) * 100f).ToString() + "%";
                    GameObject.Find(currentgradenum_path).GetComponent<UILabel>().text = ExtraById[localSkillInfo.skillList[index].AddProType] + ((localSkillInfo.skillList[index].AddProVal + localSkillInfo.skillList[index].UpProVal * (_skillGrade - 1)) * 100f).ToString() + "%";
                    GameObject.Find(nextgradenum_path).GetComponent<UILabel>().text = ExtraById[localSkillInfo.skillList[index].AddProType] + ((localSkillInfo.skillList[index].AddProVal + localSkillInfo.skillList[index].UpProVal * _skillGrade) * 100f).ToString() + "%";
                }
                else
                {
                    GameObject.Find(propertynum_path).GetComponent<UILabel>().text = (localSkillInfo.skillList[index].AddProVal + localSkillInfo.skillList[index].UpProVal * (_skillGrade - 1)).ToString();
                    GameObject.Find(currentgradenum_path).GetComponent<UILabel>().text = ExtraById[localSkillInfo.skillList[index].AddProType] + (localSkillInfo.skillList[index].AddProVal + localSkillInfo.skillList[index].UpProVal * (_skillGrade - 1)).ToString();
                    GameObject.Find(nextgradenum_path).GetComponent<UILabel>().text = ExtraById[localSkillInfo.skillList[index].AddProType] + (localSkillInfo.skillList[index].AddProVal + localSkillInfo.skillList[index].UpProVal * _skillGrade).ToString();
                }
            }
            else if (localSkillInfo.skillList[index].AddProRat != 0)
            {
                GameObject.Find(propertynum_path).GetComponent<UILabel>().text = ((localSkillInfo.skillList[index].AddProRat + localSkillInfo.skillList[index].UpProVal * (_skillGrade - 1)) * 100f).ToString() + "%";
                GameObject.Find(currentgradenum_path).GetComponent<UILabel>().text = ExtraById[localSkillInfo.skillList[index].AddProType] + ((localSkillInfo.skillList[index].AddProRat + localSkillInfo.skillList[index].UpProVal * (_skillGrade - 1)) * 100f).ToString() + "%";
                GameObject.Find(nextgradenum_path).GetComponent<UILabel>().text = ExtraById[localSkillInfo.skillList[index].AddProType] + ((localSkillInfo.skillList[index].AddProRat + localSkillInfo.skillList[index].UpProVal * _skillGrade) * 100f).ToString() + "%";
            }
            GameObject.Find(skillgrade_path).GetComponent<UILabel>().text = _skillGrade.ToString();
        }
    }
    /// <summary>
    /// Takes the first nonzero field among EffVal, EffMaxHp, EffHp and EffLoseHp, in that order. It
    /// computes base + growth * (grade - 1) and formats it as a percent when fractional or plain
    /// otherwise. It returns an empty string when all four fields are 0.
    /// </summary>
    private string GetGiftSkillAddProperty(PBSkillItem giftskillItem, int giftskillGrade)
    {
        string property = string.Empty;
        if (giftskillItem.EffVal != 0)
        {
            float abilityVal_ = giftskillItem.EffVal + giftskillItem.UpEffVal * (giftskillGrade - 1);
            if (abilityVal_.ToString().Contains("."))
            {
                string strVal = (abilityVal_ * 100).ToString();
                if (strVal.Contains(".999"))
                {
                    // Repairs float artefacts: if the value times 100 prints as something like
                    // 6.9999, the integer part 6 plus 1 gives 7, and 7 / 100 shows as 7%.
                    abilityVal_ = (Int32.Parse(strVal.Split('.')[0]) + 1) / 100f;
                }
                property = "基础伤害" + (abilityVal_ * 100) + "%";
            }
            else
            {
                property = "基础伤害" + abilityVal_;
            }
            return property;
        }
        if (giftskillItem.EffMaxHp != 0)
        {
            float abilityVal_ = giftskillItem.EffMaxHp + giftskillItem.UpEffMaxHp * (giftskillGrade - 1);
            if (abilityVal_.ToString().Contains("."))
            {
                string strVal = (abilityVal_ * 100).ToString();
                if (strVal.Contains(".999"))
                {
                    abilityVal_ = (Int32.Parse(strVal.Split('.')[0]) + 1) / 100f;
                }
                property = "最大生命" + (abilityVal_ * 100) + "%";
            }
            else
            {
                property = "最大生命" + abilityVal_;
            }
            return property;
        }
        if (giftskillItem.EffHp != 0)
        {
            float abilityVal_ = giftskillItem.EffHp + giftskillItem.UpEffHp * (giftskillGrade - 1);
            if (abilityVal_.ToString().Contains("."))
            {
                string strVal = (abilityVal_ * 100).ToString();
                if (strVal.Contains(".999"))
                {
                    abilityVal_ = (Int32.Parse(strVal.Split('.')[0]) + 1) / 100f;
                }
                property = "当前生命" + (abilityVal_ * 100) + "%";
            }
            else
            {
                property = "当前生命" + abilityVal_;
            }
            return property;
        }
        if (giftskillItem.EffLoseHp != 0)
        {
            float abilityVal_ = giftskillItem.EffLoseHp + giftskillItem.UpLoseHp * (giftskillGrade - 1);
            if (abilityVal_.ToString().Contains("."))
            {
                string strVal = (abilityVal_ * 100).ToString();
                if (strVal.Contains(".999"))
                {
                    abilityVal_ = (Int32.Parse(strVal.Split('.')[0]) + 1) / 100f;
                }
                property = "损失生命" + (abilityVal_ * 100) + "%";
            }
            else
            {
                property = "损失生命" + abilityVal_;
            }
            return property;
        }
        return property;
    }
    /// <summary>
    /// Sums over the filled slots the value (int)(UpPro * material grade * 10 / (factor * target
    /// grade)), truncating each term before adding. Example: UpPro 3, material grade 2, factor 2
    /// and target grade 3 give 60 / 6 = 10, so two such picks show "20%". The factor comes from the
    /// gift item's row in gift mode and from the target's row otherwise.
    /// </summary>
    public void setWinRatNumber()
    {
        GameObject winRateObj = GameObject.Find(winratenum_path);
        UILabel winRate = winRateObj.GetComponent<UILabel>();
        winRate.text = "0";
        int winRateNum = 0;
        if (selectNum > 0)
        {
             for (int i = 0; i < selectNum; i++)
             {
                 int skillId = GameObject.Find(this.skillSelect_path + (i + 1).ToString()).GetComponent<MarkMessage>().Id;
                 if (GetExcelLocalStruct.isUpHeroGiftkill)
                 {
                     PBHeroListStruct heroInfo = GetExcelLocalStruct.GetPBHeroListStructByID(myGameManager.UserInfo.HeroConOutHeroStruct);
                     winRateNum += (int)(localSkillInfo.skillList[getIndexWithId(getItemIdByID(skillId))].UpPro * getGradeById(skillId) * 10 / (getWinRatFactor(getIndexWithId(heroInfo.giftskill[giftSkillIndex].ItemId)) * upgradeSkillgrade));
                 }
                 else
                 {
                     winRateNum += (int)(localSkillInfo.skillList[getIndexWithId(getItemIdByID(skillId))].UpPro * getGradeById(skillId) * 10 / (getWinRatFactor(getIndexWithId(getItemIdByID(upgradeId))) * upgradeSkillgrade));
                 }
             }
          }
        winRate.text = winRateNum.ToString() + "%";
    }
    /// <summary>
    /// The cost depends only on whether at least one slot is filled, not on how many. It is
    /// (int)(cost factor * rate factor * grade / 10). Example: factors 10 and 2 at grade 5 give 10
    /// * 2 * 0.5 = 10. With no picks it is 0.
    /// </summary>
    public void setExpendCoinsNumber()
    {
        UILabel expendCoin = GameObject.Find(expendcoinnum_path).GetComponent<UILabel>();
        int expendCoinsNum = 0;
        if (selectNum > 0)
        {
            if (GetExcelLocalStruct.isUpHeroGiftkill)
            {
                PBHeroListStruct heroInfo = GetExcelLocalStruct.GetPBHeroListStructByID(myGameManager.UserInfo.HeroConOutHeroStruct);
                expendCoinsNum = (int)(getExpendCoinsFactor() * getWinRatFactor(getIndexWithId(heroInfo.giftskill[giftSkillIndex].ItemId)) * (upgradeSkillgrade / 10f));
            }
            else
            {
                expendCoinsNum = (int)(getExpendCoinsFactor() * getWinRatFactor(getIndexWithId(getItemIdByID(upgradeId))) * (upgradeSkillgrade / 10f));
            }
        }
        expendCoin.text = expendCoinsNum.ToString();
    }
    /// <summary>
    /// A slot counts as filled when the ID maps to a nonzero ItemId. A filled slot stores the ID,
    /// the icon, the frame colour by Type, hides the Null child and enables its collider. An empty
    /// slot resets all of these and turns the collider off so it cannot be clicked.
    /// </summary>
    public void setSelectedSkill(int num, int _skillId)
    { 
        string path = skillSelect_path + num.ToString();
        GameObject chooseSkillBtn = GameObject.Find(path);
        if (getItemIdByID(_skillId) != 0)
        {
            int indexId = getIndexWithId(getItemIdByID(_skillId));
            chooseSkillBtn.GetComponent<MarkMessage>().Id = _skillId;
            chooseSkillBtn.GetComponent<UISprite>().spriteName = localSkillInfo.skillList[indexId].Icon.ToString();
            GameObject.Find(path + "/Grade").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[localSkillInfo.skillList[indexId].Type - 1];
            GameObject.Find(path + "/Null").GetComponent<UISprite>().enabled = false;
            chooseSkillBtn.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            chooseSkillBtn.GetComponent<MarkMessage>().Id = 0;
            chooseSkillBtn.GetComponent<UISprite>().spriteName = string.Empty;
            GameObject.Find(path + "/Null").GetComponent<UISprite>().enabled = true;
            GameObject.Find(path + "/Grade").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[0];
            chooseSkillBtn.GetComponent<BoxCollider>().enabled = false;
        }
    }
    /// <summary>
    /// Reads the IDs from slots 1 to selectNum in slot order, or returns null when nothing is
    /// selected.
    /// </summary>
    public int[] SelectedSkillId()
    {
        if (selectNum > 0)
        {
            int[] selectedSkillId = new int[selectNum];
            for (int i = 0; i < selectNum; i++)
            {
                selectedSkillId[i] = GameObject.Find(this.skillSelect_path + (i + 1).ToString()).GetComponent<MarkMessage>().Id;
            }
            return selectedSkillId;
        }
        return null;
    }
    /// <summary>
    /// Derives the page from d = y - start_y + 365 * startPageNum. nextPage is d / 365 truncated,
    /// and page is (d + 182.5) / 365 truncated, which rounds to the nearest page. Example: with
    /// startPageNum 0 and d of 200, nextPage is 0, page is 1, and 200 % 182.5 = 17.5 is more than
    /// 0.5 away from 0, so the label reads "2/total".
    /// </summary>
    private void SetPageNum()
    {
        if (scrollView!=null)
        {
            int nextPage = (int)((scrollView.transform.localPosition.y-start_y+ 365 * startPageNum) / 365);
            int page = (int)((scrollView.transform.localPosition.y - start_y + 365 * startPageNum+182.5f) / 365);
            // When d modulo 182.5 differs from nextPage by more than 0.5, the larger of the
            // rounded and truncated pages is shown. Otherwise the truncated page is shown.
            if (Mathf.Abs((scrollView.transform.localPosition.y - start_y + 365 * startPageNum)%182.5f-nextPage) > 0.5f)
            {
                if (page > nextPage)
                {
                    pageLabel.text = ( page + 1).ToString() + "/" + pageTotal.ToString();
                }
                else
                {
                    pageLabel.text = ( nextPage + 1).ToString() + "/" + pageTotal.ToString();
                }
            }
            else
            {
                pageLabel.text = (nextPage + 1).ToString() + "/" + pageTotal.ToString();
            }
        }
        
    }
    /// <summary>
    /// Returns true when any filled slot holds the ID. SelectedSkillId is called again on every
    /// access, so each check repeats the slot lookups.
    /// </summary>
    public bool isSelectedSkillById(int id)
    {
        if (SelectedSkillId() == null)
        {
            return false;
        }
        for (int i = 0; i < SelectedSkillId().Length; i++)
        {
            if (SelectedSkillId()[i] == id)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Sets the Upgrade sprite and destroys the old scroll view. It builds a fresh one at the
    /// origin of frame with the clip x offset at 0, then computes pageTotal as count / 4 rounded up
    /// and clamps the start page. Example: 9 candidates give 3 pages, and selectPageNum 5 gives
    /// startPageNum 2, 2 gives 1 and 0 gives 0. An empty list clamps startPageNum to 0 and shows
    /// pageTotal as 1.
    /// </summary>
    public void NotEquipSkillInScrollView()
    {
        if (selectNum == 0)
        {
            GameObject.Find(upgrade_btn_path).GetComponentInChildren<UISprite>().spriteName = "strengt_btn_anniuhui";
        }
        else
        {
            GameObject.Find(upgrade_btn_path).GetComponentInChildren<UISprite>().spriteName = "landing_btn_shuang";
        }
        if (scrollView != null)
        {
            // Destroy takes effect at the end of the frame, so the old view and the new one exist
            // together briefly.
            Destroy(scrollView);
        }
        scrollView = LoadPrefab("Prefabs/SkillSystem/Scroll View 1", frame);
        scrollView.transform.localPosition = Vector3.zero;
        UnityEngine.Vector2 offset = scrollView.GetComponent<UIPanel>().clipOffset;
        offset.x = 0f;
        scrollView.transform.localPosition = new Vector3(0, scrollView.transform.localPosition.y, 0);
        scrollView.GetComponent<UIPanel>().clipOffset = offset;
        pageTotal = Mathf.CeilToInt(skillRankId.SkillList.Count / 4f);
        if (selectPageNum != 0)
        {
            if (selectPageNum > pageTotal)
            {
                startPageNum = pageTotal - 1;
            }
            else
            {
                startPageNum = selectPageNum - 1;
            }
           
        }
        else
        {
            startPageNum = 0;
        }
        if (startPageNum < 0)
        {
            startPageNum = 0;
        }
        if (pageTotal == 0)
        {
            pageTotal = 1;
        }
        // Hands the page controller the candidate list, the scroll view, the parent, the item
        // prefab and the page numbers before StartSet lays out the items.
        UpgradeSkillSortPageControl sortControl = scrollView.GetComponent<UpgradeSkillSortPageControl>();
        sortControl.itemsList.Clear();
        sortControl.currentIdList = this.skillRankId;
        sortControl.scrollView = scrollView.GetComponent<UIScrollView>();
        sortControl.itemParent = scrollView;
        sortControl.itemPrefab = upgradeSkillGroup;
        sortControl.startPageNum = startPageNum;
        sortControl.pageCout = this.pageTotal;
        sortControl.StartSet();
        // start_y is read after StartSet, so SetPageNum measures from wherever StartSet leaves the
        // view.
        this.start_y = scrollView.transform.localPosition.y;
    }
    /// <summary>
    /// Returns true when the skill's Dress is nonzero. It also returns true when the ID is not in
    /// the list, so an unknown skill counts as equipped.
    /// </summary>
    private bool getIsEquipById(int id)
    {
        for (int i = 0; i < myGameManager.SkillInfo.SkillList.Count; i++)
        {
            if (myGameManager.SkillInfo.SkillList[i].ID == id)
            {
                if (myGameManager.SkillInfo.SkillList[i].Dress != 0)
                {
                    return true;
                }
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// A path that does not resolve is skipped silently. Assigning onClick replaces any handler
    /// already set on that listener.
    /// </summary>
    private void AddButton(string path)
    {
        if (GameObject.Find(path) != null)
        {
            GameObject button = GameObject.Find(path);
            UIEventListener.Get(button).onClick = ClickButtonEffect;
        }
    }
    /// <summary>
    /// The five slot buttons are the material slot path with 1 to 5 appended.
    /// </summary>
    private void AddAllButton()
    {
        AddButton(return_btn_path);
        AddButton(cancel_btn_path);
        AddButton(upgrade_btn_path);
        AddButton(skillSelect_path + "1");
        AddButton(skillSelect_path + "2");
        AddButton(skillSelect_path + "3");
        AddButton(skillSelect_path + "4");
        AddButton(skillSelect_path + "5");
    }
    /// <summary>
    /// Sets the label's gradientBottom colour for grade 1 to 4. Any other value leaves the label
    /// unchanged.
    /// </summary>
    private void SetLabelColorName(UILabel _item,int _grade)
    {
        Color ColorGrey = new Color(0.68f, 0.68f, 0.68f,1.0f);
        Color ColorGreen = new Color(0.66f, 1.0f, 0.0f,1.0f);
        Color ColorBlue = new Color(0.0f, 0.71f, 1.0f,1.0f);
        Color ColorPurple = new Color(1.0f, 0.49f, 0.0f,1.0f);
        switch (_grade)
        {
            case 1:
                _item.gradientBottom = ColorGrey;
                break;
            case 2:
                _item.gradientBottom= ColorGreen;
                break;
            case 3:
                _item.gradientBottom = ColorBlue;
                break;
            case 4:
                _item.gradientBottom = ColorPurple;
                break;
            default: break;
        }
    }
    /// <summary>
    /// Same mapping as SetLabelColorName with its own colours, applied to the label's main color
    /// instead of the gradient.
    /// </summary>
    private void SetLabelColor(UILabel _item, int _grade)
    {
        Color ColorGrey = new Color(0.96f, 0.95f, 0.86f,1.0f);
        Color ColorGreen = new Color(0.56f, 1.0f, 0.0f,1.0f);
        Color ColorBlue = new Color(0.0f, 0.76f, 1.0f,1.0f);
        Color ColorPurple = new Color(0.9f, 0.46f, 0.0f,1.0f);
        switch (_grade)
        {
            case 1:
                _item.color = ColorGrey;
                break;
            case 2:
                _item.color =  ColorGreen;
                break;
            case 3:
                _item.color = ColorBlue;
                break;
            case 4:
                _item.color = ColorPurple;
                break;
            default: break;
        }
    }
}
