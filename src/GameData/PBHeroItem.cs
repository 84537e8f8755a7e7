/*
 * Defines one record shape that protobuf-net reads and writes as a protocol buffers message, with
 * 55 numbered public properties of int, float and string type. Every property is a plain get/set
 * pair over a private backing field, and the serializer works through these properties by their
 * tag numbers. Field initializers set every default, and most members carry a matching
 * DefaultValue attribute, so values equal to those defaults are left out of the encoded bytes. The
 * class also implements IExtensible. It keeps fields that it does not declare in a single
 * extension slot, so they survive a read followed by a write.
 */
namespace GameData
{
  /// <summary>
  /// ProtoContract makes the type known to protobuf-net, and its Name only sets the message name.
  /// The wire layout is set entirely by the tag numbers on the members below. Serializable
  /// separately marks the type for the runtime's own field-based serializers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBHeroItem")]
  public class PBHeroItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates instances through this parameterless constructor by default. Because
    /// the field initializers run here, any member absent from the input keeps its declared default
    /// instead of being left unset.
    /// </summary>
    public PBHeroItem() {}
    
    /// <summary>
    /// ID is the only member marked IsRequired, so it is written even when it holds 0, which the
    /// optional members are not. Its key is (1 &lt;&lt; 3) | 0 = 8, a single byte 0x08, followed by
    /// the varint value, for example 300 encoded as 0xAC 0x02.
    /// </summary>
    private int _ID;
    /// <summary>
    /// TwosComplement encodes the int as a plain varint. Small positive numbers are short, but any
    /// negative number, such as -1, sign-extends to 64 bits and takes ten bytes. ZigZag would
    /// shorten negatives but would also change how existing data is read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// The empty-string initializer and DefaultValue("") must stay equal. When they agree, an empty
    /// Name is not written, and a message without tag 2 reads back as empty. If only one of them
    /// changed, a round trip could turn an omitted value into a different one.
    /// </summary>
    private string _Name = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    /// <summary>
    /// Like Name, this string is optional with an empty default. Its key is (3 &lt;&lt; 3) | 2 =
    /// 26, where wire type 2 means a length prefix followed by the string's UTF-8 bytes.
    /// </summary>
    private string _Icon = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    private string _Model = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Model", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string Model
    {
      get { return _Model; }
      set { _Model = value; }
    }
    /// <summary>
    /// Quality begins the run of optional ints. Each has 0 as both its initializer and its
    /// DefaultValue, so a stored 0 is skipped on write, and reading it back gives 0 again. A reader
    /// cannot tell a written zero from an absent field.
    /// </summary>
    private int _Quality = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Quality
    {
      get { return _Quality; }
      set { _Quality = value; }
    }
    private int _Camp = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Camp
    {
      get { return _Camp; }
      set { _Camp = value; }
    }
    /// <summary>
    /// Tag numbers, not property names or order in the class, identify members on the wire.
    /// Renaming Type is harmless, but renumbering it, or reusing 7 for another member, would
    /// misread every message already encoded.
    /// </summary>
    private int _Type = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private int _Weapon = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Weapon
    {
      get { return _Weapon; }
      set { _Weapon = value; }
    }
    private int _Seat = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Seat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Seat
    {
      get { return _Seat; }
      set { _Seat = value; }
    }
    private int _Captain = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"Captain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Captain
    {
      get { return _Captain; }
      set { _Captain = value; }
    }
    private int _AckRange = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"AckRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int AckRange
    {
      get { return _AckRange; }
      set { _AckRange = value; }
    }
    private int _StartHp = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"StartHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int StartHp
    {
      get { return _StartHp; }
      set { _StartHp = value; }
    }
    private int _StartPhyack = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"StartPhyack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int StartPhyack
    {
      get { return _StartPhyack; }
      set { _StartPhyack = value; }
    }
    private int _StartMagack = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"StartMagack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int StartMagack
    {
      get { return _StartMagack; }
      set { _StartMagack = value; }
    }
    private int _StartPhydee = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"StartPhydee", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int StartPhydee
    {
      get { return _StartPhydee; }
      set { _StartPhydee = value; }
    }
    /// <summary>
    /// Tag 16 is the first whose key needs two bytes: (16 &lt;&lt; 3) | 0 = 128, encoded as 0x80
    /// 0x01. Tags 1 to 15 fit in one key byte.
    /// </summary>
    private int _StartMagdee = default(int);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"StartMagdee", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int StartMagdee
    {
      get { return _StartMagdee; }
      set { _StartMagdee = value; }
    }
    /// <summary>
    /// FixedSize on a float writes exactly four bytes with wire type 5. For tag 17 the key is (17
    /// &lt;&lt; 3) | 5 = 141, sent as 0x8D 0x01, so a non-zero value costs six bytes in total. A
    /// value of 0f matches the default and is not written.
    /// </summary>
    private float _StartAckspeed = default(float);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"StartAckspeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValue(default(float))]
    public float StartAckspeed
    {
      get { return _StartAckspeed; }
      set { _StartAckspeed = value; }
    }
    /// <summary>
    /// StartMovespeed is an int with varint encoding, even though the members around it are floats.
    /// Changing its C# type to float would change its wire type from 0 to 5, and previously written
    /// data would no longer decode for tag 18.
    /// </summary>
    private int _StartMovespeed = default(int);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"StartMovespeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int StartMovespeed
    {
      get { return _StartMovespeed; }
      set { _StartMovespeed = value; }
    }
    /// <summary>
    /// The members from tag 19 through tag 24 are all four-byte FixedSize floats with a 0f default.
    /// Tag 25, which follows them, returns to a varint int.
    /// </summary>
    private float _GrowHp = default(float);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"GrowHp", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValue(default(float))]
    public float GrowHp
    {
      get { return _GrowHp; }
      set { _GrowHp = value; }
    }
    private float _GrowPhyack = default(float);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"GrowPhyack", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValue(default(float))]
    public float GrowPhyack
    {
      get { return _GrowPhyack; }
      set { _GrowPhyack = value; }
    }
    private float _GrowMagack = default(float);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"GrowMagack", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValue(default(float))]
    public float GrowMagack
    {
      get { return _GrowMagack; }
      set { _GrowMagack = value; }
    }
    private float _GrowPhydee = default(float);
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"GrowPhydee", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValue(default(float))]
    public float GrowPhydee
    {
      get { return _GrowPhydee; }
      set { _GrowPhydee = value; }
    }
    private float _GrowMagdee = default(float);
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"GrowMagdee", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValue(default(float))]
    public float GrowMagdee
    {
      get { return _GrowMagdee; }
      set { _GrowMagdee = value; }
    }
    private float _GrowAckspeed = default(float);
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"GrowAckspeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValue(default(float))]
    public float GrowAckspeed
    {
      get { return _GrowAckspeed; }
      set { _GrowAckspeed = value; }
    }
    private int _GrowCaptain = default(int);
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"GrowCaptain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int GrowCaptain
    {
      get { return _GrowCaptain; }
      set { _GrowCaptain = value; }
    }
    /// <summary>
    /// AddType at tag 26 and the floats AddValue and AddRatio at tags 27 and 28 are stored
    /// independently. No code here links them or checks one against another.
    /// </summary>
    private int _AddType = default(int);
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"AddType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int AddType
    {
      get { return _AddType; }
      set { _AddType = value; }
    }
    private float _AddValue = default(float);
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"AddValue", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValue(default(float))]
    public float AddValue
    {
      get { return _AddValue; }
      set { _AddValue = value; }
    }
    private float _AddRatio = default(float);
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"AddRatio", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValue(default(float))]
    public float AddRatio
    {
      get { return _AddRatio; }
      set { _AddRatio = value; }
    }
    /// <summary>
    /// Skill1 to Skill4 take the consecutive tags 29 to 32 as four separate scalar members, not a
    /// repeated field. Each one is omitted on its own when it is 0, and adding a fifth means adding
    /// a new member with an unused tag.
    /// </summary>
    private int _Skill1 = default(int);
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"Skill1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Skill1
    {
      get { return _Skill1; }
      set { _Skill1 = value; }
    }
    private int _Skill2 = default(int);
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"Skill2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Skill2
    {
      get { return _Skill2; }
      set { _Skill2 = value; }
    }
    private int _Skill3 = default(int);
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"Skill3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Skill3
    {
      get { return _Skill3; }
      set { _Skill3 = value; }
    }
    private int _Skill4 = default(int);
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"Skill4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Skill4
    {
      get { return _Skill4; }
      set { _Skill4 = value; }
    }
    /// <summary>
    /// ExpA, ExpB and ExpC at tags 33 to 35 follow the same optional-int pattern, with a 0 default
    /// that is never written.
    /// </summary>
    private int _ExpA = default(int);
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"ExpA", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ExpA
    {
      get { return _ExpA; }
      set { _ExpA = value; }
    }
    private int _ExpB = default(int);
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"ExpB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ExpB
    {
      get { return _ExpB; }
      set { _ExpB = value; }
    }
    private int _ExpC = default(int);
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"ExpC", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ExpC
    {
      get { return _ExpC; }
      set { _ExpC = value; }
    }
    /// <summary>
    /// Core1 to Core4 use tags 36 to 39, and Belong1 to Belong4 below use tags 40 to 43. Both are
    /// fixed groups of four numbered scalars, like the Skill members.
    /// </summary>
    private int _Core1 = default(int);
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"Core1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Core1
    {
      get { return _Core1; }
      set { _Core1 = value; }
    }
    private int _Core2 = default(int);
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"Core2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Core2
    {
      get { return _Core2; }
      set { _Core2 = value; }
    }
    private int _Core3 = default(int);
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"Core3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Core3
    {
      get { return _Core3; }
      set { _Core3 = value; }
    }
    private int _Core4 = default(int);
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"Core4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Core4
    {
      get { return _Core4; }
      set { _Core4 = value; }
    }
    private int _Belong1 = default(int);
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"Belong1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Belong1
    {
      get { return _Belong1; }
      set { _Belong1 = value; }
    }
    private int _Belong2 = default(int);
    [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"Belong2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Belong2
    {
      get { return _Belong2; }
      set { _Belong2 = value; }
    }
    private int _Belong3 = default(int);
    [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"Belong3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Belong3
    {
      get { return _Belong3; }
      set { _Belong3 = value; }
    }
    private int _Belong4 = default(int);
    [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"Belong4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Belong4
    {
      get { return _Belong4; }
      set { _Belong4 = value; }
    }
    /// <summary>
    /// Starlimit at tag 44 is the last int before a block of optional strings running from tag 45
    /// to tag 50.
    /// </summary>
    private int _Starlimit = default(int);
    [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"Starlimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Starlimit
    {
      get { return _Starlimit; }
      set { _Starlimit = value; }
    }
    private string _Fate = string.Empty;
    [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"Fate", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string Fate
    {
      get { return _Fate; }
      set { _Fate = value; }
    }
    /// <summary>
    /// Speak1 to Speak3 are three separate optional strings at tags 46 to 48. An empty value is
    /// dropped on write, just as an absent value is.
    /// </summary>
    private string _Speak1 = string.Empty;
    [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"Speak1", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string Speak1
    {
      get { return _Speak1; }
      set { _Speak1 = value; }
    }
    private string _Speak2 = string.Empty;
    [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"Speak2", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string Speak2
    {
      get { return _Speak2; }
      set { _Speak2 = value; }
    }
    private string _Speak3 = string.Empty;
    [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name=@"Speak3", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string Speak3
    {
      get { return _Speak3; }
      set { _Speak3 = value; }
    }
    private string _Txt = string.Empty;
    [global::ProtoBuf.ProtoMember(49, IsRequired = false, Name=@"Txt", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string Txt
    {
      get { return _Txt; }
      set { _Txt = value; }
    }
    /// <summary>
    /// Role at tag 50 closes the string block. Its initializer and DefaultValue must stay paired,
    /// as with the other strings.
    /// </summary>
    private string _Role = string.Empty;
    [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"Role", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string Role
    {
      get { return _Role; }
      set { _Role = value; }
    }
    /// <summary>
    /// SignID and SoulID at tags 51 and 52 are plain optional ints. Nothing in this class ties them
    /// to any other member.
    /// </summary>
    private int _SignID = default(int);
    [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"SignID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int SignID
    {
      get { return _SignID; }
      set { _SignID = value; }
    }
    private int _SoulID = default(int);
    [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"SoulID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int SoulID
    {
      get { return _SoulID; }
      set { _SoulID = value; }
    }
    private int _RageLimit = default(int);
    [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"RageLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int RageLimit
    {
      get { return _RageLimit; }
      set { _RageLimit = value; }
    }
    private int _Size = default(int);
    [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name=@"Size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Size
    {
      get { return _Size; }
      set { _Size = value; }
    }
    /// <summary>
    /// SkillSize holds the highest tag in use, 55. Its key is (55 &lt;&lt; 3) | 0 = 440, encoded as
    /// 0xB8 0x03. Any member added later must take a number not used above, such as 56 or higher.
    /// </summary>
    private int _SkillSize = default(int);
    [global::ProtoBuf.ProtoMember(55, IsRequired = false, Name=@"SkillSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int SkillSize
    {
      get { return _SkillSize; }
      set { _SkillSize = value; }
    }
    /// <summary>
    /// extensionObject holds wire data for tags the class does not declare. It stays null until
    /// protobuf-net asks for it with createIfMissing set to true, which is how unrecognized fields
    /// are kept rather than dropped.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// This is an explicit interface implementation, so the method is reached only through
    /// IExtensible and not on a PBHeroItem reference. Passing the field by ref lets
    /// Extensible.GetExtensionObject create the extension and store it back into extensionObject
    /// when createIfMissing is true. With false it returns whatever is already stored, including
    /// null.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
