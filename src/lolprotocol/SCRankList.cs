/*
 * Declares a protobuf-net record of seven signed integers and one string, and a message whose only
 * field, tag 1, repeats that record. The container has no scalar fields, so its encoding is just
 * the records one after another, each a length-delimited nested message in list order, and a
 * decoder rebuilds them in that order. Both types keep an extension slot, so unrecognized tags are
 * held rather than dropped.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace lolprotocol
{

    /// <summary>
    /// The string sits at tag 5 between integer tags; protobuf-net writes members in tag order, so
    /// the bytes run from tag 1 through 8 whatever each member's type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OneRank")]
    public class OneRank : global::ProtoBuf.IExtensible
    {
        private int _uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private int _lv;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }
        private int _viplv;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"viplv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int viplv
        {
            get { return _viplv; }
            set { _viplv = value; }
        }
        private int _heroid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int heroid
        {
            get { return _heroid; }
            set { _heroid = value; }
        }
        /// <summary>
        /// Starts as string.Empty, matching its DefaultValue of "", so an unset name is skipped on
        /// write, and a message lacking tag 5 reads back as empty rather than null.
        /// </summary>
        private string _name = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// nowrank and lastrank are independent fields; nothing here relates them, so any ordering
        /// or difference between them is left to the code that fills the record.
        /// </summary>
        private int _nowrank;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nowrank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nowrank
        {
            get { return _nowrank; }
            set { _nowrank = value; }
        }
        private int _lastrank;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"lastrank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lastrank
        {
            get { return _lastrank; }
            set { _lastrank = value; }
        }
        private int _val;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int val
        {
            get { return _val; }
            set { _val = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCRankList")]
    public class SCRankList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created with the instance and never replaced, so onerank is never null; an empty list
        /// writes no bytes, and reading such a message yields an empty list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OneRank> _onerank = new global::System.Collections.Generic.List<OneRank>();
        [global::ProtoBuf.ProtoMember(1, Name=@"onerank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneRank> onerank
        {
            get { return _onerank; }
        }
	
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
