/*
 * Wraps a single repeated field, tag 1, that holds PBLvItem entries. The readonly list is filled
 * in place on deserialization, and fields with undeclared tags are kept in the extension object.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBLv")]
  public class PBLv : IExtensible
  {
    private readonly global::System.Collections.Generic.List<PBLvItem> _lvList = new global::System.Collections.Generic.List<PBLvItem>();
    [ProtoMember(1, Name=@"lvList", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<PBLvItem> lvList
    {
      get { return _lvList; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
