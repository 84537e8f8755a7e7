/*
 * A protobuf-net message with a single repeated field 1 of reward entries. The list is read-only
 * and created up front, so deserialization adds to it. Fields this contract does not know are kept
 * in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"DaySignInfo")]
  public class DaySignInfo : IExtensible
  {
    private readonly List<DaysignInRewardStruct> _onedayInfo = new List<DaysignInRewardStruct>();
    [ProtoMember(1, Name=@"onedayInfo", DataFormat = DataFormat.Default)]
    public List<DaysignInRewardStruct> onedayInfo
    {
      get { return _onedayInfo; }
    }
    /// <summary>
    /// Allocated on demand to hold fields this contract does not declare.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
