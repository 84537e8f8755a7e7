/*
 * Holds one network message as raw bytes plus receive state. buildProtoPacket serializes a value
 * with protobuf behind a two-byte network-order length and leaves the frame in bytes, while
 * Deserialize turns body bytes back into an object. Reset zeroes readLength and bodyLength so the
 * packet and its preallocated body buffer can be reused. Static XOR helpers mask integers and
 * strings with a key.
 */
namespace UnityNetwork{
    public class NetPacket
    {
        public const int max_body_length = 10000;
        public const ushort headLength = 2;

        public byte[] bytes { get; set; }

        public byte[] headBytes { get; set; }
        public byte[] bodyBytes { get; set; }

        public int bodyLength;
        public int readLength { get; set; }
        public int Length;

        public System.Net.Sockets.Socket socket;
        public string mark;

        public NetPacket()
        {
            readLength = 0;
            bodyLength = 0;
            bodyBytes = new byte[max_body_length + 2];
        }

        public void Reset()
        {
            readLength = 0;
            bodyLength = 0;
        }

        //使用protobuf将数据包序列化
        public void buildProtoPacket<T>(T t)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            ProtoBuf.Serializer.Serialize(ms, t);
            byte[] protoBytes = ms.ToArray();

            // The length counts the two header bytes too: a 5-byte payload writes 7, sent as 0x00
            // 0x07.
            byte[] len = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder((System.Int16)(protoBytes.Length + 2)));

            byte[] bs = new byte[len.Length + protoBytes.Length];

            len.CopyTo(bs, 0);
            protoBytes.CopyTo(bs, len.Length);

            this.bytes = bs;
        }
        #region 序列化
        /// <summary>
        /// 反序列化
        /// </summary>
        public static T Deserialize<T>(byte[] bs)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(bs))
            {
                try
                {
                    T currMessage = ProtoBuf.Serializer.Deserialize<T>(ms);
                    return currMessage;
                }
                catch (System.Exception ex)
                {
                    System.Console.WriteLine("Deserialize:" + ex.Message);
                    // A parse failure is logged to the console and returns default(T), which is
                    // null for reference types.
                    return default(T);
                }
            }
        }
        #endregion
        //加密解密  
        public static int Encode(int contex, int key)
        {
            return encryptDecryptStr(contex, key);
        }

        //获取一个随机数
        public static int GetRandomNumber()
        {
            // The upper bound is exclusive, giving an eight-digit value from 10000000 to 99999998.
            return UnityEngine.Random.Range(10000000, 99999999);
        }

        public static int encryptDecryptStr(int p, int key)
        {
            // XOR with the same key twice restores the input, so one call both encodes and
            // decodes.
            return p ^ key;
        }

        #region old code
        public static string encryptDecryptStr(string p, byte key)
        {
            byte[] pb = System.Text.Encoding.Default.GetBytes(p);
            for (int i = 0; i < pb.Length; i++)
            {
                // Works on the string's bytes under the platform default encoding, one byte at a
                // time.
                pb[i] = (byte)(pb[i] ^ key);
            }
            return System.Text.Encoding.Default.GetString(pb);
        }
        #endregion

        public static string Decode()
        {
            return null;
        }
    }

}
