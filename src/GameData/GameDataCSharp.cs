/*
 * Defines protobuf-net message contracts for five kinds of game data tables, each as a pair: a row
 * class that holds one record and a container class whose single repeated member holds all the
 * rows. To read a table, bytes are deserialized into a container, and protobuf-net builds one row
 * object for each repeated entry. It assigns each property by its field number, so those numbers,
 * not the property names, fix the wire layout. Optional members carry DefaultValue attributes that
 * match their field initializers, so a value equal to the default is left out on write and comes
 * back the same on read. Each class keeps an extension object for unrecognized fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace GameData
{
    /// <summary>
    /// Row contract for one skill-chip record; the Name in ProtoContract is the message name
    /// protobuf-net reports for this type, separate from the C# class name. Serializable also lets
    /// .NET runtime serializers handle it, independent of the protobuf attributes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSkillChipProperty")]
    public class PBSkillChipProperty : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing fields hold each value between deserialization and use; their initial values are
        /// what a reader sees for any member the input leaves out.
        /// </summary>
        private int _ID;
        /// <summary>
        /// Starts as string.Empty rather than null, matching the DefaultValue("") on Name, so a
        /// record without this field reads back as an empty string and an empty string is not
        /// written out.
        /// </summary>
        private string _Name = string.Empty;
        private int _Icon;
        private int _Quality;
        private string _Explanation = string.Empty;
        private int _Chip1;
        private int _Chip2;
        private int _Chip3;
        private int _Chip4;
        private int _CngSkill;
        private string _Chip = string.Empty;
        /// <summary>
        /// Field 1 with IsRequired = true is written even when ID is 0, unlike the optional members
        /// below. TwosComplement uses a plain varint: ID = 5 encodes as tag 0x08 then 0x05, while a
        /// negative ID takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Optional string at field 2, written with wire type 2 (length-delimited): tag (2 &lt;&lt;
        /// 3) | 2 = 0x12, then the byte length, then UTF-8 bytes; an empty Name is skipped because
        /// it equals the DefaultValue.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// Optional varint members like this one are omitted when they hold 0, because default(int)
        /// is their DefaultValue; a reader cannot tell an explicit 0 from an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Quality
        {
            get { return _Quality; }
            set { _Quality = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Explanation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Explanation
        {
            get { return _Explanation; }
            set { _Explanation = value; }
        }
        /// <summary>
        /// Chip1 to Chip4 occupy consecutive field numbers 6 to 9; renumbering any of them would
        /// make existing data land in the wrong property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Chip1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Chip1
        {
            get { return _Chip1; }
            set { _Chip1 = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Chip2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Chip2
        {
            get { return _Chip2; }
            set { _Chip2 = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Chip3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Chip3
        {
            get { return _Chip3; }
            set { _Chip3 = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Chip4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Chip4
        {
            get { return _Chip4; }
            set { _Chip4 = value; }
        }
        /// <summary>
        /// Field 10 is the highest number here whose tag still fits in one byte: (10 &lt;&lt; 3) |
        /// 0 = 80. Tags stay one byte up to field 15.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"CngSkill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int CngSkill
        {
            get { return _CngSkill; }
            set { _CngSkill = value; }
        }
        /// <summary>
        /// Field 11 string: tag (11 &lt;&lt; 3) | 2 = 90 (0x5A). Same empty-string default rule as
        /// Name.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Chip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Chip
        {
            get { return _Chip; }
            set { _Chip = value; }
        }
        /// <summary>
        /// Storage for unrecognized fields, created lazily; it stays null until protobuf-net asks
        /// with createIfMissing = true. Without it, fields unknown to this class would be lost when
        /// a row is read and written again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit implementation of IExtensible, reached only through the interface. It passes
        /// the field by ref so the shared Extensible helper can create and store the extension
        /// object in place on first use.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Container message for the skill-chip table; its only content is the repeated list of rows in
    /// field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSkillChip")]
    public class PBSkillChip : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and created up front, so the list is never null and the reference never
        /// changes. protobuf-net appends the decoded rows into this existing list instead of
        /// replacing it, so deserializing into an already-filled object adds to its rows.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GameData.PBSkillChipProperty> _SkillChipList = new global::System.Collections.Generic.List<GameData.PBSkillChipProperty>();
        /// <summary>
        /// Repeated message field: each row is written as its own tag 0x0A, a length, and the row's
        /// bytes, in list order. An empty list writes nothing, and reading back gives an empty
        /// list, not null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"SkillChipList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GameData.PBSkillChipProperty> SkillChipList
        {
            get { return _SkillChipList; }
        }
        /// <summary>
        /// Same unknown-field storage as in the row class, kept per container instance.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Row contract for one sign record. It has the most members of the row types here, and its
    /// field numbers run from 1 to 18.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSignProperty")]
    public class PBSignProperty : global::ProtoBuf.IExtensible
    {
        private int _ID;
        private string _Name = string.Empty;
        private int _Quality;
        private int _Icon;
        private int _Type;
        private int _AddType;
        /// <summary>
        /// Float backing fields; their DefaultValue is 0f, so a zero AddValue, AddRatio, UpAdd or
        /// CostRide is not written.
        /// </summary>
        private float _AddValue;
        private float _AddRatio;
        private float _UpAdd;
        private int _fig;
        private int _UpFig;
        private int _BaseSign;
        private int _BaseSoul;
        private float _CostRide;
        private string _Txt = string.Empty;
        private int _FuseNum;
        private string _Speak = string.Empty;
        private int _Exchange;
        /// <summary>
        /// Required ID in field 1, always written, with the same varint encoding as the other row
        /// types.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Quality
        {
            get { return _Quality; }
            set { _Quality = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"AddType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int AddType
        {
            get { return _AddType; }
            set { _AddType = value; }
        }
        /// <summary>
        /// FixedSize makes the float a 32-bit little-endian value: tag (7 &lt;&lt; 3) | 5 = 0x3D,
        /// then exactly four bytes, whatever the number. Changing this format would break data
        /// already written with the fixed encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"AddValue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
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
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"UpAdd", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float UpAdd
        {
            get { return _UpAdd; }
            set { _UpAdd = value; }
        }
        /// <summary>
        /// The lower-case property name is also the wire name given in ProtoMember; only the number
        /// 10 matters for the binary layout.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"fig", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fig
        {
            get { return _fig; }
            set { _fig = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"UpFig", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int UpFig
        {
            get { return _UpFig; }
            set { _UpFig = value; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"BaseSign", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int BaseSign
        {
            get { return _BaseSign; }
            set { _BaseSign = value; }
        }
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"BaseSoul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int BaseSoul
        {
            get { return _BaseSoul; }
            set { _BaseSoul = value; }
        }
        /// <summary>
        /// Field 14 float, tag (14 &lt;&lt; 3) | 5 = 117, still a single byte, followed by four
        /// value bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"CostRide", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float CostRide
        {
            get { return _CostRide; }
            set { _CostRide = value; }
        }
        /// <summary>
        /// Field 15 is the last that fits a one-byte tag: (15 &lt;&lt; 3) | 2 = 122.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"Txt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Txt
        {
            get { return _Txt; }
            set { _Txt = value; }
        }
        /// <summary>
        /// From field 16 on, tags need two varint bytes: (16 &lt;&lt; 3) | 0 = 128 encodes as 0x80
        /// 0x01. So each non-zero FuseNum costs one more byte than the earlier ints.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"FuseNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int FuseNum
        {
            get { return _FuseNum; }
            set { _FuseNum = value; }
        }
        /// <summary>
        /// Field 17 string: tag (17 &lt;&lt; 3) | 2 = 138, written as 0x8A 0x01, then length and
        /// text. An empty Speak is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"Speak", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Speak
        {
            get { return _Speak; }
            set { _Speak = value; }
        }
        /// <summary>
        /// Field 18 int: tag 144, written as 0x90 0x01. Here Exchange is an int, while
        /// PBSignChipProperty uses a float with the same property name, so the two cannot share
        /// values.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"Exchange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Exchange
        {
            get { return _Exchange; }
            set { _Exchange = value; }
        }
        /// <summary>
        /// Unknown-field storage for this row, created on first request as in the other contracts.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Container message for the sign table; it holds every PBSignProperty row in one repeated
    /// field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSign")]
    public class PBSign : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null and never replaced, so deserializing adds rows to it in wire order; a caller
        /// reusing an instance must clear it first to avoid duplicate rows.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GameData.PBSignProperty> _SignList = new global::System.Collections.Generic.List<GameData.PBSignProperty>();
        /// <summary>
        /// Field 1, length-delimited, repeated once per row.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"SignList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GameData.PBSignProperty> SignList
        {
            get { return _SignList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Row contract with only three members: the required ID and two optional strings.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSignFuseProperty")]
    public class PBSignFuseProperty : global::ProtoBuf.IExtensible
    {
        private int _ID;
        /// <summary>
        /// SignArr is one string at the wire level, and this class does no splitting or parsing.
        /// Any inner structure is up to the code that reads it.
        /// </summary>
        private string _SignArr = string.Empty;
        private string _Speak = string.Empty;
        /// <summary>
        /// Required, so it is written even as 0, unlike the two optional strings that follow.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"SignArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string SignArr
        {
            get { return _SignArr; }
            set { _SignArr = value; }
        }
        /// <summary>
        /// Empty by default and left out on write when empty, like every optional string in this
        /// file.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Speak", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Speak
        {
            get { return _Speak; }
            set { _Speak = value; }
        }
        /// <summary>
        /// Unknown-field storage, created lazily as in the other contracts.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Container message for the fuse table; its only content is the repeated row list in field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSignFuse")]
    public class PBSignFuse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created with the object and readonly, so SignFuseList can be used without a null check,
        /// even after deserializing an empty message.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GameData.PBSignFuseProperty> _SignFuseList = new global::System.Collections.Generic.List<GameData.PBSignFuseProperty>();
        [global::ProtoBuf.ProtoMember(1, Name=@"SignFuseList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GameData.PBSignFuseProperty> SignFuseList
        {
            get { return _SignFuseList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Row contract for one altar record, with a required ID, two optional strings and nine
    /// optional ints.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBAltarProperty")]
    public class PBAltarProperty : global::ProtoBuf.IExtensible
    {
        private int _ID;
        /// <summary>
        /// HeroArr is carried as a single string; nothing in this class breaks it into parts.
        /// </summary>
        private string _HeroArr = string.Empty;
        private int _IvlTime;
        private int _AddScore;
        private int _DelTime;
        private int _DelScore;
        private int _Diamond;
        private int _DayNum;
        private int _MaxType;
        private int _ScoreLen;
        private string _Speak = string.Empty;
        private int _Map;
        /// <summary>
        /// Required field 1, written even as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"HeroArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string HeroArr
        {
            get { return _HeroArr; }
            set { _HeroArr = value; }
        }
        /// <summary>
        /// IvlTime, DelTime and the other int members use varints, so small positive values take
        /// one byte after the tag, such as 100 becoming 0x64, while 300 takes two bytes (0xAC
        /// 0x02).
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"IvlTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int IvlTime
        {
            get { return _IvlTime; }
            set { _IvlTime = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"AddScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int AddScore
        {
            get { return _AddScore; }
            set { _AddScore = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"DelTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int DelTime
        {
            get { return _DelTime; }
            set { _DelTime = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"DelScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int DelScore
        {
            get { return _DelScore; }
            set { _DelScore = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Diamond
        {
            get { return _Diamond; }
            set { _Diamond = value; }
        }
        /// <summary>
        /// Like every optional int here, a 0 in DayNum is not written and reads back as 0 because
        /// the backing field starts at 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"DayNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int DayNum
        {
            get { return _DayNum; }
            set { _DayNum = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"MaxType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int MaxType
        {
            get { return _MaxType; }
            set { _MaxType = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"ScoreLen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ScoreLen
        {
            get { return _ScoreLen; }
            set { _ScoreLen = value; }
        }
        /// <summary>
        /// Field 11 string, tag 0x5A, and an empty value is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Speak", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Speak
        {
            get { return _Speak; }
            set { _Speak = value; }
        }
        /// <summary>
        /// Field 12 int, tag (12 &lt;&lt; 3) | 0 = 96.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"Map", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Map
        {
            get { return _Map; }
            set { _Map = value; }
        }
        /// <summary>
        /// Unknown-field storage, created only when requested.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Container message for the altar table.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBAltar")]
    public class PBAltar : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly list that protobuf-net fills in place during deserialization; rows keep the
        /// order they had on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GameData.PBAltarProperty> _AltarList = new global::System.Collections.Generic.List<GameData.PBAltarProperty>();
        [global::ProtoBuf.ProtoMember(1, Name=@"AltarList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GameData.PBAltarProperty> AltarList
        {
            get { return _AltarList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Row contract for one sign-chip record.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSignChipProperty")]
    public class PBSignChipProperty : global::ProtoBuf.IExtensible
    {
        private int _ID;
        private string _Name = string.Empty;
        private int _Quality;
        private int _Icon;
        private int _Type;
        private int _Sign;
        private int _NeedNum;
        /// <summary>
        /// A float backing field, unlike the int Exchange in PBSignProperty; values go to the wire
        /// with a fixed four-byte encoding.
        /// </summary>
        private float _Exchange;
        private string _Speak = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Quality
        {
            get { return _Quality; }
            set { _Quality = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        /// <summary>
        /// Sign is a plain int at field 6. Nothing in this class checks that it matches the ID of
        /// any PBSignProperty row.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Sign", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Sign
        {
            get { return _Sign; }
            set { _Sign = value; }
        }
        /// <summary>
        /// Varint at field 7, left out when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"NeedNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int NeedNum
        {
            get { return _NeedNum; }
            set { _NeedNum = value; }
        }
        /// <summary>
        /// FixedSize float at field 8: tag (8 &lt;&lt; 3) | 5 = 0x45, then four bytes, so 1.5f is
        /// written as 0x45 00 00 C0 3F.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Exchange", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float Exchange
        {
            get { return _Exchange; }
            set { _Exchange = value; }
        }
        /// <summary>
        /// Field 9 string, tag (9 &lt;&lt; 3) | 2 = 0x4A, and empty text is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Speak", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Speak
        {
            get { return _Speak; }
            set { _Speak = value; }
        }
        /// <summary>
        /// Unknown-field storage, created only when requested.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Container message for the sign-chip table, the last of the five row and container pairs.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSignChip")]
    public class PBSignChip : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and never null; deserializing appends each decoded PBSignChipProperty in wire
        /// order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GameData.PBSignChipProperty> _SignChipList = new global::System.Collections.Generic.List<GameData.PBSignChipProperty>();
        /// <summary>
        /// Repeated field 1, each row written as tag 0x0A, its length and its bytes; an empty list
        /// produces no output.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"SignChipList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GameData.PBSignChipProperty> SignChipList
        {
            get { return _SignChipList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Passes the field by ref so the shared helper can create and store this container's
        /// extension object on first request.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
