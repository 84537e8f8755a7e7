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
		// The open connections and the player each one last spoke for, which get the pushes (chat to all, mail to its player).
		private Dictionary<Stream, int> streams = new Dictionary<Stream, int>();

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
			catch (InvalidOperationException)
			{
				// stopped before this thread first listened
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
						streams[stream] = 0;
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
							streams[stream] = reply.head.uid;
							Send(stream, reply);
						}
						Push(pushes);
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

		// The operator's line (Players.Command), then the pushes it made.
		public string Command(string line)
		{
			string done;
			List<SCPackage> pushes;
			lock (Players)
			{
				done = Players.Command(line);
				pushes = Players.TakePushes();
			}
			Push(pushes);
			return done;
		}

		// A push with a uid goes to that player's connections, one without to every connection.
		private void Push(List<SCPackage> pushes)
		{
			lock (streams)
			{
				foreach (SCPackage push in pushes)
				{
					if (Log != null)
					{
						Log.WriteLine("push {0} uid:{1}", push.head.cmd, push.head.uid);
					}
					foreach (KeyValuePair<Stream, int> s in streams)
					{
						if (push.head.uid == 0 || push.head.uid == s.Value)
						{
							Send(s.Key, push);
						}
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
