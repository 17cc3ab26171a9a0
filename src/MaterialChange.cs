using UnityEngine;
using System.Collections;

// Changes material of a gameObject upon the variable startChanging being set to true
public class MaterialChange : MonoBehaviour
{
	// Material Array 
	public Material[] materialsToShow;
	
	// Material changing interval
	public float changeInterval;
	
	// Bool to start or stop changing materials
	public bool startChanging;

	private int AmountOfMaterials;

    private bool isChanging;
	
	public IEnumerator flipMat(){
	isChanging = true;
	
	// Material array starting with 0
	for (int i=0; i<AmountOfMaterials; i++)
		{
			
	        gameObject.renderer.material = materialsToShow[i];
	        yield return new WaitForSeconds(changeInterval);
		}
	isChanging = false;
		
	}
	
	
	// Get the size of the material array
	void Start()
	{
		AmountOfMaterials = materialsToShow.Length;
		
	}
	
	void Update(){
		if(startChanging == true){
		if(!isChanging){
		
		StartCoroutine(flipMat());

			}
		}
		}
	
	}
