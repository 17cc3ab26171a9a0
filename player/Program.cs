// The game's start: loads level 0 and runs the player's typed commands, one a line:
// tap X Y (screen pixels, origin top-left), back, wait SECONDS, screen, objects, quit.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// The invariant culture parses "0.5" the same in any locale. Text that isn't a number throws
	/// FormatException, which the loop catches.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	public static void Main()
	{
		Game.Launch();
		// One frame runs first so that Start and OnGUI have run and screen has something to print.
		Host.Frame(Host.FrameLength);
		Console.WriteLine("Level 0 loaded. Commands: tap X Y, back, wait SECONDS, screen, objects, quit");
		string line;
		// End of input stops the program just as quit does.
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			// A missing argument throws IndexOutOfRangeException and a bad number FormatException;
			// both get the usage line. Any other exception ends the program.
			try
			{
				switch (words[0])
				{
					case "tap": Host.Tap(Number(words[1]), Number(words[2])); break;
					case "back": Host.Key(KeyCode.Escape); break;
					case "wait": Host.Wait(Number(words[1])); break;
					case "screen": Screen(); break;
					case "objects": Objects(); break;
					case "quit": return;
					default: Console.WriteLine("unknown command: " + words[0]); break;
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("usage: tap X Y | back | wait SECONDS | screen | objects | quit");
			}
		}
	}

	static void Screen()
	{
		Console.WriteLine("level " + Application.loadedLevel);
		foreach (GuiCall call in Host.GuiCalls)
			Console.WriteLine(string.Format("{0} {1} {2} \"{3}\"{4}", call.Kind, call.Rect, call.Style, call.Text.Replace("\n", "\\n"),
				call.Text.Length > 0 && call.Kind != "Button" ? " " + call.TextColor : ""));
	}

	static void Objects()
	{
		Camera camera = Camera.main;
		foreach (GameObject gameObject in Host.SceneObjects())
		{
			if (!gameObject.activeInHierarchy)
				continue;
			string path = gameObject.name;
			for (Transform parent = gameObject.transform.parent; parent != null; parent = parent.parent)
				path = parent.name + "/" + path;
			Vector3 position = gameObject.transform.position;
			string screen = "";
			if (camera != null)
			{
				Vector3 point = camera.WorldToScreenPoint(position);
				// WorldToScreenPoint counts y up from the bottom, so subtracting it from the
				// screen height gives the top-left pixels that tap takes.
				screen = string.Format(CultureInfo.InvariantCulture, " screen ({0:0}, {1:0})", point.x, UnityEngine.Screen.height - point.y);
			}
			Console.WriteLine(path + " " + position + screen);
		}
	}
}
