/*
 * Defines a protobuf-net message carrying two optional integers, fuid at tag 1 and type at tag 2,
 * each backed by a private field and exposed by a property.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
    [global::System.Serializable, ProtoContract(Name = @"CSSportBattleReq")]
    public class CSSportBattleReq : global::ProtoBuf.IExtensible
    {
        private int _fuid = default(int);
        private int _type = default(int);

        public CSSportBattleReq ()
        {
        }

        private IExtension extensionObject;
        /// <summary>
        /// The explicit implementation keeps this hook off the public surface; protobuf-net calls
        /// it through IExtensible to store or fetch fields it has no member for.
        /// </summary>
        IExtension IExtensible.GetExtensionObject (bool createIfMissing)
        {
            return Extensible.GetExtensionObject (ref this.extensionObject,
                createIfMissing);
        }

        [ProtoMember(1, IsRequired = false, Name = @"fuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int fuid {
            get { return this._fuid; }
            set { this._fuid = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type {
            get { return this._type; }
            set { this._type = value; }
        }
    }
}
