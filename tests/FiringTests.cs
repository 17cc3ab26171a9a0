using System.Linq;
using UnityEngine;
using Xunit;

public class FiringTests
{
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
		Play.TapWorld(Play.Lead(ufo, 8f));
		Assert.Single(Play.Named("NormalMissileIndicator(Clone)"));
		Assert.Single(Play.Named("BasicMissile1(Clone)"));
		Assert.Equal(1, Slots.Sum());
		for (int i = 0; i < 150 && ufo.gameObject.activeInHierarchy; i++)
			Host.Frame(Host.FrameLength);
		Assert.False(ufo.gameObject.activeInHierarchy);
		Assert.Equal((1, points), (Play.Level.battleKills, Play.Level.battlePoints));
		Assert.Equal((1, points), (Play.Player.currentKills, Play.Player.currentPoints));
		Assert.Equal(0, Slots.Sum());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TapsNeedAFreeSlotAndTheControllerBarFiresNothing()
	{
		InBattle();
		Host.Tap(40, 1200);
		Assert.Empty(Play.Named("NormalMissileIndicator(Clone)"));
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
		Play.Ammo.AddAmmoSelection(true, false, false, true, false, false, false, false);
		Play.Controller(1);
		Assert.Same(Play.Controls.advancedMissile2, Play.Controls.currentMissile);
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
			Host.Wait(8f);
			Assert.False(Play.Controls.missileCooldownIsOn);
			Assert.NotNull(Play.Drawn("mCooldown0"));
		}
		Play.Controller(0);
		Host.Tap(400, 300);
		Assert.Single(Play.Named("BasicMissile1(Clone)"));
	}

	[Fact]
	public void EachWeaponOfTheLoadoutDeploysItsEffect()
	{
		InBattle();
		Play.Level.planetHealth = 100;
		Play.Ammo.AddAmmoSelection(false, true, true, false, false, false, true, false);
		Play.Controller(0);
		Host.Tap(400, 900);
		Host.Wait(1f);
		Assert.InRange(Play.Named("ClusterMissileShrapnel(Clone)").Count, 10, 15);
		Play.Controller(1);
		Assert.Equal(10, Play.Named("AdvancedMissile1(Clone)").Count);
		Host.Wait(10f);
		Play.Controller(2);
		Assert.Single(Play.Named("SpecialMissile2(Clone)"));
		Host.Wait(4.1f);
		Assert.Single(Play.Named("Vortex(Clone)"));
		Host.Wait(6f);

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
		Assert.Empty(Host.Errors);
	}
}
