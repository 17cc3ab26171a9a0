/*
 * Runs a vortex that first draws UFOs toward its centre and later destroys them. Every UFO
 * touching the trigger is passed to HitActiveVortex with the vortex position while pulling is on,
 * and to VortexDamage on each contact. VortexLifespan changes those two inputs over time. A kill
 * adds the UFO's points and a kill to the player manager.
 */
using UnityEngine;

public class VortexDeployScript : MonoBehaviour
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

	public bool canSuckEnemies;


	// Use this for initialization
	void Start ()
	{
		controlsManager = GameObject.Find ("GameManager(Clone)/ControlsManager");
		controlsScript = controlsManager.GetComponent<ControlsManagerScript> ();
		
		levelManager = GameObject.Find ("GameManager(Clone)/LevelManager");
		levelScript = levelManager.GetComponent<LevelManagerScript> ();
		
		playerManager = GameObject.Find ("GameManager(Clone)/PlayerManager");
		playerScript = playerManager.GetComponent<PlayerManagerScript> ();

		// Zero damage for most of the lifespan, so contact only pulls until the last second.
		damage = 0.0f;

		currentDestructionTime = 0.0f;
		targetDestructionTime = 7.0f;

		canSuckEnemies = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		VortexLifespan ();
	}

	void OnTriggerEnter (Collider collider)
	{
		hitGameObject = collider.gameObject;
		
		// OnTriggerEnter and OnTriggerStay share this body, so a UFO is handled once on entry and
		// again on every physics step it stays inside.
		if (hitGameObject.name == "BasicEnemy1_01(Clone)" || hitGameObject.name == "BasicEnemy1_02(Clone)" || hitGameObject.name == "BasicEnemy1_03(Clone)" || hitGameObject.name == "BasicEnemy1_04(Clone)" || hitGameObject.name == "BasicEnemy1_05(Clone)" || hitGameObject.name == "BasicEnemy1_06(Clone)" || hitGameObject.name == "BasicEnemy1_07(Clone)" || hitGameObject.name == "BasicEnemy1_08(Clone)" || hitGameObject.name == "BasicEnemy1_09(Clone)" || hitGameObject.name == "BasicEnemy2_01(Clone)" || hitGameObject.name == "BasicEnemy2_02(Clone)") 
		{
			UfoScript hitUfo = hitGameObject.GetComponent<UfoScript> ();

			if (canSuckEnemies == true) 
			{
				// Uses the vortex's current world position as the pull target on every call.
				hitUfo.HitActiveVortex(transform.position);
			}

			if (hitUfo.VortexDamage (damage) == true) 
			{
				playerScript.AddPoints (hitUfo.pointValue);
				playerScript.AddKills ();
				
				Destroy (collider.gameObject);
			}
		}
	}

	void OnTriggerStay (Collider collider)
	{
		hitGameObject = collider.gameObject;
		
		if (hitGameObject.name == "BasicEnemy1_01(Clone)" || hitGameObject.name == "BasicEnemy1_02(Clone)" || hitGameObject.name == "BasicEnemy1_03(Clone)" || hitGameObject.name == "BasicEnemy1_04(Clone)" || hitGameObject.name == "BasicEnemy1_05(Clone)" || hitGameObject.name == "BasicEnemy1_06(Clone)" || hitGameObject.name == "BasicEnemy1_07(Clone)" || hitGameObject.name == "BasicEnemy1_08(Clone)" || hitGameObject.name == "BasicEnemy1_09(Clone)" || hitGameObject.name == "BasicEnemy2_01(Clone)" || hitGameObject.name == "BasicEnemy2_02(Clone)") 
		{
			UfoScript hitUfo = hitGameObject.GetComponent<UfoScript> ();

			if (canSuckEnemies == true) 
			{
				hitUfo.HitActiveVortex(transform.position);
			}
			
			if (hitUfo.VortexDamage (damage) == true) 
			{
				playerScript.AddPoints (hitUfo.pointValue);
				playerScript.AddKills ();
				
				Destroy (collider.gameObject);
			}
		}
	}

	void VortexLifespan ()
	{
		// With a 7 s lifespan, pulling stops at 4 s, damage rises to 100 at 6 s, and the vortex is
		// removed at 7 s. Between 4 s and 6 s, UFOs are neither pulled nor given non-zero damage.
		currentDestructionTime += Time.deltaTime;

		if (currentDestructionTime >= targetDestructionTime - 3.0f && canSuckEnemies == true) 
		{
			canSuckEnemies = false;
		}

		if (currentDestructionTime >= targetDestructionTime - 1.0f) 
		{
			// Set on every frame from then on; the last second is the kill window for UFOs still
			// inside.
			damage = 100.0f;
		}

		if (currentDestructionTime >= targetDestructionTime) 
		{
			Destroy(this.transform.gameObject);
		}
	}
}
