/*
 * Drives a paged equipment list that shows four items per page. Start gathers the player's
 * equipment, splits it into life, attack and defence lists by item type, stores each item's battle
 * value and sorts the lists. SetListByEnterWay then picks which list and starting page to show,
 * using the static flags in GetExcelLocalStruct, and rebuilds the scroll view. CreatEquipGroup
 * hands that list to an EquipView component, and SetPageInfo keeps the page label in step with the
 * scroll position on a 0.02-second repeat. The network callbacks finish wear and sell requests,
 * using GameManager.Instance.UserInfo.equipOutStruct as the selected equipment id and
 * myEquipEvent.issendmessage as the request-in-flight flag.
 */
using UnityEngine;
using System.Collections.Generic;
using lolprotocol;
using Common.Audio;
using GameData;

public class EquipPageSetting : EquipCommonFunctions
{
    #region public GameObject
    /// <summary>
    /// Group prefab loaded in Start; CreatEquipGroup gives it to EquipView as the item prefab, so
    /// it must be loaded before SetListByEnterWay runs.
    /// </summary>
    private GameObject equipGrounp;
    /// <summary>
    /// Content node inside the scroll view. SetListByEnterWay repoints it to the first child of a
    /// freshly instantiated scroll view, and SetPageInfo reads its parent's x position to work out
    /// the page.
    /// </summary>
    public GameObject equipGrounpparent;
    public UISlider equipSliderValue;
    public UILabel pageLable;
    private string equipFooterLablePath = "EquipPanel/EquipCenterPanel/EquipFooterLabel";
	public string equipViewItemFatherPath = "EquipPanel/EquipCenterPanel/EquipScrollView/EquipViewContents";
    private string equipItemsBattleLablePath = "EquipBattle/EquipBattleLabel";
    private string equipItemsNameLablePath = "EquipName/EquipNameLabel";
    /// <summary>
    /// The paths below are relative to one equipment item object and are resolved in
    /// SetEquipItemsContents through FindChild.
    /// </summary>
    private string equipItemsColorFraPath = "EquipIcon/Underframe/ColorFrame";
    private string equipItemsIconPath = "EquipIcon/Underframe/ColorFrame/EquipPictrue";
    private string equipItemGradeSpritePath = "EquipIcon/EquipGrade";
    private string equipItemGrade = "EquipIcon/GradeLable";
    private string equipItemEquipHeroLablePath = "EquipHero";
    private string equipItemAttackLabelPath = "EquipAttack/EquipAttackLabel";
    private string equipCompoundButLabelPath = "CompoundBut/CompoundButLabel";
    private string topPath = "EquipCase/topLeft";
    private string buttonPath = "EquipCase/bottomright";

    /// <summary>
    /// Cleared in CreatEquipGroup alongside EquipIDByButName.
    /// </summary>
    public List<GameObject> equipGrounpFatherObject = new List<GameObject>();
    /// <summary>
    /// Category lists filled by GetListByType: types 4 and 5 go to defence, 2 and 3 to attack, and
    /// 1 to life.
    /// </summary>
    public List<PBEquipListStruct> DefenceInfoList = new List<PBEquipListStruct>();
    public List<PBEquipListStruct> AttackInfoList = new List<PBEquipListStruct>();
    public List<PBEquipListStruct> LifeInfoList = new List<PBEquipListStruct>();
    /// <summary>
    /// Number of four-item pages in the shown list, rounded up: 9 items give 3 pages, 8 give 2, and
    /// 0 give 0.
    /// </summary>
    public int groupCount;
    private EquipClickButEvent myEquipEvent;
    /// <summary>
    /// When set, Start collects only unequipped items whose itemid equals ActivityItemID, and the
    /// item button reads as a select button.
    /// </summary>
    public bool isActivityEnter;//是否是从活动界面进入
    public int ActivityItemID;
    public GameObject ActivityObject;
    /// <summary>
    /// Keys are item button objects. ClearAll destroys every key immediately before clearing the
    /// map.
    /// </summary>
    public Dictionary<GameObject, int> EquipIDByButName = new Dictionary<GameObject, int>();
    /// <summary>
    /// In the normal entry path Start points this at GameManager's own list object rather than a
    /// copy, so in-place edits through it change the shared list.
    /// </summary>
    public List<PBEquipListStruct> currentList = new List<PBEquipListStruct>();
    /// <summary>
    /// Zero-based index of the page to open. SetPageInfo also uses it as the page the scroll view's
    /// zero position stands for.
    /// </summary>
    public int starindex;
    public GameObject scollViewPre;
    public bool isAddEffect = false;
    /// <summary>
    /// One-based page number written by SetPageInfo. The wear callback saves it for the category,
    /// and the sell callback uses it to pick the page to redraw.
    /// </summary>
    public int currentPage = 1;
    #endregion

    public GameObject equipitem1;

