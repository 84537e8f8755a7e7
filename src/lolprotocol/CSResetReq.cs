/*
 * Protobuf-net message carrying the optional integer bid in field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSResetReq")]
  public class CSResetReq : IExtensible
  {
    private int _bid;
    /// <summary>
    /// With IsRequired false and a default of 0, a bid of 0 produces an empty message body that
    /// decodes back to 0.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"bid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int bid
    {
      get { return _bid; }
      set { _bid = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
