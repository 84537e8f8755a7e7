/*
 * Defines protobuf-net message contracts for four record kinds (maps, buffs, equipment chips and
 * dramas). Each kind is a property class holding one record, paired with a container class whose
 * field 1 is a repeated list of those records. A container such as PBMap is the root that gets
 * serialized. On read, protobuf-net builds each record and appends it to the container's get-only
 * list. Every class implements IExtensible, so fields this code does not declare are kept in a
 * private extension object and written back out on the next serialize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
    /// <summary>
    /// One map record. The numbers 1 to 34 in the ProtoMember attributes form the wire contract.
    /// Renumbering a member, or reusing a retired number, makes existing data decode into the wrong
    /// property.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBMapProperty")]
    public class PBMapProperty : IExtensible
    {
        /// <summary>
        /// Has no initializer, so it starts at 0. Unlike the optional members, it is still written
        /// when it is 0.
        /// </summary>
        private int _ID;
        /// <summary>
        /// IsRequired true makes protobuf-net write ID on every serialize, including 0. For
        /// example, a record with ID 0 is emitted as tag byte 8 ((1&lt;&lt;3)|0) followed by a zero
        /// byte.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Starting at string.Empty to match DefaultValue("") means an absent field reads back as
        /// "" rather than null. A property set to "" or null is not written. So null turns into ""
        /// after a round trip.
        /// </summary>
        private string _Name = string.Empty;
        /// <summary>
        /// DataFormat.Default on a string is protobuf's length-delimited UTF-8 encoding. The tag
        /// byte for field 2 is (2&lt;&lt;3)|2 = 18, followed by the byte length and then the bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"Name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Icon = string.Empty;
        [ProtoMember(3, IsRequired = false, Name = @"Icon", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        /// <summary>
        /// TwosComplement is the plain protobuf int32 varint. For example, Seat = 300 encodes as
        /// tag 32 ((4&lt;&lt;3)|0) followed by two bytes. Any negative value takes ten bytes. A
        /// value of 0 matches DefaultValue and is skipped entirely.
        /// </summary>
        private int _Seat = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"Seat", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Seat
        {
            get { return _Seat; }
            set { _Seat = value; }
        }

        private string _MapName = string.Empty;
        [ProtoMember(5, IsRequired = false, Name = @"MapName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string MapName
        {
            get { return _MapName; }
            set { _MapName = value; }
        }

        /// <summary>
        /// Like every optional int here, 0 is indistinguishable from "not present" once serialized.
        /// Callers cannot tell an explicit 0 from a missing field.
        /// </summary>
        private int _Difficulty = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"Difficulty", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Difficulty
        {
            get { return _Difficulty; }
            set { _Difficulty = value; }
        }

        private int _Bout = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"Bout", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Bout
        {
            get { return _Bout; }
            set { _Bout = value; }
        }

        /// <summary>
        /// Kept as text on the wire, unlike the neighbouring int members. Any numeric meaning has
        /// to be parsed out by whoever reads it.
        /// </summary>
        private string _RecommendLv = string.Empty;
        [ProtoMember(8, IsRequired = false, Name = @"RecommendLv", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string RecommendLv
        {
            get { return _RecommendLv; }
            set { _RecommendLv = value; }
        }

        /// <summary>
        /// MonsterArr1 to MonsterArr3 are opaque strings at fields 9 to 11. This class imposes no
        /// format on their contents, and an empty value is not written.
        /// </summary>
        private string _MonsterArr1 = string.Empty;
        [ProtoMember(9, IsRequired = false, Name = @"MonsterArr1", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string MonsterArr1
        {
            get { return _MonsterArr1; }
            set { _MonsterArr1 = value; }
        }

        private string _MonsterArr2 = string.Empty;
        [ProtoMember(10, IsRequired = false, Name = @"MonsterArr2", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string MonsterArr2
        {
            get { return _MonsterArr2; }
            set { _MonsterArr2 = value; }
        }

        private string _MonsterArr3 = string.Empty;
        [ProtoMember(11, IsRequired = false, Name = @"MonsterArr3", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string MonsterArr3
        {
            get { return _MonsterArr3; }
            set { _MonsterArr3 = value; }
        }

        /// <summary>
        /// Drop0 to Drop2 follow the same pattern at fields 12 to 14: free-form strings, with "" as
        /// the omitted default.
        /// </summary>
        private string _Drop0 = string.Empty;
        [ProtoMember(12, IsRequired = false, Name = @"Drop0", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Drop0
        {
            get { return _Drop0; }
            set { _Drop0 = value; }
        }

        private string _Drop1 = string.Empty;
        [ProtoMember(13, IsRequired = false, Name = @"Drop1", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Drop1
        {
            get { return _Drop1; }
            set { _Drop1 = value; }
        }

        private string _Drop2 = string.Empty;
        [ProtoMember(14, IsRequired = false, Name = @"Drop2", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Drop2
        {
            get { return _Drop2; }
            set { _Drop2 = value; }
        }

        /// <summary>
        /// From field 16 upward, tags no longer fit in one byte. For example, LimitNum's tag is
        /// (16&lt;&lt;3)|0 = 128, which needs a two-byte varint. This field, 15, is the last with a
        /// one-byte tag.
        /// </summary>
        private int _LimitTime = default(int);
        [ProtoMember(15, IsRequired = false, Name = @"LimitTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int LimitTime
        {
            get { return _LimitTime; }
            set { _LimitTime = value; }
        }

        private int _LimitNum = default(int);
        [ProtoMember(16, IsRequired = false, Name = @"LimitNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int LimitNum
        {
            get { return _LimitNum; }
            set { _LimitNum = value; }
        }

        private int _ResetNum = default(int);
        [ProtoMember(17, IsRequired = false, Name = @"ResetNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ResetNum
        {
            get { return _ResetNum; }
            set { _ResetNum = value; }
        }

        /// <summary>
        /// The int members from here to field 34 all use varint encoding with 0 as the skipped
        /// default. Negative values are legal but cost ten bytes each.
        /// </summary>
        private int _ResetCost = default(int);
        [ProtoMember(18, IsRequired = false, Name = @"ResetCost", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ResetCost
        {
            get { return _ResetCost; }
            set { _ResetCost = value; }
        }

        private int _ChaCost = default(int);
        [ProtoMember(19, IsRequired = false, Name = @"ChaCost", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ChaCost
        {
            get { return _ChaCost; }
            set { _ChaCost = value; }
        }

        /// <summary>
        /// Speak also appears in PBBuffProperty and PBDramaProperty, each time as an optional
        /// string with the same "" default. Each message numbers it independently: 20 here, 11 and
        /// 13 there.
        /// </summary>
        private string _Speak = string.Empty;
        [ProtoMember(20, IsRequired = false, Name = @"Speak", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Speak
        {
            get { return _Speak; }
            set { _Speak = value; }
        }

        private int _FullStar = default(int);
        [ProtoMember(21, IsRequired = false, Name = @"FullStar", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int FullStar
        {
            get { return _FullStar; }
            set { _FullStar = value; }
        }

        private int _Exp = default(int);
        [ProtoMember(22, IsRequired = false, Name = @"Exp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Exp
        {
            get { return _Exp; }
            set { _Exp = value; }
        }

        private int _Money = default(int);
        [ProtoMember(23, IsRequired = false, Name = @"Money", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Money
        {
            get { return _Money; }
            set { _Money = value; }
        }

        private int _Drama = default(int);
        [ProtoMember(24, IsRequired = false, Name = @"Drama", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Drama
        {
            get { return _Drama; }
            set { _Drama = value; }
        }

        private int _Boss = default(int);
        [ProtoMember(25, IsRequired = false, Name = @"Boss", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Boss
        {
            get { return _Boss; }
            set { _Boss = value; }
        }

        private int _Diamond = default(int);
        [ProtoMember(26, IsRequired = false, Name = @"Diamond", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Diamond
        {
            get { return _Diamond; }
            set { _Diamond = value; }
        }

        /// <summary>
        /// Scene is a string at field 27 and is omitted when empty.
        /// </summary>
        private string _Scene = string.Empty;
        [ProtoMember(27, IsRequired = false, Name = @"Scene", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Scene
        {
            get { return _Scene; }
            set { _Scene = value; }
        }

        private int _OpenLv = default(int);
        [ProtoMember(28, IsRequired = false, Name = @"OpenLv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int OpenLv
        {
            get { return _OpenLv; }
            set { _OpenLv = value; }
        }

        private int _Fighting = default(int);
        [ProtoMember(29, IsRequired = false, Name = @"Fighting", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Fighting
        {
            get { return _Fighting; }
            set { _Fighting = value; }
        }

        private int _MonsterType = default(int);
        [ProtoMember(30, IsRequired = false, Name = @"MonsterType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int MonsterType
        {
            get { return _MonsterType; }
            set { _MonsterType = value; }
        }

        private int _RewardBag = default(int);
        [ProtoMember(31, IsRequired = false, Name = @"RewardBag", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int RewardBag
        {
            get { return _RewardBag; }
            set { _RewardBag = value; }
        }

        private int _LvBoss = default(int);
        [ProtoMember(32, IsRequired = false, Name = @"LvBoss", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int LvBoss
        {
            get { return _LvBoss; }
            set { _LvBoss = value; }
        }

        /// <summary>
        /// Last is an int at field 33. It has no relation to list position, and container order
        /// comes only from the order in which records are written.
        /// </summary>
        private int _Last = default(int);
        [ProtoMember(33, IsRequired = false, Name = @"Last", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Last
        {
            get { return _Last; }
            set { _Last = value; }
        }

        /// <summary>
        /// GetNumb is the highest field number in this message, 34. A new member needs an unused
        /// number above it, or one never used before.
        /// </summary>
        private int _GetNumb = default(int);
        [ProtoMember(34, IsRequired = false, Name = @"GetNumb", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int GetNumb
        {
            get { return _GetNumb; }
            set { _GetNumb = value; }
        }

        /// <summary>
        /// Stays null until protobuf-net meets a field number the class does not declare, or a
        /// caller asks for extensions. It then holds those raw fields so they are re-emitted on
        /// write.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it is reachable only through IExtensible.
        /// Extensible.GetExtensionObject allocates the store through the ref only when
        /// createIfMissing is true, and otherwise may return null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The root message for map records. Field 1 is repeated, with each entry written as a
    /// length-delimited submessage tagged (1&lt;&lt;3)|2 = 10.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBMap")]
    public class PBMap : IExtensible
    {
        /// <summary>
        /// The list is readonly and has no setter, so protobuf-net fills this same instance.
        /// Merging data into an existing PBMap appends to the list rather than replacing it.
        /// Duplicate IDs are neither detected nor collapsed.
        /// </summary>
        private readonly List<GameData.PBMapProperty> _MapList = new List<GameData.PBMapProperty>();
        /// <summary>
        /// There is no IsRequired or default. An empty list writes no bytes, and reading empty
        /// input yields an empty list, not null.
        /// </summary>
        [ProtoMember(1, Name = @"MapList", DataFormat = DataFormat.Default)]
        public List<GameData.PBMapProperty> MapList
        {
            get { return _MapList; }
        }

        private ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One buff record. Its Icon is an int, whereas PBMapProperty and PBDramaProperty carry Icon as
    /// a string. Converting between them needs an explicit conversion.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBBuffProperty")]
    public class PBBuffProperty : IExtensible
    {
        /// <summary>
        /// Required like every ID here: always serialized, and 0 unless set.
        /// </summary>
        private int _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Name = string.Empty;
        [ProtoMember(2, IsRequired = false, Name = @"Name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Icon is an int here, varint-encoded, with 0 as the omitted default.
        /// </summary>
        private int _Icon = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"Icon", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        private int _Eff = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"Eff", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Eff
        {
            get { return _Eff; }
            set { _Eff = value; }
        }

        private int _Type = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private int _Lv = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"Lv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Lv
        {
            get { return _Lv; }
            set { _Lv = value; }
        }

        private int _AddType = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"AddType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int AddType
        {
            get { return _AddType; }
            set { _AddType = value; }
        }

        /// <summary>
        /// FixedSize on a float is protobuf's 32-bit fixed encoding. The tag (8&lt;&lt;3)|5 = 69 is
        /// followed by exactly four bytes, so 0.5f and 1e6f cost the same. Only 0f, the
        /// DefaultValue, is skipped.
        /// </summary>
        private float _AddValue = default(float);
        [ProtoMember(8, IsRequired = false, Name = @"AddValue", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float AddValue
        {
            get { return _AddValue; }
            set { _AddValue = value; }
        }

        /// <summary>
        /// Same fixed four-byte float encoding, at field 9 with tag 77. Changing the DataFormat or
        /// the type to double would break decoding of existing data.
        /// </summary>
        private float _AddRatio = default(float);
        [ProtoMember(9, IsRequired = false, Name = @"AddRatio", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float AddRatio
        {
            get { return _AddRatio; }
            set { _AddRatio = value; }
        }

        /// <summary>
        /// LastTime and InlTime are plain ints. Their units are not defined in this class.
        /// </summary>
        private int _LastTime = default(int);
        [ProtoMember(10, IsRequired = false, Name = @"LastTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int LastTime
        {
            get { return _LastTime; }
            set { _LastTime = value; }
        }

        private string _Speak = string.Empty;
        [ProtoMember(11, IsRequired = false, Name = @"Speak", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Speak
        {
            get { return _Speak; }
            set { _Speak = value; }
        }

        private int _InlTime = default(int);
        [ProtoMember(12, IsRequired = false, Name = @"InlTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int InlTime
        {
            get { return _InlTime; }
            set { _InlTime = value; }
        }

        /// <summary>
        /// Holds undeclared fields for this buff record. It is null until needed, exactly as in the
        /// other messages.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for buff records. It has the same shape as PBMap, with one repeated submessage
    /// list at field 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBBuff")]
    public class PBBuff : IExtensible
    {
        /// <summary>
        /// Reads append into this get-only list, so deserializing twice into one PBBuff doubles its
        /// contents.
        /// </summary>
        private readonly List<GameData.PBBuffProperty> _BuffList = new List<GameData.PBBuffProperty>();
        [ProtoMember(1, Name = @"BuffList", DataFormat = DataFormat.Default)]
        public List<GameData.PBBuffProperty> BuffList
        {
            get { return _BuffList; }
        }

        private ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One equipment-chip record. It mixes int references in Chip1 to Chip4 and CngEquip with a
    /// separate string member, Chip.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBEquipChipProperty")]
    public class PBEquipChipProperty : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Name = string.Empty;
        [ProtoMember(2, IsRequired = false, Name = @"Name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Icon is an int here, as in PBBuffProperty.
        /// </summary>
        private int _Icon = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"Icon", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        private int _Quality = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"Quality", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Quality
        {
            get { return _Quality; }
            set { _Quality = value; }
        }

        private string _Explanation = string.Empty;
        [ProtoMember(5, IsRequired = false, Name = @"Explanation", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Explanation
        {
            get { return _Explanation; }
            set { _Explanation = value; }
        }

        /// <summary>
        /// Chip1 to Chip4 are independent ints at fields 6 to 9. Unset slots are 0, and 0 is never
        /// written, so a reader cannot tell an empty slot from an absent field.
        /// </summary>
        private int _Chip1 = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"Chip1", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Chip1
        {
            get { return _Chip1; }
            set { _Chip1 = value; }
        }

        private int _Chip2 = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"Chip2", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Chip2
        {
            get { return _Chip2; }
            set { _Chip2 = value; }
        }

        private int _Chip3 = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"Chip3", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Chip3
        {
            get { return _Chip3; }
            set { _Chip3 = value; }
        }

        private int _Chip4 = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"Chip4", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Chip4
        {
            get { return _Chip4; }
            set { _Chip4 = value; }
        }

        /// <summary>
        /// CngEquip is an int at field 10, omitted when 0.
        /// </summary>
        private int _CngEquip = default(int);
        [ProtoMember(10, IsRequired = false, Name = @"CngEquip", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int CngEquip
        {
            get { return _CngEquip; }
            set { _CngEquip = value; }
        }

        /// <summary>
        /// Chip is a string at field 11, distinct from the numbered int slots above. Its contents
        /// are free-form text, omitted when empty.
        /// </summary>
        private string _Chip = string.Empty;
        [ProtoMember(11, IsRequired = false, Name = @"Chip", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Chip
        {
            get { return _Chip; }
            set { _Chip = value; }
        }

        /// <summary>
        /// Extension store for unknown fields of this record, created lazily.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for equipment-chip records, with one repeated list at field 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBEquipChip")]
    public class PBEquipChip : IExtensible
    {
        /// <summary>
        /// The list is created once with the object and never replaced. Clearing it is the only way
        /// to reuse an instance for a fresh read without appending.
        /// </summary>
        private readonly List<GameData.PBEquipChipProperty> _EquipChipList = new List<GameData.PBEquipChipProperty>();
        [ProtoMember(1, Name = @"EquipChipList", DataFormat = DataFormat.Default)]
        public List<GameData.PBEquipChipProperty> EquipChipList
        {
            get { return _EquipChipList; }
        }

        private ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One drama record. Fields 2 to 6 hold five left-side dialogue strings and fields 7 to 11 five
    /// right-side ones, followed by Hero, Speak and Icon.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBDramaProperty")]
    public class PBDramaProperty : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Each dialogue slot defaults to "" and is skipped when empty. A record with only
        /// LeftDialogue1 set writes just ID and field 2.
        /// </summary>
        private string _LeftDialogue1 = string.Empty;
        [ProtoMember(2, IsRequired = false, Name = @"LeftDialogue1", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string LeftDialogue1
        {
            get { return _LeftDialogue1; }
            set { _LeftDialogue1 = value; }
        }

        private string _LeftDialogue2 = string.Empty;
        [ProtoMember(3, IsRequired = false, Name = @"LeftDialogue2", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string LeftDialogue2
        {
            get { return _LeftDialogue2; }
            set { _LeftDialogue2 = value; }
        }

        private string _LeftDialogue3 = string.Empty;
        [ProtoMember(4, IsRequired = false, Name = @"LeftDialogue3", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string LeftDialogue3
        {
            get { return _LeftDialogue3; }
            set { _LeftDialogue3 = value; }
        }

        private string _LeftDialogue4 = string.Empty;
        [ProtoMember(5, IsRequired = false, Name = @"LeftDialogue4", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string LeftDialogue4
        {
            get { return _LeftDialogue4; }
            set { _LeftDialogue4 = value; }
        }

        private string _LeftDialogue5 = string.Empty;
        [ProtoMember(6, IsRequired = false, Name = @"LeftDialogue5", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string LeftDialogue5
        {
            get { return _LeftDialogue5; }
            set { _LeftDialogue5 = value; }
        }

        /// <summary>
        /// The right-side slots mirror the left ones, at field numbers shifted by five.
        /// </summary>
        private string _RightDialogue1 = string.Empty;
        [ProtoMember(7, IsRequired = false, Name = @"RightDialogue1", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string RightDialogue1
        {
            get { return _RightDialogue1; }
            set { _RightDialogue1 = value; }
        }

        private string _RightDialogue2 = string.Empty;
        [ProtoMember(8, IsRequired = false, Name = @"RightDialogue2", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string RightDialogue2
        {
            get { return _RightDialogue2; }
            set { _RightDialogue2 = value; }
        }

        private string _RightDialogue3 = string.Empty;
        [ProtoMember(9, IsRequired = false, Name = @"RightDialogue3", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string RightDialogue3
        {
            get { return _RightDialogue3; }
            set { _RightDialogue3 = value; }
        }

        private string _RightDialogue4 = string.Empty;
        [ProtoMember(10, IsRequired = false, Name = @"RightDialogue4", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string RightDialogue4
        {
            get { return _RightDialogue4; }
            set { _RightDialogue4 = value; }
        }

        private string _RightDialogue5 = string.Empty;
        [ProtoMember(11, IsRequired = false, Name = @"RightDialogue5", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string RightDialogue5
        {
            get { return _RightDialogue5; }
            set { _RightDialogue5 = value; }
        }

        /// <summary>
        /// Hero is an int at field 12, omitted when 0.
        /// </summary>
        private int _Hero = default(int);
        [ProtoMember(12, IsRequired = false, Name = @"Hero", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Hero
        {
            get { return _Hero; }
            set { _Hero = value; }
        }

        private string _Speak = string.Empty;
        [ProtoMember(13, IsRequired = false, Name = @"Speak", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Speak
        {
            get { return _Speak; }
            set { _Speak = value; }
        }

        /// <summary>
        /// Icon is a string here, as in PBMapProperty.
        /// </summary>
        private string _Icon = string.Empty;
        [ProtoMember(14, IsRequired = false, Name = @"Icon", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        /// <summary>
        /// Extension store for unknown fields of this drama record.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for drama records. Field 1 repeats, and records come back in the order they were
    /// written.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBDrama")]
    public class PBDrama : IExtensible
    {
        /// <summary>
        /// Filled by protobuf-net through the getter. It is never null, and records are appended
        /// with no de-duplication by ID.
        /// </summary>
        private readonly List<GameData.PBDramaProperty> _DramaList = new List<GameData.PBDramaProperty>();
        [ProtoMember(1, Name = @"DramaList", DataFormat = DataFormat.Default)]
        public List<GameData.PBDramaProperty> DramaList
        {
            get { return _DramaList; }
        }

        private ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
