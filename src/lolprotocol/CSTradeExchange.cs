/*
 * Protobuf-net message holding one optional varint integer, num, in field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSTradeExchange")]
  public class CSTradeExchange : IExtensible
  {
    private int _num;
    /// <summary>
    /// num 0 yields no payload bytes and num 1 yields 08 01; on decoding, an absent field means 0.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
