/*
 * Steps a renderer's material through a list of textures, holding each for changeInterval seconds.
 * While startChanging stays true, Update starts flipTex again whenever no run is active, so the
 * sequence repeats.
 */
using UnityEngine;
using System.Collections;

public class TextureSwitcher : MonoBehaviour {
	public Texture2D[] texturesToShow;
	public float changeInterval;
	public bool startChanging;
	
	private int AmountOfTextures;
	private bool isChanging;
	
	// Use this for initialization
 	void Start() {
		AmountOfTextures = texturesToShow.Length;
	}
	
    // Update is called once per frame
	void Update () {
		if(startChanging && !isChanging){
			StartCoroutine(flipTex());
		}
	}
	
    public IEnumerator flipTex() {
		// The flag is set before the first yield, so Update cannot start a second overlapping run.
		isChanging = true;
		
    	for(int i = 0; i<AmountOfTextures; i++){
			renderer.material.mainTexture = texturesToShow[i];
			yield return new WaitForSeconds(changeInterval);
		}
		
		isChanging = false;
	}
}
