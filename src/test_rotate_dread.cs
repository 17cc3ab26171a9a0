/*
 * Spins its object about its local up axis at speed degrees per second, with speed set on the
 * component.
 */
using UnityEngine;

public class test_rotate_dread : MonoBehaviour
{
	public float speed;
    
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	    transform.Rotate (Vector3.up * Time.deltaTime * speed, Space.Self);
	}
}
