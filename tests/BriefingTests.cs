/*
 * Walks the briefing screen through the GUI calls it draws. It checks the loadout sent when play
 * is pressed, the way back to the menu and which weapon choices a battle refuses. It also checks
 * the weapon arrows, how the ammo manager builds its inventory and the player stats page. Buttons
 * are found by GUI style and tapped at their centres. Scene changes are read from
 * Application.loadedLevel after simulated waits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BriefingTests
{
	/// <summary>
	/// Found by path on every read, so it returns the Briefing object of whatever scene is loaded
	/// now.
	/// </summary>
	static Briefing Briefing { get { return Play.Script<Briefing>("Briefing"); } }

	[Fact]
	public void PlaySendsTheLoadoutAndStartsTheBattleWithTheStartingMissile()
	{
		Play.Launch();
		Play.ToBriefing();
		Host.Wait(0.5f);
		// On a first launch each of the two weapon info boxes reads 1/1.
		Assert.Equal(new[] { "1/1", "1/1" }, Host.GuiCalls.Where(c => c.Style == "infobox" && c.Kind == "Box").Select(c => c.Text));
		Assert.Equal("Galactic threat level:\nHarmonious", Play.Drawn("threatBox").Text);
		Play.Press("infobox");
		Assert.StartsWith("MISSILE", Play.Drawn("weaponRotateFrame", "MISSILE").Text);

		Play.Press("playButton");
		// finalInventory holds one weapon index per slot and -1 for an empty slot: basic 0 and
		// advanced 2 here, with no second basic and no special.
		Assert.Equal(new[] { 0, -1, 2, -1 }, Play.Ammo.finalInventory);
		Assert.Same(Play.Controls.basicMissile1, Play.Controls.currentMissile);
		// The briefing (level 1) is still loaded at 2.8 s and the battle (level 2) by 3.2 s.
		Host.Wait(2.8f);
		Assert.Equal(1, Application.loadedLevel);
		Host.Wait(0.4f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(GameManagerScript.gameState.play, Play.Manager.currentState);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void BackReturnsToTheMenuWhichKeepsItsOneGameManager()
	{
		Play.Launch();
		Play.ToBriefing();
		Play.Press("backButton");
		Host.Wait(3.2f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Single(Host.SceneObjects(), o => o.name == "GameManager(Clone)");
		Assert.NotNull(Play.Drawn("basicButton"));
	}

	[Fact]
	public void ABattleNeedsOneToThreeWeaponsWithOneBasic()
	{
		Play.Launch();
		Play.ToBriefing();
		Host.Wait(0.5f);
		// Flags run b1, b2, a1, a2, a3, s1, s2, s3. All three sets are refused: no weapon at all,
		// two basics with one advanced, and four weapons with two specials. After each press the
		// briefing stays loaded as level 1.
		foreach (bool[] choice in new[]
		{
			new bool[8],
			new[] { true, true, true, false, false, false, false, false },
			new[] { true, false, true, false, false, true, false, true },
		})
		{
			Briefing briefing = Briefing;
			briefing.b1 = choice[0]; briefing.b2 = choice[1]; briefing.a1 = choice[2]; briefing.a2 = choice[3];
			briefing.a3 = choice[4]; briefing.s1 = choice[5]; briefing.s2 = choice[6]; briefing.s3 = choice[7];
			Play.Press("playButton");
			Host.Wait(3.5f);
			Assert.Equal(1, Application.loadedLevel);
		}
	}

	[Fact]
	public void LockedWeaponsArrowsDoNotMoveAndUnlockedOnesCycle()
	{
		Play.Launch();
		Play.ToBriefing();
		Host.Wait(0.5f);
		// The index picks the first or second drawn right arrow; with nothing extra unlocked, both
		// selections stay at 1.
		Play.Press("weaponSelectButtonR", 0);
		Play.Press("weaponSelectButtonR", 1);
		Assert.Equal(new[] { 1, 1 }, new[] { Play.Manager.currentWeapon1, Play.Manager.currentWeapon2 });

		// Unlocking entries 1 and 4 gives the arrows a second weapon to reach. One frame then lets
		// the briefing see the change, so both selections move to 2 and both boxes read 2/2.
		Play.Player.ammoList[1] = true;
		Play.Player.ammoList[4] = true;
		Host.Frame(Host.FrameLength);
		Play.Press("weaponSelectButtonR", 0);
		Play.Press("weaponSelectButtonR", 1);
		Assert.Equal(new[] { 2, 2 }, new[] { Play.Manager.currentWeapon1, Play.Manager.currentWeapon2 });
		Assert.Equal(new[] { "2/2", "2/2" }, Host.GuiCalls.Where(c => c.Style == "infobox" && c.Kind == "Box").Select(c => c.Text));
		// The left arrow steps the second selection back from 2 to 1.
		Play.Press("weaponSelectButtonL", 1);
		Assert.Equal(1, Play.Manager.currentWeapon2);
	}

	[Fact]
	public void TheAmmoManagerKeepsTheFirstChosenAdvancedAndSpecialWeapon()
	{
		Play.Launch();
		// Of the advanced flags a2 and a3, the first chosen (index 3) is kept; the only special is
		// s3 (index 7). The next call rebuilds every slot: b1 becomes -1, b2 gives 1, a1 gives 2
		// and s2 gives 6.
		Play.Ammo.AddAmmoSelection(true, false, false, true, true, false, false, true);
		Assert.Equal(new[] { 0, -1, 3, 7 }, Play.Ammo.finalInventory);
		Play.Ammo.AddAmmoSelection(false, true, true, false, false, false, true, false);
		Assert.Equal(new[] { -1, 1, 2, 6 }, Play.Ammo.finalInventory);
	}

	[Fact]
	public void ThePlayerPageShowsTheStatsWeaponsAndRenown()
	{
		Play.Launch();
		Play.ToBriefing();
		Host.Wait(0.5f);
		// Level 2 with 300 points reads as level XP 300 / 3000 and total XP 3300. The medal total
		// of 3 is the two slayer medals plus the one skilled bronze set here.
		Play.Manager.playerLevel = 2;
		Play.Manager.currentPoints = 300;
		Play.Player.achievementSlayerCount = 2;
		Play.Player.achievementSkilledCountBronze = 1;
		Play.Press("selectWeaponsOrPlayerButton");
		Host.Frame(Host.FrameLength);
		string stats = Play.Drawn("playerStats").Text;
		Assert.Contains("Morris is: Rookie", stats);
		Assert.Contains("Morris level: 2", stats);
		Assert.Contains("Morris level XP: 300 / 3000", stats);
		Assert.Contains("Total XP: 3300", stats);
		Assert.Contains("Total medals: 3", stats);
		// The five locked weapons show their unlock levels in the order they are drawn.
		Assert.Equal(new[] { "Unlock\nat level:\n5", "Unlock\nat level:\n10", "Unlock\nat level:\n10", "Unlock\nat level:\n15", "Unlock\nat level:\n20" },
			Host.GuiCalls.Where(c => c.Style == "statsWeapontxt").Select(c => c.Text));
		Assert.Contains("Another rookie in the ranks", Play.Drawn("achText", "renowned").Text);

		// The renown line follows the title and protector count set here, once the next frames
		// have drawn it again.
		Play.Manager.playerTitle = "Sergeant";
		Play.Player.achievementProtectorCount = 22;
		Host.Wait(0.1f);
		Assert.Contains("A Fine example in the ranks", Play.Drawn("achText", "renowned").Text);
		Play.Manager.playerTitle = "Supreme Commander";
		Play.Player.achievementProtectorCount = 300;
		Host.Wait(0.1f);
		Assert.Contains("Someone who controls the galaxy even above the order", Play.Drawn("achText", "renowned").Text);
	}
}
