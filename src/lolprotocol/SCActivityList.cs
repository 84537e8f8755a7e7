/*
 * Declares two protobuf-net messages: a record of four signed integers, and a container that
 * repeats that record under tag 1 and adds one integer under tag 2. Writing the container emits
 * each record, in list order, as a length-delimited nested message, then the trailing integer;
 * reading reverses this and appends records to the list. Each class keeps a lazily created
 * extension store, so tags it does not declare survive a read and rewrite.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace lolprotocol
{

    /// <summary>
    /// Every member defaults to 0 and is skipped on write when it equals 0, so an all-zero record
    /// has an empty body; inside the container it still appears as a tag and a zero length, so the
    /// record count is kept.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OneActivityInfo")]
    public class OneActivityInfo : global::ProtoBuf.IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _val;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int val
        {
            get { return _val; }
            set { _val = value; }
        }
        private int _flag;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int flag
        {
            get { return _flag; }
            set { _flag = value; }
        }
        private int _endtime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCActivityList")]
    public class SCActivityList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly with no setter, so protobuf-net fills this same list by adding items; decoding
        /// into an instance that already holds records leaves the old ones in front.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OneActivityInfo> _oneinfo = new global::System.Collections.Generic.List<OneActivityInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"oneinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneActivityInfo> oneinfo
        {
            get { return _oneinfo; }
        }
	
        private int _nowtime;
        /// <summary>
        /// TwosComplement writes the int as a plain varint: 300 becomes the tag byte 0x10 followed
        /// by 0xAC 0x02, while any negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nowtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nowtime
        {
            get { return _nowtime; }
            set { _nowtime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
