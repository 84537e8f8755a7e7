/*
 * Two protobuf-net messages. A row type has two strings and six ints in fields 1 to 8. A table
 * type holds a repeated field 1 of those rows. Strings default to "" and ints to 0, and default
 * values are not written, so an absent field reads back as the default. No lookup or logic lives
 * here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBBusinessProperty")]
  public class PBBusinessProperty : IExtensible
  {
    /// <summary>
    /// A missing GoodsType reads as "", never null.
    /// </summary>
    private string _GoodsType = "";
    [ProtoMember(1, IsRequired = false, Name=@"GoodsType", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string GoodsType
    {
      get { return _GoodsType; }
      set { _GoodsType = value; }
    }
    /// <summary>
    /// TreasureType is kept as raw text; nothing here parses it.
    /// </summary>
    private string _TreasureType = "";
    [ProtoMember(2, IsRequired = false, Name=@"TreasureType", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string TreasureType
    {
      get { return _TreasureType; }
      set { _TreasureType = value; }
    }
    private int _Diamond;
    [ProtoMember(3, IsRequired = false, Name=@"Diamond", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int Diamond
    {
      get { return _Diamond; }
      set { _Diamond = value; }
    }
    /// <summary>
    /// ShareRatio is an int field, so any fractional meaning must come from its reader.
    /// </summary>
    private int _ShareRatio;
    [ProtoMember(4, IsRequired = false, Name=@"ShareRatio", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int ShareRatio
    {
      get { return _ShareRatio; }
      set { _ShareRatio = value; }
    }
    /// <summary>
    /// ParA and ParB are plain ints in fields 5 and 6, with no meaning given in this code.
    /// </summary>
    private int _ParA;
    [ProtoMember(5, IsRequired = false, Name=@"ParA", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int ParA
    {
      get { return _ParA; }
      set { _ParA = value; }
    }
    private int _ParB;
    [ProtoMember(6, IsRequired = false, Name=@"ParB", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int ParB
    {
      get { return _ParB; }
      set { _ParB = value; }
    }
    private int _GiveNum;
    [ProtoMember(7, IsRequired = false, Name=@"GiveNum", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int GiveNum
    {
      get { return _GiveNum; }
      set { _GiveNum = value; }
    }
    /// <summary>
    /// GiveNum and GiveTime are fields 7 and 8. 0 is the default and is not written.
    /// </summary>
    private int _GiveTime;
    [ProtoMember(8, IsRequired = false, Name=@"GiveTime", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int GiveTime
    {
      get { return _GiveTime; }
      set { _GiveTime = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The table message. Its only data is the repeated row list.
  /// </summary>
  [Serializable, ProtoContract(Name=@"PBBusiness")]
  public class PBBusiness : IExtensible
  {
    /// <summary>
    /// Read-only and created up front, so deserialization appends rows in their wire order.
    /// </summary>
    private readonly List<PBBusinessProperty> _BusinessList = new List<PBBusinessProperty>();
    [ProtoMember(1, Name=@"BusinessList", DataFormat = DataFormat.Default)]
    public List<PBBusinessProperty> BusinessList
    {
      get { return _BusinessList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
