// Stands in for the game's login server and game servers: reads the client's frames on loopback and answers each one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using lolprotocol;

namespace GameServer
{
	/// <summary>
	/// Listens on 127.0.0.1. Each connection carries frames [Int16 big-endian length (counting its
	/// two bytes)][protobuf]; every CSPackage gets one SCPackage back. Port 0 takes a free port.
	/// </summary>
	public class Server
	{
		public readonly Players Players = new Players();
		public TextWriter Log;
		private TcpListener listener;
		// The open connections, which get the pushes (chat).
		private List<Stream> streams = new List<Stream>();

		public Server(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
		}

		public int Port
		{
			get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
		}

		public void Start()
		{
			listener.Start();
			new Thread(Accept) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			listener.Stop();
		}

		private void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					new Thread(() => Serve(client)) { IsBackground = true }.Start();
				}
			}
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
		}

		private void Serve(TcpClient client)
		{
			using (client)
			{
				NetworkStream stream = null;
				try
				{
					stream = client.GetStream();
					lock (streams)
					{
						streams.Add(stream);
					}
					byte[] head = new byte[2];
					while (Read(stream, head))
					{
						byte[] body = new byte[((head[0] << 8) | head[1]) - 2];
						if (!Read(stream, body))
						{
							break;
						}
						CSPackage request = ProtoBuf.Serializer.Deserialize<CSPackage>(new MemoryStream(body));
						SCPackage reply;
						List<SCPackage> pushes;
						lock (Players)
						{
							reply = Players.Answer(request);
							pushes = Players.TakePushes();
						}
						if (Log != null)
						{
							Log.WriteLine("{0} uid:{1} seq:{2} -> errno:{3} uid:{4}", request.head.cmd, request.head.uid, request.head.seq, reply.head.errno, reply.head.uid);
						}
						lock (streams)
						{
							Send(stream, reply);
							foreach (SCPackage push in pushes)
							{
								streams.ForEach(s => Send(s, push));
							}
						}
					}
				}
				catch (Exception e)
				{
					// A broken frame or request ends only its own connection.
					if (Log != null && !(e is IOException))
					{
						Log.WriteLine("connection closed: " + e.Message);
					}
				}
				finally
				{
					lock (streams)
					{
						streams.Remove(stream);
					}
				}
			}
		}

		// One frame: [Int16 big-endian length (counting its two bytes)][protobuf]. A connection that is gone is skipped.
		private static void Send(Stream stream, SCPackage package)
		{
			MemoryStream ms = new MemoryStream();
			ms.Write(new byte[2], 0, 2);
			ProtoBuf.Serializer.Serialize(ms, package);
			byte[] frame = ms.ToArray();
			frame[0] = (byte)(frame.Length >> 8);
			frame[1] = (byte)frame.Length;
			try
			{
				stream.Write(frame, 0, frame.Length);
			}
			catch (IOException)
			{
			}
		}

		private static bool Read(Stream stream, byte[] buffer)
		{
			int count = 0;
			while (count < buffer.Length)
			{
				int n = stream.Read(buffer, count, buffer.Length - count);
				if (n <= 0)
				{
					return false;
				}
				count += n;
			}
			return true;
		}
	}
}
