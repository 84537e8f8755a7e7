/*
 * Declares protobuf-net message contracts whose int fields and nested lists are written to and
 * read from the protocol buffer wire format. Battle holds a list of OneBattle, each OneBattle
 * holds a list of OneBattleType, and each of those holds a list of OneAttack. HeroAltar holds a
 * list of OneHeroAltar, and OneHero holds a list of OneSkill. A field's identity on the wire is
 * its ProtoMember tag number, not its property name or its place in the source. Every class keeps
 * an extension object, so fields it does not declare are kept when a message is read and then
 * written back.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace lolprotocol
{

  /// <summary>
  /// The largest contract here uses tags 1 to 32. Tags 1 to 15 fit a one-byte field key, and tags
  /// 16 and up need two bytes. For example, tag 16 as a varint has key (16&lt;&lt;3)|0 = 128, which
  /// is encoded as 0x80 0x01, while tag 1 has key 8 and takes one byte. The Name given in
  /// ProtoContract is the message name used for schema purposes. The Serializable attribute belongs
  /// to .NET runtime serialization and does not change the protobuf encoding.
  /// </summary>
  [Serializable, ProtoContract(Name=@"OneHero")]
  public class OneHero : IExtensible
  {
    /// <summary>
    /// protobuf-net creates instances through this parameterless constructor, so field initializers
    /// such as the skill list run first, and the list is present before any data is read into it.
    /// </summary>
    public OneHero() {}
    
    private int _id;
    /// <summary>
    /// DefaultValue(0) tells protobuf-net to leave the member out when its value equals 0. A reader
    /// that finds no id therefore sees 0, and a stored 0 cannot be told apart from a field that was
    /// never sent. This holds for every int member in the file. TwosComplement encodes the int as a
    /// plain varint: 1 takes one byte, but -1 takes ten. Changing the DataFormat to ZigZag would
    /// change the bytes and break readers that use the current format.
    /// </summary>
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _itemid;
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    private int _lv;
    [DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"lv", DataFormat = DataFormat.TwosComplement)]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }
    private int _exp;
    [DefaultValue(default(int))]
    [ProtoMember(4, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private int _starlv;
    [DefaultValue(default(int))]
    [ProtoMember(5, IsRequired = false, Name=@"starlv", DataFormat = DataFormat.TwosComplement)]
    public int starlv
    {
      get { return _starlv; }
      set { _starlv = value; }
    }
    private int _starexp;
    [DefaultValue(default(int))]
    [ProtoMember(6, IsRequired = false, Name=@"starexp", DataFormat = DataFormat.TwosComplement)]
    public int starexp
    {
      get { return _starexp; }
      set { _starexp = value; }
    }
    /// <summary>
    /// equip1 to equip6 use tags 7 to 12. Readers match fields by these numbers, so renumbering or
    /// reusing a tag makes existing data decode into the wrong member.
    /// </summary>
    private int _equip1;
    [DefaultValue(default(int))]
    [ProtoMember(7, IsRequired = false, Name=@"equip1", DataFormat = DataFormat.TwosComplement)]
    public int equip1
    {
      get { return _equip1; }
      set { _equip1 = value; }
    }
    private int _equip2;
    [DefaultValue(default(int))]
    [ProtoMember(8, IsRequired = false, Name=@"equip2", DataFormat = DataFormat.TwosComplement)]
    public int equip2
    {
      get { return _equip2; }
      set { _equip2 = value; }
    }
    private int _equip3;
    [DefaultValue(default(int))]
    [ProtoMember(9, IsRequired = false, Name=@"equip3", DataFormat = DataFormat.TwosComplement)]
    public int equip3
    {
      get { return _equip3; }
      set { _equip3 = value; }
    }
    private int _equip4;
    [DefaultValue(default(int))]
    [ProtoMember(10, IsRequired = false, Name=@"equip4", DataFormat = DataFormat.TwosComplement)]
    public int equip4
    {
      get { return _equip4; }
      set { _equip4 = value; }
    }
    private int _equip5;
    [DefaultValue(default(int))]
    [ProtoMember(11, IsRequired = false, Name=@"equip5", DataFormat = DataFormat.TwosComplement)]
    public int equip5
    {
      get { return _equip5; }
      set { _equip5 = value; }
    }
    private int _equip6;
    [DefaultValue(default(int))]
    [ProtoMember(12, IsRequired = false, Name=@"equip6", DataFormat = DataFormat.TwosComplement)]
    public int equip6
    {
      get { return _equip6; }
      set { _equip6 = value; }
    }
    private int _skill1;
    [DefaultValue(default(int))]
    [ProtoMember(13, IsRequired = false, Name=@"skill1", DataFormat = DataFormat.TwosComplement)]
    public int skill1
    {
      get { return _skill1; }
      set { _skill1 = value; }
    }
    private int _skill2;
    [DefaultValue(default(int))]
    [ProtoMember(14, IsRequired = false, Name=@"skill2", DataFormat = DataFormat.TwosComplement)]
    public int skill2
    {
      get { return _skill2; }
      set { _skill2 = value; }
    }
    private int _skill3;
    [DefaultValue(default(int))]
    [ProtoMember(15, IsRequired = false, Name=@"skill3", DataFormat = DataFormat.TwosComplement)]
    public int skill3
    {
      get { return _skill3; }
      set { _skill3 = value; }
    }
    /// <summary>
    /// skill4 uses tag 16, the first member in this message whose field key takes two bytes instead
    /// of one.
    /// </summary>
    private int _skill4;
    [DefaultValue(default(int))]
    [ProtoMember(16, IsRequired = false, Name=@"skill4", DataFormat = DataFormat.TwosComplement)]
    public int skill4
    {
      get { return _skill4; }
      set { _skill4 = value; }
    }
    /// <summary>
    /// core1 to core4 and belong1 to belong4 continue with tags 17 to 24, so each of these fields
    /// costs one byte more in its key than the low-numbered members.
    /// </summary>
    private int _core1;
    [DefaultValue(default(int))]
    [ProtoMember(17, IsRequired = false, Name=@"core1", DataFormat = DataFormat.TwosComplement)]
    public int core1
    {
      get { return _core1; }
      set { _core1 = value; }
    }
    private int _core2;
    [DefaultValue(default(int))]
    [ProtoMember(18, IsRequired = false, Name=@"core2", DataFormat = DataFormat.TwosComplement)]
    public int core2
    {
      get { return _core2; }
      set { _core2 = value; }
    }
    private int _core3;
    [DefaultValue(default(int))]
    [ProtoMember(19, IsRequired = false, Name=@"core3", DataFormat = DataFormat.TwosComplement)]
    public int core3
    {
      get { return _core3; }
      set { _core3 = value; }
    }
    private int _core4;
    [DefaultValue(default(int))]
    [ProtoMember(20, IsRequired = false, Name=@"core4", DataFormat = DataFormat.TwosComplement)]
    public int core4
    {
      get { return _core4; }
      set { _core4 = value; }
    }
    private int _belong1;
    [DefaultValue(default(int))]
    [ProtoMember(21, IsRequired = false, Name=@"belong1", DataFormat = DataFormat.TwosComplement)]
    public int belong1
    {
      get { return _belong1; }
      set { _belong1 = value; }
    }
    private int _belong2;
    [DefaultValue(default(int))]
    [ProtoMember(22, IsRequired = false, Name=@"belong2", DataFormat = DataFormat.TwosComplement)]
    public int belong2
    {
      get { return _belong2; }
      set { _belong2 = value; }
    }
    private int _belong3;
    [DefaultValue(default(int))]
    [ProtoMember(23, IsRequired = false, Name=@"belong3", DataFormat = DataFormat.TwosComplement)]
    public int belong3
    {
      get { return _belong3; }
      set { _belong3 = value; }
    }
    private int _belong4;
    [DefaultValue(default(int))]
    [ProtoMember(24, IsRequired = false, Name=@"belong4", DataFormat = DataFormat.TwosComplement)]
    public int belong4
    {
      get { return _belong4; }
      set { _belong4 = value; }
    }
    /// <summary>
    /// The list is readonly and has only a getter, so protobuf-net fills it by adding to the
    /// existing instance. Reading into an object that already holds items appends to them rather
    /// than replacing them. Each element is a length-delimited submessage with key (25&lt;&lt;3)|2
    /// = 202, encoded as 0xCA 0x01. An empty list writes nothing and reads back as an empty list,
    /// not null.
    /// </summary>
    private readonly List<OneSkill> _skill = new List<OneSkill>();
    [ProtoMember(25, Name=@"skill", DataFormat = DataFormat.Default)]
    public List<OneSkill> skill
    {
      get { return _skill; }
    }

    /// <summary>
    /// signlv and sign1 to sign6 take tags 26 to 32, placed after the list at tag 25. The highest
    /// tag used in this message is 32.
    /// </summary>
    private int _signlv;
    [DefaultValue(default(int))]
    [ProtoMember(26, IsRequired = false, Name=@"signlv", DataFormat = DataFormat.TwosComplement)]
    public int signlv
    {
      get { return _signlv; }
      set { _signlv = value; }
    }
    private int _sign1;
    [DefaultValue(default(int))]
    [ProtoMember(27, IsRequired = false, Name=@"sign1", DataFormat = DataFormat.TwosComplement)]
    public int sign1
    {
      get { return _sign1; }
      set { _sign1 = value; }
    }
    private int _sign2;
    [DefaultValue(default(int))]
    [ProtoMember(28, IsRequired = false, Name=@"sign2", DataFormat = DataFormat.TwosComplement)]
    public int sign2
    {
      get { return _sign2; }
      set { _sign2 = value; }
    }
    private int _sign3;
    [DefaultValue(default(int))]
    [ProtoMember(29, IsRequired = false, Name=@"sign3", DataFormat = DataFormat.TwosComplement)]
    public int sign3
    {
      get { return _sign3; }
      set { _sign3 = value; }
    }
    private int _sign4;
    [DefaultValue(default(int))]
    [ProtoMember(30, IsRequired = false, Name=@"sign4", DataFormat = DataFormat.TwosComplement)]
    public int sign4
    {
      get { return _sign4; }
      set { _sign4 = value; }
    }
    private int _sign5;
    [DefaultValue(default(int))]
    [ProtoMember(31, IsRequired = false, Name=@"sign5", DataFormat = DataFormat.TwosComplement)]
    public int sign5
    {
      get { return _sign5; }
      set { _sign5 = value; }
    }
    private int _sign6;
    [DefaultValue(default(int))]
    [ProtoMember(32, IsRequired = false, Name=@"sign6", DataFormat = DataFormat.TwosComplement)]
    public int sign6
    {
      get { return _sign6; }
      set { _sign6 = value; }
    }

    /// <summary>
    /// The extension object starts as null. The GetExtensionObject call creates it only when
    /// createIfMissing is true and stores it back through the ref parameter. It holds wire data for
    /// tags this class does not declare, so the data is written back out on the next serialization.
    /// The explicit interface implementation keeps this member off the class's public surface.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Four int fields with tags 1 to 4, each using a one-byte key. Zero values are left off the wire
  /// in the same way as in OneHero.
  /// </summary>
  [Serializable, ProtoContract(Name=@"OneSign")]
  public class OneSign : IExtensible
  {
    public OneSign() {}
    
    private int _id;
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _itemid;
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    private int _flag;
    [DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
    public int flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    private int _lv;
    [DefaultValue(default(int))]
    [ProtoMember(4, IsRequired = false, Name=@"lv", DataFormat = DataFormat.TwosComplement)]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    
  /// <summary>
  /// A pair of ints at tags 1 and 2. A message where both are 0 serializes to zero bytes apart from
  /// any stored extension data.
  /// </summary>
  [Serializable, ProtoContract(Name=@"OnePosition")]
  public class OnePosition : IExtensible
  {
    public OnePosition() {}
    
    private int _id;
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _pos;
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// The element type of OneBattleType.attack, the innermost level of the Battle hierarchy. bid at
  /// tag 1 shares its name with OneBattle.bid, but the two are separate fields in separate
  /// messages.
  /// </summary>
  [Serializable, ProtoContract(Name=@"OneAttack")]
  public class OneAttack : IExtensible
  {
    public OneAttack() {}
    
    private int _bid;
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"bid", DataFormat = DataFormat.TwosComplement)]
    public int bid
    {
      get { return _bid; }
      set { _bid = value; }
    }
    private int _attacktimes;
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"attacktimes", DataFormat = DataFormat.TwosComplement)]
    public int attacktimes
    {
      get { return _attacktimes; }
      set { _attacktimes = value; }
    }
    private int _starlv;
    [DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"starlv", DataFormat = DataFormat.TwosComplement)]
    public int starlv
    {
      get { return _starlv; }
      set { _starlv = value; }
    }
    private int _resettimes;
    [DefaultValue(default(int))]
    [ProtoMember(4, IsRequired = false, Name=@"resettimes", DataFormat = DataFormat.TwosComplement)]
    public int resettimes
    {
      get { return _resettimes; }
      set { _resettimes = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// The middle element of the hierarchy: it sits inside OneBattle.battleType and holds OneAttack
  /// items.
  /// </summary>
  [Serializable, ProtoContract(Name=@"OneBattleType")]
  public class OneBattleType : IExtensible
  {
    public OneBattleType() {}
    
    private int _type;
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// attack is declared before havereward but uses tag 3, while havereward uses tag 2. Only the
    /// tag numbers matter for the wire format, so reordering these declarations changes nothing.
    /// Swapping the two numbers would make old data unreadable into the matching members.
    /// </summary>
    private readonly List<OneAttack> _attack = new List<OneAttack>();
    [ProtoMember(3, Name=@"attack", DataFormat = DataFormat.Default)]
    public List<OneAttack> attack
    {
      get { return _attack; }
    }

    private int _havereward;
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"havereward", DataFormat = DataFormat.TwosComplement)]
    public int havereward
    {
      get { return _havereward; }
      set { _havereward = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Groups OneBattleType entries under a single bid. It sits inside Battle.battle.
  /// </summary>
  [Serializable, ProtoContract(Name=@"OneBattle")]
  public class OneBattle : IExtensible
  {
    public OneBattle() {}
    
    private int _bid;
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"bid", DataFormat = DataFormat.TwosComplement)]
    public int bid
    {
      get { return _bid; }
      set { _bid = value; }
    }
    /// <summary>
    /// Each OneBattleType is written as a length-delimited submessage under tag 2. Reading into an
    /// existing OneBattle appends to this list.
    /// </summary>
    private readonly List<OneBattleType> _battleType = new List<OneBattleType>();
    [ProtoMember(2, Name=@"battleType", DataFormat = DataFormat.Default)]
    public List<OneBattleType> battleType
    {
      get { return _battleType; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// The root of the three-level Battle to OneBattle to OneBattleType to OneAttack nesting.
  /// Serializing it writes the whole tree, with each nested level length-prefixed inside its
  /// parent.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Battle")]
  public class Battle : IExtensible
  {
    public Battle() {}
    
    private int _cleartimes;
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"cleartimes", DataFormat = DataFormat.TwosComplement)]
    public int cleartimes
    {
      get { return _cleartimes; }
      set { _cleartimes = value; }
    }
    /// <summary>
    /// battle uses tag 3 and resettimes uses tag 2, the same out-of-source-order numbering as in
    /// OneBattleType. Each nested OneBattle is decoded into a newly constructed instance and added
    /// to the list.
    /// </summary>
    private readonly List<OneBattle> _battle = new List<OneBattle>();
    [ProtoMember(3, Name=@"battle", DataFormat = DataFormat.Default)]
    public List<OneBattle> battle
    {
      get { return _battle; }
    }

    private int _resettimes;
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"resettimes", DataFormat = DataFormat.TwosComplement)]
    public int resettimes
    {
      get { return _resettimes; }
      set { _resettimes = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Two int fields at tags 1 and 2 and no lists, so each instance encodes to at most two key and
  /// varint pairs plus any extension data.
  /// </summary>
  [Serializable, ProtoContract(Name=@"KeyStrong")]
  public class KeyStrong : IExtensible
  {
    public KeyStrong() {}
    
    private int _lv;
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"lv", DataFormat = DataFormat.TwosComplement)]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }
    private int _coin;
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"coin", DataFormat = DataFormat.TwosComplement)]
    public int coin
    {
      get { return _coin; }
      set { _coin = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// The element type of HeroAltar.onealter. Its three ints at tags 1 to 3 follow the same rule of
  /// omitting zero values.
  /// </summary>
  [Serializable, ProtoContract(Name=@"OneHeroAltar")]
  public class OneHeroAltar : IExtensible
  {
    public OneHeroAltar() {}
    
    private int _accepttimes;
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"accepttimes", DataFormat = DataFormat.TwosComplement)]
    public int accepttimes
    {
      get { return _accepttimes; }
      set { _accepttimes = value; }
    }
    private int _attacktimes;
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"attacktimes", DataFormat = DataFormat.TwosComplement)]
    public int attacktimes
    {
      get { return _attacktimes; }
      set { _attacktimes = value; }
    }
    private int _cd;
    [DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"cd", DataFormat = DataFormat.TwosComplement)]
    public int cd
    {
      get { return _cd; }
      set { _cd = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Pairs a single int at tag 1 with a repeated OneHeroAltar list at tag 2.
  /// </summary>
  [Serializable, ProtoContract(Name=@"HeroAltar")]
  public class HeroAltar : IExtensible
  {
    public HeroAltar() {}
    
    private int _heroscore;
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"heroscore", DataFormat = DataFormat.TwosComplement)]
    public int heroscore
    {
      get { return _heroscore; }
      set { _heroscore = value; }
    }
    /// <summary>
    /// Like the other get-only lists, onealter is filled by adding items. Repeated reads into the
    /// same HeroAltar instance accumulate entries instead of replacing them.
    /// </summary>
    private readonly List<OneHeroAltar> _onealter = new List<OneHeroAltar>();
    [ProtoMember(2, Name=@"onealter", DataFormat = DataFormat.Default)]
    public List<OneHeroAltar> onealter
    {
      get { return _onealter; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
