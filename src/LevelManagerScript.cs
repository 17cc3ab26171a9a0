/*
 * Runs one battle on top of the persistent game manager. Start finds that manager and its child
 * player, controls and audio managers by scene path, then resets the battle counters. When
 * newGameStart becomes true, Update derives a difficulty multiplier from player tier, level and
 * chosen difficulty, turns it into ranges for wave count, wave length and spawn cooldown, and
 * starts wave one. While isOn and not paused, each frame finds the spawn points once, runs normal
 * wave timing or the boss countdown, spawns enemies on a random cooldown, checks for defeat and
 * counts seconds. Victory or defeat pauses the battle, sets the manager's state and freezes time;
 * only victory also grants achievements and a bonus.
 */
using UnityEngine;

public class LevelManagerScript : MonoBehaviour {


    public GameObject GManager;
    /// <summary>
    /// Found in Start from the object named GameManager(Clone). Player tier and level, chosen
    /// difficulty, the shared difficulty multiplier, game state and lifetime stats are all read or
    /// written through it.
    /// </summary>
    public GameManagerScript manager;

    //player, activates when the battle level starts
    public GameObject playerManager;
    /// <summary>
    /// Found as a child of the game manager object. CheckAchievements and VictoryBonus add points
    /// and achievement counts to it, and UpdateGlobalPlayerStats copies its values back to the
    /// manager.
    /// </summary>
    public PlayerManagerScript playerScript;
    public GameObject controlsManager;
    /// <summary>
    /// Its hasFoundSpawnPoint flag is cleared whenever the battle ends, in CheckVictory and in
    /// CheckDefeat.
    /// </summary>
    public ControlsManagerScript controlsScript;
    public GameObject audioManager;
    /// <summary>
    /// DamagePlanet sets its isPlanetHit flag on every hit.
    /// </summary>
    public AudioManagerScript audioScript;


    // Use this for initialization
    void Start () {

        // GameObject.Find returns null when nothing has this name, and the GetComponent call below
        // would then throw. The game manager object must therefore exist before this Start runs,
        // and the three child lookups below depend on it too.
        GManager = GameObject.Find("GameManager(Clone)");
		manager = GManager.GetComponent<GameManagerScript>();

        playerManager = GameObject.Find("GameManager(Clone)/PlayerManager");
        playerScript = playerManager.GetComponent<PlayerManagerScript>();

        controlsManager = GameObject.Find("GameManager(Clone)/ControlsManager");
        controlsScript = controlsManager.GetComponent<ControlsManagerScript>();

        audioManager = GameObject.Find("GameManager(Clone)/AudioManager");
        audioScript = audioManager.GetComponent<AudioManagerScript>();

		//Attach the satellite prefab here rather than having to attach it in the scene
		satellitePrefab = (GameObject) Resources.Load("SecondaryProjectiles/EnemySatellite", typeof(GameObject));

		//Level Initialization
		pause = false;
		// Only outcome and score values are reset here. Wave, spawn and difficulty values keep
		// their defaults until newGameStart makes Update call FirstWave.
		battleIsWon = false;
		battleIsLost = false;
		gameTimerCurrent = 0.0f;
		// A one second target makes UpdateGameTimer count currentGameTime in whole seconds.
		gameTimerTarget = 1.0f;
		currentGameTime = 0;
		// Five matches protectorAchievementThreshold, so ending at full health earns the top
		// protector tier.
		planetHealth = 5;
		battlePoints = 0;
		battleKills = 0;
		bossBattleOn = false;
		waveCooldownIsOn = false;
    }


    //Level variables
    public bool isOn;
    /// <summary>
    /// Set on victory or defeat. While it is true, Update skips all battle logic even though isOn
    /// stays set.
    /// </summary>
    public bool pause;

    //difficulty parameters
    public bool newGameStart;
    /// <summary>
    /// Starts at 1 in FirstWave and is raised by NextWave. When it reaches totalWaves, the boss
    /// wave starts instead of another normal wave.
    /// </summary>
    public int currentWave;
    public int totalWaves;
    /// <summary>
    /// Serves two phases: the elapsed time of the running wave in CheckWaveEnd, then the elapsed
    /// cooldown in WaveCooldown. It is zeroed between the two.
    /// </summary>
    public float currentWaveTime;
    public float totalWaveTime;
	/// <summary>
	/// Seconds of quiet between waves, drawn from 8 to 10 for each wave.
	/// </summary>
	public float waveCooldown;
	public int planetHealth;
	public int battlePoints;
	/// <summary>
	/// Compared with the slayer thresholds in CheckAchievements.
	/// </summary>
	public int battleKills;

    /// <summary>
    /// Gates both the spawn timer in SpawnEnemy and the wave clock in CheckWaveEnd. False means the
    /// battle is in the cooldown between waves.
    /// </summary>
    public bool enemiesCanSpawn;
    public float enemySpawnTimer;
    /// <summary>
    /// Seconds between spawns. It is redrawn after every spawn, with an offset that depends on the
    /// wave phase.
    /// </summary>
    public float enemySpawnCooldown;

