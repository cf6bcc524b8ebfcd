using System;
using System.IO;

namespace Example
{
	/// <summary>Plays the device's part: starts at scene 0 and reads one command a line.</summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			var host = new Host(args.Length > 0 ? args[0] : "./data", Console.Out);
			string line;
			while (!host.Quit && (line = Console.ReadLine()) != null)
			{
				try { host.Do(line); }
				catch (Exception e) { Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message); }
			}
		}
	}
}
