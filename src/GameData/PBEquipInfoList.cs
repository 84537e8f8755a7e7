/*
 * Wraps a repeated list of PBEquipListStruct entries as field 1 of a protobuf-net message. Reading
 * fills the readonly list in input order, and an empty input yields an empty list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBEquipInfoList")]
  public class PBEquipInfoList : IExtensible
  {
    private readonly List<PBEquipListStruct> _EquipInfoList = new List<PBEquipListStruct>();
    [ProtoMember(1, Name=@"EquipInfoList", DataFormat = DataFormat.Default)]
    public List<PBEquipListStruct> EquipInfoList
    {
      get { return _EquipInfoList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
