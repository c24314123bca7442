// The start: dotnet run --project host [-- --prefs FILE], then one command a line on standard input.
using System;
using System.IO;

namespace Host
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			string prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".dig", "playerprefs.txt");
			for (int i = 0; i + 1 < args.Length; i++)
			{
				if (args[i] == "--prefs")
				{
					prefs = args[i + 1];
				}
			}
			Game game = new Game(Console.Out, prefs);
			game.Start();
			string line;
			while (!game.Ended && (line = Console.ReadLine()) != null)
			{
				game.Run(line);
			}
		}
	}
}
