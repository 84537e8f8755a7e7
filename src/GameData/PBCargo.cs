/*
 * Two protobuf-net messages. A row type has an int ID, a Name string, an int Type and an Icon
 * string in fields 1 to 4. A table type holds a repeated field 1 of rows. The strings default to
 * "" and the ints to 0, and default values are not written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBCargoProperty")]
  public class PBCargoProperty : IExtensible
  {
    /// <summary>
    /// The ID is a plain varint; nothing here enforces that it is unique within the list.
    /// </summary>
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
    /// <summary>
    /// Icon is stored as a string, unlike some other tables whose icon is a number.
    /// </summary>
    private string _Icon = "";
    [ProtoMember(4, IsRequired = false, Name=@"Icon", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The table message. Its only data is the repeated row list.
  /// </summary>
  [Serializable, ProtoContract(Name=@"PBCargo")]
  public class PBCargo : IExtensible
  {
    /// <summary>
    /// Read-only and created up front, so deserialization appends rows and the list is never null.
    /// </summary>
    private readonly List<PBCargoProperty> _CargoList = new List<PBCargoProperty>();
    [ProtoMember(1, Name=@"CargoList", DataFormat = DataFormat.Default)]
    public List<PBCargoProperty> CargoList
    {
      get { return _CargoList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
