/*
 * Defines a list of reward strings as a protobuf-net message: PBRecord holds RecordList, a
 * repeated list of PBRecordProperty rows that each carry one Reward string. The string is stored
 * as given, with no parsing here. An empty Reward is not written, so such a row is encoded as an
 * empty message but still counts as a list entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBRecordProperty")]
  public class PBRecordProperty : IExtensible
  {
    private string _Reward = "";
    [ProtoMember(1, IsRequired = false, Name=@"Reward", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Reward
    {
      get { return _Reward; }
      set { _Reward = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"PBRecord")]
  public class PBRecord : IExtensible
  {
    private readonly List<PBRecordProperty> _RecordList = new List<PBRecordProperty>();
    [ProtoMember(1, Name=@"RecordList", DataFormat = DataFormat.Default)]
    public List<PBRecordProperty> RecordList
    {
      get { return _RecordList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
