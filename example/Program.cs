// The start: does the engine's part on the engine stand-in. It builds the scenes, loads the first
// and plays frames at 60 a second from commands read one a line from standard input.
using System;

namespace Example
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			string prefs = "game.prefs";
			bool reset = false;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--prefs" && i + 1 < args.Length)
					prefs = args[++i];
				else if (args[i] == "--reset")
					reset = true;
				else
				{
					Console.Error.WriteLine("usage: Example [--prefs FILE] [--reset] < commands");
					Environment.Exit(2);
				}
			}
			Commands.Run(Console.In, Console.Out, prefs, reset);
		}
	}
}
