/*
 * Flies a satellite missile straight ahead at 3 units per second and, when it reaches its target
 * indicator, replaces itself with a deployed satellite pair. targetedIndicator and
 * targetedIndicatorId are not set here, so whatever spawns the missile must assign them before it
 * meets an indicator. Meeting an enemy satellite damages it, and contact with a satellite or the
 * DreadSphere ends the missile with an explosion.
 */
using UnityEngine;

public class SatelliteMissileScript : MonoBehaviour
{
	public GameObject controlsManager;
	public ControlsManagerScript controlsScript;
	
	public GameObject levelManager;
	public LevelManagerScript levelScript;
	
	public GameObject playerManager;
	public PlayerManagerScript playerScript;
	
	public GameObject hitGameObject;

	public GameObject targetedIndicator;
	public int targetedIndicatorId;
	public int currentIndicatorId;

	public float speed;
	public float damage;
	public GameObject explosion;
	public GameObject explosionPrefab;

	public GameObject childSatellites;
	public GameObject deployedSatellitePrefab;
	public GameObject deployedSatellite;

	public Vector3 correctRotation;
	

	// Use this for initialization
	void Start ()
	{
		controlsManager = GameObject.Find ("GameManager(Clone)/ControlsManager");
		controlsScript = controlsManager.GetComponent<ControlsManagerScript> ();
		
		levelManager = GameObject.Find ("GameManager(Clone)/LevelManager");
		levelScript = levelManager.GetComponent<LevelManagerScript> ();
		
		playerManager = GameObject.Find ("GameManager(Clone)/PlayerManager");
		playerScript = playerManager.GetComponent<PlayerManagerScript> ();

		speed = 3.0f;
		damage = 2.0f;

		childSatellites = transform.Find("Satellites").gameObject;

		// Loaded from a Resources folder; the cast expects the asset at that path to be a
		// GameObject.
		deployedSatellitePrefab = (GameObject)Resources.Load ("SecondaryProjectiles/DeployedSatellite", typeof(GameObject));

		correctRotation.x = 0;
		correctRotation.y = 0;
		correctRotation.z = 0;
		// Zero world Euler angles keep the child satellites level whatever the missile's heading.
		childSatellites.transform.eulerAngles = correctRotation;
	}
	
	// Update is called once per frame
	void Update ()
	{
		this.transform.Translate (0, 0, (1 * speed * Time.deltaTime), Space.Self);
	}

	void OnTriggerEnter (Collider collider)
	{
		hitGameObject = collider.gameObject;

		if (hitGameObject.name == "NormalMissileIndicator(Clone)") 
		{
			NormalIndicatorScript hitIndicator = hitGameObject.GetComponent<NormalIndicatorScript>();

			currentIndicatorId = hitIndicator.indicatorId;

			// An indicator with any other id is passed through with no effect.
			if (currentIndicatorId == targetedIndicatorId) 
			{
				Destroy(targetedIndicator.gameObject);
				controlsScript.indicatorMarkers[currentIndicatorId] = 0;
				Destroy(collider.gameObject);
				Destroy(this.transform.gameObject);

				// Runs after the Destroy calls because destruction is deferred to the end of the
				// frame, so transform.position is still the impact point.
				DeploySatellite();
			}
		}
		
		if (hitGameObject.name == "EnemySatellite(Clone)") 
		{
			Destroy(targetedIndicator.gameObject);
			controlsScript.indicatorMarkers[targetedIndicatorId] = 0;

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

	void DeploySatellite ()
	{
		deployedSatellite = Instantiate (deployedSatellitePrefab, transform.position, transform.rotation) as GameObject;

		// The pair is spawned level, overriding the missile's rotation passed to Instantiate.
		deployedSatellite.transform.eulerAngles = correctRotation;
	}
}
