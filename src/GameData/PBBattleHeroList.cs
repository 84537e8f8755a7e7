/*
 * A protobuf-net message for one hero entry: ID (field 1), Position (field 2) and a repeated luck
 * list (field 3). The ints default to 0 and are not written when 0. The luck list has no setter
 * and is filled by adding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBBattleHeroList")]
  public class PBBattleHeroList : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// A Position of 0 reads the same as a missing one.
    /// </summary>
    private int _Position;
    [ProtoMember(2, IsRequired = false, Name=@"Position", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int Position
    {
      get { return _Position; }
      set { _Position = value; }
    }
    /// <summary>
    /// Read-only and never null. An entry with no luck data still has an empty list.
    /// </summary>
    private readonly List<PBHeroLuck> _luck = new List<PBHeroLuck>();
    [ProtoMember(3, Name=@"luck", DataFormat = DataFormat.Default)]
    public List<PBHeroLuck> luck
    {
      get { return _luck; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
