/*
 * Defines a three-level message. SCMailList holds repeated OneMail entries plus a nowtime int, and
 * each OneMail holds scalar fields plus a repeated list of OneMailItem entries with itemid and
 * num. On decode, protobuf-net builds each OneMail from its nested bytes, filling its mailitem
 * list as it goes, then adds it to SCMailList.mail. Scalars at zero and empty strings are never
 * written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  /// <summary>
  /// Innermost element, nested inside OneMail field 7. Both its ints default to 0 and are omitted
  /// when zero.
  /// </summary>
  [Serializable, ProtoContract(Name=@"OneMailItem")]
  public class OneMailItem : IExtensible
  {
    private int _itemid;
    [ProtoMember(1, IsRequired = false, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    private int _num;
    [ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"OneMail")]
  public class OneMail : IExtensible
  {
    private int _id;
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _type;
    [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _status;
    [ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Both strings start as empty rather than null, to match their DefaultValue, so title and
    /// content read back as empty when absent.
    /// </summary>
    private string _title = "";
    [ProtoMember(4, IsRequired = false, Name=@"title", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    private string _content = "";
    [ProtoMember(5, IsRequired = false, Name=@"content", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    /// <summary>
    /// Stored as a plain int with no unit in this contract. Any comparison against
    /// SCMailList.nowtime is left to callers.
    /// </summary>
    private int _sendtime;
    [ProtoMember(6, IsRequired = false, Name=@"sendtime", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int sendtime
    {
      get { return _sendtime; }
      set { _sendtime = value; }
    }
    /// <summary>
    /// Readonly and get-only, so decoding adds items to this list. A OneMail with no items keeps an
    /// empty list, not null.
    /// </summary>
    private readonly List<OneMailItem> _mailitem = new List<OneMailItem>();
    [ProtoMember(7, Name=@"mailitem", DataFormat = DataFormat.Default)]
    public List<OneMailItem> mailitem
    {
      get { return _mailitem; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"SCMailList")]
  public class SCMailList : IExtensible
  {
    private readonly List<OneMail> _mail = new List<OneMail>();
    [ProtoMember(1, Name=@"mail", DataFormat = DataFormat.Default)]
    public List<OneMail> mail
    {
      get { return _mail; }
    }
    /// <summary>
    /// Tag 2 of SCMailList comes after the repeated mail field. protobuf-net reads tags in any
    /// order, so this value is applied wherever it appears in the bytes.
    /// </summary>
    private int _nowtime;
    [ProtoMember(2, IsRequired = false, Name=@"nowtime", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int nowtime
    {
      get { return _nowtime; }
      set { _nowtime = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
