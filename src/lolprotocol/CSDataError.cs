/*
 * Protobuf-net message with no fields of its own; it serializes empty unless extension data was
 * captured on read.
 */
using System;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSDataError")]
  public class CSDataError : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
