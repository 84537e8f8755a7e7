/*
 * Holds the strings user and key and the integer platform in a protobuf-net message. All three are
 * optional and omitted while at their defaults.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSUserRegisterReq")]
  public class CSUserRegisterReq : IExtensible
  {
    private string _user = "";
    [ProtoMember(1, IsRequired = false, Name=@"user", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string user
    {
      get { return _user; }
      set { _user = value; }
    }
    /// <summary>
    /// key is sent as a length-prefixed UTF-8 string under field 2, with tag byte 12; an empty key
    /// is not sent.
    /// </summary>
    private string _key = "";
    [ProtoMember(2, IsRequired = false, Name=@"key", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string key
    {
      get { return _key; }
      set { _key = value; }
    }
    private int _platform;
    /// <summary>
    /// platform 1 goes out as 18 01.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"platform", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int platform
    {
      get { return _platform; }
      set { _platform = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
