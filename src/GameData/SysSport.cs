/*
 * Declares protobuf-net messages for two tables, each a container with one repeated list of row
 * messages: PBSportGift with PBSportGiftProperty, and PBSportLv with PBSportLvProperty. Each row
 * has a required integer ID at tag 1 and optional columns after it; gift rows hold only integers,
 * and level rows hold a Name string among integers. Decoding fills each container list in wire
 * order, and every class keeps an extension store for tags it does not declare.
 */
using System;
using System.Collections.Generic;

namespace GameData
{
    #region Protocol

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBSportGift")]
    public partial class PBSportGift : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Created with the container and never reassigned, so SportGiftList is empty rather than
        /// null for a message with no rows; decoding into a reused instance appends rows after the
        /// ones already there.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBSportGiftProperty> _SportGiftList = new global::System.Collections.Generic.List<PBSportGiftProperty>();
        [global::ProtoBuf.ProtoMember(1, Name = @"SportGiftList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBSportGiftProperty> SportGiftList
        {
            get { return _SportGiftList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBSportGiftProperty")]
    public partial class PBSportGiftProperty : global::ProtoBuf.IExtensible
    {

        private int _ID;
        /// <summary>
        /// Required, so it is emitted even as 0; the other gift columns are dropped when 0 and read
        /// back as 0 when missing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _ItemID = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ItemID
        {
            get { return _ItemID; }
            set { _ItemID = value; }
        }
        private int _Condition = default(int);
        /// <summary>
        /// Condition and Issue are plain varint ints with no range check here; a negative value is
        /// sign-extended and encodes in ten bytes, while 1 to 127 take one byte after the key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Condition
        {
            get { return _Condition; }
            set { _Condition = value; }
        }
        private int _Issue = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"Issue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Issue
        {
            get { return _Issue; }
            set { _Issue = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Lazily created store for unknown tags in each gift row.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBSportLv")]
    public partial class PBSportLv : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Same never-null, append-on-decode list as SportGiftList, holding PBSportLvProperty rows
        /// under tag 1.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBSportLvProperty> _SportLvList = new global::System.Collections.Generic.List<PBSportLvProperty>();
        [global::ProtoBuf.ProtoMember(1, Name = @"SportLvList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBSportLvProperty> SportLvList
        {
            get { return _SportLvList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBSportLvProperty")]
    public partial class PBSportLvProperty : global::ProtoBuf.IExtensible
    {

        private int _ID;
        /// <summary>
        /// Required key of a level row; nothing here keeps rows sorted by ID or prevents two rows
        /// with the same ID.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Name = string.Empty;
        /// <summary>
        /// Name is the only string column of the row; it starts empty, is skipped on write when
        /// empty, and an absent tag reads back as empty, not null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private int _Section = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Section", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Section
        {
            get { return _Section; }
            set { _Section = value; }
        }
        private int _SectionName = default(int);
        /// <summary>
        /// SectionName is declared as an int encoded as a varint, exactly like Section, so it
        /// carries a number rather than text.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"SectionName", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int SectionName
        {
            get { return _SectionName; }
            set { _SectionName = value; }
        }
        private int _Exp = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Exp
        {
            get { return _Exp; }
            set { _Exp = value; }
        }
        private int _IsDeduct = default(int);
        /// <summary>
        /// IsDeduct is an int, not a bool, so any integer value round-trips; only 0 is omitted from
        /// the encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"IsDeduct", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int IsDeduct
        {
            get { return _IsDeduct; }
            set { _IsDeduct = value; }
        }
        private int _Icon = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        private int _AddExp = default(int);
        /// <summary>
        /// AddExp at tag 8 has key (8 &lt;&lt; 3) | 0 = 64, byte 0x40, followed by its varint
        /// value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"AddExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int AddExp
        {
            get { return _AddExp; }
            set { _AddExp = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Extension store for each level row, created only when requested with createIfMissing
        /// true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}
