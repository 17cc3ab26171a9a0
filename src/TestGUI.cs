/*
 * Draws the in-battle HUD and the end-of-battle result windows with Unity's immediate-mode GUI,
 * and passes missile-slot clicks on to the controls script. Start finds the game manager and its
 * child managers by scene path. Each frame, Update copies planet health, cooldown numbers and
 * level changes into fields, and OnGUI reads those fields to choose styles. Victory and defeat
 * span both callbacks: OnGUI raises request flags, the next Update turns them into a real-time
 * deadline, and the Continue button appears only after that deadline. Missile slots read codes
 * from the ammo script's finalInventory, and three selection flags choose which slot draws its
 * active style.
 */
using UnityEngine;
using System.Collections;

public class TestGUI : MonoBehaviour {

	/// <summary>
	/// The manager objects and scripts below are public, but Start overwrites all of them from the
	/// scene hierarchy, so Inspector values for them are replaced.
	/// </summary>
	public GameObject GManager;
	public GameManagerScript manager;
	public GameObject levelManager;
	public LevelManagerScript levelScript;
	public GameObject playerManager;
	public PlayerManagerScript playerScript;
	public GameObject controlsManager;
	public ControlsManagerScript controlsScript;
	public GameObject ammoManager;
	public AmmoManagerScript ammoScript;
	public GameObject levelEffects;
	/// <summary>
	/// Set while the level-up coroutine runs, so a second level gained during those six seconds
	/// does not start an overlapping copy.
	/// </summary>
	private bool isLevelGainedEffectPlaying;

	public float fetchedMissileSpeed;
	public float fetchedUfoSpeed;

	private bool openStats;

	/// <summary>
	/// Copied from levelScript.planetHealth each Update. OnGUI only draws health segments for the
	/// values 0 to 5.
	/// </summary>
	public int health;

	public float cooldown;

	/// <summary>
	/// currentCooldown is the remaining missile cooldown. The ten thresholds split totalCooldown
	/// into tenths, and OnGUI compares against them to pick one of eleven cooldown styles.
	/// </summary>
	public float currentCooldown;
	public float totalCooldown;
	public float cooldownThreshold1;
	public float cooldownThreshold2;
	public float cooldownThreshold3;
	public float cooldownThreshold4;
	public float cooldownThreshold5;
	public float cooldownThreshold6;
	public float cooldownThreshold7;
	public float cooldownThreshold8;
	public float cooldownThreshold9;
	public float cooldownThreshold10;

	//endgame gui
	public GUIStyle endButton;
	
	public GUIStyle endText;
	
	public GUIStyle endBox;

	public GUIStyle ButtonLActive;
	public GUIStyle ButtonLInactive;
	public GUIStyle ButtonCActive;
	public GUIStyle ButtonCInactive;
	public GUIStyle ButtonRActive;
	public GUIStyle ButtonRInactive;



	public GUIStyle background;
	public GUIStyle iconBasic1;
	public GUIStyle iconBasic2;
	public GUIStyle iconAlt1;
	public GUIStyle iconAlt2;
	public GUIStyle iconAlt3;
	public GUIStyle iconSpec1;
	public GUIStyle iconSpec2;
	public GUIStyle iconSpec3;


	public bool leftIsSelected;
	public bool centerIsSelected;
	public bool rightsSelected;

	public GUIStyle heatlhGreen1;
	public GUIStyle heatlhGreen2;
	public GUIStyle heatlhGreen3;
	public GUIStyle heatlhGreen4;
	public GUIStyle heatlhGreen5;
	public GUIStyle healthRed1;
	public GUIStyle healthRed2;
	public GUIStyle healthRed3;
	public GUIStyle healthRed4;
	public GUIStyle healthRed5;

	public GUIStyle mCooldown0;
	public GUIStyle mCooldown1;
	public GUIStyle mCooldown2;
	public GUIStyle mCooldown3;
	public GUIStyle mCooldown4;
	public GUIStyle mCooldown5;
	public GUIStyle mCooldown6;
	public GUIStyle mCooldown7;
	public GUIStyle mCooldown8;
	public GUIStyle mCooldown9;
	public GUIStyle mCooldown10;
	
