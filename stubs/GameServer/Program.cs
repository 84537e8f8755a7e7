// Stands in for the game's login server and game servers: `dotnet run --project stubs/GameServer -- --port 12001`.
using System;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			int port = 12001;
			for (int i = 0; i + 1 < args.Length; i++)
			{
				if (args[i] == "--port")
				{
					port = int.Parse(args[i + 1]);
				}
			}
			Server server = new Server(port);
			server.Log = Console.Out;
			server.Start();
			Console.WriteLine("game server stand-in listening on 127.0.0.1:" + server.Port);
			// The operator's lines (README); at the end of the input it goes on serving.
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (line.Trim().Length > 0)
				{
					Console.WriteLine(server.Command(line));
				}
			}
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
