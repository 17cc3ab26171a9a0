// Starts the game as the player program does, in a fresh data folder, and drives it.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static string DataFolder;

	// A first launch in an empty data folder; bars is the phone's signal.
	public static void Launch(string bars = "4", bool keepData = false)
	{
		if (!keepData)
			DataFolder = Path.Combine(Path.GetTempPath(), "planet-defence-tests", Guid.NewGuid().ToString("N"), "files");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", DataFolder);
		Environment.SetEnvironmentVariable("PHONE_SIGNAL_BARS", bars);
		Game.Launch(7);
		Host.Frame(Host.FrameLength);
	}

	public static T Script<T>(string path) where T : class { return GameObject.Find(path).GetComponent<T>(); }

	public static GameManagerScript Manager { get { return Script<GameManagerScript>("GameManager(Clone)"); } }
	public static LevelManagerScript Level { get { return Script<LevelManagerScript>("GameManager(Clone)/LevelManager"); } }
	public static PlayerManagerScript Player { get { return Script<PlayerManagerScript>("GameManager(Clone)/PlayerManager"); } }
	public static ControlsManagerScript Controls { get { return Script<ControlsManagerScript>("GameManager(Clone)/ControlsManager"); } }
	public static AmmoManagerScript Ammo { get { return Script<AmmoManagerScript>("GameManager(Clone)/AmmoManager"); } }

	public static GuiCall Drawn(string style, string text = null)
	{
		return Host.GuiCalls.FirstOrDefault(call => call.Style == style && (text == null || call.Text.Contains(text)));
	}

	// Taps the centre of the first button drawn with this style.
	public static void Press(string style, int index = 0)
	{
		GuiCall button = Host.GuiCalls.Where(call => call.Kind == "Button" && call.Style == style).ElementAt(index);
		Host.Tap(button.Rect.x + button.Rect.width / 2, button.Rect.y + button.Rect.height / 2);
		Host.Frame(Host.FrameLength);
	}

	// From the main menu to the briefing.
	public static void ToBriefing()
	{
		Press("basicButton");
		Host.Wait(3.5f);
	}

	// From the briefing, with its loadout, to a battle past the start delay.
	public static void ToBattle()
	{
		Host.Wait(0.5f);
		Press("playButton");
		Host.Wait(3.5f);
		Host.Wait(3.5f);
	}
}
