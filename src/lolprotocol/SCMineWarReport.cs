/*
 * Wraps a repeated list of nested OneWarReport messages at tag 1. An empty onereport list writes
 * nothing, and decoding appends entries in wire order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"SCMineWarReport")]
  public class SCMineWarReport : IExtensible
  {
    private readonly List<OneWarReport> _onereport = new List<OneWarReport>();
    [ProtoMember(1, Name=@"onereport", DataFormat = DataFormat.Default)]
    public List<OneWarReport> onereport
    {
      get { return _onereport; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
