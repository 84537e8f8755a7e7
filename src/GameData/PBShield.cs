/*
 * Protobuf-net contracts for a list of named shield entries. PBShield carries repeated
 * PBShieldProperty items under tag 1, and each item holds only a Name string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBShieldProperty")]
  public class PBShieldProperty : IExtensible
  {
    private string _Name = "";
    [ProtoMember(1, IsRequired = false, Name=@"Name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"PBShield")]
  public class PBShield : IExtensible
  {
    /// <summary>
    /// The list is created with the message and has no setter. Deserialization appends to this
    /// instance, so a message with no entries leaves it empty rather than null.
    /// </summary>
    private readonly List<PBShieldProperty> _PBShieldList = new List<PBShieldProperty>();
    [ProtoMember(1, Name=@"PBShieldList", DataFormat = DataFormat.Default)]
    public List<PBShieldProperty> PBShieldList
    {
      get { return _PBShieldList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
