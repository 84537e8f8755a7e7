/*
 * Declares protobuf-net message contracts: each class is a mutable record of int or string
 * properties, each bound to a fixed wire tag, plus a slot that keeps fields the class does not
 * declare. To write, a caller fills the properties and passes the object to protobuf-net, which
 * writes each field whose value differs from its declared default as a tag followed by the value.
 * To read, protobuf-net creates the object through its empty constructor and assigns values by tag
 * number. Nesting is the only link between the types: LandWarOneMonsterInfo holds OneMonsterInfo
 * items, ChipRobInfo holds ChipRobItemInfo items and OneChipList holds ChipRobMonsterInfo items.
 * The classes hold no static or shared state and need no particular call order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
                
namespace lolprotocol {              
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StarTreeInfo")]
  public partial class StarTreeInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net needs this parameterless constructor to create an instance before it reads
    /// fields into it. Every int starts at 0, which is also each field's DefaultValue, so a freshly
    /// built StarTreeInfo serializes to zero bytes.
    /// </summary>
    public StarTreeInfo() {}
    
    /// <summary>
    /// The backing value starts at 0. Because 0 matches the DefaultValue below, a 0 is not written,
    /// and a reader that finds no tag 1 also gets 0. The wire therefore cannot tell "never set"
    /// apart from "set to 0".
    /// </summary>
    private int _treeexp;
    /// <summary>
    /// Tag 1 is the field's identity on the wire, and the Name only labels it in schema output.
    /// Changing the number breaks exchange with existing data, while renaming the property does
    /// not. The key byte is (1 &lt;&lt; 3) | 0 = 0x08, so treeexp = 150 is written as 08 96 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"treeexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int treeexp
    {
      get { return _treeexp; }
      set { _treeexp = value; }
    }

    private int _picktimes;
    /// <summary>
    /// The key byte for tag 2 is (2 &lt;&lt; 3) | 0 = 0x10. TwosComplement writes the plain varint
    /// of the int, so picktimes = 5 becomes 10 05. A negative value is sign-extended to 64 bits and
    /// takes ten bytes, so picktimes = -1 costs eleven bytes with its key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"picktimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int picktimes
    {
      get { return _picktimes; }
      set { _picktimes = value; }
    }

    private int _pickcd;
    /// <summary>
    /// Tag numbers must stay unique within one contract. If tags 3 and 4 were swapped, an older
    /// reader would put pickcd's value into questcd without raising any error.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pickcd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pickcd
    {
      get { return _pickcd; }
      set { _pickcd = value; }
    }

    private int _questcd;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"questcd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int questcd
    {
      get { return _questcd; }
      set { _questcd = value; }
    }

    private int _questid;
    /// <summary>
    /// questid, tag 5, follows the same rule as the fields above: it holds any 32-bit int, and a
    /// value of 0 is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"questid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int questid
    {
      get { return _questid; }
      set { _questid = value; }
    }

    private int _needitemid;
    /// <summary>
    /// needitemid is the highest tag in StarTreeInfo. A new field should take tag 7 or above so
    /// that older readers pass it on as unknown data instead of misreading it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"needitemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int needitemid
    {
      get { return _needitemid; }
      set { _needitemid = value; }
    }
    /// <summary>
    /// This slot stays null until protobuf-net meets a tag this class does not declare, or until
    /// something asks for the extension with creation enabled. It keeps those unknown fields so
    /// they can be written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This explicit IExtensible member forwards to Extensible.GetExtensionObject, passing the
    /// field by ref. With createIfMissing true, that call creates the extension store and saves it
    /// into extensionObject. With false, it returns what already exists, which can be null. Through
    /// this slot, fields from a newer schema survive a read followed by a write.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"LandWarInfo")]
  public partial class LandWarInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// LandWarInfo carries four independent int fields and no nested messages. The empty
    /// constructor leaves all four at 0, which again serializes to nothing.
    /// </summary>
    public LandWarInfo() {}
    
    private int _warnum;
    /// <summary>
    /// The key byte is 0x08, and warnum = 3 is written as 08 03. Each int is a signed 32-bit value,
    /// so the wire cannot carry a value outside the int range into this property.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"warnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int warnum
    {
      get { return _warnum; }
      set { _warnum = value; }
    }

    private int _nowplannum;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"nowplannum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nowplannum
    {
      get { return _nowplannum; }
      set { _nowplannum = value; }
    }

    /// <summary>
    /// maxhisplannum uses tag 3. Nothing in this class links it to nowplannum: the setter accepts
    /// any int, and no ordering between the two values is checked.
    /// </summary>
    private int _maxhisplannum;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"maxhisplannum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxhisplannum
    {
      get { return _maxhisplannum; }
      set { _maxhisplannum = value; }
    }

    /// <summary>
    /// The property name keeps its mixed case, and the attribute's Name matches it exactly. The
    /// binary form uses only tag 4, with key byte 0x20.
    /// </summary>
    private int _lastflushTime;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"lastflushTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lastflushTime
    {
      get { return _lastflushTime; }
      set { _lastflushTime = value; }
    }
    /// <summary>
    /// This is the same unknown-field slot as in StarTreeInfo. Each instance owns its own slot, so
    /// unknown data read into one LandWarInfo never appears on another.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"OneMonsterInfo")]
  public partial class OneMonsterInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// OneMonsterInfo wraps a single int. With monsterid left at 0, the message body is empty, yet
    /// as a list element it is still written as a zero-length entry.
    /// </summary>
    public OneMonsterInfo() {}
    
    private int _monsterid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"monsterid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int monsterid
    {
      get { return _monsterid; }
      set { _monsterid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"LandWarOneMonsterInfo")]
  public partial class LandWarOneMonsterInfo : global::ProtoBuf.IExtensible
  {
    public LandWarOneMonsterInfo() {}
    
    /// <summary>
    /// The list is created once and is readonly, with a getter only. During a read, protobuf-net
    /// therefore appends decoded items to this same instance rather than replacing it. Reading into
    /// an existing object adds to whatever it already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<OneMonsterInfo> _oneinfo = new global::System.Collections.Generic.List<OneMonsterInfo>();
    /// <summary>
    /// A repeated field has no IsRequired or DefaultValue. Each element is written as its own
    /// length-prefixed sub-message with key byte (1 &lt;&lt; 3) | 2 = 0x0A, in list order. An empty
    /// list writes nothing and reads back as an empty list, not null. Duplicate items are kept.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"oneinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OneMonsterInfo> oneinfo
    {
      get { return _oneinfo; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ChipRobItemInfo")]
  public partial class ChipRobItemInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// ChipRobItemInfo is the element type of ChipRobInfo.robiteminfo. Each element is a separate
    /// message with its own four fields and its own unknown-field slot.
    /// </summary>
    public ChipRobItemInfo() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// comnum, tag 2, is an ordinary int. No check ties it to id or to any other field.
    /// </summary>
    private int _comnum;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"comnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int comnum
    {
      get { return _comnum; }
      set { _comnum = value; }
    }

    /// <summary>
    /// flag is an int rather than a bool, so any 32-bit value passes through unchanged. A value of
    /// 0 is not written at all.
    /// </summary>
    private int _flag;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int flag
    {
      get { return _flag; }
      set { _flag = value; }
    }

    /// <summary>
    /// lastcleantime, tag 4, is the last field of ChipRobItemInfo. Like the others, it is 0 when
    /// absent from the input.
    /// </summary>
    private int _lastcleantime;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"lastcleantime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lastcleantime
    {
      get { return _lastcleantime; }
      set { _lastcleantime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ChipRobInfo")]
  public partial class ChipRobInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// ChipRobInfo mixes five scalar ints with one repeated message field. The empty constructor
    /// leaves the ints at 0 and the list empty.
    /// </summary>
    public ChipRobInfo() {}
    
    private int _robpoint;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"robpoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int robpoint
    {
      get { return _robpoint; }
      set { _robpoint = value; }
    }

    /// <summary>
    /// nowrobcount is kept apart from robiteminfo. The code does not keep it equal to
    /// robiteminfo.Count, so the two can disagree.
    /// </summary>
    private int _nowrobcount;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"nowrobcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nowrobcount
    {
      get { return _nowrobcount; }
      set { _nowrobcount = value; }
    }

    /// <summary>
    /// The list sits at tag 3, between scalar tags 2 and 4. Tag order in the class does not matter
    /// on the wire. Each item is written with key byte (3 &lt;&lt; 3) | 2 = 0x1A and a length
    /// prefix. If the items arrive interleaved with other fields, the readonly list still collects
    /// all of them in arrival order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChipRobItemInfo> _robiteminfo = new global::System.Collections.Generic.List<ChipRobItemInfo>();
    [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"robiteminfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChipRobItemInfo> robiteminfo
    {
      get { return _robiteminfo; }
    }

    /// <summary>
    /// comitemid continues the scalar run at tag 4, so the list does not shift the numbering of
    /// later fields.
    /// </summary>
    private int _comitemid;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"comitemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int comitemid
    {
      get { return _comitemid; }
      set { _comitemid = value; }
    }

    private int _leftcount;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"leftcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leftcount
    {
      get { return _leftcount; }
      set { _leftcount = value; }
    }

    /// <summary>
    /// lefttime is the final tag, 6. It accepts any int, including negatives, which take ten bytes
    /// each on the wire.
    /// </summary>
    private int _lefttime;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"lefttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lefttime
    {
      get { return _lefttime; }
      set { _lefttime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ChipRobMonsterInfo")]
  public partial class ChipRobMonsterInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// ChipRobMonsterInfo is the element type of OneChipList.info. It holds three independent ints.
    /// </summary>
    public ChipRobMonsterInfo() {}
    
    /// <summary>
    /// The spelling monsrtid is the property name and also the schema Name. Only tag 1 reaches the
    /// bytes, so code and the wire agree whatever the name says.
    /// </summary>
    private int _monsrtid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"monsrtid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int monsrtid
    {
      get { return _monsrtid; }
      set { _monsrtid = value; }
    }

    private int _monsterlv;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"monsterlv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int monsterlv
    {
      get { return _monsterlv; }
      set { _monsterlv = value; }
    }

    /// <summary>
    /// pos, tag 3, has key byte 0x18. The setter accepts any int, with no range check.
    /// </summary>
    private int _pos;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"OneChipList")]
  public partial class OneChipList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// OneChipList combines a string, four ints and a list of ChipRobMonsterInfo.
    /// </summary>
    public OneChipList() {}
    
    /// <summary>
    /// The string starts as "", so reading code never sees null for a message that lacks tag 1.
    /// Because DefaultValue is "", an empty name is not written. A non-empty name is written as
    /// length-prefixed UTF-8: "ab" becomes 0A 02 61 62.
    /// </summary>
    private string _playername = "";
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"playername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playername
    {
      get { return _playername; }
      set { _playername = value; }
    }

    /// <summary>
    /// lv is an ordinary int field, written only when it is not 0.
    /// </summary>
    private int _lv;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }

    private int _combat;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"combat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int combat
    {
      get { return _combat; }
      set { _combat = value; }
    }

    private int _image;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"image", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int image
    {
      get { return _image; }
      set { _image = value; }
    }

    /// <summary>
    /// num is not tied to info.Count. The setter takes any int, and nothing keeps the two in step.
    /// </summary>
    private int _num;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }

    /// <summary>
    /// The key byte is (6 &lt;&lt; 3) | 2 = 0x32. Three monsters in this list are written as three
    /// separate 0x32 entries, each followed by its own length and body.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChipRobMonsterInfo> _info = new global::System.Collections.Generic.List<ChipRobMonsterInfo>();
    [global::ProtoBuf.ProtoMemberAttribute(6, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChipRobMonsterInfo> info
    {
      get { return _info; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"OneTavernReward")]
  public partial class OneTavernReward : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// OneTavernReward holds five flat int fields and no nested messages.
    /// </summary>
    public OneTavernReward() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _itemid;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }

    private int _cdtime;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"cdtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cdtime
    {
      get { return _cdtime; }
      set { _cdtime = value; }
    }

    /// <summary>
    /// type is a regular int property at tag 4. Any value is accepted, and 0 is not written.
    /// </summary>
    private int _type;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// reward, tag 5, is the last field of OneTavernReward and follows the same default rules.
    /// </summary>
    private int _reward;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reward
    {
      get { return _reward; }
      set { _reward = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"OneMine")]
  public partial class OneMine : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// OneMine carries three ints. A mine whose id, cd and status are all 0 serializes to an empty
    /// body.
    /// </summary>
    public OneMine() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _cd;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cd
    {
      get { return _cd; }
      set { _cd = value; }
    }

    /// <summary>
    /// status is a plain int, and the setter does no checking of its value.
    /// </summary>
    private int _status;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"OneWarReport")]
  public partial class OneWarReport : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// OneWarReport is flat: six ints and one string spread across tags 1 to 7.
    /// </summary>
    public OneWarReport() {}
    
    private int _mineid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"mineid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mineid
    {
      get { return _mineid; }
      set { _mineid = value; }
    }

    private int _itemid;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }

    private int _num;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }

    /// <summary>
    /// wartime is a 32-bit signed int and cannot hold values outside that range.
    /// </summary>
    private int _wartime;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"wartime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wartime
    {
      get { return _wartime; }
      set { _wartime = value; }
    }

    /// <summary>
    /// The string field sits at tag 5, among int tags. Its key byte is (5 &lt;&lt; 3) | 2 = 0x2A,
    /// and as with other string fields, an empty value is not written.
    /// </summary>
    private string _playername = "";
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"playername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playername
    {
      get { return _playername; }
      set { _playername = value; }
    }

    /// <summary>
    /// The name uidber is used as it stands. Its tag, 6, gives key byte 0x30.
    /// </summary>
    private int _uidber;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"uidber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uidber
    {
      get { return _uidber; }
      set { _uidber = value; }
    }

    /// <summary>
    /// combat, tag 7, reuses a name that also appears in OneChipList. The two are unrelated fields
    /// in separate messages and share nothing.
    /// </summary>
    private int _combat;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"combat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int combat
    {
      get { return _combat; }
      set { _combat = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"OneMinePlayer")]
  public partial class OneMinePlayer : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// OneMinePlayer holds one string and four ints. Its tag numbering differs from
    /// OneSportPlayer's even where the two classes share a field name.
    /// </summary>
    public OneMinePlayer() {}

    /// <summary>
    /// uin is a signed 32-bit int. A value above int.MaxValue cannot be stored here, and a negative
    /// value takes ten bytes on the wire.
    /// </summary>
    private int _uin;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uin
    {
      get { return _uin; }
      set { _uin = value; }
    }

    /// <summary>
    /// This is tag 2 here, while playername is tag 1 in OneChipList. Each contract numbers its own
    /// fields.
    /// </summary>
    private string _playername = "";
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"playername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playername
    {
      get { return _playername; }
      set { _playername = value; }
    }

    private int _lv;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }

    private int _mineid;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"mineid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mineid
    {
      get { return _mineid; }
      set { _mineid = value; }
    }

    /// <summary>
    /// cav, tag 5, is written only when non-zero.
    /// </summary>
    private int _cav;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"cav", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cav
    {
      get { return _cav; }
      set { _cav = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"OneSportPlayer")]
  public partial class OneSportPlayer : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// OneSportPlayer is the largest flat contract here: one string and ten ints spread across
    /// eleven tags.
    /// </summary>
    public OneSportPlayer() {}

    private int _uin;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uin
    {
      get { return _uin; }
      set { _uin = value; }
    }

    private string _playername = "";
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"playername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playername
    {
      get { return _playername; }
      set { _playername = value; }
    }

    private int _lv;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }

    private int _heroid;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroid
    {
      get { return _heroid; }
      set { _heroid = value; }
    }

    private int _cav;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"cav", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cav
    {
      get { return _cav; }
      set { _cav = value; }
    }

    /// <summary>
    /// No relation between alltimes and wintimes is checked. The setters accept wintimes larger
    /// than alltimes.
    /// </summary>
    private int _alltimes;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"alltimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int alltimes
    {
      get { return _alltimes; }
      set { _alltimes = value; }
    }

    private int _wintimes;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"wintimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wintimes
    {
      get { return _wintimes; }
      set { _wintimes = value; }
    }

    private int _sportexp;
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"sportexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sportexp
    {
      get { return _sportexp; }
      set { _sportexp = value; }
    }

    /// <summary>
    /// rank is a plain int. The class does not require ranks to be unique or ordered across
    /// players.
    /// </summary>
    private int _rank;
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }

    /// <summary>
    /// The key byte is (10 &lt;&lt; 3) | 0 = 0x50. Tags up to 15 fit in one key byte; tag 16 and
    /// higher need two.
    /// </summary>
    private int _resid;
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"resid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int resid
    {
      get { return _resid; }
      set { _resid = value; }
    }

    /// <summary>
    /// viplv, tag 11, has key byte 0x58.
    /// </summary>
    private int _viplv;
    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"viplv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int viplv
    {
      get { return _viplv; }
      set { _viplv = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"SportBase")]
  public partial class SportBase : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// SportBase holds five ints and no nested messages.
    /// </summary>
    public SportBase() {}

    private int _honor;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int honor
    {
      get { return _honor; }
      set { _honor = value; }
    }

    /// <summary>
    /// This sportexp is separate from OneSportPlayer.sportexp. The code does not keep the two in
    /// sync.
    /// </summary>
    private int _sportexp;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"sportexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sportexp
    {
      get { return _sportexp; }
      set { _sportexp = value; }
    }

    private int _battletimes;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"battletimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battletimes
    {
      get { return _battletimes; }
      set { _battletimes = value; }
    }

    /// <summary>
    /// addtimes is an ordinary int. The code does not combine it with battletimes.
    /// </summary>
    private int _addtimes;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"addtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int addtimes
    {
      get { return _addtimes; }
      set { _addtimes = value; }
    }

    /// <summary>
    /// honorstatus is a plain int, so any status code passes through unchanged.
    /// </summary>
    private int _honorstatus;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"honorstatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int honorstatus
    {
      get { return _honorstatus; }
      set { _honorstatus = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"OneSportGift")]
  public partial class OneSportGift : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// OneSportGift is the smallest two-field contract in this set.
    /// </summary>
    public OneSportGift() {}

    private int _status;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }

    /// <summary>
    /// num defaults to 0, and a 0 is not written. A gift with status 0 and num 0 serializes to an
    /// empty body.
    /// </summary>
    private int _num;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    /// <summary>
    /// Each message here keeps its own unknown-field slot, so data from a newer schema is preserved
    /// per object and written back when that object is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
