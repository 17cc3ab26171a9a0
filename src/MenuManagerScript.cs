using UnityEngine;

public class MenuManagerScript : MonoBehaviour {

    public GameObject GManager;
    public GameManagerScript manager;


	// Use this for initialization
	void Start () {

        GManager = GameObject.Find("GameManager(Clone)");
		manager = GManager.GetComponent<GameManagerScript>();

	}

	// Update is called once per frame
	void Update () {

	}
}
