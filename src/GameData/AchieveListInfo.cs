/*
 * A list of achievement groups, created empty so it can be filled in place.
 */
using System.Collections.Generic;

namespace GameData
{
  public class AchieveListInfo
  {
    public List<AchieveTypeStruct> achievelist = new List<AchieveTypeStruct>();
  }
}
