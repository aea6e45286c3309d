// The game-server stand-in's program: starts the stand-in on 127.0.0.1 at the port given as the first
// argument (0 or none: any free port), prints "GameServer listening on 127.0.0.1:<port>"; with a second
// argument, the tracking endpoint stand-in too on that port (prints "TrackingEndpoint listening on <url>");
// a third argument names a JSON file: the running offers it gives every player (started the first time; a store package
// for each shop item they name); a fourth, "xpromo", runs a cross promotion for every player.
// Runs until standard input ends or Ctrl+C.
using System;
using System.Threading;

public static class GameServerProgram
{
	public static void Main(string[] args)
	{
		GameServer server = new GameServer(args.Length > 0 ? int.Parse(args[0]) : 0);
		if (args.Length > 2)
			server.RunningOffers = System.IO.File.ReadAllText(args[2]);
		server.XPromo = args.Length > 3 && args[3] == "xpromo";
		int port = server.Start();
		Console.WriteLine("GameServer listening on 127.0.0.1:" + port);
		TrackingEndpoint endpoint = args.Length > 1 ? new TrackingEndpoint(int.Parse(args[1])) : null;
		if (endpoint != null) endpoint.Start();
		ManualResetEventSlim stop = new ManualResetEventSlim();
		Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
		new Thread(() => { while (Console.ReadLine() != null) { } stop.Set(); }) { IsBackground = true }.Start();
		stop.Wait();
		server.Stop();
		if (endpoint != null) endpoint.Stop();
	}
}
