/*
 * Drives a launch into a battle and checks three things about the boss ship: its idle turn, its
 * shield flash when a missile hits, and its sound around the boss wave. A second test builds bare
 * objects to check which colliders a missile-tagged trigger removes. All timing is counted in
 * simulated frames stepped through Host, not wall time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BossShipTests
{
	/// <summary>
	/// Steps at most 900 frames while the condition is false, then asserts it, so a condition that
	/// never comes true fails the test instead of hanging it.
	/// </summary>
	static void WaitUntil(System.Func<bool> condition)
	{
		for (int i = 0; i < 900 && !condition(); i++)
			Host.Frame(Host.FrameLength);
		Assert.True(condition());
	}

	[Fact]
	public void TheBossShipSpinsPlaysItsSoundAndFlashesWhenHit()
	{
		Play.Launch();
		Play.ToBriefing();
		Play.ToBattle();
		Play.Level.planetHealth = 100;
		GameObject ship = GameObject.Find("Dreadnought");
		GameObject sound = ship.transform.Find("DreadnoughtSound").gameObject;
		DreadShield shield = ship.transform.Find("DreadSphere").GetComponent<DreadShield>();
		Assert.True(sound.activeSelf);
		float heading = ship.transform.eulerAngles.y;
		Host.Wait(1f);
		// Adding 360 before the modulo keeps a turn across 0 degrees positive; one second of play
		// must turn the ship 5 degrees, checked to one decimal place.
		Assert.Equal(5f, (ship.transform.eulerAngles.y - heading + 360) % 360, 1);

		// Taps the screen point of a world position on the shield, which fires the current basic
		// missile at it.
		Play.TapWorld(new Vector3(-6, 15.5f, 15));
		WaitUntil(() => ship.renderer.materials[0] == shield.effectMaterial);
		Assert.All(ship.renderer.materials, material => Assert.Same(shield.effectMaterial, material));
		// The hit must not leave an indicator slot held.
		Assert.Equal(0, Play.Controls.indicatorMarkers.Sum());
		Host.Frame(Host.FrameLength);
		Assert.Equal(0.2f, shield.renderer.material.color.a, 3);
		Host.Wait(1.1f);
		// After 1.1 s the ship shows its own two materials again, compared by name.
		Assert.Equal(new[] { "Hull", "Lights" }, ship.renderer.materials.Select(material => material.name));

		// A cluster missile that meets the shield frees its indicator too.
		Play.Ammo.AddAmmoSelection(false, true, false, false, false, false, false, false);
		// The left controller button now holds the cluster missile, which is the second flag of
		// the selection above.
		Play.Controller(0);
		Play.TapWorld(new Vector3(-6, 15.5f, 15));
		WaitUntil(() => ship.renderer.materials[0] == shield.effectMaterial);
		Assert.Empty(Play.Named("NormalMissileIndicator(Clone)"));
		Assert.Equal(0, Play.Controls.indicatorMarkers.Sum());

		// The sound goes off by itself first; after ToBoss it stays off at once and is on again
		// within one second.
		WaitUntil(() => !sound.activeSelf);
		Play.ToBoss();
		Assert.False(sound.activeSelf);
		Host.Wait(1f);
		Assert.True(sound.activeSelf);
	}

	[Fact]
	public void ATriggerTaggedMissileDestroysWhatEntersButWhatItIgnores()
	{
		Play.Launch();
		GameObject kept = new GameObject("Kept");
		kept.AddComponent<Collider>();
		GameObject eaten = new GameObject("Eaten");
		eaten.AddComponent<Collider>();
		GameObject trap = new GameObject("Trap");
		// The missile tag and the ignore list on kept mean that, of the three objects at the
		// origin, only eaten should be removed.
		trap.tag = "missile";
		trap.AddComponent<Collider>();
		trap.AddComponent<DreadnoughtTriggerBehaviour>();
		trap.AddComponent<IgnoreCollisionWithObject>().ignoreThis = new[] { kept };
		// This trigger lacks the missile tag and sits at x = 50 with its own visitor, which must
		// survive.
		GameObject untagged = new GameObject("Untagged");
		untagged.transform.position = new Vector3(50, 0, 0);
		untagged.AddComponent<Collider>();
		untagged.AddComponent<DreadnoughtTriggerBehaviour>();
		GameObject visitor = new GameObject("Visitor");
		visitor.transform.position = new Vector3(50, 0, 0);
		visitor.AddComponent<Collider>();
		Host.Wait(0.1f);
		Assert.Equal(new[] { true, false, true }, new[] { kept, eaten, visitor }.Select(o => o.activeInHierarchy));
	}
}
