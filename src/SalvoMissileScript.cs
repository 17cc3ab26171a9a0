/*
 * Flies one missile of a salvo toward a random point ahead after a random hold, then damages the
 * first enemy it meets. Start aims the missile with LookAt. Each Update first runs
 * LaunchWithDelay, which on its first call picks the hold and extends the lifetime by the same
 * amount. It then runs SelfDestruct, which counts lifetime from that first frame. Hitting a UFO,
 * an enemy satellite or the DreadSphere removes the missile and leaves an explosion at its
 * position, and UFO kills add points and a kill.
 */
using UnityEngine;

public class SalvoMissileScript : MonoBehaviour
{
	public GameObject controlsManager;
	public ControlsManagerScript controlsScript;
	
	public GameObject levelManager;
	public LevelManagerScript levelScript;
	
	public GameObject playerManager;
	public PlayerManagerScript playerScript;
	
	public GameObject hitGameObject;
	public float speed;
	public float damage;
	public GameObject explosion;
	public GameObject explosionPrefab;

	public bool soundPlayed;
	public bool launchSalvoMissile;
	public float currentLaunchCooldown;
	public float totalLaunchCooldown;

	public float currentDestructionTime;
	public float targetDestructionTime;

	public AudioClip launchSound;


	// Use this for initialization
	void Start ()
	{
		controlsManager = GameObject.Find ("GameManager(Clone)/ControlsManager");
		controlsScript = controlsManager.GetComponent<ControlsManagerScript> ();
		
		levelManager = GameObject.Find ("GameManager(Clone)/LevelManager");
		levelScript = levelManager.GetComponent<LevelManagerScript> ();
		
		playerManager = GameObject.Find ("GameManager(Clone)/PlayerManager");
		playerScript = playerManager.GetComponent<PlayerManagerScript> ();

		speed = 10.0f;
		damage = 5.0f;

		soundPlayed = false;
		launchSalvoMissile = false;
		currentLaunchCooldown = 0.0f;
		totalLaunchCooldown = 0.0f;

		currentDestructionTime = 0.0f;
		// Base flight time; LaunchWithDelay adds the random hold, so the missile flies for about 6
		// s after it starts moving.
		targetDestructionTime = 6.0f;

		SetDirectionAngle ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		LaunchWithDelay ();
		SelfDestruct ();
	}

	void OnTriggerEnter (Collider collider)
	{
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

			// Destroy takes effect at the end of the frame, so transform.position in the
			// Instantiate call below still reads the missile's position.
			Destroy(this.transform.gameObject);

			explosion = Instantiate(explosionPrefab, transform.position, explosionPrefab.transform.rotation) as GameObject;
		}

		if (hitGameObject.name == "EnemySatellite(Clone)") 
		{
			EnemySatelliteScript hitSatellite = hitGameObject.GetComponent<EnemySatelliteScript>();

			if (hitSatellite.DamageSatellite (damage) == true) 
			{
				Destroy (collider.gameObject);
			}
				
			
			Destroy(this.transform.gameObject);

			explosion = Instantiate(explosionPrefab, transform.position, explosionPrefab.transform.rotation) as GameObject;
		}

		if (hitGameObject.name == "DreadSphere") 
		{
			Destroy(this.transform.gameObject);
			explosion = Instantiate(explosionPrefab, transform.position, explosionPrefab.transform.rotation) as GameObject;
		}
	}

	/// <summary>
	/// The target has y = 0 and z = 15 with x drawn from -11 to 11, so each missile fans out at its
	/// own angle; LookAt turns the forward axis that LaunchWithDelay later moves along.
	/// </summary>
	void SetDirectionAngle ()
	{
		Vector3 targetPosition;
        
		targetPosition.x = Random.Range(-11.0f, 11.0f);
		targetPosition.y = 0.0f;
		targetPosition.z = 15.0f;
        
        this.transform.LookAt(targetPosition, Vector3.up);
	}

	void LaunchWithDelay ()
	{
		if (launchSalvoMissile == false) 
		{
			// Example: a draw of 3.0 holds the missile for 3 s and raises its lifetime to 9 s.
			float additionalTime = Random.Range(0.0f, 7.0f);
			targetDestructionTime += additionalTime;
			// launchSalvoMissile also acts as a once-only guard, so the hold is drawn only on the
			// first frame.
			totalLaunchCooldown = additionalTime;
			launchSalvoMissile = true;
		}

		currentLaunchCooldown += Time.deltaTime;

		if (launchSalvoMissile == true && currentLaunchCooldown >= totalLaunchCooldown) 
		{
			// At 10 units per second for about 6 s of flight, the missile travels roughly 60 units
			// before it expires.
			this.transform.Translate (0, 0, (1 * speed * Time.deltaTime), Space.Self);
		}

		if (launchSalvoMissile == true && currentLaunchCooldown >= totalLaunchCooldown && soundPlayed == false) 
		{
			// soundPlayed limits the launch sound to the first moving frame.
			audio.PlayOneShot(launchSound, 1.0f);
			soundPlayed = true;
		}
	}

	void SelfDestruct ()
	{
		if (launchSalvoMissile == true) 
		{
			currentDestructionTime += Time.deltaTime;
		}

		if (currentDestructionTime >= targetDestructionTime) 
		{
			Destroy(this.transform.gameObject);
		}
	}
}
