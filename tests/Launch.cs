// Starts the game as the player program does, in a fresh data folder, and drives it.
using System;
using System.Collections.Generic;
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

	public static List<GameObject> Named(string name)
	{
		return Host.SceneObjects().Where(o => o.name == name && o.activeInHierarchy).ToList();
	}

	// The first UFO on the field that has started flying.
	public static UfoScript WaitForUfo()
	{
		for (int i = 0; i < 600; i++)
		{
			UfoScript ufo = Host.SceneObjects().Select(o => o.GetComponent<UfoScript>()).FirstOrDefault(u => u != null && u.isAlive);
			if (ufo != null)
				return ufo;
			Host.Frame(Host.FrameLength);
		}
		throw new Xunit.Sdk.XunitException("no UFO came");
	}

	public static void TapWorld(Vector3 world)
	{
		Vector3 point = Camera.main.WorldToScreenPoint(world);
		Host.Tap(point.x, Screen.height - point.y);
	}

	// Where a weapon of this speed from the missile spawn meets the UFO flying straight on.
	public static Vector3 Lead(UfoScript ufo, float weaponSpeed)
	{
		Vector3 spawn = GameObject.Find("MissileSpawn").transform.position;
		Vector3 velocity = ufo.transform.rotation * Vector3.forward * ufo.speed;
		float time = 0;
		for (int i = 0; i < 20; i++)
			time = Vector3.Distance(ufo.transform.position + velocity * (time + 2 * Host.FrameLength), spawn) / weaponSpeed;
		return ufo.transform.position + velocity * (time + 2 * Host.FrameLength);
	}

	// The battle controller's left, centre and right buttons.
	public static void Controller(int button)
	{
		Host.Tap(new[] { 155, 400, 644 }[button], 1190);
		Host.Frame(Host.FrameLength);
	}

	// Ends the current wave as if it were the last before the boss.
	public static void ToBoss()
	{
		Level.currentWave = Level.totalWaves - 1;
		Level.totalWaveTime = 0;
		Level.waveCooldown = 0;
		Host.Wait(0.2f);
	}
}
