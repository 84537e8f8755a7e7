/*
 * Runs the rune smelting screen: Start builds one two-column grid of runes and one of rune chips,
 * naming each item object and mapping that name to its data record. Clicking an item raises the
 * record's selected count up to the owned count and adds its exchange value to smeltNum, which
 * drives the "+N" label and the progress slider. The first pick also adds the record to a
 * selection list and gives it a clear button, and each clear-button click undoes one pick. The
 * smelt button sends the selection to the server and blocks clicks until a reply. On success the
 * smelted rune ids and chip counts are taken out of GameManager's lists, the affected grids are
 * rebuilt, and smeltNum is added to the user's SmeltNum total.
 */
using UnityEngine;
using System.Collections.Generic;

public class RuneSmeltPageSeting : RuneCommonFunc
{
    public enum SmeltCreatItemType { smeltSign = 0, smeltChip = 1 }
    /// <summary>
    /// Path prefix for every lookup under the smelting frame's base panel; commonBtnPath below
    /// prefixes the bottom navigation buttons.
    /// </summary>
    public string commonPath = "RuneSmeltPanel/FramePanel/FrameBase/";

    private string commonBtnPath = "RuneSmeltPanel/FramePanel/Frame/";
    public GameObject ClearBtnPre;//被选中的符文下的清除按钮
    /// <summary>
    /// Holds the running sum of exchange values for the current picks, not a rune count;
    /// SetPageOtherUI moves it into UserInfo.SmeltNum and zeroes it.
    /// </summary>
    public float smeltNum;//一次熔炼共得符文数
    private UISprite SmeltBtnSprite;
    private UISprite resetBtnSprite;
    private GameObject effectProgress;
    private UILabel smeltNumLable;
    public UILabel addNumLable;//增加的熔炼点数
    public UISlider progressSlider;//熔炼得到的点数的比例
    /// <summary>
    /// While this is true, ButEventControl ignores every click. Only a SIGN_SMELT reply, success or
    /// failure, clears it.
    /// </summary>
    private bool issendMessage;
    /// <summary>
    /// Page to go back to; when null, Return loads a new RunePanel, and only then does Fuse_btn
    /// open the fuse page.
    /// </summary>
    public GameObject lastPage;
    /// <summary>
    /// Keyed by the generated item names ("SmeltItem0", "SmeltItem1", ...), so ButEventControl can
    /// go from a clicked object's name straight to its record; ChipStructByName does the same with
    /// "ChipItem" names.
    /// </summary>
    public Dictionary<string, GameData.PBSignStruct> signSmeltStructByName = new Dictionary<string, GameData.PBSignStruct>();//创建出来的每一个格里面盛放的符文结构
    public Dictionary<string, GameData.PBUserSignChipList> ChipStructByName = new Dictionary<string, GameData.PBUserSignChipList>();

    public List<GameObject> smeltSignItemGroup = new List<GameObject>();//被创建出来的符文的整个格子组

    public List<GameObject> smeltSignChipGroup = new List<GameObject>();//被创建出来的符文碎片的整个格子组

    /// <summary>
    /// Each record enters this list once, on its first pick, and leaves it when a clear button
    /// brings its count back to zero.
    /// </summary>
    public GameData.PBSignList SelectedSignList = new GameData.PBSignList();//被选中的等待熔炼的符文Struct

