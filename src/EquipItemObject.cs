/*
 * Pairs a UI widget with the index of its shown data.
 */
using UnityEngine;
[System.Serializable]
public class EquipItemObject
{
	public UIWidget widget;
	public int dataIndex = -1;	//当前显示在第几个数据
}
