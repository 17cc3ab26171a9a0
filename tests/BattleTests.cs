/*
 * Plays scripted battle scenarios with xUnit and checks the game scripts' state, the GUI text
 * drawn and the scene objects. Every test starts with Play.Launch and then moves through the menus
 * with Play.ToBriefing, Play.ToBattle and Play.ToBoss. Game time advances with Host.Wait,
 * Host.Frame and Host.Key, and GUI buttons are pressed by name, some with an extra index. Script
 * fields such as planetHealth or bossTimerCurrent are often written directly to force a state
 * before the next wait.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
	[Fact]
	public void ABattleRunsItsWavesToTheBossAndVictory()
	{
		Play.Launch("4");
		Play.ToBriefing();
		Host.Wait(0.5f);
		Play.Press("playButton");
		Host.Wait(3.2f);
		// 3.2 s after Play, the battle scene (level 2) is loaded and starts paused, and 2.5 s
		// later no UFO exists yet.
		Assert.Equal(2, Application.loadedLevel);
		LevelManagerScript level = Play.Level;
		Assert.Equal(1.2f, Play.Manager.difficultyMultiplier, 4);
		Assert.True(level.pause);
		Host.Wait(2.5f);
		Assert.DoesNotContain(Host.SceneObjects(), o => o.GetComponent<UfoScript>() != null);
		Assert.Equal("Wave: 1 / " + level.totalWaves, Play.Drawn("boxBasic2").Text);
		Assert.Equal("Level: 0\nBattle XP: 0\nLevel XP: 0 / 1000", Play.Drawn("boxBasic3").Text);

		UfoScript ufo = Play.WaitForUfo();
		// The first UFO appears at y 12.5 to 13 on one of five lanes 4 apart; x is rounded first,
		// so 3.6 passes as lane 4.
		Assert.InRange(ufo.transform.position.y, 12.5f, 13f);
		Assert.Contains(Math.Round(ufo.transform.position.x), new double[] { -8, -4, 0, 4, 8 });
		// Runs at most 900 frames and ends as soon as planet health leaves 5, so exactly one hit
		// is expected.
		for (int i = 0; i < 900 && level.planetHealth == 5; i++)
			Host.Frame(Host.FrameLength);
		Assert.Equal(4, level.planetHealth);
		Assert.NotNull(Play.Drawn("healthRed1"));
		Assert.NotNull(Play.Drawn("heatlhGreen2"));

		level.currentWaveTime = level.totalWaveTime;
		Host.Wait(0.1f);
		Assert.Equal("Prepare for the next wave", Play.Drawn("waveCooldownText").Text);
		level.planetHealth = 5;
		Play.ToBoss();
		Assert.True(level.bossBattleOn);
		Assert.Equal(3, Play.Named("EnemySatellite(Clone)").Count);
		Assert.Equal("80", Play.Drawn("bossTimerRed").Text);

		// With 0.5 s left, a 0.6 s wait runs the boss timer out into victory, with timeScale 0 and
		// no logged errors.
		level.bossTimerCurrent = 0.5f;
		Host.Wait(0.6f);
		Assert.Equal(GameManagerScript.gameState.victory, Play.Manager.currentState);
		Assert.Equal(0f, Time.timeScale);
		Assert.StartsWith("VICTORY!", Play.Drawn("boxEnd").Text);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// Each row is (tier, player level, threat, multiplier, wave min and max). After one frame with
	/// the watchdog time zeroed and newGameStart set, both must match, the multiplier to 4 places.
	/// The tier 5 rows expect 2.0, 1.8 and 2.17, so tier alone does not fix the multiplier.
	/// </summary>
	[Fact]
	public void TheDifficultyMultiplierFollowsTierAndThreat()
	{
		Play.Launch();
		GameManagerScript manager = Play.Manager;
		LevelManagerScript level = Play.Level;
		foreach (var (tier, playerLevel, threat, multiplier, waves) in new[]
		{
			(1, 0, 1, 1.2f, (2, 3)), (2, 5, 2, 1.37f, (3, 4)), (3, 10, 3, 1.5f, (3, 4)), (4, 15, 4, 1.75f, (3, 5)),
			(5, 20, 5, 2.0f, (3, 5)), (5, 28, 1, 1.8f, (3, 5)), (5, 31, 2, 2.17f, (3, 5)),
		})
		{
			manager.playerTier = tier;
			manager.playerLevel = playerLevel;
			manager.currentDifficultyInt = threat;
			manager.currentWatchdogUpdateTime = 0;
			level.newGameStart = true;
			Host.Frame(Host.FrameLength);
			Assert.Equal(multiplier, manager.difficultyMultiplier, 4);
			Assert.Equal(waves, (level.difficultyWaveNumberMin, level.difficultyWaveNumberMax));
		}
	}

	/// <summary>
	/// Outside the boss battle a hit takes health from 5 to 4. Inside it a hit adds 5 s: at 50 of a
	/// 60 s start, health stays 4, while at 61, already past the start, the timer goes to 66 and
	/// health drops to 3.
	/// </summary>
	[Fact]
	public void InTheBossBattleAHitAddsFiveSecondsBeforeHealthIsLost()
	{
		Play.Launch();
		LevelManagerScript level = Play.Level;
		level.DamagePlanet();
		Assert.Equal(4, level.planetHealth);
		level.bossBattleOn = true;
		level.bossTimerStart = 60;
		level.bossTimerCurrent = 50;
		level.DamagePlanet();
		Assert.Equal((55f, 4), (level.bossTimerCurrent, level.planetHealth));
		level.bossTimerCurrent = 61;
		level.DamagePlanet();
		Assert.Equal((66f, 3), (level.bossTimerCurrent, level.planetHealth));

		Host.Frame(Host.FrameLength);
		GameObject planetHit = GameObject.Find("GameManager(Clone)/AudioManager/PlanetHit");
		Assert.NotNull(planetHit);
		Assert.InRange(planetHit.GetComponent<AudioSource>().pitch, 0.94f, 1.02f);
	}

	[Fact]
	public void DefeatComesAtNoHealthWithTheRoundStats()
	{
		Play.Launch();
		Play.ToBriefing();
		Play.ToBattle();
		LevelManagerScript level = Play.Level;
		level.battlePoints = 120;
		level.battleKills = 7;
		// Zero health gives defeat within 0.1 s, and the end box lists the XP and kills set here
		// and wave 1.
		level.planetHealth = 0;
		Host.Wait(0.1f);
		Assert.Equal(GameManagerScript.gameState.defeat, Play.Manager.currentState);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("DEFEAT!\n\nROUND STATS:\n\nXP earned\n120\n\nEnemies destroyed\n7\n\nReached wave\n 1 of " + level.totalWaves, Play.Drawn("boxEnd").Text);
		Assert.NotNull(Play.Drawn("button", "Continue"));
		Assert.True(GameObject.Find("GameManager(Clone)/AudioManager/DefeatMusic").activeSelf);
	}

	[Fact]
	public void TheBackKeyPausesTheBattleWithQuitAndResume()
	{
		Play.Launch();
		Play.ToBriefing();
		Play.ToBattle();
		UfoScript ufo = Play.WaitForUfo();
		// Escape sets timeScale 0: the UFO stays put, and even when placed on the PlanetDamager it
		// costs no health until button 1 resumes.
		Host.Key(KeyCode.Escape);
		Assert.True(Play.Manager.isQuit);
		Assert.Equal(0f, Time.timeScale);
		Vector3 frozen = ufo.transform.position;
		Host.Wait(1f);
		Assert.Equal(frozen, ufo.transform.position);
		Assert.NotNull(Play.Drawn("resumeTxt"));
		Assert.NotNull(Play.Drawn("backTxt"));
		int health = Play.Level.planetHealth;
		ufo.transform.position = GameObject.Find("PlanetDamager").transform.position;
		Host.Wait(1f);
		Assert.Equal(health, Play.Level.planetHealth);

		Play.Press("quitButton", 1);
		Assert.False(Play.Manager.isQuit);
		Assert.Equal(1f, Time.timeScale);
		Host.Wait(0.5f);
		Assert.Equal(health - 1, Play.Level.planetHealth);

		// Pausing again and taking button 0 leaves to level 3.
		Host.Key(KeyCode.Escape);
		Play.Press("quitButton", 0);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void MusicFollowsTheGameStateAndButtonsPlayTheirSound()
	{
		Play.Launch();
		Func<string, bool> playing = name => GameObject.Find("GameManager(Clone)/AudioManager").transform.Find(name).gameObject.activeSelf;
		Assert.True(playing("MenuMusic"));
		Play.Press("basicButton", 1);
		Assert.True(playing("ButtonSound"));
		// The button sound turns off again within 1.1 s.
		Host.Wait(1.1f);
		Assert.False(playing("ButtonSound"));
		Play.Press("backButton");
		Assert.True(playing("ButtonBackSound"));

		Play.ToBriefing();
		Assert.True(playing("MenuMusic"));
		Play.ToBattle();
		Assert.Equal(new[] { false, true, false }, new[] { playing("MenuMusic"), playing("BattleMusic"), playing("BossBattleMusic") });
		Play.ToBoss();
		Assert.Equal(new[] { false, true }, new[] { playing("BattleMusic"), playing("BossBattleMusic") });
		Play.Level.bossTimerCurrent = 0;
		Host.Wait(0.1f);
		Assert.Equal(new[] { false, true }, new[] { playing("BossBattleMusic"), playing("VictoryMusic") });
	}

	[Fact]
	public void TheLevelGeneratorPicksThePlanetBackgroundBossAndEnemies()
	{
		Play.Launch();
		Play.ToBriefing();
		Play.ToBattle();
		LevelGeneratorScript generator = Play.Script<LevelGeneratorScript>("LevelGenerator");
		// The generated numbers pick the objects: dreadnoughtType 2, say, must give
		// Dreadnought_02, BasicEnemy1_02 and BasicEnemy2_02, while type 1 gives BasicEnemy2_01.
		GameObject planet = Play.Named("Planet" + generator.planetType + "(Clone)").Single();
		Assert.Equal(new Vector3(0, -20, 15), planet.transform.position);
		Assert.Equal("Background" + generator.backgroundType, RenderSettings.skybox.name);
		Assert.Single(Play.Named("Dreadnought"));
		LevelManagerScript level = Play.Level;
		Assert.Equal("Dreadnought_0" + generator.dreadnoughtType, level.dreadnought.name);
		Assert.Equal("BasicEnemy1_0" + generator.dreadnoughtType, level.basicEnemy1.name);
		Assert.Equal(generator.dreadnoughtType == 1 ? "BasicEnemy2_01" : "BasicEnemy2_02", level.basicEnemy2.name);
	}

	[Fact]
	public void EnemySatellitesDeployApartSpinAndReportDestruction()
	{
		Play.Launch();
		Play.ToBriefing();
		Play.ToBattle();
		Play.ToBoss();
		EnemySatelliteScript satellite = Play.Named("EnemySatellite(Clone)").First().GetComponent<EnemySatelliteScript>();
		Assert.Equal("EnemySatellite(Clone)", satellite.rightSatellite.transform.parent.name);
		float gap = satellite.rightSatellite.transform.position.x - satellite.leftSatellite.transform.position.x;
		Host.Wait(2.2f);
		Assert.True(satellite.deployFinished);
		// Deploying widens the gap between the halves by 4 units, compared at precision 0, so
		// rounded to whole units.
		Assert.Equal(gap + 4, satellite.rightSatellite.transform.position.x - satellite.leftSatellite.transform.position.x, 0);
		float spin = satellite.rightSatellite.transform.eulerAngles.x;
		Host.Wait(0.5f);
		Assert.NotEqual(spin, satellite.rightSatellite.transform.eulerAngles.x);
		// A first hit of 60 reports false, and the second reports true.
		Assert.False(satellite.DamageSatellite(60));
		Assert.True(satellite.DamageSatellite(60));
	}
}
