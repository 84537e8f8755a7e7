/*
 * Defines protobuf-net contracts for a list of core-equipment rows. PBCoreEquipProperty holds a
 * required ID, two integers, two floats and six strings under tags 1 to 11, and PBCoreEquip wraps
 * those rows as repeated tag 1. A reader deserializes PBCoreEquip and walks CoreEquipList; nothing
 * here validates values or links EquipId to other tables. Optional members equal to their default
 * (0, 0f or an empty string) are omitted when writing, and they keep that same initial value when
 * absent on reading.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBCoreEquipProperty")]
    public class PBCoreEquipProperty : global::ProtoBuf.IExtensible
    {
        public PBCoreEquipProperty() { }

        private int _ID;
        /// <summary>
        /// Always written because it is required; as a varint, IDs below 128 cost one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Defaults to 0 both in the field and in DefaultValue, so an EquipId of 0 is not written
        /// and cannot be told apart from a missing one after reading.
        /// </summary>
        private int _EquipId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"EquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int EquipId
        {
            get { return _EquipId; }
            set { _EquipId = value; }
        }
        /// <summary>
        /// Negative values are accepted, but with TwosComplement each one costs ten bytes on the
        /// wire instead of one to five.
        /// </summary>
        private int _AddType = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"AddType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int AddType
        {
            get { return _AddType; }
            set { _AddType = value; }
        }
        /// <summary>
        /// FixedSize stores the float as four raw bytes, so 0.25 and 100000f cost the same. A value
        /// of exactly 0f is skipped on write because of the DefaultValue.
        /// </summary>
        private float _AddValue = default(float);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"AddValue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float AddValue
        {
            get { return _AddValue; }
            set { _AddValue = value; }
        }
        private float _AddRatio = default(float);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"AddRatio", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float AddRatio
        {
            get { return _AddRatio; }
            set { _AddRatio = value; }
        }
        /// <summary>
        /// The five Source strings are separate members with tags 6 to 10, not an array. Adding
        /// another one needs an unused tag number such as 12, since 11 is taken by Speak.
        /// </summary>
        private string _Source1 = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"Source1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Source1
        {
            get { return _Source1; }
            set { _Source1 = value; }
        }
        private string _Source2 = string.Empty;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"Source2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Source2
        {
            get { return _Source2; }
            set { _Source2 = value; }
        }
        private string _Source3 = string.Empty;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"Source3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Source3
        {
            get { return _Source3; }
            set { _Source3 = value; }
        }
        private string _Source4 = string.Empty;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"Source4", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Source4
        {
            get { return _Source4; }
            set { _Source4 = value; }
        }
        private string _Source5 = string.Empty;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"Source5", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Source5
        {
            get { return _Source5; }
            set { _Source5 = value; }
        }
        private string _Speak = string.Empty;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"Speak", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Speak
        {
            get { return _Speak; }
            set { _Speak = value; }
        }

        /// <summary>
        /// Unknown tags from incoming data are kept here and written back out when the object is
        /// serialized again, so fields added elsewhere survive a round trip.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBCoreEquip")]
    public class PBCoreEquip : global::ProtoBuf.IExtensible
    {
        public PBCoreEquip() { }

        /// <summary>
        /// Readonly and get-only, so the list is never null. Deserialization appends each decoded
        /// row, and an empty list writes no bytes for tag 1.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBCoreEquipProperty> _CoreEquipList = new global::System.Collections.Generic.List<PBCoreEquipProperty>();
        [global::ProtoBuf.ProtoMember(1, Name = @"CoreEquipList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBCoreEquipProperty> CoreEquipList
        {
            get { return _CoreEquipList; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
