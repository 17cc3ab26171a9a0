/*
 * Runs the briefing screen shown before a mission. It makes sure the GameManager object exists,
 * plays door, selector and hologram animations by swapping textures in coroutines, and lets the
 * player pick one basic, one alternative and one special weapon from those unlocked in
 * playerScript.ammoList. Each frame, Update reads state from the managers: saved choices, threat
 * level, unlock counts and medal totals. It also starts animations when flags such as openDoors or
 * closeDoors are set. OnGUI draws everything and handles clicks. Play sends the selection to
 * AmmoManagerScript, closes the doors and loads scene 2 after three seconds; Back closes them and
 * loads scene 0.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Each animation uses a set of bools: a request flag (openDoors, closeDoors), an in-progress flag
/// the coroutine sets itself, and a result flag (doorsAreOpen, hologramOn). Update checks all
/// three, so each animation starts once and is not restarted every frame.
/// </summary>
public class Briefing : MonoBehaviour {
	
	/// <summary>
	/// Basic weapon choices. manager.currentWeapon1 stores missile as 1 and cluster as 2, and
	/// Update reads that code back while isFirst holds.
	/// </summary>
	public enum selectedBasicWeapon{
		missile,
		cluster,
	};
	/// <summary>
	/// Starts on missile, then Update overwrites it from manager.currentWeapon1 during the first
	/// frames.
	/// </summary>
	public selectedBasicWeapon basicWeaponSelected = selectedBasicWeapon.missile;
	
	/// <summary>
	/// Alternative weapon choices. In manager.currentWeapon2 they are stored as salvo 1, emp 2,
	/// nuke 3, which is not the order of the members here. The slot counter uses the same numbers.
	/// </summary>
	public enum selectedAltWeapon{
		emp,
		nuke,
		salvo,
	};
	public selectedAltWeapon altWeaponSelected = selectedAltWeapon.salvo;
	
	public enum selectedSpecWeapon{
		satellite,
		blackHole,
		defence,
	};
	/// <summary>
	/// Because a C# enum field defaults to zero, this starts at satellite, the first member, unless
	/// Update restores another choice.
	/// </summary>
	public selectedSpecWeapon specWeaponSelected;
	
	public GameObject gameManager2;
	
	public GameObject gameManagerInstantiate;
	
	/// <summary>
	/// Found by name in Start. The AmmoManager, PlayerManager, LevelManager and ControlsManager
	/// children are looked up by path under "GameManager(Clone)", so those child names must match
	/// exactly.
	/// </summary>
	public GameObject GManager;
	public GameManagerScript manager;
	
	public GameObject ammoManager;
	public AmmoManagerScript ammoScript;
	
	public GameObject playerManager;
	public PlayerManagerScript playerScript;
	
	public GameObject levelManager;
	public LevelManagerScript levelScript;
	
	public GameObject controlsManager;
	public ControlsManagerScript controlsScript;
	
	/// <summary>
	/// Looked up at the scene root, not under the GameManager clone, so a separate object with
	/// exactly this name must exist. Sounds are requested by setting its public bool flags.
	/// </summary>
	public GameObject AManager;
	public AudioManagerScript audioManager;
	
	
	/// <summary>
	/// Copied from manager.currentDifficultyInt every frame. The values 0 to 5 choose the colour of
	/// the threat text.
	/// </summary>
	public int threatLevel;
	/// <summary>
	/// Unlocked weapons per slot, recomputed each Update from playerScript.ammoList. Shown as the
	/// right half of the "n/count" box in each slot.
	/// </summary>
	public int basicWeaponsCount;
	public int altWeaponsCount;
	public int specWeaponsCount;
	
	/// <summary>
	/// Frame sequences for the rotating weapon picture. A RotateWeapons coroutine steps through one
	/// of these arrays per pass.
	/// </summary>
	public Texture2D[] missileTex;
	public Texture2D[] clusterTex;
	
	public Texture2D[] empTex;
	public Texture2D[] nukeTex;
	public Texture2D[] salvoTex;
	
	public Texture2D[] satelliteTex;
	public Texture2D[] blackHoleTex;
	public Texture2D[] defTex;
	
	public string b1AvailableString;
	public string b2AvailableString;
	public string a1AvailableString;
	public string a2AvailableString;
	public string a3AvailableString;
	public string s1AvailableString;
	public string s2AvailableString;
	public string s3AvailableString;
	
	public string weaponNames;
	/// <summary>
	/// Uses the same index order as playerScript.ammoList and ammoSelection: 0 missile, 1 cluster,
	/// 2 salvo, 3 nuke, 4 emp, 5 satellite, 6 black hole, 7 defence. The selector buttons copy one
	/// entry into weaponNames.
	/// </summary>
	string[] weaponNamesAll = new string[] {
		"Missile",
		"Cluster",
		"Salvo",
		"Nuke",
		"EMP",
		"Satellite",
		"Black Hole",
		"Defence",
	};
	
	/// <summary>
	/// True from Start until the first opening animation finishes. While it holds, Update keeps
	/// restoring the saved selections from the manager and makes sure the initial opening is
	/// started.
	/// </summary>
	bool isFirst;
	
	/// <summary>
	/// Set by the initial opening coroutine as soon as it starts. This keeps Update from starting a
	/// second copy on the following frames.
	/// </summary>
	bool firstOpen;
	
	/// <summary>
	/// Declared true, but Start sets it false, so the first frames treat the doors as closed. The
	/// open and close guards in Update depend on this value.
	/// </summary>
	bool doorsAreOpen = true;
	/// <summary>
	/// Request flags. Something sets one to ask for an animation, and the matching coroutine clears
	/// it when done. The Back and Play buttons set closeDoors.
	/// </summary>
	public bool openDoors;
	public bool closeDoors;
	
	/// <summary>
	/// doorTextures is played backwards to open and forwards to close. When manager.version1 is
	/// true, the "2" arrays and backgroundDoors2 are used instead.
	/// </summary>
	public Texture2D[] doorTextures;
	public Texture2D[] doorInitTextures;
	public Texture2D[] doorTextures2;
	public Texture2D[] doorInitTextures2;
	/// <summary>
	/// Seconds between frames, shared by every frame-swapping coroutine here. A full animation
	/// lasts this value times the frame count: for example, 0.05 with 20 frames gives one second.
	/// </summary>
	public float doorTimer;
	
	bool isOpening;
	bool isClosing;
	/// <summary>
	/// Set when a scene switch starts and never cleared here. It keeps a second Back or Play click
	/// from starting another switch before the scene loads.
	/// </summary>
	bool isSwitching;
	
	
	/// <summary>
	/// Start sets showWeapons true and showPlayer false, and the centre button flips both. So
	/// exactly one of the two panels is drawn at a time.
	/// </summary>
	public bool showWeapons;
	public bool showPlayer;
	
	bool bringWeaponsSelectorDown;
	bool isLoweringSelector;
	/// <summary>
	/// Becomes true on the first Update where showWeapons holds. The selector then jumps straight
	/// to its first frame.
	/// </summary>
	bool selectorDown;
	/// <summary>
	/// Controls whether the hologram box is drawn, and makes Update start InsertHologram.
	/// hologramOn is set when that animation ends, and it controls the weapon and stats panels.
	/// </summary>
	bool okToShowHologram;
	bool insertingHologram;
	bool hologramOn;
	
	public Texture2D[] weaponsSelector;
	public Texture2D[] hologram;
	public Texture2D[] hologramBackground;
	
	/// <summary>
	/// The picture starts shown and the text hidden, and clicks always toggle both together. So
	/// each slot shows either its picture or its description, never both.
	/// </summary>
	bool showWeapon1Picture = true;
	bool showWeapon2Picture = true;
	bool showWeapon3Picture = true;
	
	bool showWeapon1Text;
	bool showWeapon2Text;
	bool showWeapon3Text;
	
	bool showBasic;
	bool showAlt;
	bool showSpec;
	
	/// <summary>
	/// Per-slot flags (b basic, a alternative, s special). OnGUI sets one per slot from the current
	/// choice, but only if that weapon is unlocked in playerScript.ammoList. FormatAmmoSelection
	/// copies them into ammoSelection.
	/// </summary>
	public bool b1;
	public bool b2;
	public bool a1;
	public bool a2;
	public bool a3;
	public bool s1;
	public bool s2;
	public bool s3;
	
	/// <summary>
	/// Eight entries in ammoList order. Allocated in Start and filled by FormatAmmoSelection just
	/// before SendAmmoSelection counts it.
	/// </summary>
	public bool[] ammoSelection;

	
	//styles
	
	public GUIStyle backgroundDoors;
	public GUIStyle backgroundDoors2;
	public GUIStyle button;
	public GUIStyle background;
	public GUIStyle ButtonLActive;
	public GUIStyle ButtonLInactive;
	public GUIStyle ButtonCActive;
	public GUIStyle ButtonCInactive;
	public GUIStyle ButtonRActive;
	public GUIStyle ButtonRInactive;
	public GUIStyle mCooldown;
	public GUIStyle rCooldown;
	public GUIStyle weaponSelector;
	public GUIStyle hologramBox;
	public GUIStyle playertext;
	public GUIStyle playerStats;
	
	public GUIStyle basic1;
	public GUIStyle basic2;
	public GUIStyle alt1;
	public GUIStyle alt2;
	public GUIStyle alt3;
	public GUIStyle spec1;
	public GUIStyle spec2;
	public GUIStyle spec3;
	
	public GUIStyle basic1sel;
	public GUIStyle basic2sel;
	public GUIStyle alt1sel;
	public GUIStyle alt2sel;
	public GUIStyle alt3sel;
	public GUIStyle spec1sel;
	public GUIStyle spec2sel;
	public GUIStyle spec3sel;
	
	public GUIStyle weaponSelectButtonL;
	public GUIStyle weaponSelectButtonR;
	
	public GUIStyle weaponRotateBox;
	public GUIStyle weaponRotateBox2;
	public GUIStyle weaponRotateBox3;
	
	/// <summary>
	/// True while a RotateWeapons loop runs. OnGUI starts the next pass only after the previous one
	/// ends, so the picture cycles forever and a new choice appears once the current pass finishes.
	/// </summary>
	bool isRotatingWeapon;
	bool isRotatingWeapon2;
	bool isRotatingWeapon3;
	
	public GUIStyle weaponRotateFrame;
	public GUIStyle weaponInfoBox;
	
	public GUIStyle weaponSlotBox;
	public GUIStyle playButton;
	public GUIStyle backButton;
	public GUIStyle selectWeaponsOrPlayerButton;
	
	public GUIStyle infobox;
	
	public GUIStyle numberBox1;
	public GUIStyle numberBox2;
	public GUIStyle numberBox3;
	/// <summary>
	/// Number shown in the slot counter and set in OnGUI. Basic: missile 1, cluster 2. Alternative:
	/// salvo 1, emp 2, nuke 3. Special: satellite 1, black hole 2, defence 3.
	/// </summary>
	int basicWeaponNumber;
	int altWeaponNumber;
	int specWeaponNumber;
	
	public GUIStyle empty;
	public GUIStyle slayerA;
	public GUIStyle slayerB;
	public GUIStyle slayerC;
	public GUIStyle survivorA;
	public GUIStyle survivorB;
	public GUIStyle survivorC;
	public GUIStyle speedA;
	public GUIStyle speedB;
	public GUIStyle speedC;
	public GUIStyle achText;
	public GUIStyle threatBox;
	
	public GUIStyle NAtext;
	
	public GUIStyle statsWeapon;
	public GUIStyle statsWeapontxt;
	
	public GUIStyle statsSideL;
	public GUIStyle statsSideR;
	
	//achievements
	
	public int totalMedals;
	/// <summary>
	/// Gold, silver and bronze added together for each category, recomputed each Update.
	/// </summary>
	int slayerMedallionCount;
	int protectorMedallionCount;
	int skillMedallionCount;
	
	/// <summary>
	/// Copies of the playerScript medal counters, refreshed each Update.
	/// </summary>
	public int achievementSlayerCount;
	public int achievementSlayerCountSilver;
	public int achievementSlayerCountBronze;
	
	public int achievementProtectorCount;
	public int achievementProtectorCountSilver;
	public int achievementProtectorCountBronze;
	
	public int achievementSkilledCount;
	public int achievementSkilledCountSilver;
	public int achievementSkilledCountBronze;
	
	/// <summary>
	/// Rank text and comment, chosen in OnGUI from manager.playerTitle and totalMedals.
	/// </summary>
	public string morrisRenown;
	public string morrisAnalysis;
	
	int medalBias;
	int medalAnalysis;
	
	
	public string testString = "THE QUICK BROWN FOX JUMPED OVER THE LAZY DOG'S BACK 1234567890";
	

	/// <summary>
	/// Awake runs before every Start, so the GameManager clone exists by the time this script and
	/// others look it up. Instantiate names the copy "GameManager(Clone)", the exact name searched
	/// here and in Start. If that object is already present, nothing is created.
	/// </summary>
	void Awake()
	{
		if(GameObject.Find("GameManager(Clone)")==null)
		{
			gameManager2 = (GameObject)Resources.Load("GameManager", typeof(GameObject));
			gameManagerInstantiate = Instantiate(gameManager2, new Vector3(0,0,0), Quaternion.identity) as GameObject;
		}
	}

	/// <summary>
	/// GameObject.Find returns null for a missing object, and the GetComponent call after it would
	/// then throw, so the scene must provide every object named here. The last lines set the
	/// starting screen: doors closed, weapons panel shown, and isFirst set so Update opens the
	/// doors.
	/// </summary>
	void Start () 
	{
		GManager = GameObject.Find ("GameManager(Clone)");
		manager = GManager.GetComponent<GameManagerScript>();
		
		ammoManager = GameObject.Find ("GameManager(Clone)/AmmoManager");
		ammoScript = ammoManager.GetComponent<AmmoManagerScript>();
		
		playerManager = GameObject.Find ("GameManager(Clone)/PlayerManager");
		playerScript = playerManager.GetComponent<PlayerManagerScript>();
		
		levelManager = GameObject.Find ("GameManager(Clone)/LevelManager");
		levelScript = levelManager.GetComponent<LevelManagerScript>();
		
		controlsManager = GameObject.Find ("GameManager(Clone)/ControlsManager");
		controlsScript = controlsManager.GetComponent<ControlsManagerScript>();
		
		AManager = GameObject.Find ("AudioManager");
		audioManager = AManager.GetComponent<AudioManagerScript>();

		
		ammoSelection = new bool[8];
		
		doorsAreOpen = false;
		showWeapons = true;
		showPlayer = false;
		
		isFirst = true;
		
		// The displayed weapon name starts as the missile entry.
		weaponNames = weaponNamesAll[0];
	}
	
	
	
	
	/// <summary>
	/// Opening played once on entry. It shows doorInitTextures from last to first, sets the audio
	/// manager's opening flag, then marks the doors open and clears isFirst, which ends Update's
	/// first-frames block. StartCoroutine runs the body up to the first yield at once, so firstOpen
	/// is already true when Update continues.
	/// </summary>
	public IEnumerator OpenDoorsInit()
	{
		firstOpen = true;
		audioManager.opendoors = true;
		// Counts down: with 10 frames it shows index 9 first and index 0 last, one frame per
		// doorTimer seconds. An empty array skips straight to the final flags.
		for(int i=(doorInitTextures.Length-1);i>-1;i--)
		{
			backgroundDoors.normal.background = doorInitTextures[i];
			yield return new WaitForSeconds(doorTimer);	
		}
		
		openDoors = false;
		doorsAreOpen = true;
		firstOpen = false;
		isFirst = false;
	}
	
	/// <summary>
	/// Same as OpenDoorsInit, but for the version1 door set: backgroundDoors2 and
	/// doorInitTextures2.
	/// </summary>
	public IEnumerator OpenDoorsInit2()
	{
		firstOpen = true;
		audioManager.opendoors = true;
		for(int i=(doorInitTextures2.Length-1);i>-1;i--)
		{
			backgroundDoors2.normal.background = doorInitTextures2[i];
			yield return new WaitForSeconds(doorTimer);	
		}
		
		openDoors = false;
		doorsAreOpen = true;
		firstOpen = false;
		isFirst = false;
	}
	
	
	
	
	/// <summary>
	/// Reopens the doors by playing doorTextures backwards, so the last closing frame is the first
	/// opening frame. Clearing openDoors uses up the request, and isOpening keeps Update from
	/// starting a second copy. No sound flag is set here, unlike the initial opening.
	/// </summary>
	public IEnumerator OpenDoors()
	{
		isOpening = true;
		
		for(int i=(doorTextures.Length-1);i>-1;i--)
		{
			backgroundDoors.normal.background = doorTextures[i];

			yield return new WaitForSeconds(doorTimer);	
		}
		
		openDoors = false;
		doorsAreOpen = true;
		isOpening = false;
	}
	
	/// <summary>
	/// The version1 form of OpenDoors, using doorTextures2 and backgroundDoors2.
	/// </summary>
	public IEnumerator OpenDoors2()
	{
		isOpening = true;
	
		for(int i=(doorTextures2.Length-1);i>-1;i--)
		{
			backgroundDoors2.normal.background = doorTextures2[i];

			yield return new WaitForSeconds(doorTimer);	
		}
		openDoors = false;
		doorsAreOpen = true;
		isOpening = false;
	}
	
	
	
	

	
	/// <summary>
	/// Plays doorTextures forwards and ends on the last frame, which OpenDoors shows first. Setting
	/// doorsAreOpen false at the end lets a later openDoors request run again. The sound flag is
	/// set before the first frame.
	/// </summary>
	public IEnumerator CloseDoors()
	{
		isClosing = true;
		audioManager.closedoors = true;
		
		for(int i=0;i<doorTextures.Length;i++)
		{
			backgroundDoors.normal.background = doorTextures[i];
			
			yield return new WaitForSeconds(doorTimer);	
		}
		
		doorsAreOpen = false;
		closeDoors = false;
		isClosing = false;
	}
	
	/// <summary>
	/// The version1 form of CloseDoors, using doorTextures2 and backgroundDoors2.
	/// </summary>
	public IEnumerator CloseDoors2()
	{
		isClosing = true;
		audioManager.closedoors = true;
		
		for(int i=0;i<doorTextures2.Length;i++)
		{
			backgroundDoors2.normal.background = doorTextures2[i];
			
			yield return new WaitForSeconds(doorTimer);	
		}
		
		doorsAreOpen = false;
		closeDoors = false;
		isClosing = false;
	}
	
	
	
	
	
	/// <summary>
	/// The three-second wait runs alongside the CloseDoors animation requested by the same click.
	/// The manager state is then set to play and scene index 2 is loaded.
	/// </summary>
	public IEnumerator switchScene()
	{
		isSwitching = true;
		
		yield return new WaitForSeconds(3);
		
		manager.currentState = GameManagerScript.gameState.play;
		
		Application.LoadLevel(2);
	}
	
	/// <summary>
	/// Same wait as switchScene, but it sets the manager back to inMenu and loads scene index 0.
	/// </summary>
	public IEnumerator switchSceneBack()
	{
		isSwitching = true;
		
		yield return new WaitForSeconds(3);
		
		manager.currentState = GameManagerScript.gameState.inMenu;
		
		Application.LoadLevel(0);
	}
	
	
	
	
	
	/// <summary>
	/// Steps weaponSelector through every weaponsSelector frame, then marks the selector lowered
	/// and allows the hologram. Update can instead show frame 0 directly when showWeapons holds,
	/// which sets the same two flags.
	/// </summary>
	public IEnumerator LowerGunSelector()
	{
		isLoweringSelector = true;
		
		for(int i=0;i<weaponsSelector.Length;i++)
		{
			weaponSelector.normal.background = weaponsSelector[i];
			
			yield return new WaitForSeconds(doorTimer);
		}
		isLoweringSelector = false;
		selectorDown = true;
		okToShowHologram = true;
		
		
	}
	
	/// <summary>
	/// Plays the hologram frames once and sets hologramOn at the end. Only then are the weapon and
	/// player panels drawn. The audio flag is set first, so the sound starts with the animation.
	/// </summary>
	public IEnumerator InsertHologram()
	{
		insertingHologram = true;
		audioManager.holoIn = true;
		for(int i=0;i<hologram.Length;i++)
		{
			hologramBox.normal.background = hologram[i];
			
			yield return new WaitForSeconds(doorTimer);	
		}
		insertingHologram = false;
		hologramOn = true;
	}
	
	
	
	/// <summary>
	/// One pass over the given frames for the basic slot picture. OnGUI restarts it with the
	/// current weapon's array each time it ends, which makes the picture loop. The array is fixed
	/// for the whole pass, so a change of choice shows only after the pass ends.
	/// </summary>
	public IEnumerator RotateWeapons(Texture2D[] weapons)
	{
		isRotatingWeapon = true;
		
		for(int i=0;i<weapons.Length;i++)
		{
			weaponRotateBox.normal.background = weapons[i];
			
			yield return new WaitForSeconds(doorTimer);	
		}
		isRotatingWeapon = false;
	}
	
	/// <summary>
	/// Same looping pass, but for the alternative slot picture.
	/// </summary>
	public IEnumerator RotateWeapons2(Texture2D[] weapons2)
	{
		isRotatingWeapon2 = true;
		
		for(int i=0;i<weapons2.Length;i++)
		{
			weaponRotateBox2.normal.background = weapons2[i];
			
			yield return new WaitForSeconds(doorTimer);	
		}
		isRotatingWeapon2 = false;
	}
	
	/// <summary>
	/// Same looping pass, but for the special slot picture.
	/// </summary>
	public IEnumerator RotateWeapons3(Texture2D[] weapons3)
	{
		isRotatingWeapon3 = true;
		
		for(int i=0;i<weapons3.Length;i++)
		{
			weaponRotateBox3.normal.background = weapons3[i];
			
			yield return new WaitForSeconds(doorTimer);	
		}
		isRotatingWeapon3 = false;
	}
	
	
	
	
	/// <summary>
	/// Per-frame sync from the managers. It restores saved choices while isFirst holds, starts
	/// coroutines from the request flags, then refreshes the threat colour, unlock counts and medal
	/// totals. These branches only start coroutines; all drawing happens in OnGUI.
	/// </summary>
	void Update () 
	{
		
		if(isFirst)
		{
			// Any code other than 1 or 2 leaves the current value unchanged.
			if(manager.currentWeapon1 == 1)
			{
				basicWeaponSelected = selectedBasicWeapon.missile;
			}
			if(manager.currentWeapon1 == 2)
			{
				basicWeaponSelected = selectedBasicWeapon.cluster;
			}
			
			if(manager.currentWeapon2 == 1)
			{
				altWeaponSelected = selectedAltWeapon.salvo;
			}
			if(manager.currentWeapon2 == 2)
			{
				altWeaponSelected = selectedAltWeapon.emp;
			}
			if(manager.currentWeapon2 == 3)
			{
				altWeaponSelected = selectedAltWeapon.nuke;
			}
			
			// The special choice is restored only at playerTier 4 or above. Below that,
			// specWeaponSelected keeps its default, satellite.
			if(manager.playerTier >= 4)
			{
				if(manager.currentWeapon3 == 1)
				{
					specWeaponSelected = selectedSpecWeapon.satellite;
				}
				if(manager.currentWeapon3 == 2)
				{
					specWeaponSelected = selectedSpecWeapon.blackHole;
				}
			}
			
			// The coroutine sets firstOpen itself, so this starts once even though isFirst stays
			// true for the whole animation.
			if(!firstOpen)
			{
				if(!manager.version1)
				{
					StartCoroutine(OpenDoorsInit());
				}
				if(manager.version1)
				{
					StartCoroutine(OpenDoorsInit2());
				}
			}
			
		}
		
		
		// Skips the LowerGunSelector animation by showing frame 0 right away. Setting
		// okToShowHologram here triggers the hologram insert below on this same frame.
		if(showWeapons && !selectorDown)
		{
			weaponSelector.normal.background = weaponsSelector[0];
			okToShowHologram = true;
			selectorDown = true;
		}
		
		// InsertHologram sets insertingHologram before its first yield, so only one copy is
		// started.
		if(okToShowHologram && !hologramOn && !insertingHologram)
		{
			StartCoroutine(InsertHologram());
		}
		
		
		// Runs only when the doors are closed and no opening is under way. If openDoors is set
		// while the doors are open, the flag stays set until a later close lets this branch run.
		if(openDoors && !isOpening && !doorsAreOpen)
		{
			if(!manager.version1)
			{
				StartCoroutine(OpenDoors());
			}
			if(manager.version1)
			{
				StartCoroutine(OpenDoors2());
			}
		}
		
		// The mirror guard: closing starts only from the open state. A close requested during the
		// initial opening waits until doorsAreOpen becomes true, then runs.
		if(closeDoors && !isClosing && doorsAreOpen)
		{
			if(!manager.version1)
			{
				StartCoroutine(CloseDoors());
			}

			if(manager.version1)
			{
				StartCoroutine(CloseDoors2());
			}
		}
		
		
		
		
		threatLevel = manager.currentDifficultyInt;
		
		
		// Each value from 0 to 5 maps to one colour. Any other value keeps whatever colour the
		// style already has.
		if(threatLevel == 0)
		{
			threatBox.normal.textColor = Color.grey;
		}
		if(threatLevel == 1)
		{
			threatBox.normal.textColor = Color.white;
		}
		if(threatLevel == 2)
		{
			threatBox.normal.textColor = Color.blue;
		}
		if(threatLevel == 3)
		{
			threatBox.normal.textColor = Color.black;
		}
		if(threatLevel == 4)
		{
			threatBox.normal.textColor = Color.magenta;
		}
		if(threatLevel == 5)
		{
			threatBox.normal.textColor = Color.red;
		}
		
		// ammoList[1] is the cluster unlock. The count never drops below 1.
		if(!playerScript.ammoList[1])
		{
			basicWeaponsCount = 1;
		}
		if(playerScript.ammoList[1])
		{
			basicWeaponsCount = 2;
		}
		
		// 1 with neither flag set, 2 once ammoList[4] (emp) is set, and 3 whenever ammoList[3]
		// (nuke) is set, with or without emp. When only nuke is set, the first branch gives 1 and
		// the third then overwrites it with 3.
		if(!playerScript.ammoList[4])
		{
			altWeaponsCount = 1;
		}
		if(playerScript.ammoList[4] && !playerScript.ammoList[3])
		{
			altWeaponsCount = 2;
		}
		if(playerScript.ammoList[3])
		{
			altWeaponsCount = 3;
		}
		
		// ammoList[6] is the black hole unlock, so the special count is 1 or 2.
		if(!playerScript.ammoList[6])
		{
			specWeaponsCount = 1;
		}
		if(playerScript.ammoList[6])
		{
			specWeaponsCount = 2;
		}
		
		
		// Adds all nine medal counters (three categories times three grades). OnGUI uses the total
		// in the stats text and to pick the renown text.
		totalMedals = playerScript.achievementProtectorCount + playerScript.achievementProtectorCountSilver + playerScript.achievementProtectorCountBronze + playerScript.achievementSkilledCount + playerScript.achievementSkilledCountSilver + playerScript.achievementSkilledCountBronze + playerScript.achievementSlayerCount + playerScript.achievementSlayerCountSilver + playerScript.achievementSlayerCountBronze;
		
		achievementSlayerCount = playerScript.achievementSlayerCount;
		achievementSlayerCountSilver = playerScript.achievementSlayerCountSilver;
		achievementSlayerCountBronze = playerScript.achievementSlayerCountBronze;
		
		achievementProtectorCount = playerScript.achievementProtectorCount;
		achievementProtectorCountSilver = playerScript.achievementProtectorCountSilver;
		achievementProtectorCountBronze = playerScript.achievementProtectorCountBronze;
		
		achievementSkilledCount = playerScript.achievementSkilledCount;
		achievementSkilledCountSilver = playerScript.achievementSkilledCountSilver;
		achievementSkilledCountBronze = playerScript.achievementSkilledCountBronze;
		

		
		// The same counters, added per category.
		slayerMedallionCount = playerScript.achievementSlayerCount + playerScript.achievementSlayerCountSilver + playerScript.achievementSlayerCountBronze;
		protectorMedallionCount = playerScript.achievementProtectorCount + playerScript.achievementProtectorCountSilver + playerScript.achievementProtectorCountBronze;
		skillMedallionCount = playerScript.achievementSkilledCount + playerScript.achievementSkilledCountSilver + playerScript.achievementSkilledCountBronze;
		
		
	}
	
	/// <summary>
	/// IMGUI draws in call order, so later boxes cover earlier ones. The door box is drawn last and
	/// covers the whole screen until its frames show the doors open. Rects inside a BeginGroup are
	/// measured from that group's top-left corner.
	/// </summary>
	void OnGUI()
	{
		
		GUI.BeginGroup(new Rect(0, 0, 800, 1280));
		
		GUI.EndGroup();
		
		// Control bar anchored to the bottom centre. On a screen 1280 pixels wide, its left edge
		// is at 240 and its top at Screen.height minus 171.
		GUI.BeginGroup(new Rect(Screen.width/2-400, Screen.height-171, 800, 171));
		GUI.Box(new Rect(0,0,800,171), string.Empty, background);
		
		GUI.Box(new Rect(324,11,152,56), string.Empty, mCooldown);
		GUI.Box(new Rect(560,12,157,58), string.Empty, rCooldown);
		
		
		// The click sound plays on every press. isSwitching makes further clicks do nothing once a
		// switch has started.
		if(GUI.Button(new Rect(93,26,124,109), string.Empty, backButton))
		{
			audioManager.pressButton = true;
			
			if(!isSwitching)
			{
				closeDoors = true;
				StartCoroutine(switchSceneBack());
			}
			
		}
		
		if(GUI.Button(new Rect(357,41,87,81), string.Empty, selectWeaponsOrPlayerButton))
		{
			audioManager.pressButton = true;
			
			showWeapons = !showWeapons;
			showPlayer = !showPlayer;
		}
		
		// Play copies the per-slot flags into ammoSelection and passes them to SendAmmoSelection.
		// The new run starts only if that check passes and exactly one basic flag is set.
		// SendAmmoSelection has already handed the selection to the ammo manager before the
		// basic-weapon test runs.
		if(GUI.Button(new Rect(583,26,123,111), string.Empty, playButton))
		{
			audioManager.pressButton = true;
			
			FormatAmmoSelection();
			
			if(SendAmmoSelection())
			{
				
				// True only when exactly one of b1 and b2 is set. It is false when neither is set
				// (the chosen basic weapon is locked) or when both are.
				if(b1 && !b2 || !b1 && b2)
				{
					levelScript.newGameStart = true;
					
					controlsScript.ResetIndicatorMarkers();
					
					if(b1 && !b2)
					{
						// Passes finalInventory entry 0 or 1 to match the chosen basic weapon.
						// AmmoManagerScript decides what that entry holds.
						controlsScript.DetermineStartingMissile(ammoScript.finalInventory[0]);
					}
					else if(!b1 && b2)
					{
						controlsScript.DetermineStartingMissile(ammoScript.finalInventory[1]);
					}
					
					if(!isSwitching)
					{
						closeDoors = true;
						StartCoroutine(switchScene());
					}
				}
				
			}
			
			
		}
		
		GUI.EndGroup();
		
		
		//show all weapons
		
		GUI.BeginGroup(new Rect((Screen.width/2)-400, 0, 800, 210));
			
		// The selector strip across the top of the screen. Its texture is set by Update or
		// LowerGunSelector.
		GUI.Box(new Rect(0,0,800,211), string.Empty, weaponSelector);
		
		GUI.EndGroup();
		
		
		
		
		
		
		
		// This group starts 50 pixels down, and the hologram box inside it is offset another 25.
		GUI.BeginGroup(new Rect((Screen.width/2)-390, 50, 780, 1080));
			
		if(okToShowHologram)
		{
			GUI.Box(new Rect(0,25,780,1080), string.Empty, hologramBox);
		}
			
		GUI.EndGroup();
		
				
		
		
		
		
		
		if(showWeapons)
		{
			// Weapon slots appear only after the hologram animation has finished.
			if(hologramOn)
			{
					//basic 
					
				GUI.BeginGroup(new Rect((Screen.width/2)-375, 260, 750, 250), string.Empty, weaponSlotBox);
				
				// An invisible button over the picture area that does the same as the info button:
				// either one flips between picture and description.
				if(GUI.Button(new Rect(157,15,436,220), string.Empty, empty))
				{
					showWeapon1Picture = !showWeapon1Picture;
					showWeapon1Text = !showWeapon1Text;
				}
				
				if(GUI.Button(new Rect(30,10,70,30), "info", infobox))
				{
					showWeapon1Picture = !showWeapon1Picture;
					showWeapon1Text = !showWeapon1Text;
				}
				
				// A counter such as "2/3": the chosen weapon's number, then how many weapons in
				// this slot are unlocked.
				GUI.Box(new Rect(640,10,70,30), basicWeaponNumber+"/"+basicWeaponsCount, infobox);
				
				
				if(showWeapon1Picture)
				{
					GUI.Box(new Rect(157,15,436,220), string.Empty, weaponRotateFrame);
					GUI.Box(new Rect(157,30,433,200), string.Empty, weaponRotateBox);
				}
				
				if(showWeapon1Text)
				{
					if(basicWeaponSelected == selectedBasicWeapon.missile)
					{
						GUI.Box(new Rect(157,15,436,220), "MISSILE\n\nThis is your basic weapon against all types of enemies\nBlast away by aiming on screen.\nYou can shoot maximum of 3 missiles simultaneously.", weaponRotateFrame);
					}
					if(basicWeaponSelected == selectedBasicWeapon.cluster)
					{
						GUI.Box(new Rect(157,15,436,220), "CLUSTER MISSILE\n\nAdvanced version of the basic stuff\nScatters into a multitude of smaller ammo when reaching target.\nYou can shoot maximum of 3 missiles simultaneously.", weaponRotateFrame);
					}
				}
				
				// With two basic weapons, left and right both toggle between missile and cluster.
				// Nothing changes until ammoList[1] unlocks cluster. Each choice is written to
				// manager.currentWeapon1, so Update can restore it later.
				if(GUI.Button(new Rect(5,50,147,177), string.Empty, weaponSelectButtonL))
				{
					audioManager.pressButton = true;
					
					if(playerScript.ammoList[1])
					{
						switch(basicWeaponSelected)
						{
							case selectedBasicWeapon.missile:
								basicWeaponSelected = selectedBasicWeapon.cluster;
								weaponNames = weaponNamesAll[1];
								
								manager.currentWeapon1 = 2;
							break;
							case selectedBasicWeapon.cluster:
								basicWeaponSelected = selectedBasicWeapon.missile;
								weaponNames = weaponNamesAll[0];
								manager.currentWeapon1 = 1;
							break;
						}
					}
				}
				
				if(GUI.Button(new Rect(603,50,147,177), string.Empty, weaponSelectButtonR))
				{
					audioManager.pressButton = true;
					
					if(playerScript.ammoList[1])
					{
						switch(basicWeaponSelected)
						{
							case selectedBasicWeapon.missile:
								weaponNames = weaponNamesAll[1];
								basicWeaponSelected = selectedBasicWeapon.cluster;
								manager.currentWeapon1 = 2;
							break;
							case selectedBasicWeapon.cluster:
								weaponNames = weaponNamesAll[0];
								basicWeaponSelected = selectedBasicWeapon.missile;
								manager.currentWeapon1 = 1;
							break;
						}
						
					}
				}
				

				
				GUI.EndGroup();
				

				
				//alternative
				
				GUI.BeginGroup(new Rect((Screen.width/2)-375, 510, 750, 250), string.Empty, weaponSlotBox);
				
				if(GUI.Button(new Rect(157,15,436,220), string.Empty, empty))
				{
					showWeapon2Picture = !showWeapon2Picture;
					showWeapon2Text = !showWeapon2Text;
				}
				
				if(GUI.Button(new Rect(30,10,70,30), "info", infobox))
				{
					showWeapon2Picture = !showWeapon2Picture;
					showWeapon2Text = !showWeapon2Text;
				}
				
				if(showWeapon2Picture)
				{
					GUI.Box(new Rect(157,15,436,220), string.Empty, weaponRotateFrame);
					GUI.Box(new Rect(157,30,433,200), string.Empty, weaponRotateBox2);
				}

				
				GUI.Box(new Rect(640,10,70,30), altWeaponNumber+"/"+altWeaponsCount, infobox);
				
				if(showWeapon2Text)
				{
					if(altWeaponSelected == selectedAltWeapon.emp)
					{
						GUI.Box(new Rect(157,15,436,220), "EMP BOMB\n\nThis bomb will fly at a targeted location and explode into an emp pulse\nIt will stop all affected enemies for a short while. Then you can blast them into oblivion!", weaponRotateFrame);
					}
					if(altWeaponSelected == selectedAltWeapon.nuke)
					{
						GUI.Box(new Rect(157,15,436,220), "NUKE MISSILE\n\nPretty self-explanatory effect.\nShoot by aiming on screen and see the havoc it leaves behind!\n", weaponRotateFrame);
					}
					if(altWeaponSelected == selectedAltWeapon.salvo)
					{
						GUI.Box(new Rect(157,15,436,220), "SALVO MISSILES\n\nJust press the launch-button and a salvo of missiles will start flying towards the enemy.\nWho aims these things?", weaponRotateFrame);
					}
				}
				
				// With all three unlocked, left cycles salvo to nuke to emp and back to salvo.
				// With emp but not nuke, it toggles salvo and emp. The two ifs need opposite
				// values of ammoList[3], so at most one runs per click. With salvo alone, nothing
				// changes.
				if(GUI.Button(new Rect(5,50,147,177), string.Empty, weaponSelectButtonL))
				{
					audioManager.pressButton = true;
					
					if(playerScript.ammoList[2] && playerScript.ammoList[3] && playerScript.ammoList[4])
					{
						switch(altWeaponSelected)
						{
							case selectedAltWeapon.salvo:
								weaponNames = weaponNamesAll[3];
								altWeaponSelected = selectedAltWeapon.nuke;
								manager.currentWeapon2 = 3;
							break;
							case selectedAltWeapon.nuke:
								weaponNames = weaponNamesAll[4];
								altWeaponSelected = selectedAltWeapon.emp;
								manager.currentWeapon2 = 2;
							break;
							case selectedAltWeapon.emp:
								weaponNames = weaponNamesAll[2];
								altWeaponSelected = selectedAltWeapon.salvo;
								manager.currentWeapon2 = 1;
							break;
						}
					}
					if(playerScript.ammoList[2] && !playerScript.ammoList[3] && playerScript.ammoList[4])
					{
						switch(altWeaponSelected)
						{
							case selectedAltWeapon.salvo:
								weaponNames = weaponNamesAll[4];
								altWeaponSelected = selectedAltWeapon.emp;
								manager.currentWeapon2 = 2;
							break;
							case selectedAltWeapon.emp:
								weaponNames = weaponNamesAll[2];
								altWeaponSelected = selectedAltWeapon.salvo;
								manager.currentWeapon2 = 1;
							break;
						}
					}
				}
				
				// Right runs the three-weapon cycle the other way: salvo to emp to nuke and back
				// to salvo. The two-weapon toggle is the same as for the left button.
				if(GUI.Button(new Rect(603,50,147,177), string.Empty, weaponSelectButtonR))
				{
					audioManager.pressButton = true;
					
					if(playerScript.ammoList[2] && playerScript.ammoList[3] && playerScript.ammoList[4])
					{
						switch(altWeaponSelected)
						{
							case selectedAltWeapon.salvo:
								weaponNames = weaponNamesAll[4];
								altWeaponSelected = selectedAltWeapon.emp;
								manager.currentWeapon2 = 2;
							break;
							case selectedAltWeapon.nuke:
								weaponNames = weaponNamesAll[2];
								altWeaponSelected = selectedAltWeapon.salvo;
								manager.currentWeapon2 = 1;
							break;
							case selectedAltWeapon.emp:
								weaponNames = weaponNamesAll[3];
								altWeaponSelected = selectedAltWeapon.nuke;
								manager.currentWeapon2 = 3;
							break;
						}
					}
					if(playerScript.ammoList[2] && !playerScript.ammoList[3] && playerScript.ammoList[4])
					{
						switch(altWeaponSelected)
						{
							case selectedAltWeapon.salvo:
								weaponNames = weaponNamesAll[4];
								altWeaponSelected = selectedAltWeapon.emp;
								manager.currentWeapon2 = 2;
							break;
							case selectedAltWeapon.emp:
								weaponNames = weaponNamesAll[2];
								altWeaponSelected = selectedAltWeapon.salvo;
								manager.currentWeapon2 = 1;
							break;
						}
					}
				}
				
				GUI.EndGroup();
				
				
				
				// The special slot stays hidden until ammoList[5] (satellite) is unlocked. Until
				// then, the group's text shows a notice instead.
				if(!playerScript.ammoList[5])
				{
					GUI.BeginGroup(new Rect((Screen.width/2)-375, 757, 750, 250), "AVAILABLE AT LEVEL 10", NAtext);
					GUI.EndGroup();
				}
				
				if(playerScript.ammoList[5])
				{
					// The whole special slot, buttons included, is drawn inside this check. Its
					// group starts 250 pixels below the alternative one.
					GUI.BeginGroup(new Rect((Screen.width/2)-375, 760, 750, 250), string.Empty, weaponSlotBox);
				
				if(GUI.Button(new Rect(157,15,436,220), string.Empty, empty))
				{
					showWeapon3Picture = !showWeapon3Picture;
					showWeapon3Text = !showWeapon3Text;
				}
				
				if(GUI.Button(new Rect(30,10,70,30), "info", infobox))
				{
					showWeapon3Picture = !showWeapon3Picture;
					showWeapon3Text = !showWeapon3Text;
				}
				
				if(showWeapon3Picture)
				{
					GUI.Box(new Rect(157,15,436,220), string.Empty, weaponRotateFrame);
					GUI.Box(new Rect(157,30,433,200), string.Empty, weaponRotateBox3);
				}
				
				GUI.Box(new Rect(640,10,70,30), specWeaponNumber+"/"+specWeaponsCount, infobox);
				
				if(showWeapon3Text)
				{
					if(specWeaponSelected == selectedSpecWeapon.satellite)
					{
						GUI.Box(new Rect(157,15,436,220), "SATELLITE DEFENCE\n\nThis satellite can be fired at the middle of the battle and it will deploy itself after reaching the target\nIt will destroy all enemies who try to fly through it.\nThe hasty ones are the first to go!", weaponRotateFrame);
					}
					if(specWeaponSelected == selectedSpecWeapon.blackHole)
					{
						GUI.Box(new Rect(157,15,436,220), "BLACK HOLE GENERATOR\n\nThe ultimate in destroy-all-technology with convenient use.\nJust press the weapon icon and get sucked into the fun!\n", weaponRotateFrame);
					}
					if(specWeaponSelected == selectedSpecWeapon.defence)
					{
						GUI.Box(new Rect(157,15,436,220), "SECRET WEAPON\n\nThis weapon is so secret that its not even in this game yet.", weaponRotateFrame);
					}
				}

				// Once ammoList[6] is unlocked, left and right both toggle between satellite and
				// black hole, and write the code to manager.currentWeapon3.
				if(GUI.Button(new Rect(5,50,147,177), string.Empty, weaponSelectButtonL))
				{
					audioManager.pressButton = true;
					
					if(playerScript.ammoList[5] && playerScript.ammoList[6])
					{
						switch(specWeaponSelected)
						{
							case selectedSpecWeapon.satellite:
								weaponNames = weaponNamesAll[6];
								specWeaponSelected = selectedSpecWeapon.blackHole;
								manager.currentWeapon3 = 2;
							break;
							case selectedSpecWeapon.blackHole:
								weaponNames = weaponNamesAll[5];
								specWeaponSelected = selectedSpecWeapon.satellite;
								manager.currentWeapon3 = 1;
							break;
						}
					}
				}

				
				if(GUI.Button(new Rect(603,50,147,177), string.Empty, weaponSelectButtonR))
				{
					audioManager.pressButton = true;
					
					if(playerScript.ammoList[5] && playerScript.ammoList[6])
					{
						switch(specWeaponSelected)
						{
							case selectedSpecWeapon.satellite:
								weaponNames = weaponNamesAll[6];
								specWeaponSelected = selectedSpecWeapon.blackHole;
								manager.currentWeapon3 = 2;
							break;
							case selectedSpecWeapon.blackHole:
								weaponNames = weaponNamesAll[5];
								specWeaponSelected = selectedSpecWeapon.satellite;
								manager.currentWeapon3 = 1;
							break;
						}
					}
				}
				
				GUI.EndGroup();
				}
				
				
				// Drawn at screen coordinates, not inside a group. The chosen icons sit in the
				// selector strip at y=16, and a picture loop is started for the chosen weapon
				// whenever none is running.
				if(basicWeaponSelected == selectedBasicWeapon.missile)
				{
					if(!isRotatingWeapon)
					{
						StartCoroutine(RotateWeapons(missileTex));
					}
					
					GUI.Box(new Rect((Screen.width/2)-333, 16, 96, 96), string.Empty, basic1sel);
					basicWeaponNumber = 1;
				}
				if(basicWeaponSelected == selectedBasicWeapon.cluster)
				{
					if(!isRotatingWeapon)
					{
						StartCoroutine(RotateWeapons(clusterTex));
					}
					
					GUI.Box(new Rect((Screen.width/2)-333, 16, 96, 96), string.Empty, basic2sel);
					basicWeaponNumber = 2;
				}
				
				
				if(altWeaponSelected == selectedAltWeapon.salvo)
				{
					if(!isRotatingWeapon2)
					{
						StartCoroutine(RotateWeapons2(salvoTex));
					}
					
					GUI.Box(new Rect((Screen.width/2)-49, 16, 96, 96), string.Empty, alt1sel);
					altWeaponNumber = 1;
				}
				if(altWeaponSelected == selectedAltWeapon.nuke)
				{
					if(!isRotatingWeapon2)
					{
						StartCoroutine(RotateWeapons2(nukeTex));
					}
					
					GUI.Box(new Rect((Screen.width/2)-49, 16, 96, 96), string.Empty, alt2sel);
					// Nuke shows 3 and emp shows 2, matching the currentWeapon2 codes rather than
					// the order of the enum members.
					altWeaponNumber = 3;
				}
				if(altWeaponSelected == selectedAltWeapon.emp)
				{
					if(!isRotatingWeapon2)
					{
						StartCoroutine(RotateWeapons2(empTex));
					}
					
					GUI.Box(new Rect((Screen.width/2)-49, 16, 96, 96), string.Empty, alt3sel);
					altWeaponNumber = 2;
				}
				
				// The special icon and picture loop appear only after the satellite is unlocked.
				if(playerScript.ammoList[5])
				{
					if(specWeaponSelected == selectedSpecWeapon.satellite)
					{
						if(!isRotatingWeapon3)
						{
							StartCoroutine(RotateWeapons3(satelliteTex));
						}
						
						GUI.Box(new Rect((Screen.width/2)+236, 16, 96, 96), string.Empty, spec1sel);
						specWeaponNumber = 1;
					}
					if(specWeaponSelected == selectedSpecWeapon.blackHole)
					{
						if(!isRotatingWeapon3)
						{
							StartCoroutine(RotateWeapons3(blackHoleTex));
						}
						
						GUI.Box(new Rect((Screen.width/2)+236, 16, 96, 96), string.Empty, spec2sel);
						specWeaponNumber = 2;
					}
					if(specWeaponSelected == selectedSpecWeapon.defence)
					{
						if(!isRotatingWeapon3)
						{
							StartCoroutine(RotateWeapons3(defTex));
						}
						
						GUI.Box(new Rect((Screen.width/2)+236, 16, 96, 96), string.Empty, spec3sel);
						specWeaponNumber = 3;
					}
				}
			}
				
			// These flags are set whenever the weapons panel is shown, even before the hologram
			// finishes. If the chosen weapon is not unlocked, that slot's flags stay as they were,
			// which can leave every flag in the slot false.
			if(basicWeaponSelected == selectedBasicWeapon.missile && playerScript.ammoList[0])
			{
				b1 = true;
				b2 = false;
			}
			if(basicWeaponSelected == selectedBasicWeapon.cluster && playerScript.ammoList[1])
			{
				b1 = false;
				b2 = true;
			}
				
			
			if(altWeaponSelected == selectedAltWeapon.salvo && playerScript.ammoList[2])
			{
				a1 = true;
				a2 = false;
				a3 = false;
			}
			if(altWeaponSelected == selectedAltWeapon.nuke && playerScript.ammoList[3])
			{
				a1 = false;
				a2 = true;
				a3 = false;
			}
			if(altWeaponSelected == selectedAltWeapon.emp && playerScript.ammoList[4])
			{
				a1 = false;
				a2 = false;
				a3 = true;
			}
			
			if(specWeaponSelected == selectedSpecWeapon.satellite && playerScript.ammoList[5])
			{
				s1 = true;
				s2 = false;
				s3 = false;
			}
	
			if(specWeaponSelected == selectedSpecWeapon.blackHole && playerScript.ammoList[6])
			{
				s1 = false;
				s2 = true;
				s3 = false;
			}
			
			if(specWeaponSelected == selectedSpecWeapon.defence && playerScript.ammoList[7])
			{
				s1 = false;
				s2 = false;
				s3 = true;
			}
			
		}
		
		
		//player stats
		if(showPlayer && hologramOn)
		{
			// Player panel, shown only when toggled on and after the hologram has appeared. The XP
			// line shows points toward the next level against 1000×(level+1): at level 3, for
			// example, the target is 4000.
			GUI.BeginGroup(new Rect(Screen.width/2-400, 130, 800, 900));
			if(manager.version1)
			{
			// The version1 text uses different wording and adds the two side boxes; the other
			// branch shows the same figures without them.
			GUI.Box(new Rect(0,0,800,800), "Morris is: " + manager.playerTitle + "\n\n" + "Morris level: " + manager.playerLevel + "\n\n" + "Morris level XP: " + manager.currentPoints + " / " + (1000*(manager.playerLevel+1)) + "\n\n" + "Total XP: " + CalculateTotalXp(manager.currentPoints) + "\n\n" + "Total hits: " + manager.totalKills + "\n\n" + "Total medals: " + totalMedals + "\n\n" + "UNLOCKED WEAPONS:", playerStats);
			GUI.Box(new Rect(64,170,150,256), string.Empty, statsSideL);
			GUI.Box(new Rect(600,250,150,245), string.Empty, statsSideR);
			}
			if(!manager.version1)
			{
			GUI.Box(new Rect(0,0,800,800), "Title: " + manager.playerTitle + "\n\n" + "Level: " + manager.playerLevel + "\n\n" + "Current level XP: " + manager.currentPoints + " / " + (1000*(manager.playerLevel+1)) + "\n\n" + "Total XP: " + CalculateTotalXp(manager.currentPoints) + "\n\n" + "Total kills: " + manager.totalKills + "\n\n" + "Total medals: " + totalMedals + "\n\n" + "UNLOCKED WEAPONS:", playerStats);
			}
			
			
			// A row of seven 100-pixel frames. From left to right: missile, salvo, cluster, emp,
			// satellite, nuke, black hole. Each frame holds its icon once unlocked. Otherwise the
			// last five show unlock text and the first two stay empty.
			GUI.Box(new Rect(50,475,100,100), string.Empty, statsWeapon);
			if(playerScript.ammoList[0])
			{
				GUI.Box(new Rect(60,485,80,80), string.Empty, basic1sel);
			}
			
			GUI.Box(new Rect(150,475,100,100), string.Empty, statsWeapon);
			if(playerScript.ammoList[2])
			{
			GUI.Box(new Rect(160,485,80,80), string.Empty, alt1sel);
			}
			
			GUI.Box(new Rect(250,475,100,100), string.Empty, statsWeapon);
			if(playerScript.ammoList[1])
			{
			GUI.Box(new Rect(260,485,80,80), string.Empty, basic2sel);
			}
			if(!playerScript.ammoList[1])
			{
				GUI.Box(new Rect(260,485,80,80), "Unlock\nat level:\n5", statsWeapontxt);
			}
			
			GUI.Box(new Rect(350,475,100,100), string.Empty, statsWeapon);
			if(playerScript.ammoList[4])
			{
			GUI.Box(new Rect(360,485,80,80), string.Empty, alt3sel);
			}
			if(!playerScript.ammoList[4])
			{
				GUI.Box(new Rect(360,485,80,80), "Unlock\nat level:\n10", statsWeapontxt);
			}
			
			GUI.Box(new Rect(450,475,100,100), string.Empty, statsWeapon);
			if(playerScript.ammoList[5])
			{
			GUI.Box(new Rect(460,485,80,80), string.Empty, spec1sel);
			}
			if(!playerScript.ammoList[5])
			{
				GUI.Box(new Rect(460,485,80,80), "Unlock\nat level:\n10", statsWeapontxt);
			}
			
			GUI.Box(new Rect(550,475,100,100), string.Empty, statsWeapon);
			if(playerScript.ammoList[3])
			{
			GUI.Box(new Rect(560,485,80,80), string.Empty, alt2sel);
			}
			if(!playerScript.ammoList[3])
			{
				GUI.Box(new Rect(560,485,80,80), "Unlock\nat level:\n15", statsWeapontxt);
			}
			
			GUI.Box(new Rect(650,475,100,100), string.Empty, statsWeapon);
			if(playerScript.ammoList[6])
			{
			GUI.Box(new Rect(660,485,80,80), string.Empty, spec2sel);
			}
			if(!playerScript.ammoList[6])
			{
				GUI.Box(new Rect(660,485,80,80), "Unlock\nat level:\n20", statsWeapontxt);
			}
			
			
			
			//medals
			
			GUI.Box(new Rect(25,600,250,100), "SHOOTER MEDALS:", achText);
			
			// Adding string.Empty to an int turns the counter into the box text.
			GUI.Box(new Rect(50,630,50,100), string.Empty + playerScript.achievementSlayerCount, slayerA);
			GUI.Box(new Rect(125,630,50,100), string.Empty + playerScript.achievementSlayerCountSilver, slayerB);
			GUI.Box(new Rect(200,630,50,100), string.Empty + playerScript.achievementSlayerCountBronze, slayerC);
			
			GUI.Box(new Rect(275,600,250,100), "PROTECTOR MEDALS:", achText);
			
			GUI.Box(new Rect(300,630,50,100), string.Empty + playerScript.achievementProtectorCount, survivorA);
			GUI.Box(new Rect(375,630,50,100), string.Empty + playerScript.achievementProtectorCountSilver, survivorB);
			GUI.Box(new Rect(450,630,50,100), string.Empty + playerScript.achievementProtectorCountBronze, survivorC);
			
			GUI.Box(new Rect(525,600,250,100), "SKILL MEDALS:", achText);
			
			GUI.Box(new Rect(550,630,50,100), string.Empty + playerScript.achievementSkilledCount, speedA);
			GUI.Box(new Rect(625,630,50,100), string.Empty + playerScript.achievementSkilledCountSilver, speedB);
			GUI.Box(new Rect(700,630,50,100), string.Empty + playerScript.achievementSkilledCountBronze, speedC);
		
			if(manager.version1)
			{
				// This label is drawn before the renown block below runs, so it shows the strings
				// chosen on the previous OnGUI call.
				GUI.Box(new Rect(300,750,200,200), "Morris is renowned in the Galactic Orders ranks as:\n\n" + morrisRenown + "\n\n" + morrisAnalysis, achText);
			}
			if(!manager.version1)
			{
				GUI.Box(new Rect(300,750,200,200), "You are renowned in the Galactic Orders ranks as:\n\n" + morrisRenown + "\n\n" + morrisAnalysis, achText);
			}
			
			{
				// Chooses the rank text from the title and totalMedals, using ranges that include
				// both ends. For example, a Sergeant with 15 medals falls in 11 to 20 and gets "A
				// Basic grunt". A title not listed here keeps the previous strings.
				if(manager.playerTitle == "Rookie")
				{
					if(totalMedals <= 5)
					{
						morrisRenown = "Another rookie in the ranks";
						morrisAnalysis = "You need a little more rehearsing.";
					}
					
					if(totalMedals >= 6 && totalMedals <= 12)
					{
						morrisRenown = "A Promising Rookie";
						morrisAnalysis = "You show signs of greatness.";
					}
					
					if(totalMedals >= 13)
					{
						morrisRenown = "An exemplary Rookie";
						morrisAnalysis = "You are beating the records, keep it up!";
					}
				}
				if(manager.playerTitle == "Sergeant")
				{
					if(totalMedals <= 10)
					{
						morrisRenown = "A Sergeant with a lot to prove still";
						morrisAnalysis = "You need to make more effort!";
					}
					
					if(totalMedals >= 11 && totalMedals <= 20)
					{
						morrisRenown = "A Basic grunt";
						morrisAnalysis = "You are doing ok, just push a little more!";
					}
					
					if(totalMedals >= 21 && totalMedals <= 30)
					{
						morrisRenown = "A Fine example in the ranks";
						morrisAnalysis = "You are doing good, keep it up!";
					}
					
					if(totalMedals >= 31)
					{
						morrisRenown = "The most potent peacekeeper in the galaxy!";
						morrisAnalysis = "You are becoming a legendary cadet!";
					}
				}
				if(manager.playerTitle == "Major")
				{
					if(totalMedals <= 20)
					{
						morrisRenown = "A Major who has a lot to learn still";
						morrisAnalysis = "You really need to start winning big soon!";
					}
					
					if(totalMedals >= 21 && totalMedals <= 30)
					{
						morrisRenown = "A Major who is proving himself";
						morrisAnalysis = "You are doing fine, keep going!";
					}
					
					if(totalMedals >= 31 && totalMedals <= 40)
					{
						morrisRenown = "A Major who is catching the eye of the order";
						morrisAnalysis = "Great results, you are really good!";
					}
					
					if(totalMedals >= 41)
					{
						morrisRenown = "Someone who is quickly becoming a legend";
						morrisAnalysis = "Wow, you are doing great!";
					}
				}
				if(manager.playerTitle == "Commander")
				{
					if(totalMedals <= 20)
					{
						morrisRenown = "Someone who needs help";
						morrisAnalysis = "You need a lot more rehearsing";
					}
					
					if(totalMedals >= 21  && totalMedals <= 40)
					{
						morrisRenown = "A Commander who nobody knows";
						morrisAnalysis = "Step up with the battles, losing is not an option!";
					}
					
					if(totalMedals >= 41 && totalMedals <= 60)
					{
						morrisRenown = "A good Commander with respect in the ranks";
						morrisAnalysis = "Good playing, keep it up!";
					}
					
					if(totalMedals >= 61 && totalMedals <= 100)
					{
						morrisRenown = "A renown peacekeeper";
						morrisAnalysis = "Good playing, you are amongst the best!";
					}
					
					if(totalMedals >= 101 && totalMedals <= 130)
					{
						morrisRenown = "A trusted peacekeeper with good track record";
						morrisAnalysis = "Great playing, keep it up!";
					}
					
					if(totalMedals >= 131)
					{
						morrisRenown = "A legendary peacekeeper Commander.";
						morrisAnalysis = "Incredible, you are just too good!";
					}
				}
				if(manager.playerTitle == "Supreme Commander")
				{
					if(totalMedals <= 30)
					{
						morrisRenown = "A peacekeeper who is supposed to be good";
						morrisAnalysis = "How did you get this far?";
					}
					
					if(totalMedals >= 31 && totalMedals <= 80)
					{
						morrisRenown = "Someone who is sent on missions if there is no other option";
						morrisAnalysis = "You really must try to step it up a notch!";
					}
					
					if(totalMedals >= 81 && totalMedals <= 120)
					{
						morrisRenown = "A trusted peacekeeper with good track record";
						morrisAnalysis = "Great playing, keep it up!";
					}
					
					if(totalMedals >= 121 && totalMedals <= 180)
					{
						morrisRenown = "Worthy of your title";
						morrisAnalysis = "Exemplary playing, press on!";
					}
					
					if(totalMedals >= 181 && totalMedals <= 280)
					{
						morrisRenown = "A truly inspiring peacekeeper leader";
						morrisAnalysis = "Great work, keep it up!";
					}
					
					if(totalMedals >= 281 && totalMedals <= 380)
					{
						morrisRenown = "A legendary peacekeeper, the orders right hand";
						morrisAnalysis = "Truly amazing, you are the best!";
					}
					
					if(totalMedals >= 281 && totalMedals <= 380)
					{
						morrisRenown = "Someone who controls the galaxy even above the order";
						morrisAnalysis = "Wow! You have incredible skills!";
					}
					
					if(totalMedals >= 381 && totalMedals <= 500)
					{
						morrisRenown = "The Supreme Commander of the whole galaxy";
						morrisAnalysis = "This is the stuff that legends are made of!";
					}
					
					if(totalMedals >= 501)
					{
						morrisRenown = "A god";
						morrisAnalysis = "We bow to you, master!";
					}
				}
			}
			
			
			
			
			GUI.EndGroup();
		}
		
		
		// Threat label just above the control bar. Its colour was set in Update from the threat
		// level.
		GUI.Box(new Rect((Screen.width/2)-300, Screen.height-265, 600, 75), "Galactic threat level:\n" + manager.currentDifficultyString, threatBox);
		
		//doors
		
		if(manager.version1)
		{
			// The door overlay covers the whole screen plus 200 pixels above the top edge. Its
			// style follows manager.version1, matching the coroutine set that Update starts.
			GUI.Box(new Rect(0,-200,Screen.width,Screen.height+200), string.Empty, backgroundDoors2);
		}
		if(!manager.version1)
		{
			GUI.Box(new Rect(0,-200,Screen.width,Screen.height+200), string.Empty, backgroundDoors);
		}
	}
	
	/// <summary>
	/// Copies the per-slot flags into ammoSelection in ammoList index order. ammoSelection must
	/// already have its eight entries, as allocated in Start.
	/// </summary>
	void FormatAmmoSelection()
	{
		ammoSelection[0] = b1;
		ammoSelection[1] = b2;
		ammoSelection[2] = a1;
		ammoSelection[3] = a2;
		ammoSelection[4] = a3;
		ammoSelection[5] = s1;
		ammoSelection[6] = s2;
		ammoSelection[7] = s3;
	}
	
	/// <summary>
	/// Counts the set flags and accepts between 1 and 3. Since OnGUI sets at most one flag per
	/// slot, the count is at most 3 there, and 0 means no unlocked weapon was chosen. On success
	/// the eight values go to AddAmmoSelection in index order; otherwise nothing is sent.
	/// </summary>
	bool SendAmmoSelection()
	{
		int howManySelected = 0;
		
		for(int i=0;i<ammoSelection.Length;i++)
		{
			if(ammoSelection[i])
			{
				howManySelected++;
			}
		}
	
		if(howManySelected > 0 && howManySelected <= 3)
		{
			ammoScript.AddAmmoSelection(ammoSelection[0], ammoSelection[1], ammoSelection[2], ammoSelection[3], ammoSelection[4], ammoSelection[5], ammoSelection[6], ammoSelection[7]);
			
			return true;
		}
		else
		{
			return false;
		}
	}
	
	/// <summary>
	/// Adds 1000×i for each level from 0 up to manager.playerLevel, then adds the given points. For
	/// example, level 2 with 500 points gives 0 + 1000 + 2000 + 500 = 3500. The argument is used
	/// only in that final addition; the level always comes from manager.
	/// </summary>
	int CalculateTotalXp(int _currentPoints)
	{
		int totalXp = 0;
		
		for(int i=0;i<=manager.playerLevel;i++)
		{
			totalXp = totalXp + (1000 * i);
		}
		
		totalXp = totalXp + _currentPoints;
		
		return totalXp;
	}
}
