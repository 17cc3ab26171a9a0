using UnityEngine;

public class UfoScript : MonoBehaviour {
	//Variables used for movement
	public float speed;          //Current speed - Can be set
	public float suckSpeed;       //The speed of the single/entire vortex suction

	//General variables
	public int pointValue;       //Points received when destroying this instance
	public float health;         //Total health, after which Ufo is destroyed
	public bool canMove;         //Used for when player emp's nearby
	public bool isAlive;         //Used for avoiding awarding player multiple times when blowing this instance up

	//Movement variables
	public int movementType;     //1 = Moves in a straight line, anywhere else and it will zigzag
	public int zigZagThreshold;  //If random number above this threshold, movementType becomes 2
	public float firstWaypointX; //The x-value of the wave 1 path's first waypoint
	public float firstWaypointY; //The y-value of the wave 1 path's first waypoint
	public float secondWaypointX;//The x-value of the wave 1 path's second waypoint
	public float secondWaypointY;//The y-value of the wave 1 path's second waypoint
	public float thirdWaypointX; //The x-value of the wave 1 path's third waypoint
	public Vector3 firstWaypoint;//The first waypoint
	public Vector3 secondWaypoint;//The second waypoint
	public Vector3 thirdWaypoint;//The third waypoint
	public Vector3 currentWaypointVector; //Used to go between first, second and third waypoint
	public int currentWaypointInt;//Used to go between first, second and third waypoint

	//EMP variables
	public bool empEffectOn;     //Turned on/off depending on the ufo's status
	public float empTimerCurrent;//Increases over time, every Update. Used for checking against empTimerMax
	public float empTimerMax;    //Used for determining the maximum time the Ufo can be inactive
	public float empSpeedOriginal;//To keep track of what the normal speed is, set again at each waypoint
	public float empSpeedMultiplier;//Change this to affect how fast the ufo slows down

	//Reference to parent level GameObject and spawnScript
	public GameObject GManager;  //Parent of LevelManager
	public GameManagerScript manager; //LevelManager's script
	public GameObject levelManager;  //Parent of levelManager (grandparent of Ufo)
	public LevelManagerScript levelScript; //levelManager's script & Contains a list of all active Ufo's

	//Reference to parent player GameObject and script
	public GameObject playerManager; //Parent of PlayerManager
	public PlayerManagerScript playerScript; //PlayerManager's script & Contains current point amount of player

	//Miscellaneous
	public GameObject hitGameObject;//Stores the name/gameobject of the hit target
	public GameObject empEffectPrefab;//Stores the empEffect prefab/blueprint
	public GameObject empEffect;//Stores the currently active empEffect
	public Vector3 correctRotation;//Holds the correct rotation for effects
	public Transform shieldEffect;//Holds the shield effect
	public Transform childModel;//Holds the ufo's mesh and animator

	//Vortex
	public Vector3 vortexPosition;//Holds vortex in-game position
	public bool isGettingSucked; //Signals to update that this script is inside a vortex
	public Vector3 rotationBeforeVortex;//Holds rotation before vortex to make sure the ufo doesn't spin too much

	//Used to set speed because the variable was not being set for whatever reason
	private bool isSpeedSet;
	//Used to hold the time for when this instance wants to shoot a fast Ufo
	public float fastCooldown;

