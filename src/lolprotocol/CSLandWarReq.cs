/*
 * Defines a protobuf-net message of three optional integers, opentype, tradetype and tradenum,
 * tagged 1, 2 and 3. Callers set the properties and pass the instance to the serializer. Fields
 * left at 0 are skipped on write and come back as 0 on read, so the receiver cannot tell a sent 0
 * from an absent field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
    [global::System.Serializable, ProtoContract(Name = @"CSLandWarReq")]
    public class CSLandWarReq : global::ProtoBuf.IExtensible
    {
        private int _opentype = default(int);
        private int _tradetype = default(int);
        private int _tradenum = default(int);

        public CSLandWarReq ()
        {
        }

        private IExtension extensionObject;
        /// <summary>
        /// With false this returns the current store, which stays null until an unknown field has
        /// been read or a call has passed true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject (bool createIfMissing)
        {
            return Extensible.GetExtensionObject (ref this.extensionObject,
                createIfMissing);
        }

        [ProtoMember(1, IsRequired = false, Name = @"opentype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int opentype {
            get { return this._opentype; }
            set { this._opentype = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"tradetype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int tradetype {
            get { return this._tradetype; }
            set { this._tradetype = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"tradenum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int tradenum {
            get { return this._tradenum; }
            set { this._tradenum = value; }
        }
    }
}
