/*
 * Protobuf-net message with the optional integer flushtype in field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSTradeFlush")]
  public class CSTradeFlush : IExtensible
  {
    private int _flushtype;
    /// <summary>
    /// flushtype is skipped at 0 and otherwise sent as a varint, so 2 becomes 08 02.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"flushtype", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int flushtype
    {
      get { return _flushtype; }
      set { _flushtype = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
