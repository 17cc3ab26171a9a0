/*
 * Slow, heavy nuke missile that flies along its own forward axis at 2.5 units per second. On
 * trigger contact it spawns a blast zone, an expanding blastwave and a radiation object at its
 * position. Reaching its own target indicator by id, a listed enemy, an enemy satellite or the
 * object named DreadSphere each end the flight in DeployNukeBlast. The enemy and satellite paths
 * first apply damage 50 to the object they struck. The spawner must assign targetedIndicator,
 * targetedIndicatorId and the three effect prefabs.
 */
using UnityEngine;

public class NukeMissileScript : MonoBehaviour {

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

    public GameObject       childNuke;

    public GameObject       nukeBlastPrefab;
    public GameObject       nukeBlast;
    
    public GameObject       nukeBlastwavePrefab;
    public GameObject       nukeBlastwave;
    
    public GameObject       nukeRadiationPrefab;
    public GameObject       nukeRadiation;


    public Vector3          childNukeRotation;
    public Vector3          correctRotation;


    // Use this for initialization
    void Start () {
        controlsManager  = GameObject.Find("GameManager(Clone)/ControlsManager");
        controlsScript   = controlsManager.GetComponent<ControlsManagerScript>();
        levelManager     = GameObject.Find("GameManager(Clone)/LevelManager");
        levelScript      = levelManager.GetComponent<LevelManagerScript>();
        playerManager    = GameObject.Find("GameManager(Clone)/PlayerManager");
        playerScript     = playerManager.GetComponent<PlayerManagerScript>();

        speed   = 2.5f;
        // Direct-hit damage only; the spawned blast and blastwave then deal their own damage per
        // contact.
        damage  = 50.0f;

        // transform.Find with a plain name searches the direct children; if no child named
        // ChildNuke exists it returns null, and .gameObject throws.
        childNuke = transform.Find("ChildNuke").gameObject;

        correctRotation.x = 0.0f;
        correctRotation.y = 90.0f;
        correctRotation.z = 0.0f;

        childNukeRotation.x = 0.0f;
        childNukeRotation.y = 0.0f;
        childNukeRotation.z = 0.0f;
        // Sets the child's world rotation to (0, 0, 0) once, whatever the missile's heading at
        // spawn. Nothing later in this script changes it.
        childNuke.transform.eulerAngles = childNukeRotation;
    }

    // Update is called once per frame
    void Update () {
        // Moves forward in local space, so the direction of flight is fixed by the rotation given
        // at spawn.
        transform.Translate(0.0f, 0.0f, (1.0f * speed) * Time.deltaTime, Space.Self);
    }

    void OnTriggerEnter(Collider collider)
    {
        hitGameObject = collider.gameObject;

        if (hitGameObject.name == "NormalMissileIndicator(Clone)")
        {
            NormalIndicatorScript indicatorScript = hitGameObject.GetComponent<NormalIndicatorScript>();
            currentIndicatorId = indicatorScript.indicatorId;

            // Indicators with another id are ignored, and the missile keeps flying.
            if (currentIndicatorId == targetedIndicatorId)
            {
                Destroy(targetedIndicator.gameObject);
                controlsScript.indicatorMarkers[currentIndicatorId] = 0;
                Destroy(collider.gameObject);
                // Destroy is deferred to the end of the frame, so DeployNukeBlast can still read
                // this transform's position and rotation.
                Destroy(transform.gameObject);
                DeployNukeBlast();
            }
        }

        if (hitGameObject.name == "BasicEnemy1_01(Clone)" || hitGameObject.name == "BasicEnemy1_02(Clone)" || hitGameObject.name == "BasicEnemy1_03(Clone)" || hitGameObject.name == "BasicEnemy1_04(Clone)" || hitGameObject.name == "BasicEnemy1_05(Clone)" || hitGameObject.name == "BasicEnemy1_06(Clone)" || hitGameObject.name == "BasicEnemy1_07(Clone)" || hitGameObject.name == "BasicEnemy1_08(Clone)" || hitGameObject.name == "BasicEnemy1_09(Clone)" || hitGameObject.name == "BasicEnemy2_01(Clone)" || hitGameObject.name == "BasicEnemy2_02(Clone)")
        {
            Destroy(targetedIndicator.gameObject);
            controlsScript.indicatorMarkers[targetedIndicatorId] = 0;
            UfoScript targetEnemy = hitGameObject.GetComponent<UfoScript>();
            
            // Damage 50 in a single hit; points and a kill are only awarded when DamageUfo returns
            // true, and the blast is deployed either way.
            if (targetEnemy.DamageUfo(damage))
            {
                playerScript.AddPoints(targetEnemy.pointValue);
                playerScript.AddKills();
                Destroy(collider.gameObject);
            }
            
            Destroy(transform.gameObject);
            DeployNukeBlast();
        }

        if (hitGameObject.name == "EnemySatellite(Clone)")
        {
            Destroy(targetedIndicator.gameObject);
            controlsScript.indicatorMarkers[targetedIndicatorId] = 0;
            EnemySatelliteScript targetedSatellite = hitGameObject.GetComponent<EnemySatelliteScript>();

            // A satellite killed by the direct hit is removed without points; the blast spawned
            // below can still hit other targets.
            if (targetedSatellite.DamageSatellite(damage))
            {
                Destroy(collider.gameObject);
            }
            
            Destroy(transform.gameObject);
            DeployNukeBlast();
        }

        // Matched by its plain name; no damage is applied directly here, and only the blast
        // effects are spawned.
        if (hitGameObject.name == "DreadSphere")
        {
            Destroy(transform.gameObject);
            DeployNukeBlast();
        }
    }

    /// <summary>
    /// Spawns all three effects at the missile's position. The blast and blastwave are turned to
    /// correctRotation, (0, 90, 0), while the radiation keeps the missile's own rotation.
    /// </summary>
    void DeployNukeBlast()
    {
        nukeBlast = Instantiate(nukeBlastPrefab, transform.position, transform.rotation) as GameObject;
        nukeBlast.transform.eulerAngles = correctRotation;

        nukeBlastwave = Instantiate(nukeBlastwavePrefab, transform.position, transform.rotation) as GameObject;
        nukeBlastwave.transform.eulerAngles = correctRotation;

        nukeRadiation = Instantiate(nukeRadiationPrefab, transform.position, transform.rotation) as GameObject;
    }
}
