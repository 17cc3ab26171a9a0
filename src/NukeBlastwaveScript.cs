/*
 * Expanding nuke shockwave that grows evenly from its starting world scale at 0.6 units per second
 * and removes itself after 4 seconds. While it exists, listed enemies and enemy satellites in its
 * trigger take damage 1.0 on entry and on every physics step they stay inside. Because the trigger
 * collider scales with the transform, objects further out are reached as the wave grows. Enemy
 * kills add points and a kill through the player manager, while satellite kills only destroy the
 * satellite.
 */
using UnityEngine;

public class NukeBlastwaveScript : MonoBehaviour {

    public  GameObject      controlsManager;
    public  ControlsManagerScript               controlsScript;
    public GameObject       levelManager;
    public LevelManagerScript levelScript;
    public GameObject       playerManager;
    public PlayerManagerScript  playerScript;

    public GameObject       hitGameObject;

    public float            damage;
    public float            scaleSpeed;
    public float            currentDestructionTime;
    public float            targetDestructionTime;
    public Vector3          correctScale;


    // Use this for initialization
    void Start () {
        controlsManager  = GameObject.Find("GameManager(Clone)/ControlsManager");
        controlsScript   = controlsManager.GetComponent<ControlsManagerScript>();
        levelManager     = GameObject.Find("GameManager(Clone)/LevelManager");
        levelScript      = levelManager.GetComponent<LevelManagerScript>();
        playerManager    = GameObject.Find("GameManager(Clone)/PlayerManager");
        playerScript     = playerManager.GetComponent<PlayerManagerScript>();
        
        damage                  = 1.0f;
        // Growth per second on each axis; together with the 4 second lifetime this sets how far
        // the wave reaches.
        scaleSpeed              = 0.6f;
        currentDestructionTime  = 0.0f;
        targetDestructionTime   = 4.0f;

        // Seeded from the world scale but applied as localScale, so the two only match when there
        // is no scaled parent.
        correctScale.x = transform.lossyScale.x;
        correctScale.y = transform.lossyScale.y;
        correctScale.z = transform.lossyScale.z;
    }
	
	// Update is called once per frame
	void Update () {
        IncreaseScale();
    }

    void OnTriggerEnter(Collider collider)
    {
        hitGameObject = collider.gameObject;

        // Exact-name match against the same eleven enemy clones used by the other weapons.
        if (hitGameObject.name == "BasicEnemy1_01(Clone)" || hitGameObject.name == "BasicEnemy1_02(Clone)" || hitGameObject.name == "BasicEnemy1_03(Clone)" || hitGameObject.name == "BasicEnemy1_04(Clone)" || hitGameObject.name == "BasicEnemy1_05(Clone)" || hitGameObject.name == "BasicEnemy1_06(Clone)" || hitGameObject.name == "BasicEnemy1_07(Clone)" || hitGameObject.name == "BasicEnemy1_08(Clone)" || hitGameObject.name == "BasicEnemy1_09(Clone)" || hitGameObject.name == "BasicEnemy2_01(Clone)" || hitGameObject.name == "BasicEnemy2_02(Clone)")
        {
            UfoScript targetEnemy = hitGameObject.GetComponent<UfoScript>();

            // Points and a kill only when DamageUfo returns true; a survivor keeps taking hits
            // while it stays inside.
            if (targetEnemy.DamageUfo(damage))
            {
                playerScript.AddPoints(targetEnemy.pointValue);
                playerScript.AddKills();
                Destroy(collider.gameObject);
            }
        }

        if (hitGameObject.name == "EnemySatellite(Clone)")
        {
            EnemySatelliteScript targetedSatellite = hitGameObject.GetComponent<EnemySatelliteScript>();

            if (targetedSatellite.DamageSatellite(damage))
            {
                Destroy(collider.gameObject);
            }
        }
    }

    /// <summary>
    /// Repeats the entry logic on every physics step of overlap, so a target caught inside the wave
    /// keeps losing 1.0 per step until it dies or the wave is destroyed.
    /// </summary>
    void OnTriggerStay(Collider collider)
    {
        hitGameObject = collider.gameObject;
        
        if (hitGameObject.name == "BasicEnemy1_01(Clone)" || hitGameObject.name == "BasicEnemy1_02(Clone)" || hitGameObject.name == "BasicEnemy1_03(Clone)" || hitGameObject.name == "BasicEnemy1_04(Clone)" || hitGameObject.name == "BasicEnemy1_05(Clone)" || hitGameObject.name == "BasicEnemy1_06(Clone)" || hitGameObject.name == "BasicEnemy1_07(Clone)" || hitGameObject.name == "BasicEnemy1_08(Clone)" || hitGameObject.name == "BasicEnemy1_09(Clone)" || hitGameObject.name == "BasicEnemy2_01(Clone)" || hitGameObject.name == "BasicEnemy2_02(Clone)")
        {
            UfoScript targetEnemy = hitGameObject.GetComponent<UfoScript>();

            if (targetEnemy.DamageUfo(damage))
            {
                playerScript.AddPoints(targetEnemy.pointValue);
                playerScript.AddKills();
                Destroy(collider.gameObject);
            }
        }

        if (hitGameObject.name == "EnemySatellite(Clone)")
        {
            EnemySatelliteScript targetedSatellite = hitGameObject.GetComponent<EnemySatelliteScript>();

            // A destroyed satellite adds nothing to the player's score.
            if (targetedSatellite.DamageSatellite(damage))
            {
                Destroy(collider.gameObject);
            }
        }
    }

    /// <summary>
    /// Writes the scale built up so far before adding this frame's growth, so the applied scale
    /// trails correctScale by one frame. For example, starting at 1 and growing 0.6 per second,
    /// each axis is about 3.4 when the 4 second lifetime runs out.
    /// </summary>
    void IncreaseScale()
    {
        transform.localScale = correctScale;

        correctScale.x += Time.deltaTime * scaleSpeed;
        correctScale.y += Time.deltaTime * scaleSpeed;
        correctScale.z += Time.deltaTime * scaleSpeed;
        currentDestructionTime += Time.deltaTime;

        // Lifetime is counted with frame time, so the wave is removed in the first frame where the
        // total reaches targetDestructionTime.
        if (currentDestructionTime >= targetDestructionTime)
        {
            Destroy(transform.gameObject);
        }
    }
}
