/*
 * Protobuf-net message with one repeated field, number 1, listing PBItemProperty entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData {
  [Serializable, ProtoContract(Name=@"PBItem")]
  public class PBItem : IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Readonly and never null; with no setter, protobuf-net adds decoded entries to this list
    /// rather than assigning a new one.
    /// </summary>
    private readonly List<PBItemProperty> _itemProperty = new List<PBItemProperty>();
    [ProtoMember(1, Name=@"itemProperty", DataFormat = DataFormat.Default)]
    public List<PBItemProperty> itemProperty
    {
      get { return _itemProperty; }
    }
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
