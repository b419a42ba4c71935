// The start: builds the scene named on the command line (Main_Menu by default), runs the player
// loop and reads one command a line from standard input, doing the editor's and the device's part.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.RegisterAll();
		Engine.StartScene(args.Length > 0 ? args[0] : "Main_Menu");
		Engine.Advance(0.1f);
		Console.WriteLine("Commands: " + Commands.Usage);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit")
				break;
			Console.Write(Commands.Run(line));
		}
	}
}
