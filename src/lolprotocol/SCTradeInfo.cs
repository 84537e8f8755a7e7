/*
 * Declares one protobuf-net message mixing six signed integers with three repeated fields of
 * nested messages, at tags 6, 7 and 8. Tags run 1 to 9, and protobuf-net writes in tag order, so
 * freelefttime at tag 9 follows all list items in the bytes. Each list item is a separate
 * length-delimited entry, so an empty list adds nothing and a reader gets an empty list back.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
using GameData;
namespace lolprotocol
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTradeInfo")]
    public class SCTradeInfo : global::ProtoBuf.IExtensible
    {
        private int _cash;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cash
        {
            get { return _cash; }
            set { _cash = value; }
        }
        private int _rank;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        private int _lastrank;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lastrank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lastrank
        {
            get { return _lastrank; }
            set { _lastrank = value; }
        }
        /// <summary>
        /// lefttime and freelefttime are separate integers at tags 4 and 9; a 0 in either is not
        /// written, so a receiver reads 0 both for an explicit zero and for an absent field.
        /// </summary>
        private int _lefttime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lefttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lefttime
        {
            get { return _lefttime; }
            set { _lefttime = value; }
        }
        private int _exchangemoney;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"exchangemoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int exchangemoney
        {
            get { return _exchangemoney; }
            set { _exchangemoney = value; }
        }
        /// <summary>
        /// Only a getter exists, so callers add or clear items in place; protobuf-net appends
        /// decoded OneTrade items here, and tag 6 entries interleaved with other tags in the input
        /// still land in arrival order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OneTrade> _onetrade = new global::System.Collections.Generic.List<OneTrade>();
        [global::ProtoBuf.ProtoMember(6, Name=@"onetrade", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneTrade> onetrade
        {
            get { return _onetrade; }
        }
	
        /// <summary>
        /// Same in-place pattern as tag 6, with each OneBuyTradeItem written as its own tag 7
        /// entry.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OneBuyTradeItem> _onebuytrade = new global::System.Collections.Generic.List<OneBuyTradeItem>();
        [global::ProtoBuf.ProtoMember(7, Name=@"onebuytrade", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneBuyTradeItem> onebuytrade
        {
            get { return _onebuytrade; }
        }
	
        /// <summary>
        /// Each OneRadio is its own tag 8 entry; order in this list is the order written and read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OneRadio> _oneradio = new global::System.Collections.Generic.List<OneRadio>();
        [global::ProtoBuf.ProtoMember(8, Name=@"oneradio", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneRadio> oneradio
        {
            get { return _oneradio; }
        }
	
        private int _freelefttime;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"freelefttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int freelefttime
        {
            get { return _freelefttime; }
            set { _freelefttime = value; }
        }
        /// <summary>
        /// Keeps tags other than 1 to 9, so a message from a peer with extra fields can be decoded
        /// and re-encoded without losing them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
