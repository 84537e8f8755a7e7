#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace lolprotocol
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCActSync")]
    public class SCActSync : global::ProtoBuf.IExtensible
    {
        private int _val;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int val
        {
            get { return _val; }
            set { _val = value; }
        }
        /// <summary>
        /// Stays null until protobuf-net asks with createIfMissing true, so a message that never
        /// met an unknown tag carries no extra object.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
