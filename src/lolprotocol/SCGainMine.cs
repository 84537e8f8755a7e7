/*
 * Message carrying a single robnum int at tag 1, varint-encoded and left off the wire when zero,
 * so a missing field decodes as 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"SCGainMine")]
  public class SCGainMine : IExtensible
  {
    private int _robnum;
    [ProtoMember(1, IsRequired = false, Name=@"robnum", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int robnum
    {
      get { return _robnum; }
      set { _robnum = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
