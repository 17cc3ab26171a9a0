/*
 * Flashes the boss ship when a player weapon enters this object's trigger. For one second, every
 * material on the referenced ship becomes the effect material, while Update holds this object's
 * own colour at alpha 0.2. The ship then gets back the material array captured in Start. A hit
 * starts the coroutine only while no flash is running, so overlapping hits neither restart nor
 * extend it, and Start must have run before the first hit.
 */
using UnityEngine;
using System.Collections;

public class DreadShield : MonoBehaviour
{
//-----------------------------------------------------------------------------------------
// Variables.
//-----------------------------------------------------------------------------------------
	public  GameObject thisDreadnoughtReference; 
	public Material effectMaterial;
	/// <summary>
	/// Filled in Start from the ship's renderer, replacing anything assigned in the inspector; this
	/// is the array the ship gets back after every flash.
	/// </summary>
	public Material[] originalMaterials = new Material[0];
	private GameObject hitGameObject;
	private bool shieldEffectActive = false;
	private bool changeInEffect = false;
	private Color original; 

//-----------------------------------------------------------------------------------------
// Coroutine Methods
//-----------------------------------------------------------------------------------------
	public IEnumerator shieldOn() 
	{
		shieldEffectActive = true;
		//here it will check how many materials are on the object and apply effect to all of them and return back to the original afterwards.
	
		if (thisDreadnoughtReference.renderer.materials.Length == 1)
		{
			// Each branch builds a new array of the same length filled with the effect material,
			// so only ships with one to five materials change; with six or more, the coroutine
			// still waits and restores without any visible swap.
			thisDreadnoughtReference.renderer.materials = new Material [] 
			{
				effectMaterial
			};}
		if (thisDreadnoughtReference.renderer.materials.Length == 2)
		{
			thisDreadnoughtReference.renderer.materials = new Material [] 
			{
				effectMaterial, 
				effectMaterial
			};}
		if (thisDreadnoughtReference.renderer.materials.Length == 3)
		{
			thisDreadnoughtReference.renderer.materials = new Material [] 
			{
				effectMaterial, 
				effectMaterial,
				effectMaterial
			};}
		if (thisDreadnoughtReference.renderer.materials.Length == 4)
		{
			thisDreadnoughtReference.renderer.materials = new Material [] 
			{
				effectMaterial, 
				effectMaterial,
				effectMaterial, 
				effectMaterial
			};}
		if (thisDreadnoughtReference.renderer.materials.Length == 5)
		{
			thisDreadnoughtReference.renderer.materials = new Material [] 
			{
				effectMaterial, 
				effectMaterial,
				effectMaterial, 
				effectMaterial,
				effectMaterial
			};}
		yield return new WaitForSeconds (1);
		thisDreadnoughtReference.renderer.materials = originalMaterials; 
		
		if (gameObject.renderer.material.color.a != original.a)
			
			{
			gameObject.renderer.material.color = new Color(original.r,original.g, original.b, original.a);
				
		}
			shieldEffectActive = false;
	}
		
//-----------------------------------------------------------------------------------------
// Standard Methods
//-----------------------------------------------------------------------------------------
	void Start ()
	{
		original = renderer.material.color;
		originalMaterials = thisDreadnoughtReference.renderer.materials;
	}
	
	void Update ()
	{	
		if (shieldEffectActive == true)
		{
			gameObject.renderer.material.color = new Color(original.r,original.g, original.b, 0.2f);
		}
	}
	
	void OnTriggerEnter(Collider collider)
	{
		hitGameObject = collider.gameObject;	
		if (hitGameObject.tag == "PlayerWeapon" && shieldEffectActive == false)
			{
			StartCoroutine(shieldOn()); 
			}
	}
}
