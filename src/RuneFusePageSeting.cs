/*
 * Runs the rune fuse screen. It shows the player's runes as a two-column grid filtered by
 * selectType, lets taps move runes into six cost slots, and sends a fuse request once at least two
 * slots are filled. Start calls CallSortedFuc before GetSignListByType reads the SortedSignList_*
 * lists, resets the slots, then wires every button to ButEventControl, which dispatches on the
 * clicked object's name. Three pieces of state must stay in step: each entry's SelectedOneNum, the
 * slot dictionary CostSignListByName, and SelectSignCout. On a success reply the consumed IDs are
 * removed from GameManager.Instance.SignInfoList, the grid is rebuilt, and the result page opens
 * half a second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using GameData;
using System;
using Common.Audio;
public class RuneFusePageSeting : RuneCommonFunc {

    /// <summary>
    /// Rune list shown in the grid. The quality pages fill this instance by filtering. For DW, YJ,
    /// FY and Total, the field is reassigned to the inherited sorted list object itself.
    /// </summary>
    private PBSignList CurrentSignList = new PBSignList();

    /// <summary>
    /// Prefix for every lookup under the frame base; the Return, smelt and fuse tab buttons use a
    /// different root instead.
    /// </summary>
    string CommonPath = "RuneFusePanel/FramePanel/FrameBase/";

    /// <summary>
    /// Set in Start. It is the parent path of the six cost slots runeIcon1 to runeIcon6 and of
    /// runeIconCenter, which shows the fuse result.
    /// </summary>
    public string costBtnPath;

    /// <summary>
    /// Prefab for the small clear button placed on a grid item when its rune type is first picked.
    /// Unity names the instance "ClearItemBut(Clone)", which is the name ButEventControl switches
    /// on.
    /// </summary>
    public GameObject ClearBtnPre;

    //存储选中的符文种类

    public Dictionary<string, PBSignStruct> fuseSignStructByName = new Dictionary<string, PBSignStruct>();

    /// <summary>
    /// Maps each slot name to the entry in that slot. An empty slot holds a new PBSignStruct with
    /// Num 0, which is what the pick loop tests for. A filled slot holds the grid's own entry
    /// object, and CancelSelect and the clear-button case look it up with ==.
    /// </summary>
    public Dictionary<string, PBSignStruct> CostSignListByName = new Dictionary<string, PBSignStruct>();

    /// <summary>
    /// Grid item objects in creation order, named fuseItem0, fuseItem1 and so on; each name is also
    /// a key in fuseSignStructByName.
    /// </summary>
    public List<GameObject> fuseItemGroup = new List<GameObject>();
    //选中的符文列表

    public PBSignList FuseSelectedList = new PBSignList();

    /// <summary>
    /// Number of filled slots, from 0 to 6. Update and the FuseFucBtn case both treat 2 as the
    /// minimum for fusing.
    /// </summary>
    public int SelectSignCout = 0;

    /// <summary>
    /// Filter applied by GetSignListByType; FuseBoltBtn passes it on to SelectTypePage.
    /// </summary>
    public SelectPageType selectType = SelectPageType.Total;

    /// <summary>
    /// Background sprite of FuseFucBtn; Update changes its look from SelectSignCout.
    /// </summary>
    private UISprite FuseBtnSprte;

    public bool issendMessage = false;

    /// <summary>
    /// Effect prefab played on runeIconCenter after a successful fuse; WaitShowNewSign destroys the
    /// instance.
    /// </summary>
    GameObject createSignEffect;

    /// <summary>
    /// When set, Return reactivates this page instead of loading RunePanel, and smelt_btn does
    /// nothing.
    /// </summary>
    public GameObject lastPage;
    // Use this for initialization
    void Start()
    {
        // Order matters here: costBtnPath must be set before addAllBut builds slot paths from it,
        // and the slots must be reset before any click reads them.
        createSignEffect = Resources.Load("Prefabs/RuneSystem/RuneFuse/t_dietu_03_02") as GameObject;
        FuseBtnSprte = FindObjectByPath(CommonPath + "fusePage/FuseFucBtn/Background").GetComponent<UISprite>();
        costBtnPath = CommonPath + "fusePage/runeSupportFrame/";
        ClearBtnPre = Resources.Load("Prefabs/RuneSystem/RuneFuse/ClearItemBut") as GameObject;
        CallSortedFuc();
        GetSignListByType();
        InitCostSignList();
        addAllBut();
    }

    /// <summary>
    /// Drops this component's references first, so Resources.UnloadUnusedAssets can release prefabs
    /// loaded through Resources.Load that nothing else still uses.
    /// </summary>
    private void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Nulls every list, dictionary and prefab reference so the destroyed component no longer holds
    /// them.
    /// </summary>
    void ClearAll()
    {
        CurrentSignList = null;
        fuseSignStructByName = null;
        CostSignListByName = null;
        for (int i = 0; i < fuseItemGroup.Count; i++)
        {
            fuseItemGroup[i] = null;
        }
        fuseItemGroup = null;
        ClearBtnPre = null;
        FuseSelectedList = null;
        FuseBtnSprte = null;
        createSignEffect = null;
        lastPage = null;
    }

    /// <summary>
    /// Rebuilds CurrentSignList for selectType, then builds the grid from it.
    /// </summary>
    private void GetSignListByType()
    {
        switch (selectType)
        {
            //pt
            case SelectPageType.PT:
                // PT, GJ, XY and CS keep the entries of SortedSignList_Total whose table Quality
                // is 1, 2, 3 and 4 in turn, in their original order. For example, qualities [1, 3,
                // 1] under PT give the first and third entries.
                CurrentSignList.signStruct.Clear();
                foreach (PBSignStruct p in SortedSignList_Total.signStruct)
                {
                    PBSignProperty item = GetExcelLocalStruct.GetSignItem(p.itemid);
                    if (item.Quality == 1)
                    {
                        CurrentSignList.signStruct.Add(p);
                    }
                }
                break;
            //gj
            case SelectPageType.GJ:
                CurrentSignList.signStruct.Clear();
                foreach (PBSignStruct p in SortedSignList_Total.signStruct)
                {
                    PBSignProperty item = GetExcelLocalStruct.GetSignItem(p.itemid);
                    if (item.Quality == 2)
                    {
                        CurrentSignList.signStruct.Add(p);
                    }
                }
                break;
            //xy
            case SelectPageType.XY:
                CurrentSignList.signStruct.Clear();
                foreach (PBSignStruct p in SortedSignList_Total.signStruct)
                {
                    PBSignProperty item = GetExcelLocalStruct.GetSignItem(p.itemid);
                    if (item.Quality == 3)
                    {
                        CurrentSignList.signStruct.Add(p);
                    }
                }
                break;
            //cs
            case SelectPageType.CS:
                CurrentSignList.signStruct.Clear();
                foreach (PBSignStruct p in SortedSignList_Total.signStruct)
                {
                    PBSignProperty item = GetExcelLocalStruct.GetSignItem(p.itemid);
                    if (item.Quality == 4)
                    {
                        CurrentSignList.signStruct.Add(p);
                    }
                }
                break;
            //dw
            case SelectPageType.DW:
                // These cases assign the inherited list itself, so no entries are copied.
                CurrentSignList = SortedSignList_DW;
                break;
            //yj
            case SelectPageType.YJ:
                CurrentSignList = SortedSignList_YJ;
                break;
            //fy
            case SelectPageType.FY:
                CurrentSignList = SortedSignList_FY;
                break;
            //all
            case SelectPageType.Total:
                CurrentSignList = SortedSignList_Total;
                break;
        }
        CreatSignItem(CurrentSignList);
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame. It shows one sprite while fewer than two slots are filled and another
        // from two on, matching the check in the FuseFucBtn case.
        if (SelectSignCout < 2)
        {
            FuseBtnSprte.spriteName = "strengt_btn_anniuhui";
        }
        else
        {
            FuseBtnSprte.spriteName = "landing_btn_shuang";
        }
    }

    /// <summary>
    /// 初始化消耗列表
    /// </summary>
    void InitCostSignList()
    {
        // Clear must come first, because Dictionary.Add throws on a key that is already present.
        // The keys runeIcon1 to runeIcon6 match the slot object names, so ButEventControl can
        // index the dictionary with but.name.
        CostSignListByName.Clear();
        for (int i = 0; i < 6; i++)
        {
            PBSignStruct s = new PBSignStruct();
            s.Num = 0;
            CostSignListByName.Add("runeIcon" + (i + 1).ToString(), s);
        }
    }

    void CreatSignItem(PBSignList signList)
    {
        // The prefab is loaded on every call. Old grid items are not destroyed here, so the
        // success handler destroys them before it calls this again.
        GameObject signItemPre = Resources.Load("Prefabs/RuneSystem/RuneFuse/FuseItem") as GameObject;
        GameObject gird = GameObject.Find(CommonPath + "SelectRunePage/Scroll View");
        // Both collections are emptied so the new item names fuseItem0 and up can be added again
        // without duplicate-key errors.
        fuseSignStructByName.Clear();
        fuseItemGroup.Clear();
        for (int i = 0; i < signList.signStruct.Count; i++)
        {
            GameObject signItem = Instantiate(signItemPre) as GameObject;
            signItem.transform.parent = gird.transform;
            // Even indexes go in the left column (x = -62) and odd ones in the right (x = 62). The
            // row is i / 2 with integer division, and y = 216 - row * 91. For example, i = 5 gives
            // row 2, so the item goes at (62, 34).
            if (i % 2 == 0)
            {
                signItem.transform.localPosition = new Vector3(-62, 216 - (i / 2) * 91, 0);
            }
            else
            {
                signItem.transform.localPosition = new Vector3(62, 216 - ((i / 2)) * 91, 0);
            }
            signItem.name = "fuseItem" + i.ToString();
            signItem.transform.localScale = Vector3.one;
            UIEventListener.Get(signItem).onClick = ButEventControl;
            // Binds the item name to the list's own entry object, so later changes to
            // SelectedOneNum through this dictionary also change the entry in the list.
            fuseSignStructByName.Add(signItem.name, signList.signStruct[i]);
            fuseItemGroup.Add(signItem);
            SetOneSignItem(signItem, signList.signStruct[i]);
        }
    }

    void SetOneSignItem(GameObject item, PBSignStruct signStruct)
    {
        PBSignProperty signItem = GetExcelLocalStruct.GetSignItem(signStruct.itemid);
        // The label reads "selected/owned". The frame tint is indexed by Quality - 1, so Quality 1
        // uses colour 0.
        GetObjectChildLable(item, "numBack/value").text = signStruct.SelectedOneNum.ToString() + "/" + signStruct.Num.ToString();
        GetObjectChildSprite(item, "iconBack/icon").spriteName = signItem.Icon.ToString();
        GetObjectChildSprite(item, "iconBack/icon/frame").color = signIconColorFrame[signItem.Quality - 1];
    }

    void addOneButListen(string path)
    {
        // Assigns onClick rather than adding to it, so this replaces any earlier handler on that
        // object.
        UIEventListener.Get(FindObjectByPath(path)).onClick = ButEventControl;
    }

    void addAllBut()
    {
        string rootPath = "RuneFusePanel/FramePanel/Frame/";
        addOneButListen(rootPath + "Return");
        addOneButListen(rootPath + "smelt_btn");
        addOneButListen(rootPath + "Fuse_btn");
        addOneButListen(CommonPath + "fusePage/FuseBoltBtn");
        addOneButListen(CommonPath + "fusePage/FuseCancelBtn");
        addOneButListen(CommonPath + "fusePage/FuseFucBtn");
        addOneButListen(costBtnPath + "runeIcon1");
        addOneButListen(costBtnPath + "runeIcon2");
        addOneButListen(costBtnPath + "runeIcon3");
        addOneButListen(costBtnPath + "runeIcon4");
        addOneButListen(costBtnPath + "runeIcon5");
        addOneButListen(costBtnPath + "runeIcon6");
    }

    public GameObject CreatCostIcon(GameObject parent, string path, Vector3 pos, Vector3 childEffectPos, Vector3 childEffectScale)
    {
        // Instantiates the prefab at path under parent, at pos, with unit scale.
        GameObject icon = Instantiate(Resources.Load(path) as GameObject) as GameObject;
        icon.transform.parent = parent.transform;
        icon.transform.localPosition = pos;
        icon.transform.localScale = Vector3.one;
        // Only slot icons get their effect child moved; the big center icon keeps the prefab's
        // layout. The last argument is applied as Euler angles, so the slot calls rotate the child
        // 120, 60 or 0 degrees about Z.
        if (parent.name != "runeIconCenter")
        {
            Transform t = icon.transform.FindChild("t_dietu_03_01");
            t.localPosition = childEffectPos;
            t.localRotation = Quaternion.Euler(childEffectScale);
        }
        return icon;
    }

    /// <summary>
    /// The single click handler for grid items, tab buttons, slots and clear buttons. It chooses
    /// the action from the clicked object's name.
    /// </summary>
    public void ButEventControl(GameObject but)
    {


        // Every click is ignored once a fuse request has been sent. issendMessage is set back
        // to false when the server refuses the request, or when the new rune page is closed.
        if (!issendMessage)
        {
            if (but.name.Contains("fuseItem"))
            {
                // The first pick of a rune type, with a slot still free, adds its clear button and
                // one FuseSelectedList entry. Later picks of the same type only raise
                // SelectedOneNum.
                if (fuseSignStructByName[but.name].SelectedOneNum == 0 && SelectSignCout < 6)
                {
                    GameObject ClearChildBut = Instantiate(ClearBtnPre) as GameObject;
                    ClearChildBut.transform.parent = but.transform;
                    ClearChildBut.transform.localPosition = new Vector3(44, 24, 0);
                    ClearChildBut.transform.localScale = Vector3.one;
                    UIEventListener.Get(ClearChildBut).onClick = ButEventControl;
                    FuseSelectedList.signStruct.Add(fuseSignStructByName[but.name]);
                }

                // Finds the first empty slot and stops there. If all six are filled, nothing
                // changes and no label is updated.
                for (int i = 0; i < CostSignListByName.Count; i++)
                {
                    if (CostSignListByName["runeIcon" + (i + 1).ToString()].Num == 0)
                    {
                        // Increments first, then undoes it when the count would exceed the runes
                        // owned. For example, with Num 2 and SelectedOneNum 2 the count goes to 3,
                        // is set back to 2, dianji2 plays and the slot stays empty.
                        fuseSignStructByName[but.name].SelectedOneNum++;
                        if (fuseSignStructByName[but.name].SelectedOneNum > fuseSignStructByName[but.name].Num)
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
                            fuseSignStructByName[but.name].SelectedOneNum = fuseSignStructByName[but.name].Num;
                        }
                        else
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                            // The slot now holds the grid entry object itself, which the later ==
                            // lookups depend on.
                            CostSignListByName["runeIcon" + (i + 1).ToString()] = fuseSignStructByName[but.name];
                            SelectSignCout += 1;
                            GameObject IconGroup = FindObjectByPath(costBtnPath + "runeIcon" + (i + 1).ToString());
                            GameObject costIcon = null;
                            // All six slot icons sit at the same local position; each slot has its
                            // own effect offset and rotation.
                            switch (i + 1)
                            {
                                case 1:
                                    costIcon = CreatCostIcon(IconGroup, "Prefabs/RuneSystem/RuneFuse/icon", new Vector3(-0.5f, 2, 0), new Vector3(-2, -38, 0), Vector3.forward * 120);
                                    break;
                                case 2:
                                    costIcon = CreatCostIcon(IconGroup, "Prefabs/RuneSystem/RuneFuse/icon", new Vector3(-0.5f, 2, 0), new Vector3(-25, -25, 0), Vector3.forward * 60);
                                    break;
                                case 3:
                                    costIcon = CreatCostIcon(IconGroup, "Prefabs/RuneSystem/RuneFuse/icon", new Vector3(-0.5f, 2, 0), new Vector3(-28, 18, 0), Vector3.zero);
                                    break;
                                case 4:
                                    costIcon = CreatCostIcon(IconGroup, "Prefabs/RuneSystem/RuneFuse/icon", new Vector3(-0.5f, 2, 0), new Vector3(0, 65, 0), Vector3.forward * 120);
                                    break;
                                case 5:
                                    costIcon = CreatCostIcon(IconGroup, "Prefabs/RuneSystem/RuneFuse/icon", new Vector3(-0.5f, 2, 0), new Vector3(60, 40, 0), Vector3.forward * 60);
                                    break;
                                case 6:
                                    costIcon = CreatCostIcon(IconGroup, "Prefabs/RuneSystem/RuneFuse/icon", new Vector3(-0.5f, 2, 0), new Vector3(60, -40, 0), Vector3.zero);
                                    break;
                            }

                            PBSignProperty costsignItem = GetExcelLocalStruct.GetSignItem(CostSignListByName["runeIcon" + (i + 1).ToString()].itemid);
                            GetObjectChildSprite(costIcon, "frame").color = signIconColorFrame[costsignItem.Quality - 1];
                            costIcon.GetComponent<UISprite>().spriteName = costsignItem.Icon.ToString();
                        }
                        // Refreshes the label whether or not the pick was accepted.
                        GetObjectChildLable(but, "numBack/value").text = fuseSignStructByName[but.name].SelectedOneNum.ToString() + "/" + fuseSignStructByName[but.name].Num.ToString();
                        break;
                    }
                }
            }
            else
            {
                switch (but.name)
                {
                    case "Return":
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        // Zeroes the selection counts on the shown entries before leaving, so the
                        // next page does not see stale counts.
                        foreach (GameObject child in fuseItemGroup)
                        {
                            fuseSignStructByName[child.name].SelectedOneNum = 0;
                        }
                        if (lastPage != null)
                        {
                            lastPage.SetActive(true);
                        }
                        else
                        {
                            GetExcelLocalStruct.LoadPage("Prefabs/RuneSystem/RunePanel", "RunePanel");
                        }
                        Destroy(this.gameObject);
                        break;
                    case "smelt_btn":
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        // The smelt tab only opens when this page was not reached through
                        // lastPage.
                        if (lastPage == null)
                        {
                            foreach (GameObject child in fuseItemGroup)
                            {
                                fuseSignStructByName[child.name].SelectedOneNum = 0;
                            }
                            GetExcelLocalStruct.LoadPage("Prefabs/RuneSystem/RuneSmelt/RuneSmeltPanel", "RuneSmeltPanel");
                            Destroy(this.gameObject);
                        }
                        break;
                    case "Fuse_btn":
                        // This is the current tab, so it only plays a sound.
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
                        break;
                    case "FuseBoltBtn":
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        foreach (GameObject child in fuseItemGroup)
                        {
                            fuseSignStructByName[child.name].SelectedOneNum = 0;
                        }
                        GetExcelLocalStruct.LoadPage("Prefabs/RuneSystem/RuneFuse/SelectTypePage", "SelectTypePage");
                        // GameObject.Find only finds active objects, so this relies on LoadPage
                        // having created an active object named SelectTypePage. That page receives
                        // the current filter before this one is destroyed.
                        GameObject.Find("SelectTypePage").GetComponent<SelectPageSeting>().type = this.selectType;
                        Destroy(this.gameObject);
                        break;
                    case "FuseCancelBtn":
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        // Full reset: removes slot icons, zeroes counts, removes clear buttons,
                        // refreshes labels, then empties the selection, slots and count.
                        DelelectAllIconChild();
                        foreach (GameObject child in fuseItemGroup)
                        {
                            fuseSignStructByName[child.name].SelectedOneNum = 0;
                            if (JugeHasCostIcon(child, "ClearItemBut(Clone)"))
                            {
                                Destroy(child.transform.FindChild("ClearItemBut(Clone)").gameObject);
                            }
                            GetObjectChildLable(child, "numBack/value").text = fuseSignStructByName[child.name].SelectedOneNum.ToString() + "/" + fuseSignStructByName[child.name].Num.ToString();
                        }
                        FuseSelectedList.signStruct.Clear();
                        InitCostSignList();
                        SelectSignCout = 0;
                        break;
                    case "FuseFucBtn":
                        // The chip list is always sent empty; only FuseSelectedList carries the
                        // chosen runes.
                        List<PBUserSignChipList> signUserChipList = new List<PBUserSignChipList>();
                        if (SelectSignCout >= 2)
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                            GameManager.Instance.NetworkManager.SendSignSmeltReq(FuseSelectedList, signUserChipList, lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_FUSE);
                            // Blocks further clicks until onMessageFailCallback or the result page
                            // clears the flag.
                            issendMessage = true;
                        }
                        else
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
                        }
                        break;
                    case "ClearItemBut(Clone)":
                        // The parent of a clear button is its grid item, so the parent's name is
                        // the key into fuseSignStructByName.
                        if (fuseSignStructByName[but.transform.parent.name].SelectedOneNum > 0)
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                            // Searches slots from 6 down to 1, so the last-filled slot holding
                            // this rune is emptied first. For example, a rune in slots 1 and 4
                            // loses slot 4. Only one slot is emptied per click.
                            for (int i = CostSignListByName.Count - 1; i >= 0; i--)
                            {
                                if (CostSignListByName["runeIcon" + (i + 1).ToString()] == fuseSignStructByName[but.transform.parent.name])
                                {
                                    Destroy(FindObjectByPath(costBtnPath + "runeIcon" + (i + 1).ToString()).transform.FindChild("icon(Clone)").gameObject);

                                    PBSignStruct s = new PBSignStruct();
                                    s.Num = 0;
                                    CostSignListByName["runeIcon" + (i + 1).ToString()] = s;
                                    SelectSignCout -= 1;
                                    fuseSignStructByName[but.transform.parent.name].SelectedOneNum -= 1;
                                    if (fuseSignStructByName[but.transform.parent.name].SelectedOneNum <= 0)
                                    {
                                        fuseSignStructByName[but.transform.parent.name].SelectedOneNum = 0;
                                        // Unity defers Destroy until the end of the frame, so
                                        // but.transform.parent can still be read on the lines that
                                        // follow.
                                        Destroy(but.gameObject);
                                        FuseSelectedList.signStruct.Remove(fuseSignStructByName[but.transform.parent.name]);
                                    }
                                    GetObjectChildLable(but.transform.parent.gameObject, "numBack/value").text = fuseSignStructByName[but.transform.parent.name].SelectedOneNum.ToString() + "/" + fuseSignStructByName[but.transform.parent.name].Num.ToString();
                                    break;
                                }
                            }
                        }
                        else
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
                        }
                        break;
                    // A click on a filled slot gives back one pick of the rune in it.
                    case "runeIcon1":
                        CancelSelect(but);
                        break;
                    case "runeIcon2":
                        CancelSelect(but);
                        break;
                    case "runeIcon3":
                        CancelSelect(but);
                        break;
                    case "runeIcon4":
                        CancelSelect(but);
                        break;
                    case "runeIcon5":
                        CancelSelect(but);
                        break;
                    case "runeIcon6":
                        CancelSelect(but);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Removes the icon from each of the six slots and leaves the counts and the slot dictionary
    /// unchanged.
    /// </summary>
    void DelelectAllIconChild()
    {
        DelectIconChild(FindObjectByPath(costBtnPath + "runeIcon1"));
        DelectIconChild(FindObjectByPath(costBtnPath + "runeIcon2"));
        DelectIconChild(FindObjectByPath(costBtnPath + "runeIcon3"));
        DelectIconChild(FindObjectByPath(costBtnPath + "runeIcon4"));
        DelectIconChild(FindObjectByPath(costBtnPath + "runeIcon5"));
        DelectIconChild(FindObjectByPath(costBtnPath + "runeIcon6"));
    }

    void DelectIconChild(GameObject parent)
    {
        if (JugeHasCostIcon(parent, "icon(Clone)"))
        {
            Destroy(parent.transform.FindChild("icon(Clone)").gameObject);
        }
    }

    /// <summary>
    /// When the slot has an icon, it removes the icon and takes one pick off the matching grid
    /// entry. If that entry drops to zero, its clear button goes and it leaves FuseSelectedList.
    /// The slot then returns to a Num 0 placeholder and SelectSignCout drops by one. An empty slot
    /// only plays dianji2.
    /// </summary>
    void CancelSelect(GameObject iconBtn)
    {
        if (JugeHasCostIcon(iconBtn, "icon(Clone)"))
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
            Destroy(iconBtn.transform.FindChild("icon(Clone)").gameObject);
            foreach (GameObject child in fuseItemGroup)
            {
                if (fuseSignStructByName[child.name] == CostSignListByName[iconBtn.name])
                {
                    fuseSignStructByName[child.name].SelectedOneNum -= 1;

                    if (fuseSignStructByName[child.name].SelectedOneNum <= 0)
                    {
                        Destroy(child.transform.FindChild("ClearItemBut(Clone)").gameObject);
                        FuseSelectedList.signStruct.Remove(fuseSignStructByName[child.name]);
                    }
                    GetObjectChildLable(child, "numBack/value").text = fuseSignStructByName[child.name].SelectedOneNum.ToString() + "/" + fuseSignStructByName[child.name].Num.ToString();
                    break;
                }
            }
            PBSignStruct s = new PBSignStruct();
            s.Num = 0;
            CostSignListByName[iconBtn.name] = s;
            SelectSignCout -= 1;
        }
        else
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
        }
    }

    /// <summary>
    /// Checks only direct children, by exact name; a parent with no children gives false.
    /// </summary>
    bool JugeHasCostIcon(GameObject parent, string childName)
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
    /// Handles the fuse reply. Consumed runes leave the shared inventory, the result rune is added
    /// and the grid is rebuilt. The result is then shown in the center slot with the effect, and
    /// the coroutine opens the result page.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.SIGN_FUSE:
                {
                    DelelectAllIconChild();
                    List<int> dleIDCountGroup = new List<int>();
                    // Each selected type gives up the last SelectedOneNum IDs of its list. For
                    // example, IDs [a, b, c, d] with SelectedOneNum 2 yield d, then c.
                    foreach (PBSignStruct z in FuseSelectedList.signStruct)
                    {
                        for (int i = 0; i < z.SelectedOneNum; i++)
                        {
                            dleIDCountGroup.Add(z.IDs[z.IDs.Count - 1 - i].id);
                        }
                    }
                    // For each consumed ID, scans every inventory entry and removes at most one
                    // matching ID per entry, lowering its Num. The break exits right after i--.
                    for (int p = 0; p < dleIDCountGroup.Count; p++)
                    {
                        for (int j = 0; j < GameManager.Instance.SignInfoList.signStruct.Count; j++)
                        {
                            for (int i = 0; i < GameManager.Instance.SignInfoList.signStruct[j].IDs.Count; i++)
                            {
                                if (dleIDCountGroup[p] == GameManager.Instance.SignInfoList.signStruct[j].IDs[i].id)
                                {
                                    GameManager.Instance.SignInfoList.signStruct[j].IDs.Remove(GameManager.Instance.SignInfoList.signStruct[j].IDs[i]);
                                    i--;
                                    GameManager.Instance.SignInfoList.signStruct[j].Num = GameManager.Instance.SignInfoList.signStruct[j].Num - 1;
                                    break;
                                }
                            }
                            // This test runs for every entry on each pass. An entry left with no
                            // Num or no IDs is removed, and j-- keeps the index on the entry that
                            // moved into its place. Every other entry has its SelectedOneNum reset
                            // to 0.
                            if (GameManager.Instance.SignInfoList.signStruct[j].Num <= 0 || GameManager.Instance.SignInfoList.signStruct[j].IDs.Count <= 0)
                            {
                                GameManager.Instance.SignInfoList.signStruct.Remove(GameManager.Instance.SignInfoList.signStruct[j]);
                                j--;
                            }
                            else
                            {
                                GameManager.Instance.SignInfoList.signStruct[j].SelectedOneNum = 0;
                            }
                        }
                    }
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.fuwen1);

                    // Builds a one-rune entry from the reply. Its ID's isCloth comes from the
                    // reply flag, Num is 1 and SelectedOneNum ends at 0.
                    PBSignStruct newsign = new PBSignStruct();
                    PBSignStructID id = new PBSignStructID();
                    id.id = packet.body.opSign.sign.id;
                    id.isCloth = packet.body.opSign.sign.flag;
                    newsign.IDs.Add(id);
                    newsign.SelectedOneNum = packet.body.opSign.sign.flag;
                    newsign.itemid = packet.body.opSign.sign.itemid;
                    newsign.lv = packet.body.opSign.sign.lv;
                    newsign.Num = 1;
                    newsign.SelectedOneNum = 0;
                    GetLocalSignList(newsign);
                    // The old grid objects are destroyed first, because CreatSignItem adds new
                    // items without removing old ones.
                    if (FuseSelectedList.signStruct.Count > 0)
                    {
                        foreach (GameObject child in fuseItemGroup)
                        {
                            Destroy(child);
                        }
                        CallSortedFuc();
                        GetSignListByType();
                        InitCostSignList();
                    }
                    // The selection is cleared after the grid rebuild, because the rebuild itself
                    // does not touch FuseSelectedList.
                    SelectSignCout = 0;
                    FuseSelectedList.signStruct.Clear();

                    PBSignProperty newsignItem = GetExcelLocalStruct.GetSignItem(newsign.itemid);

                    GameObject IconGroup = FindObjectByPath(costBtnPath + "runeIconCenter");
                    // Passing runeIconCenter as parent makes CreatCostIcon skip the effect-child
                    // adjustment.
                    GameObject costIcon = CreatCostIcon(IconGroup, "Prefabs/RuneSystem/RuneFuse/iconBig", new Vector3(-1f, 2, 0), Vector3.zero, Vector3.zero);
                    costIcon.GetComponent<UISprite>().spriteName = GetExcelLocalStruct.GetSignItem(newsign.itemid).Icon.ToString();
                    costIcon.transform.FindChild("frame").GetComponent<UISprite>().color = signIconColorFrame[newsignItem.Quality - 1];
                    // Scrolls the rebuilt grid back to its start.
                    GameObject.Find(CommonPath + "SelectRunePage/Scroll Bar").GetComponent<UIScrollBar>().value = 0;

                    GameObject createsign = Instantiate(createSignEffect) as GameObject;
                    createsign.transform.parent = IconGroup.transform;
                    createsign.transform.localPosition = Vector3.zero;
                    createsign.transform.localScale = Vector3.one;


                    // The new entry, icon and effect are passed to the coroutine, which hands them
                    // to the result page.
                    StartCoroutine(WaitShowNewSign(newsign, costIcon, createsign, newsignItem));
                }
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }

    }
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.SIGN_FUSE:
                // Unblocks input and keeps the current selection, so the player can retry.
                issendMessage = false;
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    IEnumerator WaitShowNewSign(PBSignStruct newsign, GameObject icon, GameObject newEffect, PBSignProperty newsignItem)
    {
        // Gives the effect half a second before it is removed and NewSignPage is loaded. The page
        // is then found by name and given the new entry, its table row and the center icon.
        yield return new WaitForSeconds(0.5f);
        Destroy(newEffect);
        GetExcelLocalStruct.LoadPage("Prefabs/RuneSystem/RuneFuse/NewSignPage", "NewSignPage");
        NewSignPageSeting page = GameObject.Find("NewSignPage").GetComponent<NewSignPageSeting>();
        page.NewSignStruct = newsign;
        page.newsignItem = newsignItem;
        page.newsignIcon = icon;
    }
}
