// Does the engine's part for the game: builds the scene, runs the player loop and takes a player's
// input as typed commands, one a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string server = null;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--platform")
				Application.platform = Enum.Parse<RuntimePlatform>(args[i + 1]);
			else if (args[i] == "--screen")
			{
				string[] size = args[i + 1].Split('x');
				Screen.width = int.Parse(size[0]);
				Screen.height = int.Parse(size[1]);
			}
			else if (args[i] == "--server")
				server = args[i + 1];
		}
		Scene.Build(server);
		PlayerLoop.Frame();

		string line;
		while (PlayerLoop.running && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			string argument = words.Length > 1 ? words[1] : string.Empty;
			switch (words[0])
			{
				case "click": Scene.Click(argument); break;
				case "back": PlayerLoop.Frame(KeyCode.Escape); break;
				case "wait": PlayerLoop.Run(float.Parse(argument, CultureInfo.InvariantCulture)); break;
				case "pause": PlayerLoop.Pause(true); break;
				case "resume": PlayerLoop.Pause(false); break;
				// The app opened from a scheduled notification comes back to the front.
				case "tap": UTNotifications.Manager.Instance.Open(int.Parse(argument)); PlayerLoop.Pause(false); break;
				case "show": Scene.Show(Scene.canvas.transform, string.Empty); break;
				case "quit": Application.Quit(); break;
				default: Console.WriteLine("Commands: click NAME, back, wait SECONDS, pause, resume, tap ID, show, quit"); break;
			}
			PlayerLoop.Frame();
		}
		PlayerLoop.End();
	}
}
