/*
 * Runs a paged skill browser. Start gathers the player's skills whose catalogue SkillType is 2,
 * may narrow them for an activity entry or a hero-skill swap, splits them by Dress into unequipped
 * and equipped, and orders them into SkillRankId. The All, Base and Special tab buttons each
 * rebuild a scroll view prefab from the matching ordered ID array, four skills per page, and a
 * repeating SetPageNum keeps the page label in step with the scroll position. Return and Help
 * leave the page in ways that depend on how it was entered. The SKILL_WEAR callbacks write the
 * chosen skill into the hero's slot and go back to the hero skill panel, with state shared through
 * GameManager.Instance and the static GetExcelLocalStruct fields.
 */
using UnityEngine;
using lolprotocol;
using System;
using GameData;
using XTool;
using Common.Audio;

public class SkillPageControl : GameBehaviour
{

    /// <summary>
    /// User skill instance IDs (the ID field of PBUserSkil entries, not catalogue item IDs) in
    /// display order: all unequipped skills first, then all equipped ones, each block ordered by
    /// catalogue Type and then by computed fighting value.
    /// </summary>
    public int[] SkillRankId;
    /// <summary>
    /// Subset of SkillRankId whose catalogue SkillType1 is 1, in the same relative order; rebuilt
    /// each time the Base tab is drawn.
    /// </summary>
    public int[] baseSkillRankId;
    /// <summary>
    /// Subset of SkillRankId whose catalogue SkillType1 is 2, in the same relative order; rebuilt
    /// each time the Special tab is drawn.
    /// </summary>
    public int[] specialSkillRankId;
    /// <summary>
    /// Zero-based page the freshly built scroll view opens on; each tab click resets it to 0 before
    /// a Grouping method may move it, and SetPageNum uses it to offset the page shown in the label.
    /// </summary>
    public int startPageNum;
    /// <summary>
    /// The scroll view instance currently on screen; a tab switch destroys it before loading a new
    /// one, and SetPageNum does nothing while it is null.
    /// </summary>
    private GameObject scrollView;

    /// <summary>
    /// Page count for the current tab, four skills per page, shown as the denominator of the page
    /// label.
    /// </summary>
    private int groupNum;

    /// <summary>
    /// Skills from AssistSkill whose catalogue SkillType1 is 1, filled by
    /// AchieveBaseAndSpecialSkillNum; an empty list blocks the Base tab.
    /// </summary>
    private PBUserSkil baseSkill;
    /// <summary>
    /// Skills from AssistSkill whose catalogue SkillType1 is 2; an empty list blocks the Special
    /// tab.
    /// </summary>
    private PBUserSkil specialSkill;
    /// <summary>
    /// AssistSkill entries with a non-zero Dress, which ranking places after the unequipped ones.
    /// </summary>
    private PBUserSkil equipSkill;
    /// <summary>
    /// AssistSkill entries whose Dress is 0.
    /// </summary>
    private PBUserSkil notEquipSkill;
    public PBUserSkil AssistSkill; // 已拥有的辅助出战技能


    /// <summary>
    /// Catalogue of skill definitions from GameManager, searched by item ID for Type, SkillType,
    /// SkillType1, Fighting and UpFig.
    /// </summary>
    private PBSkill localSkillInfo;

    private UILabel pageLabel;

    /// <summary>
    /// Tab currently shown; RefreahAllSkillMessage reads it to redraw the same tab after data
    /// changes.
    /// </summary>
    public SkillType mySkillType;

    /// <summary>
    /// Page to reactivate on Return when the page was not opened from a hero skill swap or an
    /// activity.
    /// </summary>
    public GameObject mainObject;

    private GameObject skillGroup;

    /// <summary>
    /// Tab identifiers; the numeric values match the comments beside them.
    /// </summary>
    public enum SkillType
    {
        All, // 0
        Base,       // 1
        Special     // 2
    }

    /// <summary>
    /// Scene paths are looked up with GameObject.Find, so they hold only while the panel instance
    /// keeps its default "(Clone)" name and this hierarchy.
    /// </summary>
    private string frame_path = "SkillPanel(Clone)/FramePanel/Frame";
    private string all_btn_path = "SkillPanel(Clone)/FramePanel/Frame/AllSkill";
    private string base_btn_path = "SkillPanel(Clone)/FramePanel/Frame/BaseSkill";
    private string special_btn_path = "SkillPanel(Clone)/FramePanel/Frame/SpecialSkill";
    private string return_btn_path = "SkillPanel(Clone)/FramePanel/Frame/Return";
    private string help_btn_path = "SkillPanel(Clone)/FramePanel/Frame/Help";
    private string pageNum_path = "SkillPanel(Clone)/FramePanel/Frame/PageLabel";
    private string scrollbar_path = "SkillPanel(Clone)/FramePanel/Frame/Scroll Bar";

    private GameManager myGameManager;
    public GameObject ActivityObject; // 活动界面需要的问题
    public bool isActivityEnter;      // 是否从活动进入
    public int Activityitemid;        // 活动需要的ID

    /// <summary>
    /// Never read in this class.
    /// </summary>
    public bool isFrist = true;

    /// <summary>
    /// While true, ClickButtonEffect still plays the click sound but ignores the button; both
    /// SKILL_WEAR callbacks clear it.
    /// </summary>
    public bool issendMessage;
    /// <summary>
    /// User skill instance ID whose page a Grouping method should open on; -1 means none, and the
    /// first tab that finds it resets it to -1 so the jump happens once.
    /// </summary>
    public int upgradeSkillId = -1;
    private void Awake()
    {
        // Registers the skill module with the profiler tool as soon as the component wakes.
        ChannelManager.Instance.profilerTool.ModelObserve(ProfilerTools.ModelName.Skill);
        gameObject.AddComponent("Adapter");
        // Caches the page label early because SetPageNum writes to it every 0.2 seconds once Start
        // has run.
        pageLabel = GameObject.Find(pageNum_path).GetComponent<UILabel>();
    }

