/*
 * Carries the string keycode and the integers uinid and serverid as an optional protobuf-net
 * message. While a field holds its default, it is skipped on the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSKeyCode")]
  public class CSKeyCode : IExtensible
  {
    /// <summary>
    /// Starts as the empty string to match DefaultValue, so an unset keycode is not written and
    /// reads back as empty rather than null.
    /// </summary>
    private string _keycode = "";
    [ProtoMember(1, IsRequired = false, Name=@"keycode", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string keycode
    {
      get { return _keycode; }
      set { _keycode = value; }
    }
    private int _uinid;
    [ProtoMember(2, IsRequired = false, Name=@"uinid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int uinid
    {
      get { return _uinid; }
      set { _uinid = value; }
    }
    private int _serverid;
    /// <summary>
    /// Field 3 is a varint, so serverid 3 is written as the bytes 18 03.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"serverid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int serverid
    {
      get { return _serverid; }
      set { _serverid = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
