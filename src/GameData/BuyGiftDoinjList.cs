/*
 * A list of buy-gift activities, created empty.
 */
using System.Collections.Generic;

namespace GameData
{
  public class BuyGiftDoinjList
  {
    public List<BuyGiftDoinjStruct> buydoinjList = new List<BuyGiftDoinjStruct>();
  }
}
