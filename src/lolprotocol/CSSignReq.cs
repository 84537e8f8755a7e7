/*
 * Two repeated fields, a OneSign list and a OneItem list, make up this protobuf-net message.
 * Neither list has a setter, so both are filled in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSSignReq")]
  public class CSSignReq : IExtensible
  {
    private readonly List<OneSign> _sign = new List<OneSign>();
    [ProtoMember(1, Name=@"sign", DataFormat = DataFormat.Default)]
    public List<OneSign> sign
    {
      get { return _sign; }
    }
    /// <summary>
    /// Each OneItem is written as its own length-delimited entry under field 2; an empty list emits
    /// nothing.
    /// </summary>
    private readonly List<OneItem> _item = new List<OneItem>();
    [ProtoMember(2, Name=@"item", DataFormat = DataFormat.Default)]
    public List<OneItem> item
    {
      get { return _item; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
