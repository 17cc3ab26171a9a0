/*
 * Tells the physics engine to skip collisions between this object's collider and the collider of
 * each listed object, once at Start; each listed object must have a collider.
 */
using UnityEngine;

public class IgnoreCollisionWithObject : MonoBehaviour
{
//-----------------------------------------------------------------------------------------
// Variables.
//-----------------------------------------------------------------------------------------
	public GameObject [] ignoreThis;
	
//-----------------------------------------------------------------------------------------
// Standard Methods
//-----------------------------------------------------------------------------------------
	void Start()
	{
		for (int i = 0; i < ignoreThis.Length; i++)
		{
		Physics.IgnoreCollision(collider, ignoreThis[i].collider);
		}
		
	}
	
	void Update()
	{
	
	}
 
}
