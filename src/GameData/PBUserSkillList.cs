/*
 * Protobuf-net message for one skill entry in PBUserSkil.SkillList, made of an ID, an ItemId, a
 * Grade and a Dress value under tags 1 to 4. All four are plain ints with default 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBUserSkillList")]
  public class PBUserSkillList : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _ItemId;
    [ProtoMember(2, IsRequired = false, Name=@"ItemId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int ItemId
    {
      get { return _ItemId; }
      set { _ItemId = value; }
    }
    private int _Grade;
    [ProtoMember(3, IsRequired = false, Name=@"Grade", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int Grade
    {
      get { return _Grade; }
      set { _Grade = value; }
    }
    private int _Dress;
    /// <summary>
    /// Dress is 0 by default, and a 0 is skipped on write, so the wire cannot tell an unset Dress
    /// from a Dress of 0. Negative values cost ten bytes under TwosComplement.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"Dress", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int Dress
    {
      get { return _Dress; }
      set { _Dress = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
