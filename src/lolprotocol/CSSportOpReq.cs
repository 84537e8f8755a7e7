/*
 * Defines a protobuf-net message of two optional integers, type at tag 1 and getid at tag 2,
 * stored in private fields behind plain properties.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
    [global::System.Serializable, ProtoContract(Name = @"CSSportOpReq")]
    public class CSSportOpReq : global::ProtoBuf.IExtensible
    {
        private int _type = default(int);
        private int _getid = default(int);

        public CSSportOpReq ()
        {
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject (bool createIfMissing)
        {
            return Extensible.GetExtensionObject (ref this.extensionObject,
                createIfMissing);
        }

        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// Tags need not arrive in order; the reader matches tag 2 to getid wherever it appears,
        /// and any undeclared tag goes to the extension object.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"getid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int getid {
            get { return this._getid; }
            set { this._getid = value; }
        }
    }
}