    /// <summary>
    /// Chip records picked for smelting, each held once; the success handler matches them against
    /// PropInfo.SignChipList.
    /// </summary>
    public List<GameData.PBUserSignChipList> SelectedSignChipList = new List<GameData.PBUserSignChipList>();
    private GameData.PBSignList tempList = new GameData.PBSignList();
    /// <summary>
    /// Builds both grids from freshly sorted data, then wires the buttons; AddAllButtons must run
    /// before SetPageOtherUI because it fetches the labels, slider and button sprites that
    /// SetPageOtherUI and SetSmeltBtnState write to.
    /// </summary>
    void Start()
    {
        effectProgress = FindObjectByPath(commonPath + "CenterDownBack/Progress Bar/t_dietu_04");
        ClearBtnPre = Resources.Load("Prefabs/RuneSystem/RuneSmelt/ClearItemBut") as GameObject;
        // tempList is the rune list taken from game data; GetSmeltSortList fills
        // SortedSignList_smelt from it, and the grid is built from that sorted list.
        tempList = GetNewSignListByGame();
        GetSmeltSortList(tempList);
        SortSignChipList(GameManager.Instance.PropInfo.SignChipList);
        CreatSmeltSignItem(SortedSignList_smelt);//通过ScrollView创建全部的符文
        CreatSmeltChipItem(SortedSignChipList);
        AddAllButtons();//监听按钮
        SetPageOtherUI();
    }
    /// <summary>
    /// References are dropped first so UnloadUnusedAssets can release the prefabs and sprites this
    /// page loaded.
    /// </summary>
    private void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }
    private void ClearAll()
    {
        signSmeltStructByName = null;
        ChipStructByName = null;
        for (int i = 0; i < smeltSignItemGroup.Count; i++)
        {
            smeltSignItemGroup[i] = null;
        }
        smeltSignItemGroup = null;
        for (int i = 0; i < smeltSignChipGroup.Count; i++)
        {
            smeltSignChipGroup[i] = null;
        }
        smeltSignChipGroup = null;
        SelectedSignList = null;
        SelectedSignChipList = null;
        ClearBtnPre = null;
        tempList = null;
        SmeltBtnSprite = null;
        resetBtnSprite = null;
        effectProgress = null;
        smeltNumLable = null;
        addNumLable = null;
        progressSlider = null;
        lastPage = null;
    }
    /// <summary>
    /// 当后台服务器返回协议及进度条改变之后 主动更新本界面数据 更新按钮状态
    /// </summary>
    public void SetSmeltBtnState()
    {
        // The smelt and reset buttons show one sprite pair when nothing is selected and the other
        // as soon as any rune or chip is picked.
        if (SelectedSignList.signStruct.Count <= 0 && SelectedSignChipList.Count <= 0)
        {
            SmeltBtnSprite.spriteName = "strengt_btn_anniuhui";
            resetBtnSprite.spriteName = "strengt_btn_anniuhui";
        }
        else
        {
            SmeltBtnSprite.spriteName = "landing_btn_shuang";
            resetBtnSprite.spriteName = "landing_btn_slv";
        }
        // The progress effect is hidden while smeltNum truncates to 0, that is for any value above
        // -1 and below 1; for example 0.6 hides it and 1.2 shows it.
        if (((int)smeltNum).ToString() == "0")
            effectProgress.SetActive(false);
        else
            effectProgress.SetActive(true);
    }
    /// <summary>
    /// Commits the pending smeltNum to the user's total and resets the pending display; for example
    /// a total of 100 with smeltNum 30 shows 130, "+0" and an empty slider. At Start this adds
    /// whatever value smeltNum starts with.
    /// </summary>
    private void SetPageOtherUI()
    {
        //设置本界面上的符文数量
        GameManager.Instance.UserInfo.SmeltNum += (int)smeltNum;
        smeltNumLable.text = GameManager.Instance.UserInfo.SmeltNum.ToString("f0");
        //设置进度条数据
        progressSlider.value = 0;
        smeltNum = 0;
        addNumLable.text = "+" + ((int)smeltNum);
        SetSmeltBtnState();
    }
    //通过ScrollView创建全部的符文到熔炼界面
    private void CreatSmeltSignItem(GameData.PBSignList signList)
    {
        GameObject signback = Resources.Load("Prefabs/RuneSystem/RuneSmelt/signBack") as GameObject;//获取符文的样式
        GameObject smeltItemgrid = FindObjectByPath(commonPath + "leftPageBack/Scroll View");
        // Old item objects are only forgotten here, not destroyed, so callers that rebuild destroy
        // them first; clearing the map keeps the reused names from colliding, since Dictionary.Add
        // throws on a repeated key.
        signSmeltStructByName.Clear();
        smeltSignItemGroup.Clear();
        for (int i = 0; i < signList.signStruct.Count; i++)//通过数据创建对应数量的按钮
        {
            GameObject signitem = Instantiate(signback) as GameObject;
            signitem.transform.parent = smeltItemgrid.transform;
            // Two columns 90 apart, with rows 95 apart going down from y = 265: for example i = 5
            // lands at (45, 75) and i = 6 at (-45, -20).
            if (i % 2 == 0)
                signitem.transform.localPosition = new Vector3(-45, 265 - (i / 2) * 95, 0);
            else
                signitem.transform.localPosition = new Vector3(45, 265 - (i / 2) * 95, 0);
            signitem.transform.localScale = Vector3.one;
            signitem.transform.name = "SmeltItem" + i;
            signSmeltStructByName.Add(signitem.transform.name, signList.signStruct[i]);
            smeltSignItemGroup.Add(signitem);
            // Every item sends its clicks to ButEventControl, which finds the record by this
            // object's name.
            UIEventListener.Get(signitem).onClick = this.ButEventControl;
            SetSignItemContents(signitem, signList.signStruct[i]);
        }

    }
    //创建符文碎片
    private void CreatSmeltChipItem(List<GameData.PBUserSignChipList> chipList)
    {
        GameObject chipback = Resources.Load("Prefabs/RuneSystem/RuneSmelt/signChip") as GameObject;//获取符文碎片的样式
        GameObject smeltItemgrid = FindObjectByPath(commonPath + "rightPageBack/Scroll View");
        // Same layout and name-keyed mapping as the rune grid, using "ChipItem" names and the
        // right-hand scroll view.
        ChipStructByName.Clear();
        smeltSignChipGroup.Clear();
        for (int i = 0; i < chipList.Count; i++)//通过数据创建对应数量的按钮
        {
            GameObject chipItem = Instantiate(chipback) as GameObject;
            chipItem.transform.parent = smeltItemgrid.transform;
            if (i % 2 == 0)
                chipItem.transform.localPosition = new Vector3(-45, 265 - (i / 2) * 95, 0);
            else
                chipItem.transform.localPosition = new Vector3(45, 265 - (i / 2) * 95, 0);
            chipItem.transform.localScale = Vector3.one;
            chipItem.transform.name = "ChipItem" + i;
            ChipStructByName.Add(chipItem.name, chipList[i]);
            smeltSignChipGroup.Add(chipItem);
            UIEventListener.Get(chipItem).onClick = this.ButEventControl;
            SetChipItemContents(chipItem, chipList[i]);
        }

    }
    /// <summary>
    /// 设置符文碎片的图标和数量
    /// </summary>
    /// <param name="item"></param>
    /// <param name="chipStruct"></param>
    private void SetChipItemContents(GameObject item, GameData.PBUserSignChipList chipStruct)
    {
        GameData.PBSignChipProperty oneItem = GetExcelLocalStruct.GetSignChipItem(chipStruct.ID);
        //设置图标
        GetObjectChildSprite(item, "iconFrame/icon").spriteName = oneItem.Icon.ToString();
        // Quality counts from 1: quality 1 picks IconFrameColor[0]. The label below reads
        // "selected/owned", for example "2/5".
        GetObjectChildSprite(item, "iconFrame").color = HeroCommonFunctions.IconFrameColor[oneItem.Quality - 1];
        //设置数量
        GetObjectChildLable(item, "numBack/value").text = chipStruct.selectedOneNem.ToString() + "/" + chipStruct.Number;
    }
    /// <summary>
    /// 设置符文的图标和数量
    /// </summary>
    /// <param name="item"></param>
    /// <param name="signStruct"></param>
    private void SetSignItemContents(GameObject item, GameData.PBSignStruct signStruct)
    {
        GameData.PBSignProperty oneItem = GetExcelLocalStruct.GetSignItem(signStruct.itemid);
        //设置符文图标
        GetObjectChildSprite(item, "iconBack/icon").spriteName = oneItem.Icon.ToString();
        // Runes take their frame colour from signIconColorFrame and chips from
        // HeroCommonFunctions.IconFrameColor; both are indexed from quality 1.
        GetObjectChildSprite(item, "iconBack/icon/frame").color = signIconColorFrame[oneItem.Quality - 1];
        //设置数量
        GetObjectChildLable(item, "numBack/value").text = signStruct.SelectedOneNum.ToString() + "/" + signStruct.Num;
    }
    /// <summary>
    /// 单独监听一个按钮
    /// </summary>
    /// <param name="path"></param>
    private void AddOneButListen(string path)
    {
        // Any button wired this way is dispatched by ButEventControl on its object name.
        GameObject but = FindObjectByPath(path);
        UIEventListener.Get(but).onClick = this.ButEventControl;
    }

    //监听所有按钮
    private void AddAllButtons()
    {
        //底部返回
        AddOneButListen(commonBtnPath + "Return");
        //底部前往合成
        AddOneButListen(commonBtnPath + "Fuse_btn");
        //底部前往熔炼
        AddOneButListen(commonBtnPath + "smelt_btn");
        //重置
        GameObject resetBtn = FindObjectByPath(commonPath + "CenterDownBack/reset_btn");
        // The Background sprites are kept so SetSmeltBtnState can swap them when the selection
        // becomes empty or non-empty.
        resetBtnSprite = resetBtn.transform.FindChild("Background").GetComponent<UISprite>();
        UIEventListener.Get(resetBtn).onClick = this.ButEventControl;
        //熔炼
        GameObject smeltBtn = FindObjectByPath(commonPath + "CenterDownBack/smeltFuc_btn");
        SmeltBtnSprite = smeltBtn.transform.FindChild("Background").GetComponent<UISprite>();
        UIEventListener.Get(smeltBtn).onClick = this.ButEventControl;
        //熔炼值显示
        smeltNumLable = FindObjectByPath(commonPath + "valueBack/value").GetComponent<UILabel>();
        //熔炼进度条
        progressSlider = FindObjectByPath(commonPath + "CenterDownBack/Progress Bar").GetComponent<UISlider>();
        addNumLable = FindObjectByPath(commonPath + "CenterDownBack/addNum").GetComponent<UILabel>();
    }

    /// <summary>
    /// 各按钮响应控制
    /// </summary>
    /// <param name="but"></param>
    public void ButEventControl(GameObject but)
    {

        if (!issendMessage)
        {
            #region  横向符文列表控制
            // Item names are matched by substring, so any number suffix matches; clear buttons are
            // named "ClearItemBut(Clone)" and fall through to the switch below.
            if (but.name.Contains("SmeltItem"))
            {
                // On a record's first pick it gets a clear button as a child and joins the
                // selection list; later picks only raise the count.
                if (signSmeltStructByName[but.name].SelectedOneNum == 0)
                {
                    //创建一个清除按钮
                    GameObject ClearBtn = Instantiate(ClearBtnPre) as GameObject;
                    ClearBtn.transform.parent = but.transform;
                    ClearBtn.transform.localPosition = new Vector3(19, 27, 0);
                    ClearBtn.transform.localScale = Vector3.one;
                    UIEventListener.Get(ClearBtn).onClick = this.ButEventControl;
                    SelectedSignList.signStruct.Add(signSmeltStructByName[but.name]);
                }
                //判断数量
                signSmeltStructByName[but.name].SelectedOneNum++;
                // The count is raised first and clamped back to Num, so a pick past the owned
                // count only plays the other sound and adds nothing; for example Num 3 at count 3
                // goes to 4, then back to 3.
                if (signSmeltStructByName[but.name].SelectedOneNum > signSmeltStructByName[but.name].Num)
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    signSmeltStructByName[but.name].SelectedOneNum = signSmeltStructByName[but.name].Num;
                }
                else
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    //改变增加的数值比例进度条
                    GameData.PBSignProperty oneitem = GetExcelLocalStruct.GetSignItem(signSmeltStructByName[but.name].itemid);
                    // A rune is worth Exchange times its level, written as Exchange +
                    // (lv-1)*Exchange; for example Exchange 10 at lv 3 adds 30.
                    smeltNum += oneitem.Exchange + (signSmeltStructByName[but.name].lv - 1) * oneitem.Exchange;
                    addNumLable.text = "+" + ((int)smeltNum);
                    // With s = smeltNum the slider is s/(s+100), so it rises toward 1 but never
                    // reaches it: 30 gives about 0.23, 100 gives 0.5 and 300 gives 0.75.
                    progressSlider.value = smeltNum / (smeltNum + 100);//当数值越大，光显示的百分比就越大
                }
                GetObjectChildLable(but, "numBack/value").text = signSmeltStructByName[but.name].SelectedOneNum.ToString() + "/" + signSmeltStructByName[but.name].Num;
                // Refreshes the button sprites, since this pick may have taken the selection from
                // empty to non-empty.
                SetSmeltBtnState();
            }
            #endregion
            #region  纵向符文碎片列表控制
            else if (but.name.Contains("ChipItem"))
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                //如果被选中的数量是0的话
                if (ChipStructByName[but.name].selectedOneNem == 0)
                {
                    //创建一个清除按钮
                    GameObject ClearBtn = Instantiate(ClearBtnPre) as GameObject;
                    ClearBtn.transform.parent = but.transform;
                    ClearBtn.transform.localPosition = new Vector3(19, 20, 0);
                    ClearBtn.transform.localScale = Vector3.one;
                    UIEventListener.Get(ClearBtn).onClick = this.ButEventControl;
                    SelectedSignChipList.Add(ChipStructByName[but.name]);
                }
                //判断数量
                ChipStructByName[but.name].selectedOneNem++;
                // Clamped as for runes: a pick beyond Number reverts the count and adds no value.
                if (ChipStructByName[but.name].selectedOneNem > ChipStructByName[but.name].Number)
                {
                    ChipStructByName[but.name].selectedOneNem = ChipStructByName[but.name].Number;
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                }
                else
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    //改变增加的数值比例进度条
                    GameData.PBSignChipProperty oneItem = GetExcelLocalStruct.GetSignChipItem(ChipStructByName[but.name].ID);
                    // Chips add a flat Exchange per pick, with no level factor.
                    smeltNum += oneItem.Exchange;
                    addNumLable.text = "+" + ((int)smeltNum);
                    progressSlider.value = smeltNum / (smeltNum + 100);//当数值越大，那么光的显示百分比就越大
                }
                GetObjectChildLable(but, "numBack/value").text = ChipStructByName[but.name].selectedOneNem.ToString() + "/" + ChipStructByName[but.name].Number;
                SetSmeltBtnState();
            }
            #endregion
            else
            {
                switch (but.name)
                {
                    case "Return":
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        // Counts are zeroed before leaving. With no lastPage a fresh RunePanel is
                        // loaded; otherwise the stored page is shown again and refreshed through
                        // UpdateSmelt.
                        ResetSelectedNum();
                        if (lastPage == null)
                        {
                            GetExcelLocalStruct.LoadPage("Prefabs/RuneSystem/RunePanel", "RunePanel");
                        }
                        else
                        {
                            lastPage.SetActive(true);
                            lastPage.GetComponent<HeroCommonPannelSet>().UpdateSmelt();
                        }
                        Destroy(this.gameObject);
                        break;
                    case "Fuse_btn":
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        // The fuse page opens only when this page has no lastPage; otherwise the
                        // click only plays a sound.
                        if (lastPage == null)
                        {
                            ResetSelectedNum();
                            GetExcelLocalStruct.LoadPage("Prefabs/RuneSystem/RuneFuse/RuneFusePanel", "RuneFusePanel");
                            Destroy(this.gameObject);
                        }
                        break;
                    case "smelt_btn":
                        // The smelt tab only plays a sound on this page.
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                        break;
                    case "reset_btn":
                        if (SelectedSignList.signStruct.Count > 0 || SelectedSignChipList.Count > 0)
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                            // ResetSelectedNum walks the selection lists, so it must run before
                            // they are cleared; ClearSmeltClearBtn then redraws every label from
                            // the zeroed counts and removes all clear buttons.
                            ResetSelectedNum();
                            SelectedSignList.signStruct.Clear();
                            SelectedSignChipList.Clear();
                            ClearSmeltClearBtn();
                            //重新设置进度条和文本备注
                            smeltNum = 0;
                            SetSmeltBtnState();
                            addNumLable.text = "+" + ((int)smeltNum);
                            progressSlider.value = 0;
                        }
                        else
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                        }
                        break;
                    case "smeltFuc_btn":
                        // Smelting needs at least one rune or chip picked; with none, both reset
                        // and smelt only play the second sound.
                        if (SelectedSignList.signStruct.Count > 0 || SelectedSignChipList.Count > 0)
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                            // The selection lists are sent as they are and stay untouched until
                            // the reply, because the flag set below blocks every click that could
                            // change them.
                            GameManager.Instance.NetworkManager.SendSignSmeltReq(SelectedSignList, SelectedSignChipList, lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_SMELT);
                            issendMessage = true;
                        }
                        else
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                        }
                        break;
                    case "ClearItemBut(Clone)":
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        #region  横向符文列表控制
                        // The clear button is a child of the item it was created on, so the
                        // parent's name picks the dictionary and the record.
                        if (but.transform.parent.name.Contains("SmeltItem"))
                        {
                            if (signSmeltStructByName[but.transform.parent.name].SelectedOneNum > 0)
                            {
                                signSmeltStructByName[but.transform.parent.name].SelectedOneNum--;
                                if (signSmeltStructByName[but.transform.parent.name].SelectedOneNum <= 0)
                                {
                                    signSmeltStructByName[but.transform.parent.name].SelectedOneNum = 0;
                                    // Destroy is deferred to the end of the frame, so the lines
                                    // below can still read but.transform.parent after this call.
                                    Destroy(but.gameObject);
                                    if (SelectedSignList.signStruct.Contains(signSmeltStructByName[but.transform.parent.name]))
                                    {
                                        SelectedSignList.signStruct.Remove(signSmeltStructByName[but.transform.parent.name]);
                                    }
                                }
                                GameData.PBSignProperty oneitem = GetExcelLocalStruct.GetSignItem(signSmeltStructByName[but.transform.parent.name].itemid);
                                // Removes exactly what one pick added, lv*Exchange, so smeltNum
                                // stays equal to the sum over the current picks.
                                smeltNum -= (oneitem.Exchange ) + ((signSmeltStructByName[but.transform.parent.name].lv - 1)) * oneitem.Exchange;
                                addNumLable.text = "+" + ((int)smeltNum);
                                progressSlider.value = smeltNum / (smeltNum + 100);

                                GetObjectChildLable(but.transform.parent.gameObject, "numBack/value").text = signSmeltStructByName[but.transform.parent.name].SelectedOneNum.ToString() + "/" + signSmeltStructByName[but.transform.parent.name].Num;
                            }
                            SetSmeltBtnState();
                        }
                        #endregion
                        #region  纵向符文碎片列表控制
                        else if (but.transform.parent.name.Contains("ChipItem"))
                        {
                            // A clear click on a record already at 0 changes nothing but still
                            // refreshes the button state.
                            if (ChipStructByName[but.transform.parent.name].selectedOneNem > 0)
                            {
                                ChipStructByName[but.transform.parent.name].selectedOneNem--;
                                if (ChipStructByName[but.transform.parent.name].selectedOneNem <= 0)
                                {
                                    ChipStructByName[but.transform.parent.name].selectedOneNem = 0;
                                    Destroy(but.gameObject);
                                    if (SelectedSignChipList.Contains(ChipStructByName[but.transform.parent.name]))
                                    {
                                        SelectedSignChipList.Remove(ChipStructByName[but.transform.parent.name]);
                                    }
                                }
                                //改变增加的数值比例进度条
                                GameData.PBSignChipProperty oneItem = GetExcelLocalStruct.GetSignChipItem(ChipStructByName[but.transform.parent.name].ID);
                                // Subtracts the flat chip Exchange that one pick added.
                                smeltNum -= oneItem.Exchange;
                                addNumLable.text = "+" + ((int)smeltNum);
                                progressSlider.value = smeltNum / (smeltNum + 100);//当数值越大，光显示的百分比就越大

                                GetObjectChildLable(but.transform.parent.gameObject, "numBack/value").text = ChipStructByName[but.transform.parent.name].selectedOneNem.ToString() + "/" + ChipStructByName[but.transform.parent.name].Number;
                            }
                            SetSmeltBtnState();
                        }
                        #endregion
                        break;
                    default:
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Zeroes the picked counts of every record in both selection lists without emptying the lists
    /// or touching the UI.
    /// </summary>
    public void ResetSelectedNum()
    {
        foreach (var item in SelectedSignList.signStruct)
        {
            item.SelectedOneNum = 0;
        }
        foreach (var item in SelectedSignChipList)
        {
            item.selectedOneNem = 0;
        }
    }
    //清除所有清除按钮
    private void ClearSmeltClearBtn()
    {

        // Redraws every rune and chip label from its record and deletes each child named as a
        // clear-button clone; because Destroy is deferred, childCount does not shrink during the
        // loop.
        foreach (var item in smeltSignItemGroup)
        {
            GetObjectChildLable(item, "numBack/value").text = signSmeltStructByName[item.name].SelectedOneNum.ToString() + "/" + signSmeltStructByName[item.name].Num;
            for (int i = 0; i < item.transform.childCount; i++)
            {
                if (item.transform.GetChild(i).transform.name == "ClearItemBut(Clone)")
                {
                    Destroy(item.transform.GetChild(i).gameObject);
                }
                else
                {
                    continue;
                }
            }
        }
        foreach (var item in smeltSignChipGroup)
        {
            GetObjectChildLable(item, "numBack/value").text = ChipStructByName[item.name].selectedOneNem.ToString() + "/" + ChipStructByName[item.name].Number;
            for (int i = 0; i < item.transform.childCount; i++)
            {
                if (item.transform.GetChild(i).transform.name == "ClearItemBut(Clone)")
                {
                    Destroy(item.transform.GetChild(i).gameObject);
                }
                else
                {
                    continue;
                }
            }
        }

    }
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.SIGN_SMELT:
                List<int> smeltsignIds = new List<int>();//用来记录ID的

                //先从服务器数据中把所有选中的要熔炼的条目删除
                ////解析出当前选中的条目中被选中的符文中的Id集合到smeltsignIds中
                foreach (var item in SelectedSignList.signStruct)
                {
                    // Takes each selected record's last SelectedOneNum ids; for example 5 ids with
                    // 2 picked yields IDs[4] and IDs[3].
                    for (int k=0;k<item.SelectedOneNum;k++)
                    {
                        smeltsignIds.Add(item.IDs[item.IDs.Count-1-k].id);
                    }
                }
                
                //遍历选中的熔炼的符文的ID合集
                for (int j = 0; j < smeltsignIds.Count; j++)
                {
                    // Each id is removed from the first struct that holds it, and that struct's
                    // Num drops by 1. Every struct visited is then checked: one left with Num <= 0
                    // or no ids is dropped and i steps back so the next struct is not skipped, and
                    // any other has its SelectedOneNum zeroed.
                    for (int i = 0; i < GameManager.Instance.SignInfoList.signStruct.Count; i++)//找到目标结构体中的ID，然后数量减1
                    {
                        for (int k = 0; k < GameManager.Instance.SignInfoList.signStruct[i].IDs.Count; k++)
                        {
                            if (smeltsignIds[j] == GameManager.Instance.SignInfoList.signStruct[i].IDs[k].id)
                            {
                                GameManager.Instance.SignInfoList.signStruct[i].IDs.Remove(GameManager.Instance.SignInfoList.signStruct[i].IDs[k]);
                                k--;
                                GameManager.Instance.SignInfoList.signStruct[i].Num = GameManager.Instance.SignInfoList.signStruct[i].Num - 1;
                                break;
                            }
                        }
                        if (GameManager.Instance.SignInfoList.signStruct[i].Num <= 0 || GameManager.Instance.SignInfoList.signStruct[i].IDs.Count <= 0)
                        {
                            GameManager.Instance.SignInfoList.signStruct.Remove(GameManager.Instance.SignInfoList.signStruct[i]);
                            i--;
                        }
                        else
                        {
                            GameManager.Instance.SignInfoList.signStruct[i].SelectedOneNum = 0;//先清空所有状态
                        }
                    }
                }
                //遍历选中的符文碎片的列表
                for (int i = 0; i < GameManager.Instance.PropInfo.SignChipList.Count; i++)
                {
                    if (SelectedSignChipList.Contains( GameManager.Instance.PropInfo.SignChipList[i]))
                    {
                         GameManager.Instance.PropInfo.SignChipList[i].Number -=  GameManager.Instance.PropInfo.SignChipList[i].selectedOneNem;
                        if ( GameManager.Instance.PropInfo.SignChipList[i].Number <= 0)
                        {
                             GameManager.Instance.PropInfo.SignChipList.Remove( GameManager.Instance.PropInfo.SignChipList[i]);
                            i--;
                        }
                        else
                        {
                             GameManager.Instance.PropInfo.SignChipList[i].selectedOneNem = 0;
                        }
                    }
                }
                //然后重新布置新数据
                //先去查看碎片数据 如果选中的碎片数据个数有大于0的话 则重造碎片数据 
                if (SelectedSignChipList.Count > 0)
                {
                    //先删除旧碎片
                    foreach (var item in smeltSignChipGroup)
                    {
                        // Old items are destroyed before CreatSmeltChipItem clears the name map
                        // and makes new items under the same names.
                        Destroy(item);
                    }
                    SortSignChipList(GameManager.Instance.PropInfo.SignChipList);
                    CreatSmeltChipItem(SortedSignChipList);
                }
                //然后去查看符文数据  如果选中的符文数据个数有大于0个的话  则重造全部数据 
                if (SelectedSignList.signStruct.Count > 0)
                {
                    //先删除旧符文
                    foreach (var item in smeltSignItemGroup)
                    {
                        Destroy(item);
                    }

                    tempList = GetNewSignListByGame();
                    GetSmeltSortList(tempList);
                    CreatSmeltSignItem(SortedSignList_smelt);
                }
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.fuwen2);
                // Clearing here, after both rebuild checks and before SetPageOtherUI, means
                // SetSmeltBtnState sees an empty selection and draws the idle sprites.
                SelectedSignList.signStruct.Clear();
                SelectedSignChipList.Clear();
                // This commits the points of the smelt the server just confirmed.
                SetPageOtherUI();
                GameObject.Find(commonPath + "leftPageBack/Scroll Bar").GetComponent<UIScrollBar>().value = 0;
                GameObject.Find(commonPath + "rightPageBack/Scroll Bar").GetComponent<UIScrollBar>().value = 0;
                // Clicks are accepted again from here on.
                issendMessage = false;
                break;
            // Only SIGN_SMELT is handled; any other message name is logged as an error.
            default: Debug.LogError("消息回调失败: 没有对应消息名"); break;
        }
    }

    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.SIGN_SMELT:
                // On failure only the click block is lifted; the selection, counts and smeltNum
                // stay as they were, so the same smelt can be sent again.
                issendMessage = false;
                break;
            default: Debug.LogError("消息回调失败: 没有对应消息名"); break;
        }
    }
}
