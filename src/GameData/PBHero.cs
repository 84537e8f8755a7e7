/*
 * Wraps heroList, a repeated list of PBHeroItem messages in field 1, so a whole hero collection is
 * read or written as one protobuf-net message and the list is never null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBHero")]
  public class PBHero : IExtensible
  {
    private readonly List<PBHeroItem> _heroList = new List<PBHeroItem>();
    [ProtoMember(1, Name=@"heroList", DataFormat = DataFormat.Default)]
    public List<PBHeroItem> heroList
    {
      get { return _heroList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
