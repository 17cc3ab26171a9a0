/*
 * Checks what a first launch sets up: one game manager holding a fresh rookie. It also checks
 * player stats saved and read back at the next launch, and the threat level taken from the
 * signal-bars variable. The rest covers the story, credits and info pages and moving through
 * settings. Each test starts with Play.Launch in a new data folder, unless keepData reuses the
 * last one.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstLaunchCreatesOneGameManagerWithARookie()
	{
		Play.Launch();
		Assert.Single(Host.SceneObjects(), o => o.name == "GameManager(Clone)");
		GameManagerScript manager = Play.Manager;
		// A rookie starts at level 0, tier 1, with no points and no kills.
		Assert.Equal(new object[] { 0, 1, "Rookie", 0, 0 }, new object[] { manager.playerLevel, manager.playerTier, manager.playerTitle, manager.currentPoints, manager.totalKills });
		// Only the first and third weapons start unlocked, and the selections start at 1, 1 and 0.
		Assert.Equal(new[] { true, false, true, false, false, false, false, false }, manager.ammoList);
		Assert.Equal(new[] { 1, 1, 0 }, new[] { manager.currentWeapon1, manager.currentWeapon2, manager.currentWeapon3 });
		Assert.Equal("Rookie", Play.Player.playerTitle);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ASaveIsReadBackFieldByFieldAtTheNextLaunch()
	{
		Play.Launch();
		// The values are set on the player manager, saved, and read back by the game manager after
		// a relaunch. currentKills comes back as totalKills.
		PlayerManagerScript player = Play.Player;
		player.playerLevel = 12;
		player.playerTier = 3;
		player.playerTitle = "Major";
		player.currentPoints = 345;
		player.currentKills = 678;
		player.ammoList = new[] { true, true, true, false, true, true, false, false };
		player.achievementSlayerCount = 1;
		player.achievementSlayerCountSilver = 2;
		player.achievementSlayerCountBronze = 3;
		player.achievementProtectorCount = 4;
		player.achievementProtectorCountSilver = 5;
		player.achievementProtectorCountBronze = 6;
		player.achievementSkilledCount = 7;
		player.achievementSkilledCountSilver = 8;
		player.achievementSkilledCountBronze = 9;
		Play.Manager.currentWeapon1 = 2;
		Play.Manager.currentWeapon2 = 3;
		Play.Manager.currentWeapon3 = 1;
		player.SavePlayerStats();

		// keepData reuses DataFolder, so the relaunch finds the save written above.
		Play.Launch(keepData: true);
		GameManagerScript manager = Play.Manager;
		Assert.Equal(new object[] { 12, 3, "Major", 345, 678 }, new object[] { manager.playerLevel, manager.playerTier, manager.playerTitle, manager.currentPoints, manager.totalKills });
		Assert.Equal(new[] { true, true, true, false, true, true, false, false }, manager.ammoList);
		// The nine counts come back as 1 to 9, in the order slayer, protector, skilled, each as
		// count, silver, bronze.
		Assert.Equal(Enumerable.Range(1, 9).ToArray(), new[] { manager.achievementSlayerCount, manager.achievementSlayerCountSilver, manager.achievementSlayerCountBronze,
			manager.achievementProtectorCount, manager.achievementProtectorCountSilver, manager.achievementProtectorCountBronze,
			manager.achievementSkilledCount, manager.achievementSkilledCountSilver, manager.achievementSkilledCountBronze });
		Assert.Equal(new[] { 2, 3, 1 }, new[] { manager.currentWeapon1, manager.currentWeapon2, manager.currentWeapon3 });
	}

	[Fact]
	public void SignalBarsSetTheThreatNameNumberAndColour()
	{
		// Each bars value maps to a threat name, number and text colour. An unset variable gives
		// None, with the same 5 and red as 0 bars.
		var cases = new (string bars, string name, int number, Color colour)[]
		{
			("4", "Harmonious", 1, Color.white), ("3", "Peaceful", 2, Color.blue), ("2", "Moderate", 3, Color.black),
			("1", "Hostile", 4, Color.magenta), ("0", "Hazardous", 5, Color.red), (null, "None", 5, Color.red),
		};
		Play.Launch("4");
		foreach (var (bars, name, number, colour) in cases)
		{
			Environment.SetEnvironmentVariable("PHONE_SIGNAL_BARS", bars);
			// The variable changes after launch, so the 2.1 s wait gives the running game time to
			// read it again.
			Host.Wait(2.1f);
			Assert.Equal((name, number), (Play.Manager.currentDifficultyString, Play.Manager.currentDifficultyInt));
			GuiCall threat = Play.Drawn("threatBox");
			Assert.Equal("Galactic threat level:\n" + name, threat.Text);
			Assert.Equal(colour, threat.TextColor);
		}
	}

	[Fact]
	public void MainMenuShowsStoryCreditsAndInfoThenPlayOpensTheBriefing()
	{
		Play.Launch();
		// The second menu button opens the story pictures. Four right presses wrap from 1 / 4 back
		// to 1 / 4, and a left press from page 1 wraps to 4 / 4.
		Play.Press("basicButton", 1);
		Assert.NotNull(Play.Drawn("Story_01_clip_01"));
		Assert.Equal("1 / 4", Play.Drawn("picNumberBox", " / ").Text);
		for (int i = 0; i < 4; i++)
			Play.Press("weaponSelectButtonR");
		Assert.Equal("1 / 4", Play.Drawn("picNumberBox", " / ").Text);
		Play.Press("weaponSelectButtonL");
		Assert.Equal("4 / 4", Play.Drawn("picNumberBox", " / ").Text);
		Play.Press("backButton");

		// On the credits page the only basic button reads HOMEPAGE, and pressing it writes an
		// OpenURL line. Console.Out is captured for that one press and restored in finally, even
		// if the press throws.
		Play.Press("basicButton", 2);
		StringWriter console = new StringWriter();
		TextWriter standard = Console.Out;
		Console.SetOut(console);
		try { Play.Press("basicButton", 0); }
		finally { Console.SetOut(standard); }
		Assert.Equal("HOMEPAGE", Host.GuiCalls.Single(c => c.Kind == "Button" && c.Style == "basicButton").Text);
		Assert.Contains("OpenURL http://www.nebulaworks.example", console.ToString());
		Play.Press("backButton");

		// The fourth menu button opens the info text box.
		Play.Press("basicButton", 3);
		Assert.Contains("version 1.01", Play.Drawn("textBox").Text);
		Play.Press("backButton");

		// Play keeps the menu (level 0) at 2.8 s and has loaded the briefing (level 1) by 3.2 s.
		Play.Press("basicButton", 0);
		Host.Wait(2.8f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Wait(0.4f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(GameManagerScript.gameState.inBriefing, Play.Manager.currentState);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void WithoutVersion1TheStoryAndCreditsAreText()
	{
		Play.Launch();
		// With version1 cleared, the story is a text box starting with Story: and the credits page
		// draws no HOMEPAGE button.
		Play.Manager.version1 = false;
		Play.Press("basicButton", 1);
		Assert.StartsWith("Story:", Play.Drawn("textBox").Text);
		Play.Press("backButton");
		Play.Press("basicButton", 2);
		Assert.Null(Host.GuiCalls.FirstOrDefault(c => c.Text == "HOMEPAGE"));
		Assert.StartsWith("Sam Rivers", Play.Drawn("textBoxCredits").Text);
	}

	[Fact]
	public void SettingsOpenFromTheMainMenuAndGoBack()
	{
		Play.Launch();
		// Opening settings hides the menu buttons. Each page swaps the page list for its own
		// button, and BACK returns to the list; a final BACK reaches the main menu.
		Play.Press("ButtonCInactive");
		Assert.Null(Play.Drawn("basicButton"));
		foreach (var (page, button) in new[] { ("AUDIO", "AUDIO ON/OFF"), ("GRAPHICS", "SET UI COLOR"), ("GAMEPLAY", "SET UI COLOR") })
		{
			Host.Tap(Center(page).x, Center(page).y);
			Host.Frame(Host.FrameLength);
			Assert.Contains(Host.GuiCalls, c => c.Text == button);
			Assert.DoesNotContain(Host.GuiCalls, c => c.Text == page);
			Host.Tap(Center("BACK").x, Center("BACK").y);
			Host.Frame(Host.FrameLength);
			Assert.Contains(Host.GuiCalls, c => c.Text == page);
		}
		Host.Tap(Center("BACK").x, Center("BACK").y);
		Host.Frame(Host.FrameLength);
		Assert.DoesNotContain(Host.GuiCalls, c => c.Text == "AUDIO");
		Assert.NotNull(Play.Drawn("basicButton"));
	}

	/// <summary>
	/// Centre of the first button drawn with this text, in the coordinates Host.Tap takes; z is
	/// always 0.
	/// </summary>
	static Vector3 Center(string text)
	{
		GuiCall button = Host.GuiCalls.First(c => c.Kind == "Button" && c.Text == text);
		return new Vector3(button.Rect.x + button.Rect.width / 2, button.Rect.y + button.Rect.height / 2, 0);
	}
}
