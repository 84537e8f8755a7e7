/*
 * A protobuf-net message for one trade item, with five optional int fields numbered 1 to 5. Each
 * defaults to 0 and is not written when 0, so a reader cannot tell 0 from absent. The field
 * numbers must stay fixed for data that is already stored or sent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"OneBuyTradeItem")]
  public class OneBuyTradeItem : IExtensible
  {
    private int _id;
    /// <summary>
    /// The message's own id, separate from itemid in field 2.
    /// </summary>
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
    private int _buyprice;
    [ProtoMember(3, IsRequired = false, Name=@"buyprice", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int buyprice
    {
      get { return _buyprice; }
      set { _buyprice = value; }
    }
    private int _flag;
    /// <summary>
    /// flag and isSelled are plain ints; the shown code gives no meaning to their values.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    private int _isSelled;
    [ProtoMember(5, IsRequired = false, Name=@"isSelled", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int isSelled
    {
      get { return _isSelled; }
      set { _isSelled = value; }
    }
    /// <summary>
    /// Keeps fields not declared here so they survive a read and write.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
