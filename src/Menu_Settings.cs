/*
 * Draws a settings menu with IMGUI as a small state machine: each OnGUI call reads currentState
 * and draws only that page's buttons, and a click changes currentState for the next call. The
 * selection page opens the audio, graphics or gameplay page, and each of those returns to
 * selection. Going back from selection sets the state to none, which draws nothing. Start must run
 * before OnGUI because OnGUI reads manager and menuScript.
 */
using UnityEngine;

public class Menu_Settings : MonoBehaviour {
    public GameObject GManager;
    public GameManagerScript manager;
    public GameObject menuObject;
    public MainMenu menuScript;
    private bool isSelection = false;
    private bool isAudio = false;
    private bool isGraphics = false;
    private bool isGameplay = false;

    public enum settingsState
    {
        audio,
        graphics,
        gameplay,
        selection,
        none,
    };

    /// <summary>
    /// While this is none, OnGUI matches no case and draws nothing.
    /// </summary>
    public settingsState currentState = settingsState.none;
    /// <summary>
    /// Every page places its back button here. Only one back button is drawn per call because the
    /// cases and game states exclude each other.
    /// </summary>
    public Rect backBox;
    public Rect selectAudioBox;
    public Rect selectGraphBox;
    public Rect selectGameplayBox;

    // Use this for initialization
    void Start () {
        //finding game objects
        GManager = GameObject.Find("GameManager(Clone)");
        // Find matches the exact object name, so these objects must exist when Start runs; the
        // results are used without a check.
        manager = GManager.GetComponent<GameManagerScript>();
        menuObject = GameObject.Find("MainMenu");
        menuScript = menuObject.GetComponent<MainMenu>();
    }
	
	// Update is called once per frame
	void Update () {
	    
	}

    void OnGUI()
    {
        switch (currentState)
        {
            case settingsState.selection:
                //AUDIO
                if (GUI.Button(selectAudioBox, "AUDIO"))
                {
                    currentState = settingsState.audio;
                }

                //GRAPHICS
                if (GUI.Button(selectGraphBox, "GRAPHICS"))
                {
                    currentState = settingsState.graphics;
                }

                //GAMEPLAY
                if (GUI.Button(selectGameplayBox, "GAMEPLAY"))
                {
                    currentState = settingsState.gameplay;
                }

                //BACK menu
                if (manager.currentState == GameManagerScript.gameState.inMenu)
                {
                    if (GUI.Button(backBox, "BACK"))
                    {
                        // This shows the main menu again. In play, only the settings close.
                        menuScript.isMainOn = true;
                        currentState = settingsState.none;
                    }
                }
                //BACK game
                if (manager.currentState == GameManagerScript.gameState.play)
                {
                    if (GUI.Button(backBox, "BACK"))
                    {
                        currentState = settingsState.none;
                    }
                }
            break;

            case settingsState.audio:
                //AUDIO ON/OFF
                if(GUI.Button(new Rect(300, 50, 200, 50), "AUDIO ON/OFF"))
                {

                }

                if (GUI.Button(backBox, "BACK"))
                {
                    currentState = settingsState.selection;
                }
            break;

            case settingsState.graphics:
                //SET UI COLOR
                if (GUI.Button(new Rect(300, 50, 200, 50), "SET UI COLOR"))
                {

                }

                if (GUI.Button(backBox, "BACK"))
                {
                    currentState = settingsState.selection;
                }
            break;

            case settingsState.gameplay:
                //SET UI COLOR
                    if (GUI.Button(new Rect(300, 50, 200, 50), "SET UI COLOR"))
                    {

                    }

                if (GUI.Button(backBox, "BACK"))
                {
                    currentState = settingsState.selection;
                }
            break;

        }
    }

}
