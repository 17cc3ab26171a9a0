/*
 * Runs the deployed satellite pair. Two child satellites slide apart for a set time, then an
 * electric field between them switches on and destroys UFOs that touch the object's trigger. Start
 * finds the children under its own transform and hides the effect. Update drives Deployment until
 * deployFinished, then keeps the effect on and counts down TimedDestruction, while
 * SatelliteRotation spins both children every frame. Trigger contacts are ignored until deployment
 * ends; after that any UFO hit is removed, and when DamageUfo reports true the player also gets
 * its points and a kill.
 */
using UnityEngine;

public class SatelliteDeployScript : MonoBehaviour
{
	public GameObject controlsManager;
	public ControlsManagerScript controlsScript;
	
	public GameObject levelManager;
	public LevelManagerScript levelScript;
	
	public GameObject playerManager;
	public PlayerManagerScript playerScript;
	
	public GameObject hitGameObject;
	public float rotateSpeed;
	public float damage;
	public GameObject explosion;
	public GameObject explosionPrefab;

	public bool deployFinished;
	public float moveDistance;
	public float targetDistance;

	public float currentDestructionTime;
	public float targetDestructionTime;

	public GameObject rightSatellite;
	public GameObject leftSatellite;
	public GameObject electricEffect;
	/// <summary>
	/// satelliteDeploySpeed is not set in Start, so its value comes from the component's serialized
	/// settings.
	/// </summary>
	public float satelliteDeploySpeed;


	// Use this for initialization
	void Start ()
	{
		controlsManager = GameObject.Find ("GameManager(Clone)/ControlsManager");
		controlsScript = controlsManager.GetComponent<ControlsManagerScript> ();
		
		levelManager = GameObject.Find ("GameManager(Clone)/LevelManager");
		levelScript = levelManager.GetComponent<LevelManagerScript> ();
		
		playerManager = GameObject.Find ("GameManager(Clone)/PlayerManager");
		playerScript = playerManager.GetComponent<PlayerManagerScript> ();

		rotateSpeed = 20.0f;
		// Passed once per trigger call; the UFO is removed after the call whatever DamageUfo
		// returns.
		damage = 100.0f;

		deployFinished = false;
		moveDistance = 0.0f;
		targetDistance = 2.0f;

		currentDestructionTime = 0.0f;
		targetDestructionTime = 20.0f;

		// Looked up under this object's own transform, since every deployed satellite has the same
		// clone name and two can stand at once.
		rightSatellite = transform.Find("RightSatellite").gameObject;
		leftSatellite = transform.Find("LeftSatellite").gameObject;

		electricEffect = transform.Find("ElectricEffect").gameObject;

		// Hidden until deployment ends, so the effect appears only once contacts start being
		// handled.
		electricEffect.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (deployFinished == false) 
		{
			Deployment ();
		} 
		else if (deployFinished == true) 
		{
			// Set on every frame after deployment; activating an already active object changes
			// nothing.
			electricEffect.SetActive(true);
			TimedDestruction ();
		}

		SatelliteRotation ();
	}

	void OnTriggerEnter (Collider collider)
	{
		if (deployFinished == true) 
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
				
				Destroy (collider.gameObject);
			}
		}
	}

	void OnTriggerStay (Collider collider)
	{
		if (deployFinished == true) 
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
				
				Destroy (collider.gameObject);
			}
		}
	}

	void Deployment ()
	{
		// The satellites move in opposite directions along their own x axes at the same speed, so
		// each travels about satelliteDeploySpeed × 2 units before deployment ends.
		rightSatellite.transform.Translate (satelliteDeploySpeed * Time.deltaTime, 0, 0, Space.Self);
		leftSatellite.transform.Translate (-(satelliteDeploySpeed * Time.deltaTime), 0, 0, Space.Self);

		// moveDistance counts seconds, not units: with targetDistance 2.0, deployment ends after
		// about 2 s.
		moveDistance += Time.deltaTime;

		if (moveDistance >= targetDistance) 
		{
			deployFinished = true;
		}
	}

	void SatelliteRotation ()
	{
		rightSatellite.transform.Rotate (Time.deltaTime * rotateSpeed, 0, 0, Space.Self);
		// Opposite signs make the two satellites spin in opposite directions at 20 degrees per
		// second about their x axes.
		leftSatellite.transform.Rotate (-(Time.deltaTime * rotateSpeed), 0, 0, Space.Self);
	}

	void TimedDestruction ()
	{
		// Counts only after deployment, so the object lasts about 2 s plus 20 s.
		currentDestructionTime += Time.deltaTime;

		if (currentDestructionTime >= targetDestructionTime) 
		{
			Destroy(this.transform.gameObject);
		}
	}
}
