/*
 * Plain holder, with no protobuf attributes, for lolprotocol.OneTradeRank entries in a list that
 * starts empty.
 */
using System.Collections.Generic;

namespace GameData
{
  public class UserTradeRank
  {
    public List<lolprotocol.OneTradeRank> onerank = new List<lolprotocol.OneTradeRank>();
  }
}