	// Use this for initialization
	void Start () {
		//Finds and assigns parent level game automatically
		GManager = GameObject.Find ("GameManager(Clone)");
		manager = GManager.GetComponent<GameManagerScript> ();
		levelManager = GameObject.Find ("GameManager(Clone)/LevelManager");
		levelScript = levelManager.GetComponent<LevelManagerScript> ();
		playerManager = GameObject.Find ("GameManager(Clone)/PlayerManager");
		playerScript = playerManager.GetComponent<PlayerManagerScript> ();

		//Assigns movement, hp etc to the ufo
		if(levelScript.bossBattleOn == false && levelScript.currentWave == 1) {
			if(isSpeedSet == false) {
				if(manager.shootFastUfo == true) {
					if(manager.currentDifficultyInt == 0) {
						speed = 2.6f * Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
					}
					if(manager.currentDifficultyInt == 1) {
						speed = 2.9f * Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
					}
					if(manager.currentDifficultyInt == 2) {
						speed = 3f * Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
					}
					if(manager.currentDifficultyInt == 3) {
						speed = 3.2f * Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
					}
					if(manager.currentDifficultyInt == 4) {
						speed = 3.3f * Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
					}
					if(manager.currentDifficultyInt == 5) {
						speed = 3.4f * Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
					}
					manager.fastUfoCooldown = fastUfoCooldown ();
					isSpeedSet = true;
				} 
				if(manager.shootFastUfo == false) {
					speed = Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
					isSpeedSet = true;
				}
				manager.shootFastUfo = false;
			}
			health = 1f + (manager.difficultyMultiplier);
			if(speed >= 5f) {
				health = 0.1f;
			}
			zigZagThreshold = 101; //Makes sure threshold is beyond random range of next step
		} else if(levelScript.bossBattleOn == false && levelScript.currentWave > 1) {
			if(isSpeedSet == false) {
				if(manager.shootFastUfo == true) {
					if(manager.currentDifficultyInt == 0) {
						speed = 1.5f * Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
					}
					if(manager.currentDifficultyInt == 1) {
						speed = 1.9f * Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
					}
					if(manager.currentDifficultyInt == 2) {
						speed = 2.3f * Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
					}
					if(manager.currentDifficultyInt == 3) {
						speed = 2.6f * Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
					}
					if(manager.currentDifficultyInt == 4) {
						speed = 2.9f * Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
					}
					if(manager.currentDifficultyInt == 5) {
						speed = 3.2f * Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
					}
					manager.fastUfoCooldown = fastUfoCooldown ();
					isSpeedSet = true;
				} 
				if(manager.shootFastUfo == false) {
					speed = Random.Range (0.75f + (manager.difficultyMultiplier), 1.1f + (manager.difficultyMultiplier));
					isSpeedSet = true;
				}
				manager.shootFastUfo = false;
			}
			health = 1f + (manager.difficultyMultiplier);
			if(speed >= 5f) {
				health = 0.1f;
			}
			if(speed <= 5f) {
				zigZagThreshold = 70;
			}
		}  else if(levelScript.bossBattleOn == true) {
			if(isSpeedSet == false) {
				if(manager.shootFastUfo == true) {
					if(manager.currentDifficultyInt == 0) {
						speed = 1.5f * Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
					}
					if(manager.currentDifficultyInt == 1) {
						speed = 1.9f * Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
					}
					if(manager.currentDifficultyInt == 2) {
						speed = 2.3f * Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
					}
					if(manager.currentDifficultyInt == 3) {
						speed = 2.6f * Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
					}
					if(manager.currentDifficultyInt == 4) {
						speed = 2.9f * Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
					}
					if(manager.currentDifficultyInt == 5) {
						speed = 3.2f * Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
					}
					manager.fastUfoCooldown = fastUfoCooldown ();
					isSpeedSet = true;
				} 
				if(manager.shootFastUfo == false) {
					speed = Random.Range (1.2f + (manager.difficultyMultiplier), 1.55f + (manager.difficultyMultiplier));
					isSpeedSet = true;
				}
				manager.shootFastUfo = false;
			}
			health = 3f + (manager.difficultyMultiplier);
			if(speed >= 5f) {
				health = 0.1f;
			}
			if(speed <= 5f) {
				zigZagThreshold = 50;
			}
		}

		movementType = Random.Range (1,101);//Picks random movement

		//First set of waypoints
		firstWaypointX = Random.Range (-10f, 10f);
		firstWaypointY = Random.Range (4.5f, 5.5f);
		secondWaypointX = Random.Range (-10f, 10f);
		secondWaypointY = Random.Range (-2.5f, -3.5f);
		thirdWaypointX = Random.Range (-6f, 6f);
		//Assigns floats to vector3's
		firstWaypoint.x = firstWaypointX;
		firstWaypoint.y = firstWaypointY;
		firstWaypoint.z = 15f;

		secondWaypoint.x = secondWaypointX;
		secondWaypoint.y = secondWaypointY;
		secondWaypoint.z = 15f;

		thirdWaypoint.x = thirdWaypointX;
		thirdWaypoint.y = -12.5f;
		thirdWaypoint.z = 15f;

		currentWaypointInt = 1;

		suckSpeed = speed * 2f;

		if(movementType <= zigZagThreshold) {//If after the random number grab, the ufo stays on linear path, points awarded may be higher
			if(manager.currentDifficultyInt == 0) {
				pointValue = 20;
			}
			if(manager.currentDifficultyInt == 1) {
				pointValue = 20;
			}
			if(manager.currentDifficultyInt == 2) {
				pointValue = 17;
			}
			if(manager.currentDifficultyInt == 3) {
				pointValue = 15;
			}
			if(manager.currentDifficultyInt == 4) {
				pointValue = 12;
			}
			if(manager.currentDifficultyInt == 5) {
				pointValue = 10;
				if(manager.currentDifficultyString == "None" || manager.currentDifficultyString == "Hazardous") {
					pointValue = 5;
				}
			}
		}
		else if (movementType > zigZagThreshold) {//This ufo zigzags, thus harder to hit and therefore more points awarded
			if(manager.currentDifficultyInt == 0) {
				pointValue = 30;
			}
			if(manager.currentDifficultyInt == 1) {
				pointValue = 30;
			}
			if(manager.currentDifficultyInt == 2) {
				pointValue = 25;
			}
			if(manager.currentDifficultyInt == 3) {
				pointValue = 20;
			}
			if(manager.currentDifficultyInt == 4) {
				pointValue = 17;
			}
			if(manager.currentDifficultyInt == 5) {
				pointValue = 15;
				if(manager.currentDifficultyString == "None" || manager.currentDifficultyString == "Hazardous") {
					pointValue = 5;
				}
			}
		}

		if(levelScript.bossBattleOn == true) {
			if(manager.currentDifficultyInt == 0) {
				pointValue = 40;
			}
			if(manager.currentDifficultyInt == 1) {
				pointValue = 40;
			}
			if(manager.currentDifficultyInt == 2) {
				pointValue = 35;
			}
			if(manager.currentDifficultyInt == 3) {
				pointValue = 30;
			}
			if(manager.currentDifficultyInt == 4) {
				pointValue = 25;
			}
			if(manager.currentDifficultyInt == 5) {
				pointValue = 20;
				if(manager.currentDifficultyString == "None" || manager.currentDifficultyString == "Hazardous") {
					pointValue = 5;
				}
			}
		}

		//Ufo/EMP method related variables
		canMove = true;
		isAlive = true;
		empEffectOn = false;
		empTimerCurrent = 0f;
		empSpeedOriginal = speed;
		empSpeedMultiplier = 2f;

		//Vectors for easier xyz references
		correctRotation.x = 0f;
		correctRotation.y = 90f;
		correctRotation.z = 0f;

		shieldEffect = transform.Find ("Shield");
		shieldEffect.gameObject.SetActive (false);

		childModel = transform.Find ("Model");
		isGettingSucked = false;
	}

