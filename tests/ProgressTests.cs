/*
 * Runs the game's progression rules end to end through the Play and Host helpers. Each test
 * launches the game, sets player or level fields directly, lets time pass, and then checks levels,
 * titles, tiers, weapons, medals, saved prefs and which scene is loaded. InBattle and Win are
 * shared setup steps for tests that need a running battle or a won one.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ProgressTests
{
	/// <summary>
	/// Launches the game and goes through the briefing into battle, so a test starts partway
	/// through a fight.
	/// </summary>
	static void InBattle()
	{
		Play.Launch();
		Play.ToBriefing();
		Play.ToBattle();
	}

	/// <summary>
	/// Starts the boss battle with 0.01 s left on its timer, then waits 0.1 s so the timer can run
	/// out during the wait.
	/// </summary>
	static void Win()
	{
		Play.Level.bossBattleOn = true;
		Play.Level.bossTimerCurrent = 0.01f;
		Host.Wait(0.1f);
	}

	[Fact]
	public void PointsRaiseTheLevelWithTheLevelGainedEffect()
	{
		InBattle();
		PlayerManagerScript player = Play.Player;
		// The assertions expect 1100 points to cross one level and leave 100 toward the next
		// threshold of 2000.
		player.AddPoints(1100);
		player.AddKills();
		Host.Frame(Host.FrameLength);
		Assert.Equal((1, 100, 2000, 1), (player.playerLevel, player.currentPoints, player.pointsNeeded, player.currentKills));
		// Battle XP shows the full 1100 earned, while Level XP shows only the 100 carried into the
		// new level.
		Assert.Equal("Level: 1\nBattle XP: 1100\nLevel XP: 100 / 2000", Play.Drawn("boxBasic3").Text);
		GameObject effect = GameObject.Find("LevelEffects");
		Assert.NotNull(effect);
		Color colour = effect.GetComponent<TextMesh>().color;
		// The colour must change within one frame, which shows the level-gained effect is
		// animating.
		Host.Frame(Host.FrameLength);
		Assert.NotEqual(colour, effect.GetComponent<TextMesh>().color);
		// After about six seconds the effect object must be inactive again.
		Host.Wait(6.1f);
		Assert.False(effect.activeSelf);
	}

	[Fact]
	public void TitlesTiersAndWeaponsComeAtTheirLevels()
	{
		Play.Launch();
		PlayerManagerScript player = Play.Player;
		var reached = new Dictionary<int, (string, int, string)>();
		// Adding exactly pointsNeeded raises one level per pass, and the entry for each level
		// records title, tier, and ammoList written as a 1/0 string.
		while (player.playerLevel < 30)
		{
			player.AddPoints(player.pointsNeeded);
			Host.Frame(Host.FrameLength);
			reached[player.playerLevel] = (player.playerTitle, player.playerTier, string.Concat(System.Array.ConvertAll(player.ammoList, owned => owned ? "1" : "0")));
		}
		// The levels checked come in pairs (4 and 5, 9 and 10, 29 and 30) to pin the level where
		// each title, tier or weapon changes.
		Assert.Equal(("Rookie", 1, "10100000"), reached[4]);
		Assert.Equal(("Sergeant", 2, "11100000"), reached[5]);
		Assert.Equal(("Sergeant", 2, "11100000"), reached[9]);
		Assert.Equal(("Major", 3, "11101100"), reached[10]);
		Assert.Equal(("Commander", 4, "11111100"), reached[15]);
		Assert.Equal(("Commander", 5, "11111110"), reached[20]);
		Assert.Equal(("Commander", 5, "11111110"), reached[29]);
		Assert.Equal(("Supreme Commander", 5, "11111110"), reached[30]);
	}

	[Fact]
	public void VictoryAwardsTheMedalsAndBonusOnItsScreen()
	{
		InBattle();
		LevelManagerScript level = Play.Level;
		level.battleKills = level.slayerAchievementThreshold;
		Win();
		Assert.Equal((true, true, true), (level.slayerAchieved, level.protectorAchieved, level.skilledAchieved));
		PlayerManagerScript player = Play.Player;
		Assert.Equal((1, 1, 1), (player.achievementSlayerCount, player.achievementProtectorCount, player.achievementSkilledCount));
		Assert.Equal((1, 1000), (player.playerLevel, player.currentPoints));
		foreach (string medal in new[] { "slayerA", "survivorA", "speedA" })
			Assert.NotNull(Play.Drawn(medal));
		Assert.Equal("You have gained a level!", Play.Drawn("boxBasic").Text);
		Assert.Contains("You survived all\n " + level.totalWaves + " Waves", Play.Drawn("boxEnd").Text);
		Assert.True(GameObject.Find("GameManager(Clone)/AudioManager/VictoryMusic").activeSelf);
	}

	[Fact]
	public void MedalsHaveGoldSilverAndBronzeBoundaries()
	{
		Play.Launch();
		LevelManagerScript level = Play.Level;
		PlayerManagerScript player = Play.Player;
		// More slayer kills and more protector health give better medals, but skilled is a time,
		// so its gold limit is the smallest.
		level.slayerAchievementThreshold = 30;
		level.slayerAchievementThresholdSilver = 25;
		level.slayerAchievementThresholdBronze = 20;
		level.protectorAchievementThreshold = 5;
		level.protectorAchievementThresholdSilver = 4;
		level.protectorAchievementThresholdBronze = 3;
		level.skilledAchievementThreshold = 81;
		level.skilledAchievementThresholdSilver = 86;
		level.skilledAchievementThresholdBronze = 90;
		// Each row is kills, planet health, seconds and expected points: the first row meets every
		// gold limit (1500), the second every silver (750), the third every bronze (300), and the
		// fourth none (0).
		foreach (var (kills, health, seconds, points) in new[]
		{
			(30, 5, 80f, 1500), (29, 4, 85f, 750), (20, 3, 89f, 300), (19, 2, 91f, 0),
		})
		{
			// Resetting and zeroing points means each row measures only its own award.
			level.ResetLevelManager();
			level.battleIsWon = true;
			level.battleKills = kills;
			level.planetHealth = health;
			level.skilledAchievementTimer = seconds;
			player.currentPoints = 0;
			level.CheckAchievements();
			Assert.Equal(points, player.currentPoints);
		}
		Assert.Equal((1, 1, 1), (player.achievementSlayerCountSilver, player.achievementProtectorCountSilver, player.achievementSkilledCountSilver));
		Assert.Equal((1, 1, 1), (player.achievementSlayerCountBronze, player.achievementProtectorCountBronze, player.achievementSkilledCountBronze));
	}

	[Fact]
	public void ContinueAfterTheBattleSavesAndOpensTheBriefingWithTheSavedPlayer()
	{
		InBattle();
		Play.Player.AddPoints(1100);
		Play.Player.AddKills();
		Host.Wait(1f);
		// Planet health of zero ends the battle before the continue button is pressed.
		Play.Level.planetHealth = 0;
		Host.Wait(0.1f);
		int gameTime = Play.Level.currentGameTime;
		Play.Press("button");
		Host.Wait(0.1f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		GameManagerScript manager = Play.Manager;
		Assert.Equal((1, 100, 1, "Rookie"), (manager.playerLevel, manager.currentPoints, manager.totalKills, manager.playerTitle));
		// The saved TotalTime must equal the game time read just before the press.
		Assert.Equal((100, gameTime), (PlayerPrefs.GetInt("TotalXp"), PlayerPrefs.GetInt("TotalTime")));
		Assert.Equal(GameManagerScript.gameState.inBriefing, manager.currentState);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ANewTitleShowsItsStoryBeforeTheBriefing()
	{
		InBattle();
		// Level 5 is where the title becomes Sergeant, so the win below should unlock a story.
		while (Play.Player.playerLevel < 5)
		{
			Play.Player.AddPoints(Play.Player.pointsNeeded);
			Host.Frame(Host.FrameLength);
		}
		Win();
		Play.Press("button", 0);
		// Scene 3 holds the story, not the briefing in scene 1.
		Assert.Equal(3, Application.loadedLevel);
		Assert.NotNull(Play.Drawn("Story_02_clip_01"));
		Host.Frame(Host.FrameLength);
		Assert.True(GameObject.Find("GameManager(Clone)/AudioManager/StoryMusic").activeSelf);
		Play.Press("weaponSelectButtonR");
		Assert.NotNull(Play.Drawn("Story_02_clip_02"));
		Play.Press("button", 0);
		Host.Wait(0.1f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(("Sergeant", 2), (Play.Manager.playerTitle, Play.Manager.playerTier));
	}
}
