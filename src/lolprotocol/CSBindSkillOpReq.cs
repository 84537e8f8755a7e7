/*
 * Protobuf-net request with four optional ints, id, itemid, skillid and skillitemid as fields 1 to
 * 4, plus a repeated list of OneSkill as field 5.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSBindSkillOpReq")]
  public class CSBindSkillOpReq : IExtensible
  {
    private int _id;
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _itemid;
    [ProtoMember(2, IsRequired = false, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    private int _skillid;
    [ProtoMember(3, IsRequired = false, Name=@"skillid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int skillid
    {
      get { return _skillid; }
      set { _skillid = value; }
    }
    private int _skillitemid;
    [ProtoMember(4, IsRequired = false, Name=@"skillitemid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int skillitemid
    {
      get { return _skillitemid; }
      set { _skillitemid = value; }
    }
    /// <summary>
    /// Readonly and getter-only, so the list is never replaced: callers add to it, and protobuf-net
    /// adds read entries to this same list.
    /// </summary>
    private readonly List<OneSkill> _skill = new List<OneSkill>();
    /// <summary>
    /// A repeated field has no default: each element is written as its own field-5 entry, and an
    /// empty list writes nothing.
    /// </summary>
    [ProtoMember(5, Name=@"skill", DataFormat = DataFormat.Default)]
    public List<OneSkill> skill
    {
      get { return _skill; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
