#pragma warning disable 1591, 0612, 3021

namespace GameData {    
    
	/// <summary>
	/// Carries a player's record as one protobuf message whose tags run from 2 to 51, with tags 1,
	/// 7 and 16 not bound to any member. The Serializable attribute lets .NET runtime serializers
	/// handle the type as well as protobuf-net.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBUser")]
	[global::System.Serializable]
    public class PBUser : global::ProtoBuf.IExtensible {
		
		/// <summary>
		/// Starts as string.Empty to match DefaultValue(""), so an empty account is not written and
		/// a message without tag 2 reads back as "" rather than null. If the initializer and the
		/// attribute disagreed, an omitted value would read back differently from what was sent.
		/// </summary>
		private string _account = string.Empty;
        /// <summary>
        /// A length-delimited field with tag 2 gets the key byte (2 &lt;&lt; 3) | 2 = 18, followed
        /// by the UTF-8 length and bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string account {
            get { return _account; }
            set { _account = value; }
        }
		
		/// <summary>
		/// Works the same as account, with tag 3. A null assigned here is skipped when writing, so
		/// the receiver sees "" instead of null.
		/// </summary>
		private string _password = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string password {
            get { return _password; }
            set { _password = value; }
        }
		
		private string _name = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name {
            get { return _name; }
            set { _name = value; }
        }
		
		/// <summary>
		/// TwosComplement writes the int as a plain varint: 300 becomes the two bytes 0xAC 0x02,
		/// while any negative value takes ten bytes. Because of DefaultValue(0), a value of 0 is
		/// left out, and the receiver cannot tell 0 apart from a field that was never sent.
		/// </summary>
		private int _lv;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lv {
            get { return _lv; }
            set { _lv = value; }
        }
		
		private int _icon;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int icon {
            get { return _icon; }
            set { _icon = value; }
        }
		
		/// <summary>
		/// This list is readonly and has no setter, so protobuf-net appends each decoded tag-22
		/// record to the existing list. Deserializing into an instance that already holds items
		/// therefore adds to them instead of replacing them. The key (22 &lt;&lt; 3) | 2 = 178 is
		/// above 127 and so takes two varint bytes. An empty list writes nothing and reads back as
		/// an empty list, never null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<PBBattleHero> _position = new global::System.Collections.Generic.List<PBBattleHero>();
        [global::ProtoBuf.ProtoMember(22, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBBattleHero> position {
            get { return _position; }
        }
		  
		/// <summary>
		/// Uses the same append-only rule as position, under tag 23. Items keep their order within
		/// the list, and an empty list writes no bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<PBBattle> _battle = new global::System.Collections.Generic.List<PBBattle>();
        [global::ProtoBuf.ProtoMember(23, Name=@"battle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBBattle> battle {
            get { return _battle; }
        }

		/// <summary>
		/// Declared after tags 22 and 23 but carries tag 8. A protobuf reader matches each field by
		/// its tag wherever it appears, so the order of declarations has no effect on decoding.
		/// </summary>
		private int _phyRe;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"phyRe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int phyRe {
            get { return _phyRe; }
            set { _phyRe = value; }
        }

		/// <summary>
		/// Like every int here, a stored 0 is omitted on the wire and a missing tag leaves 0,
		/// because the backing field starts at 0.
		/// </summary>
		private int _gold;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gold {
            get { return _gold; }
            set { _gold = value; }
        }
		
		private int _diamond;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int diamond {
            get { return _diamond; }
            set { _diamond = value; }
        }
		
		private int _uid;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int uid {
            get { return _uid; }
            set { _uid = value; }
        }
		
		private int _exp;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int exp {
            get { return _exp; }
            set { _exp = value; }
        }
		
		private int _vip;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vip {
            get { return _vip; }
            set { _vip = value; }
        }

	    private int _platform;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"platform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int platform {
            get { return _platform; }
            set { _platform = value; }
        }
		
		private int _ver;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"ver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ver {
            get { return _ver; }
            set { _ver = value; }
        }
		
