using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The example player: builds the menu (scene 0), then reads typed lines from stdin until end of
/// input or until the game quits. Start with "steakhouse" for the steak-house build of scene 1.
/// Progress is kept in game.prefs in the working folder, as a phone keeps it.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		bool steakhouse = args.Any(a => a.Equals("steakhouse", StringComparison.OrdinalIgnoreCase));
		Commands.Start(steakhouse, "game.prefs");
		bool echo = Console.IsInputRedirected;
		string line;
		while (!Player.HasQuit && (line = Console.ReadLine()) != null)
		{
			if (echo && line.Trim().Length > 0) Player.Out("> " + line.Trim());
			Commands.Run(line);
		}
	}
}