	// Update is called once per frame
	void Update () {
		//Movement
		if (movementType <= zigZagThreshold) {//Straight line movement
			transform.Translate(0, 0, 1 * speed * Time.deltaTime, Space.Self);
		}
		else if (movementType > zigZagThreshold && isGettingSucked == false) {//Zigzag movement
			WaypointReached ();
			if (currentWaypointInt == 1) {
				transform.LookAt (firstWaypoint, Vector3.up);
				transform.Translate (0, 0, 1 * speed * Time.deltaTime, Space.Self);
			} else if (currentWaypointInt == 2) {
				transform.LookAt (secondWaypoint, Vector3.up);
				transform.Translate (0, 0, 1 * speed * Time.deltaTime, Space.Self);
			} else if (currentWaypointInt == 3) {
				transform.LookAt (thirdWaypoint, Vector3.up);
				transform.Translate (0, 0, 1 * speed * Time.deltaTime, Space.Self);
			}
		}
		else if (movementType > zigZagThreshold && isGettingSucked == true) {//Get's sucked method
			transform.Translate(0, 0, 1 * speed * Time.deltaTime, Space.Self);
		}

		if(canMove == true && speed < empSpeedOriginal) {//When not effected by any emp, but speed is still lower than normal
			MotionRestart();
		}

		if(empEffectOn == true) {//Spawns empEffect prefab
			InstantiateEmpEffect();
		}

		if(canMove == false && isGettingSucked == false) {//If affected by emp, exclude when getting sucked
			EmpSlowdown();
			CenterEmpEffect();
		}

		if(isGettingSucked == true) {//If hit by vortex, get sucked
			GetSuckedIntoVortex();
		}

		CheckShield();
	}

