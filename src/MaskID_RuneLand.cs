/*
 * Component storing getPropID, a number identifying the rune of its object.
 */
using UnityEngine;
//存储当前物品的数字标识
public class MaskID_RuneLand : MonoBehaviour
{
	public int getPropID;//获得符文的ID
}
