#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace lolprotocol
{

    #region Messages

    /// <summary>
    /// Flat record of scalar counters, nested messages and repeated lists under tags 1 through 39,
    /// with no gaps. A new field needs the next unused tag. Renumbering an existing member makes
    /// this side misread data from a peer that still uses the old number, because only the number
    /// identifies a field on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLogicUserBase")]
    public class SCLogicUserBase : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing field for tag 1. Like every int member in these contracts it uses
        /// TwosComplement, a plain varint of the two's-complement value. 300 takes two bytes after
        /// the tag, while a negative value such as -1 is sign-extended to 64 bits and takes ten
        /// bytes.
        /// </summary>
        private int _resid;
        /// <summary>
        /// IsRequired = false together with DefaultValue(0) lets protobuf-net skip the field when
        /// it equals 0. A receiver therefore cannot tell an explicit 0 from an absent field,
        /// because both decode to 0. The Name here feeds schema metadata only; it is never written
        /// to the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"resid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int resid
        {
            get { return _resid; }
            // No range check is applied, so any int, negative ones included, is stored and later
            // encoded as given.
            set { _resid = value; }
        }

        /// <summary>
        /// The initializer matches the DefaultValue below, so a new instance returns a non-null
        /// name and leaves it out of the output until another value is assigned.
        /// </summary>
        private string _name = string.Empty;

        /// <summary>
        /// A string with DataFormat.Default is written as length-prefixed UTF-8. The prefix counts
        /// bytes, not characters, so non-ASCII text costs more than one byte per character.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Same pattern as resid under tag 3: a zero value is not written and an absent field reads
        /// back as zero.
        /// </summary>
        private int _exp;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private int _hp;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }

        private int _coin;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int coin
        {
            get { return _coin; }
            set { _coin = value; }
        }

        private int _stone;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int stone
        {
            get { return _stone; }
            set { _stone = value; }
        }

        private int _vip;

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }

        /// <summary>
        /// Readonly and created eagerly, so the list is never null and the property needs no
        /// setter. protobuf-net fills a repeated field by adding to this existing list, so merging
        /// a second payload into an instance that already holds entries appends to it rather than
        /// replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<lolprotocol.OnePosition> _position = new global::System.Collections.Generic.List<lolprotocol.OnePosition>();

        /// <summary>
        /// No IsRequired or DefaultValue here, because a repeated field has no default. An empty
        /// list writes nothing, so empty and absent look the same on the wire. Each OnePosition
        /// goes out as its own length-delimited entry under tag 8, in list order, and no packed
        /// encoding is requested.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lolprotocol.OnePosition> position
        {
            get { return _position; }
        }

        /// <summary>
        /// Nested message reference that stays null until it is assigned or until tag 9 arrives.
        /// Readers must check for null before touching its members.
        /// </summary>
        private lolprotocol.Battle _battle;

        /// <summary>
        /// DefaultValue(null) makes a null reference mean absent. A non-null Battle is still
        /// written when all of its own fields hold defaults, so the receiver gets a non-null object
        /// with default members, not null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"battle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.Battle battle
        {
            get { return _battle; }
            set { _battle = value; }
        }

        private lolprotocol.HeroAltar _altar;

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"altar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.HeroAltar altar
        {
            get { return _altar; }
            set { _altar = value; }
        }

        /// <summary>
        /// Tag 11, an int with the same zero-is-omitted rule as the other scalars.
        /// </summary>
        private int _smeltnum;

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"smeltnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int smeltnum
        {
            get { return _smeltnum; }
            set { _smeltnum = value; }
        }

        private lolprotocol.StarTreeInfo _startree;

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"startree", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.StarTreeInfo startree
        {
            get { return _startree; }
            set { _startree = value; }
        }

        /// <summary>
        /// The int under tag 13 is independent of the SCLVBoss message under tag 37; a sender may
        /// fill either one, both or neither.
        /// </summary>
        private int _lvboss;

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"lvboss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lvboss
        {
            get { return _lvboss; }
            set { _lvboss = value; }
        }

        /// <summary>
        /// Nested reference under tag 14; null means the field was not sent, as for every
        /// message-typed member of this class.
        /// </summary>
        private lolprotocol.ChipRobInfo _chiprobinfo;

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"chiprobinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.ChipRobInfo chiprobinfo
        {
            get { return _chiprobinfo; }
            set { _chiprobinfo = value; }
        }

        private lolprotocol.LandWarInfo _landwarinfo;

        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"landwarinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.LandWarInfo landwarinfo
        {
            get { return _landwarinfo; }
            set { _landwarinfo = value; }
        }

        private lolprotocol.SportBase _sportbase;

        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"sportbase", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SportBase sportbase
        {
            get { return _sportbase; }
            set { _sportbase = value; }
        }

        private lolprotocol.ShopBuyInfo _shopbuyinfo;

        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"shopbuyinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.ShopBuyInfo shopbuyinfo
        {
            get { return _shopbuyinfo; }
            set { _shopbuyinfo = value; }
        }

        private lolprotocol.SignInInfo _signininfo;

        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"signininfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SignInInfo signininfo
        {
            get { return _signininfo; }
            set { _signininfo = value; }
        }

        /// <summary>
        /// Tags 19 and 20 are separate ints; nothing in this class links their values.
        /// </summary>
        private int _buyhpnum;

        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"buyhpnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buyhpnum
        {
            get { return _buyhpnum; }
            set { _buyhpnum = value; }
        }

        private int _buymoneynum;

        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"buymoneynum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buymoneynum
        {
            get { return _buymoneynum; }
            set { _buymoneynum = value; }
        }

        private int _eatstate;

        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"eatstate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int eatstate
        {
            get { return _eatstate; }
            set { _eatstate = value; }
        }

        private int _starchip;

        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"starchip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int starchip
        {
            get { return _starchip; }
            set { _starchip = value; }
        }

        private int _newguidenum;

        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"newguidenum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int newguidenum
        {
            get { return _newguidenum; }
            set { _newguidenum = value; }
        }

        private lolprotocol.VipGiftInfo _vipgiftinto;

        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"vipgiftinto", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.VipGiftInfo vipgiftinto
        {
            get { return _vipgiftinto; }
            set { _vipgiftinto = value; }
        }

        private int _autoaddhplifttime;

        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"autoaddhplifttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int autoaddhplifttime
        {
            get { return _autoaddhplifttime; }
            set { _autoaddhplifttime = value; }
        }

        /// <summary>
        /// Same getter-only list pattern as position, under tag 26. Elements are AnnSetNum
        /// messages, kept in arrival order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<lolprotocol.AnnSetNum> _annsetnum = new global::System.Collections.Generic.List<lolprotocol.AnnSetNum>();

        [global::ProtoBuf.ProtoMember(26, Name = @"annsetnum", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lolprotocol.AnnSetNum> annsetnum
        {
            get { return _annsetnum; }
        }

        /// <summary>
        /// Scalar tag 27. It sits between two repeated fields, but declaration order has no effect
        /// on encoding.
        /// </summary>
        private int _openboxpoint;

        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"openboxpoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int openboxpoint
        {
            get { return _openboxpoint; }
            set { _openboxpoint = value; }
        }
        /// <summary>
        /// Repeated UpLvRecord under tag 28; never null, and empty means nothing is sent.
        /// </summary>
        private readonly global::System.Collections.Generic.List<lolprotocol.UpLvRecord> _uplvrecord = new global::System.Collections.Generic.List<lolprotocol.UpLvRecord>();

        [global::ProtoBuf.ProtoMember(28, Name = @"uplvrecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lolprotocol.UpLvRecord> uplvrecord
        {
            get { return _uplvrecord; }
        }

        private int _vipexp;

        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name = @"vipexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vipexp
        {
            get { return _vipexp; }
            set { _vipexp = value; }
        }

        /// <summary>
        /// Tags 30 to 33 are four independent ints with the usual zero default.
        /// </summary>
        private int _wishnum;

        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"wishnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int wishnum
        {
            get { return _wishnum; }
            set { _wishnum = value; }
        }

        private int _wishpoint;

        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name = @"wishpoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int wishpoint
        {
            get { return _wishpoint; }
            set { _wishpoint = value; }
        }

        private int _wishlefttime;

        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = @"wishlefttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int wishlefttime
        {
            get { return _wishlefttime; }
            set { _wishlefttime = value; }
        }

        private int _seallefttime;

        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name = @"seallefttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int seallefttime
        {
            get { return _seallefttime; }
            set { _seallefttime = value; }
        }
        /// <summary>
        /// Repeated SCOneServerAct under tag 34. As with the other readonly lists, callers modify
        /// its contents in place and cannot swap in a new list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<lolprotocol.SCOneServerAct> _seract = new global::System.Collections.Generic.List<lolprotocol.SCOneServerAct>();

        [global::ProtoBuf.ProtoMember(34, Name = @"seract", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lolprotocol.SCOneServerAct> seract
        {
            get { return _seract; }
        }

        /// <summary>
        /// Repeated SCActGift under tag 35, with the same append-on-merge behavior as position.
        /// </summary>
        private readonly global::System.Collections.Generic.List<lolprotocol.SCActGift> _actgift = new global::System.Collections.Generic.List<lolprotocol.SCActGift>();

        [global::ProtoBuf.ProtoMember(35, Name = @"actgift", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lolprotocol.SCActGift> actgift
        {
            get { return _actgift; }
        }

        /// <summary>
        /// Declared as int rather than bool, so any integer travels unchanged. This class gives no
        /// meaning to particular values, and 0 is omitted like every other int default.
        /// </summary>
        private int _isFirstCharge;

        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name = @"isFirstCharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int isFirstCharge
        {
            get { return _isFirstCharge; }
            set { _isFirstCharge = value; }
        }

        /// <summary>
        /// Message-typed counterpart to the lvboss int; a null reference means tag 37 was absent.
        /// </summary>
        private lolprotocol.SCLVBoss _lvbossrecord;

        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name = @"lvbossrecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SCLVBoss lvbossrecord
        {
            get { return _lvbossrecord; }
            set { _lvbossrecord = value; }
        }

        private lolprotocol.SCFunctionGuide _funguide;

        [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name = @"funguide", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SCFunctionGuide funguide
        {
            get { return _funguide; }
            set { _funguide = value; }
        }

        /// <summary>
        /// Last declared tag, 39. A new member should take 40 or higher so that it does not collide
        /// with existing numbers.
        /// </summary>
        private int _gamenum;

        [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name = @"gamenum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gamenum
        {
            get { return _gamenum; }
            set { _gamenum = value; }
        }

        /// <summary>
        /// Storage for data under tag numbers this contract does not declare. It is created only on
        /// demand by the method below and stays null when a payload has no such fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface member that protobuf-net calls. With createIfMissing false it hands
        /// back the current field, which may be null. With true, Extensible.GetExtensionObject
        /// allocates the store into the ref field so that later calls reuse the same object.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wrapper whose only declared field is repeated tag 1. Because SCActorList refers to it
    /// through a nullable reference, a receiver can tell a missing section (null wrapper) from a
    /// present but empty one (non-null wrapper with an empty itemList).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLogicItemInfo")]
    public class SCLogicItemInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null. Entries keep the order in which they were added or decoded.
        /// </summary>
        private readonly global::System.Collections.Generic.List<lolprotocol.OneItem> _itemList = new global::System.Collections.Generic.List<lolprotocol.OneItem>();

        [global::ProtoBuf.ProtoMember(1, Name = @"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lolprotocol.OneItem> itemList
        {
            get { return _itemList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same single-list shape as SCLogicItemInfo, holding OneEquip entries; SCActorList carries it
    /// under tag 4.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLogicEquipInfo")]
    public class SCLogicEquipInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly list filled in place by protobuf-net; merging a second payload appends equips
        /// rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<lolprotocol.OneEquip> _equipList = new global::System.Collections.Generic.List<lolprotocol.OneEquip>();

        [global::ProtoBuf.ProtoMember(1, Name = @"equipList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lolprotocol.OneEquip> equipList
        {
            get { return _equipList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same single-list shape, holding OneSkill entries; SCActorList carries it under tag 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLogicSkillInfo")]
    public class SCLogicSkillInfo : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<lolprotocol.OneSkill> _skillList = new global::System.Collections.Generic.List<lolprotocol.OneSkill>();

        [global::ProtoBuf.ProtoMember(1, Name = @"skillList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lolprotocol.OneSkill> skillList
        {
            get { return _skillList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same single-list shape, holding OneHero entries; SCActorList carries it under tag 6.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLogicHeroInfo")]
    public class SCLogicHeroInfo : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<lolprotocol.OneHero> _heroList = new global::System.Collections.Generic.List<lolprotocol.OneHero>();

        [global::ProtoBuf.ProtoMember(1, Name = @"heroList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lolprotocol.OneHero> heroList
        {
            get { return _heroList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same single-list shape, holding OneSign entries; SCActorList carries it under tag 7.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLogicSignInfo")]
    public class SCLogicSignInfo : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<lolprotocol.OneSign> _signList = new global::System.Collections.Generic.List<lolprotocol.OneSign>();

        [global::ProtoBuf.ProtoMember(1, Name = @"signList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lolprotocol.OneSign> signList
        {
            get { return _signList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Aggregate of this file. The uid and six optional references map to tags 1 through 7. Any
    /// reference left null is omitted, so a sender may fill only some sections, and a receiver must
    /// treat null as not sent, not as empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCActorList")]
    // @@protoc_insertion_point(message(lolprotocol.SCActorList)) 
    public class SCActorList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Omitted from the output when 0, so a receiver cannot tell a uid of 0 from a uid that was
        /// never sent.
        /// </summary>
        private int _uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        /// <summary>
        /// Nests the whole 39-tag SCLogicUserBase record under tag 2 as one length-delimited block.
        /// Its size prefix is the encoded length of all non-default fields inside it.
        /// </summary>
        private lolprotocol.SCLogicUserBase _baseInfo;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"baseInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SCLogicUserBase baseInfo
        {
            get { return _baseInfo; }
            set { _baseInfo = value; }
        }
        /// <summary>
        /// Null here means tag 3 was absent. That differs from a present wrapper whose itemList is
        /// empty, which arrives as a non-null object with no entries.
        /// </summary>
        private lolprotocol.SCLogicItemInfo _itemInfo;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"itemInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SCLogicItemInfo itemInfo
        {
            get { return _itemInfo; }
            set { _itemInfo = value; }
        }
        /// <summary>
        /// Tags 4 to 7 follow the same rule: each wrapper reference is independent, and any subset
        /// of them may be null in a given payload.
        /// </summary>
        private lolprotocol.SCLogicEquipInfo _equipInfo;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"equipInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SCLogicEquipInfo equipInfo
        {
            get { return _equipInfo; }
            set { _equipInfo = value; }
        }
        private lolprotocol.SCLogicSkillInfo _skillInfo;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"skillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SCLogicSkillInfo skillInfo
        {
            get { return _skillInfo; }
            set { _skillInfo = value; }
        }
        private lolprotocol.SCLogicHeroInfo _heroInfo;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"heroInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SCLogicHeroInfo heroInfo
        {
            get { return _heroInfo; }
            set { _heroInfo = value; }
        }

        private lolprotocol.SCLogicSignInfo _signInfo;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"signInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SCLogicSignInfo signInfo
        {
            get { return _signInfo; }
            set { _signInfo = value; }
        }

        /// <summary>
        /// Keeps undeclared tags for SCActorList itself; unknown fields inside nested messages are
        /// kept by those classes' own extension objects.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Members are declared in tag order 1, 2, 4, 5, 3. protobuf-net writes fields by ascending tag
    /// number whatever the declaration order, and readers accept any order, so moving declarations
    /// is harmless but changing a number is not.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCBattle")]
    public class SCBattle : global::ProtoBuf.IExtensible
    {
        private int _itemid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }

        /// <summary>
        /// Plain int under tag 2. This class does not check it against any set of allowed values.
        /// </summary>
        private int _doublereward;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"doublereward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int doublereward
        {
            get { return _doublereward; }
            set { _doublereward = value; }
        }

        /// <summary>
        /// Repeated OneEquip under tag 4. It has the same element type as
        /// SCLogicEquipInfo.equipList but is carried directly, with no wrapper, so empty and absent
        /// cannot be told apart here.
        /// </summary>
        private readonly global::System.Collections.Generic.List<lolprotocol.OneEquip> _oneequip = new global::System.Collections.Generic.List<lolprotocol.OneEquip>();
        [global::ProtoBuf.ProtoMember(4, Name = @"oneequip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lolprotocol.OneEquip> oneequip
        {
            get { return _oneequip; }
        }

        /// <summary>
        /// Repeated OneSkill under tag 5, with the same direct, unwrapped layout as oneequip.
        /// </summary>
        private readonly global::System.Collections.Generic.List<lolprotocol.OneSkill> _oneskill = new global::System.Collections.Generic.List<lolprotocol.OneSkill>();
        [global::ProtoBuf.ProtoMember(5, Name = @"oneskill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lolprotocol.OneSkill> oneskill
        {
            get { return _oneskill; }
        }

        /// <summary>
        /// Tag 3 even though it is declared last; it is still encoded before tags 4 and 5.
        /// </summary>
        private int _heroid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int heroid
        {
            get { return _heroid; }
            set { _heroid = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Single-list wrapper for KeyStrong entries under tag 1. An instance with an empty list and no
    /// extension data encodes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCEquipKeyStrong")]
    public class SCEquipKeyStrong : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and never null; callers add entries rather than assigning a list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<lolprotocol.KeyStrong> _strong = new global::System.Collections.Generic.List<lolprotocol.KeyStrong>();

        [global::ProtoBuf.ProtoMember(1, Name = @"strong", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lolprotocol.KeyStrong> strong
        {
            get { return _strong; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs an int under tag 1 with an optional OneHero under tag 2. The class does not tie a null
    /// hero to any value of ishero, so readers check the two independently.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCAltarGetHero")]
    public class SCAltarGetHero : global::ProtoBuf.IExtensible
    {
        private int _ishero;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ishero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ishero
        {
            get { return _ishero; }
            set { _ishero = value; }
        }

        /// <summary>
        /// Null unless tag 2 was present or a value was assigned.
        /// </summary>
        private lolprotocol.OneHero _hero;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.OneHero hero
        {
            get { return _hero; }
            set { _hero = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds one optional OneSign. With sign null and no extension data the whole message encodes
    /// to zero bytes, which decodes back to an instance whose sign is null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCOpSign")]
    public class SCOpSign : global::ProtoBuf.IExtensible
    {
        private lolprotocol.OneSign _sign;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.OneSign sign
        {
            get { return _sign; }
            set { _sign = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Single repeated OneTavernReward under tag 1; rewards keep the order in which they were added
    /// or decoded.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCOpTavern")]
    public class SCOpTavern : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<lolprotocol.OneTavernReward> _tavernreward = new global::System.Collections.Generic.List<lolprotocol.OneTavernReward>();

        [global::ProtoBuf.ProtoMember(1, Name = @"tavernreward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lolprotocol.OneTavernReward> tavernreward
        {
            get { return _tavernreward; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Only one int field. With itemid 0 the message encodes to zero bytes, and a zero-length
    /// payload decodes to itemid 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCSubmitItem")]
    public class SCSubmitItem : global::ProtoBuf.IExtensible
    {
        private int _itemid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A page number under tag 1 plus repeated OneMine entries under tag 2. A page of 0 is not
    /// written, so 0 and absent both read back as 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMineInfo")]
    public class SCMineInfo : global::ProtoBuf.IExtensible
    {
        private int _page;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }
        /// <summary>
        /// Readonly list that protobuf-net appends to. Reusing an instance for a second decode
        /// keeps the earlier mines unless the caller clears the list first.
        /// </summary>
        private readonly global::System.Collections.Generic.List<lolprotocol.OneMine> _minelist = new global::System.Collections.Generic.List<lolprotocol.OneMine>();

        [global::ProtoBuf.ProtoMember(2, Name = @"minelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lolprotocol.OneMine> minelist
        {
            get { return _minelist; }
        }

        /// <summary>
        /// Same lazily created store for undeclared tags as in the other contracts.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
