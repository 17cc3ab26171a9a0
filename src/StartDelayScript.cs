/*
 * Pauses the level briefly and then removes itself. Start launches three coroutines at once. One
 * sets the level manager's pause flag immediately, one clears it after three seconds, and one
 * destroys this object after four seconds, so the object outlives the pause by one second.
 */
using UnityEngine;
using System.Collections;

public class StartDelayScript : MonoBehaviour {
	
	public GameObject levelManagerObject;
	public LevelManagerScript levelManager;
	
	// Use this for initialization
	void Start () {
		levelManagerObject = GameObject.Find("LevelManager");
		levelManager = levelManagerObject.GetComponent<LevelManagerScript>();
		
		StartCoroutine(StopTime());
		StartCoroutine(RestoreTime());
		StartCoroutine(DestroySelf());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	//Stop time
	IEnumerator StopTime() {
		levelManager.pause = true;
		yield return null;
	}
	
	//Restore time
	IEnumerator RestoreTime() {
		yield return new WaitForSeconds(3);
		levelManager.pause = false;
		yield return null;
	}

	//Destroy
	IEnumerator DestroySelf() {
		yield return new WaitForSeconds(4);
		Destroy(transform.gameObject);
		yield return null;
	}
}
