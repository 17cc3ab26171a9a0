/*
 * Shows a story screen chosen by the player's title. Start finds the game, player, audio and level
 * managers under the cloned game manager. OnGUI draws a control panel and the story clips for that
 * title. Update leaves the screen once changeScreen is set, either by a button or because the game
 * manager's title equals the player's title. On leaving, it stops the story music, resets the
 * level manager, updates and saves the player stats, destroys the game manager object and loads
 * scene index 1.
 */
using UnityEngine;

public class StartScene1 : MonoBehaviour {

	public GameObject managerObject;
	public GameManagerScript manager;
	
	public GameObject playerManager;
	public PlayerManagerScript playerScript;

	public GameObject AManager;
	public AudioManagerScript audioManager;

	public GameObject levelManager;
	public LevelManagerScript levelScript;
	
	public string playerTitle;
	
	/// <summary>
	/// This single flag is set by either button and by the title check in Update; once it is true,
	/// OnGUI stops drawing and Update runs the exit sequence.
	/// </summary>
	private bool changeScreen;
	public string story1 = "story1 Create a mention by simply writing the team member @login in a ticket, a wiki, a stand up report, a message, commit message or a merge request and your team member will receive an alert with a link to it. You can also create a mention for your entire team by typing @team. If you want to send a mention to a specific group of users, you can add a label";
	public string story2 = "story2";
	public string story3 = "story3";
	public string story4 = "story4";
	
	public int maxPic;
	/// <summary>
	/// Index of the clip on show, starting at 1. The right button increments it, and the active
	/// title's block wraps it back to 1 once it passes that title's clip count.
	/// </summary>
	public int showClipNumber;
	
	public GUIStyle buttonL;
	public GUIStyle buttonR;
	
   	/// <summary>
   	/// Each story clip is drawn as an empty box in one of these styles, so the style alone supplies
   	/// what is shown. Set 02 serves the Sergeant title, 03 Major, 04 Commander and 05 Supreme
   	/// Commander.
   	/// </summary>
   	public GUIStyle Story_02_clip_01;
   	public GUIStyle Story_02_clip_02;
   	public GUIStyle Story_02_clip_03;
    public GUIStyle Story_03_clip_01;
   	public GUIStyle Story_03_clip_02;
   	public GUIStyle Story_03_clip_03; 	
   	public GUIStyle Story_04_clip_01;
   	public GUIStyle Story_04_clip_02;
   	public GUIStyle Story_04_clip_03;

   	public GUIStyle Story_05_clip_01;
   	public GUIStyle Story_05_clip_02;
   	public GUIStyle Story_05_clip_03;
   	public GUIStyle Story_05_clip_04;
   	
   	public GUIStyle hologramBox;
   	
   	public GUIStyle button;
   	
   	public GUIStyle controller;
   	public GUIStyle playButton;
    public GUIStyle mCooldown;
    public GUIStyle rCooldown;   
    public GUIStyle weaponSelectButtonR;
    public GUIStyle picNumberBox;  
    
    public GUIStyle loadingButton;
    private bool loadingButtonOn;
	
	// Use this for initialization
	 void Start () {
		managerObject = GameObject.Find("GameManager(Clone)");		
		manager = managerObject.GetComponent<GameManagerScript>();
		
		playerManager = GameObject.Find("GameManager(Clone)/PlayerManager");
		playerScript = playerManager.GetComponent<PlayerManagerScript>();

		AManager = GameObject.Find("GameManager(Clone)/AudioManager");
		audioManager = AManager.GetComponent<AudioManagerScript>();
		
		levelManager = GameObject.Find("GameManager(Clone)/LevelManager");
		levelScript = levelManager.GetComponent<LevelManagerScript>();

		// Begins on the first clip, which is what the title blocks in OnGUI test for first.
		showClipNumber = 1;
	}
	