    public bool bossBattleOn;
    public float bossTimerCurrent;
    /// <summary>
    /// BossWave sets the countdown to 80 and this value to 60. The countdown is compared with it to
    /// pick the GUI colour and to decide whether a hit also costs planet health.
    /// </summary>
    public float bossTimerStart;

    public bool battleIsWon;
    public bool battleIsLost;
	/// <summary>
	/// True only while WaveCooldown is counting; OnGUI shows the next wave message from it.
	/// </summary>
	public bool waveCooldownIsOn;

    public float gameTimerCurrent;
    public float gameTimerTarget;
    /// <summary>
    /// Whole seconds of active battle, added to the lifetime TotalTime preference by
    /// UpdateGlobalPlayerStats.
    /// </summary>
    public int currentGameTime;


    //Difficulty variables
    public int difficultyWaveNumberMin;
    /// <summary>
    /// AssignDifficultyVariables fills these min/max pairs from the final multiplier, and each wave
    /// samples them when it starts.
    /// </summary>
    public int difficultyWaveNumberMax;

    public float difficultyWaveTimeMin;
    public float difficultyWaveTimeMax;

    public float difficultyEnemyCooldownMin;
    public float difficultyEnemyCooldownMax;

    //Level enemy prefabs
    public GameObject basicEnemy1;
	public GameObject basicEnemy2;
    public GameObject advancedEnemy;
    public GameObject dreadnought;


    //Spawn prefabs
    public GameObject basicEnemy1Clone;

    //Transform (x,y,z)
    public GameObject enemySpawn1;
    /// <summary>
    /// Filled by name in SearchSpawns. SpawnEnemy dereferences whichever of the five it picks.
    /// </summary>
    public GameObject enemySpawn2;
    public GameObject enemySpawn3;
    public GameObject enemySpawn4;
    public GameObject enemySpawn5;

    //Transform (x,y,z)
    public GameObject enemyTarget1;
    /// <summary>
    /// Also filled by SearchSpawns; each new enemy is turned to face one of these four.
    /// </summary>
    public GameObject enemyTarget2;
    public GameObject enemyTarget3;
    public GameObject enemyTarget4;
    

    //Prefabs to spawn at the end of a battle
    public GameObject satellitePrefab;
    /// <summary>
    /// Hold the three copies that DeployBossSatellites creates when the boss wave starts.
    /// </summary>
    public GameObject satellite1;
    public GameObject satellite2;
    public GameObject satellite3;

    //Wave Achievements
    public int slayerAchievementThreshold;
	/// <summary>
	/// Slayer values are kill counts scaled by totalWaves, protector values are planet health, and
	/// skilled values are seconds of boss wave. FirstWave sets all of them once per battle.
	/// </summary>
	public int slayerAchievementThresholdSilver;
	public int slayerAchievementThresholdBronze;
    public int protectorAchievementThreshold;
	public int protectorAchievementThresholdSilver;
	public int protectorAchievementThresholdBronze;
    public float skilledAchievementThreshold;
	public float skilledAchievementThresholdSilver;
	public float skilledAchievementThresholdBronze;
    /// <summary>
    /// Advances only inside CheckVictory, so it measures the length of the boss wave, not of the
    /// whole battle.
    /// </summary>
    public float skilledAchievementTimer;

    /// <summary>
    /// In each of the three groups, CheckAchievements sets at most one of the gold, silver and
    /// bronze flags.
    /// </summary>
    public bool slayerAchieved;
	public bool slayerSilverAchieved;
	public bool slayerBronzeAchieved;
    public bool protectorAchieved;
	public bool protectorSilverAchieved;
	public bool protectorBronzeAchieved;
    public bool skilledAchieved;
	public bool skilledSilverAchieved;
	public bool skilledBronzeAchieved;



    //temp var to stop spawns being searched for every frame
    bool hasFound;


	/// <summary>
	/// Green styles the boss timer while it is at or below bossTimerStart, red while it is above.
	/// </summary>
	public GUIStyle bossTimerGreen;
	public GUIStyle bossTimerRed;
	public GUIStyle waveCooldownText;



	// Update is called once per frame
	void Update () {

        // Runs once per battle, and the order matters. The base multiplier must be set before the
        // difficulty shift is added. The ranges are derived from the final multiplier, and
        // FirstWave samples those ranges.
        if (newGameStart)
        {
            newGameStart = false;

			//do once
            ApplyBaseDifficulty();
            ApplyFinalDifficulty();
            AssignDifficultyVariables();
            
			//do before every wave
            FirstWave();
        }



        //Normal Battle Code
        if (isOn && !pause)
        {
			// Looks up spawn and target points once per battle. It must run before SpawnEnemy,
			// which uses them.
			SearchSpawns();

            if (!bossBattleOn)
            {
                // In the frame a wave ends, CheckWaveEnd zeroes the clock and stops spawning, so
                // WaveCooldown starts counting the cooldown at once.
                CheckWaveEnd();
				WaveCooldown();
            }
            else if (bossBattleOn)
            {
                // Once the boss wave is on, normal wave timing stops and only the boss countdown
                // advances.
                CheckVictory();
            }


            // Runs in both phases and does nothing while enemiesCanSpawn is false.
            SpawnEnemy();

            // Runs after CheckVictory, and pause is tested only at the top. If both end conditions
            // hold in one frame, the defeat state is written last.
            CheckDefeat();

            UpdateGameTimer();
        }
    }


