/*
 * A list of achievement wall entries, created empty.
 */
using System.Collections.Generic;

namespace GameData
{
  public class AchieveWallList
  {
    public List<AchieveWallStruct> achieveWall = new List<AchieveWallStruct>();
  }
}
