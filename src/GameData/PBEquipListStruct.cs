/*
 * Holds one equipment entry as a protobuf-net message: an integer id, itemid, level, equipped
 * marker and battle value, plus a float quality. PBEquipInfoList keeps a list of these.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBEquipListStruct")]
  public class PBEquipListStruct : IExtensible
  {
    private int _id;
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _itemid;
    [ProtoMember(2, IsRequired = false, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    private int _equiplv;
    [ProtoMember(3, IsRequired = false, Name=@"equiplv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int equiplv
    {
      get { return _equiplv; }
      set { _equiplv = value; }
    }
    private float _equipQuality;
    /// <summary>
    /// FixedSize stores the float as four raw bytes in IEEE 754 form, so a value such as 0.5f is
    /// written exactly. A quality of exactly zero equals the default and is not written.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"equipQuality", DataFormat = DataFormat.FixedSize)]
    [DefaultValue(default(float))]
    public float equipQuality
    {
      get { return _equipQuality; }
      set { _equipQuality = value; }
    }
    private int _isequiped;
    /// <summary>
    /// isequiped is a plain int on the wire, and nothing here limits it to 0 or 1, so any value the
    /// sender puts in is kept.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name=@"isequiped", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int isequiped
    {
      get { return _isequiped; }
      set { _isequiped = value; }
    }
    private int _BattleValue;
    [ProtoMember(6, IsRequired = false, Name=@"BattleValue", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int BattleValue
    {
      get { return _BattleValue; }
      set { _BattleValue = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
