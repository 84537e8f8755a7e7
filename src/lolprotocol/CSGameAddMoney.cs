/*
 * Protobuf-net request with four optional ints: gold, diamond, randnum and sign as fields 1 to 4.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSGameAddMoney")]
  public class CSGameAddMoney : IExtensible
  {
    /// <summary>
    /// All four are plain varints: a zero amount is omitted and reads back as zero, and a negative
    /// one is legal and takes ten bytes.
    /// </summary>
    private int _gold;
    [ProtoMember(1, IsRequired = false, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    private int _diamond;
    [ProtoMember(2, IsRequired = false, Name=@"diamond", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
    /// <summary>
    /// randnum and sign sit beside the amounts as ordinary ints, with no special encoding.
    /// </summary>
    private int _randnum;
    [ProtoMember(3, IsRequired = false, Name=@"randnum", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int randnum
    {
      get { return _randnum; }
      set { _randnum = value; }
    }
    private int _sign;
    [ProtoMember(4, IsRequired = false, Name=@"sign", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int sign
    {
      get { return _sign; }
      set { _sign = value; }
    }
    /// <summary>
    /// Extension storage, made on demand, that keeps fields this class doesn't declare.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
