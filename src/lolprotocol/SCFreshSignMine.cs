/*
 * Wraps a repeated list of nested OneMine messages at tag 1. Decoding adds each occurrence to the
 * get-only mine list, which stays empty when none arrive.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"SCFreshSignMine")]
  public class SCFreshSignMine : IExtensible
  {
    private readonly List<OneMine> _mine = new List<OneMine>();
    [ProtoMember(1, Name=@"mine", DataFormat = DataFormat.Default)]
    public List<OneMine> mine
    {
      get { return _mine; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