	public GUIStyle rCooldown0;
	public GUIStyle rCooldown1;
	public GUIStyle rCooldown2;
	public GUIStyle rCooldown3;
	public GUIStyle rCooldown4;
	public GUIStyle rCooldown5;
	public GUIStyle rCooldown6;
	public GUIStyle rCooldown7;
	public GUIStyle rCooldown8;
	public GUIStyle rCooldown9;
	public GUIStyle rCooldown10;
	
	public GUIStyle boxBasic;
	public GUIStyle boxBasic2;
	public GUIStyle boxBasic3;
	public GUIStyle button;
	public GUIStyle boxEnd;
	public GUIStyle slayerA;
	public GUIStyle slayerB;
	public GUIStyle slayerC;
	public GUIStyle survivorA;
	public GUIStyle survivorB;
	public GUIStyle survivorC;
	public GUIStyle speedA;
	public GUIStyle speedB;
	public GUIStyle speedC;

	public AudioClip defeatClip;
	bool isDefeatMusicDone = false;
	private bool isDefeatPlaying = false;

	public AudioClip victoryClip;
	bool isVictoryMusicDone = false;
	private bool isVictoryPlaying = false;

	/// <summary>
	/// timeNow and musicDoneTime use Time.realtimeSinceStartup, which keeps running while
	/// Time.timeScale is zero. This lets the result-screen wait finish even when game time is
	/// stopped.
	/// </summary>
	float timeNow;
	float musicDoneTime;

	/// <summary>
	/// The take flags are requests raised by OnGUI and consumed by Update. The taken flags stop
	/// OnGUI from raising the request again, so the deadline is computed once per result screen.
	/// </summary>
	bool takeDefeatTime = false;
	bool defeatTimeTaken = false;
	bool takeVictoryTime = false;
	bool victoryTimeTaken = false;

	/// <summary>
	/// Level last seen by the HUD, starting from manager.playerLevel. Update compares
	/// playerScript.playerLevel against it to detect level-ups.
	/// </summary>
	private int playerLevelCounter;
	private bool addedToLevel;

	private bool doOnceReduce;
	
	/// <summary>
	/// Shows levelEffects for six seconds and then hides it. WaitForSeconds counts scaled game
	/// time, so the real duration follows Time.timeScale.
	/// </summary>
	public IEnumerator levelGainedEffect()
	{
		isLevelGainedEffectPlaying = true;
		levelEffects.SetActive(true);
		yield return new WaitForSeconds(6.00f);
		levelEffects.SetActive(false);
		isLevelGainedEffectPlaying = false;

	}

	/// <summary>
	/// Every lookup assumes an object named "GameManager(Clone)" with LevelManager, PlayerManager,
	/// ControlsManager and AmmoManager children. If any is missing, Find returns null and the next
	/// GetComponent call throws.
	/// </summary>
	void Start () {
		GManager= GameObject.Find("GameManager(Clone)");
		manager = GManager.GetComponent<GameManagerScript>();
		levelManager = GameObject.Find("GameManager(Clone)/LevelManager");
		levelScript = levelManager.GetComponent<LevelManagerScript>();
		playerManager = GameObject.Find("GameManager(Clone)/PlayerManager");
		playerScript = playerManager.GetComponent<PlayerManagerScript>();
		controlsManager = GameObject.Find("GameManager(Clone)/ControlsManager");
		controlsScript = controlsManager.GetComponent<ControlsManagerScript>();
		ammoManager = GameObject.Find("GameManager(Clone)/AmmoManager");
		ammoScript = ammoManager.GetComponent<AmmoManagerScript>();

		// Taking the starting level from the game manager means only levels gained after this HUD
		// starts trigger the effect.
		playerLevelCounter = manager.playerLevel;
		
	}
	
