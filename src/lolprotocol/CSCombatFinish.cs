/*
 * Defines a protobuf-net message of four optional integers, result, chipid, randnum and sign,
 * under tags 1 to 4, each held in its own backing field behind a matching property. The serializer
 * visits the properties by tag and routes tags it does not recognise to the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
    [global::System.Serializable, ProtoContract(Name = @"CSCombatFinish")]
    public class CSCombatFinish : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All four fields default to 0, equal to their DefaultValue, so a freshly constructed
        /// instance serializes to an empty payload.
        /// </summary>
        private int _result = default(int);
        private int _chipid = default(int);
        private int _randnum = default(int);
        private int _sign = default(int);

        public CSCombatFinish ()
        {
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject (bool createIfMissing)
        {
            return Extensible.GetExtensionObject (ref this.extensionObject,
                createIfMissing);
        }

        [ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int result {
            get { return this._result; }
            set { this._result = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"chipid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int chipid {
            get { return this._chipid; }
            set { this._chipid = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"randnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int randnum {
            get { return this._randnum; }
            set { this._randnum = value; }
        }

        /// <summary>
        /// Tag 4 must stay 4; renumbering any tag breaks decoding of messages written with the old
        /// numbers.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"sign", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int sign {
            get { return this._sign; }
            set { this._sign = value; }
        }
    }
}
