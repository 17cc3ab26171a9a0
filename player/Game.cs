// Does the Unity player's part: builds, in code, the levels and prefabs that the scripts look up
// and reference (no scene or prefab file), with blank placeholders for art and sound, and the
// values a scene would set in the inspector. Level indexes are those Application.LoadLevel uses.
using UnityEngine;

/// <summary>
/// Launch must run before any Frame. It wipes the host, builds and registers every prefab and asset
/// once, registers the four level builders and loads level 0. Each builder below runs again on
/// every Host.LoadLevel of its index, making fresh scene objects.
/// </summary>
public static class Game
{
	// The orthographic camera frames the field at z = 15: x from -11 to 11, y from -17.6 to 17.6.
	public const float FieldHalfHeight = 17.6f;

	/// <summary>
	/// Reset comes first because it clears the resource and level tables this method fills. A given
	/// seed makes Random repeatable; null picks an unseeded generator.
	/// </summary>
	public static void Launch(int? seed = null)
	{
		Host.Reset(seed);
		// Resources are registered before level 0 loads. LoadLevel runs its builder and the new
		// scripts' Awake at once, and Resources.Load returns null for a path not yet registered.
		RegisterResources();
		Host.RegisterLevel(0, MainMenuLevel);
		Host.RegisterLevel(1, BriefingLevel);
		Host.RegisterLevel(2, BattleLevel);
		Host.RegisterLevel(3, StoryLevel);
		// Only the builder and Awake run here. Start, Update and OnGUI wait for the first
		// Host.Frame, which Program runs next.
		Host.LoadLevel(0);
	}

	/// <summary>
	/// Each call returns a new array of new 1 by 1 blanks, so no two fields below share an array or
	/// an element.
	/// </summary>
	static Texture2D[] Textures(int count)
	{
		Texture2D[] textures = new Texture2D[count];
		for (int i = 0; i < count; i++)
			textures[i] = new Texture2D(1, 1);
		return textures;
	}

	static Material Plain(string name) { return new Material { name = name }; }

	/// <summary>
	/// The parent is set before the position, and the position given is the world one. With the
	/// defaults the child sits at the origin; RightSatellite and LeftSatellite below get x = 0.5
	/// and -0.5.
	/// </summary>
	static GameObject Child(GameObject parent, string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.position = new Vector3(x, y, z);
		return child;
	}

	/// <summary>
	/// A root scene object at a world point with no components. Scripts reach these markers by
	/// name, as ControlsManagerScript does with GameObject.Find("MissileSpawn"), so the names must
	/// stay.
	/// </summary>
	static GameObject Placed(string name, float x, float y, float z)
	{
		GameObject placed = new GameObject(name);
		placed.transform.position = new Vector3(x, y, z);
		return placed;
	}

	/// <summary>
	/// The size is multiplied by the object's lossy scale, and every collider here acts as a
	/// trigger. On an unscaled object, Box(o, 2, 2, 2) reaches 1 unit each way from its centre.
	/// </summary>
	static void Box(GameObject target, float x, float y, float z) { target.AddComponent<Collider>().size = new Vector3(x, y, z); }

	static void Paint(GameObject target, params string[] materials)
	{
		target.AddComponent<Renderer>().sharedMaterials = System.Array.ConvertAll(materials, Plain);
	}

	/// <summary>
	/// The object starts inactive, with an AudioSource but no clip. Until something activates it,
	/// the host runs none of its scripts and the objects command leaves it out.
	/// </summary>
	static GameObject Sound(GameObject parent, string name)
	{
		GameObject sound = Child(parent, name);
		sound.AddComponent<AudioSource>();
		sound.SetActive(false);
		return sound;
	}

	/// <summary>
	/// Host.NewPrefab keeps the object outside the scene, so it gets no messages and Find can't see
	/// it. Instantiate's copy keeps the tag given here.
	/// </summary>
	static GameObject Prefab(string name, string tag = "Untagged")
	{
		GameObject prefab = Host.NewPrefab(name);
		prefab.tag = tag;
		return prefab;
	}

