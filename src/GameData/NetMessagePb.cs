/*
 * Declares protobuf-net message contracts that carry game data as plain holders of ints, strings,
 * nested messages and lists, with no logic beyond storing values. The serializer finds each member
 * by its numeric ProtoMember tag, so the tags, not the C# names, are the wire contract. Container
 * messages such as UserSportReport, PBUserArena, PBUserHonourShoop, PBActivityLists,
 * PBInLandMonsterBJ and PBInLandStruct hold repeated lists of the smaller records, and
 * PBMonsterStruct and PBNewlbeLead hold nested messages by reference. Instances share no state,
 * and each keeps its own holder for fields whose tags it does not recognise. No call order is
 * needed, because decoding fills members in whatever tag order the stream has.
 */
namespace GameData
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OneUserSportReport")]
  public partial class OneUserSportReport : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The deserializer creates instances through this empty constructor, so every member starts at
    /// its initializer value before wire data overwrites it. A member whose tag is absent from the
    /// stream keeps that initial value.
    /// </summary>
    public OneUserSportReport() {}
    
    /// <summary>
    /// The initial value 0 matches the DefaultValue attribute, so protobuf-net skips writing 0. A
    /// reader therefore cannot tell "sent as 0" from "not sent", and both decode to 0.
    /// </summary>
    private int _m_iTime = default(int);
    /// <summary>
    /// TwosComplement makes this a plain varint. The key is (tag &lt;&lt; 3) | 0 = 0x08, so m_iTime
    /// = 300 encodes as 08 AC 02. A negative value always takes ten varint bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"m_iTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int m_iTime
    {
      get { return _m_iTime; }
      set { _m_iTime = value; }
    }
    /// <summary>
    /// Tag 2 with varint wire type gives the key byte 0x10. The property accepts any int and checks
    /// no range.
    /// </summary>
    private int _m_iResult = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"m_iResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int m_iResult
    {
      get { return _m_iResult; }
      set { _m_iResult = value; }
    }
    /// <summary>
    /// Although the name reads like an unsigned value, the member is a signed int encoded as a
    /// two's-complement varint. It therefore holds only int's range, and a negative value costs ten
    /// bytes on the wire.
    /// </summary>
    private int _m_uiRivalUin = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"m_uiRivalUin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int m_uiRivalUin
    {
      get { return _m_uiRivalUin; }
      set { _m_uiRivalUin = value; }
    }
    /// <summary>
    /// Starts as string.Empty, not null, so a decoded message without tag 4 reads back "", never
    /// null. Both "" and null are left out when writing.
    /// </summary>
    private string _m_iRivalName = string.Empty;
    /// <summary>
    /// Wire type 2: the key is 0x22, followed by a length and then the UTF-8 bytes. For example,
    /// "Ab" encodes as 22 02 41 62.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"m_iRivalName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string m_iRivalName
    {
      get { return _m_iRivalName; }
      set { _m_iRivalName = value; }
    }
    private int _m_iRivalResID = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"m_iRivalResID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int m_iRivalResID
    {
      get { return _m_iRivalResID; }
      set { _m_iRivalResID = value; }
    }
    private int _m_iRivalLv = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"m_iRivalLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int m_iRivalLv
    {
      get { return _m_iRivalLv; }
      set { _m_iRivalLv = value; }
    }
    /// <summary>
    /// The before and after values for the rival, and the matching pair at tags 9 and 10, are
    /// independent fields. No code here relates one to the other, and each is encoded on its own.
    /// </summary>
    private int _m_iRicalPreSportExp = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"m_iRicalPreSportExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int m_iRicalPreSportExp
    {
      get { return _m_iRicalPreSportExp; }
      set { _m_iRicalPreSportExp = value; }
    }
    private int _m_iRicalAftSportExp = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"m_iRicalAftSportExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int m_iRicalAftSportExp
    {
      get { return _m_iRicalAftSportExp; }
      set { _m_iRicalAftSportExp = value; }
    }
    private int _m_iPreSportExp = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"m_iPreSportExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int m_iPreSportExp
    {
      get { return _m_iPreSportExp; }
      set { _m_iPreSportExp = value; }
    }
    private int _m_iAftSportExp = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"m_iAftSportExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int m_iAftSportExp
    {
      get { return _m_iAftSportExp; }
      set { _m_iAftSportExp = value; }
    }
    /// <summary>
    /// Tag 11 gives the key 0x58. Any nonzero level round-trips as is, and 0 is omitted.
    /// </summary>
    private int _vip = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    /// <summary>
    /// Stores fields from the stream whose tags this class does not declare, so they survive a
    /// decode and re-encode. It stays null until protobuf-net asks for it with createIfMissing
    /// true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation that hands the field by ref to
    /// Extensible.GetExtensionObject, which creates the extension lazily and assigns it back into
    /// extensionObject.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"UserSportReport")]
  public partial class UserSportReport : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// The list is readonly with a get-only property, so protobuf-net adds decoded items into this
    /// same list. Decoding into an instance that already has items appends rather than replaces. An
    /// empty list writes nothing, so "empty" and "absent" look the same on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<OneUserSportReport> _onereport = new global::System.Collections.Generic.List<OneUserSportReport>();
    /// <summary>
    /// Each element is written as its own length-prefixed record under key 0x0A; the list is not
    /// packed. For example, three reports produce three separate 0A entries, each followed by its
    /// byte length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"onereport", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OneUserSportReport> onereport
    {
      get { return _onereport; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"PBUserSectionGift")]
  public partial class PBUserSectionGift : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// One gift entry of three ints. The class puts no constraint on their values, and any of them
    /// left at 0 is not written.
    /// </summary>
    public PBUserSectionGift() {}
    
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    /// <summary>
    /// Declared as an int rather than a bool, so any value round-trips unchanged. Only 0 is
    /// omitted, which makes it decode as 0.
    /// </summary>
    private int _isGain = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isGain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isGain
    {
      get { return _isGain; }
      set { _isGain = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"PBUserArena")]
  public partial class PBUserArena : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Holds two independent repeated lists. Nothing links an index in oneEnemy to the same index
    /// in oneGift, and either list may be empty while the other is not.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBUserArenaEnemy> _oneEnemy = new global::System.Collections.Generic.List<PBUserArenaEnemy>();
    [global::ProtoBuf.ProtoMember(1, Name=@"oneEnemy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBUserArenaEnemy> oneEnemy
    {
      get { return _oneEnemy; }
    }
  
    /// <summary>
    /// Tag 2 with wire type 2 gives the key 0x12 before each length-prefixed gift record. Like
    /// oneEnemy, decoding appends into the existing list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBUserSectionGift> _oneGift = new global::System.Collections.Generic.List<PBUserSectionGift>();
    [global::ProtoBuf.ProtoMember(2, Name=@"oneGift", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBUserSectionGift> oneGift
    {
      get { return _oneGift; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"PBUserOneHonourGoods")]
  public partial class PBUserOneHonourGoods : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// One shop entry. Its three ints map to tags 1 to 3 with the keys 0x08, 0x10 and 0x18.
    /// </summary>
    public PBUserOneHonourGoods() {}
    
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _gainNum = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gainNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gainNum
    {
      get { return _gainNum; }
      set { _gainNum = value; }
    }
    /// <summary>
    /// Stored as an int with no unit enforced here. A value of 0 is skipped when writing and reads
    /// back as 0.
    /// </summary>
    private int _cdTime = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cdTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cdTime
    {
      get { return _cdTime; }
      set { _cdTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"PBUserHonourShoop")]
  public partial class PBUserHonourShoop : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Only wrapper around a repeated list of goods. An empty shop serializes to zero bytes, apart
    /// from any preserved extension data.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBUserOneHonourGoods> _oneHonourGoods = new global::System.Collections.Generic.List<PBUserOneHonourGoods>();
    [global::ProtoBuf.ProtoMember(1, Name=@"oneHonourGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBUserOneHonourGoods> oneHonourGoods
    {
      get { return _oneHonourGoods; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"PBStarTreeStruct")]
  public partial class PBStarTreeStruct : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Eight independent int fields with tags 1 to 8. Every key fits in one byte (0x08 to 0x40)
    /// because all the tags are below 16.
    /// </summary>
    public PBStarTreeStruct() {}
    
    private int _taskItemid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taskItemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int taskItemid
    {
      get { return _taskItemid; }
      set { _taskItemid = value; }
    }
    private int _taskOrder = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"taskOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int taskOrder
    {
      get { return _taskOrder; }
      set { _taskOrder = value; }
    }
    /// <summary>
    /// The cooldown and passed-time pairs for the pick and task values are kept as raw ints. No
    /// code here derives a remaining time from them.
    /// </summary>
    private int _pickcd = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pickcd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pickcd
    {
      get { return _pickcd; }
      set { _pickcd = value; }
    }
    private int _pickPassTime = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pickPassTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pickPassTime
    {
      get { return _pickPassTime; }
      set { _pickPassTime = value; }
    }
    private int _taskcd = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"taskcd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int taskcd
    {
      get { return _taskcd; }
      set { _taskcd = value; }
    }
    private int _taskPassTime = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"taskPassTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int taskPassTime
    {
      get { return _taskPassTime; }
      set { _taskPassTime = value; }
    }
    /// <summary>
    /// Tag 7 gives the key 0x38. The stored value is not clamped or checked against any level
    /// table.
    /// </summary>
    private int _currentExp = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"currentExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currentExp
    {
      get { return _currentExp; }
      set { _currentExp = value; }
    }
    /// <summary>
    /// Tag 8 gives the key 0x40. This is a plain counter that the class never increments itself.
    /// </summary>
    private int _pickFinishTimes = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"pickFinishTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pickFinishTimes
    {
      get { return _pickFinishTimes; }
      set { _pickFinishTimes = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"PBActivityStruct")]
  public partial class PBActivityStruct : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An id with an int flag. Being an int, the flag can carry values other than 0 and 1, and they
    /// round-trip unchanged.
    /// </summary>
    public PBActivityStruct() {}
    
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _isHasActivity = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isHasActivity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isHasActivity
    {
      get { return _isHasActivity; }
      set { _isHasActivity = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"PBActivityLists")]
  public partial class PBActivityLists : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// A repeated list of PBActivityStruct under key 0x0A. Duplicate ids are neither rejected nor
    /// merged; each entry is kept in stream order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBActivityStruct> _activityStruct = new global::System.Collections.Generic.List<PBActivityStruct>();
    [global::ProtoBuf.ProtoMember(1, Name=@"activityStruct", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBActivityStruct> activityStruct
    {
      get { return _activityStruct; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"PBMonsterStruct")]
  public partial class PBMonsterStruct : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Pairs a nested monster message with an int position.
    /// </summary>
    public PBMonsterStruct() {}
    
    /// <summary>
    /// Defaults to null, so a stream without tag 1 leaves it null and readers must check before
    /// dereferencing. A non-null but empty monster is still written, as 0A 00.
    /// </summary>
    private PBMonsterProperty _monster = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBMonsterProperty monster
    {
      get { return _monster; }
      set { _monster = value; }
    }
    /// <summary>
    /// Tag 2 gives the key 0x10. A position of 0 is not written.
    /// </summary>
    private int _pos = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"PBInLandMonsterBJ")]
  public partial class PBInLandMonsterBJ : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Capital-letter names are kept exactly as declared. Decoding appends PBMonsterStruct entries
    /// under key 0x0A in the order they appear in the stream.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBMonsterStruct> _InLandMonsterList = new global::System.Collections.Generic.List<PBMonsterStruct>();
    [global::ProtoBuf.ProtoMember(1, Name=@"InLandMonsterList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBMonsterStruct> InLandMonsterList
    {
      get { return _InLandMonsterList; }
    }
  
    /// <summary>
    /// The string id starts as string.Empty. Under key 0x12 it is written only when non-empty, so a
    /// missing id decodes as "".
    /// </summary>
    private string _BattleBJId = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"BattleBJId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string BattleBJId
    {
      get { return _BattleBJId; }
      set { _BattleBJId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"PBInLandStruct")]
  public partial class PBInLandStruct : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A large flat record: three repeated lists plus about twenty int fields. Tags run from 1 to
    /// 23 without gaps.
    /// </summary>
    public PBInLandStruct() {}
    
    private int _oldMax = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"oldMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int oldMax
    {
      get { return _oldMax; }
      set { _oldMax = value; }
    }
    private int _battleTimes = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"battleTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battleTimes
    {
      get { return _battleTimes; }
      set { _battleTimes = value; }
    }
    /// <summary>
    /// The three lists share the PBInLandMonsterBJ element type and differ only by tag (3, 4 and
    /// 5). Decoding routes each entry by its tag, so swapping tag numbers would move data between
    /// the lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBInLandMonsterBJ> _InlandMonsterList1 = new global::System.Collections.Generic.List<PBInLandMonsterBJ>();
    [global::ProtoBuf.ProtoMember(3, Name=@"InlandMonsterList1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBInLandMonsterBJ> InlandMonsterList1
    {
      get { return _InlandMonsterList1; }
    }
  
    /// <summary>
    /// Tag 4 gives the key 0x22 for each element. This list is filled independently of
    /// InlandMonsterList1 and InlandMonsterList3.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBInLandMonsterBJ> _InlandMonsterList2 = new global::System.Collections.Generic.List<PBInLandMonsterBJ>();
    [global::ProtoBuf.ProtoMember(4, Name=@"InlandMonsterList2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBInLandMonsterBJ> InlandMonsterList2
    {
      get { return _InlandMonsterList2; }
    }
  
    /// <summary>
    /// Tag 5 gives the key 0x2A for each element. Interleaved entries from the three lists in one
    /// stream still end up in the right list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBInLandMonsterBJ> _InlandMonsterList3 = new global::System.Collections.Generic.List<PBInLandMonsterBJ>();
    [global::ProtoBuf.ProtoMember(5, Name=@"InlandMonsterList3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBInLandMonsterBJ> InlandMonsterList3
    {
      get { return _InlandMonsterList3; }
    }
  
    /// <summary>
    /// Tag 6 gives the key 0x30. It is a plain int that the class does not keep within any range.
    /// </summary>
    private int _currentShut = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"currentShut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currentShut
    {
      get { return _currentShut; }
      set { _currentShut = value; }
    }
    /// <summary>
    /// The count fields at tags 7 to 9 and the id fields at tags 10 to 12 are separate values. No
    /// code here ties a count to its id.
    /// </summary>
    private int _GetBronzeNum = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"GetBronzeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int GetBronzeNum
    {
      get { return _GetBronzeNum; }
      set { _GetBronzeNum = value; }
    }
    private int _GetGoldNum = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"GetGoldNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int GetGoldNum
    {
      get { return _GetGoldNum; }
      set { _GetGoldNum = value; }
    }
    private int _GetDiamondNum = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"GetDiamondNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int GetDiamondNum
    {
      get { return _GetDiamondNum; }
      set { _GetDiamondNum = value; }
    }
    private int _bronzeID = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"bronzeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bronzeID
    {
      get { return _bronzeID; }
      set { _bronzeID = value; }
    }
    private int _goldID = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"goldID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goldID
    {
      get { return _goldID; }
      set { _goldID = value; }
    }
    private int _diamondID = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"diamondID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamondID
    {
      get { return _diamondID; }
      set { _diamondID = value; }
    }
    private int _getGridNum = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"getGridNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int getGridNum
    {
      get { return _getGridNum; }
      set { _getGridNum = value; }
    }
    /// <summary>
    /// Tag 14 gives the key 0x70. Together with teaturePassTime at tag 15, this is the last field
    /// whose key fits in a single byte.
    /// </summary>
    private int _teatureCDTime = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"teatureCDTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int teatureCDTime
    {
      get { return _teatureCDTime; }
      set { _teatureCDTime = value; }
    }
    private int _teaturePassTime = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"teaturePassTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int teaturePassTime
    {
      get { return _teaturePassTime; }
      set { _teaturePassTime = value; }
    }
    /// <summary>
    /// From tag 16 onward the key needs two bytes. For example, (16 &lt;&lt; 3) | 0 = 128 encodes
    /// as 80 01, so battleTime1 = 5 is written as 80 01 05.
    /// </summary>
    private int _battleTime1 = default(int);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"battleTime1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battleTime1
    {
      get { return _battleTime1; }
      set { _battleTime1 = value; }
    }
    /// <summary>
    /// Tag 17 gives the key 136, written as 88 01. The three battleTime fields are independent
    /// ints.
    /// </summary>
    private int _battleTime2 = default(int);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"battleTime2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battleTime2
    {
      get { return _battleTime2; }
      set { _battleTime2 = value; }
    }
    private int _battleTime3 = default(int);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"battleTime3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battleTime3
    {
      get { return _battleTime3; }
      set { _battleTime3 = value; }
    }
    /// <summary>
    /// Tag 19 gives the key 152, written as 98 01. The costPhy fields at tags 19 to 21 are stored
    /// with no link to currrentCostPhy.
    /// </summary>
    private int _costPhy1 = default(int);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"costPhy1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int costPhy1
    {
      get { return _costPhy1; }
      set { _costPhy1 = value; }
    }
    private int _costPhy2 = default(int);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"costPhy2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int costPhy2
    {
      get { return _costPhy2; }
      set { _costPhy2 = value; }
    }
    private int _costPhy3 = default(int);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"costPhy3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int costPhy3
    {
      get { return _costPhy3; }
      set { _costPhy3 = value; }
    }
    /// <summary>
    /// The property name is spelled with three r's and must be used as declared. Tag 22 gives the
    /// key B0 01.
    /// </summary>
    private int _currrentCostPhy = default(int);
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"currrentCostPhy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currrentCostPhy
    {
      get { return _currrentCostPhy; }
      set { _currrentCostPhy = value; }
    }
    /// <summary>
    /// Tag 23 gives the key B8 01. This is a field separate from GetDiamondNum at tag 9; each is
    /// decoded on its own, and neither updates the other.
    /// </summary>
    private int _GetDiaNum = default(int);
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"GetDiaNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int GetDiaNum
    {
      get { return _GetDiaNum; }
      set { _GetDiaNum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"PBNewlbeLead")]
  public partial class PBNewlbeLead : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds an int flag, two nested messages that are null by default, and a current id.
    /// </summary>
    public PBNewlbeLead() {}
    
    private int _isNewlbeLead = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isNewlbeLead", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isNewlbeLead
    {
      get { return _isNewlbeLead; }
      set { _isNewlbeLead = value; }
    }
    /// <summary>
    /// Left null when tag 2 is absent, so callers must check it before use. If set, it is written
    /// as a length-prefixed submessage under key 0x12.
    /// </summary>
    private PBHeroListStruct _hero = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBHeroListStruct hero
    {
      get { return _hero; }
      set { _hero = value; }
    }
    /// <summary>
    /// Same null rules as hero. Under key 0x1A, a non-null equip is written even if all its own
    /// fields are defaults.
    /// </summary>
    private PBEquipListStruct _equip = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBEquipListStruct equip
    {
      get { return _equip; }
      set { _equip = value; }
    }
    /// <summary>
    /// Tag 4 gives the key 0x20. Setting currentID does not check it against the hero or equip
    /// members.
    /// </summary>
    private int _currentID = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"currentID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currentID
    {
      get { return _currentID; }
      set { _currentID = value; }
    }
    /// <summary>
    /// Per-instance storage for unknown tags, like the one in each class above, so fields unknown
    /// to this class are not dropped on a round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
