/*
 * Shows the contents of a gift. A '|'-separated list of ID:count entries is matched by ID range
 * against local tables for equipment, skills, items, fragments, hero souls and runes, and each hit
 * becomes an icon slot coloured by its quality. CreatGiftContainItemShowControl is the entry
 * point; it relies on Awake having cached the scroll view and frame colours, and it passes false
 * to SetBoxColliderActive for four panel names while the page is open. Its isGain flag decides the
 * buttons: a use page sends an item-use request on Ok, and an info page closes on Ok and refreshes
 * the prop panel's paging. Return and the closing Ok pass true again.
 */
using UnityEngine;
using lolprotocol;
using XTool;
public class GiftShowPageControl : GameBehaviour
{
    /// <summary>
    /// One atlas per item kind; the ID range of an entry picks which one the slot sprite uses.
    /// </summary>
    public UIAtlas equipAtlas;
    public UIAtlas equipChipAtlas;
    public UIAtlas skillAtlas;
    public UIAtlas skillChipAtlas;
    public UIAtlas propAtlas;
    public UIAtlas heroSoulAtlas;
    public UIAtlas signAtlas;
    public UIAtlas signChipAtlas;

    private GameManager myGameManager;
    /// <summary>
    /// PropId, isUse and contain are set by CreatGiftContainItemShowControl and read later by the
    /// Ok handler.
    /// </summary>
    private int PropId;
    private bool isUse;
    private Color[] iconframe;
    private GameObject scrollView;
    private UIScrollBar scrollBar;
    private string scrollView_path = "GiftShowPage(Clone)/FramePanel/Frame/Scroll View";
    private string scrollBar_path = "GiftShowPage(Clone)/FramePanel/Frame/Scroll Bar";
    private string return_btn_path = "GiftShowPage(Clone)/FramePanel/Frame/Return";
    private string ok_btn_path = "GiftShowPage(Clone)/FramePanel/Frame/Ok";

    private string name_path = "GiftShowPage(Clone)/FramePanel/Frame/PageName";
    // Use this for initialization

    string contain = string.Empty;


