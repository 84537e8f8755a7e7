/*
 * An activity count, a long time value and a list of activities created empty.
 */
using System.Collections.Generic;

namespace GameData
{
  public class DoinjListInfo
  {
    public int doinjInfoCount;
    public long nowTime;
    public List<DoinjStruct> doinjList = new List<DoinjStruct>();
  }
}
