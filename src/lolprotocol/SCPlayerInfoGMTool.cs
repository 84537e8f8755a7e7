/*
 * Message with no declared fields. Any fields it receives are kept only in extensionObject, so
 * they survive re-encoding.
 */
using System;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"SCPlayerInfoGMTool")]
  public class SCPlayerInfoGMTool : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
