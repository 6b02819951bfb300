// The start: plays Unity's part (Unity is not on this machine) for the game against the GameServer stand-in, taking a
// user's commands on standard input.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Program
{
	// Arguments: a frame limit (default 9000, five minutes at 30 frames a second) and reply files, each over the shipped one.
	public static int Main(string[] args)
	{
		int frames = 9000, limit;
		List<string> replies = new List<string> { Player.Replies };
		foreach (string arg in args)
			if (int.TryParse(arg, out limit))
				frames = limit;
			else
				replies.Add(arg);
		// Commands, one a line, read on their own thread so that the frames go on while a user types; at the end of the
		// input the game goes on to the frame limit (an input that ends with quit stops there).
		ConcurrentQueue<string> commands = new ConcurrentQueue<string>();
		new Thread(() =>
		{
			string line;
			while ((line = Console.In.ReadLine()) != null)
				commands.Enqueue(line);
		}) { IsBackground = true }.Start();
		using (GameServer.Server server = new GameServer.Server().Start())
		using (Player player = new Player(server, Console.Out, replies.ToArray()))
		{
			Console.WriteLine("[player] GameServer stand-in on " + server.Address + "; replies: " + string.Join(", ", replies));
			// The stand-in's own echo of the game's log is left out: the Player prints errors and warnings itself.
			Console.SetError(TextWriter.Null);
			string command;
			player.Run(() => commands.TryDequeue(out command) ? command : null, frames, (int)(FrameLoop.DeltaTime * 1000));
			Console.WriteLine("[player] stopped at frame " + FrameLoop.FrameCount + ": " + player.Stop);
		}
		return 0;
	}
}
