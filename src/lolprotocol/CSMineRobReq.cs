/*
 * Defines a protobuf-net message with three optional integers, uin, mineid and type, under tags 1
 * to 3, each backed by a private field. The serializer reaches the values through the properties
 * and keeps undeclared tags in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
    [global::System.Serializable, ProtoContract(Name = @"CSMineRobReq")]
    public class CSMineRobReq : global::ProtoBuf.IExtensible
    {
        private int _uin = default(int);
        private int _mineid = default(int);
        private int _type = default(int);

        public CSMineRobReq ()
        {
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject (bool createIfMissing)
        {
            return Extensible.GetExtensionObject (ref this.extensionObject,
                createIfMissing);
        }

        /// <summary>
        /// Each int is encoded as a varint: 300 takes two bytes, while -1 takes ten because it is
        /// sign-extended to 64 bits.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int uin {
            get { return this._uin; }
            set { this._uin = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"mineid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int mineid {
            get { return this._mineid; }
            set { this._mineid = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type {
            get { return this._type; }
            set { this._type = value; }
        }
    }
}
