/*
 * Cycles a GUIStyle's background through a list of textures and draws it as a 64 by 64 box at
 * screen position 100, 100. Update starts a pass whenever startChanging is set and no pass is
 * running, so the cycle loops until the flag is cleared, showing each texture for changeInterval
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class GUI_IndicatorBehaviour : MonoBehaviour
{
//-----------------------------------------------------------------------------------------
// Variables.
//-----------------------------------------------------------------------------------------
	public Texture2D [] texturesToShow;
	public GUIStyle		indicatorTex; 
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
			indicatorTex.normal.background = texturesToShow[i];
			yield return new WaitForSeconds (changeInterval);
	
		}
		isChanging = false;
	}

//-----------------------------------------------------------------------------------------
// Standard Methods
//-----------------------------------------------------------------------------------------
	void Start ()
	{
		// Counted once, so textures added or removed after Start are not stepped through; with an
		// empty array each pass ends at once and Update starts a new one every frame.
		AmountOfTextures = texturesToShow.Length;
	
	}
	
	void Update ()
	{
		if (startChanging == true && isChanging == false)
		{
			StartCoroutine(flipTex());
		}
		
	}
	
	void OnGUI()
    {  
        //Display the texture - GUI Method
        GUI.Box (new Rect (100,100,64,64), string.Empty, indicatorTex);
	
	
	}
	
}
