/*
 * Defines the protobuf-net contract PBVip, which carries repeated field 1 of PBVipProperty entries
 * and keeps unrecognised wire fields in an extension object across round trips.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace GameData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBVip")]
    public class PBVip : global::ProtoBuf.IExtensible
    {
        public PBVip() {}
        
        /// <summary>
        /// The list has only a getter, so a reader fills it in place; deserializing into an
        /// existing PBVip appends to any entries already present.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBVipProperty> _VipList = new global::System.Collections.Generic.List<PBVipProperty>();
        [global::ProtoBuf.ProtoMember(1, Name=@"VipList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBVipProperty> VipList
        {
          get { return _VipList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
