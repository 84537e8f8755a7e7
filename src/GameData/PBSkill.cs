/*
 * Protobuf-net message whose sole field, number 1, is a repeated list of PBSkillItem entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData {
  [Serializable, ProtoContract(Name=@"PBSkill")]
  public class PBSkill : IExtensible {
    /// <summary>
    /// Holds unrecognized wire fields so they survive a decode and re-encode; stays null until an
    /// extension object is requested with createIfMissing.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;

    private readonly List<PBSkillItem> _skillList = new List<PBSkillItem>();
    [ProtoMember(1, Name=@"skillList", DataFormat = DataFormat.Default)]
    public List<PBSkillItem> skillList
    {
      get { return _skillList; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