    void Awake()
    {
        // Frame colours are indexed by quality minus 1, so quality must be 1..4. A grade of 0,
        // which an ID with no table match keeps, gets no slot; a grade above 4 throws
        // IndexOutOfRangeException below.
        iconframe = new Color[4] { new Color(244f / 255, 243f / 255, 220f / 255), new Color(210f / 255, 1f, 0), new Color(0, 194f / 255, 1f), new Color(224f / 255, 115f / 255, 0) };
        scrollView = GameObject.Find(scrollView_path);
        scrollBar = GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>();
        InitGameManager(GameManager.Instance);
    }

    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    void OnDestroy()
    {
        XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    private void ClearAll()
    {
        equipAtlas = null;
        equipChipAtlas = null;
        skillAtlas = null;
        skillChipAtlas = null;
        propAtlas = null;
        heroSoulAtlas = null;
        signAtlas = null;
        signChipAtlas = null;

        iconframe = null;
        scrollView = null;
        scrollBar = null;
        myGameManager = null;
    }

    /// <summary>
    /// Handles Ok and Return by GameObject name, and plays the click sound for any button first.
    /// </summary>
    private void ClickButtonEffect(GameObject Button)
    {
        string ButtonName = Button.name;
        myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
        switch (ButtonName)
        {
            case "Ok":

                // On a use page Ok does not close the page. It hands the contents and ID to the
                // prop panel when one exists, then sends a use request for one unit of PropId with
                // the user's uid.
                if (isUse)//判断是否需要使用
                {
                    if (GameObject.Find("PropPanel(Clone)") != null)//判断是道具系统物品
                    {
                        PropPageControl myControl = GameObject.Find("PropPanel(Clone)").GetComponent<PropPageControl>();
                        myControl.userPropContain = contain;
                        myControl.usePropID = PropId;
                    }
                    LoadNetWork();
                    myGameManager.NetworkManager.SendUseItemReq(myGameManager.UserInfo.uid, PropId, 1, CS_CMD.CS_REQ_CMD_ITEM_USE);
                }
                else
                {
                    // Destroy takes effect at the end of the frame, so the prop-panel refresh
                    // below still runs in this call.
                    Destroy(gameObject);
                    //判断该界面道是从道具系统中领取
                    if (GameObject.Find("PropPanel(Clone)") != null)
                    {
                        PropPageControl propeControl = GameObject.Find("PropPanel(Clone)").GetComponent<PropPageControl>();
                        propeControl.getCurrentPropList();
                        propeControl.AchieveEachPropRank();
                        propeControl.SetPropRankID();
                        propeControl.GainThePropNum();
                        // usePropNum stays 0 if the used ID is no longer in the prop list, which
                        // sends paging to the else branch.
                        int usePropNum = 0;
                        //判断该ID物品是否为零
                        for (int i = 0; i < myGameManager.PropInfo.PropList.Count; i++)
                        {
                            if (myGameManager.PropInfo.PropList[i].ID == propeControl.usePropID)
                            {
                                usePropNum = myGameManager.PropInfo.PropList[i].Number;
                                break;
                            }
                        }
                        //判断道具该页为零时返回前页
                        if (usePropNum > 0)
                        {
                            // Pages hold four entries, so the used item's index divided by 4 and
                            // floored gives its page; index 9 lands on page 2.
                            for (int i = 0; i < propeControl.propRankId.Length; i++)
                            {
                                if (propeControl.propRankId[i] == propeControl.usePropID)
                                {
                                    int strNmu = Mathf.FloorToInt(i / 4f);//这两行代码是使物品离开道具系统时保证该页是否删除
                                    propeControl.startPageNum = strNmu;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // When the item ran out and the current page now starts past the end
                            // of the list, jump to the last page. With 8 entries and startPageNum
                            // 2, 8 <= 8 holds and the page becomes ceil(8/4) - 1 = 1; an empty
                            // list gives -1. Otherwise the page recorded in openPageNum is
                            // restored.
                            if (propeControl.propRankId.Length <= (4 * propeControl.startPageNum))
                            {
                                propeControl.startPageNum = -1 + Mathf.CeilToInt(propeControl.propRankId.Length / 4f);
                            }
                            else
                            {
                                propeControl.startPageNum = propeControl.openPageNum;
                            }
                        }
                        // Regroups from the chosen start page, then resets openPageNum to 0 for
                        // the next open.
                        propeControl.GroupingWithProp();
                        propeControl.openPageNum = 0;
                        SetBoxColliderActive("PropPanel(Clone)", true);
                    }
                    else//当该界面从关卡界面和竞技场领取时
                    {
                        SetBoxColliderActive("GradeBossPanel(Clone)", true);
                        SetBoxColliderActive("ArenaGiftPanel(Clone)", true);
                        SetBoxColliderActive("SettlementWinPanel(Clone)", true);
                    }
                }

                break;
            // Return passes true for all four panel names, whichever panel the page was opened
            // from.
            case "Return":
                Destroy(gameObject);
                SetBoxColliderActive("GradeBossPanel(Clone)", true);
                SetBoxColliderActive("ArenaGiftPanel(Clone)", true);
                SetBoxColliderActive("SettlementWinPanel(Clone)", true);
                SetBoxColliderActive("PropPanel(Clone)", true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Builds the slots. _contain is the gift string and propId the gift item's ID. isGain selects
    /// a use page (Ok reads use, Return kept) or an info page (Ok reads confirm, Return destroyed).
    /// </summary>
    public void CreatGiftContainItemShowControl(string _contain, int propId, bool isGain)
    {
        // contain keeps the argument as passed, before the empty-string lookup below replaces
        // _contain; the Ok handler hands this stored value to the prop panel.
        contain = _contain;
        PropId = propId;
        isUse = isGain;

        SetBoxColliderActive("PropPanel(Clone)", false);
        SetBoxColliderActive("GradeBossPanel(Clone)", false);
        SetBoxColliderActive("ArenaGiftPanel(Clone)", false);
        SetBoxColliderActive("SettlementWinPanel(Clone)", false);

        // An empty string falls back to the Contain field of the item whose ID is propId. If none
        // matches, the string stays empty, Split yields one element, and no slot is built.
        if (_contain == string.Empty)
        {
            for (int i = 0; i < myGameManager.LocalItem.itemProperty.Count; i++)
            {
                if (myGameManager.LocalItem.itemProperty[i].ID == propId)
                {
                    _contain = myGameManager.LocalItem.itemProperty[i].Contain;
                    break;
                }
            }
        }

        // Entries end with a trailing '|', and the loop ignores the last split element. For
        // example, "1400001:2|1500003:5|" splits into three parts and builds two slots. A part
        // without ':' or with a non-numeric ID throws.
        string[] containStr = _contain.Split('|');
        int itemNum = 0;

        // Old slots are cleared only in the scrolling layout, which has more than five split
        // parts. Destroy is deferred, so the children still exist while this loop indexes them.
        if (containStr.Length > 5)
        {
            for (int j = 0; j < scrollView.transform.childCount; j++)
            {
                Destroy(scrollView.transform.GetChild(j).gameObject);//当存在道具数量超过五种时会删除容器中上次遗留下的数
            }
        }

        for (int i = 0; i < containStr.Length - 1; i++)
        {
            // The scrolling layout is capped at 12 built slots; skipped entries do not count
            // toward the cap.
            if (itemNum >= 12)
            {
                break;
            }

            int ID = int.Parse(containStr[i].Split(':')[0]);
            string num = containStr[i].Split(':')[1];
            string spriteStr = string.Empty;
            string itemName = string.Empty;
            int itemGrade = 0;
            UIAtlas atlas = null;
            bool isBigIcon = false;

            // Each range has exclusive bounds, so an ID exactly on a boundary such as 1200000
            // matches no branch, keeps grade 0 and gets no slot. An ID with no table row has the
            // same effect.
            if (ID > 1100000 && ID < 1200000)
            {
                //装备
                for (int e = 0; e < myGameManager.LocalEqup.equipitem.Count; e++)
                {
                    if (myGameManager.LocalEqup.equipitem[e].ID == ID)
                    {
                        spriteStr = myGameManager.LocalEqup.equipitem[e].Icon.ToString();
                        itemName = myGameManager.LocalEqup.equipitem[e].Name;
                        itemGrade = myGameManager.LocalEqup.equipitem[e].Quality;
                        atlas = equipAtlas;
                        break;
                    }
                }
            }
            else if (ID > 1200000 && ID < 1400000)
            {
                //技能
                for (int s = 0; s < myGameManager.LocalSkill.skillList.Count; s++)
                {
                    if (myGameManager.LocalSkill.skillList[s].ID == ID)
                    {
                        spriteStr = myGameManager.LocalSkill.skillList[s].Icon.ToString();
                        itemName = myGameManager.LocalSkill.skillList[s].Name;
                        // Skill entries take their frame grade from Type rather than Quality.
                        itemGrade = myGameManager.LocalSkill.skillList[s].Type;
                        atlas = skillAtlas;
                        break;
                    }
                }
            }
            else if (ID > 1400000 && ID < 1500000 || ID < 10)
            {
                //道具
                for (int p = 0; p < myGameManager.LocalItem.itemProperty.Count; p++)
                {
                    if (myGameManager.LocalItem.itemProperty[p].ID == ID)
                    {
                        spriteStr = myGameManager.LocalItem.itemProperty[p].Icon.ToString();
                        itemName = myGameManager.LocalItem.itemProperty[p].Name;
                        itemGrade = myGameManager.LocalItem.itemProperty[p].Quality;
                        atlas = propAtlas;
                        break;
                    }
                }
            }
            else if (ID > 1500000 && ID < 1600000)
            {
                //装备碎片
                for (int d = 0; d < myGameManager.LocalEquipChip.EquipChipList.Count; d++)
                {
                    if (myGameManager.LocalEquipChip.EquipChipList[d].ID == ID)
                    {
                        spriteStr = myGameManager.LocalEquipChip.EquipChipList[d].Icon.ToString();
                        itemName = myGameManager.LocalEquipChip.EquipChipList[d].Name;
                        itemGrade = myGameManager.LocalEquipChip.EquipChipList[d].Quality;
                        atlas = equipChipAtlas;
                        break;
                    }
                }
            }
            else if (ID > 1600000 && ID < 1700000)
            {
                //技能碎片
                for (int k = 0; k < myGameManager.LocalSkillChip.SkillChipList.Count; k++)
                {
                    if (myGameManager.LocalSkillChip.SkillChipList[k].ID == ID)
                    {
                        spriteStr = myGameManager.LocalSkillChip.SkillChipList[k].Icon.ToString();
                        itemName = myGameManager.LocalSkillChip.SkillChipList[k].Name;
                        itemGrade = myGameManager.LocalSkillChip.SkillChipList[k].Quality;
                        atlas = skillChipAtlas;
                        break;
                    }
                }
            }
            else if (ID > 1700000 && ID < 1800000)
            {
                //英雄灵魂
                for (int g = 0; g < myGameManager.LocalHeroSoul.HeroSoulList.Count; g++)
                {
                    if (myGameManager.LocalHeroSoul.HeroSoulList[g].ID == ID)
                    {
                        // Hero soul sprite names carry a fixed prefix in front of the table icon
                        // number.
                        spriteStr = "changehead_icon_" + myGameManager.LocalHeroSoul.HeroSoulList[g].Icon.ToString();
                        itemName = myGameManager.LocalHeroSoul.HeroSoulList[g].Name;
                        itemGrade = myGameManager.LocalHeroSoul.HeroSoulList[g].Quality;

                        atlas = heroSoulAtlas;
                        break;
                    }
                }
            }
            else if (ID > 1800000 && ID < 1900000)
            {
                //符文
                for (int i1 = 0; i1 < myGameManager.LocalSign.SignList.Count; i1++)
                {
                    if (myGameManager.LocalSign.SignList[i1].ID == ID)
                    {
                        spriteStr = myGameManager.LocalSign.SignList[i1].Icon.ToString();
                        itemName = myGameManager.LocalSign.SignList[i1].Name;
                        itemGrade = myGameManager.LocalSign.SignList[i1].Quality;
                        atlas = signAtlas;
                        isBigIcon = true;
                        break;
                    }
                }
            }
            else if (ID > 1900000 && ID < 2000000)
            {
                //符文碎片
                for (int i2 = 0; i2 < myGameManager.LocalSignChip.SignChipList.Count; i2++)
                {
                    if (myGameManager.LocalSignChip.SignChipList[i2].ID == ID)
                    {
                        spriteStr = myGameManager.LocalSignChip.SignChipList[i2].Icon.ToString();
                        itemName = myGameManager.LocalSignChip.SignChipList[i2].Name;
                        itemGrade = myGameManager.LocalSignChip.SignChipList[i2].Quality;
                        atlas = signChipAtlas;
                        break;
                    }
                }
            }


            // Only IDs above 1100000 or below 10 with a grade from their table get a slot. IDs
            // from 10 to 1100000 are skipped and do not advance itemNum.
            if ((ID > 1100000 || ID < 10) && itemGrade > 0)
            {
                GameObject itembg = null;
                if (isBigIcon)
                {
                    itembg = LoadPrefab("Prefabs/ActivitySystem/GradeBoss/Item2", scrollView.transform);
                    itembg.transform.FindChild("Grade").GetComponent<UISprite>().color = iconframe[itemGrade - 1];
                }
                else
                {
                    itembg = LoadPrefab("Prefabs/ActivitySystem/GradeBoss/Item1", scrollView.transform);
                    itembg.transform.FindChild("Grade").GetComponent<UISprite>().color = iconframe[itemGrade - 1];
                }

                // Layouts of two to five parts place slots by entry index i at 140-unit spacing,
                // centred on zero. Three parts (two entries) sit at -70 and 70, and five parts at
                // -210, -70, 70 and 210. Because i also counts skipped entries, a skipped one
                // leaves a gap. Larger lists run left to right from -220 in 135-unit steps by
                // built-slot count.
                if (containStr.Length == 2)
                {
                    itembg.transform.localPosition = Vector3.zero;
                }
                else if (containStr.Length == 3)
                {
                    itembg.transform.localPosition = new Vector3(-70f + 140 * i, 0f, 0f);
                }
                else if (containStr.Length == 4)
                {
                    itembg.transform.localPosition = new Vector3(-140f + 140 * i, 0f, 0f);
                }
                else if (containStr.Length == 5)
                {
                    itembg.transform.localPosition = new Vector3(-210f + 140 * i, 0f, 0f);
                }
                else
                {
                    itembg.transform.localPosition = new Vector3(-220f + 135 * itemNum, 0f, 0f);
                }

                itembg.GetComponent<UISprite>().atlas = atlas;
                itembg.GetComponent<UISprite>().spriteName = spriteStr;
                itembg.transform.FindChild("Name").GetComponent<UILabel>().text = itemName;
                SetLabelColor(itembg.transform.FindChild("Name").GetComponent<UILabel>(), itemGrade);
                // The count text after the quantity label is the entry's count string exactly as
                // written in the gift string.
                itembg.transform.FindChild("Num").GetComponent<UILabel>().text = "数量：" + num;
                itemNum++;
            }

        }
        // The scroll bar is reset to its start only in the scrolling layout.
        if (containStr.Length > 5)
        {
            scrollBar.value = 0f;
        }

        // Ok is wired on every call, and Return only on a use page, because the info page destroys
        // Return.
        UIEventListener.Get(GameObject.Find(ok_btn_path)).onClick = ClickButtonEffect;
        if (!isGain)
        {
            GameObject.Find(ok_btn_path).GetComponentInChildren<UILabel>().text = "确定";
            if (GameObject.Find("PropPanel(Clone)") != null)
            {
                // The congratulations title is set only when the page sits over the prop panel.
                GameObject.Find(name_path).GetComponent<UILabel>().text = "恭喜获得";
            }
            Destroy(GameObject.Find(return_btn_path));
        }
        else
        {
            UIEventListener.Get(GameObject.Find(return_btn_path)).onClick = ClickButtonEffect;
            GameObject.Find(ok_btn_path).GetComponentInChildren<UILabel>().text = "使用";
        }
    }
    /// <summary>
    /// Sets the bottom gradient colour of a name label for grades 1 to 4; any other grade leaves
    /// the gradient unchanged.
    /// </summary>
    private void SetLabelColor(UILabel _item, int _grade)
    {
        Color colorGradeOne = new Color(0.68f, 0.68f, 0.68f, 1f);
        Color colorGradeTwo = new Color(0.66f, 1f, 0f, 1f);
        Color colorGradeTherr = new Color(0, 0.71f, 1f, 1f);
        Color colorGradeFour = new Color(1f, 0.49f, 0, 1f);

        switch (_grade)
        {
            case 1:
                _item.gradientBottom = colorGradeOne;
                break;
            case 2:
                _item.gradientBottom = colorGradeTwo;
                break;
            case 3:
                _item.gradientBottom = colorGradeTherr;
                break;
            case 4:
                _item.gradientBottom = colorGradeFour;
                break;
            default:
                break;
        }
    }
}
