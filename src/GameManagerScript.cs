/*
 * Keeps one game manager alive across scene loads and holds the player's progress, settings and
 * difficulty. Start finds the save, level and ammo components. It then asks an Android plugin
 * whether a save exists, and either seeds default stats or parses the stored pipe-separated
 * string. Each frame Update switches manager components on according to currentState, runs the
 * fast UFO cooldown in scene 2 and polls a signal-level plugin to set difficulty. On Android in
 * scene 2, the Back key freezes time and OnGUI draws a quit/resume overlay.
 */
using UnityEngine;
using System.Collections;

public class GameManagerScript : MonoBehaviour {
	/// <summary>
	/// currentState picks which managers Update switches on; it starts as inMenu unless Start finds
	/// scene 1 loaded.
	/// </summary>
	public enum gameState{pause, play, inMenu, inBriefing, victory, defeat};
	public gameState currentState = gameState.inMenu;

	public bool version1;
	public GameObject GManager;
	public SaveLoad saveLoadScript;


	//Settings menu options
	public bool isSFXOn;
	public bool isMusicOn;
	public bool isVibrateOn;

	//Boss battle variable
	public bool bossBattleOn;

	//Stats for the save file
	public string saveFileName;
	public string saveFilePath;
	public bool isFirstLaunch;
	public int playerLevel;
	public int playerTier;
	public string playerTitle;
	public int currentPoints;
	public int totalKills;
	public int gameTimeCurrent;
	public int timePlayedTotal;
	/// <summary>
	/// Indexed by the ammo types listed in Start; Start allocates it before CheckSaveFile, so
	/// CreateDefaultPlayer and LoadPlayerStats can write all 8 slots.
	/// </summary>
	public bool[] ammoList;
	public int achievementSlayerCount;
	public int achievementSlayerCountSilver;
	public int achievementSlayerCountBronze;
	public int achievementProtectorCount;
	public int achievementProtectorCountSilver;
	public int achievementProtectorCountBronze;
	public int achievementSkilledCount;
	public int achievementSkilledCountSilver;
	public int achievementSkilledCountBronze;
	public bool hasLevelChanged;

	//Main Menu pointer for isOn bool
	public GameObject mainMenu;
	public MainMenu menuScript;

	//Level Manager pointer for isOn bool
	public GameObject levelManagerObject;
	public LevelManagerScript levelManager;
	
	//Ammo Manager pointer for isOn bool
	public GameObject ammoManagerObject;
	public AmmoManagerScript ammoManager;

	//Signal level variables
	public bool isWatchdogOn;
	/// <summary>
	/// Seconds counted since the last signal poll; Start sets both to 2, so the first
	/// FetchWatchdogData call polls at once.
	/// </summary>
	public float currentWatchdogUpdateTime;
	public float targetWatchdogUpdateTime;
	public string receivedSignalLevel;

	//List of variables that alter game difficulty
	public string currentDifficultyString;
	public int currentDifficultyInt;
	public float difficultyMultiplier;

	//Current equipped weapons
	public int currentWeapon1;
	public int currentWeapon2;
	public int currentWeapon3;

	//Toggle for the fast UFO
	public bool shootFastUfo;
	public float fastUfoCooldown;
	private bool isFastUfoOnCooldown;
	/// <summary>
	/// Set while a FastUfoCounter is waiting, so that Update does not start a second one.
	/// </summary>
	private bool fastUfoRoutine;



	//Check if exit button is pressed
	public bool isQuit;
	private bool isResume;
	public GUIStyle quitButton;
	public GUIStyle threatBox;
	public GUIStyle resumeTxt;
	public GUIStyle backTxt;
	
	/// <summary>
	/// Waits fastUfoCooldown seconds of scaled time, then sets shootFastUfo. While Time.timeScale
	/// is 0 the wait does not advance, so the cooldown pauses with the game.
	/// </summary>
	public IEnumerator FastUfoCounter()
	{
		fastUfoRoutine = true;

		yield return new WaitForSeconds(fastUfoCooldown);
		
		shootFastUfo = true;
		fastUfoRoutine = false;
	}

	void Awake()
	{
		// Keeps this object and its loaded stats through scene changes; Update destroys it only in
		// scene 4.
		DontDestroyOnLoad(this.gameObject);
	}

