/*
 * Defines protobuf-net message contracts for three tables: drop rows, monster rows and hero-soul
 * rows. Each table is a wrapper class whose only field is a repeated list of row messages under
 * tag 1. Deserializing a stream into a wrapper appends each decoded row to its read-only list, and
 * serializing writes that list back in order. Rows hold data only: ID is the one required field in
 * each row, and every other field falls back to an empty string or zero when its tag is absent.
 * Every class also keeps an extension slot, so tags it does not declare are kept across a read and
 * a rewrite.
 */
namespace GameData {

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBDropProperty")]
  public partial class PBDropProperty : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The public parameterless constructor lets the serializer create an empty row before it fills
    /// fields from the stream. Field initializers run first, so any string whose tag is missing
    /// from the data stays empty rather than null.
    /// </summary>
    public PBDropProperty() {}
    
    /// <summary>
    /// No initializer, so ID starts at 0. IsRequired = true makes the serializer write tag 1 even
    /// when the value is 0, so every serialized row carries an ID. The tag number, not the property
    /// name, identifies the field on the wire, so renumbering it would break data written before
    /// the change.
    /// </summary>
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Starts as an empty string, and DefaultValue("") tells the serializer to skip the field while
    /// it still equals that value. An empty value and a missing tag 2 therefore look the same on
    /// the wire, and both read back as empty.
    /// </summary>
    private string _EquipChipArr = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"EquipChipArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string EquipChipArr {
      get { return _EquipChipArr; }
      set { _EquipChipArr = value; }
    }
    /// <summary>
    /// Same omit-when-empty rule as tag 2. The class stores the text as given and does not parse or
    /// check its content, so any structure inside it must be handled by the code that reads this
    /// row.
    /// </summary>
    private string _SkillChipArr = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"SkillChipArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string SkillChipArr {
      get { return _SkillChipArr; }
      set { _SkillChipArr = value; }
    }
    /// <summary>
    /// Tag 4. It follows the same empty-string default as the other text fields in this row, so a
    /// row may carry any subset of them.
    /// </summary>
    private string _HeroChipArr = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"HeroChipArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string HeroChipArr {
      get { return _HeroChipArr; }
      set { _HeroChipArr = value; }
    }
    /// <summary>
    /// Tag 5, the last declared field of the drop row. A later field needs a new, unused tag
    /// number, because readers of older data ignore or preserve unknown tags by number.
    /// </summary>
    private string _Speak = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Speak", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Speak {
      get { return _Speak; }
      set { _Speak = value; }
    }
    /// <summary>
    /// Stays null until the serializer finds a tag this class does not declare, or until an
    /// extension object is requested with createIfMissing set. It then holds those unknown fields
    /// so that writing the row again emits them unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation used by protobuf-net. It passes the field by ref to
    /// Extensible.GetExtensionObject, which creates and stores a new extension object only when
    /// createIfMissing is true; otherwise the current value, possibly null, is returned.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBDrop")]
  public partial class PBDrop : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Parameterless constructor that the serializer calls before it appends rows to DropList.
    /// </summary>
    public PBDrop() {}
    
    /// <summary>
    /// Readonly and created once with the object, so the list is never null and callers cannot
    /// replace it. On deserialize each tag-1 element is appended, so reading twice into the same
    /// instance keeps both sets of rows. Rows with the same ID are all kept, because no lookup or
    /// check on duplicates happens here.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBDropProperty> _DropList = new global::System.Collections.Generic.List<PBDropProperty>();
    /// <summary>
    /// Repeated field with no IsRequired: an empty list writes nothing. Each row is written as a
    /// separate length-prefixed sub-message, in list order, and is read back in that same order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"DropList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBDropProperty> DropList {
      get { return _DropList; }
    }
  
    /// <summary>
    /// Extension slot for the wrapper itself. It keeps unknown top-level tags, separate from the
    /// slots inside each row.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMonsterProperty")]
  public partial class PBMonsterProperty : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Parameterless constructor that the serializer uses to create each monster row. All numeric
    /// fields start at zero and all text fields start as empty strings.
    /// </summary>
    public PBMonsterProperty() {}
    
    /// <summary>
    /// Required tag 1, written even when 0, the same rule as the drop row. This class does not
    /// check that IDs are unique across MonsterList.
    /// </summary>
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Text fields at tags 2 to 4 use the omit-when-empty rule, so a row with none of them set
    /// serializes only its ID and any non-zero numbers.
    /// </summary>
    private string _Name = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name {
      get { return _Name; }
      set { _Name = value; }
    }
    private string _Icon = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Icon {
      get { return _Icon; }
      set { _Icon = value; }
    }
    private string _Model = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Model", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Model {
      get { return _Model; }
      set { _Model = value; }
    }
    /// <summary>
    /// Integer fields in this row use TwosComplement, which is plain varint encoding. For example,
    /// 5 takes one byte and 300 takes two bytes, while any negative value takes ten bytes. A value
    /// of 0 equals the DefaultValue, so it is not written at all.
    /// </summary>
    private int _Quality = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Quality {
      get { return _Quality; }
      set { _Quality = value; }
    }
    /// <summary>
    /// Tags 6 to 8 hold integer codes that this class stores without checking them against any
    /// range or list of valid values.
    /// </summary>
    private int _Camp = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Camp {
      get { return _Camp; }
      set { _Camp = value; }
    }
    private int _Type = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Type {
      get { return _Type; }
      set { _Type = value; }
    }
    private int _Weapon = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Weapon {
      get { return _Weapon; }
      set { _Weapon = value; }
    }
    /// <summary>
    /// LV and Seat are ordinary optional integers. A missing tag and a written 0 cannot be told
    /// apart after reading.
    /// </summary>
    private int _LV = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"LV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int LV {
      get { return _LV; }
      set { _LV = value; }
    }
    private int _Seat = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"Seat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Seat {
      get { return _Seat; }
      set { _Seat = value; }
    }
    /// <summary>
    /// Tags 11 to 14 are integers and follow the same varint and skip-when-zero rules described at
    /// tag 5.
    /// </summary>
    private int _AckRange = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"AckRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int AckRange {
      get { return _AckRange; }
      set { _AckRange = value; }
    }
    private int _Hp = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"Hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Hp {
      get { return _Hp; }
      set { _Hp = value; }
    }
    private int _Phyack = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"Phyack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Phyack {
      get { return _Phyack; }
      set { _Phyack = value; }
    }
    private int _Magack = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"Magack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Magack {
      get { return _Magack; }
      set { _Magack = value; }
    }
    /// <summary>
    /// Float fields use FixedSize, so each non-zero value always takes four bytes plus its tag,
    /// whatever its size. A value of 0.0f matches the DefaultValue and is omitted.
    /// </summary>
    private float _PhyAvoid = default(float);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"PhyAvoid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float PhyAvoid {
      get { return _PhyAvoid; }
      set { _PhyAvoid = value; }
    }
    private float _MagAvoid = default(float);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"MagAvoid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float MagAvoid {
      get { return _MagAvoid; }
      set { _MagAvoid = value; }
    }
    /// <summary>
    /// Ackspeed is a float at tag 17, while Movespeed at tag 18 is an int. The wire type is fixed
    /// by the declared type and format, so changing either type would make older data unreadable
    /// for that tag.
    /// </summary>
    private float _Ackspeed = default(float);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"Ackspeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float Ackspeed {
      get { return _Ackspeed; }
      set { _Ackspeed = value; }
    }
    private int _Movespeed = default(int);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"Movespeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Movespeed {
      get { return _Movespeed; }
      set { _Movespeed = value; }
    }
    /// <summary>
    /// Tag 19 is an integer. The block of floats that follows runs from tag 20 to tag 27.
    /// </summary>
    private int _Realack = default(int);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"Realack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Realack {
      get { return _Realack; }
      set { _Realack = value; }
    }
    private float _Phypie = default(float);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"Phypie", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float Phypie {
      get { return _Phypie; }
      set { _Phypie = value; }
    }
    private float _Magpie = default(float);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"Magpie", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float Magpie {
      get { return _Magpie; }
      set { _Magpie = value; }
    }
    private float _HpSteal = default(float);
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"HpSteal", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float HpSteal {
      get { return _HpSteal; }
      set { _HpSteal = value; }
    }
    private float _HpAbsorb = default(float);
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"HpAbsorb", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float HpAbsorb {
      get { return _HpAbsorb; }
      set { _HpAbsorb = value; }
    }
    /// <summary>
    /// Tags 24 to 27 are floats with no range check, so negative numbers, values above 1 and NaN
    /// are all stored as given.
    /// </summary>
    private float _Crit = default(float);
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"Crit", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float Crit {
      get { return _Crit; }
      set { _Crit = value; }
    }
    private float _Ung = default(float);
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"Ung", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float Ung {
      get { return _Ung; }
      set { _Ung = value; }
    }
    private float _Himt = default(float);
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"Himt", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float Himt {
      get { return _Himt; }
      set { _Himt = value; }
    }
    private float _Dodge = default(float);
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"Dodge", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float Dodge {
      get { return _Dodge; }
      set { _Dodge = value; }
    }
    /// <summary>
    /// Single integer at tag 28. The row can carry only one such value, unlike the four separate
    /// skill slots that follow.
    /// </summary>
    private int _Buff = default(int);
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"Buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Buff {
      get { return _Buff; }
      set { _Buff = value; }
    }
    /// <summary>
    /// Skill1 to Skill4 are four independent string tags, 29 to 32, and not a repeated field. A row
    /// therefore has exactly four slots, and any slot left empty is simply not written.
    /// </summary>
    private string _Skill1 = string.Empty;
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"Skill1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Skill1 {
      get { return _Skill1; }
      set { _Skill1 = value; }
    }
    private string _Skill2 = string.Empty;
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"Skill2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Skill2 {
      get { return _Skill2; }
      set { _Skill2 = value; }
    }
    private string _Skill3 = string.Empty;
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"Skill3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Skill3 {
      get { return _Skill3; }
      set { _Skill3 = value; }
    }
    private string _Skill4 = string.Empty;
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"Skill4", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Skill4 {
      get { return _Skill4; }
      set { _Skill4 = value; }
    }
    /// <summary>
    /// Tags 33 and 34 are free text with an empty default. Their content is not checked here.
    /// </summary>
    private string _Golden = string.Empty;
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"Golden", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Golden {
      get { return _Golden; }
      set { _Golden = value; }
    }
    private string _Role = string.Empty;
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"Role", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Role {
      get { return _Role; }
      set { _Role = value; }
    }
    /// <summary>
    /// Integer tags 35 and 36. A missing HelpID reads as 0, and nothing in this class checks that
    /// the value refers to an existing row.
    /// </summary>
    private int _HelpID = default(int);
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"HelpID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int HelpID {
      get { return _HelpID; }
      set { _HelpID = value; }
    }
    private int _RageLimit = default(int);
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"RageLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int RageLimit {
      get { return _RageLimit; }
      set { _RageLimit = value; }
    }
    /// <summary>
    /// Tags 37 to 51 are all FixedSize floats, even where the field of the same base name, such as
    /// Hp at tag 12, is an int. Reading or writing code must convert between the two types itself.
    /// </summary>
    private float _UpHp = default(float);
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"UpHp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float UpHp {
      get { return _UpHp; }
      set { _UpHp = value; }
    }
    private float _UpPhyack = default(float);
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"UpPhyack", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float UpPhyack {
      get { return _UpPhyack; }
      set { _UpPhyack = value; }
    }
    private float _UpMagack = default(float);
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"UpMagack", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float UpMagack {
      get { return _UpMagack; }
      set { _UpMagack = value; }
    }
    private float _UpPhyAvoid = default(float);
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"UpPhyAvoid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float UpPhyAvoid {
      get { return _UpPhyAvoid; }
      set { _UpPhyAvoid = value; }
    }
    private float _UpMagAvoid = default(float);
    [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"UpMagAvoid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float UpMagAvoid {
      get { return _UpMagAvoid; }
      set { _UpMagAvoid = value; }
    }
    /// <summary>
    /// The property and its contract Name are both upAckspeed, with a lowercase first letter,
    /// unlike the neighbouring fields. Binary encoding uses only tag 42, so the name matters only
    /// to tools that work with field names.
    /// </summary>
    private float _upAckspeed = default(float);
    [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"upAckspeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float upAckspeed {
      get { return _upAckspeed; }
      set { _upAckspeed = value; }
    }
    private float _UpRealack = default(float);
    [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"UpRealack", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float UpRealack {
      get { return _UpRealack; }
      set { _UpRealack = value; }
    }
    private float _UpPhypie = default(float);
    [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"UpPhypie", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float UpPhypie {
      get { return _UpPhypie; }
      set { _UpPhypie = value; }
    }
    private float _UpMagpie = default(float);
    [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"UpMagpie", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float UpMagpie {
      get { return _UpMagpie; }
      set { _UpMagpie = value; }
    }
    private float _UpHpSteal = default(float);
    [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"UpHpSteal", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float UpHpSteal {
      get { return _UpHpSteal; }
      set { _UpHpSteal = value; }
    }
    private float _UpHpAbsorb = default(float);
    [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"UpHpAbsorb", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float UpHpAbsorb {
      get { return _UpHpAbsorb; }
      set { _UpHpAbsorb = value; }
    }
    private float _UpCrit = default(float);
    [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name=@"UpCrit", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float UpCrit {
      get { return _UpCrit; }
      set { _UpCrit = value; }
    }
    private float _UpUng = default(float);
    [global::ProtoBuf.ProtoMember(49, IsRequired = false, Name=@"UpUng", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float UpUng {
      get { return _UpUng; }
      set { _UpUng = value; }
    }
    private float _UpHimt = default(float);
    [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"UpHimt", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float UpHimt {
      get { return _UpHimt; }
      set { _UpHimt = value; }
    }
    private float _UpDodge = default(float);
    [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"UpDodge", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float UpDodge {
      get { return _UpDodge; }
      set { _UpDodge = value; }
    }
    /// <summary>
    /// String at tag 52, and the only text field after the skill block.
    /// </summary>
    private string _StressType = string.Empty;
    [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"StressType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string StressType {
      get { return _StressType; }
      set { _StressType = value; }
    }
    /// <summary>
    /// Tags 53 and 54 are the highest in the monster row. A new field needs tag 55 or above, or
    /// another unused number.
    /// </summary>
    private int _Size = default(int);
    [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"Size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Size {
      get { return _Size; }
      set { _Size = value; }
    }
    private int _SkillSize = default(int);
    [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name=@"SkillSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int SkillSize {
      get { return _SkillSize; }
      set { _SkillSize = value; }
    }
    /// <summary>
    /// Unknown tags read into a monster row are kept here, so rewriting the row keeps any fields
    /// this class does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMonster")]
  public partial class PBMonster : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Wrapper for the monster table, built the same way as PBDrop.
    /// </summary>
    public PBMonster() {}
    
    /// <summary>
    /// Never null, and filled by appending. Deserializing into an object that already holds rows
    /// keeps the old rows and adds the new ones after them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBMonsterProperty> _MonsterList = new global::System.Collections.Generic.List<PBMonsterProperty>();
    /// <summary>
    /// Repeated tag 1 holding length-prefixed PBMonsterProperty messages. An empty list produces no
    /// output for this field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"MonsterList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBMonsterProperty> MonsterList {
      get { return _MonsterList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBHeroSoulProperty")]
  public partial class PBHeroSoulProperty : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Parameterless constructor used by the serializer to create each hero-soul row. Its tags 1 to
    /// 8 use the same types and numbers as the monster row's first eight fields.
    /// </summary>
    public PBHeroSoulProperty() {}
    
    /// <summary>
    /// Required ID at tag 1, always written, even when 0.
    /// </summary>
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Name = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name {
      get { return _Name; }
      set { _Name = value; }
    }
    private string _Icon = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Icon {
      get { return _Icon; }
      set { _Icon = value; }
    }
    private string _Model = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Model", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Model {
      get { return _Model; }
      set { _Model = value; }
    }
    private int _Quality = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Quality {
      get { return _Quality; }
      set { _Quality = value; }
    }
    private int _Camp = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Camp {
      get { return _Camp; }
      set { _Camp = value; }
    }
    private int _Type = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Type {
      get { return _Type; }
      set { _Type = value; }
    }
    private int _Weapon = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Weapon {
      get { return _Weapon; }
      set { _Weapon = value; }
    }
    /// <summary>
    /// AddNum and UpNum are plain integers at tags 9 and 10. They are omitted when 0 and are not
    /// checked for sign or range.
    /// </summary>
    private int _AddNum = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"AddNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int AddNum {
      get { return _AddNum; }
      set { _AddNum = value; }
    }
    private int _UpNum = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"UpNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int UpNum {
      get { return _UpNum; }
      set { _UpNum = value; }
    }
    /// <summary>
    /// Integer tag 11. A row without it reads back as 0, and this class does not check it against
    /// any other table.
    /// </summary>
    private int _HeroID = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"HeroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int HeroID {
      get { return _HeroID; }
      set { _HeroID = value; }
    }
    /// <summary>
    /// Extension slot for the hero-soul row, created lazily like the ones in the other rows.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBHeroSoul")]
  public partial class PBHeroSoul : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Wrapper for the hero-soul table. The constructor leaves only the list's initializer to run.
    /// </summary>
    public PBHeroSoul() {}
    
    /// <summary>
    /// Read-only list that is created once and filled by appending during deserialization. Order
    /// and duplicates are kept exactly as they appear in the stream.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBHeroSoulProperty> _HeroSoulList = new global::System.Collections.Generic.List<PBHeroSoulProperty>();
    [global::ProtoBuf.ProtoMember(1, Name=@"HeroSoulList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBHeroSoulProperty> HeroSoulList {
      get { return _HeroSoulList; }
    }
  
    /// <summary>
    /// Holds unknown top-level tags of the hero-soul wrapper, so they survive a read and rewrite.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
