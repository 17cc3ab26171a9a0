/*
 * Makes sure one game manager exists. In Awake, which runs before the Start methods that look the
 * manager up by name, it loads the GameManager prefab from Resources and instantiates it at the
 * origin unless an object named GameManager(Clone) is already present.
 */
using UnityEngine;


public class InitializeGame : MonoBehaviour
{
//-----------------------------------------------------------------------------------------
// Variables.
//-----------------------------------------------------------------------------------------
	public GameObject 		gameManager;
	private GameObject 		gameManagerInstantiate;
	public GameManagerScript managerScript;
	public bool isFirstLaunch;
	public int playerLevel;
	public int playerTier;
	public string playerTitle;
	public int totalPoints;
	public int totalKills;
	public int gameTimeCurrent;
	public int timePlayedTotal;
		
//-----------------------------------------------------------------------------------------
// Standard Methods
//-----------------------------------------------------------------------------------------
	void Awake()
	{
		if (GameObject.Find("GameManager(Clone)") == null)
		{
			gameManager = (GameObject)Resources.Load("GameManager", typeof(GameObject));
		
			// Reads the component from the loaded prefab, not from the new instance.
			managerScript = gameManager.GetComponent<GameManagerScript>();
			// Unity appends (Clone) to the instance's name, which is the name the check above and
			// the other scripts search for.
			gameManagerInstantiate = Instantiate(gameManager, new Vector3 (0,0,0), Quaternion.identity) as GameObject;
		}
		
	}
	
	// Use this for initialization
	void Start ()
	{	
		isFirstLaunch= true;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