	//GUI Rendering is in OnGUI
	void OnGUI()
	{
		//render boss timer 
		if(bossBattleOn)
		{
            // The countdown starts at 80, above the 60 threshold, so it shows red for about the
            // first 20 seconds and then green. Each hit adds 5 and can push it back into red. The
            // 100 wide box is centred: on a 1280 wide screen it starts at x 590.
            if (bossTimerCurrent <= bossTimerStart)
            {
                GUI.Box(new Rect((Screen.width / 2) - 50, 10, 100, 50), "" + (Mathf.RoundToInt(bossTimerCurrent)), bossTimerGreen);
            }

            if (bossTimerCurrent > bossTimerStart)
            {
                GUI.Box(new Rect((Screen.width / 2) - 50, 10, 100, 50), "" + (Mathf.RoundToInt(bossTimerCurrent)), bossTimerRed);
            }
		}

		//Wave cooldown indicator, display next wave is incoming
		if( waveCooldownIsOn && !bossBattleOn && manager.currentState == GameManagerScript.gameState.play)
		{
			// Shown only in the cooldown between normal waves, and only while the manager is in
			// the play state. The 600 wide label is centred the same way as the boss timer.
			GUI.Label(new Rect((Screen.width / 2) - 300, 110, 600, 75), "Prepare for the next wave", waveCooldownText);
		}
	}





    /// <summary>
    /// Overwrites the shared multiplier from the player tier. Tiers 1 to 4 give 1.4 to 1.55 in
    /// steps of 0.05. Tier 5 gives 1.6 up to level 25, 2.0 for levels 26 to 30 and 2.25 above 30.
    /// Any other tier matches no branch and keeps the existing multiplier.
    /// </summary>
    void ApplyBaseDifficulty()
    {
        //small
        if (manager.playerTier == 1)
        {
            manager.difficultyMultiplier = 1.4f;
        }

        //medium
        if (manager.playerTier == 2)
        {
            manager.difficultyMultiplier = 1.45f;
        }

        //large
        if (manager.playerTier == 3)
        {
            manager.difficultyMultiplier = 1.5f;
        }

        //extra large
        if (manager.playerTier == 4)
        {
            manager.difficultyMultiplier = 1.55f;
        }

        //huge tier 5, match level with difficulty
        if (manager.playerTier == 5 && manager.playerLevel <= 25)
        {
            manager.difficultyMultiplier = 1.6f;
        }

        //huge tier 5, match level with difficulty
        if (manager.playerTier == 5 && manager.playerLevel >= 26 && manager.playerLevel <= 30)
        {
            manager.difficultyMultiplier = 2.0f;
        }

        //huge tier 5, match level wtih difficulty
        if (manager.playerTier == 5 && manager.playerLevel > 30)
        {
            manager.difficultyMultiplier = 2.25f;
        }
    }


    /// <summary>
    /// Shifts the base multiplier by the chosen difficulty, from minus 0.2 at 1 to plus 0.4 at 5.
    /// Calling it twice would apply the shift twice. Tier 1 on easy gives 1.4 - 0.2 = 1.2, and tier
    /// 5 above level 30 on nightmare gives 2.25 + 0.4 = 2.65.
    /// </summary>
    void ApplyFinalDifficulty()
    {

        //easy
        if(manager.currentDifficultyInt == 1)
        {
            manager.difficultyMultiplier -= 0.2f;
        }

        //normal
        if (manager.currentDifficultyInt == 2)
        {
            manager.difficultyMultiplier -= 0.08f;
        }

        //hard
        if (manager.currentDifficultyInt == 3)
        {
            manager.difficultyMultiplier -= 0.0f;
        }

        //intense
        if (manager.currentDifficultyInt == 4)
        {
            manager.difficultyMultiplier += 0.2f;
        }

        //nightmare
        if (manager.currentDifficultyInt == 5)
        {
            manager.difficultyMultiplier += 0.4f;
        }
    }


    /// <summary>
    /// Below 1.35 a battle has 2 to 3 waves, up to 1.65 it has 3 to 4, and above that 3 to 5. The
    /// wave count includes the boss wave.
    /// </summary>
    void AssignDifficultyVariables()
    {
        //divisions
        if (manager.difficultyMultiplier < 1.35)
        {
            difficultyWaveNumberMin = 2;
            difficultyWaveNumberMax = 3;
        }

        else if (manager.difficultyMultiplier >= 1.35 && manager.difficultyMultiplier <= 1.65)
        {
            difficultyWaveNumberMin = 3;
            difficultyWaveNumberMax = 4;
        }

        else if (manager.difficultyMultiplier > 1.65)
        {
            difficultyWaveNumberMin = 3;
            difficultyWaveNumberMax = 5;
        }



        
        // Wave length grows with the multiplier: at 1.5, each normal wave lasts between 30 and 60
        // seconds.
        difficultyWaveTimeMin = 20.0f * manager.difficultyMultiplier;
		difficultyWaveTimeMax = 40.0f * manager.difficultyMultiplier;

		// Spawn cooldown shrinks as the multiplier grows. At 1.5 the range is 0.501 to 1.6
		// seconds, and SpawnEnemy adds 0.5 to 0.75 on top. At 2.65 the range is about -0.649 to
		// 0.45 before that offset.
		difficultyEnemyCooldownMin = 2.001f - manager.difficultyMultiplier;
		difficultyEnemyCooldownMax = 3.1f - manager.difficultyMultiplier;
	}




