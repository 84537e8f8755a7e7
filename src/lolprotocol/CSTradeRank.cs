/*
 * Wraps one optional integer, cashtype, in field 1 of a protobuf-net message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSTradeRank")]
  public class CSTradeRank : IExtensible
  {
    private int _cashtype;
    /// <summary>
    /// A cashtype of 0 is not sent, so the receiver cannot tell it from a missing field.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"cashtype", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int cashtype
    {
      get { return _cashtype; }
      set { _cashtype = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
