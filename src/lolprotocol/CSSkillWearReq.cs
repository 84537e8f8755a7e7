/*
 * Five optional varint integers, id, itemid, skillid, skillitemid and pos, fill fields 1 to 5 of
 * this protobuf-net message. Every field is omitted while 0, and the fields may be set in any
 * order before serializing.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSSkillWearReq")]
  public class CSSkillWearReq : IExtensible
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
    /// <summary>
    /// Field numbers fix the wire layout; for example, itemid 7 is written as 10 07.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    private int _skillid;
    [ProtoMember(3, IsRequired = false, Name=@"skillid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int skillid
    {
      get { return _skillid; }
      set { _skillid = value; }
    }
    private int _skillitemid;
    /// <summary>
    /// skillitemid 4 encodes as 20 04.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"skillitemid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int skillitemid
    {
      get { return _skillitemid; }
      set { _skillitemid = value; }
    }
    private int _pos;
    /// <summary>
    /// pos -1 would take a ten-byte varint, because TwosComplement does not zigzag-encode.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    /// <summary>
    /// Unknown fields from a peer land here and are written back when the object is serialized
    /// again.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
