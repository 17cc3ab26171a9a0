/*
 * Gives an object a fixed lifetime and damages enemies it touches. Update starts killThis once,
 * and after lifeTime seconds it sets destroy, so a later Update destroys the object. Trigger
 * contact with a listed basic enemy or an enemy satellite applies 2.0 damage on entry and 0.1 on
 * each physics step the contact lasts. The player gets points and a kill only when the UFO's
 * damage call returns true.
 */
using UnityEngine;
using System.Collections;

public class TimedDestructor : MonoBehaviour {
	public GameObject controlsManager;
	public ControlsManagerScript controlsScript;
	
	public GameObject levelManager;
	public LevelManagerScript levelScript;
	
	public GameObject playerManager;
	public PlayerManagerScript playerScript;
	
	public float lifeTime;
	
	public float damage;
	public float continuousDamage;
	
	/// <summary>
	/// kill stops Update from starting killThis again on each frame, and destroy is set only by
	/// that coroutine.
	/// </summary>
	private bool kill;
	private bool destroy;
	
	public GameObject hitGameObject;

	// Use this for initialization
	void Start () {
		controlsManager = GameObject.Find("GameManager(Clone)/ControlsManager");
		controlsScript = controlsManager.GetComponent<ControlsManagerScript>();

		levelManager = GameObject.Find("GameManager(Clone)/LevelManager");
		levelScript = levelManager.GetComponent<LevelManagerScript>();
		
		playerManager = GameObject.Find("GameManager(Clone)/PlayerManager");
		playerScript = playerManager.GetComponent<PlayerManagerScript>();
		
		// These override any values set in the Inspector. lifeTime is not assigned here, so its
		// serialized value applies.
		damage = 2.0f;
		continuousDamage = 0.1f;
	}
	
	// Update is called once per frame
	void Update () {
		if(kill == false) {
			StartCoroutine(killThis());
		}
		if(destroy == true) {
			Destroy(gameObject);
		}
	}
	
	public IEnumerator killThis() {
		kill = true;
		// With a lifeTime of 0, destroy is set after one frame's wait, and the object is removed
		// on the following Update.
		yield return new WaitForSeconds(lifeTime);
		destroy = true;
	}
	//on trigger enter if the bullet hits the enemy or the satellite
	void OnTriggerEnter(Collider collider) {
		// Targets are matched by exact clone name, so only instances of these eleven names take
		// UFO damage. Any other object passes through untouched.
		hitGameObject = collider.gameObject;
		
		//BASIC ENEMY DAMAGE
		if(hitGameObject.name == "BasicEnemy1_01(Clone)" || 
			hitGameObject.name == "BasicEnemy1_02(Clone)" ||
			hitGameObject.name == "BasicEnemy1_03(Clone)" ||
			hitGameObject.name == "BasicEnemy1_04(Clone)" ||
			hitGameObject.name == "BasicEnemy1_05(Clone)" ||
			hitGameObject.name == "BasicEnemy1_06(Clone)" ||
			hitGameObject.name == "BasicEnemy1_07(Clone)" ||
			hitGameObject.name == "BasicEnemy1_08(Clone)" ||
			hitGameObject.name == "BasicEnemy1_09(Clone)" ||
			hitGameObject.name == "BasicEnemy2_01(Clone)" ||
			hitGameObject.name == "BasicEnemy2_02(Clone)") {
			// Expects every matched object to carry a UfoScript.
			UfoScript ufoScript = hitGameObject.GetComponent<UfoScript>();
			if(ufoScript.DamageUfo(damage) == true) {
				// Points come from the UFO's own pointValue, and one kill is counted before the
				// enemy is destroyed.
				playerScript.AddPoints(ufoScript.pointValue);
				playerScript.AddKills();
				Destroy(collider.gameObject);
			}
		}
		
		//SATELLITE DAMAGE
		if(hitGameObject.name == "EnemySatellite(Clone)") {
			EnemySatelliteScript satelliteScript = hitGameObject.GetComponent<EnemySatelliteScript>();
			// Satellites are destroyed when their damage call returns true, but they award no
			// points or kills here.
			if(satelliteScript.DamageSatellite(damage) == true) {
				Destroy(collider.gameObject);
			}
		}
	}
	//on trigger stay if the bullet hits the enemy or the satellite
	void OnTriggerStay(Collider collider) {
		// Runs on every physics step of contact, so the damage scales with the step rate. At 50
		// steps per second, 0.1 per step adds up to 5 damage per second of contact.
		hitGameObject = collider.gameObject;
		
		//BASIC ENEMY DAMAGE
		if(hitGameObject.name == "BasicEnemy1_01(Clone)" || 
			hitGameObject.name == "BasicEnemy1_02(Clone)" ||
			hitGameObject.name == "BasicEnemy1_03(Clone)" ||
			hitGameObject.name == "BasicEnemy1_04(Clone)" ||
			hitGameObject.name == "BasicEnemy1_05(Clone)" ||
			hitGameObject.name == "BasicEnemy1_06(Clone)" ||
			hitGameObject.name == "BasicEnemy1_07(Clone)" ||
			hitGameObject.name == "BasicEnemy1_08(Clone)" ||
			hitGameObject.name == "BasicEnemy1_09(Clone)" ||
			hitGameObject.name == "BasicEnemy2_01(Clone)" ||
			hitGameObject.name == "BasicEnemy2_02(Clone)") {
			UfoScript ufoScript = hitGameObject.GetComponent<UfoScript>();
			// Same handling as on entry, but with the smaller continuousDamage value.
			if(ufoScript.DamageUfo(continuousDamage) == true) {
				playerScript.AddPoints(ufoScript.pointValue);
				playerScript.AddKills();
				Destroy(collider.gameObject);
			}
		}
		
		//SATELLITE DAMAGE
		if(hitGameObject.name == "EnemySatellite(Clone)") {
			EnemySatelliteScript satelliteScript = hitGameObject.GetComponent<EnemySatelliteScript>();
			if(satelliteScript.DamageSatellite(continuousDamage) == true) {
				Destroy(collider.gameObject);
			}
		}
	}
}
