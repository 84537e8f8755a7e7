/*
 * Three optional varint integers, boxType, openType and opennum, form this protobuf-net message in
 * fields 1 to 3. Each is omitted while 0, so a decoded message cannot tell 0 from absent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSOpenBoxReq")]
  public class CSOpenBoxReq : IExtensible
  {
    private int _boxType;
    [ProtoMember(1, IsRequired = false, Name=@"boxType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int boxType
    {
      get { return _boxType; }
      set { _boxType = value; }
    }
    private int _openType;
    /// <summary>
    /// The field number, not the property name, identifies the value on the wire, so renumbering
    /// breaks peers that use the old number.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"openType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int openType
    {
      get { return _openType; }
      set { _openType = value; }
    }
    private int _opennum;
    /// <summary>
    /// opennum 2 is written as 18 02.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"opennum", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int opennum
    {
      get { return _opennum; }
      set { _opennum = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