    void SearchSpawns()
    {
        // Application.loadedLevel is the build index of the loaded scene. The lookup runs only in
        // index 2 while the manager is in play. hasFound stops repeats until CheckVictory or
        // CheckDefeat clears it.
        if (Application.loadedLevel == 2 && manager.currentState == GameManagerScript.gameState.play && !hasFound)
        {
            //Transform (x,y,z)
            enemySpawn1 = GameObject.Find("EnemySpawn1");
            enemySpawn2 = GameObject.Find("EnemySpawn2");
            enemySpawn3 = GameObject.Find("EnemySpawn3");
            enemySpawn4 = GameObject.Find("EnemySpawn4");
            enemySpawn5 = GameObject.Find("EnemySpawn5");

            //Transform (x,y,z)
            enemyTarget1 = GameObject.Find("EnemyTarget1");
            enemyTarget2 = GameObject.Find("EnemyTarget2");
            enemyTarget3 = GameObject.Find("EnemyTarget3");
            enemyTarget4 = GameObject.Find("EnemyTarget4");

            hasFound = true;
        }
    }


    /// <summary>
    /// The timer advances only while a wave allows spawning. When it reaches the cooldown, one
    /// basicEnemy1 is created at a random spawn point with the prefab's rotation. It is then turned
    /// toward a random target, with Vector3.left as the up hint, and the timer and cooldown are
    /// reset.
    /// </summary>
    void SpawnEnemy()
    {
        if (enemiesCanSpawn)
        {
            enemySpawnTimer += Time.deltaTime;
        }



        if (enemySpawnTimer >= enemySpawnCooldown && enemiesCanSpawn)
        {
            // Integer Random.Range excludes its upper bound, so spawn_point is 1 to 5 and
            // target_point is 1 to 4. For example, 3 and 2 put the enemy at EnemySpawn3 facing
            // EnemyTarget2.
            int spawn_point = Random.Range(1, 6);
            int target_point = Random.Range(1, 5);

            //enable enemies when wave is running and time_since_last_spawn = target time
            if (spawn_point == 1)
            {
                // Every spawn point branch has this shape. A spawn or target field left null by
                // SearchSpawns would throw when dereferenced.
                basicEnemy1Clone = Instantiate(basicEnemy1, enemySpawn1.transform.position, basicEnemy1.transform.rotation) as GameObject;

                if (target_point == 1)
                {
                    basicEnemy1Clone.transform.LookAt(enemyTarget1.transform.position, Vector3.left);
                }
                else if (target_point == 2)
                {
                    basicEnemy1Clone.transform.LookAt(enemyTarget2.transform.position, Vector3.left);
                }
                else if (target_point == 3)
                {
                    basicEnemy1Clone.transform.LookAt(enemyTarget3.transform.position, Vector3.left);
                }
                else if (target_point == 4)
                {
                    basicEnemy1Clone.transform.LookAt(enemyTarget4.transform.position, Vector3.left);
                }
            }


            //enable enemies when wave is running and time_since_last_spawn = target time
            if (spawn_point == 2)
            {
                basicEnemy1Clone = Instantiate(basicEnemy1, enemySpawn2.transform.position, basicEnemy1.transform.rotation) as GameObject;

                if (target_point == 1)
                {
                    basicEnemy1Clone.transform.LookAt(enemyTarget1.transform.position, Vector3.left);
                }
                else if (target_point == 2)
                {
                    basicEnemy1Clone.transform.LookAt(enemyTarget2.transform.position, Vector3.left);
                }
                else if (target_point == 3)
                {
                    basicEnemy1Clone.transform.LookAt(enemyTarget3.transform.position, Vector3.left);
                }
                else if (target_point == 4)
                {
                    basicEnemy1Clone.transform.LookAt(enemyTarget4.transform.position, Vector3.left);
                }
            }


            //enable enemies when wave is running and time_since_last_spawn = target time
            if (spawn_point == 3)
            {
                basicEnemy1Clone = Instantiate(basicEnemy1, enemySpawn3.transform.position, basicEnemy1.transform.rotation) as GameObject;

                if (target_point == 1)
                {
                    basicEnemy1Clone.transform.LookAt(enemyTarget1.transform.position, Vector3.left);
                }
                else if (target_point == 2)
                {
                    basicEnemy1Clone.transform.LookAt(enemyTarget2.transform.position, Vector3.left);
                }
                else if (target_point == 3)
                {
                    basicEnemy1Clone.transform.LookAt(enemyTarget3.transform.position, Vector3.left);
                }
                else if (target_point == 4)
                {
                    basicEnemy1Clone.transform.LookAt(enemyTarget4.transform.position, Vector3.left);
                }
            }

            //enable enemies when wave is running and time_since_last_spawn = target time
            if (spawn_point == 4)
            {
                basicEnemy1Clone = Instantiate(basicEnemy1, enemySpawn4.transform.position, basicEnemy1.transform.rotation) as GameObject;

                if (target_point == 1)
                {
                    basicEnemy1Clone.transform.LookAt(enemyTarget1.transform.position, Vector3.left);
                }
                else if (target_point == 2)
                {
                    basicEnemy1Clone.transform.LookAt(enemyTarget2.transform.position, Vector3.left);
                }
                else if (target_point == 3)
                {
                    basicEnemy1Clone.transform.LookAt(enemyTarget3.transform.position, Vector3.left);
                }
                else if (target_point == 4)
                {
                    basicEnemy1Clone.transform.LookAt(enemyTarget4.transform.position, Vector3.left);
                }
            }

            //enable enemies when wave is running and time_since_last_spawn = target time
            if (spawn_point == 5)
            {
                basicEnemy1Clone = Instantiate(basicEnemy1, enemySpawn5.transform.position, basicEnemy1.transform.rotation) as GameObject;

                if (target_point == 1)
                {
                    basicEnemy1Clone.transform.LookAt(enemyTarget1.transform.position, Vector3.left);
                }
                else if (target_point == 2)
                {
                    basicEnemy1Clone.transform.LookAt(enemyTarget2.transform.position, Vector3.left);
                }
                else if (target_point == 3)
                {
                    basicEnemy1Clone.transform.LookAt(enemyTarget3.transform.position, Vector3.left);
                }
                else if (target_point == 4)
                {
                    basicEnemy1Clone.transform.LookAt(enemyTarget4.transform.position, Vector3.left);
                }
            }

           



            //Initialize being better can help "ease" the game with slightly different spawn speeds
            if (!bossBattleOn && currentWave == 1)
            {
                // The offset makes spawns slower in wave one than later. At multiplier 1.5 the
                // next cooldown is 1.251 to 2.35 seconds in wave one, 1.151 to 2.25 in later waves
                // and 1.001 to 2.1 in the boss wave.
                enemySpawnTimer = 0.0f;
                enemySpawnCooldown = Random.Range(difficultyEnemyCooldownMin + 0.75f, difficultyEnemyCooldownMax + 0.75f);
            }

            if (!bossBattleOn && currentWave > 1)
            {
                enemySpawnTimer = 0.0f;
                enemySpawnCooldown = Random.Range(difficultyEnemyCooldownMin + 0.65f, difficultyEnemyCooldownMax + 0.65f);
            }

            if (bossBattleOn)
            {
                enemySpawnTimer = 0.0f;
                enemySpawnCooldown = Random.Range(difficultyEnemyCooldownMin + 0.5f, difficultyEnemyCooldownMax + 0.5f);
            }
            
        }
    }

