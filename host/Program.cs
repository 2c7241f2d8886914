using System;
using UnityEngine;

/// <summary>
/// Starts the game as the engine would, then plays the user: commands from standard input, one a line.
/// Usage: dotnet run --project host [-- --prefs FILE]
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		for (int i = 0; i + 1 < args.Length; i++)
			if (args[i] == "--prefs") PlayerPrefs.Load(args[i + 1]);
		Application.platform = RuntimePlatform.Android;
		Commands.Listen();
		Scenes.Start();
		Engine.Run(1f);
		Console.Write(Commands.Report());
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (line.Trim().Length == 0) continue;
			Console.Write(Commands.Run(line));
			PlayerPrefs.Save();
			if (Application.quitRequested)
			{
				Console.WriteLine("quit");
				break;
			}
		}
		PlayerPrefs.Save();
	}
}
