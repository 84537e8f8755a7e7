/*
 * Describes a list message whose repeated field 1 holds OneAnniversary entries, each with two ints
 * and two strings. On decode, protobuf-net creates one OneAnniversary for each occurrence of field
 * 1 and adds it to the existing oneinfo list in wire order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"OneAnniversary")]
  public class OneAnniversary : IExtensible
  {
    private int _questid;
    [ProtoMember(1, IsRequired = false, Name=@"questid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int questid
    {
      get { return _questid; }
      set { _questid = value; }
    }
    /// <summary>
    /// Starts as an empty string rather than null, to match DefaultValue(""). An empty txt is
    /// omitted on encode, and when absent it reads back as empty, never null.
    /// </summary>
    private string _txt = "";
    [ProtoMember(2, IsRequired = false, Name=@"txt", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string txt
    {
      get { return _txt; }
      set { _txt = value; }
    }
    private string _name = "";
    [ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _uinid;
    [ProtoMember(4, IsRequired = false, Name=@"uinid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int uinid
    {
      get { return _uinid; }
      set { _uinid = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"SCAnniversaryList")]
  public class SCAnniversaryList : IExtensible
  {
    /// <summary>
    /// Readonly and get-only, so decoding fills this same list through Add. Decoding into an
    /// instance that already has entries appends to them.
    /// </summary>
    private readonly List<OneAnniversary> _oneinfo = new List<OneAnniversary>();
    [ProtoMember(1, Name=@"oneinfo", DataFormat = DataFormat.Default)]
    public List<OneAnniversary> oneinfo
    {
      get { return _oneinfo; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
