/*
 * Declares protobuf-net message contracts that carry battle progress, hero altar state, rewards,
 * rune land mines, plunder targets, plunder reports and arena opponents; the classes are plain
 * data holders with no logic. The types nest through their list properties: PBBattle holds
 * PBOneBattle entries, each holding PBOneBattleType entries, each holding PBOneAttack entries.
 * PBHeroAltar, PBUserReward, PBUserSignPlunder and PBUserSignReport each wrap one list of a
 * single-entry type, and PBUserRuneLand holds PBUserOneRuneLand pages that each hold PBUserOneMine
 * entries. The ProtoMember tag numbers fix the wire layout, not member names or declaration order,
 * so they must stay stable for already-encoded data to decode. Every class keeps an extension
 * object so that fields with undeclared tags survive a decode and re-encode round trip.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace GameData
{
    #region PBOneAttack
    [global::ProtoBuf.ProtoContract(Name = @"PBOneAttack")]
    [Serializable]
    public partial class PBOneAttack : IExtensible
    {
        /// <summary>
        /// With IsRequired false and DefaultValue 0, protobuf-net writes tag 1 only when bid is
        /// nonzero, and a message without tag 1 leaves the field at 0, so a sent 0 and an absent
        /// field decode identically.
        /// </summary>
        private int _bid;
        /// <summary>
        /// TwosComplement writes the int as a plain varint: bid = 300 becomes key byte 0x08 (tag 1,
        /// wire type 0) followed by 0xAC 0x02, while any negative value is sign-extended to 64 bits
        /// and takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int bid
        {
            get { return _bid; }
            // The setter stores any int without a check, so negative values are accepted here and
            // cost ten bytes on the wire.
            set { _bid = value; }
        }
        /// <summary>
        /// Tags 2 to 4 follow the same pattern of optional varint ints defaulting to 0; renumbering
        /// any of them would make existing bytes decode into the wrong property.
        /// </summary>
        private int _attacktimes;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"attacktimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int attacktimes
        {
            get { return _attacktimes; }
            set { _attacktimes = value; }
        }
        private int _starlv;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"starlv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int starlv
        {
            get { return _starlv; }
            set { _starlv = value; }
        }
        private int _resettimes;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"resettimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int resettimes
        {
            get { return _resettimes; }
            set { _resettimes = value; }
        }
        /// <summary>
        /// Holds fields whose tags this class does not declare, so data carrying extra fields is
        /// passed through a decode and re-encode instead of being dropped; it stays null until
        /// storage is requested.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// The explicit interface implementation keeps this method off the class's public surface;
        /// Extensible.GetExtensionObject creates storage in the ref field only when createIfMissing
        /// is true, otherwise it returns the current value, which may be null.
        /// </summary>
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    #region PBOneBattleType
    [global::ProtoBuf.ProtoContract(Name = @"PBOneBattleType")]
    [Serializable]
    public partial class PBOneBattleType : IExtensible
    {
        /// <summary>
        /// type is tag 1 of a PBOneBattleType, which lives inside PBOneBattle.battleType; as with
        /// the other ints, a 0 is never put on the wire.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// havereward is an int rather than a bool, so any nonzero value is encoded as given; a
        /// value of 1 costs two bytes, key 0x10 and value 0x01.
        /// </summary>
        private int _havereward;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"havereward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int havereward
        {
            get { return _havereward; }
            set { _havereward = value; }
        }
        /// <summary>
        /// totalStarNum is a plain stored value; its getter does not derive it from the starlv
        /// values in the attack list, so the two can disagree.
        /// </summary>
        private int _totalStarNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"totalStarNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int totalStarNum
        {
            get { return _totalStarNum; }
            set { _totalStarNum = value; }
        }
        /// <summary>
        /// The list is created once, is readonly and has only a getter, so protobuf-net fills it by
        /// adding items during a decode instead of replacing it; decoding into an instance that
        /// already has entries therefore appends to them.
        /// </summary>
        private readonly List<PBOneAttack> _attack = new List<PBOneAttack>();
        /// <summary>
        /// Each PBOneAttack is written as its own length-delimited record under key byte 0x22 (tag
        /// 4, wire type 2); an empty list writes nothing, and there is no DefaultValue because a
        /// repeated field has no single default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"attack", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PBOneAttack> attack
        {
            // Callers change the contents through this reference; no member lets them swap in a
            // different list object.
            get { return _attack; }
        }

        /// <summary>
        /// Each instance keeps its own unknown-field storage, separate from that of the PBOneAttack
        /// entries it contains.
        /// </summary>
        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    #region PBOneBattle
    [global::ProtoBuf.ProtoContract(Name = @"PBOneBattle")]
    [Serializable]
    public partial class PBOneBattle : IExtensible
    {
        /// <summary>
        /// bid is tag 1 here as in PBOneAttack; each message type is decoded by its own contract,
        /// so reusing a tag number across types causes no clash.
        /// </summary>
        private int _bid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int bid
        {
            get { return _bid; }
            set { _bid = value; }
        }
        /// <summary>
        /// battleType nests PBOneBattleType entries, which in turn nest PBOneAttack entries, so one
        /// PBOneBattle encodes as three levels of length-prefixed records.
        /// </summary>
        private readonly List<PBOneBattleType> _battleType = new List<PBOneBattleType>();
        /// <summary>
        /// Tag 2 with wire type 2 gives key byte 0x12 before each entry's length prefix.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"battleType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PBOneBattleType> battleType
        {
            get { return _battleType; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    #region PBBattle
    [global::ProtoBuf.ProtoContract(Name = @"PBBattle")]
    [Serializable]
    public partial class PBBattle : IExtensible
    {
        /// <summary>
        /// cleartimes is tag 1 of the top-level battle record and, like the other ints, is omitted
        /// when 0.
        /// </summary>
        private int _cleartimes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cleartimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int cleartimes
        {
            get { return _cleartimes; }
            set { _cleartimes = value; }
        }
        /// <summary>
        /// battle is declared before resettimes but carries tag 3 while resettimes carries tag 2;
        /// protobuf-net orders and matches members by tag, so declaration order has no effect on
        /// the bytes.
        /// </summary>
        private readonly List<PBOneBattle> _battle = new List<PBOneBattle>();
        /// <summary>
        /// Key byte 0x1A (tag 3, wire type 2) precedes each PBOneBattle entry.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"battle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PBOneBattle> battle
        {
            get { return _battle; }
        }

        /// <summary>
        /// resettimes holds tag 2; renumbering it to follow the declaration order would break
        /// decoding of existing data.
        /// </summary>
        private int _resettimes;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"resettimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int resettimes
        {
            get { return _resettimes; }
            set { _resettimes = value; }
        }
        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    #region PBOneHeroAltar
    [global::ProtoBuf.ProtoContract(Name = @"PBOneHeroAltar")]
    [Serializable]
    public partial class PBOneHeroAltar : IExtensible
    {
        /// <summary>
        /// accepttimes, attacktimes and cd are independent optional varint ints at tags 1 to 3;
        /// none is derived from the others.
        /// </summary>
        private int _accepttimes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"accepttimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int accepttimes
        {
            get { return _accepttimes; }
            set { _accepttimes = value; }
        }
        private int _attacktimes;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"attacktimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int attacktimes
        {
            get { return _attacktimes; }
            set { _attacktimes = value; }
        }

        /// <summary>
        /// Tag 3 holds the int named cd; as with the other fields, a 0 is not written.
        /// </summary>
        private int _cd;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int cd
        {
            get { return _cd; }
            set { _cd = value; }
        }
        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    #region PBHeroAltar
    [global::ProtoBuf.ProtoContract(Name = @"PBHeroAltar")]
    [Serializable]
    public partial class PBHeroAltar : IExtensible
    {
        /// <summary>
        /// heroscore is a single value next to the list, encoded once per message rather than once
        /// per entry.
        /// </summary>
        private int _heroscore;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"heroscore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int heroscore
        {
            get { return _heroscore; }
            set { _heroscore = value; }
        }
        /// <summary>
        /// onealter carries PBOneHeroAltar entries in the order they were added; repeated fields
        /// are written and read back in list order.
        /// </summary>
        private readonly List<PBOneHeroAltar> _onealter = new List<PBOneHeroAltar>();
        [global::ProtoBuf.ProtoMember(2, Name = @"onealter", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PBOneHeroAltar> onealter
        {
            get { return _onealter; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    #region PBUserOneReward
    [global::ProtoBuf.ProtoContract(Name = @"PBUserOneReward")]
    [Serializable]
    public partial class PBUserOneReward : IExtensible
    {
        /// <summary>
        /// heroId and heroItemid use separate tags 1 and 2, so one entry can carry both.
        /// </summary>
        private int _heroId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }
    
        private int _heroItemid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"heroItemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int heroItemid
        {
            get { return _heroItemid; }
            set { _heroItemid = value; }
        }
        private int _rewardType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"rewardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int rewardType
        {
            get { return _rewardType; }
            set { _rewardType = value; }
        }
        /// <summary>
        /// Like every int here, cdTime is a signed 32-bit varint: values 0 to 127 take one byte
        /// after the key, 128 to 16383 take two.
        /// </summary>
        private int _cdTime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"cdTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int cdTime
        {
            get { return _cdTime; }
            set { _cdTime = value; }
        }
        private int _reward;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        /// <summary>
        /// flag is a plain int rather than an enum or bit-set type, so the class attaches no
        /// meaning to its values and passes any value through.
        /// </summary>
        private int _flag;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int flag
        {
            get { return _flag; }
            set { _flag = value; }
        }
        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    #region PBUserReward
    [global::ProtoBuf.ProtoContract(Name = @"PBUserReward")]
    [Serializable]
    public partial class PBUserReward : IExtensible
    {
        /// <summary>
        /// The list is the only member, so an empty reward set encodes as zero bytes and decodes to
        /// an instance with an empty list.
        /// </summary>
        private readonly List<PBUserOneReward> _oneReward = new List<PBUserOneReward>();
        [global::ProtoBuf.ProtoMember(1, Name = @"oneReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PBUserOneReward> oneReward
        {
            get { return _oneReward; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
    #region PBUserOneMine
    [global::ProtoBuf.ProtoContract(Name = @"PBUserOneMine")]
    [Serializable]
    public partial class PBUserOneMine : IExtensible
    {
        /// <summary>
        /// id is tag 1 of each mine entry within a rune land page.
        /// </summary>
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// isExploit and isGet are ints rather than bools, so values other than 0 and 1 pass
        /// through unchanged.
        /// </summary>
        private int _isExploit;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"isExploit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int isExploit
        {
            get { return _isExploit; }
            set { _isExploit = value; }
        }
        private int _isGet;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"isGet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int isGet
        {
            get { return _isGet; }
            set { _isGet = value; }
        }
        private int _cdTime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"cdTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int cdTime
        {
            get { return _cdTime; }
            set { _cdTime = value; }
        }
        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    #region PBUserOneRuneLand
    [global::ProtoBuf.ProtoContract(Name = @"PBUserOneRuneLand")]
    [Serializable]
    public partial class PBUserOneRuneLand : IExtensible
    {
        /// <summary>
        /// oneMine is tag 1 and page is tag 2, so mine entries are written before the page number;
        /// a reader accepts fields in any order.
        /// </summary>
        private readonly List<PBUserOneMine> _oneMine = new List<PBUserOneMine>();
        [global::ProtoBuf.ProtoMember(1, Name = @"oneMine", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PBUserOneMine> oneMine
        {
            get { return _oneMine; }
        }

        /// <summary>
        /// A page value of 0 is not written, so a page that holds 0 is indistinguishable from one
        /// where page was never set.
        /// </summary>
        private int _page;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }
        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
    #region PBUserRuneLand
    [global::ProtoBuf.ProtoContract(Name = @"PBUserRuneLand")]
    [Serializable]
    public partial class PBUserRuneLand : IExtensible
    {
        /// <summary>
        /// This is a two-level list: each PBUserOneRuneLand entry holds its own oneMine list, and
        /// both levels are appended to on decode.
        /// </summary>
        private readonly List<PBUserOneRuneLand> _oneRuneLand = new List<PBUserOneRuneLand>();
        [global::ProtoBuf.ProtoMember(1, Name = @"oneRuneLand", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PBUserOneRuneLand> oneRuneLand
        {
            get { return _oneRuneLand; }
        }

        /// <summary>
        /// exploitNum and robtimes are stored counters alongside the pages; neither is computed
        /// from the lists.
        /// </summary>
        private int _exploitNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"exploitNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int exploitNum
        {
            get { return _exploitNum; }
            set { _exploitNum = value; }
        }
        private int _robtimes;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"robtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int robtimes
        {
            get { return _robtimes; }
            set { _robtimes = value; }
        }
        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    #region PBUserOneSignPlunder
    [global::ProtoBuf.ProtoContract(Name = @"PBUserOneSignPlunder")]
    [Serializable]
    public partial class PBUserOneSignPlunder : IExtensible
    {
        /// <summary>
        /// _uin is declared here, but its property with tag 1 comes last in the class; protobuf-net
        /// reads the attribute on the property, so where the field sits does not matter.
        /// </summary>
        private int _uin;
        /// <summary>
        /// _name starts as string.Empty rather than null, so a fresh instance, or one decoded
        /// without tag 2, returns an empty string; with DefaultValue("") an empty name is not
        /// written.
        /// </summary>
        private string _name = string.Empty;
        /// <summary>
        /// Strings use wire type 2 with a UTF-8 byte length: a three-letter ASCII name costs key
        /// 0x12, length 0x03 and three bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            // The setter has no check, so it can store null in place of the empty default.
            set { _name = value; }
        }
        private int _lv;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }
        private int _mineId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int mineId
        {
            get { return _mineId; }
            set { _mineId = value; }
        }
        /// <summary>
        /// battlePower is a signed 32-bit varint; for example 2000000 is below 2^21 and so needs
        /// three bytes after the key.
        /// </summary>
        private int _battlePower;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"battlePower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int battlePower
        {
            get { return _battlePower; }
            set { _battlePower = value; }
        }
        /// <summary>
        /// uin keeps tag 1 even though it is declared last; since the encoder orders members by
        /// tag, it is written first.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int uin
        {
            get { return _uin; }
            set { _uin = value; }
        }
        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    #region PBUserSignPlunder
    [global::ProtoBuf.ProtoContract(Name = @"PBUserSignPlunder")]
    [Serializable]
    public partial class PBUserSignPlunder : IExtensible
    {
        private readonly List<PBUserOneSignPlunder> _onePlunder = new List<PBUserOneSignPlunder>();
        [global::ProtoBuf.ProtoMember(1, Name = @"onePlunder", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PBUserOneSignPlunder> onePlunder
        {
            get { return _onePlunder; }
        }

        /// <summary>
        /// plunderNum is sent on its own and is not computed from onePlunder.Count, so it can
        /// differ from the number of entries.
        /// </summary>
        private int _plunderNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"plunderNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int plunderNum
        {
            get { return _plunderNum; }
            set { _plunderNum = value; }
        }
        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    #region PBUserOneSignReport
    [global::ProtoBuf.ProtoContract(Name = @"PBUserOneSignReport")]
    [Serializable]
    public partial class PBUserOneSignReport : IExtensible
    {
        /// <summary>
        /// time is a string, not a numeric timestamp, so it is carried as text and never parsed
        /// here.
        /// </summary>
        private string _time = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string time
        {
            get { return _time; }
            set { _time = value; }
        }
        private string _name = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _mineId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int mineId
        {
            get { return _mineId; }
            set { _mineId = value; }
        }
        /// <summary>
        /// propId and num are separate ints at tags 4 and 5, each omitted when 0.
        /// </summary>
        private int _propId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"propId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int propId
        {
            get { return _propId; }
            set { _propId = value; }
        }
        private int _num;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        /// <summary>
        /// uid is tag 6 here but tag 8 in PBUserArenaEnemy; tags are per message type, so the
        /// numbers need not match.
        /// </summary>
        private int _uid;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private int _battlePower;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"battlePower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int battlePower
        {
            get { return _battlePower; }
            set { _battlePower = value; }
        }
        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    #region PBUserSignReport
    [global::ProtoBuf.ProtoContract(Name = @"PBUserSignReport")]
    [Serializable]
    public partial class PBUserSignReport : IExtensible
    {
        /// <summary>
        /// The report list is the only member; entries keep the order in which they were added or
        /// decoded.
        /// </summary>
        private readonly List<PBUserOneSignReport> _oneReport = new List<PBUserOneSignReport>();
        [global::ProtoBuf.ProtoMember(1, Name = @"oneReport", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PBUserOneSignReport> oneReport
        {
            get { return _oneReport; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    #region PBUserArenaEnemy
    [global::ProtoBuf.ProtoContract(Name = @"PBUserArenaEnemy")]
    [Serializable]
    public partial class PBUserArenaEnemy : IExtensible
    {
        /// <summary>
        /// name is tag 1, so an arena enemy with a non-empty name starts with key byte 0x0A (tag 1,
        /// wire type 2).
        /// </summary>
        private string _name = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _grade;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int grade
        {
            get { return _grade; }
            set { _grade = value; }
        }
        private int _sectionLv;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"sectionLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int sectionLv
        {
            get { return _sectionLv; }
            set { _sectionLv = value; }
        }
        private int _battlePower;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"battlePower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int battlePower
        {
            get { return _battlePower; }
            set { _battlePower = value; }
        }
        private int _heroId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }
        /// <summary>
        /// etc and etcWin are two separate int fields at tags 6 and 7, encoded like the others.
        /// </summary>
        private int _etc;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"etc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int etc
        {
            get { return _etc; }
            set { _etc = value; }
        }
        private int _etcWin;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"etcWin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int etcWin
        {
            get { return _etcWin; }
            set { _etcWin = value; }
        }
        private int _uid;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private int _rank;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        /// <summary>
        /// Tags 10 and 11 still fit in a one-byte key, resid as 0x50 and viplv as 0x58; tags up to
        /// 15 do, while 16 and above need two bytes.
        /// </summary>
        private int _resid;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"resid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int resid
        {
            get { return _resid; }
            set { _resid = value; }
        }
        private int _viplv;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"viplv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int viplv
        {
            get { return _viplv; }
            set { _viplv = value; }
        }
        /// <summary>
        /// As in every class here, fields with undeclared tags are kept here, so extra arena fields
        /// from a sender using a wider schema survive re-encoding.
        /// </summary>
        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
        }
