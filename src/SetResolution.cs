using UnityEngine;

public class SetResolution : MonoBehaviour {
	
	void Awake () {
		#if UNITY_STANDALONE_WIN
		    Screen.SetResolution(800, 1280, true, 60);
		#endif
	}

	// Update is called once per frame
	void Update () {
	
	}
}
