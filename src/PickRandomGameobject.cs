using UnityEngine;

public class PickRandomGameobject : MonoBehaviour {
	public GameObject[] objects;
	
	// Use this for initialization
	void Start (){
		int selection = Random.Range(0, objects.Length);

		for (int i = 0; i < objects.Length; i ++){
			if(i == selection)
				objects[i].SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
