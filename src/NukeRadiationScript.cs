/*
 * Runs a timed radiation field that damages enemies it touches. Start finds the player manager
 * under the spawned game manager and sets fixed timings, Update advances the lifetime clocks, and
 * the two trigger handlers apply damage once canDamageEnemies is set. Each UFO takes damage once on
 * entry and again on every physics step it stays inside, so damage builds with time spent in the
 * field. A kill adds the UFO's points and a kill to the player manager before the UFO is removed,
 * while touching an enemy satellite damages it.
 */
using UnityEngine;

public class NukeRadiationScript : MonoBehaviour
{
	public GameObject controlsManager;
	public ControlsManagerScript controlsScript;
	
	public GameObject levelManager;
	public LevelManagerScript levelScript;
	
	public GameObject playerManager;
	public PlayerManagerScript playerScript;
	
	public GameObject hitGameObject;
	public float damage;
	
	public float currentDestructionTime;
	public float targetDestructionTime;
	
	public float currentDelayTime;
	public float targetDelayTime;

	public bool canDamageEnemies;


	// Use this for initialization
	void Start ()
	{
		// The paths expect one game manager spawned from a prefab; if Find returns null, the
		// GetComponent call on the next line throws.
		controlsManager = GameObject.Find ("GameManager(Clone)/ControlsManager");
		controlsScript = controlsManager.GetComponent<ControlsManagerScript> ();
		
		levelManager = GameObject.Find ("GameManager(Clone)/LevelManager");
		levelScript = levelManager.GetComponent<LevelManagerScript> ();
		
		playerManager = GameObject.Find ("GameManager(Clone)/PlayerManager");
		playerScript = playerManager.GetComponent<PlayerManagerScript> ();

		// Applied per trigger call, not per second, so total damage depends on how many physics
		// steps a UFO overlaps the field.
		damage = 1.0f;

		currentDestructionTime = 0.0f;
		targetDestructionTime = 10.0f;

		currentDelayTime = 0.0f;
		// canDamageEnemies flips to true once 5.2 s of the 10 s lifetime have passed.
		targetDelayTime = 5.2f;

		canDamageEnemies = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		Lifecycle ();
	}

	void OnTriggerEnter (Collider collider)
	{
		if (canDamageEnemies == false)
		{
			return;
		}

		hitGameObject = collider.gameObject;

		// Enemies are recognised only by exact clone names, so a new enemy prefab must be added to
		// this list to be affected.
		if (hitGameObject.name == "BasicEnemy1_01(Clone)" || hitGameObject.name == "BasicEnemy1_02(Clone)" || hitGameObject.name == "BasicEnemy1_03(Clone)" || hitGameObject.name == "BasicEnemy1_04(Clone)" || hitGameObject.name == "BasicEnemy1_05(Clone)" || hitGameObject.name == "BasicEnemy1_06(Clone)" || hitGameObject.name == "BasicEnemy1_07(Clone)" || hitGameObject.name == "BasicEnemy1_08(Clone)" || hitGameObject.name == "BasicEnemy1_09(Clone)" || hitGameObject.name == "BasicEnemy2_01(Clone)" || hitGameObject.name == "BasicEnemy2_02(Clone)") 
		{
			UfoScript hitUfo = hitGameObject.GetComponent<UfoScript> ();
			
			if (hitUfo.DamageUfo (damage) == true) 
			{
				playerScript.AddPoints (hitUfo.pointValue);
				playerScript.AddKills ();
				
				Destroy (collider.gameObject);
			}
		}

		if (hitGameObject.name == "EnemySatellite(Clone)") 
		{
			EnemySatelliteScript hitSatellite = hitGameObject.GetComponent<EnemySatelliteScript>();

			if (hitSatellite.DamageSatellite (damage) == true) 
			{
				Destroy (collider.gameObject);
			}
		}
	}

	void OnTriggerStay (Collider collider)
	{
		if (canDamageEnemies == false)
		{
			return;
		}

		hitGameObject = collider.gameObject;
		
		if (hitGameObject.name == "BasicEnemy1_01(Clone)" || hitGameObject.name == "BasicEnemy1_02(Clone)" || hitGameObject.name == "BasicEnemy1_03(Clone)" || hitGameObject.name == "BasicEnemy1_04(Clone)" || hitGameObject.name == "BasicEnemy1_05(Clone)" || hitGameObject.name == "BasicEnemy1_06(Clone)" || hitGameObject.name == "BasicEnemy1_07(Clone)" || hitGameObject.name == "BasicEnemy1_08(Clone)" || hitGameObject.name == "BasicEnemy1_09(Clone)" || hitGameObject.name == "BasicEnemy2_01(Clone)" || hitGameObject.name == "BasicEnemy2_02(Clone)") 
		{
			UfoScript hitUfo = hitGameObject.GetComponent<UfoScript> ();
			
			if (hitUfo.DamageUfo (damage) == true) 
			{
				playerScript.AddPoints (hitUfo.pointValue);
				playerScript.AddKills ();
				
				Destroy (collider.gameObject);
			}
		}

		if (hitGameObject.name == "EnemySatellite(Clone)") 
		{
			EnemySatelliteScript hitSatellite = hitGameObject.GetComponent<EnemySatelliteScript>();
			
			if (hitSatellite.DamageSatellite (damage) == true) 
			{
				Destroy (collider.gameObject);
			}
		}
	}

	void Lifecycle ()
	{
		// Both clocks start at zero and advance by frame time together, so the field lasts 10 s.
		currentDestructionTime += Time.deltaTime;
		currentDelayTime += Time.deltaTime;

		if (currentDestructionTime >= targetDestructionTime) 
		{
			Destroy(this.transform.gameObject);
		}

		if (currentDelayTime >= targetDelayTime && canDamageEnemies == false) 
		{
			canDamageEnemies = true;
		}
	}
}