	// Use this for initialization
	void Start () 
	{
		// Looks the manager up by its instantiated name; if no object has that name, Find returns
		// null and the GetComponent call throws.
		GManager = GameObject.Find ("GameManager(Clone)");
		saveLoadScript = GManager.GetComponent<SaveLoad> ();

		if (Application.loadedLevel == 1) {
			currentState = gameState.inBriefing;
		}
	
		//Get the level manager script
		levelManagerObject = GameObject.Find ("LevelManager");
		levelManager = levelManagerObject.GetComponent<LevelManagerScript> ();

		//Get the ammo manager script
		ammoManagerObject = GameObject.Find ("AmmoManager");
		ammoManager = ammoManagerObject.GetComponent<AmmoManagerScript>();

		//Save file info set
		saveFileName = "save";
		saveFilePath = null;


		//Signal level variable setup
		currentWatchdogUpdateTime = 2.0f;
		targetWatchdogUpdateTime = 2.0f;



		//Ammo Types:
		//0: Basic Laser (always owned)
		//1: Disruptor
		//2: HE Laser (always owned)
		//3: Plasma ball
		//4: Electromagnetic force
		//5: Sleet ball
		//6: Dual Plasma
		//7: Four-way laser
		ammoList = new bool[8];
		// Must run after ammoList is allocated, because both branches below write into it.
		CheckSaveFile ();
		
		if(isFirstLaunch)
		{
			isFirstLaunch = false;
			CreateDefaultPlayer ();
		}

		else
		{
			LoadPlayerStats();
		}
	}

	
	// Update is called once per frame
	void Update () 
	{
		// The fast UFO cooldown only runs in scene 2. A new counter starts only when shootFastUfo
		// is false and no counter is running.
		if(Application.loadedLevel == 2)
		{
			if(shootFastUfo == false)
			{
				if(fastUfoRoutine == false)
				{
					StartCoroutine(FastUfoCounter());
				}
			}
		}


		//Handle the States
		if(Application.loadedLevel == 0)
		{
			// Re-finds the menu every frame in scene 0; in other scenes menuScript keeps its last
			// reference, which only the inMenu case reads.
			mainMenu = GameObject.Find ("MainMenu");
			menuScript = mainMenu.GetComponent<MainMenu>();
		}



		// pause, victory and defeat have no case, so the isOn flags keep whatever values they had.
		// Leaving play does not switch the managers off here.
		switch(currentState)
		{
			case gameState.inMenu:
				menuScript.isOn = true;
				break;
				
			case gameState.play:
				ammoManager.isOn = true;
				levelManager.isOn = true;
					break;

			case gameState.inBriefing:
				levelManager.isOn = false;
				break;
		}



		//Set boss battle check
		bossBattleOn = levelManager.bossBattleOn;

		//If in the victory screen
		if(Application.loadedLevel == 4)
		{
			Destroy(this.gameObject);
		}


		// On Android, KeyCode.Escape is the Back button. Frames where it is held skip the signal
		// poll.
		if (Application.loadedLevel == 2 && Application.platform == RuntimePlatform.Android && Input.GetKey (KeyCode.Escape)) 
		{
			Time.timeScale = 0;
			isQuit = true;
		}
		
		else
		{
			// While timeScale is 0, Time.deltaTime is 0, so the poll timer does not advance and no
			// new poll happens until play resumes.
			FetchWatchdogData();
		}
	}

	void CheckSaveFile()
	{
		bool currentSave;

		// The using block disposes the Java object reference once the save check returns.
		using (AndroidJavaObject saveCheckObject = new AndroidJavaObject ("com.MelriNex.LanlalixDefender.SharedPrefsManager"))
		{
			currentSave = saveCheckObject.Call<bool>("CheckSave");
		}

		if(currentSave == false) 
		{
			isFirstLaunch = true;
		}
		
		else
		{
			isFirstLaunch = false;
		}
	}
	
	//Creates a default save file and assigns variables for a new game
	void CreateDefaultPlayer()
	{
		playerLevel = 0;
		playerTier = 1;
		playerTitle = "Rookie";
		currentPoints = 0;
		totalKills = 0;
		ammoList[0] = true;
		ammoList[1] = false;
		ammoList[2] = true;
		ammoList[3] = false;
		ammoList[4] = false;
		ammoList[5] = false;
		ammoList[6] = false;
		ammoList[7] = false;
		achievementSlayerCount = 0;
		achievementSlayerCountSilver = 0;
		achievementSlayerCountBronze = 0;
		achievementProtectorCount = 0;
		achievementProtectorCountSilver = 0;
		achievementProtectorCountBronze = 0;
		achievementSkilledCount = 0;
		achievementSkilledCountSilver = 0;
		achievementSkilledCountBronze = 0;
		currentWeapon1 = 1;
		currentWeapon2 = 1;
		currentWeapon3 = 0;
	}