		/// <summary>
		/// Tag 16 is skipped between ver (15) and this field (17). If a peer sends tag 16, it is
		/// not bound to a member and is kept in extensionObject.
		/// </summary>
		private int _currentEXP;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"currentEXP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int currentEXP {
            get { return _currentEXP; }
            set { _currentEXP = value; }
        }
		
		private int _currentForge;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"currentForge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int currentForge {
            get { return _currentForge; }
            set { _currentForge = value; }
        }
		
		private int _currentNeedEXP;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"currentNeedEXP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int currentNeedEXP {
            get { return _currentNeedEXP; }
            set { _currentNeedEXP = value; }
        }
		
		private int _equipOutStruct;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"equipOutStruct", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int equipOutStruct {
            get { return _equipOutStruct; }
            set { _equipOutStruct = value; }
        }
		
		private int _HeroConOutHeroStruct;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"HeroConOutHeroStruct", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int HeroConOutHeroStruct {
            get { return _HeroConOutHeroStruct; }
            set { _HeroConOutHeroStruct = value; }
        }
		
		/// <summary>
		/// Starts as null to match DefaultValue(null), so a null altar writes nothing. When tag 24
		/// is read, protobuf-net creates an instance, and a repeated tag-24 record is merged into
		/// that same instance.
		/// </summary>
		private PBHeroAltar _altar = null;
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"altar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBHeroAltar altar {
            get { return _altar; }
            set { _altar = value; }
        }
		
		private int _SmeltNum;
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"SmeltNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int SmeltNum {
            get { return _SmeltNum; }
            set { _SmeltNum = value; }
        }
		
		/// <summary>
		/// GradeBoss, defined below, wraps a list of OneGradeBoss. A non-null but empty GradeBoss
		/// is still written as a zero-length record under tag 26, so the receiver gets an empty
		/// instance rather than null.
		/// </summary>
		private GradeBoss _myGradeBoss = null;
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"myGradeBoss", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GradeBoss myGradeBoss {
            get { return _myGradeBoss; }
            set { _myGradeBoss = value; }
        }
		
		/// <summary>
		/// A plain varint under tag 27. The tags from 16 up need a two-byte key, so every field
		/// from here on costs one more byte than the tags below 16.
		/// </summary>
		private int _honor;
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int honor {
            get { return _honor; }
            set { _honor = value; }
        }
		
		private int _section;
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"section", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int section {
            get { return _section; }
            set { _section = value; }
        }
		
		private int _expSection;
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"expSection", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int expSection {
            get { return _expSection; }
            set { _expSection = value; }
        }
		
		private int _battletimes;
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"battletimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int battletimes {
            get { return _battletimes; }
            set { _battletimes = value; }
        }
		
		private int _addtimes;
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"addtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int addtimes {
            get { return _addtimes; }
            set { _addtimes = value; }
        }
		
		private int _honorstatus;
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"honorstatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int honorstatus {
            get { return _honorstatus; }
            set { _honorstatus = value; }
        }
		
		private int _addPhyNum;
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"addPhyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int addPhyNum {
            get { return _addPhyNum; }
            set { _addPhyNum = value; }
        }
		
		private int _addCoinNum;
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"addCoinNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int addCoinNum {
            get { return _addCoinNum; }
            set { _addCoinNum = value; }
        }
		
		private int _starChip;
        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"starChip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int starChip {
            get { return _starChip; }
            set { _starChip = value; }
        }
		
		private int _expendGemNum;
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"expendGemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int expendGemNum {
            get { return _expendGemNum; }
            set { _expendGemNum = value; }
        }
		
		private int _eatstate;
        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"eatstate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int eatstate {
            get { return _eatstate; }
            set { _eatstate = value; }
        }
		
		/// <summary>
		/// Follows the same null-means-absent rule as altar, under tag 38. Only a non-null value is
		/// written.
		/// </summary>
		private PBVipGiftInfo _vipGiftInfo = null;
        [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"vipGiftInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBVipGiftInfo vipGiftInfo {
            get { return _vipGiftInfo; }
            set { _vipGiftInfo = value; }
        }
				
		/// <summary>
		/// Follows the same null-means-absent rule under tag 39. A record read twice is merged into
		/// a single instance.
		/// </summary>
		private PBShopBuyInfo _shopBuyInfo = null;
        [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"shopBuyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBShopBuyInfo shopBuyInfo {
            get { return _shopBuyInfo; }
            set { _shopBuyInfo = value; }
        }
      
        private int _AchieveInfoCount;
        [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"AchieveInfoCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int AchieveInfoCount {
            get { return _AchieveInfoCount; }
            set { _AchieveInfoCount = value; }
        }
		
		private int _treasureScore;
        [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"treasureScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int treasureScore {
            get { return _treasureScore; }
            set { _treasureScore = value; }
        }
		
		private int _PhyReLimit;
        [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"PhyReLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int PhyReLimit {
            get { return _PhyReLimit; }
            set { _PhyReLimit = value; }
        }
		
		/// <summary>
		/// An append-only list under tag 43, like position and battle. It has no setter, so a
		/// caller can only change it by modifying the returned list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<UserUpLvRecord> _uplvrecord = new global::System.Collections.Generic.List<UserUpLvRecord>();
        [global::ProtoBuf.ProtoMember(43, Name=@"uplvrecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<UserUpLvRecord> uplvrecord {
            get { return _uplvrecord; }
        }
		
		private int _wishNum;
        [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"wishNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int wishNum {
            get { return _wishNum; }
            set { _wishNum = value; }
        }
		
		private int _wishPoint;
        [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"wishPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int wishPoint {
            get { return _wishPoint; }
            set { _wishPoint = value; }
        }
		
		private int _wishCD;
        [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"wishCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int wishCD {
            get { return _wishCD; }
            set { _wishCD = value; }
        }

        private int _serverID;
        [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"serverID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int serverID {
            get { return _serverID; }
            set { _serverID = value; }
        }

        /// <summary>
        /// Stored as an int, so any value is carried as-is. Only 0 is left out of the output.
        /// </summary>
        private int _isFirstCharge;
        [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name=@"isFirstCharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int isFirstCharge {
            get { return _isFirstCharge; }
            set { _isFirstCharge = value; }
        }
		
		/// <summary>
		/// UserFunctionGuide, defined below, holds a list of OneUserGuide entries, each a type and
		/// a num. The field stays null unless tag 49 is read or a value is assigned.
		/// </summary>
		private UserFunctionGuide _funguide = null;
        [global::ProtoBuf.ProtoMember(49, IsRequired = false, Name=@"funguide", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public UserFunctionGuide funguide {
            get { return _funguide; }
            set { _funguide = value; }
        }

        private int _gameNum;
        [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"gameNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gameNum {
            get { return _gameNum; }
            set { _gameNum = value; }
        }

        /// <summary>
        /// The highest tag in PBUser is 51. A new field needs a tag that is not already used in
        /// this contract, since protobuf-net rejects a type with two members that share a field
        /// number. Reusing an old tag would also make peers decode the value as the previous field.
        /// </summary>
        private int _seallefttime;
        [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"seallefttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int seallefttime {
            get { return _seallefttime; }
            set { _seallefttime = value; }
        }

		#region extensionObject
        /// <summary>
        /// This is an explicit interface implementation, so the method does not appear on the
        /// public surface. It hands the ref field to Extensible.GetExtensionObject, which creates
        /// the storage only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Remains null until protobuf-net needs to keep an unmapped field or asks for storage to
        /// be created.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        #endregion
    }

    /// <summary>
    /// Holds one entry of PBServerList with three fields, tagged 1 to 3. Its tags are numbered
    /// independently of every other contract.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBServerProperty")]
    public class PBServerProperty : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A key of (1 &lt;&lt; 3) | 0 = 8 precedes the varint. An ID of 0 is not written.
        /// </summary>
        private int _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

	   	/// <summary>
	   	/// Starts as string.Empty to match DefaultValue(""), so an empty value is omitted and a
	   	/// missing tag 2 reads back as "".
	   	/// </summary>
	   	private string _Openup = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Openup", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Openup
        {
            get { return _Openup; }
            set { _Openup = value; }
        }

        /// <summary>
        /// Written as a varint under tag 3. A value of 0 is not sent, and a negative value takes
        /// ten bytes.
        /// </summary>
        private int _Whether;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Whether", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Whether
        {
            get { return _Whether; }
            set { _Whether = value; }
        }

        #region extensionObject
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
        #endregion
    }
    
    /// <summary>
    /// Its only field is a repeated tag 1, so an empty list serializes to zero bytes and
    /// deserializes back to an instance with an empty list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBServerList")]
    public class PBServerList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each PBServerProperty is written as its own length-delimited record with key byte 10.
        /// Decoding appends to this readonly list in the order the records arrive.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBServerProperty> _serverProperty = new global::System.Collections.Generic.List<PBServerProperty>();
        [global::ProtoBuf.ProtoMember(1, Name=@"serverProperty", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBServerProperty> serverProperty
        {
            get { return _serverProperty; }
        }

        #region extensionObject
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
        #endregion
    }

	/// <summary>
	/// Wraps a single repeated field of PBOneOpenGainItem under tag 1. With no items it serializes
	/// to nothing.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBOpenGainItem")]
	[global::System.Serializable]
    public class PBOpenGainItem : global::ProtoBuf.IExtensible {
		
        /// <summary>
        /// Decoded items are appended, so reading into an instance that already holds items adds to
        /// them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBOneOpenGainItem> _oneitem = new global::System.Collections.Generic.List<PBOneOpenGainItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"oneitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBOneOpenGainItem> oneitem {
            get { return _oneitem; }
        }
		#region extensionObject
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
        #endregion
    }

    /// <summary>
    /// Describes one entry of PBOpenGainItem with three ints and three strings, tagged 1 to 6.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"PBOneOpenGainItem")]
    [global::System.Serializable]
    public class PBOneOpenGainItem : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// The explicit default(int) initializer gives the same 0 as an uninitialized field, which
        /// matches the DefaultValue, so 0 is not written.
        /// </summary>
        private int _itemId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        private int _quality = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int quality
        {
            get { return _quality; }
            set { _quality = value; }
        }


        /// <summary>
        /// A string here, while OneUserGuide's type is an int. The two names do not clash, because
        /// tags and types are scoped to each contract.
        /// </summary>
        private string _type = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Works the same as the other strings: "" is omitted and a missing tag 4 reads back as "".
        /// </summary>
        private string _icon = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private string _name = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Written as a varint under tag 6. A num of 0 is not sent.
        /// </summary>
        private int _num;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        #region extensionObject
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
        #endregion
    }

    /// <summary>
    /// Wraps a repeated PBOneRank under tag 1, in the same shape as PBServerList and
    /// PBOpenGainItem.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBRankList")]
    public class PBRankList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Rank entries keep the order in which they were added or decoded. Nothing here sorts them
        /// by nowRank or any other field.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBOneRank> _oneRank = new global::System.Collections.Generic.List<PBOneRank>();
        [global::ProtoBuf.ProtoMember(1, Name = @"oneRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBOneRank> oneRank
        {
            get { return _oneRank; }
        }
        #region extensionObject
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
        #endregion
    }

    /// <summary>
    /// Holds one rank entry with seven ints and one string, tagged 1 to 8.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"PBOneRank")]
    [global::System.Serializable]
    public class PBOneRank : global::ProtoBuf.IExtensible {
		
        /// <summary>
        /// Uses tag 1 here, while PBUser's uid uses tag 11. Tag numbers are valid only inside their
        /// own contract, so the two never conflict.
        /// </summary>
        private int _Uid = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }
        private int _Lv = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Lv
        {
            get { return _Lv; }
            set { _Lv = value; }
        }


        private int _vipLv = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vipLv
        {
            get { return _vipLv; }
            set { _vipLv = value; }
        }

        private int _heroId = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }

        /// <summary>
        /// The property, its backing field and the member's Name value all use "Name". Only tag 5
        /// reaches the wire.
        /// </summary>
        private string _Name = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Both nowRank and lastRank omit 0, so a receiver reads 0 for a rank that was never set as
        /// well as for one that was sent as 0.
        /// </summary>
        private int _nowRank = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"nowRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nowRank
        {
            get { return _nowRank; }
            set { _nowRank = value; }
        }

        private int _lastRank = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"lastRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lastRank
        {
            get { return _lastRank; }
            set { _lastRank = value; }
        }

        /// <summary>
        /// The last mapped field, tag 8, written as a varint. A value of 0 is not written.
        /// </summary>
        private int _Val = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"Val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Val
        {
            get { return _Val; }
            set { _Val = value; }
        }

        #region extensionObject
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
        #endregion
    }


    /// <summary>
    /// Its only field is the repeated oneboss list. PBUser refers to it through myGradeBoss under
    /// tag 26.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GradeBoss")]
    public class GradeBoss : global::ProtoBuf.IExtensible
    {
		
        /// <summary>
        /// Each OneGradeBoss is written as a nested record under tag 1 and appended when read.
        /// Duplicate ids are kept as separate entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OneGradeBoss> _oneboss = new global::System.Collections.Generic.List<OneGradeBoss>();
        [global::ProtoBuf.ProtoMember(1, Name=@"oneboss", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneGradeBoss> oneboss
        {
            get { return _oneboss; }
        }
        #region extensionObject
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
        #endregion
    }

	/// <summary>
	/// Carries a single int under tag 1. An entry whose id is 0 serializes to zero bytes but still
	/// counts as an element of the parent list.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"OneGradeBoss")]
	[global::System.Serializable]
    public class OneGradeBoss : global::ProtoBuf.IExtensible {
		
		private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id {
            get { return _id; }
            set { _id = value; }
        }
		#region extensionObject
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
        #endregion
    }
    
	/// <summary>
	/// Wraps the repeated OneUserGuide list. PBUser refers to it through funguide under tag 49.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"UserFunctionGuide")]
	[global::System.Serializable]
    public class UserFunctionGuide : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Decoded entries are appended in arrival order. The list is never null, and an empty list
        /// writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OneUserGuide> _oneguide = new global::System.Collections.Generic.List<OneUserGuide>();
        [global::ProtoBuf.ProtoMember(1, Name=@"oneguide", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneUserGuide> oneguide {
            get { return _oneguide; }
        }
		#region extensionObject
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
        #endregion
    }

	/// <summary>
	/// Holds one guide entry as two varint ints, tagged 1 and 2.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"OneUserGuide")]
	[global::System.Serializable]
    public class OneUserGuide : global::ProtoBuf.IExtensible {
		
		/// <summary>
		/// The key byte for tag 1 is 8. A type of 0 is not written.
		/// </summary>
		private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type {
            get { return _type; }
            set { _type = value; }
        }
		
		/// <summary>
		/// A num of 0 is omitted, so an entry with both fields at 0 is written as an empty record.
		/// </summary>
		private int _num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int num {
            get { return _num; }
            set { _num = value; }
        }
		#region extensionObject
        /// <summary>
        /// Works the same as in PBUser: storage is created lazily for tags this contract does not
        /// map.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
        #endregion
    }

}
