/*
 * Chooses the save folder from --save FOLDER, else the KANOJO_SAVE variable, else a save folder in
 * the working directory. It starts a Host there, prints the help and the screen, then turns each
 * typed line into one Host call; both quit and the end of input end with Host.Quit.
 */
using System;
using System.Globalization;
using System.IO;

/* Starts the game and reads typed commands until quit (or the end of input). */
public static class Program
{
	const string Help = "commands: tap NAME | drag NAME SECONDS | wait SECONDS | show | pause | resume | sleep SECONDS | quit | help";

	public static void Main(string[] args)
	{
		string save = args.Length > 1 && args[0] == "--save" ? args[1]
			: Environment.GetEnvironmentVariable("KANOJO_SAVE") ?? Path.Combine(Environment.CurrentDirectory, "save");
		Host host = new Host(save);
		Console.WriteLine(Help);
		Console.WriteLine(host.Show());
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) {
				continue;
			}
			// The seconds come from the third word if there is one, else the second, so 'drag X 2'
			// gives 2 and 'wait 3' gives 3. A missing or unreadable number gives 0 through Parse.
			float seconds = w.Length > 2 ? Parse(w[2]) : w.Length > 1 ? Parse(w[1]) : 0f;
			switch (w[0]) {
			case "tap":
				if (w.Length < 2 || !host.Tap(w[1])) {
					Console.WriteLine("no active button of that name");
				}
				break;
			case "drag":
				if (w.Length < 3 || !host.Drag(w[1], seconds)) {
					Console.WriteLine("no active collider of that name");
				}
				break;
			case "wait":
				host.Wait(seconds);
				break;
			case "show":
				Console.WriteLine(host.Show());
				break;
			case "pause":
				host.Pause();
				break;
			case "resume":
				host.Resume();
				break;
			case "sleep":
				host.Sleep(seconds);
				break;
			case "quit":
				host.Quit();
				return;
			default:
				Console.WriteLine(Help);
				break;
			}
		}
		host.Quit();
	}

	static float Parse(string s)
	{
		float f;
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f;
	}
}
