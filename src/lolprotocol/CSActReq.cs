/*
 * Protobuf-net request with actid as field 1 and giftid as field 2, both optional ints encoded as
 * plain varints.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSActReq")]
  public class CSActReq : IExtensible
  {
    private int _actid;
    /// <summary>
    /// TwosComplement writes negative numbers as ten-byte varints; zero, the DefaultValue, is not
    /// written at all.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"actid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int actid
    {
      get { return _actid; }
      set { _actid = value; }
    }
    private int _giftid;
    [ProtoMember(2, IsRequired = false, Name=@"giftid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int giftid
    {
      get { return _giftid; }
      set { _giftid = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
