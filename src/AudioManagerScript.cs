/*
 * Switches background music by the shared game manager's state and plays one-shot sounds on
 * request. Each frame, Update activates the music object for the current state and deactivates the
 * rest; menu and briefing also switch story music off unless playStoryMusic is set, and any
 * state turns it on while it is. Other scripts request a sound by setting one of the public flags,
 * and Update starts that sound's coroutine when it isn't already playing. The coroutine enables
 * the sound object, waits, disables it and clears both flags.
 */
using UnityEngine;
using System.Collections;

public class AudioManagerScript : MonoBehaviour
{
	public enum musicState 
	{
		stopped,
		playing,
		fadeIn,
		fadeOut
	};
	
//-----------------------------------------------------------------------------------------
// Variables.
//-----------------------------------------------------------------------------------------
	public GameObject GManager;
	/// <summary>
	/// The manager instance must exist before this Start runs, since every Update reads it.
	/// </summary>
	public GameManagerScript manager;
	public GameObject MenuMusic;
	public GameObject bossBattleMusic; 
	public GameObject battleMusic; 
	public GameObject victoryMusic; 
	public GameObject defeatMusic; 	
	public GameObject storyMusic; 
	public bool playStoryMusic = false; 
	public GameObject buttonSound;
	/// <summary>
	/// Request flags like this one are cleared by the coroutine when it finishes, so a request made
	/// while the sound is still playing is dropped rather than queued.
	/// </summary>
	public bool pressButton = false;
	public bool pressButtonAgain = false;
	private bool playingButton = false;
	public GameObject buttonBackSound;
	public bool pressBackButton = false;
	private bool playingButtonBack = false;
	public GameObject door_close;
	public bool closedoors = false;
	private bool playingClosedoors = false;
	public GameObject door_open;
	public bool opendoors = false;
	private bool playingOpendoors = false;
	public GameObject hologramSFX;
	public bool holoIn = false;
	private bool playingHoloIn = false;
	public GameObject planetHit;
	public bool isPlanetHit = false;
	private bool playingPlanetHit = false;
	private AudioSource planetHitSound;
	private float planetHitPitch;
	
	public GameObject levelEffect;
	public bool isLevelEffectOn = false;
	private bool playingLevelEffect = false;
	private AudioSource LevelEffectSound;
	
//-----------------------------------------------------------------------------------------
// Coroutine Methods
//-----------------------------------------------------------------------------------------
	public IEnumerator playButtonSound()
	{
		playingButton = true;
		
		buttonSound.SetActive(true);
		
		yield return new WaitForSeconds (1);
		
		buttonSound.SetActive(false);
		playingButton = false;
		pressButton = false;
	}
	
	public IEnumerator playButtonBackSound()
	{
		playingButtonBack = true;
		
		buttonBackSound.SetActive(true);
		
		yield return new WaitForSeconds (1);
		
		buttonBackSound.SetActive(false);
		playingButtonBack = false;
		pressBackButton = false;
	}
	
	public IEnumerator playCloseDoors()
	{
		playingClosedoors = true;
		// Door closing waits 0.28 seconds before the sound starts, unlike the other effects.
		yield return new WaitForSeconds (0.28f);
		door_close.SetActive(true);	
		yield return new WaitForSeconds (2f);		
		door_close.SetActive(false);
		playingClosedoors = false;
		closedoors = false;
	}
	
	public IEnumerator playOpenDoors()
	{
		playingOpendoors = true;
		door_open.SetActive(true);	
		yield return new WaitForSeconds (2f);		
		door_open.SetActive(false);
		playingOpendoors = false;
		opendoors = false;
	}
	
	public IEnumerator playHoloIn()
	{
		playingHoloIn = true;
		hologramSFX.SetActive(true);	
		yield return new WaitForSeconds (3f);		
		hologramSFX.SetActive(false);
		playingHoloIn = false;
		holoIn = false;
	}
	
