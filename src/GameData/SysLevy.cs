/*
 * Declares three protobuf-net tables, each as a container message holding one repeated list of row
 * messages: PBLevy with PBLevyProperty, PBLevyPro with PBLevyProProperty, and PBLevyReward with
 * PBLevyRewardProperty. Every row starts with a required integer ID at tag 1 and continues with
 * optional columns. PBLevyProperty mixes integers and strings, PBLevyProProperty is all strings
 * after ID, and PBLevyRewardProperty has twelve Grid strings, a Txt string and an integer Type. No
 * code here checks that IDs are unique or relates rows of one table to another, and rows decode in
 * the order they were written.
 */
using System;
using System.Collections.Generic;

namespace GameData
{
    #region Protocol
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBLevy")]
    public partial class PBLevy : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Readonly and filled at construction, so LevyList is empty rather than null when no rows
        /// were sent; protobuf-net appends each decoded row to this same list, so deserializing
        /// into a reused PBLevy adds to its old rows.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBLevyProperty> _LevyList = new global::System.Collections.Generic.List<PBLevyProperty>();
        [global::ProtoBuf.ProtoMember(1, Name = @"LevyList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBLevyProperty> LevyList
        {
            get { return _LevyList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Backs IExtensible: tags not declared on PBLevy are stored here on read and written back
        /// on save; the store is only created when the helper is called with createIfMissing true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBLevyProperty")]
    public partial class PBLevyProperty : global::ProtoBuf.IExtensible
    {

        private int _ID;
        /// <summary>
        /// IsRequired makes ID be written even when it is 0, unlike the other columns of the row,
        /// which are dropped at their default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _ChallengeNum = default(int);
        /// <summary>
        /// Tags 2 to 13 are optional varint integers. The tag numbers, not the property names or
        /// their order in this class, identify each value on the wire, so renaming is harmless but
        /// renumbering breaks data already encoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ChallengeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ChallengeNum
        {
            get { return _ChallengeNum; }
            set { _ChallengeNum = value; }
        }
        private int _Money = default(int);
        /// <summary>
        /// A negative value here is sign-extended under TwosComplement and costs ten bytes, while 1
        /// to 127 fit in one byte after the key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Money
        {
            get { return _Money; }
            set { _Money = value; }
        }
        private int _GoldNum = default(int);
        /// <summary>
        /// GoldNum and GoldVal are separate optional ints with no rule tying one to the other in
        /// this class; each is omitted independently when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"GoldNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int GoldNum
        {
            get { return _GoldNum; }
            set { _GoldNum = value; }
        }
        private int _GoldVal = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"GoldVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int GoldVal
        {
            get { return _GoldVal; }
            set { _GoldVal = value; }
        }
        private int _CopperNum = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"CopperNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int CopperNum
        {
            get { return _CopperNum; }
            set { _CopperNum = value; }
        }
        private int _GoldenNum = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"GoldenNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int GoldenNum
        {
            get { return _GoldenNum; }
            set { _GoldenNum = value; }
        }
        private int _DiamondNum = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"DiamondNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int DiamondNum
        {
            get { return _DiamondNum; }
            set { _DiamondNum = value; }
        }
        private int _CopperPro = default(int);
        /// <summary>
        /// CopperPro, GoldenPro and DiamondPro are plain ints with no range or sum check in this
        /// class; whatever values are set, including negatives, are written and read back
        /// unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"CopperPro", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int CopperPro
        {
            get { return _CopperPro; }
            set { _CopperPro = value; }
        }
        private int _GoldenPro = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"GoldenPro", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int GoldenPro
        {
            get { return _GoldenPro; }
            set { _GoldenPro = value; }
        }
        private int _DiamondPro = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"DiamondPro", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int DiamondPro
        {
            get { return _DiamondPro; }
            set { _DiamondPro = value; }
        }
        private int _GoldenNeed = default(int);
        /// <summary>
        /// GoldenNeed and DiamondNeed follow the same rule as the other counts: 0 is the default,
        /// is not written, and is what a reader gets when the tag is absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"GoldenNeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int GoldenNeed
        {
            get { return _GoldenNeed; }
            set { _GoldenNeed = value; }
        }
        private int _DiamondNeed = default(int);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"DiamondNeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int DiamondNeed
        {
            get { return _DiamondNeed; }
            set { _DiamondNeed = value; }
        }
        private string _Txt = string.Empty;
        /// <summary>
        /// Txt is length-delimited at tag 14: key (14 &lt;&lt; 3) | 2 = 114, byte 0x72, then the
        /// UTF-8 byte count and the bytes, so a three-byte string costs five bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"Txt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Txt
        {
            get { return _Txt; }
            set { _Txt = value; }
        }
        private string _Formation = string.Empty;
        /// <summary>
        /// Formation, Map and MonsterID are kept as opaque strings; nothing in this class parses or
        /// validates them, so any text round-trips unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"Formation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Formation
        {
            get { return _Formation; }
            set { _Formation = value; }
        }
        private int _LimitTime = default(int);
        /// <summary>
        /// From tag 16 on, the key needs two bytes: (16 &lt;&lt; 3) | 0 = 128 varint-encodes as
        /// 0x80 0x01, so LimitTime, Map and MonsterID each add one more byte per row when present.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"LimitTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int LimitTime
        {
            get { return _LimitTime; }
            set { _LimitTime = value; }
        }
        private string _Map = string.Empty;
        /// <summary>
        /// Map at tag 17 has key (17 &lt;&lt; 3) | 2 = 138, written as varint bytes 0x8A 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"Map", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Map
        {
            get { return _Map; }
            set { _Map = value; }
        }
        private string _MonsterID = string.Empty;
        /// <summary>
        /// MonsterID is a string at tag 18, not an integer like ID, so a value such as 12 travels
        /// as the text "12" and must be parsed before any numeric comparison.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"MonsterID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string MonsterID
        {
            get { return _MonsterID; }
            set { _MonsterID = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Same extension store as on PBLevy, kept per row so unknown tags inside each
        /// PBLevyProperty survive a round trip.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBLevyPro")]
    public partial class PBLevyPro : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Same pattern as LevyList: a never-null list filled by appending, with one
        /// length-prefixed PBLevyProProperty per element under tag 1.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBLevyProProperty> _LevyProList = new global::System.Collections.Generic.List<PBLevyProProperty>();
        [global::ProtoBuf.ProtoMember(1, Name = @"LevyProList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBLevyProProperty> LevyProList
        {
            get { return _LevyProList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Lets PBLevyPro carry tags it does not declare through a decode and re-encode unchanged.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBLevyProProperty")]
    public partial class PBLevyProProperty : global::ProtoBuf.IExtensible
    {

        private int _ID;
        /// <summary>
        /// Required key of a PBLevyProProperty row; it is the row's only integer column, every
        /// other member here being a string.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _CopperRew = string.Empty;
        /// <summary>
        /// Tags 2 to 8 are strings defaulting to empty. An empty value is not written and an absent
        /// tag reads back as empty, so a column cleared to "" and one never set cannot be told
        /// apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"CopperRew", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string CopperRew
        {
            get { return _CopperRew; }
            set { _CopperRew = value; }
        }
        private string _GoldenRew = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"GoldenRew", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string GoldenRew
        {
            get { return _GoldenRew; }
            set { _GoldenRew = value; }
        }
        private string _DiamondRew = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"DiamondRew", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string DiamondRew
        {
            get { return _DiamondRew; }
            set { _DiamondRew = value; }
        }
        private string _CopperRange = string.Empty;
        /// <summary>
        /// CopperRange, GoldenRange and DiamondRange are strings, not numbers; no parsing or bounds
        /// check happens here, so any text is accepted as is.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"CopperRange", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string CopperRange
        {
            get { return _CopperRange; }
            set { _CopperRange = value; }
        }
        private string _GoldenRange = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"GoldenRange", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string GoldenRange
        {
            get { return _GoldenRange; }
            set { _GoldenRange = value; }
        }
        private string _DiamondRange = string.Empty;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"DiamondRange", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string DiamondRange
        {
            get { return _DiamondRange; }
            set { _DiamondRange = value; }
        }
        private string _Txt = string.Empty;
        /// <summary>
        /// Txt sits at tag 8 here, not 14 as in PBLevyProperty; its key is (8 &lt;&lt; 3) | 2 = 66,
        /// byte 0x42.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"Txt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Txt
        {
            get { return _Txt; }
            set { _Txt = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBLevyReward")]
    public partial class PBLevyReward : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// LevyRewardList behaves like the other container lists: created once, never null, and
        /// appended to when decoding.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBLevyRewardProperty> _LevyRewardList = new global::System.Collections.Generic.List<PBLevyRewardProperty>();
        [global::ProtoBuf.ProtoMember(1, Name = @"LevyRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBLevyRewardProperty> LevyRewardList
        {
            get { return _LevyRewardList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBLevyRewardProperty")]
    public partial class PBLevyRewardProperty : global::ProtoBuf.IExtensible
    {

        private int _ID;
        /// <summary>
        /// Required, written even at 0, and at tag 1 just as in every other row type in this file.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Grid1 = string.Empty;
        /// <summary>
        /// Grid1 to Grid12 occupy tags 2 to 13, each one higher than its suffix because ID holds
        /// tag 1; for instance, Grid12 is tag 13 with key (13 &lt;&lt; 3) | 2 = 106.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Grid1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Grid1
        {
            get { return _Grid1; }
            set { _Grid1 = value; }
        }
        private string _Grid2 = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Grid2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Grid2
        {
            get { return _Grid2; }
            set { _Grid2 = value; }
        }
        private string _Grid3 = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"Grid3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Grid3
        {
            get { return _Grid3; }
            set { _Grid3 = value; }
        }
        private string _Grid4 = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Grid4", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Grid4
        {
            get { return _Grid4; }
            set { _Grid4 = value; }
        }
        private string _Grid5 = string.Empty;
        /// <summary>
        /// Each Grid is independent and an empty one is omitted, so a row with only Grid5 set, and
        /// Type left at 0, encodes just ID and Grid5.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"Grid5", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Grid5
        {
            get { return _Grid5; }
            set { _Grid5 = value; }
        }
        private string _Grid6 = string.Empty;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"Grid6", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Grid6
        {
            get { return _Grid6; }
            set { _Grid6 = value; }
        }
        private string _Grid7 = string.Empty;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"Grid7", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Grid7
        {
            get { return _Grid7; }
            set { _Grid7 = value; }
        }
        private string _Grid8 = string.Empty;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"Grid8", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Grid8
        {
            get { return _Grid8; }
            set { _Grid8 = value; }
        }
        private string _Grid9 = string.Empty;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"Grid9", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Grid9
        {
            get { return _Grid9; }
            set { _Grid9 = value; }
        }
        private string _Grid10 = string.Empty;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"Grid10", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Grid10
        {
            get { return _Grid10; }
            set { _Grid10 = value; }
        }
        private string _Grid11 = string.Empty;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"Grid11", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Grid11
        {
            get { return _Grid11; }
            set { _Grid11 = value; }
        }
        private string _Grid12 = string.Empty;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"Grid12", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Grid12
        {
            get { return _Grid12; }
            set { _Grid12 = value; }
        }
        private string _Txt = string.Empty;
        /// <summary>
        /// Txt takes tag 14 after the twelve Grid strings, so its key byte is 0x72, as in
        /// PBLevyProperty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"Txt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Txt
        {
            get { return _Txt; }
            set { _Txt = value; }
        }
        private int _Type = default(int);
        /// <summary>
        /// Type at tag 15 is the last tag with a one-byte key, (15 &lt;&lt; 3) | 0 = 120; it is
        /// omitted when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Extension store for each reward row, created lazily on request like the others in this
        /// file.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
}
