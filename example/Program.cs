// The host's part of starting the game: loads main_menu, then plays the commands read from
// standard input, one a line, until the input ends or the game quits.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// PlayerPrefs outlive the run in this file; BUS_PREFS points it elsewhere.
		PlayerPrefs.path = Environment.GetEnvironmentVariable("BUS_PREFS")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "bus_game", "prefs.txt");
		var session = new Session(Console.Out);
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
			session.Run(line);
	}
}
