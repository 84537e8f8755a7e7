using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 符文合成界面  符文项数据类
/// </summary>
public class ChipItemBaseData
{
    public int chipID { get; set; }          //符文ID
    public int Flag { get; set; }            //符文标志
    public int Number { get; set; }          //符文数量  
    public bool isHave { get; set; }         //符文是否拥有
}

/// <summary>
/// 符文合成界面 符文合成项 数据类
/// </summary>
public class ChipCombineData
{
    /// <summary>
    /// The capacity 6 is only an initial size, not a limit.
    /// </summary>
    public List<ChipItemBaseData> chipList = new List<ChipItemBaseData>(6);    //符文列表

    public int itemID { get; set; }          //符文ID
    public int Quality { get; set; }         //符文品质
    public int Flag { get; set; }            //符文标记  1实物符 2装备符 3技能符 4拥有屏蔽符的占位符  5优势符
    public bool isCombine { get; set; }      //是否能合成
    public int combNum { get; set; }         //符文可合成数量
    public int lastCleanTime { get; set; }   //刚刚刷新的时间戳
    public int needNum { get; set; }         //当前消耗的金币
    public int runeType { get; set; }        //符文类型
}