    private void Start()
    {
        // The GameManager reference has to be set first, because every later step of Start reads
        // it or the catalogue taken from it.
        InitGameManager(GameManager.Instance);
        localSkillInfo = myGameManager.LocalSkill;
        equipSkill = new PBUserSkil();
        notEquipSkill = new PBUserSkil();
        // Each page of the scroll view is built from this group prefab, handed to
        // SkillScrollViewSortPage as itemPrefab.
        skillGroup = Resources.Load("Prefabs/SkillSystem/SkillGroup", typeof(GameObject)) as GameObject;

        // 分离出已拥有的辅助出战技能
        AssistSkill = new PBUserSkil();
        // getSkillTypeById returns 0 for an item ID missing from the catalogue, so such skills are
        // left out here.
        for (int i = 0; i < myGameManager.SkillInfo.SkillList.Count; i++)
        {
            // 分离辅助类技能
            if (getSkillTypeById(myGameManager.SkillInfo.SkillList[i].ItemId) == 2)
            {
                AssistSkill.SkillList.Add(myGameManager.SkillInfo.SkillList[i]);
            }
        }

        //修改活动技能
        if (isActivityEnter)
        {
            for (int i = 0; i < AssistSkill.SkillList.Count; i++)
            {
                // Keeps only entries whose ItemId equals Activityitemid and whose Dress is 0;
                // every other entry, including an equipped copy of the activity skill, is removed.
                if (AssistSkill.SkillList[i].ItemId != Activityitemid || (AssistSkill.SkillList[i].ItemId == Activityitemid && AssistSkill.SkillList[i].Dress != 0))
                {
                    AssistSkill.SkillList.Remove(AssistSkill.SkillList[i]);
                    // Stepping i back keeps the loop on the element that RemoveAt shifted into
                    // slot i, so adjacent matches are not skipped.
                    i--;
                }
            }   
        }

        // During a hero skill swap the skills held in the four GetExcelLocalStruct slots are
        // dropped from the list, matched by ItemId, so every copy of those item IDs disappears.
        if (GetExcelLocalStruct.isUpHeroSkill)
        {
            RemoveSkillStruct(GetExcelLocalStruct.skill1.ItemId);
            RemoveSkillStruct(GetExcelLocalStruct.skill2.ItemId);
            RemoveSkillStruct(GetExcelLocalStruct.skill3.ItemId);
            RemoveSkillStruct(GetExcelLocalStruct.skill4.ItemId);
        } 

        // 将辅助类技能                
        for (int i = 0; i < AssistSkill.SkillList.Count; i++)
        {
            // Splitting runs after all filtering, so the equipped and unequipped lists only hold
            // skills still in AssistSkill.
            if (AssistSkill.SkillList[i].Dress == 0)
            {
                notEquipSkill.SkillList.Add(AssistSkill.SkillList[i]);
            }
            else
            {
                equipSkill.SkillList.Add(AssistSkill.SkillList[i]);
            }
        }

        // Order matters: buttons must have listeners before the first tab is drawn, SkillRankId
        // must exist before OnClickAllSkillButton sizes groupNum from it, and the Base and Special
        // lists must be counted before a tab can check them.
        AddAllButton();
        skillRankByGradeAndAbility();
        AchieveBaseAndSpecialSkillNum();
        OnClickAllSkillButton();
        // Refreshes the page label immediately and then every 0.2 seconds for the life of the
        // component.
        InvokeRepeating("SetPageNum", 0, 0.2f);

        // Newbie-guide path, taken only when a guide is active and the player owns no skills at
        // all: a guide overlay is built over the Return button, its copy button gets the normal
        // click handler, and the original Return button is hidden.
        if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
        {
            if (myGameManager.SkillInfo.SkillList.Count <= 0)
            {
                GetExcelLocalStruct.newleaedObject = GameObject.Find(return_btn_path);
                HeroCommonFunctions.CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer("Player"), GetExcelLocalStruct.GetNoviceItem(51));
                PlayerOpenFucHelp.newLeadTxt.transform.localPosition = new Vector3(250, 130, 0);
                UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = ClickButtonEffect;
                GetExcelLocalStruct.newleaedObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Removes every AssistSkill entry with this item ID, not just the first, using the same index
    /// step-back as Start.
    /// </summary>
    private void RemoveSkillStruct(int itemid)
    {
        for (int i = 0; i < AssistSkill.SkillList.Count; i++)
        {
            if (AssistSkill.SkillList[i].ItemId == itemid)
            {
                AssistSkill.SkillList.RemoveAt(i);
                i--;
            }
        }
    }

    /// <summary>
    /// Rebuilds AssistSkill from all owned skills with SkillType 2 and re-splits it by Dress;
    /// unlike Start it applies neither the activity filter nor the hero-slot removal, and it does
    /// not re-rank or redraw.
    /// </summary>
    public void getAssistSkillList()
    {
        AssistSkill = new PBUserSkil();
        for (int i = 0; i < myGameManager.SkillInfo.SkillList.Count; i++)
        {
            if (getSkillTypeById(myGameManager.SkillInfo.SkillList[i].ItemId) == 2)
            {
                AssistSkill.SkillList.Add(myGameManager.SkillInfo.SkillList[i]);
            }
        }

        // The lists are cleared in place rather than replaced, so this needs Start to have created
        // them first.
        notEquipSkill.SkillList.Clear();
        equipSkill.SkillList.Clear();
        // 将辅助类技能                
        for (int i = 0; i < AssistSkill.SkillList.Count; i++)
        {
            if (AssistSkill.SkillList[i].Dress == 0)
            {
                notEquipSkill.SkillList.Add(AssistSkill.SkillList[i]);
            }
            else
            {
                equipSkill.SkillList.Add(AssistSkill.SkillList[i]);
            }
        }
    }

    private void InitGameManager(GameManager manager)
    {
        myGameManager = GameManager.Instance;
    }

    /// <summary>
    /// Drops references held by this component and then asks Unity to unload assets nothing
    /// references any more, such as the loaded SkillGroup prefab.
    /// </summary>
    void OnDestroy()
    {
        "Clear unused asset".Log();
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
        SkillRankId = null;
        baseSkillRankId = null;
        specialSkillRankId = null;

        scrollView = null;

        baseSkill = null;
        specialSkill = null;
        equipSkill = null;
        notEquipSkill = null;
        AssistSkill = null;

        localSkillInfo = null;

        pageLabel = null;

        mainObject = null;

        skillGroup = null;

        myGameManager = null;

        ActivityObject = null;
    }

    /// <summary>
    /// Re-splits the current AssistSkill by Dress and recounts Base and Special, then redraws
    /// whichever tab is active. SkillRankId is not rebuilt here, so the drawn order is the one from
    /// the last call to skillRankByGradeAndAbility.
    /// </summary>
    public void RefreahAllSkillMessage()
    {
        equipSkill = new PBUserSkil();
        notEquipSkill = new PBUserSkil();

        for (int i = 0; i < AssistSkill.SkillList.Count; i++)
        {
            if (AssistSkill.SkillList[i].Dress == 0)
            {
                notEquipSkill.SkillList.Add(AssistSkill.SkillList[i]);
            }
            else
            {
                equipSkill.SkillList.Add(AssistSkill.SkillList[i]);
            }
        }
        AchieveBaseAndSpecialSkillNum();

        // A Base or Special tab whose list is now empty only shows the warning prompt and leaves
        // the old scroll view up.
        switch (mySkillType)
        {
            case SkillType.All:
                OnClickAllSkillButton();
                break;
            case SkillType.Base:
                OnClickBaseSkillButton();
                break;
            case SkillType.Special:
                OnClickSpecialSkillButton();
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Linear search of the catalogue by item ID; returns 0 when the ID is missing, which the
    /// callers treat as not an assist skill.
    /// </summary>
    private int getSkillTypeById(int id)
    {
        for (int i = 0; i < localSkillInfo.skillList.Count; i++)
        {
            if (localSkillInfo.skillList[i].ID == id)
            {
                return localSkillInfo.skillList[i].SkillType; ;
            }
        }
        return 0;
    }

    /// <summary>
    /// Shared click handler for every button on the page, dispatched on the GameObject's name, so a
    /// renamed button silently does nothing.
    /// </summary>
    private void ClickButtonEffect(GameObject Button)
    {
        string ButtonName = Button.name;

        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
        // The click sound plays before this check, so blocked clicks still give audio feedback.
        if (issendMessage)
            return;
        switch (ButtonName)
        {
            case "Return":
                // Return targets in priority order: back to the hero skill panel after a swap,
                // back to the activity page, back to mainObject, or else a freshly loaded hero
                // panel whose HeroPageControl is added or re-enabled.
                if (GetExcelLocalStruct.isUpHeroSkill)
                {
                    GameObject herocommparent = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                    HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroSkill/SkillContents", "SkillContents", herocommparent);
                    GetExcelLocalStruct.isUpHeroSkill = false;
                    Destroy(gameObject);
	            }
                else if (isActivityEnter)
                {
                    ActivityObject.SetActive(true);
                    Destroy(gameObject);
	            }
                else if (mainObject != null)
                {
                    mainObject.SetActive(true);
                    Destroy(gameObject);
                }
                else
                {
                    GameObject heroPanel = LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera/Anchor/UIPanel").transform);
                    if (heroPanel.GetComponent<HeroPageControl>() == null)
                        heroPanel.AddComponent("HeroPageControl");
                    else
                        if (!heroPanel.GetComponent<HeroPageControl>().enabled)
                            heroPanel.GetComponent<HeroPageControl>().enabled = true;

                    Destroy(gameObject);
                }

                // With a newbie guide active, Return also records guide step 51 both in
                // PlayerPrefs, keyed by the user's uid string, and on the server, then ends the
                // guide.
                if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
                {
                    GameManager.Instance.NewlbeLeadStruct.currentID = 51;
                    PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                    GameManager.Instance.NetworkManager.SendNewGuidInfo(51);
                    PlayerOpenFucHelp.HandleNewLeadEnd();
                }
                break;
            case "Help":
                // The help page keeps a reference to this page in lastPage and is given topic 3;
                // this page is only hidden, not destroyed.
                HelpPageControl helpControl = LoadPrefab("Prefabs/HelpSystem/HelpPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<HelpPageControl>();
                helpControl.lastPage = gameObject;
                helpControl.currentId = 3;
                gameObject.SetActive(false);
                break;
            case "AllSkill":
                OnClickAllSkillButton();
                break;
            case "BaseSkill":
                OnClickBaseSkillButton();
                break;
            case "SpecialSkill":
                OnClickSpecialSkillButton();
                break;
            default:
                break;
        }
    }

    //按照星级排序
    public void skillRankByGradeAndAbility()
    {
        // The array holds every AssistSkill entry; unequipped ones fill indices 0 to notEquip
        // count minus 1 and equipped ones follow from that offset.
        SkillRankId = new int[AssistSkill.SkillList.Count];
        PBUserSkil fiveSkill = new PBUserSkil();
        PBUserSkil fourSkill = new PBUserSkil();
        PBUserSkil threeSkill = new PBUserSkil();
        PBUserSkil twoSkill = new PBUserSkil();

        for (int i = 0; i < notEquipSkill.SkillList.Count; i++)
        {
            int index = getSkillIndexWithId(notEquipSkill.SkillList[i].ItemId);
            // The catalogue Type decides the bucket: Type 4 goes first, then 3, then 2, then 1,
            // because of how the begin indexes below are laid out.
            int rank = localSkillInfo.skillList[index].Type;
            switch (rank)
            {
                case 1:
                    fiveSkill.SkillList.Add(notEquipSkill.SkillList[i]);
                    break;
                case 2:
                    fourSkill.SkillList.Add(notEquipSkill.SkillList[i]);
                    break;
                case 3:
                    threeSkill.SkillList.Add(notEquipSkill.SkillList[i]);
                    break;
                case 4:
                    twoSkill.SkillList.Add(notEquipSkill.SkillList[i]);
                    break;
                default:
                    break;
            }
        }

        // Begin indexes for the bucket runs in SkillRankId. With 2 skills of Type 4, 3 of Type 3,
        // 1 of Type 2 and 2 of Type 1, indices 0-1, 2-4, 5 and 6-7 are filled from those buckets
        // in that order.
        int fourSkillBeginIndex = twoSkill.SkillList.Count;
        int threeSkillBeginIndex = twoSkill.SkillList.Count + threeSkill.SkillList.Count;
        int fiveSkillBeginIndex = twoSkill.SkillList.Count + threeSkill.SkillList.Count + fourSkill.SkillList.Count;
        for (int i = 0; i < notEquipSkill.SkillList.Count; i++)
        {
            if (i < fourSkillBeginIndex)
            {
                // Selection sort within a bucket: each pass picks the entry with the highest
                // Fighting + (Grade - 1) * UpFig, then removes it. Fighting 100, UpFig 10 at Grade
                // 3 scores 120 and beats Fighting 110, UpFig 5 at Grade 2 with 115.
                int SkillMax = 0;
                for (int j = 0; j < twoSkill.SkillList.Count; j++)
                {
                    int indexMax = getSkillIndexWithId(twoSkill.SkillList[SkillMax].ItemId);
                    int indexj = getSkillIndexWithId(twoSkill.SkillList[j].ItemId);

                    if (localSkillInfo.skillList[indexMax].Fighting + (twoSkill.SkillList[SkillMax].Grade - 1) * localSkillInfo.skillList[indexMax].UpFig < localSkillInfo.skillList[indexj].Fighting + (twoSkill.SkillList[j].Grade - 1) * localSkillInfo.skillList[indexj].UpFig)
                    {
                        SkillMax = j;
                    }
                    else if (localSkillInfo.skillList[indexMax].Fighting + (twoSkill.SkillList[SkillMax].Grade - 1) * localSkillInfo.skillList[indexMax].UpFig == localSkillInfo.skillList[indexj].Fighting + (twoSkill.SkillList[j].Grade - 1) * localSkillInfo.skillList[indexj].UpFig && twoSkill.SkillList[SkillMax].ID < twoSkill.SkillList[j].ID)
                    {
                        SkillMax = j;
                    }
                }
                SkillRankId[i] = twoSkill.SkillList[SkillMax].ID;
                // Removing the chosen entry lets the next pass pick the next highest, and keeps
                // index 0 a valid starting candidate while the bucket is non-empty.
                twoSkill.SkillList.RemoveAt(SkillMax);
            }
            else if (i >= fourSkillBeginIndex && i < threeSkillBeginIndex)
            {
                int SkillMax = 0;
                for (int j = 0; j < threeSkill.SkillList.Count; j++)
                {
                    int indexMax = getSkillIndexWithId(threeSkill.SkillList[SkillMax].ItemId);
                    int indexj = getSkillIndexWithId(threeSkill.SkillList[j].ItemId);

                    if (localSkillInfo.skillList[indexMax].Fighting + (threeSkill.SkillList[SkillMax].Grade - 1) * localSkillInfo.skillList[indexMax].UpFig < localSkillInfo.skillList[indexj].Fighting + (threeSkill.SkillList[j].Grade - 1) * localSkillInfo.skillList[indexj].UpFig)
                    {
                        SkillMax = j;
                    }
                    else if (localSkillInfo.skillList[indexMax].Fighting + (threeSkill.SkillList[SkillMax].Grade - 1) * localSkillInfo.skillList[indexMax].UpFig == localSkillInfo.skillList[indexj].Fighting + (threeSkill.SkillList[j].Grade - 1) * localSkillInfo.skillList[indexj].UpFig && threeSkill.SkillList[SkillMax].ID < threeSkill.SkillList[j].ID)
                    {
                        SkillMax = j;
                    }
                }
                SkillRankId[i] = threeSkill.SkillList[SkillMax].ID;
                threeSkill.SkillList.RemoveAt(SkillMax);
            }
            else if (i >= threeSkillBeginIndex && i < fiveSkillBeginIndex)
            {
                int SkillMax = 0;
                for (int j = 0; j < fourSkill.SkillList.Count; j++)
                {
                    int indexMax = getSkillIndexWithId(fourSkill.SkillList[SkillMax].ItemId);
                    int indexj = getSkillIndexWithId(fourSkill.SkillList[j].ItemId);

                    if (localSkillInfo.skillList[indexMax].Fighting + (fourSkill.SkillList[SkillMax].Grade - 1) * localSkillInfo.skillList[indexMax].UpFig < localSkillInfo.skillList[indexj].Fighting + (fourSkill.SkillList[j].Grade - 1) * localSkillInfo.skillList[indexj].UpFig)
                    {
                        SkillMax = j;
                    }
                    else if (localSkillInfo.skillList[indexMax].Fighting + (fourSkill.SkillList[SkillMax].Grade - 1) * localSkillInfo.skillList[indexMax].UpFig == localSkillInfo.skillList[indexj].Fighting + (fourSkill.SkillList[j].Grade - 1) * localSkillInfo.skillList[indexj].UpFig && fourSkill.SkillList[SkillMax].ID < fourSkill.SkillList[j].ID)
                    {
                        SkillMax = j;
                    }
                }
                SkillRankId[i] = fourSkill.SkillList[SkillMax].ID;
                fourSkill.SkillList.RemoveAt(SkillMax);
            }
            else
            {
                int SkillMax = 0;
                for (int j = 0; j < fiveSkill.SkillList.Count; j++)
                {
                    int indexMax = getSkillIndexWithId(fiveSkill.SkillList[SkillMax].ItemId);
                    int indexj = getSkillIndexWithId(fiveSkill.SkillList[j].ItemId);

                    if (localSkillInfo.skillList[indexMax].Fighting + (fiveSkill.SkillList[SkillMax].Grade - 1) * localSkillInfo.skillList[indexMax].UpFig < localSkillInfo.skillList[indexj].Fighting + (fiveSkill.SkillList[j].Grade - 1) * localSkillInfo.skillList[indexj].UpFig)
                    {
                        SkillMax = j;
                    }
                    else if (localSkillInfo.skillList[indexMax].Fighting + (fiveSkill.SkillList[SkillMax].Grade - 1) * localSkillInfo.skillList[indexMax].UpFig == localSkillInfo.skillList[indexj].Fighting + (fiveSkill.SkillList[j].Grade - 1) * localSkillInfo.skillList[indexj].UpFig && fiveSkill.SkillList[SkillMax].ID < fiveSkill.SkillList[j].ID)
                    {
                        SkillMax = j;
                    }
                }
                SkillRankId[i] = fiveSkill.SkillList[SkillMax].ID;
                fiveSkill.SkillList.RemoveAt(SkillMax);
            }
        }

        // Equipped skills get the same bucketing and selection sort, written after the unequipped
        // block.
        PBUserSkil fiveSkillEquip = new PBUserSkil();
        PBUserSkil fourSkillEquip = new PBUserSkil();
        PBUserSkil threeSkillEquip = new PBUserSkil();
        PBUserSkil twoSkillEquip = new PBUserSkil();
        for (int i = 0; i < equipSkill.SkillList.Count; i++)
        {
            int index = getSkillIndexWithId(equipSkill.SkillList[i].ItemId);
            int rank = localSkillInfo.skillList[index].Type;
            switch (rank)
            {
                case 1:
                    fiveSkillEquip.SkillList.Add(equipSkill.SkillList[i]);
                    break;
                case 2:
                    fourSkillEquip.SkillList.Add(equipSkill.SkillList[i]);
                    break;
                case 3:
                    threeSkillEquip.SkillList.Add(equipSkill.SkillList[i]);
                    break;
                case 4:
                    twoSkillEquip.SkillList.Add(equipSkill.SkillList[i]);
                    break;
                default:
                    break;
            }
        }

        int fourSkillBeginIndexEquip = twoSkillEquip.SkillList.Count;
        int threeSkillBeginIndexEquip = twoSkillEquip.SkillList.Count + threeSkillEquip.SkillList.Count;
        int fiveSkillBeginIndexEquip = twoSkillEquip.SkillList.Count + threeSkillEquip.SkillList.Count + fourSkillEquip.SkillList.Count;
        for (int i = 0; i < equipSkill.SkillList.Count; i++)
        {
            if (i < fourSkillBeginIndexEquip)
            {
                int SkillMax = 0;
                for (int j = 0; j < twoSkillEquip.SkillList.Count; j++)
                {
                    int indexMax = getSkillIndexWithId(twoSkillEquip.SkillList[SkillMax].ItemId);
                    int indexj = getSkillIndexWithId(twoSkillEquip.SkillList[j].ItemId);

                    if (localSkillInfo.skillList[indexMax].Fighting + (twoSkillEquip.SkillList[SkillMax].Grade - 1) * localSkillInfo.skillList[indexMax].UpFig < localSkillInfo.skillList[indexj].Fighting + (twoSkillEquip.SkillList[j].Grade - 1) * localSkillInfo.skillList[indexj].UpFig)
                    {
                        SkillMax = j;
                    }
                    else if (localSkillInfo.skillList[indexMax].Fighting + (twoSkillEquip.SkillList[SkillMax].Grade - 1) * localSkillInfo.skillList[indexMax].UpFig == localSkillInfo.skillList[indexj].Fighting + (twoSkillEquip.SkillList[j].Grade - 1) * localSkillInfo.skillList[indexj].UpFig && twoSkillEquip.SkillList[SkillMax].ID < twoSkillEquip.SkillList[j].ID)
                    {
                        SkillMax = j;
                    }
                }
                // Offsetting by the unequipped count places the equipped block after every
                // unequipped skill.
                SkillRankId[i + notEquipSkill.SkillList.Count] = twoSkillEquip.SkillList[SkillMax].ID;
                twoSkillEquip.SkillList.RemoveAt(SkillMax);
            }
            else if (i >= fourSkillBeginIndexEquip && i < threeSkillBeginIndexEquip)
            {
                int SkillMax = 0;
                for (int j = 0; j < threeSkillEquip.SkillList.Count; j++)
                {
                    int indexMax = getSkillIndexWithId(threeSkillEquip.SkillList[SkillMax].ItemId);
                    int indexj = getSkillIndexWithId(threeSkillEquip.SkillList[j].ItemId);

                    if (localSkillInfo.skillList[indexMax].Fighting + (threeSkillEquip.SkillList[SkillMax].Grade - 1) * localSkillInfo.skillList[indexMax].UpFig < localSkillInfo.skillList[indexj].Fighting + (threeSkillEquip.SkillList[j].Grade - 1) * localSkillInfo.skillList[indexj].UpFig)
                    {
                        SkillMax = j;
                    }
                    else if (localSkillInfo.skillList[indexMax].Fighting + (threeSkillEquip.SkillList[SkillMax].Grade - 1) * localSkillInfo.skillList[indexMax].UpFig == localSkillInfo.skillList[indexj].Fighting + (threeSkillEquip.SkillList[j].Grade - 1) * localSkillInfo.skillList[indexj].UpFig && threeSkillEquip.SkillList[SkillMax].ID < threeSkillEquip.SkillList[j].ID)
                    {
                        SkillMax = j;
                    }
                }
                SkillRankId[i + notEquipSkill.SkillList.Count] = threeSkillEquip.SkillList[SkillMax].ID;
                threeSkillEquip.SkillList.RemoveAt(SkillMax);
            }
            else if (i >= threeSkillBeginIndexEquip && i < fiveSkillBeginIndexEquip)
            {
                int SkillMax = 0;
                for (int j = 0; j < fourSkillEquip.SkillList.Count; j++)
                {
                    int indexMax = getSkillIndexWithId(fourSkillEquip.SkillList[SkillMax].ItemId);
                    int indexj = getSkillIndexWithId(fourSkillEquip.SkillList[j].ItemId);

                    if (localSkillInfo.skillList[indexMax].Fighting + (fourSkillEquip.SkillList[SkillMax].Grade - 1) * localSkillInfo.skillList[indexMax].UpFig < localSkillInfo.skillList[indexj].Fighting + (fourSkillEquip.SkillList[j].Grade - 1) * localSkillInfo.skillList[indexj].UpFig)
                    {
                        SkillMax = j;
                    }
                    else if (localSkillInfo.skillList[indexMax].Fighting + (fourSkillEquip.SkillList[SkillMax].Grade - 1) * localSkillInfo.skillList[indexMax].UpFig == localSkillInfo.skillList[indexj].Fighting + (fourSkillEquip.SkillList[j].Grade - 1) * localSkillInfo.skillList[indexj].UpFig && fourSkillEquip.SkillList[SkillMax].ID < fourSkillEquip.SkillList[j].ID)
                    {
                        SkillMax = j;
                    }
                }
                SkillRankId[i + notEquipSkill.SkillList.Count] = fourSkillEquip.SkillList[SkillMax].ID;
                fourSkillEquip.SkillList.RemoveAt(SkillMax);
            }
            else
            {
                int SkillMax = 0;
                for (int j = 0; j < fiveSkillEquip.SkillList.Count; j++)
                {
                    int indexMax = getSkillIndexWithId(fiveSkillEquip.SkillList[SkillMax].ItemId);
                    int indexj = getSkillIndexWithId(fiveSkillEquip.SkillList[j].ItemId);

                    if (localSkillInfo.skillList[indexMax].Fighting + (fiveSkillEquip.SkillList[SkillMax].Grade - 1) * localSkillInfo.skillList[indexMax].UpFig < localSkillInfo.skillList[indexj].Fighting + (fiveSkillEquip.SkillList[j].Grade - 1) * localSkillInfo.skillList[indexj].UpFig)
                    {
                        SkillMax = j;
                    }
                    else if (localSkillInfo.skillList[indexMax].Fighting + (fiveSkillEquip.SkillList[SkillMax].Grade - 1) * localSkillInfo.skillList[indexMax].UpFig == localSkillInfo.skillList[indexj].Fighting + (fiveSkillEquip.SkillList[j].Grade - 1) * localSkillInfo.skillList[indexj].UpFig && fiveSkillEquip.SkillList[SkillMax].ID < fiveSkillEquip.SkillList[j].ID)
                    {
                        SkillMax = j;
                    }
                }
                SkillRankId[i + notEquipSkill.SkillList.Count] = fiveSkillEquip.SkillList[SkillMax].ID;
                fiveSkillEquip.SkillList.RemoveAt(SkillMax);
            }
        }

        // With no owned skills at all the list becomes four default entries, so the All tab still
        // gets one page instead of zero.
        if (myGameManager.SkillInfo.SkillList.Count == 0)
        {
            SkillRankId = new int[4];
        }
    }

    //判断是否已经已经包含这个技能
    private bool isContainSkillRankId(int Id)
    {
        for (int i = 0; i < SkillRankId.Length; i++)
        {
            if (SkillRankId[i] == Id)
            {
                return true;
            }
        }
        return false;
    }

    //找出有多少天分技能和特殊技能，没有的话为0
    private void AchieveBaseAndSpecialSkillNum()
    {
        // Both lists are rebuilt from scratch, so repeated calls don't accumulate entries. A skill
        // whose SkillType1 is neither 1 nor 2 lands in neither list but still appears in the All
        // tab.
        baseSkill = new PBUserSkil();
        specialSkill = new PBUserSkil();

        for (int i = 0; i < AssistSkill.SkillList.Count; i++)
        {
            for (int j = 0; j < localSkillInfo.skillList.Count; j++)
            {
                if (localSkillInfo.skillList[j].ID == AssistSkill.SkillList[i].ItemId)
                {
                    if (localSkillInfo.skillList[j].SkillType1 == 1)
                    {
                        baseSkill.SkillList.Add(AssistSkill.SkillList[i]);
                    }
                    else if (localSkillInfo.skillList[j].SkillType1 == 2)
                    {
                        specialSkill.SkillList.Add(AssistSkill.SkillList[i]);
                    }
                }
            }
        }
    }

    //第一次进入游戏时，需要得到所有技能的数量
    private void OnClickAllSkillButton()
    {
        if (scrollView != null)
            Destroy(scrollView);
        startPageNum = 0;
        mySkillType = SkillType.All;
        // Highlights the chosen tab with the red sprite at depth 4 and resets the other two to the
        // blue sprite at depth 1.
        SetButtionState(all_btn_path, "task_btn_cehong", 4);
        SetButtionState(base_btn_path, "task_btn_celan", 1);
        SetButtionState(special_btn_path, "task_btn_celan", 1);
        // Resetting the scroll bar makes the new view start at its left end.
        GameObject.Find(scrollbar_path).GetComponent<UIScrollBar>().value = 0;
        // Float division rounds up partial pages: 9 skills give ceil(2.25) = 3 pages.
        groupNum = Mathf.CeilToInt(SkillRankId.Length / 4f);
        GroupingWithALLSkill();
    }

    private void OnClickBaseSkillButton()
    {
        // With no base skills the current view stays as it is and a warning prompt appears, at
        // most one at a time because an existing ErrorPrompt(Clone) suppresses a new one.
        if (baseSkill.SkillList.Count > 0)
        {
            if (scrollView != null)
                Destroy(scrollView);
            startPageNum = 0;
            mySkillType = SkillType.Base;
            SetButtionState(base_btn_path, "task_btn_cehong", 4);
            SetButtionState(all_btn_path, "task_btn_celan", 1);
            SetButtionState(special_btn_path, "task_btn_celan", 1);
            GameObject.Find(scrollbar_path).GetComponent<UIScrollBar>().value = 0;
            groupNum = Mathf.CeilToInt(baseSkill.SkillList.Count / 4f);
            GroupingWithBaseSkill();
        }
        else
        {
            if (GameObject.Find("ErrorPrompt(Clone)") == null)
            {
                GameObject errorprompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
                errorprompt.GetComponent<ErrorPromptControl>().initErrorControl(gameObject, ErrorType.warning, ERRNO.CE_BASE_SKILL_NOT);
            }
        }
    }

    private void OnClickSpecialSkillButton()
    {
        if (specialSkill.SkillList.Count > 0)
        {
            if (scrollView)
                Destroy(scrollView);
            startPageNum = 0;
            mySkillType = SkillType.Special;
            SetButtionState(special_btn_path, "task_btn_cehong", 4);
            SetButtionState(all_btn_path, "task_btn_celan", 1);
            SetButtionState(base_btn_path, "task_btn_celan", 1);
            GameObject.Find(scrollbar_path).GetComponent<UIScrollBar>().value = 0;
            groupNum = Mathf.CeilToInt(specialSkill.SkillList.Count / 4f);
            GroupingWithSpecialSkill();
        }
        else
        {
            if (GameObject.Find("ErrorPrompt(Clone)") == null)
            {
                GameObject errorprompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
                errorprompt.GetComponent<ErrorPromptControl>().initErrorControl(gameObject, ErrorType.warning, ERRNO.CE_SPECIAL_SKILL_NOT);
            }
        }
    }

    //给所有的按手添加监听
    private void AddAllButton()
    {
        AddButton(all_btn_path);
        AddButton(base_btn_path);
        AddButton(special_btn_path);
        AddButton(return_btn_path);
        AddButton(help_btn_path);
    }

    //給按钮添加监听事件
    private void AddButton(string path)
    {
        if (GameObject.Find(path) != null)
        {
            GameObject Button = GameObject.Find(path);
            UIEventListener.Get(Button).onClick = ClickButtonEffect;
        }
    }

    //设置按钮状态
    private void SetButtionState(string _path, string _spriteName, int _depth)
    {
        GameObject SetButton = GameObject.Find(_path);
        if (_depth == 3)
        {
            //将被选中的按钮取消监听，改变按钮的变色
            SetButton.GetComponent<BoxCollider>().enabled = false;
            SetButton.GetComponentInChildren<UILabel>().color = new Color(0.99f, 0.93f, 0.81f, 1f);
        }
        else
        {
            SetButton.GetComponent<BoxCollider>().enabled = true;
            SetButton.GetComponentInChildren<UILabel>().color = new Color(0.96f, 0.95f, 0.86f, 1f);
        }
        SetButton.GetComponentInChildren<UISprite>().spriteName = _spriteName;
        SetButton.GetComponentInChildren<UISprite>().depth = _depth;

    }

    /// <summary>
    /// Works out the page from the scroll view's x position with 784-unit pages and 392-unit half
    /// pages, measured relative to startPageNum. For x = -800 and startPageNum 0 the distance is
    /// 800, isInFirst is 1, isInSecond is 0, and the label reads "2/groupNum"; for x = 0 and
    /// startPageNum 2 the distance is 1568 and the label reads "3/groupNum".
    /// </summary>
    private void SetPageNum()
    {
        if (scrollView != null)
        {
            // The int cast truncates toward zero, so a small overscroll to the right (negative
            // distance) still counts as page index 0.
            int isInFirst = (int)((-(scrollView.transform.localPosition.x - 784 * startPageNum)) / 784);
            int isInSecond = (int)((-(scrollView.transform.localPosition.x - 784 * startPageNum - 392)) / 784);
            if (Mathf.Abs((-(scrollView.transform.localPosition.x - 784 * startPageNum)) % 392 - isInFirst) > 0.5f)
            {
                if (isInSecond > isInFirst)
                {
                    pageLabel.text = (isInSecond + 1).ToString() + "/" + groupNum;
                }
                else
                {
                    pageLabel.text = (isInFirst + 1).ToString() + "/" + groupNum;
                }
            }
            else
            {
                pageLabel.text = (isInFirst + 1).ToString() + "/" + groupNum;
            }
        }
    }

    //通过ID得到技能在本地数据的下标
    int getSkillIndexWithId(int id)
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

    //按照实力大小排序进行分页
    private void GroupingWithALLSkill()
    {
        // During a hero skill swap the view opens on the page of the first ranked skill whose
        // catalogue Ability fits within HeroEnergy minus currentEnergy and that is not equipped.
        // Index 5 gives page floor(5 / 4) = 1.
        if (GetExcelLocalStruct.isUpHeroSkill)
        {
            for (int i = 0; i < SkillRankId.Length; i++)
            {
                if (GetExcelLocalStruct.GetSkillItem(getItemIdByID(SkillRankId[i])).Ability <= GetExcelLocalStruct.HeroEnergy-GetExcelLocalStruct.currentEnergy && GetExcelLocalStruct.GetPBUserSkillListByid(SkillRankId[i]).Dress==0)
                {
                    startPageNum = Mathf.FloorToInt(i / 4.0f);
                    break;
                }
            }
        }
        else
        {
            // Otherwise, if a skill was just upgraded, the view opens on the page holding it, and
            // the marker is consumed.
            if (upgradeSkillId >= 0)
            {
                for (int i = 0; i < SkillRankId.Length; i++)
                {
                    if (SkillRankId[i] == upgradeSkillId)
                    {
                        startPageNum = Mathf.FloorToInt(i / 4.0f);
                        upgradeSkillId = -1;
                        break;
                    }
                }
                
            }
        }
        // A new scroll view is loaded under the frame for every tab draw; the earlier one was
        // destroyed by the tab handler.
        scrollView = LoadPrefab("Prefabs/SkillSystem/Scroll View", GameObject.Find(frame_path).transform);
        // Clip offset and local x are both zeroed so the new view starts unscrolled, which is the
        // origin SetPageNum measures from.
        Vector2 newOffset = scrollView.GetComponent<UIPanel>().clipOffset;
        newOffset.x = 0;
        scrollView.transform.localPosition = new Vector3(0, scrollView.transform.localPosition.y, 0);
        scrollView.GetComponent<UIPanel>().clipOffset = newOffset;
        SkillScrollViewSortPage svsp = scrollView.GetComponent<SkillScrollViewSortPage>();
        svsp.currentIdList = new int[SkillRankId.Length];
        // SkillScrollViewSortPage builds the pages from this ID list, page count and start page
        // when StartSet runs, so every field is set before that call.
        svsp.currentIdList = SkillRankId;
        svsp.scrollView = scrollView.GetComponent<UIScrollView>();
        svsp.itemParent = scrollView;
        svsp.itemPrefab = skillGroup;
        svsp.pageCout = groupNum;
        svsp.startPageNum = startPageNum;
        svsp.StartSet();
    }

    /// <summary>
    /// Same lookup as getSkillIndexWithId but with no error log on a miss.
    /// </summary>
    int getIndexWithId(int id)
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
    /// Maps a user skill instance ID to its catalogue item ID by searching the owned skills;
    /// returns 0 when the instance is not owned.
    /// </summary>
    int getItemIdByID(int id)
    {
        for (int i = 0; i < myGameManager.SkillInfo.SkillList.Count; i++)
        {
            if (GameManager.Instance.SkillInfo.SkillList[i].ID == id)
            {
                return GameManager.Instance.SkillInfo.SkillList[i].ItemId;
            }
        }
        return 0;
    }

    //在这里获得的技能顺序和所有的技能秩序是一样的，不用进行排序
    private void GroupingWithSpecialSkill()
    {
        // Sized from specialSkill, which is filled by the same SkillType1 == 2 test on catalogue
        // entries, so the matches below fill the array.
        specialSkillRankId = new int[specialSkill.SkillList.Count];
        int index = 0;

        // Filtering SkillRankId keeps its ranking, so no further sorting is needed; each ID goes
        // instance ID, item ID, catalogue index, SkillType1.
        for (int i = 0; i < SkillRankId.Length; i++)
        {
            if (localSkillInfo.skillList[getIndexWithId(getItemIdByID(SkillRankId[i]))].SkillType1 == 2)
            {
                specialSkillRankId[index] = SkillRankId[i];
                index++;
            }
        }

        // Same start-page rules as the All tab, applied to positions within the special list.
        if (GetExcelLocalStruct.isUpHeroSkill)
        {
            for (int i = 0; i < specialSkillRankId.Length; i++)
            {
                if (GetExcelLocalStruct.GetSkillItem(getItemIdByID(specialSkillRankId[i])).Ability <= GetExcelLocalStruct.HeroEnergy-GetExcelLocalStruct.currentEnergy && GetExcelLocalStruct.GetPBUserSkillListByid(specialSkillRankId[i]).Dress == 0)
                {
                    startPageNum = Mathf.FloorToInt(i / 4.0f);
                    break;
                }
            }
        }
        else
        {
            if (upgradeSkillId >= 0)
            {
                for (int i = 0; i < specialSkillRankId.Length; i++)
                {
                    if (specialSkillRankId[i] == upgradeSkillId)
                    {
                        startPageNum = Mathf.FloorToInt(i / 4.0f);
                        upgradeSkillId = -1;
                        break;
                    }
                }
                
            }
        }
        scrollView = LoadPrefab("Prefabs/SkillSystem/Scroll View", GameObject.Find(frame_path).transform);
        Vector2 newOffset = scrollView.GetComponent<UIPanel>().clipOffset;
        newOffset.x = 0;
        scrollView.transform.localPosition = new Vector3(0, scrollView.transform.localPosition.y, 0);
        scrollView.GetComponent<UIPanel>().clipOffset = newOffset;
        SkillScrollViewSortPage svsp = scrollView.GetComponent<SkillScrollViewSortPage>();
        svsp.currentIdList = new int[specialSkillRankId.Length];
        svsp.currentIdList = specialSkillRankId;
        svsp.scrollView = scrollView.GetComponent<UIScrollView>();
        svsp.itemParent = scrollView;
        svsp.itemPrefab = skillGroup;
        svsp.startPageNum = startPageNum;
        svsp.pageCout = groupNum;
        svsp.StartSet();
    }

    //和上方一样，这里得到的排序也是顺序
    private void GroupingWithBaseSkill() 
    {
        // Sized from baseSkill, which is filled by the same SkillType1 == 1 test.
        baseSkillRankId = new int[baseSkill.SkillList.Count];
        int index = 0;

        for (int i = 0; i < SkillRankId.Length; i++)
        {
            if (localSkillInfo.skillList[getIndexWithId(getItemIdByID(SkillRankId[i]))].SkillType1 == 1)
            {
                baseSkillRankId[index] = SkillRankId[i];
                index++;
            }
        }


        // Same start-page rules as the All tab, applied to positions within the base list.
        if (GetExcelLocalStruct.isUpHeroSkill)
        {
            for (int i = 0; i < baseSkillRankId.Length; i++)
            {
                if (GetExcelLocalStruct.GetSkillItem(getItemIdByID(baseSkillRankId[i])).Ability <= GetExcelLocalStruct.HeroEnergy-GetExcelLocalStruct.currentEnergy && GetExcelLocalStruct.GetPBUserSkillListByid(baseSkillRankId[i]).Dress == 0)
                {
                    startPageNum = Mathf.FloorToInt(i / 4.0f);
                    break;
                }
            }
        }
        else
        {
            if (upgradeSkillId >= 0)
            {
                for (int i = 0; i < baseSkillRankId.Length; i++)
                {
                    if (baseSkillRankId[i] == upgradeSkillId)
                    {
                        startPageNum = Mathf.FloorToInt(i / 4.0f);
                        upgradeSkillId = -1;
                        break;
                    }
                }
                
            }
        }
        scrollView = LoadPrefab("Prefabs/SkillSystem/Scroll View", GameObject.Find(frame_path).transform);
        Vector2 newOffset = scrollView.GetComponent<UIPanel>().clipOffset;
        newOffset.x = 0;
        scrollView.transform.localPosition = new Vector3(0, scrollView.transform.localPosition.y, 0);
        scrollView.GetComponent<UIPanel>().clipOffset = newOffset;
        SkillScrollViewSortPage svsp = scrollView.GetComponent<SkillScrollViewSortPage>();
        svsp.currentIdList = new int[baseSkillRankId.Length];
        svsp.currentIdList = baseSkillRankId;
        svsp.scrollView = scrollView.GetComponent<UIScrollView>();
        svsp.itemParent = scrollView;
        svsp.itemPrefab = skillGroup;
        svsp.startPageNum = startPageNum;
        svsp.pageCout = groupNum;
        svsp.StartSet();
    }

    /// <summary>
    /// Server confirmed a skill wear: advances the newbie guide if one is running, updates the
    /// current hero's skill slot and the Dress markers, saves the hero locally, and returns to the
    /// hero skill panel.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.SKILL_WEAR:
                if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
                {
                    PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                    Destroy(PlayerOpenFucHelp.newCopyBtn);

                    GetExcelLocalStruct.newleaedObject.SetActive(true);
                    GameManager.Instance.NewlbeLeadStruct.currentID += 1;
                }
                foreach (var item in GameManager.Instance.HeroInfoList.HeroListInfo)
                {
                    // Only the hero in HeroConOutHeroStruct is updated; the loop stops after
                    // saving it.
                    if (item.id == GameManager.Instance.UserInfo.HeroConOutHeroStruct)
                    {
                        // heroSkillPos picks slot 1 to 4. The old skill's Dress is cleared before
                        // the slot is overwritten, since afterwards its instance ID would be lost;
                        // Dress then holds the hero's id for the new skill. Any other value leaves
                        // the slots untouched but still saves the hero.
                        switch (GetExcelLocalStruct.heroSkillPos)
                        {
                            case 1:
                                if (item.skill1 != 0)
                                {
                                    GetExcelLocalStruct.GetPBUserSkillListByid(item.skill1).Dress = 0;
                                }
                                item.skill1 = GetExcelLocalStruct.currentSkillID;
                                GetExcelLocalStruct.GetPBUserSkillListByid(item.skill1).Dress = item.id;
                                break;
                            case 2:
                                if (item.skill2 != 0)
                                {
                                    GetExcelLocalStruct.GetPBUserSkillListByid(item.skill2).Dress = 0;
                                }
                                item.skill2 = GetExcelLocalStruct.currentSkillID;
                                GetExcelLocalStruct.GetPBUserSkillListByid(item.skill2).Dress = item.id;
                                break;
                            case 3:
                                if (item.skill3 != 0)
                                {
                                    GetExcelLocalStruct.GetPBUserSkillListByid(item.skill3).Dress = 0;
                                }
                                item.skill3 = GetExcelLocalStruct.currentSkillID;
                                GetExcelLocalStruct.GetPBUserSkillListByid(item.skill3).Dress = item.id;
                                break;
                            case 4:
                                if (item.skill4 != 0)
                                {
                                    GetExcelLocalStruct.GetPBUserSkillListByid(item.skill4).Dress = 0;
                                }
                                item.skill4 = GetExcelLocalStruct.currentSkillID;
                                GetExcelLocalStruct.GetPBUserSkillListByid(item.skill4).Dress = item.id;
                                break;
                        }
                        HeroCommonFunctions.SaveLocalHeroData(item);
                        break;
                    }
                }
                // Leaving the page resets the swap flag and the send lock before this component is
                // destroyed.
                GameObject herocommparent = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroSkill/SkillContents", "SkillContents", herocommparent);
                GetExcelLocalStruct.isUpHeroSkill = false;
                issendMessage = false;
                Destroy(gameObject);
                break;
            default: 
                // Any success message other than SKILL_WEAR only logs an error.
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    /// <summary>
    /// Server rejected or failed a message: the send lock is always cleared so buttons respond
    /// again.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.SKILL_WEAR:
                issendMessage = false;
                // During a newbie guide a failed wear still moves the guide on and returns to the
                // hero skill panel; outside the guide the player stays on this page.
                if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
                {
                    PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                    Destroy(PlayerOpenFucHelp.newCopyBtn);

                    GetExcelLocalStruct.newleaedObject.SetActive(true);
                    GameManager.Instance.NewlbeLeadStruct.currentID += 1;

                    GameObject herocommparent = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                    HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroSkill/SkillContents", "SkillContents", herocommparent);
                    Destroy(gameObject);
                }
                // The hero-swap flag is cleared either way, so a later Return from this page no
                // longer goes back to the hero skill panel.
                GetExcelLocalStruct.isUpHeroSkill = false;
                break;
            default:
                issendMessage = false;
                Debug.Log("消息回调失败: 没有对应消息名");
                break;

        }
    }

}
