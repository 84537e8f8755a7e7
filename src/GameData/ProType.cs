/*
 * Defines a protobuf-net row with a required ID and an optional RatioName string, and a PBProType
 * container that holds those rows as repeated tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBProTypeProperty")]
    public class PBProTypeProperty : global::ProtoBuf.IExtensible
    {
        public PBProTypeProperty() { }

        private int _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Starts as an empty string matching DefaultValue(""), so an empty RatioName is not
        /// written and a missing one reads back as empty, not null.
        /// </summary>
        private string _RatioName = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"RatioName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string RatioName
        {
            get { return _RatioName; }
            set { _RatioName = value; }
        }

        /// <summary>
        /// Keeps any fields from incoming data with tags other than 1 or 2, so they survive a read
        /// followed by a write.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBProType")]
    public class PBProType : global::ProtoBuf.IExtensible
    {
        public PBProType() { }

        /// <summary>
        /// Never null and has no setter; deserialization appends decoded rows here.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBProTypeProperty> _ProTypeList = new global::System.Collections.Generic.List<PBProTypeProperty>();
        [global::ProtoBuf.ProtoMember(1, Name = @"ProTypeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBProTypeProperty> ProTypeList
        {
            get { return _ProTypeList; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
