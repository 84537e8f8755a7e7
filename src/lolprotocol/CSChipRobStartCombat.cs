/*
 * Defines a protobuf-net message with a single integer pos under tag 1, plus an extension store
 * for fields it does not declare.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
    [global::System.Serializable, ProtoContract(Name = @"CSChipRobStartCombat")]
    public class CSChipRobStartCombat : global::ProtoBuf.IExtensible
    {
        private int _pos = default(int);

        public CSChipRobStartCombat ()
        {
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject (bool createIfMissing)
        {
            return Extensible.GetExtensionObject (ref this.extensionObject,
                createIfMissing);
        }

        /// <summary>
        /// IsRequired is false and the default is 0, so a message with pos at 0 serializes to zero
        /// bytes and reads back as 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int pos {
            get { return this._pos; }
            set { this._pos = value; }
        }
    }
}
