using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game in its first scene (or in the scene given by --scene NAME) and reads commands
/// from a file or standard input.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		string scene = "1.PlaneShow";
		if (args.Length > 1 && args[0] == "--scene")
		{
			scene = args[1];
			args = args[2..];
		}
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Host.Start(scene);
		EngineHost.Frames(30);
		string line;
		while (!EngineHost.QuitRequested && (line = input.ReadLine()) != null)
		{
			if (args.Length > 0) Console.WriteLine("> " + line);
			string output = Host.Execute(line);
			if (output.Length > 0) Console.WriteLine(output);
		}
	}
}
