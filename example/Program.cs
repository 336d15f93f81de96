using System;

/// <summary>
/// Starts the game at the world menu, then reads the host's commands from standard input, one a
/// line, until the input ends or the game quits.
/// </summary>
static class Program {
	static void Main() {
		var host = new Host();
		Console.WriteLine(host.Run(""));
		string line;
		while (!host.Quit && (line = Console.ReadLine()) != null) {
			string output = host.Run(line);
			if (output.Length > 0)
				Console.WriteLine(output);
		}
	}
}
