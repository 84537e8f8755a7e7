/*
 * Defines a protobuf-net message holding one optional integer id at tag 1, with unknown tags kept
 * in a lazily created extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
    [global::System.Serializable, ProtoContract(Name = @"CSHonorShopOpReq")]
    public class CSHonorShopOpReq : global::ProtoBuf.IExtensible
    {
        private int _id = default(int);

        public CSHonorShopOpReq ()
        {
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject (bool createIfMissing)
        {
            return Extensible.GetExtensionObject (ref this.extensionObject,
                createIfMissing);
        }

        /// <summary>
        /// In the binary encoding only tag 1 identifies this field; the Name value serves as its
        /// label in schemas.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int id {
            get { return this._id; }
            set { this._id = value; }
        }
    }
}
