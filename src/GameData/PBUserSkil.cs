/*
 * Protobuf-net message holding a repeated list of PBUserSkillList entries under tag 1. The list
 * starts empty, and decoded skills are appended to it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBUserSkil")]
  public class PBUserSkil : IExtensible
  {
    private readonly List<PBUserSkillList> _SkillList = new List<PBUserSkillList>();
    [ProtoMember(1, Name=@"SkillList", DataFormat = DataFormat.Default)]
    public List<PBUserSkillList> SkillList
    {
      get { return _SkillList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
