/*
 * Plays the boss ship's sound object twice per scene run. The first play comes after
 * waitUntilPlayFirst seconds when the loaded level index is 2, and the second after
 * waitUntilPlayBattle seconds when the shared game manager reports a boss battle. Each play has an
 * in-progress flag and a done flag that Update checks, so each coroutine starts at most once per
 * component.
 */
using UnityEngine;
using System.Collections;

public class DreadnoughtAudio : MonoBehaviour
{
//-----------------------------------------------------------------------------------------
// Variables
//-----------------------------------------------------------------------------------------
	public GameObject GManager;
	public GameManagerScript manager;
	public GameObject audioGameObject;
	public float waitUntilPlayFirst;
 	public float waitUntilPlayBattle;
	private bool isPlayingInit = false;
	private bool hasPlayedInit = false;
	private bool hasPlayedBossBattleSFX = false;
	private bool isPlayingBossBattleSFX = false;
	
//-----------------------------------------------------------------------------------------
// Coroutine Methods
//-----------------------------------------------------------------------------------------
	public IEnumerator playInitDreadnoughtSFX()
	{
		isPlayingInit = true;		
		yield return new WaitForSeconds (waitUntilPlayFirst);
		audioGameObject.SetActive(true);	
		yield return new WaitForSeconds (10f);		
		// Only the intro play switches the object off after 10 seconds; the battle play leaves it
		// active.
		audioGameObject.SetActive(false);	
		isPlayingInit = false;		
		hasPlayedInit = true;
	}
	
	public IEnumerator playBossBattleDreadnoughtSFX()
	{
		isPlayingBossBattleSFX = true;		
		yield return new WaitForSeconds (waitUntilPlayBattle);
		audioGameObject.SetActive(true);	
		yield return new WaitForSeconds (10f);		
		isPlayingBossBattleSFX = false;		
		hasPlayedBossBattleSFX = true;	
	}
	
//-----------------------------------------------------------------------------------------
// Standard Methods
//-----------------------------------------------------------------------------------------
	void Start ()
	{
		// Found by the clone name Unity gives the instance that InitializeGame creates; if no such
		// object is in the scene, Find returns null and the GetComponent call throws.
		GManager = GameObject.Find("GameManager(Clone)");
		manager = GManager.GetComponent<GameManagerScript>();	
	}
	void Update ()
	{
		//following event lines allow for different audio to be played based on prompts during the game
		if (Application.loadedLevel == 2 && (hasPlayedInit == false && isPlayingInit == false))
		{
			StartCoroutine(playInitDreadnoughtSFX());
		}
		if ((manager.bossBattleOn == true&& hasPlayedBossBattleSFX == false) && isPlayingBossBattleSFX == false)
		{
			StartCoroutine(playBossBattleDreadnoughtSFX());
		}
	}
}
