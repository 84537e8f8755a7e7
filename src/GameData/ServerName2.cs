/*
 * Declares a protobuf-net row type and a wrapper that serializes a list of those rows as repeated
 * field 1. Each row has an ID, Name, an int State, an Ip string and an int Port under tags 1 to 5.
 * Values are stored exactly as given: Ip stays a string and Port a plain int, so no address
 * parsing or range check happens here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBServerName2Property")]
  public class PBServerName2Property : IExtensible
  {
    private int _ID;
    private string _Name = string.Empty;
    private int _State;
    private string _Ip = string.Empty;
    private int _Port;
    private IExtension extensionObject;

    /// <summary>
    /// Only ID is required, so a row with every other member at its default writes just tag 1.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    [ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    [ProtoMember(3, IsRequired = false, Name=@"State", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int State
    {
      get { return _State; }
      set { _State = value; }
    }
    [ProtoMember(4, IsRequired = false, Name=@"Ip", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string Ip
    {
      get { return _Ip; }
      set { _Ip = value; }
    }
    /// <summary>
    /// Port is an int with default 0, so a zero port is omitted on write and reads back as 0.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name=@"Port", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int Port
    {
      get { return _Port; }
      set { _Port = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"PBServerName2")]
  public class PBServerName2 : IExtensible
  {
    /// <summary>
    /// Appended to in place during deserialization, like the other wrapper lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBServerName2Property> _PBServerName2List = new global::System.Collections.Generic.List<PBServerName2Property>();
    [ProtoMember(1, Name=@"PBServerName2List", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<PBServerName2Property> PBServerName2List
    {
      get { return _PBServerName2List; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
