/*
 * Protobuf-net message with four optional varint integers, id, itemid, skilllv and flag. It is the
 * element type of the skill list in CSSkillOpReq.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"OneSkill")]
  public class OneSkill : IExtensible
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
    private int _skilllv;
    /// <summary>
    /// skilllv 10 is written as 18 0A; at 0 the field is left out and decodes as 0.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"skilllv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int skilllv
    {
      get { return _skilllv; }
      set { _skilllv = value; }
    }
    private int _flag;
    /// <summary>
    /// flag uses field 4, with tag byte 20.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    /// <summary>
    /// Stores fields not declared here so they survive a decode and re-encode.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
