/*
 * Picks a random planet, skybox and enemy set when the level starts, and spawns them. Start finds
 * the level manager object by its hierarchy path and fixes the three type counts. It then calls
 * GenerateLevelVariables, which draws one number per category and hands off to GenerateLevel.
 * GenerateLevel maps each number to a Resources path. Planet and dreadnought prefabs are
 * instantiated at two spawn marker objects, and the background material replaces the scene skybox.
 * The enemy prefab fields on the shared LevelManagerScript are overwritten with the chosen set.
 * All of this happens once, from Start, and Update does nothing.
 */
using UnityEngine;

public class LevelGeneratorScript : MonoBehaviour
{
    /// <summary>
    /// Located in Start by hierarchy path, so any value assigned beforehand is replaced.
    /// </summary>
    public GameObject levelManager;
    /// <summary>
    /// Shared with the level manager: GenerateLevel overwrites its basicEnemy1, basicEnemy2,
    /// advancedEnemy and dreadnought fields, so whatever they held before Start is lost.
    /// </summary>
    public LevelManagerScript levelScript;

    /// <summary>
    /// Inclusive upper bound for planetType; Start sets it to 8, and the planet chain has branches
    /// for 1 to 8 only, so a larger value alone can yield a level with no planet.
    /// </summary>
    public int maxPlanets; //Max planet types
    /// <summary>
    /// Set to 8 in Start; a drawn value above 8 would match no branch and leave the existing skybox
    /// in place.
    /// </summary>
    public int maxBackgrounds; //Max background types
    /// <summary>
    /// Set to 9 in Start to match the nine dreadnought branches; a larger value could leave the
    /// enemy fields untouched and spawn no dreadnought.
    /// </summary>
    public int maxDreadnoughtTypes; //Max dreadnought types

    /// <summary>
    /// Drawn in GenerateLevelVariables; being public, it shows the chosen value in the Inspector
    /// during play.
    /// </summary>
    public int planetType; //Type of planet
    public int backgroundType; //Type of background
    public int dreadnoughtType; //Type of dreadnought

    /// <summary>
    /// Holds the loaded prefab first, then is overwritten with the spawned instance, so after
    /// GenerateLevel it refers to the object in the scene.
    /// </summary>
    public GameObject planet; //Planet prefab to be instantiated
    /// <summary>
    /// The material most recently applied as RenderSettings.skybox.
    /// </summary>
    public Material background; //Background material to be set

    /// <summary>
    /// Like planet, first the prefab, then the spawned instance renamed "Dreadnought".
    /// </summary>
    public GameObject dreadnoughtClone; //Dreadnought prefab to be instantiated

    /// <summary>
    /// Only its position and rotation are read. This class never sets it, so it must be assigned
    /// before Start runs.
    /// </summary>
    public GameObject planetSpawn; //Object at spawn for planet instantiation
    /// <summary>
    /// Read only for position and rotation, and, like planetSpawn, must be assigned before Start
    /// since nothing here sets it.
    /// </summary>
    public GameObject dreadnoughtSpawn; //Object at spawn for dreadnought instantiation

