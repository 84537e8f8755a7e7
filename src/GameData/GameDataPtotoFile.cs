/*
 * Defines protobuf-net message contracts for tabular game records: a skill row, a ratio entry, a
 * level row with experience values, a luck property row, and a PBLuck wrapper that holds a
 * repeated list of luck property rows. Each class is a plain holder in which private fields back
 * public get/set properties. The ProtoMember tags on those properties, not the order in which
 * fields are declared, fix the wire layout. Every class keeps an IExtension slot where the
 * serializer can park fields it does not recognise. Field initializers match the DefaultValue
 * attributes, so a value left at its default is not written and is restored by the initializer
 * when read back.
 */
namespace GameData
{
  /// <summary>
  /// Skill row with 62 tagged members using tags 1 through 62 with no gaps. Only ID is required,
  /// and every other member is skipped on write when it equals its default. The ProtoContract Name
  /// sets the message name the serializer reports for this type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSkillItem")]
  public class PBSkillItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// _ID, _Type and _Icon have no initializer but still start at 0, because C# zero-fills fields.
    /// That is the same value the other int fields get from int.Parse("0").
    /// </summary>
    private int _ID;
    private int _Type;
    private int _Icon;
    /// <summary>
    /// int.Parse("0") yields 0 at construction, which equals the DefaultValue on the matching
    /// property. A writer omits a field holding 0 and a reader leaves the initializer in place, so
    /// the value survives the round trip. If the two values differed, an omitted field would read
    /// back as the initializer instead of the value that was skipped.
    /// </summary>
    private int _SkillType = int.Parse(@"0");
    private int _SkillType1 = int.Parse(@"0");
    private int _TigerType = int.Parse(@"0");
    private int _TigerVal = int.Parse(@"0");
    private int _LoopNum = int.Parse(@"0");
    private int _TrackType = int.Parse(@"0");
    private int _FlyEffNum = int.Parse(@"0");
    private int _FlySpeed = int.Parse(@"0");
    private int _FlyRange = int.Parse(@"0");
    private int _TargetType = int.Parse(@"0");
    private int _TargetRange = int.Parse(@"0");
    private int _TargetRange1 = int.Parse(@"0");
    private int _EffType = int.Parse(@"0");
    /// <summary>
    /// Float fields start at 0f, matching DefaultValue(default(float)). Only a value of exactly 0f
    /// is skipped on write.
    /// </summary>
    private float _EffInv = default(float);
    private float _EffTime = default(float);
    private int _EffVal = int.Parse(@"0");
    private float _EffMaxHp = default(float);
    private float _EffHp = default(float);
    private float _EffLoseHp = default(float);
    private float _EffAck = default(float);
    private float _EffMag = default(float);
    private int _Buff = int.Parse(@"0");
    private int _UpEffVal = int.Parse(@"0");
    private float _UpEffMaxHp = default(float);
    private float _UpEffHp = default(float);
    private float _UpLoseHp = default(float);
    private int _Ability = int.Parse(@"0");
    private int _AddProType = int.Parse(@"0");
    private float _AddProVal = default(float);
    private float _AddProRat = default(float);
    private float _UpProVal = default(float);
    private int _UpPro = int.Parse(@"0");
    private int _Fighting = int.Parse(@"0");
    private int _UpFig = int.Parse(@"0");
    private float _IsDisappear = default(float);
    private float _SkillOver = default(float);
    private float _AckTime = default(float);
    private int _EffPos = int.Parse(@"0");
    private int _IsDone = int.Parse(@"0");
    private int _BuiltCD = int.Parse(@"0");
    /// <summary>
    /// String fields start empty, matching DefaultValue(""). An empty string is not written, and a
    /// missing field reads back as empty rather than null.
    /// </summary>
    private string _Name = "";
    private string _ReleaseAction = "";
    private string _ReleaseEff = "";
    private string _FlyEff = "";
    private string _SkillEff = "";
    private string _LastEff = "";
    private string _Bomb = "";
    private string _Physics = "";
    private string _Speak = "";
    private string _VanishEff = "";
    private string _DelayTime = "";
    private string _ReleaseMusic = "";
    private string _FlyMusic = "";
    private string _SkillMusic = "";
    private string _Source1 = "";
    private string _Source2 = "";
    private string _Source3 = "";
    private string _Source4 = "";
    private string _Source5 = "";
    /// <summary>
    /// Holds fields the serializer reads but cannot map to any tag in this class. It stays null
    /// until GetExtensionObject is asked to create it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net calls this parameterless constructor when it creates an instance before reading
    /// fields into it. That is the point where the field initializers above take effect.
    /// </summary>
    public PBSkillItem() {}

