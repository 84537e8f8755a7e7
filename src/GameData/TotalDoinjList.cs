/*
 * Plain holder, with no protobuf attributes, for a TotaldoinjStruct list that is created empty.
 */
using System.Collections.Generic;

namespace GameData
{
  public class TotalDoinjList
  {
    public List<TotaldoinjStruct> totaldoinjList = new List<TotaldoinjStruct>();
  }
}
