/*
 * Protobuf-net message holding a repeated list of PBOneChat entries under tag 1. The list is
 * created empty with the object and decoded entries are appended to it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBUserChatInfo")]
  public class PBUserChatInfo : IExtensible
  {
    private readonly List<PBOneChat> _oneChat = new List<PBOneChat>();
    [ProtoMember(1, Name=@"oneChat", DataFormat = DataFormat.Default)]
    public List<PBOneChat> oneChat
    {
      get { return _oneChat; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
