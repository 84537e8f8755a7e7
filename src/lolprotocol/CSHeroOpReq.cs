/*
 * Protobuf-net request with ints id, itemid and num as fields 1 to 3, and a repeated list of
 * OneItem as field 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSHeroOpReq")]
  public class CSHeroOpReq : IExtensible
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
    private int _num;
    [ProtoMember(3, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    /// <summary>
    /// Never null and never replaced: callers fill it, and protobuf-net appends read entries to it,
    /// so reading into a reused instance adds to what is already there.
    /// </summary>
    private readonly List<OneItem> _item = new List<OneItem>();
    /// <summary>
    /// An empty list writes nothing; each element becomes its own field-4 entry.
    /// </summary>
    [ProtoMember(4, Name=@"item", DataFormat = DataFormat.Default)]
    public List<OneItem> item
    {
      get { return _item; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
