/*
 * Protobuf-net message that bundles a user's holdings as five repeated lists: props, hero souls,
 * sign chips, equipment chips and skill chips, under tags 1 to 5. All the element types share the
 * ID, Number and flag shape. Sign chips also carry selectedOneNem, so code that walks these lists
 * can treat them alike apart from that field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBUserProp")]
  public class PBUserProp : IExtensible
  {
    /// <summary>
    /// Each list is created with the message and has no setter. Deserialization fills these
    /// instances, so an absent field leaves a list empty rather than null.
    /// </summary>
    private readonly List<PBUserPropList> _PropList = new List<PBUserPropList>();
    [ProtoMember(1, Name=@"PropList", DataFormat = DataFormat.Default)]
    public List<PBUserPropList> PropList
    {
      get { return _PropList; }
    }
    private readonly List<PBUserHeroSoulList> _HeroSoulList = new List<PBUserHeroSoulList>();
    [ProtoMember(2, Name=@"HeroSoulList", DataFormat = DataFormat.Default)]
    public List<PBUserHeroSoulList> HeroSoulList
    {
      get { return _HeroSoulList; }
    }
    private readonly List<PBUserSignChipList> _SignChipList = new List<PBUserSignChipList>();
    [ProtoMember(3, Name=@"SignChipList", DataFormat = DataFormat.Default)]
    public List<PBUserSignChipList> SignChipList
    {
      get { return _SignChipList; }
    }
    private readonly List<PBUserEquipChipList> _EquipChipList = new List<PBUserEquipChipList>();
    [ProtoMember(4, Name=@"EquipChipList", DataFormat = DataFormat.Default)]
    public List<PBUserEquipChipList> EquipChipList
    {
      get { return _EquipChipList; }
    }
    private readonly List<PBUserSkillChipList> _SkillChipList = new List<PBUserSkillChipList>();
    [ProtoMember(5, Name=@"SkillChipList", DataFormat = DataFormat.Default)]
    public List<PBUserSkillChipList> SkillChipList
    {
      get { return _SkillChipList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