	void AssignDifficultyVariables() {

	}

	public bool DamageUfo(float receivedDamage) {//Receives damage - Returns true when destroyed and declares isAlive false
		health = health - receivedDamage;
		if (health <= 0 && isAlive == true) {
			isAlive = false;//Grants player points when true
			if(empEffect != null) {
				Destroy(empEffect);
				empEffect = null;
			}
			return true;
		}
		return false;
	}

	public void DisableUfo(float empDuration) {//Disables the ufo for the duration of the emp
		if( canMove == true) {
			empTimerMax = empDuration;
			canMove = false;
			empEffectOn = true;
		}
	}

	public void MotionRestart() {
		if(empEffect != null) {
			Destroy(empEffect);
			empEffect = null;
		}
		if(canMove == true) {
			speed += Time.deltaTime * empSpeedMultiplier;
			if(speed >= empSpeedOriginal) {
				speed = empSpeedOriginal;
			}
		}
	}
	
	public void EmpSlowdown() {
		empTimerCurrent += Time.deltaTime;//Adds delta to the current timer
		if(empTimerCurrent >= empTimerMax) {
			canMove = true;
			empTimerCurrent = 0;
		}
		if(canMove == false) {
			speed -= Time.deltaTime * empSpeedMultiplier;
			if(speed <= 0) {
				speed = 0;
			}
		}
	}

	public void InstantiateEmpEffect() {
		empEffect = Instantiate (empEffectPrefab, transform.position, transform.rotation) as GameObject;
		empEffect.transform.eulerAngles = correctRotation;//The nebule needs to be corrected to face higher up than how the prefab is set, this is unnessary with vortexes since they're already standing up.
		empEffectOn = false;
	}

	public void CenterEmpEffect() {//Moves the effect with the ufo's position
		empEffect.transform.position = transform.position;
	}

	public void HitActiveVortex(Vector3 _vortexPosition) {//Get's assigned when single vortex is active
		if(isGettingSucked == false) {
			speed = speed*2f;
			vortexPosition = _vortexPosition;
			rotationBeforeVortex = childModel.transform.eulerAngles; //Makes sure the ufo retains weird/nonstandard rotation
			isGettingSucked = true;
		}
		if(empEffect != null) {
			Destroy(empEffect);
			empEffect = null;
		}
	}

	public void GetSuckedIntoVortex() {
		transform.LookAt (vortexPosition, Vector3.up);//Force the ufo move towards vortex
		if(transform.eulerAngles.y <= 180f) {//Messy but fixes some ufo's changing Y-axis (flipping) and thus screwing up entire vortex alignment
			transform.Translate(0, 1 * suckSpeed * Time.deltaTime, 0, Space.Self);//Ufo moving up
		} 
		if(transform.eulerAngles.y > 180f) {
			transform.Translate(0, -1 * suckSpeed * Time.deltaTime, 0, Space.Self);//Ufo moving down
		}
		childModel.transform.eulerAngles = rotationBeforeVortex;//Returns ufo to original rotation
		if(speed < 5f) {//Gives the vortex a high chance of picking up the ufo
			speed += Time.deltaTime*1f;
		}
		if(suckSpeed < 5f) {//Maximizes kill chances
			suckSpeed += Time.deltaTime*1f;
		}
	}

