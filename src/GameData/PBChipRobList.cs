/*
 * Describes one entry with a name, level, battle value, model string and slot index, plus a
 * repeated list of PBChipRobMonsterInfo records in field 6, all serialised by protobuf-net. The
 * strings start out empty, so a field that is absent from the input leaves an empty string rather
 * than null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBChipRobList")]
  public class PBChipRobList : IExtensible
  {
    private string _name = "";
    /// <summary>
    /// Because IsRequired is false and the DefaultValue is empty, an empty name is left out of the
    /// output entirely and reads back as empty, so an empty name and a missing one can't be told
    /// apart.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _lv;
    [ProtoMember(2, IsRequired = false, Name=@"lv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }
    private int _battleValue;
    [ProtoMember(3, IsRequired = false, Name=@"battleValue", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int battleValue
    {
      get { return _battleValue; }
      set { _battleValue = value; }
    }
    private string _model = "";
    [ProtoMember(4, IsRequired = false, Name=@"model", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string model
    {
      get { return _model; }
      set { _model = value; }
    }
    private int _slotIndex;
    [ProtoMember(5, IsRequired = false, Name=@"slotIndex", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int slotIndex
    {
      get { return _slotIndex; }
      set { _slotIndex = value; }
    }
    /// <summary>
    /// Field 6 has no DefaultValue, and an empty list writes nothing and reads back as an empty
    /// list.
    /// </summary>
    private readonly List<PBChipRobMonsterInfo> _info = new List<PBChipRobMonsterInfo>();
    [ProtoMember(6, Name=@"info", DataFormat = DataFormat.Default)]
    public List<PBChipRobMonsterInfo> info
    {
      get { return _info; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
