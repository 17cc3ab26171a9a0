/*
 * Guided EMP missile that flies straight along its own forward axis and reacts to three kinds of
 * trigger contact: its own target indicator, a listed enemy, or an enemy satellite. Reaching the
 * indicator whose id equals targetedIndicatorId releases an EMP blast at that spot; striking an
 * enemy disables it and lightly damages it; a satellite only ends the flight. Each of these
 * endings destroys the targeted indicator and sets its slot in the controls manager's
 * indicatorMarkers array to 0. targetedIndicator and targetedIndicatorId are not set in Start, so
 * the spawning code must fill them.
 */
using UnityEngine;

public class EmpMissileScript : MonoBehaviour {

    public  GameObject      controlsManager;
    public  ControlsManagerScript               controlsScript;
    public GameObject       levelManager;
    public LevelManagerScript levelScript;
    public GameObject       playerManager;
    public PlayerManagerScript  playerScript;

    public GameObject       hitGameObject;
    public GameObject       targetedIndicator;
    public int              targetedIndicatorId;
    public int              currentIndicatorId;

    public float            speed;
    public float            damage;
    public GameObject       explosion;
    public GameObject       explosionPrefab;
    public float            empDuration;

    public GameObject       empBlastPrefab;
    public GameObject       empBlast;

    /// <summary>
    /// Fixed world rotation given to the spawned blast, whatever the missile's heading.
    /// </summary>
    public Vector3          correctRotation;


    // Use this for initialization
    void Start () {
        controlsManager  = GameObject.Find("GameManager(Clone)/ControlsManager");
        controlsScript   = controlsManager.GetComponent<ControlsManagerScript>();
        levelManager     = GameObject.Find("GameManager(Clone)/LevelManager");
        levelScript      = levelManager.GetComponent<LevelManagerScript>();
        playerManager    = GameObject.Find("GameManager(Clone)/PlayerManager");
        playerScript     = playerManager.GetComponent<PlayerManagerScript>();

        speed       = 6.0f;
        damage      = 0.1f;
        empDuration = 30.0f;

        correctRotation.x = 0.0f;
        correctRotation.y = 90.0f;
        correctRotation.z = 0.0f;
    }

    // Update is called once per frame
    void Update () {
        // Moves forward in local space at speed units per second, so the heading comes entirely
        // from the rotation given at spawn.
        transform.Translate(0.0f, 0.0f, (1.0f * speed) * Time.deltaTime, Space.Self);
    }

    void OnTriggerEnter(Collider collider)
    {
        hitGameObject = collider.gameObject;

        if (hitGameObject.name == "NormalMissileIndicator(Clone)")
        {
            NormalIndicatorScript indicatorScript = hitGameObject.GetComponent<NormalIndicatorScript>();
            currentIndicatorId = indicatorScript.indicatorId;

            // Contact with an indicator carrying a different id is ignored, and the missile keeps
            // flying.
            if (currentIndicatorId == targetedIndicatorId)
            {
                Destroy(targetedIndicator.gameObject);
                controlsScript.indicatorMarkers[currentIndicatorId] = 0;
                Destroy(collider.gameObject);
                // Destroy is deferred to the end of the frame, so DeployEmpBlast on the next line
                // can still read this transform's position.
                Destroy(transform.gameObject);
                DeployEmpBlast();
            }
        }

        // Same exact-name enemy list as in the other weapon scripts.
        if (hitGameObject.name == "BasicEnemy1_01(Clone)" || hitGameObject.name == "BasicEnemy1_02(Clone)" || hitGameObject.name == "BasicEnemy1_03(Clone)" || hitGameObject.name == "BasicEnemy1_04(Clone)" || hitGameObject.name == "BasicEnemy1_05(Clone)" || hitGameObject.name == "BasicEnemy1_06(Clone)" || hitGameObject.name == "BasicEnemy1_07(Clone)" || hitGameObject.name == "BasicEnemy1_08(Clone)" || hitGameObject.name == "BasicEnemy1_09(Clone)" || hitGameObject.name == "BasicEnemy2_01(Clone)" || hitGameObject.name == "BasicEnemy2_02(Clone)")
        {
            Destroy(targetedIndicator.gameObject);
            controlsScript.indicatorMarkers[targetedIndicatorId] = 0;
            UfoScript targetEnemy = hitGameObject.GetComponent<UfoScript>();
            // The missile's EMP lasts empDuration, 30 seconds, twice the 15 seconds of the
            // deployed field.
            targetEnemy.DisableUfo(empDuration);

            if (targetEnemy.DamageUfo(damage))
            {
                playerScript.AddPoints(targetEnemy.pointValue);
                playerScript.AddKills();
                Destroy(collider.gameObject);
            }
            
            // The missile is spent on any listed enemy, killed or not, and this branch spawns no
            // EMP blast.
            Destroy(transform.gameObject);
        }

        if (hitGameObject.name == "EnemySatellite(Clone)")
        {
            Destroy(targetedIndicator.gameObject);
            controlsScript.indicatorMarkers[targetedIndicatorId] = 0;
            
            Destroy(transform.gameObject);
        }
    }

    /// <summary>
    /// Places the blast at the missile's position and then replaces its rotation with
    /// correctRotation, (0, 90, 0).
    /// </summary>
    void DeployEmpBlast()
    {
        empBlast = Instantiate(empBlastPrefab, transform.position, transform.rotation) as GameObject;
        empBlast.transform.eulerAngles = correctRotation;
    }
}
