/*
 * Describes one table for protobuf-net: PBHonor wraps a repeated field of PBHonorProperty rows,
 * and each row carries a required integer ID at tag 1, optional integers at tags 2 to 6 and
 * optional strings at tags 7 and 8. Serializing PBHonor writes every row in list order as a
 * length-prefixed sub-message under tag 1, and deserializing adds the rows back to the same list.
 */
using System;
using System.Collections.Generic;

namespace GameData
{
    #region Protocol

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBHonor")]
    public partial class PBHonor : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Created with the object and never reassigned, so HonorList is never null, even for an
        /// empty message; protobuf-net adds decoded rows to it, so merging into an existing
        /// instance appends rows instead of replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBHonorProperty> _HonorList = new global::System.Collections.Generic.List<PBHonorProperty>();
        [global::ProtoBuf.ProtoMember(1, Name = @"HonorList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBHonorProperty> HonorList
        {
            get { return _HonorList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Holds fields whose tags this class does not declare, so they are kept on
        /// re-serialization; the helper creates the store lazily, and only when createIfMissing is
        /// true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBHonorProperty")]
    public partial class PBHonorProperty : global::ProtoBuf.IExtensible
    {

        private int _ID;
        /// <summary>
        /// Required, so it is written even when 0. As a TwosComplement varint, ID 150 goes out as
        /// key byte 0x08 then 0x96 0x01, and a negative ID is sign-extended to ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _ItemID = default(int);
        /// <summary>
        /// With DefaultValue(0), a zero is not written and an absent tag reads back as 0, so zero
        /// and missing look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ItemID
        {
            get { return _ItemID; }
            set { _ItemID = value; }
        }
        private int _ItemNum = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"ItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ItemNum
        {
            get { return _ItemNum; }
            set { _ItemNum = value; }
        }
        private int _ItemPrice = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"ItemPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ItemPrice
        {
            get { return _ItemPrice; }
            set { _ItemPrice = value; }
        }
        private int _LimitNum = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"LimitNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int LimitNum
        {
            get { return _LimitNum; }
            set { _LimitNum = value; }
        }
        private int _CD = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"CD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int CD
        {
            get { return _CD; }
            set { _CD = value; }
        }
        /// <summary>
        /// Starts as empty, not null, and an empty string is skipped on write like the zero ints.
        /// </summary>
        private string _Speak = string.Empty;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"Speak", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Speak
        {
            get { return _Speak; }
            set { _Speak = value; }
        }
        private string _Txt = string.Empty;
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
    #endregion
}
