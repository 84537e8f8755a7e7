/*
 * Builds display-ordered copies of the player's sign inventory, held in
 * GameManager.Instance.SignInfoList, and offers text and color helpers for showing them.
 * CallSortedFuc copies the inventory, then GetSortedSignList has SortSignList drop IDs flagged
 * isCloth and split the entries into four private quality buckets. SortDidiffentTypeSign then
 * appends each bucket, highest quality first, to the public per-type list. The buckets are shared
 * state: each public entry point clears them before SortSignList fills them, and the smelt path
 * reads them lowest quality first, ordered by level. Chip lists are bucketed the same way from
 * their own property table.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class RuneCommonFunc : GameBehaviour
{
    /// <summary>
    /// Four parallel per-grade tables; an index from 0 to 3 picks the same grade's label, frame
    /// sprite name and text colors across this array and those below.
    /// </summary>
    public string[] gradeTXT = { "普通", "高级", "稀有", "传说" };
    public string[] GradeFrameColor = { "prop_icon_baikuang2", "prop_icon_lvkuang2", "prop_icon_lankuang2", "prop_icon_chengkuang" };
    /// <summary>
    /// Colors kept as 0-255 components; GetColorByV4 turns them into Unity colors, e.g.
    /// (0,194,255,255) becomes about (0, 0.76, 1, 1).
    /// </summary>
    public Vector4[] Signfontcolor = { new Vector4(244, 243, 220, 255), new Vector4(144, 255, 0, 255), new Vector4(0, 194, 255, 255), new Vector4(230, 118, 0, 255) };
    /// <summary>
    /// Unlike the Vector4 tables, these components are already in the 0-1 range.
    /// </summary>
    public static Color[] signIconColorFrame = { new Color(255.0F / 255.0F, 253.0F / 255.0F, 210.0F / 255.0F, 1.0F), new Color(210.0F / 255.0F, 1.0F, 0, 1.0F), new Color(0, 194.0F / 255.0F, 1.0F, 1.0F), new Color(1.0F, 132.0F / 255.0F, 0, 1.0F) };
    public Vector4 equipNameColor = new Vector4(255, 255, 255, 255);
    public Vector4[] equipNameLeftColor = { new Vector4(174, 174, 174, 255), new Vector4(168, 255, 0, 255), new Vector4(0, 180, 255, 255), new Vector4(255, 124, 0, 255) };
    public Vector4 equipNameRightColor = new Vector4(255, 255, 255, 255);
    /// <summary>
    /// Results read after CallSortedFuc; all four lists share the struct objects of one copy of the
    /// inventory, so a change to an entry through one list shows in the others.
    /// </summary>
    public GameData.PBSignList SortedSignList_Total = new GameData.PBSignList();
    public GameData.PBSignList SortedSignList_DW = new GameData.PBSignList();
    public GameData.PBSignList SortedSignList_FY = new GameData.PBSignList();
    public GameData.PBSignList SortedSignList_YJ = new GameData.PBSignList();
    /// <summary>
    /// Filled by GetSmeltSortList, lowest quality first.
    /// </summary>
    public GameData.PBSignList SortedSignList_smelt = new GameData.PBSignList();
    /// <summary>
    /// Quality buckets written by SortSignList in its Quality mode: First takes Quality 4, Second
    /// 3, Third 2, Fourth 1; an item of any other quality lands in none of them.
    /// </summary>
    private GameData.PBSignList FirstQuality = new GameData.PBSignList();
    private GameData.PBSignList SecondQuality = new GameData.PBSignList();
    private GameData.PBSignList ThirdQuality = new GameData.PBSignList();
    private GameData.PBSignList FourthQuality = new GameData.PBSignList();
    /// <summary>
    /// Filled by SortSignChipList.
    /// </summary>
    public List<GameData.PBUserSignChipList> SortedSignChipList = new List<GameData.PBUserSignChipList>();
    public enum SelectPageType
    {
        PT=0,
        GJ,
        XY,
        CS,
        DW,
        YJ,
        FY,
        Total,
    }
    /// <summary>
    /// Mode for SortSignList: Quality fills the buckets, signType keeps items whose Type equals the
    /// value argument, grade sorts the given list by level in place.
    /// </summary>
    public enum SortSignType
    {
        Quality = 0,
        signType,
        grade,
    }
    /// <summary>
    /// Picks the output list in SortDidiffentTypeSign; these enum values are not the item Type
    /// codes, since DW matches Type 2, FY Type 1 and YJ Type 3.
    /// </summary>
    public enum SignType
    {
        Total = 0,
        DW,
        FY, 
        YJ,
    }
	// Use this for initialization
	void Start () 
    {
        
	}
	
	// Update is called once per frame
	void Update () 
    {
        
	}
    /// <summary>
    /// Copies each entry and each of its IDs into new objects, so SortSignList, which removes IDs
    /// and entries, trims only this copy and leaves the inventory in GameManager as it was.
    /// </summary>
    public GameData.PBSignList GetNewSignListByGame()
    {
        GameData.PBSignList list = new GameData.PBSignList();
        foreach (GameData.PBSignStruct sig in GameManager.Instance.SignInfoList.signStruct)
        {
            GameData.PBSignStruct tempsig = new GameData.PBSignStruct();
            foreach (GameData.PBSignStructID id in sig.IDs)
            {
                GameData.PBSignStructID tempid = new GameData.PBSignStructID();
                tempid.id = id.id;
                tempid.isCloth = id.isCloth;
                tempsig.IDs.Add(tempid);
            }
            tempsig.itemid = sig.itemid;
            tempsig.lv = sig.lv;
            tempsig.Num = sig.Num;
            tempsig.SelectedOneNum = sig.SelectedOneNum;
            list.signStruct.Add(tempsig);
        }
        return list;
    }
    /// <summary>
    /// All four passes share one copy; the first pass already strips the isCloth IDs, so later
    /// passes see the trimmed list. The per-type lists are cleared here because
    /// SortDidiffentTypeSign only appends to them.
    /// </summary>
    public void CallSortedFuc()
    {
        GameData.PBSignList templist = GetNewSignListByGame();
        SortedSignList_Total.signStruct.Clear();
        SortedSignList_DW.signStruct.Clear();
        SortedSignList_FY.signStruct.Clear();
        SortedSignList_YJ.signStruct.Clear();
        GetSortedSignList(templist, SignType.Total);
        GetSortedSignList(templist, SignType.DW);
        GetSortedSignList(templist, SignType.YJ);
        GetSortedSignList(templist, SignType.FY);
    }
    /// <summary>
    /// The clears are needed because SortSignList only adds to the buckets; without them items from
    /// the previous call would repeat. Walking the Quality 4 bucket first makes each result list
    /// run from highest quality down.
    /// </summary>
    public void GetSortedSignList(GameData.PBSignList list, SignType type)
    {
        FirstQuality.signStruct.Clear();
        SecondQuality.signStruct.Clear();
        ThirdQuality.signStruct.Clear();
        FourthQuality.signStruct.Clear();
        SortSignList(list, SortSignType.Quality, 0);
        SortDidiffentTypeSign(FirstQuality, type);
        SortDidiffentTypeSign(SecondQuality, type);
        SortDidiffentTypeSign(ThirdQuality, type);
        SortDidiffentTypeSign(FourthQuality, type);
    }
    /// <summary>
    /// Appends the matching items of one bucket to the output list chosen by type, keeping the
    /// bucket's order.
    /// </summary>
    void SortDidiffentTypeSign(GameData.PBSignList list, SignType type)
    {
        switch (type)
        {
            case SignType.DW:
                foreach (GameData.PBSignStruct sign in list.signStruct)
                {
                    GameData.PBSignProperty item = GetExcelLocalStruct.GetSignItem(sign.itemid);
                    if (item.Type == 2)
                    {
                        SortedSignList_DW.signStruct.Add(sign);
                    }
                }
                break;
            case SignType.YJ:
                foreach (GameData.PBSignStruct sign in list.signStruct)
                {
                    GameData.PBSignProperty item = GetExcelLocalStruct.GetSignItem(sign.itemid);
                    if (item.Type == 3)
                    {
                        SortedSignList_YJ.signStruct.Add(sign);
                    }
                }
                break;
            case SignType.FY:
                foreach (GameData.PBSignStruct sign in list.signStruct)
                {
                    GameData.PBSignProperty item = GetExcelLocalStruct.GetSignItem(sign.itemid);
                    if (item.Type == 1)
                    {
                        SortedSignList_FY.signStruct.Add(sign);
                    }
                }
                break;
            // Within one quality band, Total is ordered by item Type 2, then 3, then 1, then 4;
            // items with any other Type are left out of Total.
            case SignType.Total:
                GameData.PBSignList signDw = SortSignList(list, SortSignType.signType, 2);
                foreach (GameData.PBSignStruct sig in signDw.signStruct)
                {
                    SortedSignList_Total.signStruct.Add(sig);
                }
                GameData.PBSignList signyj = SortSignList(list, SortSignType.signType, 3);
                foreach (GameData.PBSignStruct sig in signyj.signStruct)
                {
                    SortedSignList_Total.signStruct.Add(sig);
                }
                GameData.PBSignList signfy = SortSignList(list, SortSignType.signType, 1);
                foreach (GameData.PBSignStruct sig in signfy.signStruct)
                {
                    SortedSignList_Total.signStruct.Add(sig);
                }
                GameData.PBSignList signpt = SortSignList(list, SortSignType.signType, 4);
                foreach (GameData.PBSignStruct sig in signpt.signStruct)
                {
                    SortedSignList_Total.signStruct.Add(sig);
                }
                break;
        }
    }
    /// <summary>
    /// The result runs from Quality 1 up to 4, each band sorted by ascending level. The buckets are
    /// cleared first because SortSignList only appends to them.
    /// </summary>
    public void GetSmeltSortList(GameData.PBSignList list)
    {
        FirstQuality.signStruct.Clear();
        SecondQuality.signStruct.Clear();
        ThirdQuality.signStruct.Clear();
        FourthQuality.signStruct.Clear();
        SortedSignList_smelt.signStruct.Clear();
        if (FirstQuality.signStruct.Count == 0)
        {
            SortSignList(list, SortSignType.Quality, 0);
        }
        AddStructToSmeltList(FourthQuality);
        AddStructToSmeltList(ThirdQuality);
        AddStructToSmeltList(SecondQuality);
        AddStructToSmeltList(FirstQuality);
    }
    /// <summary>
    /// The grade sort reorders the bucket itself and returns that same list, so the bucket stays
    /// sorted after this call.
    /// </summary>
    private void AddStructToSmeltList(GameData.PBSignList list)
    {
        GameData.PBSignList signlist = SortSignList(list, SortSignType.grade, 0);
        foreach (GameData.PBSignStruct sig in signlist.signStruct)
        {
            SortedSignList_smelt.signStruct.Add(sig);
        }
    }
    /// <summary>
    /// Every mode first mutates the given list and its entries. The return then depends on the
    /// mode: Quality gives an empty new list with the results in the buckets, signType a new list
    /// sharing the matching items, grade the input list itself.
    /// </summary>
    public GameData.PBSignList SortSignList(GameData.PBSignList list, SortSignType type, int value)
    {
        // Example: an entry with three IDs whose isCloth values are 0, 1, 1 and Num 3 ends with
        // one ID and Num 1; an entry whose IDs are all flagged is removed entirely.
        for (int i = 0; i < list.signStruct.Count; i++)
        {
            for (int j = 0; j < list.signStruct[i].IDs.Count; j++)
            {
                if (list.signStruct[i].IDs[j].isCloth != 0)
                {
                    list.signStruct[i].IDs.Remove(list.signStruct[i].IDs[j]);
                    list.signStruct[i].Num--;
                    // Step back because Remove shifts the later IDs down one slot; without this
                    // the ID after a removed one would be skipped.
                    j--;
                }
            }
            if (list.signStruct[i].IDs.Count <= 0)
            {
                list.signStruct.Remove(list.signStruct[i]);
                // Same step back for entries, so the entry that slides into slot i is still
                // checked.
                i--;
            }
        }
        GameData.PBSignList resultlist = new GameData.PBSignList();
        switch (type)
        {
            case SortSignType.Quality:
                for (int i = 0; i < list.signStruct.Count; i++)
                {
                    GameData.PBSignProperty item = GetExcelLocalStruct.GetSignItem(list.signStruct[i].itemid);
                    if (item.Quality == 4)
                    {
                        FirstQuality.signStruct.Add(list.signStruct[i]);
                    }
                    else if (item.Quality == 3)
                    {
                        SecondQuality.signStruct.Add(list.signStruct[i]);
                    }
                    else if (item.Quality == 2)
                    {
                        ThirdQuality.signStruct.Add(list.signStruct[i]);
                    }
                    else if (item.Quality == 1)
                    {
                        FourthQuality.signStruct.Add(list.signStruct[i]);
                    }
                }
                break;
            case SortSignType.signType:
                for (int i = 0; i < list.signStruct.Count; i++)
                {
                    GameData.PBSignProperty item = GetExcelLocalStruct.GetSignItem(list.signStruct[i].itemid);
                    if (item.Type == value)
                    {
                        resultlist.signStruct.Add(list.signStruct[i]);
                    }
                }
                break;
            case SortSignType.grade:
                // Each pass moves the lower level toward the front: levels 3,1,2 become 1,3,2 at
                // i=0 and 1,2,3 at i=1. Equal levels are swapped too, so ties need not keep their
                // earlier order.
                GameData.PBSignStruct tempList = new GameData.PBSignStruct();
                for (int i = 0; i < list.signStruct.Count; i++)
                {
                    for (int j = list.signStruct.Count - 2; j >= i; j--)
                    {
                        if (list.signStruct[j + 1].lv <= list.signStruct[j].lv)
                        {
                            tempList = list.signStruct[j + 1];
                            list.signStruct[j + 1] = list.signStruct[j];
                            list.signStruct[j] = tempList;
                        }
                    }
                }
                return list;
        }
        return resultlist;
    }
    /// <summary>
    /// Output runs from Quality 1 up to 4, keeping input order within a quality; chips whose
    /// quality lies outside 1 to 4 are dropped. Quali_1 holds Quality 4 and is appended last.
    /// </summary>
    public void SortSignChipList(List<GameData.PBUserSignChipList> signChipList)
    {
        SortedSignChipList.Clear();
        List<GameData.PBUserSignChipList> Quali_1 = new List<GameData.PBUserSignChipList>();
        List<GameData.PBUserSignChipList> Quali_2 = new List<GameData.PBUserSignChipList>();
        List<GameData.PBUserSignChipList> Quali_3 = new List<GameData.PBUserSignChipList>();
        List<GameData.PBUserSignChipList> Quali_4 = new List<GameData.PBUserSignChipList>();
        for (int i = 0; i < signChipList.Count; i++)
        {
            GameData.PBSignChipProperty item = GetExcelLocalStruct.GetSignChipItem(signChipList[i].ID);
            if (item.Quality == 4)
            {
                Quali_1.Add(signChipList[i]);
            }
            else if (item.Quality == 3)
            {
                Quali_2.Add(signChipList[i]);
            }
            else if (item.Quality == 2)
            {
                Quali_3.Add(signChipList[i]);
            }
            else if (item.Quality == 1)
            {
                Quali_4.Add(signChipList[i]);
            }
        }
        foreach (GameData.PBUserSignChipList sign in Quali_4)
        {
            SortedSignChipList.Add(sign);
        }
        foreach (GameData.PBUserSignChipList sign in Quali_3)
        {
            SortedSignChipList.Add(sign);
        }
        foreach (GameData.PBUserSignChipList sign in Quali_2)
        {
            SortedSignChipList.Add(sign);
        }
        foreach (GameData.PBUserSignChipList sign in Quali_1)
        {
            SortedSignChipList.Add(sign);
        }
    }

    /// <summary>
    /// Merges one new sign into the live inventory. If an entry with the same itemid and lv exists,
    /// only newsign's first ID is appended and Num goes up by one, so newsign must then hold at
    /// least one ID. Otherwise newsign itself is added as a new entry.
    /// </summary>
    public void GetLocalSignList(GameData.PBSignStruct newsign)
    {
        for (int i = 0; i < GameManager.Instance.SignInfoList.signStruct.Count;i++ )
        {
            
            if (GameManager.Instance.SignInfoList.signStruct[i].itemid == newsign.itemid && GameManager.Instance.SignInfoList.signStruct[i].lv == newsign.lv)
            {
                GameManager.Instance.SignInfoList.signStruct[i].IDs.Add(newsign.IDs[0]);
                GameManager.Instance.SignInfoList.signStruct[i].Num++;
                return;
            }
        }
        GameManager.Instance.SignInfoList.signStruct.Add(newsign);
    }
    /// <summary>
    /// The value at level lv is base + (lv - 1) * UpAdd, so level 1 shows the base alone; e.g.
    /// AddRatio 0.5, UpAdd 0.25, lv 3 gives 1.0 and "100%". AddRatio wins over AddValue, and the
    /// result is an empty string when both are zero.
    /// </summary>
    public string GetSignAddValue(GameData.PBSignStruct signstruct,GameData.PBSignProperty sign)
    {
        string str = string.Empty;
        if (sign.AddRatio != 0)
        {
            str = ((sign.AddRatio + (signstruct.lv - 1) * sign.UpAdd)*100.0F).ToString() + "%";
        }
        else if (sign.AddValue != 0)
        {
            float f = (sign.AddValue + (signstruct.lv - 1) * sign.UpAdd);
            // A result whose text has a decimal point is shown as a percent, so 0.5 becomes "50%";
            // a whole result such as 10 + (2 - 1) * 5 = 15 is shown as "15".
            if (f.ToString().Contains("."))
            {
                str = ((sign.AddValue + (signstruct.lv - 1) * sign.UpAdd) * 100.0F).ToString() + "%";
            }
            else
            {
                str = ((sign.AddValue + (signstruct.lv - 1) * sign.UpAdd)).ToString();
            }
        }
        return str;
    }
    public GameObject FindObjectByPath(string path)
    {
        return GameObject.Find(path);
    }
    /// <summary>
    /// The path must name an existing child: FindChild gives null for a missing one, and the
    /// following member access then throws.
    /// </summary>
    public GameObject GetChildObject(GameObject father, string path)
    {
        Transform child = father.transform.FindChild(path);
        return child.gameObject;
    }
    /// <summary>
    /// Same requirement on the path as GetChildObject; the component lookup runs on the found
    /// child's transform.
    /// </summary>
    public UILabel GetObjectChildLable(GameObject father, string path)
    {
        Transform child = father.transform.FindChild(path);
        return child.GetComponent<UILabel>();
    }
    public UISprite GetObjectChildSprite(GameObject father, string path)
    {
        Transform child = father.transform.FindChild(path);
        return child.GetComponent<UISprite>();
    }
    /// <summary>
    /// Divides each 0-255 component by 255, matching the Vector4 color tables at the top of the
    /// class.
    /// </summary>
    public UnityEngine.Color GetColorByV4(UnityEngine.Vector4 color)
    {
        return new UnityEngine.Color(color.x/255.0F, color.y/255.0F, color.z/255.0F, color.w/255.0F);
    }
}
