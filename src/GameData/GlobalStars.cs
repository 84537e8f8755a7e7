/*
 * Declares protobuf-net messages for a star-upgrade table. PBUpStarsProperty rows carry a required
 * ID, an integer AddExp and two strings, AddStar and StarExp, and PBUpStars holds the rows as
 * repeated tag 1. Deserializing PBUpStars fills UpStarsList; the strings are stored as given, with
 * no parsing here.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBUpStarsProperty")]
    public class PBUpStarsProperty : global::ProtoBuf.IExtensible
    {
        public PBUpStarsProperty() { }

        private int _ID;
        /// <summary>
        /// Written even when 0, because IsRequired is set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// An AddExp of 0 equals its DefaultValue and is skipped on write, so after reading an
        /// absent value and 0 look the same.
        /// </summary>
        private int _AddExp = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"AddExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int AddExp
        {
            get { return _AddExp; }
            set { _AddExp = value; }
        }
        /// <summary>
        /// Empty by default rather than null. protobuf-net omits an empty AddStar, and the initial
        /// empty string stays when tag 3 is missing.
        /// </summary>
        private string _AddStar = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"AddStar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string AddStar
        {
            get { return _AddStar; }
            set { _AddStar = value; }
        }
        private string _StarExp = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"StarExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string StarExp
        {
            get { return _StarExp; }
            set { _StarExp = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBUpStars")]
    public class PBUpStars : global::ProtoBuf.IExtensible
    {
        public PBUpStars() { }

        /// <summary>
        /// Get-only list: deserialization adds rows to it one by one, and an empty list produces no
        /// output.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBUpStarsProperty> _UpStarsList = new global::System.Collections.Generic.List<PBUpStarsProperty>();
        [global::ProtoBuf.ProtoMember(1, Name = @"UpStarsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBUpStarsProperty> UpStarsList
        {
            get { return _UpStarsList; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