    /// <summary>
    /// ID is the only required member of this message, so it is written even when 0: tag 1 with
    /// varint 0 gives the two bytes 0x08 0x00. TwosComplement selects plain varint encoding, in
    /// which any negative value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Tag 2 is a length-delimited UTF-8 string. Its key byte is (2 &lt;&lt; 3) | 2 = 0x12,
    /// followed by the byte length and the text. The order of attributes on a property does not
    /// matter.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    /// <summary>
    /// Type and Icon are optional varints. At the default of 0 they produce no bytes, so a reader
    /// cannot tell 0 apart from absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"SkillType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SkillType
    {
      get { return _SkillType; }
      set { _SkillType = value; }
    }
    /// <summary>
    /// SkillType1 has its own tag 6, separate from SkillType at tag 5. Each is written or skipped
    /// on its own.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"SkillType1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int SkillType1
    {
      get { return _SkillType1; }
      set { _SkillType1 = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"TigerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int TigerType
    {
      get { return _TigerType; }
      set { _TigerType = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"TigerVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TigerVal
    {
      get { return _TigerVal; }
      set { _TigerVal = value; }
    }
    /// <summary>
    /// Tags 9 to 14 hold strings written as length-delimited fields. Each non-empty one costs a
    /// one-byte key, a length prefix and its UTF-8 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"ReleaseAction", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ReleaseAction
    {
      get { return _ReleaseAction; }
      set { _ReleaseAction = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"ReleaseEff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ReleaseEff
    {
      get { return _ReleaseEff; }
      set { _ReleaseEff = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"FlyEff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string FlyEff
    {
      get { return _FlyEff; }
      set { _FlyEff = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"SkillEff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SkillEff
    {
      get { return _SkillEff; }
      set { _SkillEff = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"LastEff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string LastEff
    {
      get { return _LastEff; }
      set { _LastEff = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"Bomb", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Bomb
    {
      get { return _Bomb; }
      set { _Bomb = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"LoopNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int LoopNum
    {
      get { return _LoopNum; }
      set { _LoopNum = value; }
    }
    /// <summary>
    /// From tag 16 onward, keys take two varint bytes: (16 &lt;&lt; 3) | 0 = 128, which does not
    /// fit in seven bits. Tags 1 to 15, up to LoopNum, take one key byte.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"TrackType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TrackType
    {
      get { return _TrackType; }
      set { _TrackType = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"FlyEffNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FlyEffNum
    {
      get { return _FlyEffNum; }
      set { _FlyEffNum = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"FlySpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FlySpeed
    {
      get { return _FlySpeed; }
      set { _FlySpeed = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"FlyRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FlyRange
    {
      get { return _FlyRange; }
      set { _FlyRange = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"TargetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TargetType
    {
      get { return _TargetType; }
      set { _TargetType = value; }
    }
    /// <summary>
    /// TargetRange and TargetRange1 are independent varints at tags 21 and 22. Setting one never
    /// affects the other.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"TargetRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TargetRange
    {
      get { return _TargetRange; }
      set { _TargetRange = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"TargetRange1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TargetRange1
    {
      get { return _TargetRange1; }
      set { _TargetRange1 = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"EffType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffType
    {
      get { return _EffType; }
      set { _EffType = value; }
    }
    /// <summary>
    /// FixedSize writes the float as four little-endian bytes (wire type 5) instead of a varint.
    /// The key is (24 &lt;&lt; 3) | 5 = 197, which is encoded as two bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"EffInv", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float EffInv
    {
      get { return _EffInv; }
      set { _EffInv = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"EffTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float EffTime
    {
      get { return _EffTime; }
      set { _EffTime = value; }
    }
    /// <summary>
    /// EffVal is an int varint even though it sits among float members. Its wire type follows this
    /// declaration, so data written with a different type at tag 26 would not read back as written.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"EffVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffVal
    {
      get { return _EffVal; }
      set { _EffVal = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"EffMaxHp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float EffMaxHp
    {
      get { return _EffMaxHp; }
      set { _EffMaxHp = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"EffHp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float EffHp
    {
      get { return _EffHp; }
      set { _EffHp = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"EffLoseHp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float EffLoseHp
    {
      get { return _EffLoseHp; }
      set { _EffLoseHp = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"EffAck", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float EffAck
    {
      get { return _EffAck; }
      set { _EffAck = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"EffMag", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float EffMag
    {
      get { return _EffMag; }
      set { _EffMag = value; }
    }
    /// <summary>
    /// Tag 32 follows the float run, although _Physics is declared among the string fields. The
    /// serializer writes members by tag, not by field declaration order.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"Physics", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Physics
    {
      get { return _Physics; }
      set { _Physics = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"Buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Buff
    {
      get { return _Buff; }
      set { _Buff = value; }
    }
    /// <summary>
    /// UpEffVal is an int at tag 34, while the Up-prefixed members at tags 35 to 37 are FixedSize
    /// floats.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"UpEffVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UpEffVal
    {
      get { return _UpEffVal; }
      set { _UpEffVal = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"UpEffMaxHp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float UpEffMaxHp
    {
      get { return _UpEffMaxHp; }
      set { _UpEffMaxHp = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"UpEffHp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float UpEffHp
    {
      get { return _UpEffHp; }
      set { _UpEffHp = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"UpLoseHp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float UpLoseHp
    {
      get { return _UpLoseHp; }
      set { _UpLoseHp = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"Ability", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Ability
    {
      get { return _Ability; }
      set { _Ability = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"AddProType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AddProType
    {
      get { return _AddProType; }
      set { _AddProType = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"AddProVal", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float AddProVal
    {
      get { return _AddProVal; }
      set { _AddProVal = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"AddProRat", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float AddProRat
    {
      get { return _AddProRat; }
      set { _AddProRat = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"UpProVal", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float UpProVal
    {
      get { return _UpProVal; }
      set { _UpProVal = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"UpPro", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UpPro
    {
      get { return _UpPro; }
      set { _UpPro = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"Speak", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Speak
    {
      get { return _Speak; }
      set { _Speak = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"Fighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Fighting
    {
      get { return _Fighting; }
      set { _Fighting = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"UpFig", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UpFig
    {
      get { return _UpFig; }
      set { _UpFig = value; }
    }
    /// <summary>
    /// IsDisappear holds a float, not a bool. It is written in four fixed bytes at tag 47 whenever
    /// it is not exactly 0f.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"IsDisappear", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float IsDisappear
    {
      get { return _IsDisappear; }
      set { _IsDisappear = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name=@"SkillOver", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float SkillOver
    {
      get { return _SkillOver; }
      set { _SkillOver = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(49, IsRequired = false, Name=@"VanishEff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string VanishEff
    {
      get { return _VanishEff; }
      set { _VanishEff = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"AckTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float AckTime
    {
      get { return _AckTime; }
      set { _AckTime = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"EffPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EffPos
    {
      get { return _EffPos; }
      set { _EffPos = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"IsDone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int IsDone
    {
      get { return _IsDone; }
      set { _IsDone = value; }
    }
    /// <summary>
    /// BuiltCD is an optional int varint at tag 53. At 0 it is omitted like the other int members.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"BuiltCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BuiltCD
    {
      get { return _BuiltCD; }
      set { _BuiltCD = value; }
    }
    /// <summary>
    /// DelayTime is carried as text at tag 54, not as a number. Any parsing is left to whoever
    /// reads the property.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name=@"DelayTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string DelayTime
    {
      get { return _DelayTime; }
      set { _DelayTime = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(55, IsRequired = false, Name=@"ReleaseMusic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ReleaseMusic
    {
      get { return _ReleaseMusic; }
      set { _ReleaseMusic = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(56, IsRequired = false, Name=@"FlyMusic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string FlyMusic
    {
      get { return _FlyMusic; }
      set { _FlyMusic = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(57, IsRequired = false, Name=@"SkillMusic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SkillMusic
    {
      get { return _SkillMusic; }
      set { _SkillMusic = value; }
    }
    /// <summary>
    /// Source1 to Source5 occupy consecutive tags 58 to 62 and behave the same way: empty strings
    /// are omitted, and any other value is written length-delimited.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(58, IsRequired = false, Name=@"Source1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Source1
    {
      get { return _Source1; }
      set { _Source1 = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(59, IsRequired = false, Name=@"Source2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Source2
    {
      get { return _Source2; }
      set { _Source2 = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(60, IsRequired = false, Name=@"Source3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Source3
    {
      get { return _Source3; }
      set { _Source3 = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(61, IsRequired = false, Name=@"Source4", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Source4
    {
      get { return _Source4; }
      set { _Source4 = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(62, IsRequired = false, Name=@"Source5", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Source5
    {
      get { return _Source5; }
      set { _Source5 = value; }
    }
    /// <summary>
    /// Explicit IExtensible implementation, so it is reachable only through the interface.
    /// Extensible.GetExtensionObject allocates storage into extensionObject when createIfMissing is
    /// true. Otherwise it returns whatever is already there, which may be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Four-member record: a required ID, a FixedSize float ratio and two optional strings. As with
  /// the skill row, defaults are omitted on write.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBFatorItem")]
  public class PBFatorItem : global::ProtoBuf.IExtensible
  {
    private int _ID;
    /// <summary>
    /// _RatioVal has no initializer but still starts at 0f, which is the value its DefaultValue
    /// attribute expects.
    /// </summary>
    private float _RatioVal;
    private string _RatioName = "";
    private string _Speak = "";
    private global::ProtoBuf.IExtension extensionObject;
    public PBFatorItem() {}

    /// <summary>
    /// Required, so ID is written even at 0, exactly as in the skill row.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Tag 2 float: the key byte is (2 &lt;&lt; 3) | 5 = 0x15, followed by four bytes. For example,
    /// a RatioVal of 0.5f adds 0x00 0x00 0x00 0x3F.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"RatioVal", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float RatioVal
    {
      get { return _RatioVal; }
      set { _RatioVal = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"RatioName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string RatioName
    {
      get { return _RatioName; }
      set { _RatioName = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Speak", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Speak
    {
      get { return _Speak; }
      set { _Speak = value; }
    }
    /// <summary>
    /// Same explicit extension hook as the skill row. It lazily fills this instance's own
    /// extensionObject.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Level row: a required ID plus two optional int experience values, tagged 2 and 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBLvItem")]
  public class PBLvItem : global::ProtoBuf.IExtensible
  {
    private int _ID;
    /// <summary>
    /// Both experience fields start at 0, so omitted tags read back as 0.
    /// </summary>
    private int _Exp = int.Parse(@"0");
    private int _AddExp = int.Parse(@"0");
    private global::ProtoBuf.IExtension extensionObject;
    public PBLvItem() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Exp
    {
      get { return _Exp; }
      set { _Exp = value; }
    }
    /// <summary>
    /// For example, AddExp of 300 is written as key 0x18 followed by the varint 0xAC 0x02, because
    /// 300 needs two seven-bit groups.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"AddExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AddExp
    {
      get { return _AddExp; }
      set { _AddExp = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Luck property row with eleven members. It is the element type of PBLuck.luckList, where each
  /// instance is read as a nested message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBLuckProperty")]
  public class PBLuckProperty : global::ProtoBuf.IExtensible
  {
    private int _ID;
    private string _Name = "";
    private int _Type = int.Parse(@"0");
    private int _Icon = int.Parse(@"0");
    /// <summary>
    /// Need and NeedType2 are strings while NeedType is an int. The three are independent members
    /// at tags 5, 11 and 10.
    /// </summary>
    private string _Need = "";
    private int _AddType = int.Parse(@"0");
    /// <summary>
    /// float.Parse follows the current culture, but "0" has no separator, so the result is 0f under
    /// any culture and matches the DefaultValue.
    /// </summary>
    private float _AddValue = float.Parse(@"0");
    private float _AddRatio = float.Parse(@"0");
    private string _Speak = "";
    private int _NeedType = int.Parse(@"0");
    private string _NeedType2 = "";
    private global::ProtoBuf.IExtension extensionObject;
    public PBLuckProperty() {}

    /// <summary>
    /// Required ID, written even at 0, as in the other rows.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Need", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Need
    {
      get { return _Need; }
      set { _Need = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"AddType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int AddType
    {
      get { return _AddType; }
      set { _AddType = value; }
    }
    /// <summary>
    /// AddValue and AddRatio are both FixedSize floats at tags 7 and 8. Either one is skipped only
    /// when it is exactly 0f.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"AddValue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float AddValue
    {
      get { return _AddValue; }
      set { _AddValue = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"AddRatio", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float AddRatio
    {
      get { return _AddRatio; }
      set { _AddRatio = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Speak", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Speak
    {
      get { return _Speak; }
      set { _Speak = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"NeedType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int NeedType
    {
      get { return _NeedType; }
      set { _NeedType = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"NeedType2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string NeedType2
    {
      get { return _NeedType2; }
      set { _NeedType2 = value; }
    }
    /// <summary>
    /// Explicit extension hook for this row. Unknown fields found while reading a luck property are
    /// kept here.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wrapper message whose single repeated field carries the luck property rows. It declares no
  /// constructor, so the compiler-supplied parameterless one runs the list initializer.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBLuck")]
  public class PBLuck : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is readonly and created inline, so luckList is never null and cannot be replaced.
    /// protobuf-net fills it by adding to the existing list, so reading into an instance that
    /// already holds entries appends to them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBLuckProperty> _luckList = new global::System.Collections.Generic.List<PBLuckProperty>();
    /// <summary>
    /// Repeated field at tag 1 with no IsRequired or DefaultValue. An empty list writes nothing.
    /// Each element is written in list order as its own length-delimited PBLuckProperty under key
    /// (1 &lt;&lt; 3) | 2 = 0x0A.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"luckList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBLuckProperty> luckList
    {
      // There is no setter: callers edit the list in place, and the serializer reaches the list
      // through this getter.
      get { return _luckList; }
    }
  
    /// <summary>
    /// Extension slot for the wrapper itself. It is separate from the slots inside each listed
    /// PBLuckProperty.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
