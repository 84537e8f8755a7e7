/*
 * Defines a table of rows: PBPlayOpen holds PlayOpenList, a repeated list of PBPlayOpenProperty,
 * and each row carries an ID, a name, two level values (OpenLv and GuideLv), a text and a
 * moduleID. The rows are plain data. Nothing here compares OpenLv or GuideLv with each other or
 * with any other level, so no ordering rule between them is enforced by this class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBPlayOpenProperty")]
  public class PBPlayOpenProperty : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Name = "";
    [ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private int _OpenLv;
    /// <summary>
    /// OpenLv and GuideLv are independent ints, so a row may carry a GuideLv below, equal to or
    /// above its OpenLv. A zero in either is omitted on the wire and reads back as zero.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"OpenLv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int OpenLv
    {
      get { return _OpenLv; }
      set { _OpenLv = value; }
    }
    private int _GuideLv;
    [ProtoMember(4, IsRequired = false, Name=@"GuideLv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int GuideLv
    {
      get { return _GuideLv; }
      set { _GuideLv = value; }
    }
    private string _Txt = "";
    [ProtoMember(5, IsRequired = false, Name=@"Txt", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Txt
    {
      get { return _Txt; }
      set { _Txt = value; }
    }
    private int _moduleID;
    /// <summary>
    /// moduleID is field 6, after Txt. Field numbers follow declaration order here, so any new
    /// column needs a number above 6.
    /// </summary>
    [ProtoMember(6, IsRequired = false, Name=@"moduleID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int moduleID
    {
      get { return _moduleID; }
      set { _moduleID = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"PBPlayOpen")]
  public class PBPlayOpen : IExtensible
  {
    private readonly List<PBPlayOpenProperty> _PlayOpenList = new List<PBPlayOpenProperty>();
    [ProtoMember(1, Name=@"PlayOpenList", DataFormat = DataFormat.Default)]
    public List<PBPlayOpenProperty> PlayOpenList
    {
      get { return _PlayOpenList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
