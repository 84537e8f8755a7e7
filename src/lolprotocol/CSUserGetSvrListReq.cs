/*
 * Protobuf-net message that mixes string and integer fields, numbered 1 to 7: user, token,
 * channel, ver and userbind are strings, and platform and svrid are varint integers. All are
 * optional, and each is left out of the output while it holds its default, the empty string or 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSUserGetSvrListReq")]
  public class CSUserGetSvrListReq : IExtensible
  {
    /// <summary>
    /// The strings start empty to match their DefaultValue, so unset text fields are not null after
    /// construction and are not sent.
    /// </summary>
    private string _user = "";
    [ProtoMember(1, IsRequired = false, Name=@"user", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string user
    {
      get { return _user; }
      set { _user = value; }
    }
    private string _token = "";
    [ProtoMember(2, IsRequired = false, Name=@"token", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private int _platform;
    /// <summary>
    /// platform sits between two string fields but keeps its own number, 3, so its tag byte is 18.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"platform", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int platform
    {
      get { return _platform; }
      set { _platform = value; }
    }
    private string _channel = "";
    [ProtoMember(4, IsRequired = false, Name=@"channel", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string channel
    {
      get { return _channel; }
      set { _channel = value; }
    }
    private string _ver = "";
    [ProtoMember(5, IsRequired = false, Name=@"ver", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string ver
    {
      get { return _ver; }
      set { _ver = value; }
    }
    private int _svrid;
    [ProtoMember(6, IsRequired = false, Name=@"svrid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int svrid
    {
      get { return _svrid; }
      set { _svrid = value; }
    }
    private string _userbind = "";
    /// <summary>
    /// Field 7 is a length-delimited string, so an empty userbind adds no bytes.
    /// </summary>
    [ProtoMember(7, IsRequired = false, Name=@"userbind", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string userbind
    {
      get { return _userbind; }
      set { _userbind = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
