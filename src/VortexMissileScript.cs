/*
 * Flies a vortex missile forward at 3 units per second for 4 s, about 12 units, then spawns the
 * vortex prefab at its position and heading and removes itself.
 */
using UnityEngine;

public class VortexMissileScript : MonoBehaviour
{
	public GameObject controlsManager;
	public ControlsManagerScript controlsScript;
	
	public GameObject levelManager;
	public LevelManagerScript levelScript;
	
	public GameObject playerManager;
	public PlayerManagerScript playerScript;
	
	public GameObject hitGameObject;
	public GameObject targetedIndicator;

	public float speed;
	public float damage;
	public GameObject explosion;
	public GameObject explosionPrefab;
	/// <summary>
	/// vortexPrefab is not set in Start, so it must be assigned on the component.
	/// </summary>
	public GameObject vortexPrefab;
	public GameObject vortex;
	public float currentDestructionTime;
	public float targetDestructionTime;
	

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
		damage = 0.1f;

		currentDestructionTime = 0.0f;
		targetDestructionTime = 4.0f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		this.transform.Translate (0, 0, (1 * speed * Time.deltaTime), Space.Self);
		DeployVortex ();
	}

	void DeployVortex ()
	{
		currentDestructionTime += Time.deltaTime;
		
		// Instantiate runs before Destroy, and destruction is deferred to the end of the frame, so
		// the vortex takes the missile's final position and rotation.
		if (currentDestructionTime >= targetDestructionTime) 
		{
			vortex = Instantiate(vortexPrefab, transform.position, transform.rotation) as GameObject;

			Destroy (this.transform.gameObject);
		}
	}
}
