/*
 * Destroys any object whose collider enters this trigger, but only when this object's own tag is
 * "missile"; the tag of the entering object is never checked.
 */
using UnityEngine;

public class DreadnoughtTriggerBehaviour : MonoBehaviour
{
//-----------------------------------------------------------------------------------------
// Variables
//-----------------------------------------------------------------------------------------
	public Collider missileCollider;
	
//-----------------------------------------------------------------------------------------
// Standard Methods
//-----------------------------------------------------------------------------------------
	void OnTriggerEnter(Collider missile)
	{
		if (gameObject.tag == "missile")
		{
			Destroy(missile.gameObject);
		}
	}
}