	// Update is called once per frame
	void Update () {
		// Stats are updated and saved before managerObject is destroyed, because the level, player
		// and audio managers were found as children of that object.
		if(changeScreen) {
			
			audioManager.playStoryMusic = false;
			
			levelScript.ResetLevelManager();
			levelScript.UpdateGlobalPlayerStats();
			playerScript.SavePlayerStats();

			Destroy(managerObject);
			loadingButtonOn = true;
			
			Application.LoadLevel(1);
		}

		// While the two titles differ, the local playerTitle copy follows the player manager's
		// title. As soon as they match, changeScreen is set and the exit sequence runs on the next
		// Update.
		if(manager.playerTitle != playerScript.playerTitle) {
			playerTitle = playerScript.playerTitle;
		}
		
		if(manager.playerTitle == playerScript.playerTitle) {
			changeScreen = true;
		}
	}
	void OnGUI() {
	
	// Everything here, including the music flag, happens only while the screen is still showing.
	// playStoryMusic is set true on every GUI pass and cleared in Update on exit.
	if(!changeScreen) {
		
		audioManager.playStoryMusic = true;
		// The box containing the story - Controller
		GUI.BeginGroup(new Rect(Screen.width/2-400, Screen.height - 171, 800, 171));
		
		// The Box - Controller
        GUI.Box (new Rect(0,0,800,171), string.Empty, controller);
		
        // Decorative cooldown boxes drawn inside the bottom panel group, so their coordinates are
        // relative to the panel.
        GUI.Box (new Rect(324,11,152,56), string.Empty, mCooldown);
        GUI.Box (new Rect(560,12,157,58), string.Empty, rCooldown);
		
		// The Play Button
        if(GUI.Button(new Rect(583,26,123,111), string.Empty, playButton)) {
            // The play button also ends the story screen, and it sets the audio manager's
            // pressButton flag.
            changeScreen = true;
			audioManager.pressButton = true;
        }
		GUI.EndGroup();
		
		
		// The box containing the story - Story
	    GUI.BeginGroup(new Rect(Screen.width/2-300,100,600,950));
    	
	// Coordinates in this group are relative to its corner, which is centred horizontally at
	// Screen.width/2-300 for a width of 600.
	if(GUI.Button(new Rect(200, 675, 200, 100), "CONTINUE", button)) {
    	changeScreen = true;
    }

    // Each title block draws the hologram frame and then the clip matching showClipNumber. A title
    // that equals none of the four strings draws no clip.
    if(playerScript.playerTitle == "Sergeant") {
    
    if(showClipNumber == 1) {
    	// The Box
    	GUI.Box (new Rect(0,0,600,950), string.Empty, hologramBox);
   	    GUI.Box (new Rect(10,10,580,930), string.Empty, Story_02_clip_01);
    }
    if(showClipNumber == 2 ) {
    	// The Box
    	GUI.Box (new Rect(0,0,600,950), string.Empty, hologramBox);
    	GUI.Box (new Rect(10,10,580,930), string.Empty, Story_02_clip_02);
    }
    if(showClipNumber == 3 ) {
    	// The Box
    	GUI.Box (new Rect(0,0,600,950), string.Empty, hologramBox);
   	    GUI.Box (new Rect(10,10,580,930), string.Empty, Story_02_clip_03);
    }   
    
    	// Example: pressing the right button on clip 3 sets the counter to 4 after this block has
    	// already run. On the next GUI pass none of the three clip checks match, and this check
    	// resets the counter to 1.
    	if(showClipNumber > 3) {
    		showClipNumber = 1;
    	}
    }  
    
    if(playerScript.playerTitle == "Major") {
	
	if(showClipNumber == 1) {
		// The Box
		GUI.Box (new Rect(0,0,600,950), string.Empty, hologramBox);
   	    GUI.Box (new Rect(10,10,580,930), string.Empty, Story_03_clip_01);
    }
    if(showClipNumber == 2 ) {
    	// The Box
    	GUI.Box (new Rect(0,0,600,950), string.Empty, hologramBox);
    	GUI.Box (new Rect(10,10,580,930), string.Empty, Story_03_clip_02);
    }
    if(showClipNumber == 3 ) {
    	// The Box
    	GUI.Box (new Rect(0,0,600,950), string.Empty, hologramBox);
   	GUI.Box (new Rect(10,10,580,930), string.Empty, Story_03_clip_03);
    }    
    
    	// Same wrap rule as above, for the three Major clips.
    	if(showClipNumber > 3) {
    		showClipNumber = 1;
   	}
    }
    if(playerScript.playerTitle == "Commander") {
    
    if(showClipNumber == 1) {
    	// The Box
    	GUI.Box (new Rect(0,0,600,950), string.Empty, hologramBox);
   	    GUI.Box (new Rect(10,10,580,930), string.Empty, Story_04_clip_01);
    }
    if(showClipNumber == 2 ) {
    	// The Box
    	GUI.Box (new Rect(0,0,600,950), string.Empty, hologramBox);
    	GUI.Box (new Rect(10,10,580,930), string.Empty, Story_04_clip_02);
    }
    if(showClipNumber == 3 ) {
    	// The Box
    	GUI.Box (new Rect(0,0,600,950), string.Empty, hologramBox);
   	    GUI.Box (new Rect(10,10,580,930), string.Empty, Story_04_clip_03);
    }    
 
    	if(showClipNumber > 3) {
    		// Same wrap rule, for the three Commander clips.
    		showClipNumber = 1;
    	}
    }    

    if(playerScript.playerTitle == "Supreme Commander") {
    
    if(showClipNumber == 1) {
    	// The Box
    	GUI.Box (new Rect(0,0,600,950), string.Empty, hologramBox);
   	    GUI.Box (new Rect(10,10,580,930), string.Empty, Story_05_clip_01);
    }
    if(showClipNumber == 2 ) {
    	// The Box
    	GUI.Box (new Rect(0,0,600,950), string.Empty, hologramBox);
    	GUI.Box (new Rect(10,10,580,930), string.Empty, Story_05_clip_02);
    }
    if(showClipNumber == 3 ) {
    	// The Box
    	GUI.Box (new Rect(0,0,600,950), string.Empty, hologramBox);
   	    GUI.Box (new Rect(10,10,580,930), string.Empty, Story_05_clip_03);
    }   
    if(showClipNumber == 4 ) {
    	// The Box
    	GUI.Box (new Rect(0,0,600,950), string.Empty, hologramBox);
   	    GUI.Box (new Rect(10,10,580,930), string.Empty, Story_05_clip_04);
    }       

    	// This title has four clips, so the counter wraps only above 4.
    	if(showClipNumber > 4) {
    		showClipNumber = 1;
    	}
    }   
    
   	// The button sits after the title blocks, so the new clip value is drawn and wrapped on the
   	// following GUI pass.
   	if(GUI.Button(new Rect(449,50,147,177), string.Empty, weaponSelectButtonR)) {
    	showClipNumber++;
		audioManager.pressButton = true;
    } 
    
    	// The Box
        GUI.Box (new Rect(250, 10, 100, 50), string.Empty + showClipNumber + " / " + (playerScript.playerTitle == "Supreme Commander" ? 4 : 3), picNumberBox);	
    	
    	// Closes the story group; every BeginGroup must be paired with an EndGroup.
    	GUI.EndGroup();
	}
    }
}
