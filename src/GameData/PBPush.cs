/*
 * Defines a list of names as a protobuf-net message: PBPush holds PushList, a repeated list of
 * PBPushProperty rows that each carry only a Name string. Because each row is its own message, a
 * new field can be added to PBPushProperty under a new number and old data still decodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBPushProperty")]
  public class PBPushProperty : IExtensible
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

  [Serializable, ProtoContract(Name=@"PBPush")]
  public class PBPush : IExtensible
  {
    private readonly List<PBPushProperty> _PushList = new List<PBPushProperty>();
    [ProtoMember(1, Name=@"PushList", DataFormat = DataFormat.Default)]
    public List<PBPushProperty> PushList
    {
      get { return _PushList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