	public IEnumerator playPlanetHit()
	{
		playingPlanetHit = true;			
		planetHit.SetActive(true);
		// The AudioSource is fetched again on every hit, so planetHit must carry one.
		planetHitSound = planetHit.GetComponent<AudioSource>();
		// Varies each impact by picking a pitch between 0.94 and 1.02.
		planetHitSound.pitch = Random.Range(0.94f, 1.02f);
		yield return new WaitForSeconds (1f);		
		planetHit.SetActive(false);
		playingPlanetHit = false;
		isPlanetHit = false;
	}
	
	public IEnumerator playLevelEffect()
	{
		playingLevelEffect = true;			
		levelEffect.SetActive(true);
		yield return new WaitForSeconds (1f);		
		levelEffect.SetActive(false);
		playingLevelEffect = false;
		isLevelEffectOn = false;
	}

//-----------------------------------------------------------------------------------------
// Standard Methods
//-----------------------------------------------------------------------------------------
	void Start ()
	{
		GManager = GameObject.Find("GameManager(Clone)");
		manager = GManager.GetComponent<GameManagerScript>();
	}
	
	void Update ()
	{
		
		// The state checks are separate ifs over values that can't both match, so at most one
		// music branch runs per frame; any other state leaves the music as it was.
		if (manager.currentState == GameManagerScript.gameState.inMenu || manager.currentState == GameManagerScript.gameState.inBriefing)
		{
			MenuMusic.SetActive(true);
			battleMusic.SetActive(false);
			bossBattleMusic.SetActive(false);
			victoryMusic.SetActive(false);
			defeatMusic.SetActive(false);
			storyMusic.SetActive(playStoryMusic);
		}
		
		// Story music is left untouched here, so it keeps whatever state it had when play began.
		if (manager.currentState == GameManagerScript.gameState.play && manager.bossBattleOn == false)
		{
			MenuMusic.SetActive(false);
			battleMusic.SetActive(true);
			bossBattleMusic.SetActive(false);
			victoryMusic.SetActive(false);
			defeatMusic.SetActive(false);
		}
		
		if (manager.currentState == GameManagerScript.gameState.play && manager.bossBattleOn == true)
		{
			MenuMusic.SetActive(false);
			battleMusic.SetActive(false);
			bossBattleMusic.SetActive(true);
			victoryMusic.SetActive(false);
			defeatMusic.SetActive(false);
		}
		
		if (manager.currentState == GameManagerScript.gameState.victory)
		{
			MenuMusic.SetActive(false);
			battleMusic.SetActive(false);
			bossBattleMusic.SetActive(false);
			victoryMusic.SetActive(true);
			defeatMusic.SetActive(false);
		}
		
		if (manager.currentState == GameManagerScript.gameState.defeat)
		{
			MenuMusic.SetActive(false);
			battleMusic.SetActive(false);
			bossBattleMusic.SetActive(false);
			victoryMusic.SetActive(false);
			defeatMusic.SetActive(true);
		}
		
		// While playStoryMusic is true the story music stays on in every state; the menu branch
		// leaves it on rather than switching it off and on, which would restart its clip.
		if (playStoryMusic == true)
		{
			storyMusic.SetActive(true);
		}
		//following event lines allow for different audio to be played for buttons
		if (isPlanetHit == true  && playingPlanetHit == false)
		{
			// Each effect has its own pair of flags, so different effects can overlap, while the
			// same effect can't restart until its coroutine ends.
			StartCoroutine(playPlanetHit());
		}
		
		if (pressButton == true && playingButton == false)
		{
			StartCoroutine(playButtonSound());
		}
		
		if (pressBackButton == true && playingButtonBack == false)
		{
			StartCoroutine(playButtonBackSound());
		}
		
		if (closedoors == true && playingClosedoors == false)
		{
			StartCoroutine(playCloseDoors());
		}
	
		if (opendoors == true && playingOpendoors == false)
		{
			StartCoroutine(playOpenDoors());
		}
		
		if (holoIn == true && playingHoloIn == false)
		{
			StartCoroutine(playHoloIn());
		}
		
		if (isLevelEffectOn == true && playingLevelEffect == false)
		{
			StartCoroutine(playLevelEffect());
		}
	}
}
