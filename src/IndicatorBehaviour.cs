/*
 * Flips the main texture of this object's material through a list of textures, holding each one
 * for changeInterval seconds, and starts a new pass whenever startChanging is set and the previous
 * pass has ended.
 */
using UnityEngine;
using System.Collections;

public class IndicatorBehaviour : MonoBehaviour
{
//-----------------------------------------------------------------------------------------
// Variables.
//-----------------------------------------------------------------------------------------
	public Texture2D [] texturesToShow;
	public float changeInterval;
	public bool startChanging;
	private int AmountOfTextures;
	private bool isChanging = false;

//-----------------------------------------------------------------------------------------
// Coroutine Methods
//-----------------------------------------------------------------------------------------
	public IEnumerator flipTex()
	{
		isChanging = true;
		for(int i = 0; i < AmountOfTextures; i++)
		{
			gameObject.renderer.material.mainTexture = texturesToShow[i];
			yield return new WaitForSeconds (changeInterval);
	
		}
		isChanging = false;
	}

//-----------------------------------------------------------------------------------------
// Standard Methods
//-----------------------------------------------------------------------------------------
	void Start ()
	{
		// Counted once in Start, so later changes to the array's length are not followed; an empty
		// array makes each pass end immediately, so Update starts one every frame.
		AmountOfTextures = texturesToShow.Length;
	
	}
	
	void Update ()
	{
		if (startChanging == true && isChanging == false)
		{
			StartCoroutine(flipTex());
		}
		
	}
}
