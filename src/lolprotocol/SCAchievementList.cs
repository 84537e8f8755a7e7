/*
 * Protobuf-net message with one repeated field, a list of OneActivityInfo entries in field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"SCAchievementList")]
  public class SCAchievementList : IExtensible
  {
    /// <summary>
    /// Getter-only and created up front; decoding appends each entry, and an empty list writes
    /// nothing.
    /// </summary>
    private readonly List<OneActivityInfo> _oneinfo = new List<OneActivityInfo>();
    [ProtoMember(1, Name=@"oneinfo", DataFormat = DataFormat.Default)]
    public List<OneActivityInfo> oneinfo
    {
      get { return _oneinfo; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
