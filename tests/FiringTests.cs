/*
 * Fires each weapon in a battle reached through the briefing. It checks what each shot spawns and
 * destroys, and how indicator slots are held and freed. indicatorMarkers works as three slots, one
 * per shot in flight, so tests compare its sum with the live indicators. Loadouts change
 * mid-battle through AddAmmoSelection; the controller buttons pick the active weapon and a tap
 * then fires it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FiringTests
{
	/// <summary>
	/// Three entries; 1 marks a slot held by a live indicator.
	/// </summary>
	static int[] Slots { get { return Play.Controls.indicatorMarkers; } }

	static void InBattle()
	{
		Play.Launch();
		Play.ToBriefing();
		Play.ToBattle();
	}

	[Fact]
	public void ATapOnAUfoFiresAMissileThatDestroysItForItsPointsAndAKill()
	{
		InBattle();
		UfoScript ufo = Play.WaitForUfo();
		int points = ufo.pointValue;
		GameObject target = ufo.gameObject;
		// Lead aims a speed-8 weapon at where the UFO will be, so one missile and one indicator
		// spawn and hold one slot.
		Play.TapWorld(Play.Lead(ufo, 8f));
		Assert.Single(Play.Named("NormalMissileIndicator(Clone)"));
		Assert.Single(Play.Named("BasicMissile1(Clone)"));
		Assert.Equal(1, Slots.Sum());
		for (int i = 0; i < 150 && target.activeInHierarchy; i++)
			Host.Frame(Host.FrameLength);
		Assert.False(target.activeInHierarchy);
		// The kill and its points count in both the battle totals and the player's running totals.
		Assert.Equal((1, points), (Play.Level.battleKills, Play.Level.battlePoints));
		Assert.Equal((1, points), (Play.Player.currentKills, Play.Player.currentPoints));
		Assert.Equal(0, Slots.Sum());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TapsNeedAFreeSlotAndTheControllerBarFiresNothing()
	{
		InBattle();
		// A tap at y = 1200 lands on the controller bar, where Controller presses its buttons, and
		// fires nothing.
		Host.Tap(40, 1200);
		Assert.Empty(Play.Named("NormalMissileIndicator(Clone)"));
		// Four taps meet three slots: the fourth finds none free. After 4.1 s all three missiles
		// have gone and freed their slots.
		foreach (int x in new[] { 100, 400, 700, 250 })
			Host.Tap(x, 200);
		Assert.Equal(new[] { 1, 1, 1 }, Slots);
		Assert.Equal(3, Play.Named("NormalMissileIndicator(Clone)").Count);
		Assert.Equal(3, Play.Named("BasicMissile1(Clone)").Count);
		Host.Wait(4.1f);
		Assert.Equal(new[] { 0, 0, 0 }, Slots);
	}

	[Fact]
	public void TheCooldownHoldsTheNukeAndItsShotsFreeTheirSlots()
	{
		InBattle();
		// Flags b1 and a2, so the centre button selects advancedMissile2, the nuke.
		Play.Ammo.AddAmmoSelection(true, false, false, true, false, false, false, false);
		Play.Controller(1);
		Assert.Same(Play.Controls.advancedMissile2, Play.Controls.currentMissile);

		// A nuke that outlives its indicator leaves the slot alone: a missile's indicator now holds it.
		Host.Tap(790, 1000);
		Host.Wait(4.1f);
		Play.Controller(0);
		foreach (int x in new[] { 100, 400, 700 })
			Host.Tap(x, 200);
		GameObject nuke = Play.Named("AdvancedMissile2(Clone)").Single();
		// Moving a UFO onto the nuke makes it hit. The slot sum must still match the live
		// indicators, both then and after one more tap.
		Play.WaitForUfo().transform.position = nuke.transform.position;
		Host.Frame(Host.FrameLength);
		Assert.Equal(Slots.Sum(), Play.Named("NormalMissileIndicator(Clone)").Count);
		Host.Tap(250, 200);
		Assert.Equal(Slots.Sum(), Play.Named("NormalMissileIndicator(Clone)").Count);
		// Removing the nuke by hand and waiting 6 s clears the field before the cooldown cycles.
		Object.Destroy(nuke);
		Host.Wait(6f);
		Play.Controller(1);
		// In each round, a tap fires and starts the cooldown, drawn as mCooldown1, and a second
		// tap fires nothing. By 2.5 s the missile has become a blast, a blastwave and radiation.
		for (int shot = 0; shot < 3; shot++)
		{
			Host.Tap(400, 900);
			Assert.True(Play.Controls.missileCooldownIsOn);
			Assert.Single(Play.Named("AdvancedMissile2(Clone)"));
			Host.Frame(Host.FrameLength);
			Assert.NotNull(Play.Drawn("mCooldown1"));
			Host.Tap(400, 900);
			Assert.Single(Play.Named("AdvancedMissile2(Clone)"));
			Host.Wait(2.5f);
			Assert.Empty(Play.Named("AdvancedMissile2(Clone)"));
			Assert.Single(Play.Named("NukeBlast(Clone)"));
			Assert.Single(Play.Named("NukeBlastwave(Clone)"));
			Assert.NotEmpty(Play.Named("NukeRadiation(Clone)"));
			Host.Wait(4f);
			if (shot == 0)
			{
				// The blasts are gone; past its 5.2 s delay the radiation damages 50 times a second.
				Host.Wait(0.5f);
				UfoScript inField = Play.WaitForUfo();
				// At 1000 health the UFO survives the field. A second of 50 ticks costing 1 each
				// leaves about 950.
				inField.health = 1000;
				inField.transform.position = Play.Named("NukeRadiation(Clone)")[0].transform.position;
				Host.Wait(1f);
				Assert.InRange(inField.health, 949f, 951f);
			}
			// Both paths add up to 10.5 s from the frame after firing: 2.5 + 4 + 0.5 + 1 + 2.5 for
			// the first round, 2.5 + 4 + 4 for the rest. Only then must the cooldown be off and
			// mCooldown0 drawn.
			Host.Wait(shot == 0 ? 2.5f : 4f);
			Assert.False(Play.Controls.missileCooldownIsOn);
			Assert.NotNull(Play.Drawn("mCooldown0"));
		}
		Play.Controller(0);
		// Back on the left button, a tap fires a basic missile again.
		Host.Tap(400, 300);
		Assert.Single(Play.Named("BasicMissile1(Clone)"));
	}

	[Fact]
	public void TheSalvoAndTheBlackHoleLeaveTheSpawnInTheStartDelayAndTheVortexOpensOnTheUfoPlane()
	{
		// Each pass starts a fresh launch and fires while the battle is still paused in its start
		// delay. With b1, a1 and s2, button 1 fires a salvo of ten and button 2 fires one black
		// hole.
		foreach (int button in new[] { 1, 2 })
		{
			Play.Launch();
			Play.ToBriefing();
			Host.Wait(0.5f);
			Play.Press("playButton");
			Host.Wait(3.5f);
			Assert.True(Play.Level.pause);
			Play.Ammo.AddAmmoSelection(true, false, true, false, false, false, true, false);
			Play.Controller(button);
			string fired = button == 1 ? "AdvancedMissile1(Clone)" : "SpecialMissile2(Clone)";
			Assert.Equal(button == 1 ? 10 : 1, Play.Named(fired).Count);
			Assert.Empty(Host.Errors);
		}
		// The black hole from the last pass opens its vortex at x = 0 and z = 15, about 1 unit up.
		Host.Wait(4.1f);
		Vector3 vortex = Play.Named("Vortex(Clone)").Single().transform.position;
		Assert.Equal((0f, 15f), (vortex.x, vortex.z));
		Assert.InRange(vortex.y, 0.8f, 1.2f);
	}

	[Fact]
	public void EachWeaponOfTheLoadoutDeploysItsEffect()
	{
		InBattle();
		Play.Level.planetHealth = 100;
		// Flags b2, a1 and s2: the left button fires the cluster missile, whose burst leaves 10 to
		// 15 shrapnel pieces. The centre button fires the salvo and the right one the black hole,
		// which must add kills.
		Play.Ammo.AddAmmoSelection(false, true, true, false, false, false, true, false);
		Play.Controller(0);
		Host.Tap(400, 900);
		Host.Wait(1f);
		Assert.InRange(Play.Named("ClusterMissileShrapnel(Clone)").Count, 10, 15);
		Play.Controller(1);
		Assert.Equal(10, Play.Named("AdvancedMissile1(Clone)").Count);
		Host.Wait(10f);
		int kills = Play.Level.battleKills;
		Play.Controller(2);
		Assert.Single(Play.Named("SpecialMissile2(Clone)"));
		Host.Wait(4.1f);
		Assert.Single(Play.Named("Vortex(Clone)"));
		Host.Wait(7f);
		Assert.True(Play.Level.battleKills > kills);

		// Flags a3 and s1: the centre weapon stops a UFO (canMove turns false), and the right
		// weapon deploys a satellite pair.
		Play.Ammo.AddAmmoSelection(false, false, false, false, true, true, false, false);
		Play.Controller(1);
		UfoScript ufo = Play.WaitForUfo();
		Play.TapWorld(Play.Lead(ufo, 6f));
		for (int i = 0; i < 150 && ufo.canMove; i++)
			Host.Frame(Host.FrameLength);
		Assert.False(ufo.canMove);
		Host.Wait(10f);
		Play.Controller(2);
		Host.Tap(600, 900);
		Host.Wait(3f);
		Assert.Single(Play.Named("DeployedSatellite(Clone)"));
		Host.Wait(7.5f);
		Play.Controller(2);
		Host.Tap(200, 900);
		Host.Wait(4f);
		Assert.Equal(2, Play.Named("DeployedSatellite(Clone)").Count);
		foreach (GameObject satellite in Play.Named("DeployedSatellite(Clone)"))
			Assert.InRange(Vector3.Distance(satellite.transform.Find("RightSatellite").position, satellite.transform.Find("LeftSatellite").position), 4.5f, 5.5f);
		Host.Wait(12f);
		// The first pair, deployed about 10.5 s before the second, has gone by now while the
		// second remains.
		Assert.Single(Play.Named("DeployedSatellite(Clone)"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AnExplosionWearsABossSatelliteDownAndTheNukesFieldsLastBesideOne()
	{
		InBattle();
		Play.Level.planetHealth = 100;
		Play.ToBoss();
		// The boss satellite with the smallest x is taken as the left one.
		EnemySatelliteScript left = Play.Named("EnemySatellite(Clone)").Select(o => o.GetComponent<EnemySatelliteScript>()).OrderBy(s => s.transform.position.x).First();
		Play.TapWorld(new Vector3(-8, 1.5f, 15));
		Host.Wait(3.5f);
		// A basic missile tapped at the left satellite leaves it with between 90 and 95 health
		// after 3.5 s.
		Assert.InRange(left.health, 90f, 95f);

		Play.Ammo.AddAmmoSelection(true, false, false, true, false, false, false, false);
		Play.Controller(1);
		// The nuke is aimed between the satellites. Both still stand at x = -8 and 8 while one
		// blast, one blastwave and one radiation field remain.
		Play.TapWorld(new Vector3(0, -0.7f, 15));
		Host.Wait(4f);
		Assert.Single(Play.Named("NukeBlast(Clone)"));
		Host.Wait(2.5f);
		Assert.Equal((1, 1, 1), (Play.Named("NukeBlast(Clone)").Count, Play.Named("NukeBlastwave(Clone)").Count, Play.Named("NukeRadiation(Clone)").Count));
		Assert.Equal(new[] { -8f, 8f }, Play.Named("EnemySatellite(Clone)").Select(o => o.transform.position.x).OrderBy(x => x));
		Assert.Empty(Host.Errors);
	}
}
