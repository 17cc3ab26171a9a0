/*
 * Defines a component whose Start and Update are empty, so attaching it adds no behaviour.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
//-----------------------------------------------------------------------------------------
// Standard Methods
//-----------------------------------------------------------------------------------------	
	void Start()
	{
	
	}
	
	void Update()
	{
	
	}
}
