/*
 * Round-trip checks of the client's wire formats. A register request built into a NetPacket must
 * read back field for field after its length header is stripped. A server table written with
 * protobuf must read back as the loader reads it. The server table check also reads the same bytes
 * as PBServerName2.
 */
using System;
using System.IO;
using GameData;
using lolprotocol;
using UnityNetwork;
using Xunit;

namespace Game.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void RegisterRequestRoundTripsThroughTheFrame()
        {
            // head and body filled as NetworkManager.getBasePackageWithCMD and SendRegisteReq fill them
            CSPackage package = new CSPackage();
            package.head = new CSPackageHead { cmd = CS_CMD.CS_REQ_CMD_REGISTE, msgid = CS_MSGID.CS_REQ_MSGID_REG, seq = 4321, uid = 7 };
            package.body = new CSPackageBody();
            package.body.userRegisterReq = new CSUserRegisterReq { user = "acc", key = "pwd", platform = 2 };
            // The head and body are filled the way the client fills them for a register request.
            NetPacket packet = new NetPacket();
            packet.buildProtoPacket<CSPackage>(package);

            byte[] bytes = packet.bytes;
            // The first two bytes hold the whole frame length, header included, high byte first.
            // For example, a 300-byte frame starts with 0x01 then 0x2C, and (1 << 8) | 44 gives
            // 300.
            Assert.Equal(bytes.Length, (bytes[0] << 8) | bytes[1]);
            // The body is everything after the fixed header, and only the body is protobuf.
            byte[] body = new byte[bytes.Length - NetPacket.headLength];
            Array.Copy(bytes, NetPacket.headLength, body, 0, body.Length);
            CSPackage read = NetPacket.Deserialize<CSPackage>(body);

            Assert.Equal(CS_CMD.CS_REQ_CMD_REGISTE, read.head.cmd);
            Assert.Equal(CS_MSGID.CS_REQ_MSGID_REG, read.head.msgid);
            Assert.Equal(4321, read.head.seq);
            Assert.Equal(7, read.head.uid);
            Assert.Equal("acc", read.body.userRegisterReq.user);
            Assert.Equal("pwd", read.body.userRegisterReq.key);
            Assert.Equal(2, read.body.userRegisterReq.platform);
            // A body member that was never set comes back null, so only the register request
            // travels.
            Assert.Null(read.body.userSvrListReq);
        }

        [Fact]
        public void ServerTableFileReadsBackAsTheLoaderReadsIt()
        {
            PBServerName table = new PBServerName();
            table.PBServerNameList.Add(new PBServerNameProperty { ID = 3, Name = "s3", State = 1, Ip = "127.0.0.1", Port = 12001 });
            string path = Path.Combine(Path.GetTempPath(), "PBServerName2-" + Guid.NewGuid() + ".pbd");
            using (FileStream f = File.Create(path)) ProtoBuf.Serializer.Serialize(f, table);

            // ChannelManager.GetStreamWithPath reads the whole file into a MemoryStream, and
            // initGameData deserializes PBServerName from it, from the file PBServerName1 or PBServerName2.
            byte[] protoBytes = File.ReadAllBytes(path);
            File.Delete(path);
            // This is the same offset-and-length MemoryStream form the loader uses over a whole
            // file.
            PBServerNameProperty row = ProtoBuf.Serializer.Deserialize<PBServerName>(new MemoryStream(protoBytes, 0, protoBytes.Length)).PBServerNameList[0];
            Assert.Equal(3, row.ID);
            Assert.Equal("127.0.0.1", row.Ip);
            Assert.Equal(12001, row.Port);
            // The same bytes must also read as PBServerName2 with Name and State intact, which
            // holds only while both types give those fields the same protobuf field numbers.
            PBServerName2Property row2 = ProtoBuf.Serializer.Deserialize<PBServerName2>(new MemoryStream(protoBytes)).PBServerName2List[0];
            Assert.Equal("s3", row2.Name);
            Assert.Equal(1, row2.State);
        }
    }
}