    /// <summary>
    /// Prepares wave one and this battle's achievement targets. Integer Random.Range excludes its
    /// upper bound, hence the +1: a 3 to 4 range gives 3 or 4 waves. The float ranges include both
    /// ends.
    /// </summary>
    void FirstWave()
    {
        currentWave = 1;
        totalWaves = Random.Range(difficultyWaveNumberMin, difficultyWaveNumberMax + 1);
        currentWaveTime = 0.0f;
        totalWaveTime = Random.Range(difficultyWaveTimeMin, difficultyWaveTimeMax);
        waveCooldown = Random.Range(8.0f, 10.0f);
        enemiesCanSpawn = true;
        enemySpawnTimer = 0.0f;
        // Uses the same first wave offset that SpawnEnemy applies after each spawn in wave one.
        enemySpawnCooldown = Random.Range(difficultyEnemyCooldownMin + 0.75f, difficultyEnemyCooldownMax + 0.75f);
        
        
       //Award achievements differently depending on difficulty
       if (manager.currentDifficultyInt == 1 || manager.currentDifficultyInt == 2)
       {
            //Tier 1
            if (manager.playerTier < 3)
            {
                // Slayer targets are kills per wave times totalWaves, grouped by difficulty (1-2,
                // 3-4, 5) and by tier (below 3, exactly 3, 4 and up). Difficulty 3, tier 3 and 4
                // waves give 164, 152 and 120. A difficulty outside 1 to 5 leaves the fields as
                // they were.
                slayerAchievementThreshold = 27 * totalWaves;
                slayerAchievementThresholdSilver = 25 * totalWaves;
				slayerAchievementThresholdBronze = 23 * totalWaves;
            }

            //Tier 2
            if (manager.playerTier >= 3 && manager.playerTier < 4)
            {
                slayerAchievementThreshold = 42 * totalWaves;
				slayerAchievementThresholdSilver = 40 * totalWaves;
				slayerAchievementThresholdBronze = 30 * totalWaves;
            }

            //Tier 3
            if (manager.playerTier >= 4)
            {
                slayerAchievementThreshold = 58 * totalWaves;
				slayerAchievementThresholdSilver = 55 * totalWaves;
				slayerAchievementThresholdBronze = 45 * totalWaves;
            }
        }



        //Hard and intense modes
        if (manager.currentDifficultyInt == 3 || manager.currentDifficultyInt == 4)
        {
            //Tier 1
            if (manager.playerTier < 3)
            {
                slayerAchievementThreshold = 32 * totalWaves;
				slayerAchievementThresholdSilver = 29 * totalWaves;
				slayerAchievementThresholdBronze = 28 * totalWaves;
            }

            //Tier 2
            if (manager.playerTier >= 3 && manager.playerTier < 4)
            {
                slayerAchievementThreshold = 41 * totalWaves;
				slayerAchievementThresholdSilver = 38 * totalWaves;
				slayerAchievementThresholdBronze = 30 * totalWaves;
            }

            //Tier 3
            if (manager.playerTier >= 4)
            {
                slayerAchievementThreshold = 107 * totalWaves;
				slayerAchievementThresholdSilver = 103 * totalWaves;
				slayerAchievementThresholdBronze = 85 * totalWaves;
            }
        }
        


        //Nightmare difficulty
        if (manager.currentDifficultyInt == 5)
        {
            //Tier 1
            if (manager.playerTier < 3)
            {
                slayerAchievementThreshold = 44 * totalWaves;
				slayerAchievementThresholdSilver = 41 * totalWaves;
				slayerAchievementThresholdBronze = 39 * totalWaves;
            }

            //Tier 2
            if (manager.playerTier >= 3 && manager.playerTier < 4)
            {
                slayerAchievementThreshold = 50 * totalWaves;
				slayerAchievementThresholdSilver = 48 * totalWaves;
				slayerAchievementThresholdBronze = 47 * totalWaves;
            }

            //Tier 3
            if (manager.playerTier >= 4)
            {
                slayerAchievementThreshold = 150 * totalWaves;
				slayerAchievementThresholdSilver = 140 * totalWaves;
				slayerAchievementThresholdBronze = 130 * totalWaves;
            }
        }
        
        

        // Protector targets are planet health at the end. Health starts at 5, so losing none is
        // gold, one point is silver and two is bronze.
        protectorAchievementThreshold = 5;
		protectorAchievementThresholdSilver = 4;
		protectorAchievementThresholdBronze = 3;

        // With no hits the boss countdown runs 80 seconds, under 81 for gold. Each boss hit adds
        // 5, so one hit gives about 85 for silver. Two hits give about 90, which is not under the
        // bronze limit.
        skilledAchievementThreshold = 81.0f; //seconds
		skilledAchievementThresholdSilver = 86.0f; //seconds
		skilledAchievementThresholdBronze = 90.0f; //seconds
        skilledAchievementTimer = 0.0f;

        // Clears the previous battle's results, so CheckAchievements starts from no tier.
        slayerAchieved = false;
		slayerSilverAchieved = false;
		slayerBronzeAchieved = false;
        protectorAchieved = false;
		protectorSilverAchieved = false;
		protectorBronzeAchieved = false;
        skilledAchieved = false;
		skilledSilverAchieved = false;
		skilledBronzeAchieved = false;

    }


