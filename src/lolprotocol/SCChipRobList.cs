/*
 * Message whose only field is a repeated list of nested OneChipList messages at tag 1. An empty
 * list writes no bytes, and decoding appends each element to the readonly list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"SCChipRobList")]
  public class SCChipRobList : IExtensible
  {
    private readonly List<OneChipList> _onechiplist = new List<OneChipList>();
    [ProtoMember(1, Name=@"onechiplist", DataFormat = DataFormat.Default)]
    public List<OneChipList> onechiplist
    {
      get { return _onechiplist; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
