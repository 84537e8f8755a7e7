/*
 * Plain public fields for one achievement wall entry, with no logic. Numbers start at zero and
 * strings at null.
 */
namespace GameData
{
  public class AchieveWallStruct
  {
    public int questid;
    public int uinid;
    public string name;
    public string txt;
    public int state;
    public int setTimes;
    public int itemColor;
    public string itemParentName;
    public int itemX;
    public int itemY;
    public float itemRation;
  }
}
