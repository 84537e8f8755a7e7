/*
 * Defines a table of records: PBDoinj wraps a repeated list of PBDoinjProperty rows. Each row
 * carries an ID, name, type and picture id, followed by text fields for two times, content, a need
 * value with its text, a go target and seven reward slots. Every scalar is optional on the wire
 * and falls back to zero or an empty string when absent. The whole table is read by deserialising
 * one PBDoinj, which fills PBDoinjList in the order the rows appear in the input.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  /// <summary>
  /// This is one row of the table, with fields 1 to 17 numbered in declaration order. A new column
  /// must take an unused number above 17, so that older readers skip it and older data still
  /// decodes.
  /// </summary>
  [Serializable, ProtoContract(Name=@"PBDoinjProperty")]
  public class PBDoinjProperty : IExtensible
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
    private int _Type;
    [ProtoMember(3, IsRequired = false, Name=@"Type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private int _PicID;
    [ProtoMember(4, IsRequired = false, Name=@"PicID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int PicID
    {
      get { return _PicID; }
      set { _PicID = value; }
    }
    private string _Time1 = "";
    /// <summary>
    /// Time1 and Time2 are kept as raw strings, and no parsing or checking happens here, so any
    /// format rule is not enforced by this class.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name=@"Time1", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Time1
    {
      get { return _Time1; }
      set { _Time1 = value; }
    }
    private string _Time2 = "";
    [ProtoMember(6, IsRequired = false, Name=@"Time2", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Time2
    {
      get { return _Time2; }
      set { _Time2 = value; }
    }
    private string _Content = "";
    [ProtoMember(7, IsRequired = false, Name=@"Content", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Content
    {
      get { return _Content; }
      set { _Content = value; }
    }
    private string _Need = "";
    [ProtoMember(8, IsRequired = false, Name=@"Need", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Need
    {
      get { return _Need; }
      set { _Need = value; }
    }
    private string _NeedText = "";
    [ProtoMember(9, IsRequired = false, Name=@"NeedText", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string NeedText
    {
      get { return _NeedText; }
      set { _NeedText = value; }
    }
    private string _Go = "";
    [ProtoMember(10, IsRequired = false, Name=@"Go", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Go
    {
      get { return _Go; }
      set { _Go = value; }
    }
    private string _Reward1 = "";
    /// <summary>
    /// Reward1 to Reward7 are separate string fields 11 to 17 rather than a repeated list, so each
    /// slot is reached through its own property, and an empty slot is not written at all.
    /// </summary>
    [ProtoMember(11, IsRequired = false, Name=@"Reward1", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Reward1
    {
      get { return _Reward1; }
      set { _Reward1 = value; }
    }
    private string _Reward2 = "";
    [ProtoMember(12, IsRequired = false, Name=@"Reward2", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Reward2
    {
      get { return _Reward2; }
      set { _Reward2 = value; }
    }
    private string _Reward3 = "";
    [ProtoMember(13, IsRequired = false, Name=@"Reward3", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Reward3
    {
      get { return _Reward3; }
      set { _Reward3 = value; }
    }
    private string _Reward4 = "";
    [ProtoMember(14, IsRequired = false, Name=@"Reward4", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Reward4
    {
      get { return _Reward4; }
      set { _Reward4 = value; }
    }
    private string _Reward5 = "";
    [ProtoMember(15, IsRequired = false, Name=@"Reward5", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Reward5
    {
      get { return _Reward5; }
      set { _Reward5 = value; }
    }
    private string _Reward6 = "";
    [ProtoMember(16, IsRequired = false, Name=@"Reward6", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Reward6
    {
      get { return _Reward6; }
      set { _Reward6 = value; }
    }
    private string _Reward7 = "";
    [ProtoMember(17, IsRequired = false, Name=@"Reward7", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Reward7
    {
      get { return _Reward7; }
      set { _Reward7 = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Unknown fields met while reading are stored in extensionObject, which is created only when
    /// createIfMissing is true. This means data written with a newer field set survives being read
    /// and written again through this class.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"PBDoinj")]
  public class PBDoinj : IExtensible
  {
    /// <summary>
    /// PBDoinjList is the wrapper's only field, and rows are added to this readonly list during
    /// reading. An input with no rows gives an empty list, not null.
    /// </summary>
    private readonly List<PBDoinjProperty> _PBDoinjList = new List<PBDoinjProperty>();
    [ProtoMember(1, Name=@"PBDoinjList", DataFormat = DataFormat.Default)]
    public List<PBDoinjProperty> PBDoinjList
    {
      get { return _PBDoinjList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
