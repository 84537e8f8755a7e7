/*
 * Defines the protobuf-net message for one equipment item: an identifier, display strings,
 * category and grade numbers, paired min/max stat values, bonus values, prices and five source
 * strings. Each property is a plain get/set over its backing field, with no checks or side
 * effects. The ProtoMember tag numbers alone decide where each value sits on the wire. Optional
 * members also carry a DefaultValue, so protobuf-net skips writing any member that equals its
 * default, and a message that lacks that member leaves the field at its initial value. Fields with
 * tags this class does not declare are held through the IExtensible hook at the end.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace GameData
{
    /// <summary>
    /// The contract Name and the member Names only affect schema naming, because the wire format
    /// uses tag numbers. Renaming a property therefore keeps stored data readable, but changing or
    /// reusing a tag number does not.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBEquipItem")]
    public class PBEquipItem : global::ProtoBuf.IExtensible
    {
        #region ID
        /// <summary>
        /// ID is the only member with IsRequired = true, so protobuf-net writes it even when it is
        /// 0. TwosComplement encodes the value as a plain varint: 300 takes 2 bytes, but any
        /// negative value such as -1 takes 10.
        /// </summary>
        private int _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        #endregion
        #region Name
        /// <summary>
        /// The string.Empty initializer matches DefaultValue(""). An empty Name is therefore not
        /// written, and when the field is missing from a message, Name reads back as an empty
        /// string rather than null.
        /// </summary>
        private string _Name = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        #endregion
        #region Icon
        private int _Icon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        #endregion
        #region quality
        /// <summary>
        /// DefaultValue((int)0) and default(int) name the same value, so a Quality of 0 is omitted
        /// on write, exactly like Icon and Type.
        /// </summary>
        private int _Quality;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"Quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
        public int Quality
        {
            get { return _Quality; }
            set { _Quality = value; }
        }
        #endregion
        #region Type
        private int _Type;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        #endregion

        #region partType
        /// <summary>
        /// The attribute keeps the lowercase member name "partType" alongside tag 6, and the
        /// property name uses the same spelling.
        /// </summary>
        private int _partType;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"partType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
        public int partType
        {
            get { return _partType; }
            set { _partType = value; }
        }
        #endregion


        #region GrowMin
        /// <summary>
        /// FixedSize stores a float as 4 bytes whatever its value, and 0.0 equals the default, so a
        /// zero GrowMin is not written at all.
        /// </summary>
        private float _GrowMin;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"GrowMin", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(float))]
        public float GrowMin
        {
            get { return _GrowMin; }
            set { _GrowMin = value; }
        }
        #endregion
        #region GrowMax
        private float _GrowMax;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"GrowMax", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(float))]
        public float GrowMax
        {
            get { return _GrowMax;}
            set { _GrowMax = value; }
        }
        #endregion
        #region HpMin
        /// <summary>
        /// The setters store values as given, so nothing here keeps HpMin at or below HpMax. The
        /// same holds for the attack and defence pairs below, so any such ordering depends on the
        /// data that fills them.
        /// </summary>
        private int _HpMin;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"HpMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
        public int HpMin
        {
            get { return _HpMin; }
            set { _HpMin = value; }
        }
        #endregion
        #region HpMax
        private int _HpMax;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"HpMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
        public int HpMax
        {
            get { return _HpMax; }
            set { _HpMax = value; }
        }
        #endregion
        #region PhyAckMin
        private int _PhyAckMin;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"PhyAckMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
        public int PhyAckMin
        {
            get { return _PhyAckMin; }
            set { _PhyAckMin = value; }
        }
        #endregion
        #region PhyAckMax
        private int _PhyAckMax;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"PhyAckMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
        public int PhyAckMax
        {
            get { return _PhyAckMax; }
            set { _PhyAckMax = value; }
        }
        #endregion
        #region MagAckMin
        private int _MagAckMin;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"MagAckMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
        public int MagAckMin
        {
            get { return _MagAckMin; }
            set { _MagAckMin = value; }
        }
        #endregion
        #region MagAckMax
        private int _MagAckMax;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"MagAckMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
        public int MagAckMax
        {
            get { return _MagAckMax; }
            set { _MagAckMax = value; }
        }
        #endregion

        #region PhyDeeMin
        private int _PhyDeeMin;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"PhyDeeMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
        public int PhyDeeMin
        {
            get { return _PhyDeeMin; }
            set { _PhyDeeMin = value; }
        }
        #endregion
        #region PhyDeeMax
        private int _PhyDeeMax;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"PhyDeeMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
        public int PhyDeeMax
        {
            get { return _PhyDeeMax; }
            set { _PhyDeeMax = value; }
        }
        #endregion

        #region MagDeeMin
        private int _MagDeeMin;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"MagDeeMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
        public int MagDeeMin
        {
            get { return _MagDeeMin; }
            set { _MagDeeMin = value; }
        }
        #endregion
        #region MagDeeMax
        private int _MagDeeMax;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"MagDeeMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
        public int MagDeeMax
        {
            get { return _MagDeeMax; }
            set { _MagDeeMax = value; }
        }
        #endregion

        #region AddProType
        /// <summary>
        /// AddProType is an int, while its companions AddProVal and AddProRat are FixedSize floats
        /// at tags 20 and 21. The three are independent fields, and nothing here links a type value
        /// to its value or rate.
        /// </summary>
        private int _AddProType;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"AddProType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
        public int AddProType
        {
            get { return _AddProType; }
            set { _AddProType = value; }
        }
        #endregion
        #region AddProVal
        private float _AddProVal;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"AddProVal", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(float))]
        public float AddProVal
        {
            get { return _AddProVal; }
            set { _AddProVal = value; }
        }
        #endregion
        #region AddProRat
        private float _AddProRat;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"AddProRat", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(float))]
        public float AddProRat
        {
            get { return _AddProRat; }
            set { _AddProRat = value; }
        }
        #endregion

        #region AddEff
        /// <summary>
        /// AddEff is a single int at tag 22. It is omitted when 0, just like the other optional
        /// ints.
        /// </summary>
        private int _AddEff;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"AddEff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
        public int AddEff
        {
            get { return _AddEff; }
            set { _AddEff = value; }
        }
        #endregion

        #region Price
        /// <summary>
        /// Price (tag 23) and Buy (tag 24) are separate ints with no relation enforced between
        /// them.
        /// </summary>
        private int _Price;
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"Price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
        public int Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
        #endregion
        #region Buy
        private int _Buy;
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"Buy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
        public int Buy
        {
            get { return _Buy; }
            set { _Buy = value; }
        }
        #endregion

        #region Explanation
        /// <summary>
        /// Explanation follows the same empty-string default pattern as Name, so an empty
        /// description costs no bytes on the wire.
        /// </summary>
        private string _Explanation = string.Empty;
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"Explanation", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string Explanation
        {
            get { return _Explanation; }
            set { _Explanation = value; }
        }
        #endregion

        #region OnlyID
        /// <summary>
        /// OnlyID uses tag 26 and is separate from ID at tag 1. Unlike ID it is optional, so an
        /// OnlyID of 0 is not written.
        /// </summary>
        private int _OnlyID;
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = "OnlyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
        public int OnlyID
        {
            get { return _OnlyID; }
            set { _OnlyID = value; }
        }
        #endregion

        #region Exp
        /// <summary>
        /// Exp is an optional int at tag 27 with default 0, so a zero value is omitted.
        /// </summary>
        private int _Exp;
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
        public int Exp
        {
            get { return _Exp; }
            set { _Exp = value; }
        }
        #endregion

        #region Map
        /// <summary>
        /// Map is an optional string at tag 28, and an empty value is skipped on write.
        /// </summary>
        private string _Map = string.Empty;
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = @"Map", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string Map
        {
            get { return _Map; }
            set { _Map = value; }
        }
        #endregion

        #region Source1
        /// <summary>
        /// Source1 through Source5 take consecutive tags 29 to 33 and share the empty-string
        /// default. Any new member needs a tag outside 1 to 33 to avoid clashing with existing
        /// data.
        /// </summary>
        private string _Source1 = string.Empty;
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name = @"Source1", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string Source1
        {
            get { return _Source1; }
            set { _Source1 = value; }
        }
        #endregion

        #region Source2
        private string _Source2 = string.Empty;
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"Source2", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string Source2
        {
            get { return _Source2; }
            set { _Source2 = value; }
        }
        #endregion

        #region Source3
        private string _Source3 = string.Empty;
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name = @"Source3", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string Source3
        {
            get { return _Source3; }
            set { _Source3 = value; }
        }
        #endregion

        #region Source4
        private string _Source4 = string.Empty;
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = @"Source4", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string Source4
        {
            get { return _Source4; }
            set { _Source4 = value; }
        }
        #endregion

        #region Source5
        private string _Source5 = string.Empty;
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name = @"Source5", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string Source5
        {
            get { return _Source5; }
            set { _Source5 = value; }
        }
        #endregion

        /// <summary>
        /// This field holds the extension store for unknown fields. It stays null until the helper
        /// below creates it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// This passes the field by ref so the protobuf-net helper can create the store and save it
        /// on this instance when createIfMissing is true. protobuf-net uses the store to keep
        /// fields whose tags this class does not declare, so they survive a read followed by a
        /// write.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
