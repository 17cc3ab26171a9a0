/*
 * Holds health and movement settings for a pair of enemy satellites: Deployment slides them apart
 * along world X, SatelliteRotation spins them in opposite directions, and DamageSatellite reports
 * destruction.
 */
using UnityEngine;

public class EnemySatelliteScript : MonoBehaviour
{
//-----------------------------------------------------------------------------------------
// Variables.
//-----------------------------------------------------------------------------------------
	public GameObject hitGameObject;
	public float rotateSpeed; 
	public float health;
	public float satelliteDeploySpeed; 
	public bool deployFinished;
	public float moveDistance;
	public float targetDistance;
	public GameObject rightSatellite; 
	public GameObject leftSatellite;
	public GameObject electricEffect;

//-----------------------------------------------------------------------------------------
// Standard Methods
//-----------------------------------------------------------------------------------------
	void Start()
	{
		// Start overwrites any inspector values with these defaults.
		rotateSpeed = 20;
		health = 100;
		satelliteDeploySpeed = 1; 
		deployFinished = false;
		moveDistance = 0;
		targetDistance = 2;
	}
	
	void Update()
	{	
		if(deployFinished == false)
		{
			Deployment();
		}
	
		else if(deployFinished == true)
		{
			SatelliteRotation();
		}
	}
	
	void Deployment()
	{
		rightSatellite.transform.Translate(satelliteDeploySpeed * Time.deltaTime, 0, 0 , Space.World);
		leftSatellite.transform.Translate(-(satelliteDeploySpeed * Time.deltaTime), 0, 0 , Space.World);
	
		// Adds elapsed seconds, not distance, so with the defaults deployment ends after about 2
		// seconds, by which time each satellite has moved about 2 units.
		moveDistance += Time.deltaTime;
	
		if(moveDistance >= targetDistance)
		{
			deployFinished = true;
		}
	}
	
	void SatelliteRotation()
	{
		rightSatellite.transform.Rotate(Time.deltaTime * rotateSpeed, 0, 0 , Space.World);
		leftSatellite.transform.Rotate(-(Time.deltaTime * rotateSpeed), 0, 0 , Space.World);
	}

	public bool DamageSatellite(float receivedDamage)
	{
		health = health - receivedDamage;
		
		// Starting from 100, a hit of 60 leaves 40 and returns false; a second hit of 60 leaves
		// -20 and returns true, as does every later hit.
		if(health <= 0)
		{
			return true;
		}
		
		return false;
	}
}
