#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace lolprotocol
{

    [global::ProtoBuf.ProtoContract(Name = @"CS_MSGID")]
    public enum CS_MSGID
    {
            
        /// <summary>
        /// Each ProtoEnum Value matches its C# constant, and protobuf-net writes this integer on
        /// the wire, so renumbering breaks compatibility with peers.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"CS_REQ_MSGID_SG", Value = 1000)]
        CS_REQ_MSGID_SG = 1000,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CS_REQ_MSGID_CHAT", Value = 1001)]
        CS_REQ_MSGID_CHAT = 1001,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CS_REQ_MSGID_REG", Value = 1002)]
        CS_REQ_MSGID_REG = 1002,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CS_REQ_MSGID_MAIL", Value = 1003)]
        CS_REQ_MSGID_MAIL = 1003,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CS_REQ_MSGID_QUEST", Value = 1004)]
        CS_REQ_MSGID_QUEST = 1004,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CS_REQ_MSGID_ACCOUNT", Value = 1005)]
        CS_REQ_MSGID_ACCOUNT = 1005,
            
        /// <summary>
        /// The values are sparse (1005, then 1111, then 2000), so code must not treat them as a
        /// contiguous range.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"CS_REQ_MSGID_GM", Value = 1111)]
        CS_REQ_MSGID_GM = 1111,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CS_REQ_HEATBEAT", Value = 2000)]
        CS_REQ_HEATBEAT = 2000
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
