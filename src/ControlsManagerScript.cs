using UnityEngine;

public class ControlsManagerScript : MonoBehaviour {

	public GameObject GManager;
	public GameManagerScript manager;
	public GameObject levelManager;
	public LevelManagerScript levelScript;

	//Weapon prefabs, loaded from Resources
	public GameObject basicMissile1;
	public GameObject basicMissile2;
	public GameObject advancedMissile1;
	public GameObject advancedMissile2;
	public GameObject advancedMissile3;
	public GameObject specialMissile1;
	public GameObject specialMissile2;
	public GameObject normalMissileIndicator;

	//The weapon a tap on the battlefield fires
	public GameObject currentMissile;

	//One slot per indicator on the field, 0 free and 1 taken
	public int[] indicatorMarkers;

	//Missile spawn point, searched for once a battle
	public GameObject missileSpawn;
	public bool hasFoundSpawnPoint;

	//Shared cooldown of the salvo, nuke, emp, satellite and black hole
	public bool missileCooldownIsOn;
	public float currentMissileCooldown;
	public float totalMissileCooldown;
	public int salvoMissileAmount;

	// Use this for initialization
	void Start () {
		GManager = GameObject.Find("GameManager(Clone)");
		manager = GManager.GetComponent<GameManagerScript>();

		levelManager = GameObject.Find("GameManager(Clone)/LevelManager");
		levelScript = levelManager.GetComponent<LevelManagerScript>();

		basicMissile1 = (GameObject) Resources.Load("PrimaryProjectiles/BasicMissile1", typeof(GameObject));
		basicMissile2 = (GameObject) Resources.Load("PrimaryProjectiles/BasicMissile2", typeof(GameObject));
		advancedMissile1 = (GameObject) Resources.Load("PrimaryProjectiles/AdvancedMissile1", typeof(GameObject));
		advancedMissile2 = (GameObject) Resources.Load("PrimaryProjectiles/AdvancedMissile2", typeof(GameObject));
		advancedMissile3 = (GameObject) Resources.Load("PrimaryProjectiles/AdvancedMissile3", typeof(GameObject));
		specialMissile1 = (GameObject) Resources.Load("PrimaryProjectiles/SpecialMissile1", typeof(GameObject));
		specialMissile2 = (GameObject) Resources.Load("PrimaryProjectiles/SpecialMissile2", typeof(GameObject));
		normalMissileIndicator = (GameObject) Resources.Load("PrimaryProjectiles/NormalMissileIndicator", typeof(GameObject));

		currentMissile = basicMissile1;
		indicatorMarkers = new int[3];
		hasFoundSpawnPoint = false;

		missileCooldownIsOn = false;
		currentMissileCooldown = 0.0f;
		totalMissileCooldown = 10.0f;
		salvoMissileAmount = 10;
	}

	// Update is called once per frame
	void Update () {
		if (Application.loadedLevel == 2 && manager.currentState == GameManagerScript.gameState.play && !levelScript.pause && !manager.isQuit)
		{
			SearchSpawnPoint();
			MissileCooldown();

			//Taps on the controller bar at the bottom of the screen are for its buttons
			if (Input.GetMouseButtonDown(0) && Input.mousePosition.y > 171)
			{
				SpawnMissile();
			}
		}
	}

	void SearchSpawnPoint()
	{
		if (!hasFoundSpawnPoint)
		{
			missileSpawn = GameObject.Find("MissileSpawn");
			hasFoundSpawnPoint = true;
		}
	}

	void MissileCooldown()
	{
		if (missileCooldownIsOn)
		{
			currentMissileCooldown -= Time.deltaTime;

			if (currentMissileCooldown <= 0.0f)
			{
				currentMissileCooldown = 0.0f;
				missileCooldownIsOn = false;
			}
		}
	}

	void StartMissileCooldown()
	{
		missileCooldownIsOn = true;
		currentMissileCooldown = totalMissileCooldown;
	}

	void SpawnMissile()
	{
		//The nuke, emp and satellite wait for the shared cooldown
		bool usesCooldown = currentMissile == advancedMissile2 || currentMissile == advancedMissile3 || currentMissile == specialMissile1;

		if (usesCooldown && missileCooldownIsOn)
		{
			return;
		}

		for (int i = 0; i < indicatorMarkers.Length; i++)
		{
			if (indicatorMarkers[i] == 0)
			{
				//The tap meets the UFOs' plane at z = 15
				Vector3 targetPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 15.0f));

				GameObject indicator = Instantiate(normalMissileIndicator, targetPosition, normalMissileIndicator.transform.rotation) as GameObject;
				indicator.GetComponent<NormalIndicatorScript>().indicatorId = i;
				indicatorMarkers[i] = 1;

				GameObject missile = Instantiate(currentMissile, missileSpawn.transform.position, currentMissile.transform.rotation) as GameObject;
				missile.transform.LookAt(targetPosition, Vector3.up);

				if (currentMissile == basicMissile1)
				{
					MissileScript missileScript = missile.GetComponent<MissileScript>();
					missileScript.targetedIndicator = indicator;
					missileScript.targetedIndicatorId = i;
				}
				else if (currentMissile == basicMissile2)
				{
					ClusterMissileScript clusterScript = missile.GetComponent<ClusterMissileScript>();
					clusterScript.targetedIndicator = indicator;
					clusterScript.targetedIndicatorId = i;
				}
				else if (currentMissile == advancedMissile2)
				{
					NukeMissileScript nukeScript = missile.GetComponent<NukeMissileScript>();
					nukeScript.targetedIndicator = indicator;
					nukeScript.targetedIndicatorId = i;
				}
				else if (currentMissile == advancedMissile3)
				{
					EmpMissileScript empScript = missile.GetComponent<EmpMissileScript>();
					empScript.targetedIndicator = indicator;
					empScript.targetedIndicatorId = i;
				}
				else if (currentMissile == specialMissile1)
				{
					SatelliteMissileScript satelliteScript = missile.GetComponent<SatelliteMissileScript>();
					satelliteScript.targetedIndicator = indicator;
					satelliteScript.targetedIndicatorId = i;
				}

				if (usesCooldown)
				{
					StartMissileCooldown();
				}
				return;
			}
		}
	}

	//Salvo: a volley from the spawn point, each missile picks its own aim and delay
	public void SpawnAdvancedMissile1()
	{
		SearchSpawnPoint();
		for (int i = 0; i < salvoMissileAmount; i++)
		{
			Instantiate(advancedMissile1, missileSpawn.transform.position, advancedMissile1.transform.rotation);
		}
		StartMissileCooldown();
	}

	//Black hole: the vortex missile flies up from the spawn point
	public void SpawnSpecialMissile2()
	{
		SearchSpawnPoint();
		Instantiate(specialMissile2, missileSpawn.transform.position, specialMissile2.transform.rotation);
		StartMissileCooldown();
	}

	public void ResetIndicatorMarkers()
	{
		for (int i = 0; i < indicatorMarkers.Length; i++)
		{
			indicatorMarkers[i] = 0;
		}
	}

	//Loadout slot 0 starts with the missile, slot 1 with the cluster missile
	public void DetermineStartingMissile(int inventorySlot)
	{
		if (inventorySlot == 0)
		{
			currentMissile = basicMissile1;
		}
		else if (inventorySlot == 1)
		{
			currentMissile = basicMissile2;
		}
	}
}
