/*
 * Protobuf-net message of five optional varint integers, id, itemid, stronglv, iplanx and flag, in
 * fields 1 to 5. It has no collections or nested messages, and each field is omitted at 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"OneEquip")]
  public class OneEquip : IExtensible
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
    private int _stronglv;
    /// <summary>
    /// stronglv 12 is written as 18 0C.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"stronglv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int stronglv
    {
      get { return _stronglv; }
      set { _stronglv = value; }
    }
    private int _iplanx;
    /// <summary>
    /// iplanx is field 4, so its tag byte is 20.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"iplanx", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int iplanx
    {
      get { return _iplanx; }
      set { _iplanx = value; }
    }
    private int _flag;
    /// <summary>
    /// flag is sent as a plain varint, so a negative flag would take ten bytes.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    /// <summary>
    /// Keeps undeclared fields so they survive a decode and re-encode.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