    /// <summary>
    /// Clears references before unloading, so assets held only by this component's fields can be
    /// freed by Resources.UnloadUnusedAssets.
    /// </summary>
    void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }
    /// <summary>
    /// Empties every list and map and nulls the object references. The button objects used as map
    /// keys are destroyed with DestroyImmediate before the map itself is cleared.
    /// </summary>
    private void ClearAll()
    {
        equipGrounpFatherObject.Clear();
        DefenceInfoList.Clear();
        AttackInfoList.Clear();
        LifeInfoList.Clear();
        equipGrounp = null;
        equipGrounpparent = null;
        equipSliderValue = null;
        pageLable = null;
        myEquipEvent = null;
        ActivityObject = null;
        scollViewPre = null;
        equipitem1 = null;
        foreach (GameObject e in EquipIDByButName.Keys)
        {
            GameObject.DestroyImmediate(e);
        }
        EquipIDByButName.Clear();
    }
    /// <summary>
    /// Order matters: the button lookup must run before SetListByEnterWay hides or styles buttons,
    /// the lists must be split before sorting, and both prefabs must be loaded before the scroll
    /// view is rebuilt.
    /// </summary>
    void Start()
    {
        ChannelManager.Instance.profilerTool.ModelObserve(ProfilerTools.ModelName.Equip);
        myEquipEvent = gameObject.GetComponent<EquipClickButEvent>();
        myEquipEvent.findButtons();
        // Activity mode keeps only unequipped copies of the activity item. The normal path takes
        // the whole inventory by reference.
        if (isActivityEnter)
        {
            foreach (PBEquipListStruct equip in GameManager.Instance.EquipInfoList.EquipInfoList)
            {
                if (equip.itemid == ActivityItemID
                    && equip.isequiped == 0)
                    currentList.Add(equip);
            }
        }
        else
        {
            currentList = GameManager.Instance.EquipInfoList.EquipInfoList;
        }
        pageLable = GetObjectLable(equipFooterLablePath);
        equipGrounpparent = FindObjectByPath(equipViewItemFatherPath);
        equipSliderValue = FindObjectByPath("EquipPanel/EquipCenterPanel/Scroll Bar").GetComponent<UIScrollBar>();
        // Each list is emptied so a second Start on a reused object does not keep stale entries.
        // GetListByType clears its three lists again anyway.
        if (EquipIDByButName.Count != 0) EquipIDByButName.Clear();
        if (DefenceInfoList.Count != 0) DefenceInfoList.Clear();
        if (AttackInfoList.Count != 0) AttackInfoList.Clear();
        if (LifeInfoList.Count != 0) LifeInfoList.Clear();
        // Splitting before SortedEquiplist means each category list holds the same item objects as
        // currentList, so the battle values stored there are seen in every list.
        GetListByType(currentList);
        SortedEquiplist();
        equipGrounp = Resources.Load("Prefabs/EquipPage/EquipGroup", typeof(GameObject)) as GameObject;
        scollViewPre = Resources.Load("Prefabs/EquipPage/EquipScrollView") as GameObject;

        SetListByEnterWay();

    }
    /// <summary>
    /// Resets the local position of the three named direct children to zero; other children are
    /// left where they are.
    /// </summary>
    void MoveToCenter()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            switch (child.name)
            {
                case "EquipCase":
                    child.localPosition = Vector3.zero;
                    break;
                case "EquipCenterPanel":
                    child.localPosition = Vector3.zero;
                    break;
                case "EquipTypeButs":
                    child.localPosition = Vector3.zero;
                    break;
            }
        }
    }
    /// <summary>
    /// Chooses the list and start page. When any of the four hero-panel flags is set, the page is
    /// opened for wearing: the category buttons are hidden and the list follows the hero's slot.
    /// Otherwise the last chosen category and its saved page are used. Afterwards the page is
    /// clamped, the scroll view is rebuilt from its prefab, and the groups are created.
    /// </summary>
    private void SetListByEnterWay()
    {
        if (GetExcelLocalStruct.isClosingEquip || GetExcelLocalStruct.skillClothEquip || GetExcelLocalStruct.starClothEquip || GetExcelLocalStruct.signClothEquip)
        {
            transform.FindChild("EquipCase").localPosition = Vector3.zero;
            transform.FindChild("EquipCenterPanel").localPosition = Vector3.zero;
            transform.FindChild("EquipTypeButs").localPosition = Vector3.zero;
            myEquipEvent.equipTotalBtn.SetActive(false);
            myEquipEvent.equipAttBtn.SetActive(false);
            myEquipEvent.equipLifeBtn.SetActive(false);
            myEquipEvent.equipDeeBtn.SetActive(false);
           
            // Slots 1–2 use the life list, 3–4 the attack list and 5–6 the defence list. For any
            // other slot value, currentList stays as Start left it.
            if (GetExcelLocalStruct.heroEquipPos == 1 || GetExcelLocalStruct.heroEquipPos == 2)
            {
                currentList = GetExcelLocalStruct.SortedLifeInfoList;
            }
            else if (GetExcelLocalStruct.heroEquipPos == 3 || GetExcelLocalStruct.heroEquipPos == 4)
            {
                currentList = GetExcelLocalStruct.SortedAttackInfoList;
            }
            else if (GetExcelLocalStruct.heroEquipPos == 5 || GetExcelLocalStruct.heroEquipPos == 6)
            {
                currentList = GetExcelLocalStruct.SortedDefenceInfoList;
            }
            // Opens on the page of the first unequipped item, counted from 1. For example, a first
            // free item at index 5 gives 5/4+1 = 2.
            for (int i = 0; i < currentList.Count; i++)
            {
                if (currentList[i].isequiped == 0)
                {
                    starindex = i / 4 + 1;
                    break;
                }
            }
            // A selected equipment id takes priority over the first-free rule, and the page is
            // computed the same way from its index.
            if (GameManager.Instance.UserInfo.equipOutStruct != 0)
            {
                for (int i = 0; i < currentList.Count; i++)
                {
                    if (currentList[i].id == GameManager.Instance.UserInfo.equipOutStruct)
                    {
                        starindex = i/4 + 1;
                        break;
                    }
                }
            }
        }
        else
        {
            if (GetExcelLocalStruct.equipTotal)
            {
                currentList = GetExcelLocalStruct.SortedEquipList;
                starindex = GetExcelLocalStruct.equipTotalValue;
            }
            else if (GetExcelLocalStruct.equipAtt)
            {
                currentList = GetExcelLocalStruct.SortedAttackInfoList;
                starindex = GetExcelLocalStruct.equipAttValue;
            }
            else if (GetExcelLocalStruct.equipDee)
            {
                currentList = GetExcelLocalStruct.SortedDefenceInfoList;
                starindex = GetExcelLocalStruct.equipDeeValue;
            }
            else if (GetExcelLocalStruct.equipLife)
            {
                currentList = GetExcelLocalStruct.SortedLifeInfoList;
                starindex = GetExcelLocalStruct.equipLifeValue;
            }
            else
            {
                currentList = GetExcelLocalStruct.SortedEquipList;
                starindex = GetExcelLocalStruct.equipTotalValue;
            }
            myEquipEvent.setBtnBroud();
            // After a battle-value change the page holding the selected item is reopened, here as
            // a zero-based i/4 (index 9 gives 2). The flag is reset so that this happens only
            // once.
            if (GetExcelLocalStruct.isChangeEquipBattle && GameManager.Instance.UserInfo.equipOutStruct != 0)
            {
                for (int i = 0; i < currentList.Count; i++)
                {
                    if (currentList[i].id == GameManager.Instance.UserInfo.equipOutStruct)
                    {
                        starindex = i / 4;
                        break;
                    }
                }
            }
            GetExcelLocalStruct.isChangeEquipBattle = false;
        }
        // A negative saved page is raised to 0, and starting on the first page turns on
        // isAddEffect.
        if (starindex < 0) starindex = 0;
        if (starindex == 0) isAddEffect = true;
        if (currentList.Count % 4 == 0)
            groupCount = currentList.Count / 4;
        else
            groupCount = currentList.Count / 4 + 1;
        int tempStart = 0;
        // A start page at or past the end steps back one page, and tempStart remembers this so the
        // scroll bar is pushed to its end below. For example, with 8 items (2 pages) and starindex
        // 2, the page becomes 1 and the slider becomes 1.
        if (starindex >= groupCount && currentList.Count > 0)
        {
            tempStart = starindex;
            starindex = starindex - 1;
        }
        // The existing scroll view is replaced by a new instance under the same grandparent. Its
        // position and clipOffset are zeroed so that SetPageInfo's x-based page maths starts from
        // a clean offset.
        GameObject temp1Go = equipGrounpparent.transform.parent.parent.gameObject;
        Destroy(equipGrounpparent.transform.parent.gameObject);
        GameObject EquipScrollView = Instantiate(scollViewPre) as GameObject;
        EquipScrollView.name = "EquipScrollView";
        EquipScrollView.transform.parent = temp1Go.transform;
        EquipScrollView.transform.localPosition = Vector3.zero;
        EquipScrollView.transform.localScale = Vector3.one;
        equipGrounpparent = EquipScrollView.transform.GetChild(0).gameObject;
        equipGrounpparent.transform.parent.localPosition = Vector3.zero;
        equipGrounpparent.transform.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        CreatEquipGroup(currentList, starindex);
        if (tempStart >= groupCount && currentList.Count > 0)
        {
            equipSliderValue.value = 1;
        }
    }
    //把装备样式都排序
    private void SortedEquiplist()
    {
        foreach (PBEquipListStruct equip in currentList)
        {
            equip.BattleValue = (int)(GetBaseEquipValue(equip.equiplv, equip) * GetBattleFator(equip) / 100.0f);
        }
        GetSoredEquipList(currentList, EquipListType.Total);
        GetSoredEquipList(AttackInfoList, EquipListType.Attack);
        GetSoredEquipList(LifeInfoList, EquipListType.Life);
        GetSoredEquipList(DefenceInfoList, EquipListType.Denfence);

    }
    /// <summary>
    /// Derives the visible page from the scroll panel's x offset, with 776 units per page, and
    /// shifts by starindex pages because the view opens already on that page. minvalue floors the
    /// offset, while maxValue first adds half a page (388), so it rounds to the nearest page. For
    /// example, with starindex 0 and x −500, minvalue is 0 and maxValue is 1, so the label reads
    /// page 2. With x −300, both are 0, so it reads page 1.
    /// </summary>
    private void SetPageInfo()
    {
        if (equipGrounpparent != null)
        {
            int minvalue = (int)(-(equipGrounpparent.transform.parent.localPosition.x - 776 * starindex) / 776);
            int maxValue = (int)(-(equipGrounpparent.transform.parent.localPosition.x - 388 - 776 * starindex) / 776);
            int temppageCount = 0;
            // An empty list still shows a total of 1 page, so the label never reads "/0".
            if (groupCount == 0)
                temppageCount = 1;
            else
                temppageCount = groupCount;
            if (Mathf.Abs(-(equipGrounpparent.transform.parent.localPosition.x - 776 * starindex) % 776 - minvalue) > 0.5f)
            {
                if (maxValue > minvalue)
                {
                    pageLable.text = (maxValue + 1).ToString() + "/" + temppageCount.ToString();
                    currentPage = maxValue + 1;
                }
                else
                {
                    pageLable.text = (minvalue + 1).ToString() + "/" + temppageCount.ToString();
                    currentPage = minvalue + 1;
                }
            }
            else
            {
                pageLable.text = (minvalue + 1).ToString() + "/" + temppageCount.ToString();
                currentPage = minvalue + 1;
            }
        }
    }

    /// <summary>
    /// Rebuilds the item view from a list and start page. groupCount is recomputed, EquipView is
    /// configured and started, starindex is set to the start page actually used, and SetPageInfo
    /// runs now and then every 0.02 seconds. In the novice guide, one real button is covered by a
    /// guide copy whose click goes to the same handler.
    /// </summary>
    public void CreatEquipGroup(List<PBEquipListStruct> list, int startindex)
    {
        EquipIDByButName.Clear();
        equipGrounpFatherObject.Clear();
        if (list.Count % 4 == 0)
            groupCount = list.Count / 4;
        else
            groupCount = list.Count / 4 + 1;
        if (startindex >= groupCount)
        {
            starindex = groupCount;
        }
        EquipView itemsContents = null;
        if (equipGrounpparent.GetComponent<EquipView>() == null)
        {
            itemsContents = equipGrounpparent.AddComponent<EquipView>();
        }
        else
        {
            itemsContents = equipGrounpparent.GetComponent<EquipView>();
        }
        // While CommonFunctionControl.isFailLead is set, the view always opens on the first page,
        // whatever start page was asked for.
        if (CommonFunctionControl.isFailLead)
        {
            startindex = 0;
        }
        itemsContents.enabled = true;
        itemsContents.arrangeDirection = EquipView.ArrangeDirection.Left_to_Right;
        itemsContents.itemPrefab = equipGrounp;
        itemsContents.scrollView = equipGrounpparent.transform.parent.GetComponent<UIScrollView>();
        itemsContents.itemParent = equipGrounpparent;
        itemsContents.pageCout = groupCount;
        itemsContents.currentList = list;
        itemsContents.startIndex = startindex;
        // StartSet runs after every EquipView field is set, because it works from itemPrefab,
        // itemParent, pageCout, currentList and startIndex.
        itemsContents.StartSet();
        starindex = startindex;
        SetPageInfo();
        // InvokeRepeating looks the method up by its name string, so renaming SetPageInfo would
        // silently stop the label updates.
        InvokeRepeating("SetPageInfo", 0, 0.02f);
        if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
        {
            // The guide targets the compound button of the first item in group "0". That path must
            // exist once StartSet returns, or the .gameObject access throws. The real button is
            // hidden, and the EQUIP_WEAR callbacks show it again.
            if (list.Count > 0)
            {
                GetExcelLocalStruct.newleaedObject = equipGrounpparent.transform.FindChild("0/equip1/CompoundBut").gameObject;
                equipitem1 = GetExcelLocalStruct.newleaedObject.transform.parent.gameObject;
                HeroCommonFunctions.CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer("Player"), GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));

                UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = myEquipEvent.ListenerButEvent;
                GetExcelLocalStruct.newleaedObject.SetActive(false);
            }
            else
            {
                // With nothing to show, the guide points at the page's close button and uses a
                // fixed guide entry instead of the current one.
                GetExcelLocalStruct.newleaedObject = GameObject.Find(myEquipEvent.equipCloseButPath);
                HeroCommonFunctions.CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer("Player"), GetExcelLocalStruct.GetNoviceItem(51));
                PlayerOpenFucHelp.newLeadTxt.transform.localPosition = new Vector3(250, 130, 0);
                UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = myEquipEvent.ListenerButEvent;
                GetExcelLocalStruct.newleaedObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 设置单个装备项的内容
    /// </summary>
    /// <param name="item"></param>
    /// <param name="equipstruct"></param>
    public void SetEquipItemsContents(GameObject item, PBEquipListStruct equipstruct)
    {
        // Fills one item view. The base value comes from the level, the battle value is that base
        // × factor / 100, the name gradient comes from the item's quality, and the button label
        // follows the entry mode. An equipped item also shows the name of the hero who wears it.
        float currentbattleValue = 0;
        float currentbasevalue = 0;
        PBEquipItem equipitem = GetExcelLocalStruct.GetPBEquipItem(equipstruct.itemid);
        string totalType = GetBaseType(equipitem);
        // The frame colour and grade sprite written below come from the inherited IconColorFrame
        // and GradeColorFrame, which are read after this call.
        GetColorFrameByQuality(equipstruct.id);
        currentbasevalue = GetBaseEquipValue(equipstruct.equiplv, equipstruct.id);
        currentbattleValue = GetBaseEquipValue(equipstruct.equiplv, equipstruct.id) * GetBattleFator(equipstruct.id) / 100.0f;
        UILabel equipNameLabel = GetObjectChildLable(item, equipItemsNameLablePath);
        equipNameLabel.text = equipitem.Name;
        equipNameLabel.color = SetColor(equipNameColor);
        // Quality indexes the colour array from 1, so a quality of 1 selects element 0. A quality
        // of 0 or one above the array length would throw.
        equipNameLabel.gradientBottom = SetColor(equipNameLeftColor[equipitem.Quality-1]);
        equipNameLabel.gradientTop = SetColor(equipNameRightColor);
        GetObjectChildSprite(item, equipItemsIconPath).spriteName = equipitem.Icon.ToString();
        GetObjectChildSprite(item, equipItemsColorFraPath).color = IconColorFrame;
        GetObjectChildSprite(item, equipItemGradeSpritePath).spriteName = GradeColorFrame;
        GetObjectChildLable(item, "EquipAttack/EquipAttackName").text = totalType;
        GetObjectChildLable(item, equipItemAttackLabelPath).text = "+" + ((int)currentbasevalue).ToString();
        GetObjectChildLable(item, equipItemsBattleLablePath).text = ((int)currentbattleValue).ToString();
        GetObjectChildLable(item, equipItemGrade).text = "LV." + equipstruct.equiplv.ToString();
        // The button reads "wear" when the page was opened from a hero panel, "select" in activity
        // mode, and "strengthen" otherwise.
        if (GetExcelLocalStruct.isClosingEquip || GetExcelLocalStruct.skillClothEquip || GetExcelLocalStruct.starClothEquip || GetExcelLocalStruct.signClothEquip)
        {
            GetObjectChildLable(item, equipCompoundButLabelPath).text = "穿戴";
        }
        else if (isActivityEnter)
        {
            GetObjectChildLable(item, equipCompoundButLabelPath).text = "选择";
        }
        else
        {
            GetObjectChildLable(item, equipCompoundButLabelPath).text = "强化";
        }
        // Cleared first so a reused item view never keeps an old wearer's name.
        GetObjectChildLable(item, "EquipHero").text = string.Empty;
        GameObject enhButObject = item.transform.FindChild("CompoundBut").gameObject;
        UIEventListener.Get(enhButObject).onClick = myEquipEvent.ListenerButEvent;
        // isequiped holds the id of the hero wearing the item, with 0 meaning free, so it can be
        // used directly to look up the hero's name.
        if (equipstruct.isequiped != 0)
        {
            GetObjectChildLable(item, equipItemEquipHeroLablePath).text = "装备于" +
                GetExcelLocalStruct.GetPBHeroItem(GetExcelLocalStruct.GetPBHeroListStructByID(equipstruct.isequiped).itemid).Name;
            if (GetExcelLocalStruct.isClosingEquip || GetExcelLocalStruct.skillClothEquip || GetExcelLocalStruct.starClothEquip || GetExcelLocalStruct.signClothEquip)
            {
                GetObjectChildSprite(item, "CompoundBut/Background").spriteName = "landing_btn_slv";
            }
            else
            {
                GetObjectChildSprite(item, "CompoundBut/Background").spriteName = "landing_btn_slv";
            }
        }
        else
        {
            GetObjectChildSprite(item, "CompoundBut/Background").spriteName = "landing_btn_slv";
        }
    }
    /// <summary>
    /// 得到子对象的Lable
    /// </summary>
    /// <param name="father"></param>
    /// <param name="path"></param>
    /// <returns></returns>
    UILabel GetObjectChildLable(GameObject father, string path)
    {
        // FindChild returns null for a missing path, so a wrong path throws on GetComponent
        // instead of returning null.
        return father.transform.FindChild(path).GetComponent<UILabel>();
    }
    /// <summary>
    /// 得到子对象的Sprite
    /// </summary>
    /// <param name="father"></param>
    /// <param name="path"></param>
    /// <returns></returns>
    UISprite GetObjectChildSprite(GameObject father, string path)
    {
        return father.transform.FindChild(path).GetComponent<UISprite>();
    }

    /// <summary>
    /// 根据装备类型，把装备分成对应队列
    /// </summary>
    /// <param name="list"></param>
    private void GetListByType(List<PBEquipListStruct> list)
    {
        LifeInfoList.Clear(); AttackInfoList.Clear(); DefenceInfoList.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            int typeValue = GetExcelLocalStruct.GetPBEquipItem(list[i].itemid).Type;
            switch (typeValue)
            {
                case 1:
                    LifeInfoList.Add(list[i]);
                    break;
                case 2:
                    AttackInfoList.Add(list[i]);
                    break;
                case 3:
                    AttackInfoList.Add(list[i]);
                    break;
                case 4:
                    DefenceInfoList.Add(list[i]);
                    break;
                case 5:
                    DefenceInfoList.Add(list[i]);
                    break;
            }
        }
    }

    /// <summary>
    /// Handles server confirmations. EQUIP_WEAR applies the wear locally and leaves the page, while
    /// EQUIP_SELL removes the sold item, credits gold and redraws the list. Both clear
    /// issendmessage so that a new request can be sent.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.EQUIP_WEAR:
                // In the novice guide, the step advances, the lead button returns to its original
                // parent, the guide copy is destroyed, and the real button hidden in
                // CreatEquipGroup is shown again.
                if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
                {
                    GameManager.Instance.NewlbeLeadStruct.currentID++;
                    PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                    GameObject.Destroy(PlayerOpenFucHelp.newCopyBtn);
                    GetExcelLocalStruct.newleaedObject.SetActive(true);
                }
                // Only the hero whose id matches HeroConOutHeroStruct is changed. Its previous
                // item in the slot is freed (isequiped = 0) before the selected item takes the
                // slot and is marked with the hero's id. The current page is saved per category,
                // so reopening lands on the same page.
                foreach (PBHeroListStruct hero in GameManager.Instance.HeroInfoList.HeroListInfo)
                {
                    if (hero.id == GameManager.Instance.UserInfo.HeroConOutHeroStruct)
                    {
                        switch (GetExcelLocalStruct.heroEquipPos)
                        {
                            case 1:
                                if (hero.equip1 != 0)
                                {
                                    GetExcelLocalStruct.GetPBEquipListStructByID(hero.equip1).isequiped = 0;
                                }
                                hero.equip1 = GameManager.Instance.UserInfo.equipOutStruct;
                                GetExcelLocalStruct.GetPBEquipListStructByID(hero.equip1).isequiped = hero.id;
                                GetExcelLocalStruct.heroToEquipLifeValue = currentPage;
                                break;
                            case 2:
                                if (hero.equip2 != 0)
                                {
                                    GetExcelLocalStruct.GetPBEquipListStructByID(hero.equip2).isequiped = 0;
                                }
                                hero.equip2 = GameManager.Instance.UserInfo.equipOutStruct;
                                GetExcelLocalStruct.GetPBEquipListStructByID(hero.equip2).isequiped = hero.id;
                                GetExcelLocalStruct.heroToEquipLifeValue = currentPage;
                                break;
                            case 3:
                                if (hero.equip3 != 0)
                                {
                                    GetExcelLocalStruct.GetPBEquipListStructByID(hero.equip3).isequiped = 0;
                                }
                                hero.equip3 = GameManager.Instance.UserInfo.equipOutStruct;
                                GetExcelLocalStruct.GetPBEquipListStructByID(hero.equip3).isequiped = hero.id;
                                GetExcelLocalStruct.heroToEquipAttValue = currentPage;
                                break;
                            case 4:
                                if (hero.equip4 != 0)
                                {
                                    GetExcelLocalStruct.GetPBEquipListStructByID(hero.equip4).isequiped = 0;
                                }
                                hero.equip4 = GameManager.Instance.UserInfo.equipOutStruct;
                                GetExcelLocalStruct.GetPBEquipListStructByID(hero.equip4).isequiped = hero.id;
                                GetExcelLocalStruct.heroToEquipAttValue = currentPage;
                                break;
                            case 5:
                                if (hero.equip5 != 0)
                                {
                                    GetExcelLocalStruct.GetPBEquipListStructByID(hero.equip5).isequiped = 0;
                                }
                                hero.equip5 = GameManager.Instance.UserInfo.equipOutStruct;
                                GetExcelLocalStruct.GetPBEquipListStructByID(hero.equip5).isequiped = hero.id;
                                GetExcelLocalStruct.heroToEquipDeeValue = currentPage;
                                break;
                            case 6:
                                if (hero.equip6 != 0)
                                {
                                    GetExcelLocalStruct.GetPBEquipListStructByID(hero.equip6).isequiped = 0;
                                }
                                hero.equip6 = GameManager.Instance.UserInfo.equipOutStruct;
                                GetExcelLocalStruct.GetPBEquipListStructByID(hero.equip6).isequiped = hero.id;
                                GetExcelLocalStruct.heroToEquipDeeValue = currentPage;
                                break;
                        }
                        // The changed hero is saved right after its slot is updated.
                        HeroCommonFunctions.SaveLocalHeroData(hero);
                    }
                }
                // The inventory is re-sorted because ownership has changed.
                GetSoredEquipList(GameManager.Instance.EquipInfoList.EquipInfoList, EquipListType.Total);
                GetExcelLocalStruct.isWearHeroToEquip = false;
                // Returns to the hero panel that opened this page, building the matching child
                // panel, and clears that entry flag so later openings use the normal mode.
                if (GetExcelLocalStruct.isClosingEquip)
                {
                    GameObject HeroCommonPanel = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                    HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/Heroteam/TeamContents", "TeamContents", HeroCommonPanel);
                    GetExcelLocalStruct.isClosingEquip = false;
                }
                else if (GetExcelLocalStruct.skillClothEquip)
                {
                    GameObject HeroCommonPanel = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                    HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroSkill/SkillContents", "SkillContents", HeroCommonPanel);
                    GetExcelLocalStruct.skillClothEquip = false;
                }
                else if (GetExcelLocalStruct.starClothEquip)
                {
                    GameObject HeroCommonPanel = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                    HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroStar/StarContents", "StarContents", HeroCommonPanel);
                    GetExcelLocalStruct.starClothEquip = false;
                }
                else if (GetExcelLocalStruct.signClothEquip)
                {
                    GameObject HeroCommonPanel = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                    HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroSign/SignContents", "SignContents", HeroCommonPanel);
                    GetExcelLocalStruct.signClothEquip = false;
                }
                myEquipEvent.issendmessage = false;
                // The selection is cleared and the whole EquipPanel is destroyed, so the next
                // opening starts from scratch.
                GameManager.Instance.UserInfo.equipOutStruct = 0;
                Destroy(GameObject.Find("EquipPanel"));
                GetExcelLocalStruct.isGetEquipInfo = false;
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.zhuangbei);
                break;
            // Finds the sold item by the selected id, credits its level-based price and removes it
            // from every list that holds it. If no item matches, no gold is added and the prompt
            // shows "+0".
            case NET_MSG_NAME.EQUIP_SELL:
                int netplusvalue = 0;
                foreach (PBEquipListStruct equip in GameManager.Instance.EquipInfoList.EquipInfoList)
                {
                    if (equip.id == GameManager.Instance.UserInfo.equipOutStruct)
                    {
                        netplusvalue = GetMoneyByEquip(equip.equiplv);
                        GameManager.Instance.UserInfo.gold += netplusvalue;
                        // The list is changed while the foreach is still walking it. The break at
                        // the end of this block leaves the loop before the enumerator's next step,
                        // which would otherwise throw.
                        GameManager.Instance.EquipInfoList.EquipInfoList.Remove(equip);
                        
                        if (GetExcelLocalStruct.equipTotal)
                        {
                            GetExcelLocalStruct.SortedEquipList.Remove(equip);
                            PBEquipItem temp = GetExcelLocalStruct.GetPBEquipItem(equip.itemid);
                            if (temp.Type == 1)
                            {
                                LifeInfoList.Remove(equip);
                                GetExcelLocalStruct.SortedLifeInfoList.Remove(equip);
                            }
                            else if (temp.Type == 2 || temp.Type == 3)
                            {
                                AttackInfoList.Remove(equip);
                                GetExcelLocalStruct.SortedAttackInfoList.Remove(equip);
                            }
                            else if (temp.Type == 4 || temp.Type == 5)
                            {
                                DefenceInfoList.Remove(equip);
                                GetExcelLocalStruct.SortedDefenceInfoList.Remove(equip);
                            }
                            // If the page shown is not the last one, the same page is reopened
                            // (currentPage is one-based, starindex zero-based). On the last page,
                            // the page count is recomputed from the smaller list and the view
                            // jumps to its new last page. For example, with 9 items selling one
                            // leaves 8 items, giving 2 pages and starindex 1; an emptied list
                            // gives −1.
                            if (currentPage != groupCount)
                            {
                                starindex = currentPage - 1;
                            }
                            else
                            {
                                if (GetExcelLocalStruct.SortedEquipList.Count % 4 == 0)
                                    groupCount = GetExcelLocalStruct.SortedEquipList.Count / 4;
                                else
                                    groupCount = GetExcelLocalStruct.SortedEquipList.Count / 4 + 1;
                                starindex = groupCount - 1;
                            }
                            myEquipEvent.ChangeSortList(SetButTypeActive.Total, GetExcelLocalStruct.SortedEquipList, starindex);
                        }
                        else if (GetExcelLocalStruct.equipAtt)
                        {
                            GetExcelLocalStruct.SortedAttackInfoList.Remove(equip);
                            AttackInfoList.Remove(equip);
                            GetExcelLocalStruct.SortedEquipList.Remove(equip);
                            if (currentPage != groupCount)
                            {
                                starindex = currentPage - 1;
                            }
                            else
                            {
                                if (GetExcelLocalStruct.SortedAttackInfoList.Count % 4 == 0)
                                    groupCount = GetExcelLocalStruct.SortedAttackInfoList.Count / 4;
                                else
                                    groupCount = GetExcelLocalStruct.SortedAttackInfoList.Count / 4 + 1;
                                starindex = groupCount - 1;
                            }
                            myEquipEvent.ChangeSortList(SetButTypeActive.Attack, GetExcelLocalStruct.SortedAttackInfoList, starindex);
                        }
                        else if (GetExcelLocalStruct.equipDee)
                        {
                            GetExcelLocalStruct.SortedDefenceInfoList.Remove(equip);
                            GetExcelLocalStruct.SortedEquipList.Remove(equip);
                            DefenceInfoList.Remove(equip);
                            if (currentPage != groupCount)
                            {
                                starindex = currentPage - 1;
                            }
                            else
                            {
                                if (GetExcelLocalStruct.SortedDefenceInfoList.Count % 4 == 0)
                                    groupCount = GetExcelLocalStruct.SortedDefenceInfoList.Count / 4;
                                else
                                    groupCount = GetExcelLocalStruct.SortedDefenceInfoList.Count / 4 + 1;
                                starindex = groupCount - 1;
                            }
                            myEquipEvent.ChangeSortList(SetButTypeActive.Defence, GetExcelLocalStruct.SortedDefenceInfoList, starindex);
                        }
                        else if (GetExcelLocalStruct.equipLife)
                        {
                            GetExcelLocalStruct.SortedLifeInfoList.Remove(equip);
                            GetExcelLocalStruct.SortedEquipList.Remove(equip);
                            LifeInfoList.Remove(equip);
                            if (currentPage != groupCount)
                            {
                                starindex = currentPage - 1;
                            }
                            else
                            {
                                if (GetExcelLocalStruct.SortedLifeInfoList.Count % 4 == 0)
                                    groupCount = GetExcelLocalStruct.SortedLifeInfoList.Count / 4;
                                else
                                    groupCount = GetExcelLocalStruct.SortedLifeInfoList.Count / 4 + 1;
                                starindex = groupCount - 1;
                            }
                            myEquipEvent.ChangeSortList(SetButTypeActive.Life, GetExcelLocalStruct.SortedLifeInfoList, starindex);
                        }
                        break;
                    }
                }
                // The gold prompt is removed after 0.7 seconds.
                GameObject promptGo = GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/SellCoinPrompt", "SellCoinPrompt");
                promptGo.transform.FindChild("PromptLabel").GetComponent<UILabel>().text = "+" + netplusvalue.ToString();
                Destroy(promptGo, 0.7f);
                myEquipEvent.issendmessage = false;
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }
    /// <summary>
    /// Handles failed requests. issendmessage is reset so the user can try again. A failed wear
    /// during the novice guide still advances the guide, shows the real button again and closes the
    /// page, returning to the team panel when it came from there.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.EQUIP_WEAR:
                myEquipEvent.issendmessage = false;
                if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
                {
                    GameManager.Instance.NewlbeLeadStruct.currentID++;
                    PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                    GameObject.Destroy(PlayerOpenFucHelp.newCopyBtn);
                    GetExcelLocalStruct.newleaedObject.SetActive(true);
                    if (GetExcelLocalStruct.isClosingEquip)
                    {
                        GameObject HeroCommonPanel = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                        HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/Heroteam/TeamContents", "TeamContents", HeroCommonPanel);
                        GetExcelLocalStruct.isClosingEquip = false;
                    }
                    GameManager.Instance.UserInfo.equipOutStruct = 0;
                    Destroy(GameObject.Find("EquipPanel"));
                }
                // These flags are cleared on every failed wear, whether or not the guide is
                // running.
                GetExcelLocalStruct.isWearHeroToEquip = false;
                GetExcelLocalStruct.isGetEquipInfo = false;
                break;
            case NET_MSG_NAME.EQUIP_SELL:
                myEquipEvent.issendmessage = false;
                break;
            default:
                myEquipEvent.issendmessage = false;
                Debug.Log("消息回调失败: 没有对应消息名");
                break;
        }
    }

    private void setSellObjectMessage(GameObject obj)
    {
        EquipIDByButName.Remove(obj);
        obj.transform.FindChild("CompoundBut").GetComponent<BoxCollider>().enabled = false;
        obj.transform.FindChild("CompoundBut/CompoundButLabel").GetComponent<UILabel>().text = "已出售";
        obj.transform.FindChild("CompoundBut/Background").GetComponent<UISprite>().spriteName = "strengt_btn_anniuhui";
    }
    public enum GradeType
    {
        First,
        Second,
        Third,
        Fourth,

    }
}
