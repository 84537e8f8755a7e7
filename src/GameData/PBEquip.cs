/*
 * Protobuf-net message whose only field, number 1, is a repeated list of PBEquipItem entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData {
  [Serializable, ProtoContract(Name=@"PBEquip")]
  public class PBEquip : IExtensible
  {
    private ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Created once and never replaced, so deserialization appends into this list and callers fill
    /// it by adding items.
    /// </summary>
    private readonly List<PBEquipItem> _equipitem = new List<PBEquipItem>();
    [ProtoMember(1, Name=@"equipitem", DataFormat = DataFormat.Default)]
    public List<PBEquipItem> equipitem
    {
      get { return _equipitem; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
