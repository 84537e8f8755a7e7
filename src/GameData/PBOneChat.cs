/*
 * Holds one chat entry as a protobuf-net message: sender name, level, vip, resid, message content
 * and a time string. Every field is optional, so an absent string reads back as empty and an
 * absent number as zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBOneChat")]
  public class PBOneChat : IExtensible
  {
    private string _name = "";
    [ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _lv;
    [ProtoMember(2, IsRequired = false, Name=@"lv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }
    private int _vip;
    [ProtoMember(3, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private int _resid;
    /// <summary>
    /// resid is stored as a plain integer, and nothing in this class gives it meaning or checks its
    /// range.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"resid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int resid
    {
      get { return _resid; }
      set { _resid = value; }
    }
    private string _content = "";
    [ProtoMember(5, IsRequired = false, Name=@"content", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    private string _time = "";
    /// <summary>
    /// time is a free-form string, not a number, and no parsing happens in this class, so its
    /// format is whatever the sender wrote.
    /// </summary>
    [ProtoMember(6, IsRequired = false, Name=@"time", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string time
    {
      get { return _time; }
      set { _time = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
