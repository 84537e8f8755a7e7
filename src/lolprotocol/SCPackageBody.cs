/*
 * Defines the body of a server-to-client message for protobuf-net: 37 optional sub-message
 * members, tagged 1 through 37, each backed by a private field that starts null. Deserializing
 * sets only the members whose tags appear in the bytes, so a reader finds out what a body carries
 * by checking which properties are non-null. Nothing in the class limits a body to one member.
 * Unrecognised tags are kept in the extension object, so they survive a read-then-write cycle.
 */
namespace lolprotocol
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCPackageBody")]
	public class SCPackageBody : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Backing fields are plain references; the getters return them without creating anything,
		/// so an unset member reads as null.
		/// </summary>
		private lolprotocol.SCLoginVerify _userVerify;
		private lolprotocol.SCActorList _actorList;
		private lolprotocol.SCBattle _battle;
		private lolprotocol.SCEquipKeyStrong _equipKeyStrong;
		private lolprotocol.SCAltarGetHero _altarGetHero;
		private lolprotocol.SCOpSign _opSign;
		private lolprotocol.SCOpTavern _opTavern;
		private lolprotocol.SCSubmitItem _submitItem;
		private lolprotocol.SCChipRobList _chipRobList;
		private lolprotocol.SCOpSignMine _opSignMine;
		private lolprotocol.SCFreshSignMine _freshMine;
		private lolprotocol.SCMineWarReport _warReport;
		private lolprotocol.SCMinePlayerList _minePlayerList;
		private lolprotocol.SCGainMine _gainMine;
		private lolprotocol.SCLandWarList _landwarlist;
		private lolprotocol.SCLandWarBoxList _landwarboxlist;
		private lolprotocol.SCSportPlayerList _sportplayerlist;
		private lolprotocol.SCSportGiftList _sportgiftList;
		private lolprotocol.SCHonorShopList _honorshopList;
		private lolprotocol.SCHonorShopOp _honorshopOp;
		private lolprotocol.SCMailList _maillist;
		private lolprotocol.SCSignInPos _signinpos;
		private lolprotocol.SCSportResult _sportresult;
		private lolprotocol.SCChatPush _chatpush;
		private lolprotocol.SCAchievementList _achievementlist;
		private lolprotocol.SCAchievementPush _achpush;

		/// <summary>
		/// Blank lines between these declarations carry no meaning. The order of fields here does
		/// not affect the wire either, since protobuf-net writes members by tag number.
		/// </summary>
		private lolprotocol.SCAnniversaryList _anniversaryList;

		private lolprotocol.SCAnniversaryPush _annpush;

		private lolprotocol.SCTradeInfo _tradeinfo;
		private lolprotocol.SCTradeRank _traderank;
		private lolprotocol.SCSvrList _getSvrList;
        private lolprotocol.SCPlayerInfoGMTool _playerinfo;
        private lolprotocol.SCBeforeChooseSvr _beforechoosesvr;

        private lolprotocol.SCActivityList _activitylist;

        private lolprotocol.SCRankList _ranklist;

        private lolprotocol.SCActSync _actsyncval;

        private lolprotocol.SCSportReport _reportlist;
        
        /// <summary>
        /// Holds fields with tags this class does not declare, such as a 38 written by a peer with
        /// a larger schema, so they are kept when the object is written out again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Called by protobuf-net through the IExtensible interface rather than by game code. With
		/// createIfMissing false it hands back the existing store, which stays null until an
		/// unknown field has been seen.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		
		/// <summary>
		/// Tag numbers, not the C# names or Name strings, identify a member on the wire; Name only
		/// feeds schema output. A sub-message is length-delimited, so its key is tag times 8 plus
		/// 2: here 1*8+2 = 10, one byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="userVerify", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCLoginVerify userVerify
		{
			get { return _userVerify; }
			// Assigning one member never clears another, so several members can travel in one
			// body, and a reader should not assume exactly one is set.
			set { _userVerify = value; }
		}
		
		/// <summary>
		/// Renumbering a tag breaks compatibility with any peer still using the old number, while
		/// renaming the property alone leaves the encoding unchanged.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="actorList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCActorList actorList
		{
			get { return _actorList; }
			set { _actorList = value; }
		}
		
		/// <summary>
		/// IsRequired false together with DefaultValue(null) means a null member is skipped
		/// entirely when writing, costing zero bytes, and a missing tag on read leaves the property
		/// null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="battle", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCBattle battle
		{
			get { return _battle; }
			set { _battle = value; }
		}
		
		/// <summary>
		/// Because every member is length-prefixed, a reader can skip any of them by length alone;
		/// that is how tags this class lacks are stepped over and kept.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="equipKeyStrong", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCEquipKeyStrong equipKeyStrong
		{
			get { return _equipKeyStrong; }
			set { _equipKeyStrong = value; }
		}
		
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="altarGetHero", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCAltarGetHero altarGetHero
		{
			get { return _altarGetHero; }
			set { _altarGetHero = value; }
		}
		
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="opSign", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCOpSign opSign
		{
			get { return _opSign; }
			set { _opSign = value; }
		}
		
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="opTavern", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCOpTavern opTavern
		{
			get { return _opTavern; }
			set { _opTavern = value; }
		}
		
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="submitItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCSubmitItem submitItem
		{
			get { return _submitItem; }
			set { _submitItem = value; }
		}
		
		/// <summary>
		/// The key for tag 9 is 9*8+2 = 74, still a single varint byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="chipRobList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCChipRobList chipRobList
		{
			get { return _chipRobList; }
			set { _chipRobList = value; }
		}

        /// <summary>
        /// Properties carry no validation or side effects, so values set here are encoded exactly
        /// as given when the package is serialized.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = "opSignMine", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SCOpSignMine opSignMine
        {
            get { return _opSignMine; }
            set { _opSignMine = value; }
        }
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = "freshMine", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SCFreshSignMine freshMine
        {
            get { return _freshMine; }
            set { _freshMine = value; }
        }
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = "warReport", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SCMineWarReport warReport
        {
            get { return _warReport; }
            set { _warReport = value; }
        }
		
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="minePlayerList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCMinePlayerList minePlayerList
		{
			get { return _minePlayerList; }
			set { _minePlayerList = value; }
		}
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = "gainMine", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCGainMine gainMine
		{
			get { return _gainMine; }
			set { _gainMine = value; }
		}
		
		/// <summary>
		/// Tag 15 is the last one whose key fits one byte: 15*8+2 = 122, below 128.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="landwarlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCLandWarList landwarlist
		{
			get { return _landwarlist; }
			set { _landwarlist = value; }
		}
		
		/// <summary>
		/// From tag 16 on, each key needs two varint bytes: 16*8+2 = 130 encodes as 0x82 0x01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="landwarboxlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCLandWarBoxList landwarboxlist
		{
			get { return _landwarboxlist; }
			set { _landwarboxlist = value; }
		}
		
		/// <summary>
		/// Each getter reads the field directly, so checking a member twice gives the same
		/// reference until a setter runs.
		/// </summary>
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name="sportplayerlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCSportPlayerList sportplayerlist
		{
			get { return _sportplayerlist; }
			set { _sportplayerlist = value; }
		}
		
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name="sportgiftList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCSportGiftList sportgiftList
		{
			get { return _sportgiftList; }
			set { _sportgiftList = value; }
		}
		
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name="honorshopList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCHonorShopList honorshopList
		{
			get { return _honorshopList; }
			set { _honorshopList = value; }
		}
		
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name="honorshopOp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCHonorShopOp honorshopOp
		{
			get { return _honorshopOp; }
			set { _honorshopOp = value; }
		}
		
		/// <summary>
		/// If the same tag arrives twice in one body, protobuf merges the second sub-message into
		/// the object already read instead of replacing it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name="maillist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCMailList maillist
		{
			get { return _maillist; }
			set { _maillist = value; }
		}
		
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name="signinpos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCSignInPos signinpos
		{
			get { return _signinpos; }
			set { _signinpos = value; }
		}
		
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name="sportresult", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCSportResult sportresult
		{
			get { return _sportresult; }
			set { _sportresult = value; }
		}
		
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name="chatpush", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCChatPush chatpush
		{
			get { return _chatpush; }
			set { _chatpush = value; }
		}
		
		/// <summary>
		/// Members are independent: filling or clearing achievementlist has no bearing on achpush
		/// at tag 26.
		/// </summary>
		[global::ProtoBuf.ProtoMember(25, IsRequired = false, Name="achievementlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCAchievementList achievementlist
		{
			get { return _achievementlist; }
			set { _achievementlist = value; }
		}
		
		[global::ProtoBuf.ProtoMember(26, IsRequired = false, Name="achpush", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCAchievementPush achpush
		{
			get { return _achpush; }
			set { _achpush = value; }
		}

        /// <summary>
        /// Setting a member back to null removes it from the next serialization, since null equals
        /// the declared default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = "anniversaryList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SCAnniversaryList anniversaryList
        {
            get { return _anniversaryList; }
            set { _anniversaryList = value; }
        }
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = "annpush", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SCAnniversaryPush annpush
        {
            get { return _annpush; }
            set { _annpush = value; }
        }

        /// <summary>
        /// Tags 29 to 31 keep the numbering contiguous; gaps would be legal in protobuf, but none
        /// exist in 1 to 37 here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name="tradeinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCTradeInfo tradeinfo
		{
			get { return _tradeinfo; }
			set { _tradeinfo = value; }
		}
		
		[global::ProtoBuf.ProtoMember(30, IsRequired = false, Name="traderank", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCTradeRank traderank
		{
			get { return _traderank; }
			set { _traderank = value; }
		}
		
		/// <summary>
		/// Tags must stay unique within this class; protobuf-net rejects a type in which two
		/// members share a number.
		/// </summary>
		[global::ProtoBuf.ProtoMember(31, IsRequired = false, Name="getSvrList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCSvrList getSvrList
		{
			get { return _getSvrList; }
			set { _getSvrList = value; }
		}
        /// <summary>
        /// A reader cannot tell a member the sender never set from one it set to null, since null
        /// is never written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = "playerinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SCPlayerInfoGMTool playerinfo
        {
            get { return _playerinfo; }
            set { _playerinfo = value; }
        }
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name = "beforechoosesvr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SCBeforeChooseSvr beforechoosesvr
        {
            get { return _beforechoosesvr; }
            set { _beforechoosesvr = value; }
        }
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name = "activitylist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SCActivityList activitylist
        {
            get { return _activitylist; }
            set { _activitylist = value; }
        }
        /// <summary>
        /// Keys for tags 16 to 37 range from 130 to 298, all two bytes, since two varint bytes
        /// cover values up to 16383.
        /// </summary>
        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name = "ranklist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SCRankList ranklist
        {
            get { return _ranklist; }
            set { _ranklist = value; }
        }
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name = "actsyncval", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SCActSync actsyncval
        {
            get { return _actsyncval; }
            set { _actsyncval = value; }
        }
        /// <summary>
        /// Tag 37 is the highest in use, so a new member would take 38 or above. Reusing a number a
        /// peer still sends would make its bytes decode into the wrong type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name = "reportlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lolprotocol.SCSportReport reportlist
        {
            get { return _reportlist; }
            set { _reportlist = value; }
       }
  }
	
}