	public bool VortexDamage(float receivedDamage) {//Forces damage even though technically not hit by damage. Reports true when blown up by vortex
		if(isGettingSucked == true && receivedDamage > 0) {
			health = health - receivedDamage;
			if (health <= 0) {
				if(empEffect != null) {//Deletes empEffect if there's one in-game
					Destroy(empEffect);
					empEffect = null;
				}
				return true;
			}
			return false;//Ufo did not get destroyed by vortex, whether it's getting hit or not
		}
		return false;//Ufo is not within hit vortex range
	}

	private void WaypointReached() {
		if(currentWaypointInt == 1) {
			float distance = Vector3.Distance (transform.position, firstWaypoint);//Measures distance to firstWaypoint at all times
			if (distance < 0.1f) {
				currentWaypointInt = 2;
				if(levelScript.bossBattleOn == false && levelScript.currentWave == 1) {
				speed = Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
				} else if(levelScript.bossBattleOn == false && levelScript.currentWave > 1) {
					speed = Random.Range (0.75f + (manager.difficultyMultiplier), 1.1f + (manager.difficultyMultiplier));
				} else if(levelScript.bossBattleOn == true) {
					speed = Random.Range (1.2f + (manager.difficultyMultiplier), 1.55f + (manager.difficultyMultiplier));
				}
				empSpeedOriginal = speed;
			} 
		} else if(currentWaypointInt == 2) {
			float distance = Vector3.Distance (transform.position, secondWaypoint);
			if (distance < 0.1f) {
				currentWaypointInt = 3;
				if(levelScript.bossBattleOn == false && levelScript.currentWave == 1) {
					speed = Random.Range (0.6f + (manager.difficultyMultiplier), 0.9f + (manager.difficultyMultiplier));
				} else if(levelScript.bossBattleOn == false && levelScript.currentWave > 1) {
					speed = Random.Range (0.75f + (manager.difficultyMultiplier), 1.1f + (manager.difficultyMultiplier));
				} else if(levelScript.bossBattleOn == true) {
					speed = Random.Range (1.2f + (manager.difficultyMultiplier), 1.55f + (manager.difficultyMultiplier));
				}
				empSpeedOriginal = speed;
			} 
		}
	}

	private void CheckShield() {//Currently dreadnought only
		if(levelScript.bossBattleOn == true && health >= 1.1f + (manager.difficultyMultiplier)) {
			shieldEffect.gameObject.SetActive(true);
		} else {
			shieldEffect.gameObject.SetActive(false);
		}
	}

	void OnTriggerEnter(Collider collider) {//If the ufo hits the planet, the player is damaged
		hitGameObject = collider.gameObject;
		if(hitGameObject.name == "PlanetDamager") {
			levelScript.DamagePlanet ();
			Destroy(gameObject);
		}
	}

	public float fastUfoCooldown() {//Returns a fastUfoCooldown after a specified wait time, depending on the difficulty
		if(manager.currentDifficultyInt == 0) {
			return Random.Range(20f, 35f);
		}
		if(manager.currentDifficultyInt == 1) {
			return Random.Range(30f, 45f);
		}
		if(manager.currentDifficultyInt == 2) {
			return Random.Range(25f, 35f);
		}
		if(manager.currentDifficultyInt == 3) {
			return Random.Range(20f, 30f);
		}
		if(manager.currentDifficultyInt == 4) {
			return Random.Range(15f, 26f);
		}
		if(manager.currentDifficultyInt == 5) {
			return Random.Range(12f, 22f);
		}
		return 20;
	}
}
