/*
 * Each frame sets this object's TextMesh to one of two titles, chosen by the game manager's
 * version1 flag. Both branches place the text at (0, 35, 55). Start must find the cloned game
 * manager first, or Update cannot read the flag.
 */
using UnityEngine;

public class TitleText : MonoBehaviour {

	public GameObject managerObject;
	public GameManagerScript manager;
	public string titleLanlalix = "LANLALIX DEFENDER";
	public string titleGalactic = "GALACTIC SENTINEL";
	
	// Use this for initialization
	void Start () {
		managerObject = GameObject.Find("GameManager(Clone)");		
		manager = managerObject.GetComponent<GameManagerScript>();
	}
	
	// Update is called once per frame
	void Update () {
		if(manager.version1) {
			GetComponent<TextMesh>().text = titleLanlalix;
			gameObject.transform.position = new Vector3(0, 35f, 55f);
		}
		if(!manager.version1) {
			GetComponent<TextMesh>().text = titleGalactic;
			gameObject.transform.position = new Vector3(0, 35f, 55f);
		}
	}
}
