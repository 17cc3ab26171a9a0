using UnityEngine;

public class ClusterMissileShrapnelScript : MonoBehaviour {
	//Reference to parent player GameObject and script
	public GameObject playerManager; //Parent of PlayerManager
	public PlayerManagerScript playerScript; //PlayerManager's script & Contains current point amount of player

	public float speed;//The hypothetical speed 
	public float currentDamage;//The time that this projectiles does damage for before disabled
	public float maxDamage;//The time that this projectiles does damage for

	public GameObject hitGameObject;//Holds the colliding object

	//Declaration of explosion variables
	public GameObject explosion;//Stores the reference to the explosion generated post-impact
	public GameObject explosionPrefab;//Stores the prefab used to create this indidivual explosion

	// Use this for initialization
	void Start () {
		//Finds parents prefab scripts
		playerManager = GameObject.Find ("GameManager(Clone)/PlayerManager");
		playerScript = playerManager.GetComponent<PlayerManagerScript> ();

		speed = Random.Range (3f, 15f);
		maxDamage = Random.Range (0.8f, 2f);
		currentDamage = maxDamage;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(0, 0, 1 * speed * Time.deltaTime, Space.Self);
		currentDamage = currentDamage - Time.deltaTime;
		CheckDetonation ();
	}

	private void CheckDetonation() {//Checks whether this shrapnel has gotten to the end of it's active life time
		if(currentDamage <= 0) {
			Destroy(transform.gameObject);
		}
	}

	void OnTriggerEnter(Collider collider) {//Method that determines what to do if target enters missile's monitored collider area.
		hitGameObject = collider.gameObject;

		if(hitGameObject.name == "BasicEnemy1_01(Clone)" || hitGameObject.name == "BasicEnemy1_02(Clone)"
		   || hitGameObject.name == "BasicEnemy1_03(Clone)" || hitGameObject.name == "BasicEnemy1_04(Clone)"
		   || hitGameObject.name == "BasicEnemy1_05(Clone)" || hitGameObject.name == "BasicEnemy1_06(Clone)"
		   || hitGameObject.name == "BasicEnemy1_07(Clone)" || hitGameObject.name == "BasicEnemy1_08(Clone)"
		   || hitGameObject.name == "BasicEnemy1_09(Clone)" || hitGameObject.name == "BasicEnemy2_01(Clone)"
		   || hitGameObject.name == "BasicEnemy2_02(Clone)") {//Basic enemy detection
			UfoScript ufoScript = hitGameObject.GetComponent<UfoScript>();//Assigns UfoScript reference so the ufo's DamageUfo method can be called

			if(ufoScript.DamageUfo(currentDamage) == true) {
				playerScript.AddPoints(ufoScript.pointValue);
				playerScript.AddKills();
				Destroy (collider.gameObject);
			}
			Destroy (transform.gameObject);
			explosion = Instantiate (explosionPrefab, transform.position, explosionPrefab.transform.rotation) as GameObject;//The explosion is created and placed after the missile table is destroyed -> Ensures no errors are generated!
		}

		if(hitGameObject.name == "EnemySatellite(Clone)") {
			EnemySatelliteScript satelliteScript = hitGameObject.GetComponent<EnemySatelliteScript>();//Assigns SatelliteScript reference so the satellite's DamageSatellite method can be called
			if(satelliteScript.DamageSatellite(currentDamage) == true) {
				Destroy (collider.gameObject);
			}
			Destroy (transform.gameObject);
			explosion = Instantiate (explosionPrefab, transform.position, explosionPrefab.transform.rotation) as GameObject;//The explosion is created and placed after the missile table is destroyed -> Ensures no errors are generated!
		}

		if(hitGameObject.name == "DreadSphere") {
			Destroy (transform.gameObject);
			explosion = Instantiate (explosionPrefab, transform.position, explosionPrefab.transform.rotation) as GameObject;//The explosion is created and placed after the missile table is destroyed -> Ensures no errors are generated!
		}
	}
}
