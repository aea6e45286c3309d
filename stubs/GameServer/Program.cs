// The game-server stand-in's program: starts the stand-in on 127.0.0.1 at the port given as the first
// argument (0 or none: any free port), prints "GameServer listening on 127.0.0.1:<port>" and runs until
// standard input ends or Ctrl+C. A second argument names a JSON file: the running offers it gives every player.
using System;
using System.Threading;

public static class GameServerProgram
{
	public static void Main(string[] args)
	{
		GameServer server = new GameServer(args.Length > 0 ? int.Parse(args[0]) : 0);
		if (args.Length > 1)
			server.RunningOffers = System.IO.File.ReadAllText(args[1]);
		int port = server.Start();
		Console.WriteLine("GameServer listening on 127.0.0.1:" + port);
		ManualResetEventSlim stop = new ManualResetEventSlim();
		Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
		new Thread(() => { while (Console.ReadLine() != null) { } stop.Set(); }) { IsBackground = true }.Start();
		stop.Wait();
		server.Stop();
	}
}
