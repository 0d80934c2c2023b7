// Starts the game at MainMenu and plays the commands read from standard input, one a line.
using System;

public static class Program
{
	public static void Main()
	{
		Host.Run("load MainMenu");
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			try { Host.Run(line); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
	}
}
