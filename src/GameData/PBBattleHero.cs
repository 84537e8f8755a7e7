/*
 * A protobuf-net message holding a repeated field 1 of battle hero entries. The list is read-only
 * and created up front, so deserialization appends to it. To replace the contents, clear the list
 * and add entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBBattleHero")]
  public class PBBattleHero : IExtensible
  {
    private readonly List<PBBattleHeroList> _BattleHeroList = new List<PBBattleHeroList>();
    [ProtoMember(1, Name=@"BattleHeroList", DataFormat = DataFormat.Default)]
    public List<PBBattleHeroList> BattleHeroList
    {
      get { return _BattleHeroList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
