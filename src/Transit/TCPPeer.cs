/*
 * Each Connect makes a new socket and a background thread that connects, flushes packets queued
 * before the connection, then reads the stream and cuts it into frames. Results and connection
 * events reach the main thread only as NetPacket entries passed to NetworkManager.AddPacket. Each
 * socket is compared with the current socket field, so a thread or send from a replaced connection
 * reports nothing. A one-shot timer started on the first non-heartbeat send raises OnSendTimeOut
 * unless ClearNetWorkObserver cancels it first.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using UnityNetwork;

namespace Transit
{
    /// <summary>
    /// TCP连接: 帧为 [Int16 big-endian 长度(含这两个字节)][protobuf]。接收线程把完整的包
    /// (mark "receiveMessage") 和连接事件 (OnConnected, OnInitLogin, OnConnectFailed, OnLost, OnSendTimeOut)
    /// 放进 NetworkManager 的队列, 由主线程的 NetworkManager.Update 分发。
    /// </summary>
    public class TCPPeer
    {
        //发送后多久没有回应算超时(毫秒)
        private const int SendTimeOut = 15000;

        /// <summary>
        /// Replaced on every Connect, while older threads keep working on their own socket.
        /// </summary>
        public Socket socket;
        private NetworkManager networkManager;
        private string ip;
        private int port;
        /// <summary>
        /// Suppresses events after Disconnected or after the first loss; Connect resets it.
        /// </summary>
        private bool closed;
        private Timer sendObserver;
        //连接建立前要发送的包
        private List<byte[]> waitSend = new List<byte[]>();

        public TCPPeer(NetworkManager networkManager)
        {
            this.networkManager = networkManager;
        }

        public void Connect(string ip, int port)
        {
            this.ip = ip;
            this.port = port;
            closed = false;
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.NoDelay = true;
            // The socket is captured in a local so the thread keeps its own socket even after
            // Reconnect replaces the field.
            Socket s = socket;
            new Thread(() => Run(s)) { IsBackground = true, Name = "TCPPeer" }.Start();
        }

        public void Reconnect()
        {
            // The old socket is closed first. Its thread then fails in Receive, but Lost ignores
            // that socket because it no longer matches the field.
            Disconnected();
            Connect(ip, port);
        }

        public void Disconnected()
        {
            closed = true;
            ClearNetWorkObserver();
            if (socket != null)
            {
                // Shutdown throws on a socket that never connected; the error is ignored so Close
                // still runs.
                try { socket.Shutdown(SocketShutdown.Both); } catch (Exception) { }
                socket.Close();
            }
        }

        public void Send(Socket s, NetPacket packet, bool isHeart)
        {
            // This lock is shared with the flush in Run, so queuing into waitSend and flushing it
            // never interleave.
            lock (waitSend)
            {
                if (s == null || !s.Connected)
                {
                    // Packets for a replaced socket or a closed peer are dropped rather than
                    // queued.
                    if (s != socket || closed)
                    {
                        return;
                    }
                    waitSend.Add(packet.bytes);
                }
                else
                {
                    try
                    {
                        s.Send(packet.bytes);
                    }
                    catch (Exception)
                    {
                        // A failed send counts as a lost connection.
                        Lost(s);
                        return;
                    }
                }
            }
            // Heartbeats never start the timer, and only one timer runs at a time. It counts 15000
            // ms from the first unanswered send, and later sends do not extend it.
            if (!isHeart && sendObserver == null)
            {
                sendObserver = new Timer(o => { sendObserver = null; Push("OnSendTimeOut", s, null); }, null, SendTimeOut, Timeout.Infinite);
            }
        }

        //收到回应, 取消超时检测
        public void ClearNetWorkObserver()
        {
            // The timer is taken out of the field before Dispose, so the field is already null
            // when it is disposed.
            Timer t = sendObserver;
            sendObserver = null;
            if (t != null)
            {
                t.Dispose();
            }
        }

        private void Push(string mark, Socket s, byte[] body)
        {
            NetPacket packet = new NetPacket();
            packet.mark = mark;
            packet.socket = s;
            if (body != null)
            {
                packet.bodyBytes = body;
                packet.bodyLength = body.Length;
                // Length and readLength both count the header as well: the body length plus
                // NetPacket.headLength.
                packet.Length = body.Length + NetPacket.headLength;
                packet.readLength = packet.Length;
            }
            networkManager.AddPacket(packet);
        }

        private void Lost(Socket s)
        {
            // OnLost is reported at most once per connection, and only for the current socket.
            if (s == socket && !closed)
            {
                closed = true;
                ClearNetWorkObserver();
                Push("OnLost", s, null);
            }
        }

        //接收线程: 连接, 然后按长度切出完整的包
        private void Run(Socket s)
        {
            try
            {
                s.Connect(ip, port);
            }
            catch (Exception)
            {
                // A failed connect is reported only for the current socket while the peer is not
                // closed.
                if (s == socket && !closed)
                {
                    ClearNetWorkObserver();
                    Push("OnConnectFailed", s, null);
                }
                return;
            }
            lock (waitSend)
            {
                Push("OnConnected", s, null);
                // OnInitLogin is queued after OnConnected, and only when GameManager exists with
                // isResetLogin set.
                if (GameManager.Instance != null && GameManager.Instance.isResetLogin)
                {
                    Push("OnInitLogin", s, null);
                }
                try
                {
                    // A failed flush send is ignored, and the queue is cleared either way.
                    foreach (byte[] bs in waitSend)
                    {
                        s.Send(bs);
                    }
                }
                catch (Exception)
                {
                }
                waitSend.Clear();
            }
            // The buffer starts at the largest body plus header and doubles whenever it fills
            // without a complete frame.
            byte[] buffer = new byte[NetPacket.max_body_length + NetPacket.headLength];
            int count = 0;
            try
            {
                while (true)
                {
                    if (count == buffer.Length)
                    {
                        Array.Resize(ref buffer, buffer.Length * 2);
                    }
                    int n = s.Receive(buffer, count, buffer.Length - count, SocketFlags.None);
                    if (n <= 0)
                    {
                        break;
                    }
                    count += n;
                    int start = 0;
                    while (count - start >= NetPacket.headLength)
                    {
                        // The length is big-endian and includes the header; for example, bytes
                        // 0x01 0x2C give 300.
                        int length = (buffer[start] << 8) | buffer[start + 1];
                        // The loop stops and waits for more bytes when the frame is not complete
                        // yet.
                        if (length < NetPacket.headLength || count - start < length)
                        {
                            break;
                        }
                        byte[] body = new byte[length - NetPacket.headLength];
                        Array.Copy(buffer, start + NetPacket.headLength, body, 0, body.Length);
                        Push("receiveMessage", s, body);
                        start += length;
                    }
                    // The partial frame left over moves to the front. For example, with count 500
                    // and start 300, 200 bytes move to offset 0 and count becomes 200.
                    Array.Copy(buffer, start, buffer, 0, count - start);
                    count -= start;
                }
            }
            catch (Exception)
            {
            }
            // A zero read and an exception both end here, and Lost reports them only for the
            // current, open socket.
            Lost(s);
        }
    }
}