	// Update is called once per frame
	void Update () {
		// Update runs before OnGUI in the same frame, so the values copied here are the ones the
		// GUI draws.
		health = levelScript.planetHealth;

		timeNow = Time.realtimeSinceStartup;
		
		FetchCooldown();

		// The counter advances one level per frame. A jump of two levels is absorbed over two
		// frames, while the coroutine guard keeps the effect to one run.
		if (playerScript.playerLevel > playerLevelCounter) {
			addedToLevel = false;

			if(!addedToLevel)
			{
				playerLevelCounter = playerLevelCounter + 1;
				addedToLevel = true;
			}

			if(!isLevelGainedEffectPlaying)
			{
				StartCoroutine(levelGainedEffect());
			}
		}

		// This comes before the waitDefeat and waitVictory calls below so the deadline is fresh
		// when first compared. Otherwise, the first check would compare against the old
		// musicDoneTime (initially 0) and end the wait at once.
		if (takeDefeatTime) {
			// The wait ends 15 seconds before the clip finishes. For example, a 40 s clip shows
			// Continue 25 s after the request. A clip shorter than 15 s gives a deadline in the
			// past, so the button appears on the first check.
			musicDoneTime = Time.realtimeSinceStartup + (defeatClip.length - 15.00f);
			takeDefeatTime = false;
			defeatTimeTaken = true;
			
		}
		if (takeVictoryTime) {
			musicDoneTime = Time.realtimeSinceStartup + (victoryClip.length - 15.00f);
			takeVictoryTime = false;
			victoryTimeTaken = true;
			
		}
		// OnGUI sets these playing flags on every call while a result window is open. So after a
		// wait clears its flag, it is raised again; the done flags already latched true keep the
		// button shown.
		if (isDefeatPlaying) {
			
			waitDefeat ();
			
		}
		if(isVictoryPlaying) {
			waitVictory();
		}
		
	}

	/// <summary>
	/// Latches isVictoryMusicDone once real time passes musicDoneTime. Nothing in this class clears
	/// the done flag again.
	/// </summary>
	void waitVictory() {
		
		isVictoryPlaying = true;
		if (timeNow >= musicDoneTime) {
			isVictoryMusicDone = true;
			isVictoryPlaying = false;
			
		}
		
	}
	
	/// <summary>
	/// Same deadline check as waitVictory, but it sets the defeat flags. Both share musicDoneTime,
	/// which is safe because only one result window can be open at a time.
	/// </summary>
	void waitDefeat() {
		
		isDefeatPlaying = true;
		
		if (timeNow >= musicDoneTime) {
			isDefeatMusicDone = true;
			isDefeatPlaying = false;
		}
		
	}
	
	/// <summary>
	/// Mirrors the controls script's missile cooldown into this class so OnGUI can compare plain
	/// fields.
	/// </summary>
	void FetchCooldown(){
		
		if(controlsScript.missileCooldownIsOn){
			
			currentCooldown = controlsScript.currentMissileCooldown;
			totalCooldown = controlsScript.totalMissileCooldown;

			
			// For example, totalCooldown 5 gives thresholds 0.5, 1.0, ... 5.0. They are only
			// rebuilt while a cooldown runs, so between cooldowns they keep their last values.
			cooldownThreshold1 = totalCooldown/ 10 * 1;
			cooldownThreshold2 = totalCooldown/ 10 * 2;
			cooldownThreshold3 = totalCooldown/ 10 * 3;
			cooldownThreshold4 = totalCooldown/ 10 * 4;
			cooldownThreshold5 = totalCooldown/ 10 * 5;
			cooldownThreshold6 = totalCooldown/ 10 * 6;
			cooldownThreshold7 = totalCooldown/ 10 * 7;
			cooldownThreshold8 = totalCooldown/ 10 * 8;
			cooldownThreshold9 = totalCooldown/ 10 * 9;
			cooldownThreshold10 = totalCooldown/ 10 * 10;
		}
		
		else if(!controlsScript.missileCooldownIsOn){
			// With no cooldown running, only the remaining time is copied. It normally sits at or
			// below zero, which selects the cooldown-0 styles.
			currentCooldown = controlsScript.currentMissileCooldown;
		}
		
	}


