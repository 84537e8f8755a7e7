/*
 * A protobuf-net message with an item id and two prices, fields 1 to 3. All are optional ints that
 * default to 0 and are not written when 0. The tag numbers, not the property names, decide which
 * value lands where.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"OneTrade")]
  public class OneTrade : IExtensible
  {
    private int _itemid;
    [ProtoMember(1, IsRequired = false, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    /// <summary>
    /// nowprice and lastprice are separate fields 2 and 3; swapping the tags would swap the values
    /// on read.
    /// </summary>
    private int _nowprice;
    [ProtoMember(2, IsRequired = false, Name=@"nowprice", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int nowprice
    {
      get { return _nowprice; }
      set { _nowprice = value; }
    }
    private int _lastprice;
    [ProtoMember(3, IsRequired = false, Name=@"lastprice", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int lastprice
    {
      get { return _lastprice; }
      set { _lastprice = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