    /// <summary>
    /// Advances the wave clock while spawning is on. The frame that crosses totalWaveTime still
    /// adds its time; on the next frame the clock is zeroed and spawning stops, which hands control
    /// to WaveCooldown.
    /// </summary>
    void CheckWaveEnd()
    {
        //Wave progress, wave ends when timer equals total time for that wave
        if (currentWaveTime < totalWaveTime && enemiesCanSpawn)
        {
            currentWaveTime += Time.deltaTime;
        }

        else if (currentWaveTime >= totalWaveTime && enemiesCanSpawn)
        {
            currentWaveTime = 0.0f;
            enemiesCanSpawn = false;
        }
    }


	/// <summary>
	/// Uses currentWaveTime as the cooldown clock while spawning is off. Once the clock passes
	/// waveCooldown, it hides the message and starts NextWave in the same frame.
	/// </summary>
	void WaveCooldown()
	{
		//This is the cooldown between waves before the next begins

		if(!enemiesCanSpawn)
		{
            waveCooldownIsOn = true;
			currentWaveTime += Time.deltaTime;

            if (currentWaveTime >= waveCooldown)
            {
                waveCooldownIsOn = false;
            }


			if (currentWaveTime >= waveCooldown)
			{
				NextWave();
			}
		}


	}

	void NextWave()
	{
		//Fire each wave

		currentWave++;
		
		// With totalWaves 3, waves 1 and 2 are normal and the third increment starts the boss
		// wave.
		if (currentWave >= totalWaves)
		{
			BossWave();
		}
		
		else
		{
			currentWaveTime = 0.0f;
			// Each normal wave redraws its length, the cooldown after it and its spawn cooldown.
			// The 0.65 offset matches the later wave offset in SpawnEnemy.
			totalWaveTime = Random.Range(difficultyWaveTimeMin, difficultyWaveTimeMax);
			waveCooldown = Random.Range(8.0f, 10.0f);
			enemiesCanSpawn = true;
			enemySpawnTimer = 0.0f;
			enemySpawnCooldown = Random.Range(difficultyEnemyCooldownMin + 0.65f, difficultyEnemyCooldownMax + 0.65f);
		}
	}