	/// <summary>
	/// Unity can call OnGUI several times per frame, once for each GUI event. So the flag writes
	/// here are plain assignments that give the same result however often they repeat.
	/// </summary>
	void OnGUI () {

		//victory window
		if (levelScript.battleIsWon  && !levelScript.battleIsLost){
			
			// This window needs battleIsWon true and battleIsLost false. If both flags are true,
			// neither result window opens, and only the HUD below is drawn.
			isVictoryPlaying = true;
			if (!victoryTimeTaken) {
				takeVictoryTime = true;
			}
			
			// A 400x625 group, horizontally centred and raised 350 px above the screen centre.
			// Rects inside are relative to its top-left corner.
			GUI.BeginGroup (new Rect (Screen.width/2 - 200, Screen.height/2 - 350, 400, 625));
			GUI.Box(new Rect(0, 0,				400, 625), "VICTORY!\n" +
			        					 "\n" +
			        					"ROUND STATS:\n\n"+
			        					"XP earned\n" + levelScript.battlePoints + "\n\n" +
										"Enemies destroyed\n" + levelScript.battleKills + "\n\n" +
										"You survived all\n "+levelScript.totalWaves+" Waves"
										,boxEnd);
			
			//left
			if(levelScript.slayerAchieved){
				// Each medal column draws its gold, silver and bronze boxes into the same rect in
				// that order. When several flags are true, the last one drawn appears on top.
				GUI.Box(new Rect(50, 375, 75, 75),"",slayerA);
			}
			
			if(levelScript.slayerSilverAchieved){
				GUI.Box(new Rect(50, 375, 75, 75),"",slayerB);
			}
			
			
			if(levelScript.slayerBronzeAchieved){
				GUI.Box(new Rect(50, 375, 75, 75),"",slayerC);			
			}
			
			
			//center
			if(levelScript.protectorAchieved){
				GUI.Box(new Rect(160, 375, 75, 75),"",survivorA);
			}
			
			if(levelScript.protectorSilverAchieved){
				
				GUI.Box(new Rect(160, 375, 75, 75),"",survivorB);
			}
			
			
			if(levelScript.protectorBronzeAchieved){
				
				GUI.Box(new Rect(160, 375, 75, 75),"",survivorC);			
			}
			
			//right
			if(levelScript.skilledAchieved){
				
				GUI.Box(new Rect(270, 375, 75, 75),"",speedA);
			}
			
			if(levelScript.skilledSilverAchieved){
				
				GUI.Box(new Rect(270, 375, 75, 75),"",speedB);
			}
			
			
			if(levelScript.skilledBronzeAchieved){
				
				GUI.Box(new Rect(270, 375, 75, 75),"",speedC);			
			}

			//level indicator
			if(playerScript.playerLevel> manager.playerLevel){
				// manager.playerLevel holds the level at battle start, so this shows when
				// playerScript has moved past it during the battle.
				GUI.Label(new Rect(25, 475, 350, 50),"You have gained a level!",boxBasic);
			}
			
			// Because && short-circuits, GUI.Button is not called at all until the music wait
			// ends. The button is neither drawn nor clickable before then.
			if(isVictoryMusicDone && GUI.Button(new Rect(100, 540, 200, 75),"Continue",button)){
				
				// Resets game speed to normal and clears indicator markers before leaving the
				// battle. Scene 3 is loaded by build index.
				Time.timeScale = 1;
				controlsScript.ResetIndicatorMarkers();
				Application.LoadLevel(3);
			}
			
			GUI.EndGroup();
			
			
		}
		//defeat window
		else if (!levelScript.battleIsWon && levelScript.battleIsLost){
			// Same request and wait cycle as the victory branch, but it fills the defeat flags.
			// The stats show the wave reached instead of total waves survived.
			if (!defeatTimeTaken) {
				takeDefeatTime = true;
			}
			
			isDefeatPlaying = true;
			
			GUI.BeginGroup (new Rect (Screen.width/2 - 200, Screen.height/2 - 350, 400, 625));
			GUI.Box(new Rect(0, 0,				400, 625), "DEFEAT!\n"+
			                               "\n" +
			                                "ROUND STATS:\n\n"+
			        						"XP earned\n" + levelScript.battlePoints + "\n\n" +
			                                "Enemies destroyed\n" + levelScript.battleKills + "\n\n" +
			                                "Reached wave\n "+levelScript.currentWave+" of "+levelScript.totalWaves
			                        ,boxEnd);

			if(playerScript.playerLevel> manager.playerLevel){
				GUI.Label(new Rect(25, 475, 350, 50),"You have gained a level!",boxBasic);
			}
			
			
			// As with victory, Continue is only drawn after isDefeatMusicDone latches. Clicking it
			// runs the same reset and scene load.
			if(isDefeatMusicDone && GUI.Button(new Rect(100, 540, 200, 75),"Continue",button)){
				
				Time.timeScale = 1;
				controlsScript.ResetIndicatorMarkers();
				Application.LoadLevel(3);
			}
			
			GUI.EndGroup();
			
			
		}

		
		// An 800x171 bar centred horizontally and pinned to the bottom edge. It is drawn every
		// frame, including behind an open result window.
		GUI.BeginGroup (new Rect (Screen.width/2 - 400, Screen.height - 171, 800, 171));
		
		// All rectangles are now adjusted to the group. (0,0) is the topleft corner of the group.
		
		GUI.Box (new Rect (0,0,800,171), "",background);
			// The slot buttons are only drawn inside these three blocks. If no selection flag is
			// true, no slot buttons appear, though the icons below still do. Each block uses the
			// Active style for its own slot and Inactive for the others.
			if (leftIsSelected) {
				// The !manager.isQuit test comes after GUI.Button, so the button is still drawn
				// while quitting, but clicks are ignored.
				if(GUI.Button ( new Rect (93,26,124,109), "",ButtonLActive) && !manager.isQuit)
				{
					// Slot 0 holding code 0 selects basicMissile1. Otherwise, slot 1 holding code
					// 1 selects basicMissile2. In the left and right blocks, this click leaves the
					// selection flags unchanged.
					if(ammoScript.finalInventory[0] == 0){
						controlsScript.currentMissile = controlsScript.basicMissile1;
						GUI.Box (new Rect (114,37,84,83), "",iconBasic1);
				}
				
					else if(ammoScript.finalInventory[1] == 1){
						controlsScript.currentMissile = controlsScript.basicMissile2;
						GUI.Box (new Rect (114,37,84,83), "",iconBasic2);
				}
				
				}
				
				// For the centre slot, code 2 fires at once and moves the selection back to the
				// left slot. Codes 3 and 4 only choose advancedMissile2 or advancedMissile3 and
				// mark the centre as selected.
				if(GUI.Button ( new Rect (343,26,114,109), "",ButtonCInactive) && !manager.isQuit){
					
					
					// The spawn is blocked while a missile cooldown runs. In that case, and with
					// code 2, nothing happens and no later branch matches.
					if(ammoScript.finalInventory[2] == 2 && !controlsScript.missileCooldownIsOn && !manager.isQuit){
						controlsScript.SpawnAdvancedMissile1();

						rightsSelected = false;
						leftIsSelected = true;
						centerIsSelected = false;

					GUI.Box (new Rect (360,36,83,89), "", iconAlt1);
				}

					else if(ammoScript.finalInventory[2] == 3){
						controlsScript.currentMissile = controlsScript.advancedMissile2;


						rightsSelected = false;
						leftIsSelected = false;
						centerIsSelected = true;

					GUI.Box (new Rect (360,36,83,89), "",iconAlt2);
				}

					else if(ammoScript.finalInventory[2] == 4){
						controlsScript.currentMissile = controlsScript.advancedMissile3;


						rightsSelected = false;
						leftIsSelected = false;
						centerIsSelected = true;

					GUI.Box (new Rect (360,36,83,89), "",iconAlt3);
				}
					
					
				}
				// For the right slot, code 5 chooses specialMissile1 and selects the right slot.
				// Code 6 spawns immediately when no cooldown is running and hands the selection
				// back to the left slot.
				if(GUI.Button ( new Rect (583,26,123,111), "",ButtonRInactive) && !manager.isQuit){
					if(ammoScript.finalInventory[3] == 5){
						controlsScript.currentMissile = controlsScript.specialMissile1;

					rightsSelected = true;
					leftIsSelected = false;
					centerIsSelected = false;

					GUI.Box (new Rect (603,37,84,83), "",iconSpec1);
				}

					else if(ammoScript.finalInventory[3] == 6 && !controlsScript.missileCooldownIsOn && !manager.isQuit){
						controlsScript.SpawnSpecialMissile2();
					rightsSelected = false;
					leftIsSelected = true;
					centerIsSelected = false;
					GUI.Box (new Rect (603,37,84,83), "",iconSpec2);
				}
					
				}
			}
		
			// This block is the same as the others except for the left button, which also moves
			// the selection to the left slot.
			if (centerIsSelected) {
				if(GUI.Button ( new Rect (93,26,124,109), "",ButtonLInactive) && !manager.isQuit){
					if(ammoScript.finalInventory[0] == 0){
						controlsScript.currentMissile = controlsScript.basicMissile1;
						GUI.Box (new Rect (114,37,84,83), "",iconBasic1);
					}
					
					else if(ammoScript.finalInventory[1] == 1){
						controlsScript.currentMissile = controlsScript.basicMissile2;
						GUI.Box (new Rect (114,37,84,83), "",iconBasic2);
					}
					// The selection moves to the left slot even if neither inventory check matched
					// and no missile was assigned.
					rightsSelected = false;
					leftIsSelected = true;
					centerIsSelected = false;
				}
				
				if(GUI.Button ( new Rect (343,26,114,109), "",ButtonCActive) && !manager.isQuit){
					
					
					if(ammoScript.finalInventory[2] == 2 && !controlsScript.missileCooldownIsOn && !manager.isQuit){
						controlsScript.SpawnAdvancedMissile1();
						
						rightsSelected = false;
						leftIsSelected = true;
						centerIsSelected = false;
						
						GUI.Box (new Rect (360,36,83,89), "", iconAlt1);
					}
					
					else if(ammoScript.finalInventory[2] == 3){
						controlsScript.currentMissile = controlsScript.advancedMissile2;
						
						
						rightsSelected = false;
						leftIsSelected = false;
						centerIsSelected = true;
						
						GUI.Box (new Rect (360,36,83,89), "",iconAlt2);
					}
					
					else if(ammoScript.finalInventory[2] == 4){
						controlsScript.currentMissile = controlsScript.advancedMissile3;
						
						
						rightsSelected = false;
						leftIsSelected = false;
						centerIsSelected = true;
						
						GUI.Box (new Rect (360,36,83,89), "",iconAlt3);
					}
					
					
				}
				if(GUI.Button ( new Rect (583,26,123,111), "",ButtonRInactive) && !manager.isQuit){
					if(ammoScript.finalInventory[3] == 5){
						controlsScript.currentMissile = controlsScript.specialMissile1;
						
						rightsSelected = true;
						leftIsSelected = false;
						centerIsSelected = false;
						
						GUI.Box (new Rect (603,37,84,83), "",iconSpec1);
					}
					
					else if(ammoScript.finalInventory[3] == 6 && !controlsScript.missileCooldownIsOn && !manager.isQuit){
						controlsScript.SpawnSpecialMissile2();
						rightsSelected = false;
						leftIsSelected = true;
						centerIsSelected = false;
						GUI.Box (new Rect (603,37,84,83), "",iconSpec2);
					}
					
				}
				}
			
			// Here the right slot uses its Active style. The clicks behave as in the left-selected
			// block.
			if (rightsSelected) {
				if(GUI.Button ( new Rect (93,26,124,109), "",ButtonLInactive) && !manager.isQuit)
				{
					if(ammoScript.finalInventory[0] == 0){
						controlsScript.currentMissile = controlsScript.basicMissile1;
						GUI.Box (new Rect (114,37,84,83), "",iconBasic1);
				}
				
					else if(ammoScript.finalInventory[1] == 1){
						controlsScript.currentMissile = controlsScript.basicMissile2;
						GUI.Box (new Rect (114,37,84,83), "",iconBasic2);
				}
				
				}
				
				if(GUI.Button ( new Rect (343,26,114,109), "",ButtonCInactive) && !manager.isQuit){
					
					
					if(ammoScript.finalInventory[2] == 2 && !controlsScript.missileCooldownIsOn && !manager.isQuit){
						controlsScript.SpawnAdvancedMissile1();

						rightsSelected = false;
						leftIsSelected = true;
						centerIsSelected = false;

					GUI.Box (new Rect (360,36,83,89), "", iconAlt1);
				}

					else if(ammoScript.finalInventory[2] == 3){
						controlsScript.currentMissile = controlsScript.advancedMissile2;


						rightsSelected = false;
						leftIsSelected = false;
						centerIsSelected = true;

						GUI.Box (new Rect (360,36,83,89), "",iconAlt2);
				}

					else if(ammoScript.finalInventory[2] == 4){
						controlsScript.currentMissile = controlsScript.advancedMissile3;


						rightsSelected = false;
						leftIsSelected = false;
						centerIsSelected = true;

						GUI.Box (new Rect (360,36,83,89), "",iconAlt3);
				}
					
					
				}
				if(GUI.Button ( new Rect (583,26,123,111), "",ButtonRActive) && !manager.isQuit){
					if(ammoScript.finalInventory[3] == 5){
						controlsScript.currentMissile = controlsScript.specialMissile1;

					rightsSelected = true;
					leftIsSelected = false;
					centerIsSelected = false;

					GUI.Box (new Rect (603,37,84,83), "",iconSpec1);
				}

					else if(ammoScript.finalInventory[3] == 6 && !controlsScript.missileCooldownIsOn && !manager.isQuit){
						controlsScript.SpawnSpecialMissile2();
					rightsSelected = false;
					leftIsSelected = true;
					centerIsSelected = false;
					GUI.Box (new Rect (603,37,84,83), "",iconSpec2);
				}
					
				}
				}

			// Icons are drawn after the buttons, so they sit on top of the button graphics. Each
			// one depends only on the slot's inventory code, not on the current selection.
			if (ammoScript.finalInventory[0] == 0) {
				GUI.Box (new Rect (116,37,84,83), "",iconBasic1);
			}
			
			if (ammoScript.finalInventory[1] == 1) {
				GUI.Box (new Rect (116,37,84,83), "",iconBasic2);
			}
			
			// Code 2, 3 or 4 in slot 2 picks one of three centre icons, and code 5 or 6 in slot 3
			// picks one of two right icons. Any other code leaves that slot without an icon.
			if (ammoScript.finalInventory[2] == 2) {
				GUI.Box (new Rect (359,36,83,89), "",iconAlt1);
			}
			
			else if (ammoScript.finalInventory[2] == 3) {
				GUI.Box (new Rect (359,36,83,89), "",iconAlt2);
			}
			
			else if (ammoScript.finalInventory[2] == 4) {
				GUI.Box (new Rect (359,36,83,89), "",iconAlt3);
			}

			if (ammoScript.finalInventory[3] == 5) {
				GUI.Box (new Rect (603,37,84,83), "",iconSpec1);
			}
			
			else if (ammoScript.finalInventory[3] == 6) {
				GUI.Box (new Rect (603,37,84,83), "",iconSpec2);
			}
			// Both cooldown overlays share one style index. It drops from 10 just after a cooldown
			// starts to 1 when it is nearly over, or 0 when none remains. Example: total 5 and
			// current 3.2 falls between 3.0 and 3.5, so it selects style 4.
			if (currentCooldown <= 0.0f) {
				GUI.Box (new Rect (324,11,152,56), "",mCooldown0);
				GUI.Box (new Rect (560,12,157,58), "",rCooldown0);
				
			}
			// The ranges are half-open at the bottom, so a value exactly on a threshold falls into
			// the lower band.
			if (currentCooldown > 0.0f && currentCooldown <= cooldownThreshold1) {
				GUI.Box (new Rect (324,11,152,56), "",mCooldown10);
				GUI.Box (new Rect (560,12,157,58), "",rCooldown10);
			}
			
			if (currentCooldown > cooldownThreshold1  && currentCooldown <= cooldownThreshold2) {
				GUI.Box (new Rect (324,11,152,56), "",mCooldown9);
				GUI.Box (new Rect (560,12,157,58), "",rCooldown9);
			}
			
			if (currentCooldown > cooldownThreshold2 && currentCooldown <= cooldownThreshold3) {
				GUI.Box (new Rect (324,11,152,56), "",mCooldown8);
				GUI.Box (new Rect (560,12,157,58), "",rCooldown8);
			}
			
			if (currentCooldown > cooldownThreshold3 && currentCooldown <= cooldownThreshold4) {
				GUI.Box (new Rect (324,11,152,56), "",mCooldown7);
				GUI.Box (new Rect (560,12,157,58), "",rCooldown7);
			}
			
			if (currentCooldown > cooldownThreshold4 && currentCooldown <= cooldownThreshold5) {
				GUI.Box (new Rect (324,11,152,56), "",mCooldown6);
				GUI.Box (new Rect (560,12,157,58), "",rCooldown6);
			}
			
			if (currentCooldown > cooldownThreshold5 && currentCooldown <= cooldownThreshold6) {
				GUI.Box (new Rect (324,11,152,56), "",mCooldown5);
				GUI.Box (new Rect (560,12,157,58), "",rCooldown5);
			}
			
			if (currentCooldown > cooldownThreshold6 && currentCooldown <= cooldownThreshold7) {
				GUI.Box (new Rect (324,11,152,56), "",mCooldown4);
				GUI.Box (new Rect (560,12,157,58), "",rCooldown4);
			}
			
			if (currentCooldown > cooldownThreshold7 && currentCooldown <= cooldownThreshold8) {
				GUI.Box (new Rect (324,11,152,56), "",mCooldown3);
				GUI.Box (new Rect (560,12,157,58), "",rCooldown3);
			}
			
			if (currentCooldown > cooldownThreshold8 && currentCooldown <= cooldownThreshold9) {
				GUI.Box (new Rect (324,11,152,56), "",mCooldown2);
				GUI.Box (new Rect (560,12,157,58), "",rCooldown2);
			}
			
			// Anything above the ninth threshold, including values above totalCooldown, draws
			// style 1.
			if (currentCooldown > cooldownThreshold9) {
				GUI.Box (new Rect (324,11,152,56), "",mCooldown1);
				GUI.Box (new Rect (560,12,157,58), "",rCooldown1);
			}
			
			
			// Five segments change from green to red starting at the left, one per point of health
			// lost. Health outside 0 to 5 draws no segments.
			if(health == 5){
				GUI.Box (new Rect (74,145,133,22), "",heatlhGreen1);
				GUI.Box (new Rect (206,145,130,22), "",heatlhGreen2);
				GUI.Box (new Rect (336,145,129,22), "",heatlhGreen3);
				GUI.Box (new Rect (465,145,131,22), "",heatlhGreen4);
				GUI.Box (new Rect (594,145,133,22), "",heatlhGreen5);
			}
			
			if(health == 4){
				GUI.Box (new Rect (74,145,133,22), "",healthRed1);
				GUI.Box (new Rect (206,145,130,22), "",heatlhGreen2);
				GUI.Box (new Rect (336,145,129,22), "",heatlhGreen3);
				GUI.Box (new Rect (465,145,131,22), "",heatlhGreen4);
				GUI.Box (new Rect (594,145,133,22), "",heatlhGreen5);
			}
			
			if(health == 3){
				GUI.Box (new Rect (74,145,133,22), "",healthRed1);
				GUI.Box (new Rect (206,145,130,22), "",healthRed2);
				GUI.Box (new Rect (336,145,129,22), "",heatlhGreen3);
				GUI.Box (new Rect (465,145,131,22), "",heatlhGreen4);
				GUI.Box (new Rect (594,145,133,22), "",heatlhGreen5);
			}
			
			if(health == 2){
				GUI.Box (new Rect (74,145,133,22), "",healthRed1);
				GUI.Box (new Rect (206,145,130,22), "",healthRed2);
				GUI.Box (new Rect (336,145,129,22), "",healthRed3);
				GUI.Box (new Rect (465,145,131,22), "",heatlhGreen4);
				GUI.Box (new Rect (594,145,133,22), "",heatlhGreen5);		
			}
			
			if(health == 1){
				GUI.Box (new Rect (74,145,133,22), "",healthRed1);
				GUI.Box (new Rect (206,145,130,22), "",healthRed2);
				GUI.Box (new Rect (336,145,129,22), "",healthRed3);
				GUI.Box (new Rect (465,145,131,22), "",healthRed4);
				GUI.Box (new Rect (594,145,133,22), "",heatlhGreen5);
				
			}
			
			if(health == 0){
				GUI.Box (new Rect (74,145,133,22), "",healthRed1);
				GUI.Box (new Rect (206,145,130,22), "",healthRed2);
				GUI.Box (new Rect (336,145,129,22), "",healthRed3);
				GUI.Box (new Rect (465,145,131,22), "",healthRed4);
				GUI.Box (new Rect (594,145,133,22), "",healthRed5);
				
			}
			
			GUI.EndGroup();
			
		// Drawn after EndGroup, so these two boxes use screen coordinates. One shows level and XP
		// at the top left, the other shows wave progress anchored 210 px from the right edge.
		GUI.Box (new Rect (10, 10, 310, 100), "Level: "+playerScript.playerLevel+"\nBattle XP: " + levelScript.battlePoints + "\nLevel XP: "+ playerScript.currentPoints +" / "+playerScript.pointsNeeded, boxBasic3);
		GUI.Box (new Rect (Screen.width - 210, 10, 200, 50), "Wave: "+levelScript.currentWave+" / "+levelScript.totalWaves, boxBasic2);
	
		}
	
	
	}