    // Use this for initialization
    void Start()
    {
        // A slash in the name makes Find match a child named LevelManager under a root object
        // named "GameManager(Clone)", the default name Unity gives an instantiated GameManager
        // prefab. If no such object exists, Find returns null and the GetComponent call on the
        // next line throws.
        levelManager = GameObject.Find("GameManager(Clone)/LevelManager");
        levelScript = levelManager.GetComponent<LevelManagerScript>();

        // These assignments override any Inspector values, and they must come before
        // GenerateLevelVariables, which reads them as range bounds.
        maxPlanets = 8;
        maxBackgrounds = 8;
        maxDreadnoughtTypes = 9;
        GenerateLevelVariables();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The integer overload of Random.Range excludes its upper bound, hence the +1. For example,
    /// maxPlanets 8 gives Range(1, 9) and results 1 through 8, matching the 1-based branches in
    /// GenerateLevel.
    /// </summary>
    void GenerateLevelVariables() //Generate random level variables and pass them to GenerateLevel()
    {
        // Each category is drawn independently, so any planet can pair with any background and any
        // dreadnought.
        planetType = Random.Range(1, maxPlanets + 1);
        backgroundType = Random.Range(1, maxBackgrounds + 1);
        dreadnoughtType = Random.Range(1, maxDreadnoughtTypes + 1);

        // Generation runs only from here, so it happens once per Start of this component.
        GenerateLevel();
    }

    /// <summary>
    /// Runs three independent sections, and each loads a Resources asset whose path ends in the
    /// chosen number. Resources.Load returns null when nothing exists at a path, and passing null
    /// to Instantiate throws. So every numbered asset these branches name must exist under a
    /// Resources folder.
    /// </summary>
    void GenerateLevel() //Instantiate planet, background, and dreadnought prefabs and overwrite level manager prefabs
    {
        //Planet Instantiation
        if (planetType == 1)
        {
            // Loads the prefab, then the next line replaces the reference with a copy placed at
            // planetSpawn's pose; every planet branch repeats this with its own number.
            planet = (GameObject)Resources.Load("Planets/Planet1", typeof(GameObject));
            planet = Instantiate(planet, planetSpawn.transform.position, planetSpawn.transform.rotation) as GameObject;
        }
        else if (planetType == 2)
        {
            planet = (GameObject)Resources.Load("Planets/Planet2", typeof(GameObject));
            planet = Instantiate(planet, planetSpawn.transform.position, planetSpawn.transform.rotation) as GameObject;
        }
        else if (planetType == 3)
        {
            planet = (GameObject)Resources.Load("Planets/Planet3", typeof(GameObject));
            planet = Instantiate(planet, planetSpawn.transform.position, planetSpawn.transform.rotation) as GameObject;
        }
        else if (planetType == 4)
        {
            planet = (GameObject)Resources.Load("Planets/Planet4", typeof(GameObject));
            planet = Instantiate(planet, planetSpawn.transform.position, planetSpawn.transform.rotation) as GameObject;
        }
        else if (planetType == 5)
        {
            planet = (GameObject)Resources.Load("Planets/Planet5", typeof(GameObject));
            planet = Instantiate(planet, planetSpawn.transform.position, planetSpawn.transform.rotation) as GameObject;
        }
        else if (planetType == 6)
        {
            planet = (GameObject)Resources.Load("Planets/Planet6", typeof(GameObject));
            planet = Instantiate(planet, planetSpawn.transform.position, planetSpawn.transform.rotation) as GameObject;
        }
        else if (planetType == 7)
        {
            planet = (GameObject)Resources.Load("Planets/Planet7", typeof(GameObject));
            planet = Instantiate(planet, planetSpawn.transform.position, planetSpawn.transform.rotation) as GameObject;
        }
        else if (planetType == 8)
        {
            planet = (GameObject)Resources.Load("Planets/Planet8", typeof(GameObject));
            planet = Instantiate(planet, planetSpawn.transform.position, planetSpawn.transform.rotation) as GameObject;
        }

        //Background Instantiation
        if (backgroundType == 1)
        {
            // These are separate ifs rather than else-if, but backgroundType holds a single value,
            // so at most one branch runs.
            background = (Material)Resources.Load("Backgrounds/Background1", typeof(Material));
            // RenderSettings.skybox applies to the whole active scene, not just this object.
            RenderSettings.skybox = background;
        }
        if (backgroundType == 2)
        {
            background = (Material)Resources.Load("Backgrounds/Background2", typeof(Material));
            RenderSettings.skybox = background;
        }
        if (backgroundType == 3)
        {
            background = (Material)Resources.Load("Backgrounds/Background3", typeof(Material));
            RenderSettings.skybox = background;
        }
        if (backgroundType == 4)
        {
            background = (Material)Resources.Load("Backgrounds/Background4", typeof(Material));
            RenderSettings.skybox = background;
        }
        if (backgroundType == 5)
        {
            background = (Material)Resources.Load("Backgrounds/Background5", typeof(Material));
            RenderSettings.skybox = background;
        }
        if (backgroundType == 6)
        {
            background = (Material)Resources.Load("Backgrounds/Background6", typeof(Material));
            RenderSettings.skybox = background;
        }
        if (backgroundType == 7)
        {
            background = (Material)Resources.Load("Backgrounds/Background7", typeof(Material));
            RenderSettings.skybox = background;
        }
        if (backgroundType == 8)
        {
            background = (Material)Resources.Load("Backgrounds/Background8", typeof(Material));
            RenderSettings.skybox = background;
        }

        //Dreadnought Instantiation
        if (dreadnoughtType == 1)
        {
            // Types 1 and 2 load the variant with the matching number for all four enemy fields.
            levelScript.basicEnemy1 = (GameObject)Resources.Load("BasicEnemies1/BasicEnemy1_01", typeof(GameObject));
            levelScript.basicEnemy2 = (GameObject)Resources.Load("BasicEnemies2/BasicEnemy2_01", typeof(GameObject));
            levelScript.advancedEnemy = (GameObject)Resources.Load("AdvancedEnemies/AdvancedEnemy_01", typeof(GameObject));
            levelScript.dreadnought = (GameObject)Resources.Load("Dreadnoughts/Dreadnought_01", typeof(GameObject));

            // This path is the same one just stored in levelScript.dreadnought; it is loaded again
            // here to spawn the instance at dreadnoughtSpawn.
            dreadnoughtClone = (GameObject)Resources.Load("Dreadnoughts/Dreadnought_01", typeof(GameObject));
            dreadnoughtClone = Instantiate(dreadnoughtClone, dreadnoughtSpawn.transform.position, dreadnoughtSpawn.transform.rotation) as GameObject;
            // Instantiate names a copy after its prefab plus a "(Clone)" suffix; this replaces
            // that with one fixed name for every type.
            dreadnoughtClone.name = "Dreadnought";
        }
        if (dreadnoughtType == 2)
        {
            levelScript.basicEnemy1 = (GameObject)Resources.Load("BasicEnemies1/BasicEnemy1_02", typeof(GameObject));
            levelScript.basicEnemy2 = (GameObject)Resources.Load("BasicEnemies2/BasicEnemy2_02", typeof(GameObject));
            levelScript.advancedEnemy = (GameObject)Resources.Load("AdvancedEnemies/AdvancedEnemy_02", typeof(GameObject));
            levelScript.dreadnought = (GameObject)Resources.Load("Dreadnoughts/Dreadnought_02", typeof(GameObject));

            dreadnoughtClone = (GameObject)Resources.Load("Dreadnoughts/Dreadnought_02", typeof(GameObject));
            dreadnoughtClone = Instantiate(dreadnoughtClone, dreadnoughtSpawn.transform.position, dreadnoughtSpawn.transform.rotation) as GameObject;
            dreadnoughtClone.name = "Dreadnought";
        }
        if (dreadnoughtType == 3)
        {
            // From type 3 on, only basicEnemy1 and dreadnought follow the type number, while
            // basicEnemy2 and advancedEnemy stay on the _02 variants. For example, dreadnoughtType
            // 5 loads BasicEnemy1_05, BasicEnemy2_02, AdvancedEnemy_02 and Dreadnought_05.
            levelScript.basicEnemy1 = (GameObject)Resources.Load("BasicEnemies1/BasicEnemy1_03", typeof(GameObject));
            levelScript.basicEnemy2 = (GameObject)Resources.Load("BasicEnemies2/BasicEnemy2_02", typeof(GameObject));
            levelScript.advancedEnemy = (GameObject)Resources.Load("AdvancedEnemies/AdvancedEnemy_02", typeof(GameObject));
            levelScript.dreadnought = (GameObject)Resources.Load("Dreadnoughts/Dreadnought_03", typeof(GameObject));

            dreadnoughtClone = (GameObject)Resources.Load("Dreadnoughts/Dreadnought_03", typeof(GameObject));
            dreadnoughtClone = Instantiate(dreadnoughtClone, dreadnoughtSpawn.transform.position, dreadnoughtSpawn.transform.rotation) as GameObject;
            dreadnoughtClone.name = "Dreadnought";
        }
        if (dreadnoughtType == 4)
        {
            levelScript.basicEnemy1 = (GameObject)Resources.Load("BasicEnemies1/BasicEnemy1_04", typeof(GameObject));
            levelScript.basicEnemy2 = (GameObject)Resources.Load("BasicEnemies2/BasicEnemy2_02", typeof(GameObject));
            levelScript.advancedEnemy = (GameObject)Resources.Load("AdvancedEnemies/AdvancedEnemy_02", typeof(GameObject));
            levelScript.dreadnought = (GameObject)Resources.Load("Dreadnoughts/Dreadnought_04", typeof(GameObject));

            dreadnoughtClone = (GameObject)Resources.Load("Dreadnoughts/Dreadnought_04", typeof(GameObject));
            dreadnoughtClone = Instantiate(dreadnoughtClone, dreadnoughtSpawn.transform.position, dreadnoughtSpawn.transform.rotation) as GameObject;
            dreadnoughtClone.name = "Dreadnought";
        }
        if (dreadnoughtType == 5)
        {
            levelScript.basicEnemy1 = (GameObject)Resources.Load("BasicEnemies1/BasicEnemy1_05", typeof(GameObject));
            levelScript.basicEnemy2 = (GameObject)Resources.Load("BasicEnemies2/BasicEnemy2_02", typeof(GameObject));
            levelScript.advancedEnemy = (GameObject)Resources.Load("AdvancedEnemies/AdvancedEnemy_02", typeof(GameObject));
            levelScript.dreadnought = (GameObject)Resources.Load("Dreadnoughts/Dreadnought_05", typeof(GameObject));

            dreadnoughtClone = (GameObject)Resources.Load("Dreadnoughts/Dreadnought_05", typeof(GameObject));
            dreadnoughtClone = Instantiate(dreadnoughtClone, dreadnoughtSpawn.transform.position, dreadnoughtSpawn.transform.rotation) as GameObject;
            dreadnoughtClone.name = "Dreadnought";
        }
        if (dreadnoughtType == 6)
        {
            levelScript.basicEnemy1 = (GameObject)Resources.Load("BasicEnemies1/BasicEnemy1_06", typeof(GameObject));
            levelScript.basicEnemy2 = (GameObject)Resources.Load("BasicEnemies2/BasicEnemy2_02", typeof(GameObject));
            levelScript.advancedEnemy = (GameObject)Resources.Load("AdvancedEnemies/AdvancedEnemy_02", typeof(GameObject));
            levelScript.dreadnought = (GameObject)Resources.Load("Dreadnoughts/Dreadnought_06", typeof(GameObject));

            dreadnoughtClone = (GameObject)Resources.Load("Dreadnoughts/Dreadnought_06", typeof(GameObject));
            dreadnoughtClone = Instantiate(dreadnoughtClone, dreadnoughtSpawn.transform.position, dreadnoughtSpawn.transform.rotation) as GameObject;
            dreadnoughtClone.name = "Dreadnought";
        }
        if (dreadnoughtType == 7)
        {
            levelScript.basicEnemy1 = (GameObject)Resources.Load("BasicEnemies1/BasicEnemy1_07", typeof(GameObject));
            levelScript.basicEnemy2 = (GameObject)Resources.Load("BasicEnemies2/BasicEnemy2_02", typeof(GameObject));
            levelScript.advancedEnemy = (GameObject)Resources.Load("AdvancedEnemies/AdvancedEnemy_02", typeof(GameObject));
            levelScript.dreadnought = (GameObject)Resources.Load("Dreadnoughts/Dreadnought_07", typeof(GameObject));

            dreadnoughtClone = (GameObject)Resources.Load("Dreadnoughts/Dreadnought_07", typeof(GameObject));
            dreadnoughtClone = Instantiate(dreadnoughtClone, dreadnoughtSpawn.transform.position, dreadnoughtSpawn.transform.rotation) as GameObject;
            dreadnoughtClone.name = "Dreadnought";
        }
        if (dreadnoughtType == 8)
        {
            levelScript.basicEnemy1 = (GameObject)Resources.Load("BasicEnemies1/BasicEnemy1_08", typeof(GameObject));
            levelScript.basicEnemy2 = (GameObject)Resources.Load("BasicEnemies2/BasicEnemy2_02", typeof(GameObject));
            levelScript.advancedEnemy = (GameObject)Resources.Load("AdvancedEnemies/AdvancedEnemy_02", typeof(GameObject));
            levelScript.dreadnought = (GameObject)Resources.Load("Dreadnoughts/Dreadnought_08", typeof(GameObject));

            dreadnoughtClone = (GameObject)Resources.Load("Dreadnoughts/Dreadnought_08", typeof(GameObject));
            dreadnoughtClone = Instantiate(dreadnoughtClone, dreadnoughtSpawn.transform.position, dreadnoughtSpawn.transform.rotation) as GameObject;
            dreadnoughtClone.name = "Dreadnought";
        }
        if (dreadnoughtType == 9)
        {
            // 9 is the highest value the Range call in GenerateLevelVariables can return with
            // maxDreadnoughtTypes at 9, so each draw matches exactly one of the nine branches.
            levelScript.basicEnemy1 = (GameObject)Resources.Load("BasicEnemies1/BasicEnemy1_09", typeof(GameObject));
            levelScript.basicEnemy2 = (GameObject)Resources.Load("BasicEnemies2/BasicEnemy2_02", typeof(GameObject));
            levelScript.advancedEnemy = (GameObject)Resources.Load("AdvancedEnemies/AdvancedEnemy_02", typeof(GameObject));
            levelScript.dreadnought = (GameObject)Resources.Load("Dreadnoughts/Dreadnought_09", typeof(GameObject));

            dreadnoughtClone = (GameObject)Resources.Load("Dreadnoughts/Dreadnought_09", typeof(GameObject));
            dreadnoughtClone = Instantiate(dreadnoughtClone, dreadnoughtSpawn.transform.position, dreadnoughtSpawn.transform.rotation) as GameObject;
            dreadnoughtClone.name = "Dreadnought";
        }
    }
}
