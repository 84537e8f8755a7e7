/*
 * Describes a chest table for protobuf-net. PBChestProperty is one row with a required integer ID
 * and four optional strings, and PBChestType carries those rows as a repeated field under tag 1.
 * Deserializing a PBChestType fills ChestList with one row per encoded entry, in wire order.
 * Fields are matched by tag number, not by name, so changing a tag breaks reading of data already
 * written.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBChestProperty")]
    public class PBChestProperty : global::ProtoBuf.IExtensible
    {
        public PBChestProperty() { }

        private int _ID;
        /// <summary>
        /// IsRequired puts ID on the wire even when it is 0. TwosComplement writes a plain varint,
        /// so an ID of 5 takes one byte but -1 takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Initialised to empty to match DefaultValue(""). An empty string is skipped when writing,
        /// and a row without tag 2 reads back as empty, not null. The other string members follow
        /// the same rule.
        /// </summary>
        private string _EquipArr = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"EquipArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string EquipArr
        {
            get { return _EquipArr; }
            set { _EquipArr = value; }
        }
        private string _SkillArr = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"SkillArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string SkillArr
        {
            get { return _SkillArr; }
            set { _SkillArr = value; }
        }
        private string _MoneyArr = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"MoneyArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string MoneyArr
        {
            get { return _MoneyArr; }
            set { _MoneyArr = value; }
        }
        private string _Speak = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Speak", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Speak
        {
            get { return _Speak; }
            set { _Speak = value; }
        }

        /// <summary>
        /// Keeps fields whose tags this class does not declare, so they survive a read followed by
        /// a write.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBChestType")]
    public class PBChestType : global::ProtoBuf.IExtensible
    {
        public PBChestType() { }

        /// <summary>
        /// Get-only: the deserializer adds decoded rows to this existing list, so merging data into
        /// an instance that already holds rows appends to them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBChestProperty> _ChestList = new global::System.Collections.Generic.List<PBChestProperty>();
        [global::ProtoBuf.ProtoMember(1, Name = @"ChestList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBChestProperty> ChestList
        {
            get { return _ChestList; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
