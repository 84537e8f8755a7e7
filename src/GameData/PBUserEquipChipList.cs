/*
 * Protobuf-net message for one owned equipment chip: an ID, a count Number and an integer flag
 * under tags 1 to 3. PBUserProp collects these in its EquipChipList.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBUserEquipChipList")]
  public class PBUserEquipChipList : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Number;
    /// <summary>
    /// A Number of 0 is left off the wire and decodes as 0, the same as a missing field.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"Number", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int Number
    {
      get { return _Number; }
      set { _Number = value; }
    }
    private int _flag;
    [ProtoMember(3, IsRequired = false, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
