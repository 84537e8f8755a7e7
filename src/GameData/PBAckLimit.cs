/*
 * A protobuf-net message with no declared fields. Any data it receives is kept only in the
 * extension object.
 */
using System;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBAckLimit")]
  public class PBAckLimit : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
