/*
 * Draws the game's main menu with Unity's immediate-mode GUI and animates the sliding doors that
 * cover it. Start looks up the game manager, audio manager and settings objects. Update reads
 * difficulty and player tier from the game manager and starts door coroutines when the openDoors
 * or closeDoors flags are set. OnGUI shows one screen at a time (main, story, credits or info)
 * using mutually exclusive bool flags. Pressing play closes the doors and, three seconds later,
 * switchScene moves the manager into briefing and loads scene 1. The manager's version1 flag
 * chooses between two layouts and two door texture sets.
 */
using UnityEngine;
using System.Collections;


public class MainMenu : MonoBehaviour
{

public GameObject GManager;
/// <summary>
/// Cached in Start from the object named "GameManager(Clone)"; Update and OnGUI read difficulty,
/// tier and version1 from it every frame.
/// </summary>
public GameManagerScript manager;
public GameObject AManager;
/// <summary>
/// Receives one-shot sound requests as bool flags (pressButton, pressBackButton, closedoors) rather
/// than method calls.
/// </summary>
public AudioManagerScript audioManager;

public GameObject settingsObject;
public Menu_Settings settingsScript;

/// <summary>
/// Master switch for the whole menu; when false, OnGUI draws only the door overlay.
/// </summary>
public bool isOn;
/// <summary>
/// Highest story page the current player tier unlocks, shown as the denominator of the page
/// counter; Update sets it to 4 + 3 * (tier - 1), e.g. tier 3 gives 10.
/// </summary>
public int maxPic;

//BUTTON TEXTS
public GUIStyle titleTxt;
public GUIStyle playText;
public GUIStyle storyText;
public GUIStyle creditsText;
public GUIStyle instrText;

public GUIStyle weaponsTxt;
public GUIStyle gameplayTxt;

public GUIStyle buttonL;
public GUIStyle buttonR;

//STORY CLIPS
public GUIStyle Story_01_clip_01;
public GUIStyle Story_01_clip_02;
public GUIStyle Story_01_clip_03;
public GUIStyle Story_01_clip_04;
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

/// <summary>
/// Screen flags: transitions clear one and set another, so normally only one of these or isMainOn
/// is true at a time.
/// </summary>
private bool isInstOn;
private bool isSetOn;
private bool isCredOn;
private bool isInfoOn;
private bool showBackButton;

private string instructionsText = 
"Morris is a Galactic Sentinel, a peacekeeper of the Galactic Order. His mission is to defend the galaxy, where countless planets and their inhabitants rely on the peacekeepers to defend their peaceful homeworlds.\n\n" +
"But alas, now the galaxy is in turmoil! There is a rise of a new and evil power, who call themselves The War Council. They are a united army of evil and warmongering species, who are set to destroy the Galactic Order and enslave its citizens.\n\n" +
"Also they have just executed a very devious plan, and kidnapped The Galactic Orders leader, princess Mini.\n\n" +
"Morris is now facing the difficult task of finding and saving the princess. At the same time he also needs to defend the peace of the galaxy and protect its peaceloving citizens from certain destruction and enslavement.\n";


private string infoText =
"\n\n" +
"Morris can select a maximum of 3 different weapons to use in the battles. More powerful weapons will be available, once Morris gains more experience and trust in the Galactic Orders ranks.\n\n" +

"Select a weapon to use, and touch the screen where you want to aim it. Note that some weapons are launched automatically at a specific location.\n\n\n\n" +

"To win the game, the planet must survive the enemy attack. To do that, Morris needs to destroy all enemies before they reach the planet.\n\n" +
"The galactic threat level is analyzed from this devices current signal levels, and it affects the games difficulty.\n" +
"Good signal levels will make the threat level more peaceful, but bad signals will make it more chaotic!\n\n" +
"© Nebula Works Ltd\n" +
"version 1.01";
private string instructionsText2 = 
"Story:\n" +
"You are a Galactic Sentinel, a peacekeeper of the Galactic Order. Your mission is to defend the galaxy and prevent planets and " +
"their inhabitants from becoming annihilated. You can select a maximum of 3 different weapons to use in the battles. " +
"More powerful weapons will be available, once You gains more experience and trust in the Galactic Orders ranks.\n\n" +

"How to play:\n" +
"Select a weapon to use, and touch the screen where you want to aim it. Note that some weapons are launched automatically at a specific location.\n\n" +

"To win the game, the planet must survive the enemy attack. To do that, You need to destroy all enemies before they reach the planet.\n\n" +
"The final wave:\n" +
"You will have to last until the counter goes to zero. If the planet gets hit during a boss battle and the counter is above 60, the planet will lose health. Otherwise five seconds are added to the counter to make the battle even more challenging!\n" +
"Good luck, Peacekeeper!";


private string infoText2 =
"Galactic Sentinel analyzes this devices current signal levels to determine how hard it is to play at any current time.\n\n" +
"This way, the signal levels determine the galactic threat level and affect the games difficulty.\n" +
"Good signal levels will make the threat level more peaceful, but bad signals will make it more chaotic!\n\n\n\n" +

"Thanks to:\n" +
"mr. Lee Carter,\n" +
"mr. Dana Fox,\n" +
"mr. Robin Hale and\n" +
"mr. Chris Vale\n" +
"for providing additional help and feedback.\n\n" + 
"Special thanks to:\n" +
"mr. Jordan Price, who made this all possible.\n";

/// <summary>
/// Hit areas for the four main menu buttons, stacked 150 pixels apart; their labels are drawn 5
/// pixels lower as separate boxes.
/// </summary>
Rect playBox = new Rect(200,300,400,100);
Rect instBox = new Rect(200,450,400,100);
Rect credBox = new Rect(200,600,400,100);
Rect infoBox = new Rect(200,750,400,100);

private string creditsString = "NEBULA WORKS";
private string creditsLegalString = "The game uses Gem Shader © Unity Technologies\n" +
"Sui Generis Rg Font © Ray Larabie\n" +
"All music and sfx are © Sam Rivers\n" +
"©Nebula Works Ltd";

private string creditsString2 = 
	"Sam Rivers\n\n" +
	"Alex Stone\n\n" +
	"Kim Harper\n\n" +
	"Pat Morgan\n\n\n\n";
private string creditsLegalString2 = 
	"The game uses Gem Shader © Unity Technologies\n\n" +
	"Sui Generis Rg Font © Ray Larabie\n\n" +
	"All music and sfx are © Sam Rivers"
	;

/// <summary>
/// True while the main menu screen is showing; the back buttons set it again when leaving a
/// sub-screen.
/// </summary>
public bool isMainOn;

/// <summary>
/// Set by switchScene so repeated play presses during the 3 second wait don't queue another scene
/// load.
/// </summary>
private bool isSwitching = false;

/// <summary>
/// Copied each frame from the manager's difficulty; only values 0 to 5 change the threat text
/// colour.
/// </summary>
public int threatLevel;

/// <summary>
/// Public requests polled by Update; the coroutines clear them once the animation ends.
/// </summary>
public bool openDoors;
public bool closeDoors;
/// <summary>
/// Starts true, so the first door animation that can run is a close; Update only opens when this is
/// false and only closes when it is true.
/// </summary>
private bool doorsAreOpen = true;
/// <summary>
/// Door animation frames ordered from open to closed; the close coroutines play them forward and
/// the open coroutines play them backward.
/// </summary>
public Texture2D[] doorTextures;
public Texture2D[] doorTextures2;
/// <summary>
/// Seconds each door frame stays on screen, so one full animation lasts the array length times this
/// value.
/// </summary>
public float doorTimer;
/// <summary>
/// Guards that stop Update from starting a new coroutine every frame while one is still running.
/// </summary>
private bool isOpening;
private bool isClosing;

public GUIStyle backgroundDoors;
public GUIStyle backgroundDoors2;
public GUIStyle backgroundUpDoor;
public GUIStyle button;
public GUIStyle background;

public bool leftIsSelected;
public bool centerIsSelected;
public bool rightsSelected;

public GUIStyle ButtonLActive;
public GUIStyle ButtonLInactive;
public GUIStyle ButtonCActive;
public GUIStyle ButtonCInactive;
public GUIStyle ButtonRActive;
public GUIStyle ButtonRInactive;

public GUIStyle mCooldown;
public GUIStyle rCooldown;

public GUIStyle textBox;
public GUIStyle textBoxCredits;
public GUIStyle textBoxCreditsLegal;
public GUIStyle playButton;
public GUIStyle basicButton;
public GUIStyle backButton;
public GUIStyle exitButton;
public GUIStyle threatBox;

public GUIStyle hologramBox;
public GUIStyle hologramBox2;
public GUIStyle ghLogoText;
public GUIStyle morrisPic;
public GUIStyle miniPic;
public GUIStyle ghText;
public GUIStyle weaponSelectButtonR;
public GUIStyle weaponSelectButtonL;
public GUIStyle picNumberBox;
/// <summary>
/// 1-based index of the story page shown on the story screen; the arrow buttons wrap it between 1
/// and the tier's limit.
/// </summary>
public int pictureNumber;

// Use this for initialization
void Start () 
{

// GameObject.Find returns null when nothing has this exact name, and the GetComponent call on the
// next line would then throw, so these three objects must exist when the menu starts.
GManager = GameObject.Find("GameManager(Clone)");
manager = GManager.GetComponent<GameManagerScript>();

AManager = GameObject.Find("AudioManager");
audioManager = AManager.GetComponent<AudioManagerScript>();

settingsObject = GameObject.Find("Settings");
settingsScript = settingsObject.GetComponent<Menu_Settings>();

// Start state: the centre button is marked selected and the story begins on its first page.
centerIsSelected = true;
pictureNumber = 1;

}

// Update is called once per frame
void Update () 
{


	// Opening needs a request, no open already running, and doors currently closed; version1 picks
	// which door texture set animates.
	if(openDoors == true && isOpening == false && doorsAreOpen == false)
	{
	//DOORS
	if(manager.version1 == true)
	{StartCoroutine(OpenDoors2());}
	if(manager.version1 == false)
	{StartCoroutine(OpenDoors());}
	
	}
	// Closing mirrors the open check: only when requested, not already closing, and the doors are
	// open.
	if(closeDoors == true && isClosing == false && doorsAreOpen == true)
	{
	if(manager.version1 == true)
	{StartCoroutine(CloseDoors2());}
	if(manager.version1 == false)
	{StartCoroutine(CloseDoors());}
	
	}

// Maps difficulty to the threat box text colour: 0 grey, 1 white, 2 blue, 3 black, 4 magenta, 5
// red; other values keep the previous colour.
threatLevel = manager.currentDifficultyInt;
if(threatLevel == 0)
{threatBox.normal.textColor = Color.grey;}
if(threatLevel == 1)
{threatBox.normal.textColor = Color.white;}
if(threatLevel == 2)
{threatBox.normal.textColor = Color.blue;}
if(threatLevel == 3)
{threatBox.normal.textColor = Color.black;}
if(threatLevel == 4)
{threatBox.normal.textColor = Color.magenta;}
if(threatLevel == 5)
{threatBox.normal.textColor = Color.red;}

// Each tier unlocks three more story pages: tier 1 shows 4, tier 5 shows 16; an unmatched tier
// leaves maxPic as it was.
if(manager.playerTier == 1)
{maxPic = 4;}
if(manager.playerTier == 2)
{maxPic = 7;}
if(manager.playerTier == 3)
{maxPic = 10;}
if(manager.playerTier == 4)
{maxPic = 13;}
if(manager.playerTier == 5)
{maxPic = 16;}
}



/// <summary>
/// Plays the first door texture set forward to show the doors closing, waiting doorTimer between
/// frames, then marks the doors closed and clears the request. The close sound is requested once at
/// the start.
/// </summary>
public IEnumerator CloseDoors()
{

isClosing = true;
audioManager.closedoors = true;


for(int i = 0; i < doorTextures.Length; i++)
{
backgroundDoors.normal.background = doorTextures[i];
yield return new WaitForSeconds(doorTimer);
}

doorsAreOpen = false;
closeDoors = false;
isClosing = false;

}

/// <summary>
/// Same close animation as CloseDoors but using the second texture set and style, for the version1
/// layout.
/// </summary>
public IEnumerator CloseDoors2()
{

isClosing = true;
audioManager.closedoors = true;


for(int i = 0; i < doorTextures2.Length; i++)
{
backgroundDoors2.normal.background = doorTextures2[i];
yield return new WaitForSeconds(doorTimer);
}

doorsAreOpen = false;
closeDoors = false;
isClosing = false;

}

/// <summary>
/// Waits 3 seconds so the closing doors can play, then sets the manager to the briefing state
/// before loading scene index 1, so the loaded scene sees the new state. isSwitching stays true,
/// blocking a second load.
/// </summary>
public IEnumerator switchScene()
{
isSwitching = true;
yield return new WaitForSeconds(3);
manager.currentState = GameManagerScript.gameState.inBriefing;
Application.LoadLevel(1);


}






/// <summary>
/// Plays the first texture set from the last frame down to index 0, reversing the close animation;
/// unlike closing it requests no sound.
/// </summary>
public IEnumerator OpenDoors()
{

isOpening = true;

for(int i = doorTextures.Length-1; i > -1; i--)
{
backgroundDoors.normal.background = doorTextures[i];
yield return new WaitForSeconds(doorTimer);
}

openDoors = false;
doorsAreOpen = true;
isOpening = false;

}

/// <summary>
/// Reverse animation over the second texture set, used when version1 is true.
/// </summary>
public IEnumerator OpenDoors2()
{

isOpening = true;

for(int i = doorTextures2.Length-1; i > -1; i--)
{
backgroundDoors2.normal.background = doorTextures2[i];
yield return new WaitForSeconds(doorTimer);
}

openDoors = false;
doorsAreOpen = true;
isOpening = false;

}


//GUI
void OnGUI()
{

// Everything inside this block is the menu; the door overlay after it is drawn even when the menu
// is off.
if(isOn == true)
{

GUI.BeginGroup(new Rect(0, 10, 800, 250));
GUI.Box (new Rect (0,0,800,250), string.Empty,titleTxt);
GUI.EndGroup();


// Bottom control bar: 800 pixels wide, centred horizontally and pinned to the bottom 171 pixels;
// rects inside are relative to this group.
GUI.BeginGroup(new Rect(Screen.width/2-400, Screen.height-171, 800, 171));


	GUI.Box (new Rect (0,0,800,171), string.Empty,background);

	GUI.Box (new Rect (324,11,152, 56), string.Empty, mCooldown);
	GUI.Box (new Rect (560,12,157, 58), string.Empty, rCooldown);

		if(isMainOn == true)
		{}
	
		
		// The three sub-screens share one back button rect; whichever screen is active returns to
		// the main menu.
		if(isInstOn== true)
		{
		if(GUI.Button(new Rect (93,26,124,109), string.Empty, backButton))
		{audioManager.pressBackButton = true; isMainOn = true; isInstOn = false;}
		}


		if(isCredOn== true)
		{
		if(GUI.Button(new Rect (93,26,124,109), string.Empty, backButton))
		{audioManager.pressBackButton = true; isMainOn = true; isCredOn = false;}
		}

		if(isInfoOn== true)
		{
		if(GUI.Button(new Rect (93,26,124,109), string.Empty, backButton))
		{audioManager.pressBackButton = true; isMainOn = true; isInfoOn = false;}
		}
		
		
		//Center button
		if(GUI.Button(new Rect (343,26,114,109), string.Empty, ButtonCInactive))
		{audioManager.pressButton = true;
		// The centre button always plays a sound but only acts from the main menu, hiding it and
		// switching the settings script to its selection state.
		if(isMainOn == true)
		{isMainOn = false; settingsScript.currentState = Menu_Settings.settingsState.selection;}
		}
		
		
		//Right button
		if(GUI.Button(new Rect (583,26,123,111), string.Empty, playButton))
		{
		audioManager.pressButton = true;
		
		// From any screen except the story, the right button starts the game: request door close
		// and, unless already switching, schedule the scene change. On the story screen it instead
		// returns to the main menu.
		if(isInstOn == false)
		{
		closeDoors = true;
		if(isSwitching == false)
		{StartCoroutine(switchScene());}
		}
		
		if(isInstOn == true)
		{isMainOn = true; isInstOn = false;}
		
		}
		
		
		GUI.EndGroup();



    // Each main menu button is drawn with an empty label, and a box with the text style is drawn
    // over it afterwards, since later GUI calls appear on top.
    if(isMainOn == true)
    {
    if (GUI.Button (playBox, string.Empty,basicButton) == true)
            {
                audioManager.pressButton = true; 
                closeDoors = true;
                	if(isSwitching == false)
					{StartCoroutine(switchScene());}
            }
       GUI.Box (new Rect (200, 305, 400, 100), string.Empty,playText);
       if (GUI.Button (instBox, string.Empty, basicButton) == true)
            {
                audioManager.pressButton = true; 
                isMainOn = false; isInstOn = true;
            }
       GUI.Box (new Rect (200, 455, 400, 100), string.Empty,storyText);
       if (GUI.Button (credBox, string.Empty,basicButton) == true)
            {
                audioManager.pressButton = true; 
                isCredOn = true;
                isMainOn = false;
            }
       GUI.Box (new Rect (200, 605, 400, 100), string.Empty,creditsText);

       if (GUI.Button (infoBox, string.Empty,basicButton) == true)
            {
                audioManager.pressButton = true; 
                isInfoOn = true;
                isMainOn = false;
            }
       GUI.Box (new Rect (200, 755, 400, 100), string.Empty,instrText);



	   // Threat readout above the control bar, coloured by the mapping in Update.
	   GUI.Box (new Rect(Screen.width/2-300, Screen.height-265, 600, 75), "Galactic threat level:\n"+manager.currentDifficultyString, threatBox);

    }


    if(isInstOn == true)
    {
    // The version1 story screen is a picture book; the other version shows plain story text
    // instead.
    if(manager.version1 == true)
    {

    // Story panel 600 by 950 pixels, centred horizontally and 100 pixels from the top; child rects
    // below are relative to it.
    GUI.BeginGroup(new Rect(Screen.width/2-300, 100, 600, 950));

    GUI.Box(new Rect(0, 0, 600, 950), string.Empty, hologramBox2);

    // One branch per page: a full-panel picture and a caption strip along the bottom 80 pixels;
    // page 17 has a picture but no caption.
    if(pictureNumber == 1)
    {
    GUI.Box(new Rect(10, 10, 580, 930), string.Empty, Story_01_clip_01);
    GUI.Box(new Rect(10, 850, 580, 80), string.Empty+ "Mini rules the galaxy in peace", picNumberBox);
    }

    if(pictureNumber == 2)
    {
    GUI.Box(new Rect(10, 10, 580, 930), string.Empty, Story_01_clip_02);
    GUI.Box(new Rect(10, 850, 580, 80), string.Empty+ "Strange forces appear in orbit", picNumberBox);
    }

    if(pictureNumber == 3)
    {
    GUI.Box(new Rect(10, 10, 580, 930), string.Empty, Story_01_clip_03);
    GUI.Box(new Rect(10, 850, 580, 80), string.Empty+ "Attack begins, with Morris leading the defence", picNumberBox);
    }

    if(pictureNumber == 4)
    {
    GUI.Box(new Rect(10, 10, 580, 930), string.Empty, Story_01_clip_04);
    GUI.Box(new Rect(10, 850, 580, 80), string.Empty+ "Mini is kidnapped, with Morris in pursuit", picNumberBox);
    }

    if(pictureNumber == 5)
    {
    GUI.Box(new Rect(10, 10, 580, 930), string.Empty, Story_02_clip_01);
    GUI.Box(new Rect(10, 850, 580, 80), string.Empty+ "A battle begins", picNumberBox);
    }
    if(pictureNumber == 6)
    {
    GUI.Box(new Rect(10, 10, 580, 930), string.Empty, Story_02_clip_02);
    GUI.Box(new Rect(10, 850, 580, 80), string.Empty+ "But Morris is victorious", picNumberBox);
    }
    if(pictureNumber == 7)
    {
    GUI.Box(new Rect(10, 10, 580, 930), string.Empty, Story_02_clip_03);
    GUI.Box(new Rect(10, 850, 580, 80), string.Empty+ "And follows the fleeing enemy", picNumberBox);
    }

    if(pictureNumber == 8)
    {
    GUI.Box(new Rect(10, 10, 580, 930), string.Empty, Story_03_clip_01);
    GUI.Box(new Rect(10, 850, 580, 80), string.Empty+ "To find a fleet of enemies", picNumberBox);
    }
    if(pictureNumber == 9)
    {
    GUI.Box(new Rect(10, 10, 580, 930), string.Empty, Story_03_clip_02);
    GUI.Box(new Rect(10, 850, 580, 80), string.Empty+ "Holding Mini as captive", picNumberBox);
    }
    if(pictureNumber == 10)
    {
    GUI.Box(new Rect(10, 10, 580, 930), string.Empty, Story_03_clip_03);
    GUI.Box(new Rect(10, 850, 580, 80), string.Empty+ "Morris is seen hiding", picNumberBox);
    }

    if(pictureNumber == 11)
    {
    GUI.Box(new Rect(10, 10, 580, 930), string.Empty, Story_04_clip_01);
    GUI.Box(new Rect(10, 850, 580, 80), string.Empty+ "So he flees and plans a rescue mission", picNumberBox);
    }
    if(pictureNumber == 12)
    {
    GUI.Box(new Rect(10, 10, 580, 930), string.Empty, Story_04_clip_02);
    GUI.Box(new Rect(10, 850, 580, 80), string.Empty+ "\"We are the rulers of the galaxy now\"", picNumberBox);
    }
    if(pictureNumber == 13)
    {
    GUI.Box(new Rect(10, 10, 580, 930), string.Empty, Story_04_clip_03);
    GUI.Box(new Rect(10, 850, 580, 80), string.Empty+ "Morris arrives with the rescue fleet", picNumberBox);
    }

    if(pictureNumber == 14)
    {
    GUI.Box(new Rect(10, 10, 580, 930), string.Empty, Story_05_clip_01);
    GUI.Box(new Rect(10, 850, 580, 80), string.Empty+ "A mighty battle is fought", picNumberBox);
    }
    if(pictureNumber == 15)
    {
    GUI.Box(new Rect(10, 10, 580, 930), string.Empty, Story_05_clip_02);
    GUI.Box(new Rect(10, 850, 580, 80), string.Empty+ "But Morris is victorious and rushes to Mini", picNumberBox);
    }
    if(pictureNumber == 16)
    {
    GUI.Box(new Rect(10, 10, 580, 930), string.Empty, Story_05_clip_03);
    GUI.Box(new Rect(10, 850, 580, 80), string.Empty+ "Mini and the galaxy are safe", picNumberBox);
    }

    if(pictureNumber == 17)
    {
    GUI.Box(new Rect(10, 10, 580, 930), string.Empty, Story_05_clip_04);
    }


	// Left arrow steps one page back and wraps from page 1 to the tier's last page, e.g. tier 2: 1
	// becomes 0 and then 7. Each branch also sets maxPic, matching Update.
	if(GUI.Button(new Rect(5, 50, 147, 177), string.Empty, weaponSelectButtonL))
    {
    audioManager.pressButton = true;

	if(manager.playerTier == 1)
	{
	maxPic = 4;
	if(pictureNumber >= 1)
            {
            pictureNumber--;
            if(pictureNumber < 1)
            {pictureNumber = 4;}
            }
    }

	if(manager.playerTier == 2)
	{
	maxPic = 7;
	if(pictureNumber >= 1)
            {
            pictureNumber--;
            if(pictureNumber < 1)
            {pictureNumber = 7;}
            }
    }

	if(manager.playerTier == 3)
	{
	maxPic = 10;
	if(pictureNumber >= 1)
            {
            pictureNumber--;
            if(pictureNumber < 1)
            {pictureNumber = 10;}
            }
    }

	if(manager.playerTier == 4)
	{
	maxPic = 13;
	if(pictureNumber >= 1)
            {
            pictureNumber--;
            if(pictureNumber < 1)
            {pictureNumber = 13;}
            }
    }

	if(manager.playerTier == 5)
	{
	maxPic = 16;
	if(pictureNumber >= 1)
            {
            pictureNumber--;
            if(pictureNumber == 0)
            {pictureNumber = 16;}
            }
    }


    }

    // Page counter drawn as "page / maxPic", e.g. "3 / 7" at tier 2.
    GUI.Box(new Rect(250, 10, 100, 50), string.Empty+ pictureNumber +" / "+maxPic, picNumberBox);


	// Right arrow steps forward and wraps past the tier's last page to 1, e.g. tier 1: 4 becomes 5
	// and is reset to 1. Tier 5 uses 17 as its bound, so 16 goes to 17 and then straight back to
	// 1.
	if(GUI.Button(new Rect(449, 50, 147, 177), string.Empty, weaponSelectButtonR))
    {
    audioManager.pressButton = true;

	if(manager.playerTier == 1)
	{
	if(pictureNumber <= 4)            
	{pictureNumber ++;}
	if(pictureNumber > 4)            
	{pictureNumber = 1;}
	}

	if(manager.playerTier == 2)
	{
	if(pictureNumber <= 7)            
	{pictureNumber ++;}	
	if(pictureNumber > 7)            
	{pictureNumber = 1;}	
	}

	if(manager.playerTier == 3)
	{
	if(pictureNumber <= 10)            
	{pictureNumber ++;}	
	if(pictureNumber > 10)            
	{pictureNumber = 1;}
	}


	if(manager.playerTier == 4)            
	{
	if(pictureNumber <= 13)            
	{pictureNumber ++;}	
	if(pictureNumber > 13)            
	{pictureNumber = 1;}
	}

	if(manager.playerTier == 5)            
	{
	if(pictureNumber < 17)            
	{pictureNumber ++;}	
	if(pictureNumber >= 17)            
	{pictureNumber = 1;}	
	}
    }


    GUI.EndGroup();


    }//version1true

    	if(manager.version1 == false)
    	{
    	GUI.Box (new Rect (Screen.width/2-300, 100, 600, 950), instructionsText2,textBox);
    	}


    }//isInstOn


    if(isCredOn == true)
    {
    	// Version1 credits stack several boxes in the same region; the legal text box is drawn
    	// last so it sits above the logo images.
    	if(manager.version1 == true)
    	{
    	GUI.Box (new Rect (Screen.width/2-300, 300, 600, 650), string.Empty,textBoxCredits);
    	GUI.Box (new Rect (Screen.width/2-256, 375, 512, 256), string.Empty, ghText);
        GUI.Box (new Rect (Screen.width/2-191, 630, 382, 128), string.Empty, ghLogoText);
    	GUI.Box (new Rect (Screen.width/2-300, 300, 600, 650)
    	         , creditsLegalString, textBoxCreditsLegal);
        	// The homepage button opens the studio site in the system browser through
        	// Application.OpenURL.
        	if (GUI.Button (new Rect (Screen.width/2-180, 750, 360, 100), "HOMEPAGE",basicButton) == true)
        			{
                	audioManager.pressButton = true;
            		Application.OpenURL("http://www.nebulaworks.example");
            		}
    	}

    	if(manager.version1 == false)
    	{
    	// The other version draws the names and the legal notice as two boxes over the same rect,
    	// each with its own text style.
    	GUI.Box (new Rect (Screen.width/2-300, 100, 600, 950), creditsString2, textBoxCredits);
    	GUI.Box (new Rect (Screen.width/2-300, 100, 600, 950), creditsLegalString2, textBoxCreditsLegal);
    	}
    }//isCredOn


    if(isInfoOn == true)
    {
    	if(manager.version1 == true)
    	{
    	// Version1 info text starts with blank lines so the weapons and gameplay heading images at
    	// the left can line up with its paragraphs.
    	GUI.Box (new Rect (Screen.width/2-300, 100, 600, 950), infoText, textBox);
    	GUI.Box (new Rect (15, 100, 400, 100), string.Empty, weaponsTxt);
    	GUI.Box (new Rect (15, 476, 400, 100), string.Empty, gameplayTxt);
    	}

    	if(manager.version1 == false)
    	{
    	GUI.Box (new Rect (Screen.width/2-300, 100, 600, 950), infoText2, textBox);
    	}
    }


    
}

// Drawn last in OnGUI so the doors cover the menu; the rect starts 200 pixels above the screen and
// is 200 taller so the door art reaches past the top edge. version1 picks which door style to
// show, matching the texture set animated in Update.
if(manager.version1 == true)
{
GUI.Box (new Rect (0, -200, Screen.width, Screen.height+200), string.Empty,backgroundDoors2);
}

if(manager.version1 == false)
{
GUI.Box (new Rect (0, -200, Screen.width, Screen.height+200), string.Empty,backgroundDoors);
}




}


}
