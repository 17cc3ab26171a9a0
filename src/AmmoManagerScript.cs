/*
 * Turns eight ammo choices into a four-slot loadout. AddAmmoSelection stores the flags,
 * ConvertAmmoSelection maps each one to its own index or -1, and FinalAmmoSelection fills the
 * slots. Slots 0 and 1 come from the two basic choices, slot 2 from the first chosen advanced one
 * and slot 3 from the first chosen special one, with -1 marking an empty slot. The arrays are
 * created in Start, so a selection must not arrive earlier.
 */
using UnityEngine;

public class AmmoManagerScript : MonoBehaviour
{
//-----------------------------------------------------------------------------------------
// Variables.
//-----------------------------------------------------------------------------------------
	public GameObject GManager;
	public GameManagerScript manager;
	public bool isOn;
	public bool isSelected;
	
	public bool [] receivedAmmoSelection;
	public int[] inventorySlots;
	public int[] finalInventory;
	
//-----------------------------------------------------------------------------------------
// Standard Methods
//-----------------------------------------------------------------------------------------
	void Start ()
	{	
		GManager = GameObject.Find("GameManager(Clone)");
		manager = GManager.GetComponent<GameManagerScript>();	
		// The sizes match AddAmmoSelection's eight parameters and the four loadout slots.
		receivedAmmoSelection = new bool[8];
		inventorySlots = new int[8];
		finalInventory = new int[4];
	}
	
	void Update ()
	{
		if (isOn == true && isSelected == true)
		{
		}
	}
	
//-----------------------------------------------------------------------------------------
// Custom Methods
//-----------------------------------------------------------------------------------------
	public void AddAmmoSelection (bool basic1, bool basic2, bool advanced1, bool advanced2, bool advanced3, bool special1, bool special2, bool special3)
	{
		receivedAmmoSelection[0] = basic1;
		receivedAmmoSelection[1] = basic2;
		receivedAmmoSelection[2] = advanced1;
		receivedAmmoSelection[3] = advanced2;
		receivedAmmoSelection[4] = advanced3;
		receivedAmmoSelection[5] = special1;
		receivedAmmoSelection[6] = special2;
		receivedAmmoSelection[7] = special3;
		ConvertAmmoSelection();
		isSelected = true;
	}
	

	private void ConvertAmmoSelection()
	{
		for(int i = 0; i <receivedAmmoSelection.Length; i++)
		{
			if (receivedAmmoSelection[i] == true)
			{
				inventorySlots[i] = i;
			}
			else
			{inventorySlots[i] = -1;}
			
		}
		FinalAmmoSelection();
	}

	private void FinalAmmoSelection()
	{
		
		if (inventorySlots[0] == 0)
		{ finalInventory [0] = 0;
		}else {finalInventory [0] = -1;}
		
		if (inventorySlots[1] == 1)
		{ finalInventory [1] = 1;
		}else {finalInventory [1] = -1;}
		
		// Checked in order, so the lowest chosen advanced type wins and the others are dropped;
		// for choices basic1, advanced2, advanced3 and special3, inventorySlots is
		// 0,-1,-1,3,4,-1,-1,7 and the loadout becomes 0, -1, 3, 7.
		if (inventorySlots[2] == 2)
		{ finalInventory [2] = 2;
		}
		else if (inventorySlots[3] == 3)
		{ finalInventory [2] = 3;
		}
		else if (inventorySlots[4] == 4)
		{ finalInventory [2] = 4;
		}
		else {finalInventory [2] = -1;}
		
		if (inventorySlots[5] == 5)
		{ finalInventory [3] = 5;
		}
		else if (inventorySlots[6] == 6)
		{ finalInventory [3] = 6;
		}
		else if (inventorySlots[7] == 7)
		{ finalInventory [3] = 7;
		}
		else {finalInventory [3] = -1;}
		
	}
}
