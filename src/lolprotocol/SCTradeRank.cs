/*
 * Declares a protobuf-net record of four signed integers and one string, and a container that
 * repeats the record at tag 1 with nothing else. Writing the container outputs each record, in
 * list order, as a length-delimited nested message; reading appends records in the order received,
 * and an empty list produces an empty payload. Unknown tags on either type are kept in an
 * extension slot.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace lolprotocol
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OneTradeRank")]
    public class OneTradeRank : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// rank is only tag 1 of the record; nothing keeps it in step with the record's position in
        /// onerank, so list order and rank values can differ.
        /// </summary>
        private int _rank;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        private int _uin;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int uin
        {
            get { return _uin; }
            set { _uin = value; }
        }
        private string _name = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// totalcash is a 32-bit int, topping out at 2147483647; with TwosComplement that maximum
        /// takes five varint bytes while -1 takes ten.
        /// </summary>
        private int _totalcash;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"totalcash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int totalcash
        {
            get { return _totalcash; }
            set { _totalcash = value; }
        }
        private int _graderank;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"graderank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int graderank
        {
            get { return _graderank; }
            set { _graderank = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTradeRank")]
    public class SCTradeRank : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null and never reassigned; clearing it before reusing an instance keeps records
        /// from one decode from mixing with the next.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OneTradeRank> _onerank = new global::System.Collections.Generic.List<OneTradeRank>();
        [global::ProtoBuf.ProtoMember(1, Name=@"onerank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneTradeRank> onerank
        {
            get { return _onerank; }
        }
	
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
