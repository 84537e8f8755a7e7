/*
 * Protobuf-net message with no declared fields; only extension data, if any was read, is written
 * back.
 */
using System;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSGMTool")]
  public class CSGMTool : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
