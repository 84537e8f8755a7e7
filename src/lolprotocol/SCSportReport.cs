/*
 * Declares a protobuf-net record of eleven fields, ten signed integers and one string at tag 4,
 * and a container that repeats the record under tag 1. Writing the container emits each record as
 * a length-delimited nested message in list order; reading appends them back in the same order.
 * Each integer is omitted when 0 and read as 0 when absent, so a reader cannot tell an explicit 0
 * from a missing field. Both classes hold an extension slot for tags they do not declare.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace lolprotocol
{

    /// <summary>
    /// The Name values matter for schema text produced from the model, but binary data is matched
    /// by tag number alone, so renaming a property is harmless on the wire while renumbering a tag
    /// is not.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OneSportReport")]
    public class OneSportReport : global::ProtoBuf.IExtensible
    {
        private int _m_iTime;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"m_iTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int m_iTime
        {
            get { return _m_iTime; }
            set { _m_iTime = value; }
        }
        private int _m_iResult;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"m_iResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int m_iResult
        {
            get { return _m_iResult; }
            set { _m_iResult = value; }
        }
        /// <summary>
        /// Declared int and encoded with TwosComplement, so it holds -2147483648 to 2147483647; a
        /// negative value such as -1 is written as ten varint bytes.
        /// </summary>
        private int _m_uiRivalUin;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"m_uiRivalUin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int m_uiRivalUin
        {
            get { return _m_uiRivalUin; }
            set { _m_uiRivalUin = value; }
        }
        private string _m_iRivalName = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"m_iRivalName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string m_iRivalName
        {
            get { return _m_iRivalName; }
            set { _m_iRivalName = value; }
        }
        private int _m_iRivalResID;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"m_iRivalResID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int m_iRivalResID
        {
            get { return _m_iRivalResID; }
            set { _m_iRivalResID = value; }
        }
        private int _m_iRivalLv;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"m_iRivalLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int m_iRivalLv
        {
            get { return _m_iRivalLv; }
            set { _m_iRivalLv = value; }
        }
        private int _m_iRicalPreSportExp;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"m_iRicalPreSportExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int m_iRicalPreSportExp
        {
            get { return _m_iRicalPreSportExp; }
            set { _m_iRicalPreSportExp = value; }
        }
        private int _m_iRicalAftSportExp;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"m_iRicalAftSportExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int m_iRicalAftSportExp
        {
            get { return _m_iRicalAftSportExp; }
            set { _m_iRicalAftSportExp = value; }
        }
        /// <summary>
        /// No field is derived from another here; any change between m_iPreSportExp and
        /// m_iAftSportExp, for instance 1250 minus 1200 giving 50, is left to the reader of the
        /// record.
        /// </summary>
        private int _m_iPreSportExp;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"m_iPreSportExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int m_iPreSportExp
        {
            get { return _m_iPreSportExp; }
            set { _m_iPreSportExp = value; }
        }
        private int _m_iAftSportExp;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"m_iAftSportExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int m_iAftSportExp
        {
            get { return _m_iAftSportExp; }
            set { _m_iAftSportExp = value; }
        }
        private int _m_iRicalvip;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"m_iRicalvip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int m_iRicalvip
        {
            get { return _m_iRicalvip; }
            set { _m_iRicalvip = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCSportReport")]
    public class SCSportReport : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Decoding adds records to this existing list, which is never swapped for a new one, so a
        /// reference taken before a read sees the decoded records.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OneSportReport> _onereport = new global::System.Collections.Generic.List<OneSportReport>();
        [global::ProtoBuf.ProtoMember(1, Name=@"onereport", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneSportReport> onereport
        {
            get { return _onereport; }
        }
	
        /// <summary>
        /// GetExtensionObject is implemented explicitly, so it is reachable only through an
        /// IExtensible reference; protobuf-net passes true when it meets an unknown tag during a
        /// read and false when checking for stored extras during a write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
