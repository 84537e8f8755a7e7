/*
 * Protobuf-net request with five optional ints, bid, star, coin, randnum and sign as fields 1 to
 * 5, each a plain varint.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSCombatReq")]
  public class CSCombatReq : IExtensible
  {
    /// <summary>
    /// Every field is optional: a zero value matches DefaultValue(0) and is not sent, so the reader
    /// cannot tell zero from unset.
    /// </summary>
    private int _bid;
    [ProtoMember(1, IsRequired = false, Name=@"bid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int bid
    {
      get { return _bid; }
      set { _bid = value; }
    }
    private int _star;
    [ProtoMember(2, IsRequired = false, Name=@"star", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    private int _coin;
    [ProtoMember(3, IsRequired = false, Name=@"coin", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int coin
    {
      get { return _coin; }
      set { _coin = value; }
    }
    /// <summary>
    /// randnum and sign are plain ints like the rest; negative values are legal and take ten bytes
    /// each.
    /// </summary>
    private int _randnum;
    [ProtoMember(4, IsRequired = false, Name=@"randnum", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int randnum
    {
      get { return _randnum; }
      set { _randnum = value; }
    }
    private int _sign;
    [ProtoMember(5, IsRequired = false, Name=@"sign", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int sign
    {
      get { return _sign; }
      set { _sign = value; }
    }
    /// <summary>
    /// Holds undeclared fields so a read-then-write keeps them.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
