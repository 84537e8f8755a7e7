/*
 * Holds a string name and the integers resid and hp in a protobuf-net message. All three are
 * optional and dropped from the output while at their defaults.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSSetActorInfoReq")]
  public class CSSetActorInfoReq : IExtensible
  {
    /// <summary>
    /// Initialised to empty to agree with DefaultValue(""); when set, the string is sent
    /// length-prefixed as UTF-8.
    /// </summary>
    private string _name = "";
    [ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _resid;
    [ProtoMember(2, IsRequired = false, Name=@"resid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int resid
    {
      get { return _resid; }
      set { _resid = value; }
    }
    private int _hp;
    /// <summary>
    /// A negative hp is legal but encodes as ten varint bytes.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"hp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
