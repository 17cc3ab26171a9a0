using UnityEngine;

public class ClusterMissileScript : MonoBehaviour {
	//Accessing other weapons' scripts
	public GameObject controlsManager;//Reference to parent controlsManager GameObject
	public ControlsManagerScript controlsScript;//Reference to the script that controls the weaponType, indicatorMarkers etc

	//Reference to parent level GameObject and script
	public GameObject levelManager;  //Parent of LevelManager
	public LevelManagerScript levelScript; //levelManager's script

	//Reference to parent player GameObject and script
	public GameObject playerManager; //Parent of PlayerManager
	public PlayerManagerScript playerScript; //PlayerManager's script & Contains current point amount of player

	//Used for collision detection and indicator marking
	public GameObject hitGameObject;//Stores the gameObject of the hit target
	public GameObject targetedIndicator;//Stores the reference to the hit indicator
	public int targetedIndicatorId;//Stores the id of the targetted indicator, use that value to change indicatorMarkers[]'s value to avoid locking
	public int currentIndicatorId;//Stores the id of the indicator that the missile just hit
	
	public float speed;			   //This missile's speed
	public float damage;		   //How much damage this missile does on impact

	//Declaration of explosion variables
	public GameObject explosion;//Stores the reference to the explosion generated post-impact
	public GameObject explosionPrefab;//Stores the prefab used to create this indidivual explosion

	//Holds shrapnel amount and prefab details
	public int shrapnelAmount;//Holds the amount of shrapnel being spawned post-detonation
	public GameObject shrapnelPrefab;//Holds the prefab used to create the shrapnel
	public GameObject shrapnel;//Holds the actual shrapnel that has been generated

	// Use this for initialization
	void Start () {
		//Finds parents prefab scripts
		controlsManager = GameObject.Find("GameManager(Clone)/ControlsManager");
		controlsScript = controlsManager.GetComponent<ControlsManagerScript>();
		levelManager = GameObject.Find ("GameManager(Clone)/LevelManager");
		levelScript = levelManager.GetComponent<LevelManagerScript> ();
		playerManager = GameObject.Find ("GameManager(Clone)/PlayerManager");
		playerScript = playerManager.GetComponent<PlayerManagerScript> ();

		speed = 12.5f;
		damage = 0.5f;
		//Determines shrapnel amount
		shrapnelAmount = Random.Range(10, 16);

		//Finds and access shrapnel prefab
		shrapnelPrefab = (GameObject) Resources.Load("SecondaryProjectiles/ClusterMissileShrapnel", typeof(GameObject));
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(0, 0, 1 * speed * Time.deltaTime, Space.Self);
	}
	
	void OnTriggerEnter(Collider collider) {//Method that determines what to do if target enters missile's monitored collider area.
		hitGameObject = collider.gameObject;

		if(hitGameObject.name == "NormalMissileIndicator(Clone)") {//Indicator collider
			NormalIndicatorScript indicatorScript = hitGameObject.GetComponent<NormalIndicatorScript> ();//hitGameObject.GetComponent<Script name>();
			currentIndicatorId = indicatorScript.indicatorId;//Assign indicator id to target so missile can only destroy *targeted* target
			//Marks indicator as ready for use, also make sure to remove this GameObject (indicator) since this missile is destroying itself
			if(currentIndicatorId == targetedIndicatorId) {
				controlsScript.indicatorMarkers[currentIndicatorId] = 0;
				Destroy (targetedIndicator.gameObject);
				Destroy(collider.gameObject);
				Destroy (transform.gameObject);
				ShrapnelBurst();
			}
		}

		if(hitGameObject.name == "BasicEnemy1_01(Clone)" || hitGameObject.name == "BasicEnemy1_02(Clone)"
		   || hitGameObject.name == "BasicEnemy1_03(Clone)" || hitGameObject.name == "BasicEnemy1_04(Clone)"
		   || hitGameObject.name == "BasicEnemy1_05(Clone)" || hitGameObject.name == "BasicEnemy1_06(Clone)"
		   || hitGameObject.name == "BasicEnemy1_07(Clone)" || hitGameObject.name == "BasicEnemy1_08(Clone)"
		   || hitGameObject.name == "BasicEnemy1_09(Clone)" || hitGameObject.name == "BasicEnemy2_01(Clone)"
		   || hitGameObject.name == "BasicEnemy2_02(Clone)") {//Basic enemy detection
			NormalIndicatorScript indicatorScript = targetedIndicator.GetComponent<NormalIndicatorScript> ();//Sets target indicator to avaliable again
			currentIndicatorId = indicatorScript.indicatorId;
			controlsScript.indicatorMarkers[currentIndicatorId] = 0;
			Destroy (targetedIndicator.gameObject);

			UfoScript ufoScript = hitGameObject.GetComponent<UfoScript>();//Assigns UfoScript reference so the ufo's DamageUfo method can be called
			if(ufoScript.DamageUfo(damage) == true) {
				playerScript.AddPoints(ufoScript.pointValue);
				playerScript.AddKills();
				Destroy (collider.gameObject);
			}
			Destroy (transform.gameObject);
			ShrapnelBurst();
		}

		if(hitGameObject.name == "EnemySatellite(Clone)") {
			NormalIndicatorScript indicatorScript = targetedIndicator.GetComponent<NormalIndicatorScript> ();//Sets target indicator to avaliable again
			currentIndicatorId = indicatorScript.indicatorId;
			controlsScript.indicatorMarkers[currentIndicatorId] = 0;
			Destroy (targetedIndicator.gameObject);

			EnemySatelliteScript satelliteScript = hitGameObject.GetComponent<EnemySatelliteScript>();//Assigns EnemySatelliteScript reference so the satellite's DamageSatellite method can be called
			if(satelliteScript.DamageSatellite(damage) == true) {
				Destroy (collider.gameObject);
			}
			Destroy (transform.gameObject);
			ShrapnelBurst();
		}

		if(hitGameObject.name == "DreadSphere") {
			Destroy (targetedIndicator.gameObject);
			controlsScript.indicatorMarkers[targetedIndicatorId] = 0;
			Destroy(transform.gameObject);
			explosion = Instantiate (explosionPrefab, transform.position, explosionPrefab.transform.rotation) as GameObject;//The explosion is created and placed after the missile table is destroyed -> Ensures no errors are generated!
		}
	}

	private void ShrapnelBurst() {//Creates shrapnel occurence - Emits a set of cones that travel in a straight line
		float angleDegrees = 0.0f;//The angle that determines the rotation and directional aim of the shrapnel's cone
		float [] shrapnelAngle = new float[shrapnelAmount];//Contains the shrapnel angle per Instantiate
		for(int i = 0; i < shrapnelAmount; i++) {//Generates pieces and directs them radially around the missile
			shrapnelAngle[i] = angleDegrees + (360f / shrapnelAmount);
			angleDegrees = shrapnelAngle[i];
			shrapnel = Instantiate (shrapnelPrefab, transform.position, transform.rotation) as GameObject;
			shrapnel.transform.Rotate(new Vector3(0, 0, shrapnelAngle[i]), Space.World);
		}
	}
}
