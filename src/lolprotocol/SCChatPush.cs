/*
 * Message of two strings followed by three int fields. Each int is varint-encoded in two's
 * complement, so a negative value costs ten bytes. Every field at its default ("" or 0) is left
 * out of the encoded bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"SCChatPush")]
  public class SCChatPush : IExtensible
  {
    private string _content = "";
    [ProtoMember(1, IsRequired = false, Name=@"content", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    private string _name = "";
    [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Like the other ints here, tag 3 is fixed on the wire. Renumbering it would make old and new
    /// peers read each other's values into the wrong property.
    /// </summary>
    private int _lv;
    [ProtoMember(3, IsRequired = false, Name=@"lv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }
    private int _resid;
    [ProtoMember(4, IsRequired = false, Name=@"resid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int resid
    {
      get { return _resid; }
      set { _resid = value; }
    }
    private int _viplv;
    [ProtoMember(5, IsRequired = false, Name=@"viplv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int viplv
    {
      get { return _viplv; }
      set { _viplv = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
