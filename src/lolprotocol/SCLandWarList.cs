/*
 * Message with two independent repeated lists: LandWarOneMonsterInfo entries at tag 1 and OneItem
 * entries at tag 2. Decoding appends each entry to its own get-only list. Nothing links the two
 * lists, so their lengths may differ.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"SCLandWarList")]
  public class SCLandWarList : IExtensible
  {
    private readonly List<LandWarOneMonsterInfo> _info = new List<LandWarOneMonsterInfo>();
    [ProtoMember(1, Name=@"info", DataFormat = DataFormat.Default)]
    public List<LandWarOneMonsterInfo> info
    {
      get { return _info; }
    }
    private readonly List<OneItem> _iteninfo = new List<OneItem>();
    [ProtoMember(2, Name=@"iteninfo", DataFormat = DataFormat.Default)]
    public List<OneItem> iteninfo
    {
      get { return _iteninfo; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