	/// <summary>
	/// Camera.main looks up the active object tagged MainCamera, and loading a level removes the
	/// previous level's camera, so each builder calls this first. A size of 17.6 makes the view
	/// 35.2 units tall.
	/// </summary>
	static void MainCamera()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = FieldHalfHeight;
	}

	static void MainMenuLevel()
	{
		MainCamera();
		// LoadLevel holds back Awake until the builder returns, so fields set after AddComponent,
		// such as isMainOn below, are in place when these scripts wake.
		new GameObject("InitializeGame").AddComponent<InitializeGame>();
		MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
		menu.isMainOn = true;
		menu.doorTimer = 0.05f;
		menu.doorTextures = Textures(4);
		menu.doorTextures2 = Textures(4);
		Menu_Settings settings = new GameObject("Settings").AddComponent<Menu_Settings>();
		// GUI rects, origin top-left: four 300 by 100 boxes at x = 250, every 150 pixels from y =
		// 300 to 750.
		settings.selectAudioBox = new Rect(250, 300, 300, 100);
		settings.selectGraphBox = new Rect(250, 450, 300, 100);
		settings.selectGameplayBox = new Rect(250, 600, 300, 100);
		settings.backBox = new Rect(250, 750, 300, 100);
		GameObject title = new GameObject("Title");
		title.AddComponent<TextMesh>();
		title.AddComponent<TitleText>();
	}

	static void BriefingLevel()
	{
		MainCamera();
		Briefing briefing = new GameObject("Briefing").AddComponent<Briefing>();
		briefing.doorTimer = 0.05f;
		briefing.missileTex = Textures(3);
		briefing.clusterTex = Textures(3);
		briefing.empTex = Textures(3);
		briefing.nukeTex = Textures(3);
		briefing.salvoTex = Textures(3);
		briefing.satelliteTex = Textures(3);
		briefing.blackHoleTex = Textures(3);
		briefing.defTex = Textures(3);
		briefing.doorTextures = Textures(4);
		briefing.doorInitTextures = Textures(4);
		briefing.doorTextures2 = Textures(4);
		briefing.doorInitTextures2 = Textures(4);
		briefing.weaponsSelector = Textures(3);
		briefing.hologram = Textures(3);
		briefing.hologramBackground = Textures(3);
	}

	static void BattleLevel()
	{
		MainCamera();
		TestGUI hud = new GameObject("GUI").AddComponent<TestGUI>();
		hud.leftIsSelected = true;
		hud.victoryClip = new AudioClip { name = "Victory" };
		hud.defeatClip = new AudioClip { name = "Defeat" };
		// levelEffects is deactivated only after its TextMesh and randomizer are set up. While it
		// stays inactive, the host runs neither Start nor Update on it.
		hud.levelEffects = new GameObject("LevelEffects");
		TextMesh levelText = hud.levelEffects.AddComponent<TextMesh>();
		levelText.text = "LEVEL UP!";
		hud.levelEffects.AddComponent<textColorRandomizer>().textToColour = levelText;
		hud.levelEffects.SetActive(false);

		LevelGeneratorScript generator = new GameObject("LevelGenerator").AddComponent<LevelGeneratorScript>();
		// The planet spawn at y = -20 lies below the view's bottom edge of -17.6; the dreadnought
		// spawn at y = 16 is inside the top.
		generator.planetSpawn = Placed("PlanetSpawn", 0, -20, 15);
		generator.dreadnoughtSpawn = Placed("DreadnoughtSpawn", 0, 16, 15);
		new GameObject("StartDelay").AddComponent<StartDelayScript>();

		// Spawns go at x = -8, -4, 0, 4, 8 on y = 13, and targets at x = -6, -2, 2, 6 on y =
		// -13.5. All sit on z = 15, the depth ControlsManagerScript gives a tap.
		for (int i = 0; i < 5; i++)
			Placed("EnemySpawn" + (i + 1), -8 + 4 * i, 13, 15);
		for (int i = 0; i < 4; i++)
			Placed("EnemyTarget" + (i + 1), -6 + 4 * i, -13.5f, 15);
		// The box spans x from -20 to 20, y from -14.75 to -12.25 and z from 10 to 20, so all four
		// enemy targets lie inside it.
		Box(Placed("PlanetDamager", 0, -13.5f, 15), 40, 2.5f, 10);
		Placed("MissileSpawn", 0, -11, 15);
	}

	static void StoryLevel()
	{
		MainCamera();
		new GameObject("Story").AddComponent<StartScene1>();
	}

	static void RegisterResources()
	{
		// ControlsManagerScript finds the copy as "GameManager(Clone)" and
		// "GameManager(Clone)/LevelManager", so these root and child names must not change.
		GameObject gameManager = Prefab("GameManager");
		GameManagerScript managerScript = gameManager.AddComponent<GameManagerScript>();
		managerScript.version1 = true;
		managerScript.fastUfoCooldown = 20f;
		gameManager.AddComponent<SaveLoad>();
		Child(gameManager, "LevelManager").AddComponent<LevelManagerScript>();
		Child(gameManager, "AmmoManager").AddComponent<AmmoManagerScript>();
		Child(gameManager, "PlayerManager").AddComponent<PlayerManagerScript>();
		Child(gameManager, "ControlsManager").AddComponent<ControlsManagerScript>();
		GameObject audioManager = Child(gameManager, "AudioManager");
		AudioManagerScript audio = audioManager.AddComponent<AudioManagerScript>();
		audio.MenuMusic = Sound(audioManager, "MenuMusic");
		audio.battleMusic = Sound(audioManager, "BattleMusic");
		audio.bossBattleMusic = Sound(audioManager, "BossBattleMusic");
		audio.victoryMusic = Sound(audioManager, "VictoryMusic");
		audio.defeatMusic = Sound(audioManager, "DefeatMusic");
		audio.storyMusic = Sound(audioManager, "StoryMusic");
		audio.buttonSound = Sound(audioManager, "ButtonSound");
		audio.buttonBackSound = Sound(audioManager, "ButtonBackSound");
		audio.door_close = Sound(audioManager, "DoorClose");
		audio.door_open = Sound(audioManager, "DoorOpen");
		audio.hologramSFX = Sound(audioManager, "Hologram");
		audio.planetHit = Sound(audioManager, "PlanetHit");
		audio.levelEffect = Sound(audioManager, "LevelEffect");
		Host.RegisterResource("GameManager", gameManager);

		// The explosion is not registered; it reaches the game only through the explosionPrefab
		// fields set below.
		GameObject explosion = Prefab("Explosion");
		Box(explosion, 2, 2, 2);
		explosion.AddComponent<TimedDestructor>().lifeTime = 1f;

		// Instantiate keeps references to objects outside the copied hierarchy, so every UFO clone
		// shares this one EmpEffect prefab.
		GameObject empEffect = Prefab("EmpEffect");
		Paint(empEffect, "EmpEffect");
		// A literal 0 precedes the number, so i = 1 to 9 gives _01 to _09; a tenth would be _010.
		for (int i = 1; i <= 9; i++)
			Host.RegisterResource("BasicEnemies1/BasicEnemy1_0" + i, Ufo("BasicEnemy1_0" + i, empEffect));
		for (int i = 1; i <= 2; i++)
		{
			Host.RegisterResource("BasicEnemies2/BasicEnemy2_0" + i, Ufo("BasicEnemy2_0" + i, empEffect));
			Host.RegisterResource("AdvancedEnemies/AdvancedEnemy_0" + i, Ufo("AdvancedEnemy_0" + i, empEffect));
		}
		for (int i = 1; i <= 9; i++)
			Host.RegisterResource("Dreadnoughts/Dreadnought_0" + i, Dreadnought("Dreadnought_0" + i));
		// Backgrounds are Materials, so loading a Backgrounds/ path with typeof(GameObject) gives
		// null.
		for (int i = 1; i <= 8; i++)
		{
			GameObject planet = Prefab("Planet" + i);
			Paint(planet, "Planet" + i);
			planet.AddComponent<Rotate>().rotateAmount = new Vector3(0, 10, 0);
			Host.RegisterResource("Planets/Planet" + i, planet);
			Host.RegisterResource("Backgrounds/Background" + i, Plain("Background" + i));
		}

		GameObject enemySatellite = Prefab("EnemySatellite");
		Box(enemySatellite, 3, 1.5f, 1.5f);
		EnemySatelliteScript enemySatelliteScript = enemySatellite.AddComponent<EnemySatelliteScript>();
		// Instantiate remaps references inside the copied hierarchy, so each clone's script points
		// at its own children.
		enemySatelliteScript.rightSatellite = Child(enemySatellite, "RightSatellite", 0.5f);
		enemySatelliteScript.leftSatellite = Child(enemySatellite, "LeftSatellite", -0.5f);
		enemySatelliteScript.electricEffect = Child(enemySatellite, "ElectricEffect");
		Host.RegisterResource("SecondaryProjectiles/EnemySatellite", enemySatellite);

		GameObject shrapnel = Prefab("ClusterMissileShrapnel", "PlayerWeapon");
		Box(shrapnel, 0.4f, 0.4f, 0.4f);
		Paint(shrapnel, "Shrapnel");
		shrapnel.AddComponent<ClusterMissileShrapnelScript>().explosionPrefab = explosion;
		shrapnel.AddComponent<ReduceShrapnelColor>();
		Host.RegisterResource("SecondaryProjectiles/ClusterMissileShrapnel", shrapnel);

		GameObject deployedSatellite = Prefab("DeployedSatellite", "PlayerWeapon");
		Box(deployedSatellite, 6, 1.5f, 2);
		Child(deployedSatellite, "RightSatellite", 0.5f);
		Child(deployedSatellite, "LeftSatellite", -0.5f);
		Child(deployedSatellite, "ElectricEffect");
		SatelliteDeployScript deployScript = deployedSatellite.AddComponent<SatelliteDeployScript>();
		deployScript.satelliteDeploySpeed = 1f;
		deployScript.explosionPrefab = explosion;
		Host.RegisterResource("SecondaryProjectiles/DeployedSatellite", deployedSatellite);

		RegisterWeapons(explosion);
	}

	static GameObject Ufo(string name, GameObject empEffect)
	{
		GameObject ufo = Prefab(name);
		Box(ufo, 1.5f, 1.5f, 1.5f);
		Child(ufo, "Shield");
		Child(ufo, "Model");
		ufo.AddComponent<UfoScript>().empEffectPrefab = empEffect;
		return ufo;
	}

	static GameObject Dreadnought(string name)
	{
		GameObject ship = Prefab(name);
		Paint(ship, "Hull", "Lights");
		DreadnoughtAudio shipAudio = ship.AddComponent<DreadnoughtAudio>();
		shipAudio.audioGameObject = Sound(ship, "DreadnoughtSound");
		shipAudio.waitUntilPlayFirst = 2f;
		shipAudio.waitUntilPlayBattle = 1f;
		ship.AddComponent<test_rotate_dread>().speed = 5f;
		GameObject sphere = Child(ship, "DreadSphere");
		Box(sphere, 12, 3, 4);
		Paint(sphere, "Shield");
		DreadShield shield = sphere.AddComponent<DreadShield>();
		// The ship reference and the audio object are inside the copied hierarchy, so each clone
		// gets its own. The ShieldFlash material is outside it and is shared by all clones of this
		// prefab.
		shield.thisDreadnoughtReference = ship;
		shield.effectMaterial = Plain("ShieldFlash");
		return ship;
	}

	/// <summary>
	/// ControlsManagerScript loads each weapon from PrimaryProjectiles/ plus this name.
	/// </summary>
	static GameObject Weapon(string name)
	{
		GameObject weapon = Prefab(name, "PlayerWeapon");
		Box(weapon, 0.5f, 0.5f, 0.5f);
		Host.RegisterResource("PrimaryProjectiles/" + name, weapon);
		return weapon;
	}

	static GameObject Blast(string name, float size)
	{
		GameObject blast = Prefab(name, "PlayerWeapon");
		Box(blast, size, size, size);
		return blast;
	}

	static void RegisterWeapons(GameObject explosion)
	{
		Weapon("BasicMissile1").AddComponent<MissileScript>().explosionPrefab = explosion;
		Weapon("BasicMissile2").AddComponent<ClusterMissileScript>().explosionPrefab = explosion;

		GameObject salvo = Weapon("AdvancedMissile1");
		salvo.AddComponent<AudioSource>();
		SalvoMissileScript salvoScript = salvo.AddComponent<SalvoMissileScript>();
		salvoScript.explosionPrefab = explosion;
		salvoScript.launchSound = new AudioClip { name = "SalvoLaunch" };

		GameObject nuke = Weapon("AdvancedMissile2");
		Child(nuke, "ChildNuke");
		NukeMissileScript nukeScript = nuke.AddComponent<NukeMissileScript>();
		nukeScript.explosionPrefab = explosion;
		nukeScript.nukeBlastPrefab = Blast("NukeBlast", 4);
		nukeScript.nukeBlastPrefab.AddComponent<NukeBlastScript>();
		nukeScript.nukeBlastwavePrefab = Blast("NukeBlastwave", 2);
		nukeScript.nukeBlastwavePrefab.AddComponent<NukeBlastwaveScript>();
		nukeScript.nukeRadiationPrefab = Blast("NukeRadiation", 6);
		nukeScript.nukeRadiationPrefab.AddComponent<NukeRadiationScript>();

		EmpMissileScript empScript = Weapon("AdvancedMissile3").AddComponent<EmpMissileScript>();
		empScript.explosionPrefab = explosion;
		empScript.empBlastPrefab = Blast("EmpBlast", 2);
		empScript.empBlastPrefab.AddComponent<EmpDeployScript>();

		GameObject satellite = Weapon("SpecialMissile1");
		Child(satellite, "Satellites");
		satellite.AddComponent<SatelliteMissileScript>().explosionPrefab = explosion;

		GameObject vortexMissile = Weapon("SpecialMissile2");
		// ControlsManagerScript copies this prefab with its own rotation and never re-aims it, so
		// each vortex missile starts at -90 degrees about x.
		vortexMissile.transform.rotation = Quaternion.Euler(-90, 0, 0);
		VortexMissileScript vortexScript = vortexMissile.AddComponent<VortexMissileScript>();
		vortexScript.explosionPrefab = explosion;
		vortexScript.vortexPrefab = Blast("Vortex", 6);
		vortexScript.vortexPrefab.AddComponent<VortexDeployScript>();

		GameObject indicator = Weapon("NormalMissileIndicator");
		// Weapon has already registered this object, so this changes the registered prefab. It is
		// the only one of the eight left Untagged.
		indicator.tag = "Untagged";
		indicator.AddComponent<NormalIndicatorScript>();
	}
}
