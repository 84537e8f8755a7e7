/*
 * Models the belong-skill table as protobuf-net messages. Each PBBelongSkillProperty row has a
 * required ID, the integers SkillId and AddType, the floats AddValue and AddRatio, five Source
 * strings and a Speak string, tagged 1 to 11. PBBelongSkill lists those rows under repeated tag 1.
 * The tag layout matches PBCoreEquipProperty, with SkillId in place of EquipId. Loading a table
 * means deserializing PBBelongSkill and reading BelongSkillList; members left out of the data keep
 * their initial values.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBBelongSkillProperty")]
    public class PBBelongSkillProperty : global::ProtoBuf.IExtensible
    {
        public PBBelongSkillProperty() { }

        private int _ID;
        /// <summary>
        /// The required ID is written on every serialize. As a TwosComplement varint, 1000 takes
        /// two bytes and any negative ID takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// 0 is both the initial value and the DefaultValue, so a SkillId of 0 is omitted on write
        /// and reads back as 0 when absent.
        /// </summary>
        private int _SkillId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"SkillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int SkillId
        {
            get { return _SkillId; }
            set { _SkillId = value; }
        }
        private int _AddType = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"AddType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int AddType
        {
            get { return _AddType; }
            set { _AddType = value; }
        }
        /// <summary>
        /// FixedSize keeps the float at four bytes whatever its value. With DefaultValue 0f, a zero
        /// AddValue is left out entirely.
        /// </summary>
        private float _AddValue = default(float);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"AddValue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float AddValue
        {
            get { return _AddValue; }
            set { _AddValue = value; }
        }
        /// <summary>
        /// AddRatio follows the same rule: 1.5f costs four bytes plus its key, while 0f costs
        /// nothing.
        /// </summary>
        private float _AddRatio = default(float);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"AddRatio", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float AddRatio
        {
            get { return _AddRatio; }
            set { _AddRatio = value; }
        }
        /// <summary>
        /// Initialised to empty, not null, so reading a row that lacks tag 6 leaves Source1 as an
        /// empty string. The same applies to Source2 through Source5 and to Speak.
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
        /// Stores fields with tags other than 1 to 11 from incoming data, so that re-serializing
        /// this row writes them back unchanged.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBBelongSkill")]
    public class PBBelongSkill : global::ProtoBuf.IExtensible
    {
        public PBBelongSkill() { }

        /// <summary>
        /// There is no setter, so callers and the deserializer both add to this one list. Merging
        /// more data into an existing PBBelongSkill appends rows instead of replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBBelongSkillProperty> _BelongSkillList = new global::System.Collections.Generic.List<PBBelongSkillProperty>();
        [global::ProtoBuf.ProtoMember(1, Name = @"BelongSkillList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBBelongSkillProperty> BelongSkillList
        {
            get { return _BelongSkillList; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
