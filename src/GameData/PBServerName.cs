/*
 * Protobuf-net contracts for a list of server entries, each with an id, a name, a State code, an
 * Ip string and a Port. PBServerName wraps a repeated field of PBServerNameProperty, so a whole
 * server list is read or written as one message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBServerNameProperty")]
  public class PBServerNameProperty : IExtensible
  {
    private int _ID;
    /// <summary>
    /// Tags 1 to 5 are the wire identity of these members, and renumbering them breaks reading data
    /// that was already written. A value equal to its DefaultValue is skipped on write, so 0 or an
    /// empty Name reads back the same as an absent field.
    /// </summary>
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
    private int _State;
    [ProtoMember(3, IsRequired = false, Name=@"State", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int State
    {
      get { return _State; }
      set { _State = value; }
    }
    private string _Ip = "";
    [ProtoMember(4, IsRequired = false, Name=@"Ip", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Ip
    {
      get { return _Ip; }
      set { _Ip = value; }
    }
    private int _Port;
    [ProtoMember(5, IsRequired = false, Name=@"Port", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int Port
    {
      get { return _Port; }
      set { _Port = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Keeps wire fields whose tags this class does not know, so they survive a read-then-write
    /// round trip. The store is created only when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"PBServerName")]
  public class PBServerName : IExtensible
  {
    /// <summary>
    /// The list has no setter. Decoding adds rows to this same instance, so it is never null.
    /// </summary>
    private readonly List<PBServerNameProperty> _PBServerNameList = new List<PBServerNameProperty>();
    [ProtoMember(1, Name=@"PBServerNameList", DataFormat = DataFormat.Default)]
    public List<PBServerNameProperty> PBServerNameList
    {
      get { return _PBServerNameList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
