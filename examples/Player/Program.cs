using System;
using System.IO;

namespace Player
{
	// dotnet run --project examples/Player -- [SCENE]: one command a line from standard input.
	public static class Program
	{
		public static void Main(string[] args)
		{
			Host host = new Host(Console.Out, Path.GetFullPath(Path.Combine("sdcard", "Android", "data", "app", "files")));
			host.Start(args.Length > 0 ? args[0] : "Splash");
			string line;
			while (!host.Quit && (line = Console.ReadLine()) != null) host.Run(line);
		}
	}
}
