/*
 * Describes start-up data for protobuf-net. Each PBStartProperty row has a required ID at tag 1,
 * then an EquipArr string and three optional integers, Money, Diamond and Hp, at tags 2 to 5.
 * PBStart lists those rows under repeated tag 1. Reading means deserializing PBStart and walking
 * StartList.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBStartProperty")]
    public class PBStartProperty : global::ProtoBuf.IExtensible
    {
        public PBStartProperty() { }

        private int _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// EquipArr is kept as one string; nothing here splits or checks it.
        /// </summary>
        private string _EquipArr = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"EquipArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string EquipArr
        {
            get { return _EquipArr; }
            set { _EquipArr = value; }
        }
        /// <summary>
        /// Money, Diamond and Hp each default to 0 and are omitted on write when 0. As
        /// TwosComplement varints, 100 takes one byte, 1000 takes two, and any negative value takes
        /// ten.
        /// </summary>
        private int _Money = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Money
        {
            get { return _Money; }
            set { _Money = value; }
        }
        private int _Diamond = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"Diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Diamond
        {
            get { return _Diamond; }
            set { _Diamond = value; }
        }
        private int _Hp = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Hp
        {
            get { return _Hp; }
            set { _Hp = value; }
        }
        /// <summary>
        /// ProtoBuf.IExtension here is the same type the other classes name through the using
        /// directive. It keeps unknown tags from incoming data so they are written out again on
        /// re-serialization.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBStart")]
    public class PBStart : global::ProtoBuf.IExtensible
    {
        public PBStart() { }

        /// <summary>
        /// Readonly and get-only, so StartList always exists, and merging more data into an
        /// existing PBStart adds rows to it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBStartProperty> _StartList = new global::System.Collections.Generic.List<PBStartProperty>();
        [global::ProtoBuf.ProtoMember(1, Name = @"StartList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBStartProperty> StartList
        {
            get { return _StartList; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
