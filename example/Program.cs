using System;
using UnityEngine;

// The start: dotnet run --project example -- PREFS_FILE [SEED] < lines
// Builds the scene, then reads one line at a time from standard input and prints the screen after it.
public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length == 0)
		{
			Console.Error.WriteLine("usage: Example PREFS_FILE [SEED] < lines");
			return 2;
		}
		Engine.Reset(args[0], args.Length > 1 ? int.Parse(args[1]) : Environment.TickCount);
		Scene.Build();
		Player.Run("wait 0.25", Console.Out);
		Console.WriteLine(Player.Describe());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			if (!Player.Run(line, Console.Out)) return 0;
			Console.WriteLine(Player.Describe());
		}
		Engine.Quit();
		return 0;
	}
}