	/// <summary>
	/// Expects at least 25 '|' separated fields: 0 level, 1 tier, 2 title, 3 points, 4 kills, 5-12
	/// ammoList slots 0-7, 13-21 the Slayer, Protector and Skilled counts (base, silver, bronze),
	/// and 22-24 the weapons. Fewer fields throw IndexOutOfRangeException, and non-numeric or
	/// non-boolean text throws FormatException.
	/// </summary>
	void LoadPlayerStats()
	{
		string savedStats = LoadPlayerSaveData ();

		string[] statsSplitArray = savedStats.Split ('|');

		playerLevel = int.Parse(statsSplitArray[0]);
		playerTier = int.Parse(statsSplitArray[1]);
		playerTitle = statsSplitArray[2];
		currentPoints = int.Parse(statsSplitArray[3]);
		totalKills = int.Parse(statsSplitArray[4]);
		ammoList[0] = bool.Parse(statsSplitArray[5]);
		ammoList[1] = bool.Parse(statsSplitArray[6]);
		ammoList[2] = bool.Parse(statsSplitArray[7]);
		ammoList[3] = bool.Parse(statsSplitArray[8]);
		ammoList[4] = bool.Parse(statsSplitArray[9]);
		ammoList[5] = bool.Parse(statsSplitArray[10]);
		ammoList[6] = bool.Parse(statsSplitArray[11]);
		ammoList[7] = bool.Parse(statsSplitArray[12]);
		achievementSlayerCount = int.Parse(statsSplitArray[13]);
		achievementSlayerCountSilver = int.Parse(statsSplitArray[14]);
		achievementSlayerCountBronze = int.Parse(statsSplitArray[15]);
		achievementProtectorCount = int.Parse(statsSplitArray[16]);
		achievementProtectorCountSilver = int.Parse(statsSplitArray[17]);
		achievementProtectorCountBronze = int.Parse(statsSplitArray[18]);
		achievementSkilledCount = int.Parse(statsSplitArray[19]);
		achievementSkilledCountSilver = int.Parse(statsSplitArray[20]);
		achievementSkilledCountBronze = int.Parse(statsSplitArray[21]);
		currentWeapon1 = int.Parse(statsSplitArray[22]);
		currentWeapon2 = int.Parse(statsSplitArray[23]);
		currentWeapon3 = int.Parse (statsSplitArray [24]);
	}

	string LoadPlayerSaveData()
	{
		string savedFileData;
		
		using (AndroidJavaObject loadSaveDataObject = new AndroidJavaObject ("com.MelriNex.LanlalixDefender.SharedPrefsManager"))
		{
			savedFileData = loadSaveDataObject.Call<string>("LoadSaveData");

			
		}
		
		return savedFileData;
	}

	/// <summary>
	/// Polls once per targetWatchdogUpdateTime seconds of scaled time. At 60 fps with a target of
	/// 2, that is about 120 frames between polls. After a poll the counter is reset to 0 and then
	/// gets that frame's deltaTime added.
	/// </summary>
	void FetchWatchdogData()
	{
		if(currentWatchdogUpdateTime >= targetWatchdogUpdateTime)
		{
			using(AndroidJavaObject watchdogObject = new AndroidJavaObject ("com.MelriNex.LanlalixDefender.SignalLevelHandler"))
			{
				watchdogObject.Call ("RefreshSignalData");
				receivedSignalLevel = watchdogObject.Call <string> ("FetchSignalLevel");
			}

			SetDifficultyVariables();
			currentWatchdogUpdateTime = 0;
			
		}
		currentWatchdogUpdateTime += Time.deltaTime;
	}

	/// <summary>
	/// Maps the plugin's signal text to a difficulty, from Excellent = 1 up to NoSignal = 5. Any
	/// other value, including null before the first poll, gives "None" with the same 5 as NoSignal.
	/// </summary>
	void SetDifficultyVariables()
	{
		if(receivedSignalLevel == "Excellent")
		{
			currentDifficultyString = "Harmonious";
			currentDifficultyInt = 1;
		}
		
		else if(receivedSignalLevel == "Good")
		{
			currentDifficultyString = "Peaceful";
			currentDifficultyInt = 2;
		}
		
		else if(receivedSignalLevel == "Average")
		{
			currentDifficultyString = "Moderate";
			currentDifficultyInt = 3;
		}
		
		else if(receivedSignalLevel == "Poor")
		{
			currentDifficultyString = "Hostile";
			currentDifficultyInt = 4;
		}
		
		else if(receivedSignalLevel == "NoSignal")
		{
			currentDifficultyString = "Hazardous";
			currentDifficultyInt = 5;
		}
		
		else
		{
			currentDifficultyString = "None";
			currentDifficultyInt = 5;
		}
	}

	/// <summary>
	/// Draws only while isQuit is set during play. Each button uses the quitButton style with a
	/// label box drawn over the same rect. On an 800x1280 screen, Quit sits at (275,490) and Resume
	/// at (275,790).
	/// </summary>
	void OnGUI()
	{
		if(isQuit == true && currentState == gameState.play)
		{
			//Pause screen
			GUI.Box (new Rect(0,0,800,1280),string.Empty);

			//Quit game
			if(GUI.Button (new Rect(Screen.width/2 - 125, Screen.height/2 - 150, 300, 100),string.Empty, quitButton))
			{			
				// Restores normal time before loading scene 3, so the next scene does not start
				// frozen.
				Time.timeScale = 1f;
				Application.LoadLevel(3);
			}
			GUI.Box (new Rect(Screen.width/2 - 125, Screen.height/2 - 150, 300, 100),string.Empty, backTxt);


			//Resume game
			if(GUI.Button (new Rect(Screen.width/2 - 125, Screen.height/2 + 150, 300, 100),string.Empty, quitButton))
			{			
				Time.timeScale = 1f;
				// Clearing isQuit hides the overlay from the next OnGUI call onward.
				isQuit = false;
			
			}
			GUI.Box (new Rect(Screen.width/2 - 125, Screen.height/2 + 150, 300, 100),string.Empty, resumeTxt);
		}
	}
}
