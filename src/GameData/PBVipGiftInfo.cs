/*
 * Protobuf-net message holding a repeated list of PBOneGiftInfo entries under tag 1. The list is
 * created empty and filled in place, because it has no setter.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBVipGiftInfo")]
  public class PBVipGiftInfo : IExtensible
  {
    private readonly List<PBOneGiftInfo> _oneVipGiftInfo = new List<PBOneGiftInfo>();
    [ProtoMember(1, Name=@"oneVipGiftInfo", DataFormat = DataFormat.Default)]
    public List<PBOneGiftInfo> oneVipGiftInfo
    {
      get { return _oneVipGiftInfo; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
