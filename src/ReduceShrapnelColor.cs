using UnityEngine;

public class ReduceShrapnelColor : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.renderer.material.color -= new Color(1.05f*Time.deltaTime, 0, 0);
	}
}
