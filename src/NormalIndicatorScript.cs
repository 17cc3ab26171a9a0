/*
 * Removes an indicator after a fixed lifetime. Start finds the controls manager and sets a
 * four-second target. Update adds each frame's time, and on expiry the indicator resets its slot
 * in the manager's marker array to 0, then destroys itself.
 */
using UnityEngine;

public class NormalIndicatorScript : MonoBehaviour {
	public GameObject controlsManager;
	public ControlsManagerScript controlsScript;
	public int indicatorId;
	
	public float currentDestructionTime;
	public float targetDestructionTime;
	
	// Use this for initialization
	void Start () {
		controlsManager = GameObject.Find("GameManager(Clone)/ControlsManager");
		controlsScript = controlsManager.GetComponent<ControlsManagerScript>();
		
		currentDestructionTime = 0.0f;
		targetDestructionTime = 4.0f;
	}
	
	// Update is called once per frame
	void Update () {
		SelfDestruct();
	}
	
	void SelfDestruct() {

		currentDestructionTime += Time.deltaTime;
		
		if(currentDestructionTime >= targetDestructionTime) {
			controlsScript.indicatorMarkers[indicatorId] = 0;
			Destroy(transform.gameObject);
		}
	}
}
