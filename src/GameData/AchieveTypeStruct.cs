/*
 * One achievement group, with its list created empty.
 */
using System.Collections.Generic;

namespace GameData
{
  public class AchieveTypeStruct
  {
    public List<oneAchieveStruct> achieve = new List<oneAchieveStruct>();
  }
}
