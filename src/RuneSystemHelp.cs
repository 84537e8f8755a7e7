/*
 * Static state holding the rune tab and 0-based page that the rune list reopens on; InitData
 * resets both.
 */
using UnityEngine;

public class RuneSystemHelp : MonoBehaviour 
{
    //符文打开页面的类型
    public static string currentPageString = string.Empty;
    //符文打开的页数
    public static int currentValue = 0;

    public static void InitData()
    {
        //符文打开页面的类型
        currentPageString = string.Empty;
        //符文打开的页数
        currentValue = 0;
    }
}