	/// <summary>
	/// Runs once per battle: once bossBattleOn is set, Update stops calling WaveCooldown, so
	/// NextWave cannot reach this again. The countdown starts 20 seconds above the 60 second
	/// threshold used by DamagePlanet and OnGUI.
	/// </summary>
	void BossWave()
	{
		//Boss wave starts, enemies begin to appear and the boss timer counts down from 80 seconds

		bossBattleOn = true;
		bossTimerCurrent = 80.0f;
		bossTimerStart = 60.0f;
		
		enemiesCanSpawn = true;
		enemySpawnTimer = 0.0f;
		enemySpawnCooldown = Random.Range(difficultyEnemyCooldownMin + 0.50f, difficultyEnemyCooldownMax  + 0.50f);

		DeployBossSatellites();
	}


	/// <summary>
	/// Places three copies of the prefab loaded in Start in a row at x -8, 0 and 8, height 1.5 and
	/// depth 15, each with the prefab's rotation.
	/// </summary>
	void DeployBossSatellites()
	{

		satellite1 = Instantiate(satellitePrefab, new Vector3(-8f, 1.5f, 15f), satellitePrefab.transform.rotation) as GameObject;
		satellite2 = Instantiate(satellitePrefab, new Vector3( 0f, 1.5f, 15f), satellitePrefab.transform.rotation) as GameObject;
		satellite3 = Instantiate(satellitePrefab, new Vector3( 8f, 1.5f, 15f), satellitePrefab.transform.rotation) as GameObject;

	}


    /// <summary>
    /// Outside the boss wave, each hit costs one health. In the boss wave, each hit adds 5 seconds
    /// and costs health only if the countdown was already at or above bossTimerStart. At 50 a hit
    /// gives 55 with no loss; at 62 it gives 67 and health drops by one.
    /// </summary>
    public void DamagePlanet()
    {
        if (bossBattleOn)
        {
            if (bossTimerCurrent < bossTimerStart)
            {
                bossTimerCurrent += 5.0f;
            }

            else
            {
                bossTimerCurrent += 5.0f;
                planetHealth--;
            }
        }

        else
        {
            planetHealth--;
        }


        // The audio flag is raised for every hit, whether or not health was lost.
        audioScript.isPlanetHit = true;
    }


    /// <summary>
    /// Counts the boss timer down and the skilled timer up by the same frame time. When the
    /// countdown runs out, the battle is marked won and paused. Both spawn lookup flags are cleared
    /// so the next battle finds its points again.
    /// </summary>
    void CheckVictory()
    {
        bossTimerCurrent -= Time.deltaTime;
        skilledAchievementTimer += Time.deltaTime;

        if (bossTimerCurrent <= 0)
        {
            battleIsWon = true;
            battleIsLost = false;
            pause = true;
            hasFound = false;
            controlsScript.hasFoundSpawnPoint = false;

            // battleIsWon must already be true here, because every skilled tier requires it. The
            // bonus then adds 500 points on top.
            CheckAchievements();
            VictoryBonus();

            manager.currentState = GameManagerScript.gameState.victory;
            // A time scale of zero makes Time.deltaTime zero, freezing every timer here that is
            // driven by frame time.
            Time.timeScale = 0;
        }
    }


    /// <summary>
    /// Ends the battle as lost once health reaches zero, in either phase. It applies the same pause
    /// and lookup resets as victory, but grants no achievements or bonus.
    /// </summary>
    void CheckDefeat()
    {
        if (planetHealth <= 0)
        {
            battleIsWon = false;
            battleIsLost = true;
            pause = true;
            hasFound = false;
            controlsScript.hasFoundSpawnPoint = false;

            manager.currentState = GameManagerScript.gameState.defeat;
            Time.timeScale = 0;
        }
    }


    //Done at the end of the level when exiting from a screen
    public void UpdateGlobalPlayerStats()
    {
        //PLAYER STATS
        manager.playerLevel = playerScript.playerLevel;
        // Copies the player's battle values to the manager. Kills are added to totalKills instead
        // of copied, so every call adds currentKills again.
        manager.playerTier = playerScript.playerTier;
        manager.playerTitle = playerScript.playerTitle;
        manager.currentPoints = playerScript.currentPoints;
        manager.totalKills += playerScript.currentKills;

        // Copies ammo slots 0 to 7, so both lists need at least eight entries or the indexing
        // throws.
        manager.ammoList[0] = playerScript.ammoList[0];
        manager.ammoList[1] = playerScript.ammoList[1];
        manager.ammoList[2] = playerScript.ammoList[2];
        manager.ammoList[3] = playerScript.ammoList[3];
        manager.ammoList[4] = playerScript.ammoList[4];
        manager.ammoList[5] = playerScript.ammoList[5];
        manager.ammoList[6] = playerScript.ammoList[6];
        manager.ammoList[7] = playerScript.ammoList[7];

        //ACHIEVEMENTS
        manager.achievementSlayerCount = playerScript.achievementSlayerCount;
        manager.achievementProtectorCount = playerScript.achievementProtectorCount;
        manager.achievementSkilledCount = playerScript.achievementSkilledCount;

        
        //LIFETIME STATS
        int totalXp = PlayerPrefs.GetInt("TotalXp");
        // PlayerPrefs.GetInt returns 0 for a missing key, so the first save starts the lifetime
        // totals from zero.
        int totalTime = PlayerPrefs.GetInt("TotalTime");

        PlayerPrefs.SetInt("TotalXp", totalXp + playerScript.currentPoints);
        PlayerPrefs.SetInt("TotalTime", totalTime + currentGameTime);
    }


