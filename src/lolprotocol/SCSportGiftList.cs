/*
 * Wraps a repeated list of nested OneSportGift messages at tag 1. Decoding adds each element to
 * the get-only gift list, which stays empty if none arrive.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"SCSportGiftList")]
  public class SCSportGiftList : IExtensible
  {
    private readonly List<OneSportGift> _gift = new List<OneSportGift>();
    [ProtoMember(1, Name=@"gift", DataFormat = DataFormat.Default)]
    public List<OneSportGift> gift
    {
      get { return _gift; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
