/*
 * Wraps a repeated list of nested OneSportPlayer messages at tag 1. The list is never null, and
 * decoding into an instance appends entries rather than replacing them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"SCSportPlayerList")]
  public class SCSportPlayerList : IExtensible
  {
    private readonly List<OneSportPlayer> _sportplayer = new List<OneSportPlayer>();
    [ProtoMember(1, Name=@"sportplayer", DataFormat = DataFormat.Default)]
    public List<OneSportPlayer> sportplayer
    {
      get { return _sportplayer; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