    /// <summary>
    /// The leftover fraction is zeroed, not carried over. A frame that takes the timer from 0.98 to
    /// 1.03 adds one second and drops the 0.03.
    /// </summary>
    public void UpdateGameTimer()
    {
        gameTimerCurrent += Time.deltaTime;

        if (gameTimerCurrent >= gameTimerTarget)
        {
            gameTimerCurrent = 0.0f;
            currentGameTime++;
        }
    }


    /// <summary>
    /// Returns per-battle state to its start values. FirstWave sets wave limits, ranges and
    /// thresholds again for the next battle. BossWave replaces this 60 with 80.
    /// </summary>
    public void ResetLevelManager()
    {
        //This is used when resetting back to level1 from a level 1+ battle from the victory screen

        battleIsWon = false;
        battleIsLost = false;
        pause = false;

        currentWave = 0;
        currentWaveTime = 0;

        enemiesCanSpawn = false;
        enemySpawnTimer = 0.0f;

        planetHealth = 5;
        battlePoints = 0;
        battleKills = 0;

        bossBattleOn = false;
        bossTimerCurrent = 60.0f;
		waveCooldownIsOn = false;

        skilledAchievementTimer = 0.0f;

        slayerAchieved = false;
		slayerSilverAchieved = false;
		slayerBronzeAchieved = false;
        protectorAchieved = false;
		protectorSilverAchieved = false;
		protectorBronzeAchieved = false;
        skilledAchieved = false;
		skilledSilverAchieved = false;
		skilledBronzeAchieved = false;
    }



    /// <summary>
    /// The three bands in each category have upper bounds that keep them exclusive. They award 500,
    /// 250 or 100 points plus the matching count. With slayer targets 164, 152 and 120, 155 kills
    /// is silver; ending with health 3 makes protector bronze.
    /// </summary>
    public void CheckAchievements()
    {
        //Slayer
        if (battleKills >= slayerAchievementThreshold)
        {
            slayerAchieved = true;
			slayerSilverAchieved = false;
			slayerBronzeAchieved = false;
            playerScript.achievementSlayerCount++;
            playerScript.currentPoints += 500;
        }

		if (battleKills >= slayerAchievementThresholdSilver && battleKills < slayerAchievementThreshold)
		{
			slayerAchieved = false;
			slayerSilverAchieved = true;
			slayerBronzeAchieved = false;
			playerScript.achievementSlayerCountSilver++;
			playerScript.currentPoints += 250;
		}

		if (battleKills >= slayerAchievementThresholdBronze && battleKills < slayerAchievementThresholdSilver)
		{
			slayerAchieved = false;
			slayerSilverAchieved = false;
			slayerBronzeAchieved = true;
			playerScript.achievementSlayerCountBronze++;
			playerScript.currentPoints += 100;
		}
        

        //Protector
        if (planetHealth >= protectorAchievementThreshold)
        {
            protectorAchieved = true;
			protectorSilverAchieved = false;
			protectorBronzeAchieved = false;
            playerScript.achievementProtectorCount++;
            playerScript.currentPoints += 500;
        }

		if (planetHealth >= protectorAchievementThresholdSilver && planetHealth < protectorAchievementThreshold)
		{
			protectorAchieved = false;
			protectorSilverAchieved = true;
			protectorBronzeAchieved = false;
			playerScript.achievementProtectorCountSilver++;
			playerScript.currentPoints += 250;
		}

		if (planetHealth >= protectorAchievementThresholdBronze && planetHealth < protectorAchievementThresholdSilver)
		{
			protectorAchieved = false;
			protectorSilverAchieved = false;
			protectorBronzeAchieved = true;
			playerScript.achievementProtectorCountBronze++;
			playerScript.currentPoints += 100;
		}
        

        //Skilled
        if (skilledAchievementTimer < skilledAchievementThreshold && battleIsWon)
        {
            skilledAchieved = true;
			skilledSilverAchieved = false;
			skilledBronzeAchieved = false;
            playerScript.achievementSkilledCount++;
            playerScript.currentPoints += 500;
        }

		// Because the comparisons are strict, a value exactly on a threshold, such as 81.0 or
		// 86.0, falls in no skilled band.
		if (skilledAchievementTimer < skilledAchievementThresholdSilver && skilledAchievementTimer > skilledAchievementThreshold && battleIsWon)
		{
			skilledAchieved = false;
			skilledSilverAchieved = true;
			skilledBronzeAchieved = false;
			playerScript.achievementSkilledCountSilver++;
			playerScript.currentPoints += 250;
		}

		if (skilledAchievementTimer < skilledAchievementThresholdBronze && skilledAchievementTimer > skilledAchievementThresholdSilver && battleIsWon)
		{
			skilledAchieved = false;
			skilledSilverAchieved = false;
			skilledBronzeAchieved = true;
			playerScript.achievementSkilledCountBronze++;
			playerScript.currentPoints += 100;
		}

    }



    /// <summary>
    /// Adds a flat 500 points for any win; CheckVictory calls it after CheckAchievements.
    /// </summary>
    public void VictoryBonus()
    {
        playerScript.currentPoints += 500;
    }
}
