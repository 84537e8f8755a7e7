/*
 * Protobuf-net message holding a repeated list of PBOneShoopGoods under tag 1. The list is created
 * with the object and is never replaced, so readers can iterate it without a null check.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBShopBuyInfo")]
  public class PBShopBuyInfo : IExtensible
  {
    private readonly List<PBOneShoopGoods> _oneGoods = new List<PBOneShoopGoods>();
    [ProtoMember(1, Name=@"oneGoods", DataFormat = DataFormat.Default)]
    public List<PBOneShoopGoods> oneGoods
    {
      get { return _oneGoods; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
