/*
 * Protobuf-net message carrying a single repeated field, number 1, of PBFatorItem entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData {
  [Serializable, ProtoContract(Name=@"PBFator")]
  public class PBFator : IExtensible
  {
    private ProtoBuf.IExtension extensionObject;

    private readonly List<PBFatorItem> _fatoritem = new List<PBFatorItem>();
    [ProtoMember(1, Name=@"fatoritem", DataFormat = DataFormat.Default)]
    public List<PBFatorItem> fatoritem
    {
      get { return _fatoritem; }
    }

    /// <summary>
    /// Lets protobuf-net keep fields it cannot map in extensionObject, creating that store only
    /// when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
