/*
 * Two protobuf-net messages. A row type has a CampArr string and three int fields Row1 to Row3. A
 * table type holds a repeated field 1 of rows. The string defaults to "" and the ints to 0, and
 * values equal to the default are not written. Field numbers must stay fixed for stored data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBCampProperty")]
  public class PBCampProperty : IExtensible
  {
    /// <summary>
    /// CampArr is a string whose format this code does not parse; a missing value reads as "".
    /// </summary>
    private string _CampArr = "";
    [ProtoMember(1, IsRequired = false, Name=@"CampArr", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string CampArr
    {
      get { return _CampArr; }
      set { _CampArr = value; }
    }
    /// <summary>
    /// Row1, Row2 and Row3 are fields 2 to 4. A 0 reads the same as an absent field.
    /// </summary>
    private int _Row1;
    [ProtoMember(2, IsRequired = false, Name=@"Row1", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int Row1
    {
      get { return _Row1; }
      set { _Row1 = value; }
    }
    private int _Row2;
    [ProtoMember(3, IsRequired = false, Name=@"Row2", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int Row2
    {
      get { return _Row2; }
      set { _Row2 = value; }
    }
    private int _Row3;
    [ProtoMember(4, IsRequired = false, Name=@"Row3", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int Row3
    {
      get { return _Row3; }
      set { _Row3 = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The table message. Its only data is the repeated row list.
  /// </summary>
  [Serializable, ProtoContract(Name=@"PBCamp")]
  public class PBCamp : IExtensible
  {
    /// <summary>
    /// Read-only and never null, so deserialization adds rows to it and callers can loop without a
    /// null check.
    /// </summary>
    private readonly List<PBCampProperty> _CampList = new List<PBCampProperty>();
    [ProtoMember(1, Name=@"CampList", DataFormat = DataFormat.Default)]
    public List<PBCampProperty> CampList
    {
      get { return _CampList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
