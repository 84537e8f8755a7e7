/*
 * Defines a protobuf-net message of three optional integers, page, pos and mineid, tagged 1 to 3.
 * Each property wraps a private field that starts at 0, and the extension hook keeps unknown tags
 * alongside them.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
    [global::System.Serializable, ProtoContract(Name = @"CSSignMineOpReq")]
    public class CSSignMineOpReq : global::ProtoBuf.IExtensible
    {
        private int _page = default(int);
        private int _pos = default(int);
        private int _mineid = default(int);

        public CSSignMineOpReq ()
        {
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject (bool createIfMissing)
        {
            return Extensible.GetExtensionObject (ref this.extensionObject,
                createIfMissing);
        }

        /// <summary>
        /// Because the DefaultValue is 0, a page of 0 is not written; a page of 2 puts the key byte
        /// 0x08 for tag 1 and then the value byte 0x02 on the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int page {
            get { return this._page; }
            set { this._page = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int pos {
            get { return this._pos; }
            set { this._pos = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"mineid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int mineid {
            get { return this._mineid; }
            set { this._mineid = value; }
        }
    }
}
