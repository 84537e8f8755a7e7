/*
 * Defines a one-field protobuf-net message whose chipid integer travels as tag 1 and is left out
 * of the output when it equals 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
    [global::System.Serializable, ProtoContract(Name = @"CSChipRobReq")]
    public class CSChipRobReq : global::ProtoBuf.IExtensible
    {
        private int _chipid = default(int);

        public CSChipRobReq ()
        {
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject (bool createIfMissing)
        {
            return Extensible.GetExtensionObject (ref this.extensionObject,
                createIfMissing);
        }

        /// <summary>
        /// TwosComplement writes the int as a plain varint, so a negative chipid takes ten bytes on
        /// the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"chipid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int chipid {
            get { return this._chipid; }
            set { this._chipid = value; }
        }
    }
}
