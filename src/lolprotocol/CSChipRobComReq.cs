/*
 * Defines a protobuf-net message carrying three optional integers, id, num and type, under tags 1
 * to 3. Callers set them through the properties and hand the instance to the serializer, which
 * reads and writes each property by its tag.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
    [global::System.Serializable, ProtoContract(Name = @"CSChipRobComReq")]
    public class CSChipRobComReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each backing field starts at 0, which matches its DefaultValue, so a field never set is
        /// left off the wire.
        /// </summary>
        private int _id = default(int);
        private int _num = default(int);
        private int _type = default(int);

        public CSChipRobComReq ()
        {
        }

        private IExtension extensionObject;
        /// <summary>
        /// Allocates the store for unrecognised tags only when createIfMissing is true, so a
        /// message can be read and written again without losing them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject (bool createIfMissing)
        {
            return Extensible.GetExtensionObject (ref this.extensionObject,
                createIfMissing);
        }

        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int id {
            get { return this._id; }
            set { this._id = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int num {
            get { return this._num; }
            set { this._num = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type {
            get { return this._type; }
            set { this._type = value; }
        }
    }
}
