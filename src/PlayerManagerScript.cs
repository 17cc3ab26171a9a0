using UnityEngine;

public class PlayerManagerScript : MonoBehaviour 
{
	public GameObject GManager;	
	public GameManagerScript manager;
	
	//holds save load script
	public SaveLoad saveLoadScript;
	
	//holds the name of the save file
	public string saveFileName;
	public string saveFilePath;
	
	public GameObject levelManager;
	public LevelManagerScript levelScript;
	
	//player varibles
	public int playerLevel;
	public int playerTier;
	public string playerTitle;
	public int currentPoints;
	public int pointsNeeded;
	public int currentKills;
	public bool[] ammoList;
	
	//player achievements
	public int achievementSlayerCount;
	public int achievementSlayerCountSilver;
	public int achievementSlayerCountBronze;
	public int achievementProtectorCount;
	public int achievementProtectorCountSilver;
	public int achievementProtectorCountBronze;
	public int achievementSkilledCount;
	public int achievementSkilledCountSilver;
	public int achievementSkilledCountBronze;
	
	public int weapon1;
	public int weapon2;
	public int weapon3;
	
	//temp varibles
	public int tempLevel;
	public int tempTier;
	public string tempTitle;
	public bool tempAmmo;
	
	//tell if player stats have been found
	public bool playerStatsFound;
	
	// Use this for initialization
	void Start() 
	{
		//records game manager object and sets it as its own variable
		GManager = GameObject.Find("GameManager(Clone)");
		manager = GManager.GetComponent<GameManagerScript>();
		
		//get save load script
		saveLoadScript = GManager.GetComponent<SaveLoad>();
		
		//get level manager object 
	    levelManager = GameObject.Find("GameManager(Clone)/LevelManager");
		levelScript = levelManager.GetComponent<LevelManagerScript>();
		
		//set file name
		saveFileName  = "save"; 
		saveFilePath = null;
		
		//set ammo list
		ammoList = new bool[8];
		
		//set to false
		playerStatsFound = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		CheckPlayerLeveling();
		
		//fetch player stats
		if(playerStatsFound == false)
		{
			playerStatsFound = true;
			FetchPlayerStats();
		}
	}
	
	void FetchPlayerStats()
	{
		//player stats from the game manager
		playerLevel = manager.playerLevel;
		playerTier = manager.playerTier;
		playerTitle = manager.playerTitle;
		currentPoints = manager.currentPoints;
		
		//calc points needed to level
		pointsNeeded = 1000 * (playerLevel+1); //calc points needed next level
		
	    currentKills = manager.totalKills;
		ammoList[0] = manager.ammoList[0];
		ammoList[1] = manager.ammoList[1];
		ammoList[2] = manager.ammoList[2];
		ammoList[3] = manager.ammoList[3];
		ammoList[4] = manager.ammoList[4];
		ammoList[5] = manager.ammoList[5];
		ammoList[6] = manager.ammoList[6];
		ammoList[7] = manager.ammoList[7];
		
		//player achievements
		achievementSlayerCount = manager.achievementSlayerCount;
		achievementSlayerCountSilver = manager.achievementSlayerCountSilver;
		achievementSlayerCountBronze = manager.achievementSlayerCountBronze;
		achievementProtectorCount = manager.achievementProtectorCount;
		achievementProtectorCountSilver = manager.achievementProtectorCountSilver;
		achievementProtectorCountBronze = manager.achievementProtectorCountBronze;
		achievementSkilledCount = manager.achievementSkilledCount;
		achievementSkilledCountSilver = manager.achievementSkilledCountSilver;
		achievementSkilledCountBronze = manager.achievementSkilledCountBronze;
		
		//player weapons
		weapon1 = manager.currentWeapon1;
		weapon2 = manager.currentWeapon2;
		weapon3 = manager.currentWeapon3;
	}
	
	void CheckPlayerLeveling()
	{
		//if the player has enough points, calc the remainder live on and level up
		if(currentPoints >= pointsNeeded)
		{
			//take off current points required level up then keep balence
			currentPoints = currentPoints-pointsNeeded;
			
			//add 1 to player level after taking of the points need to level
			playerLevel += 1;
			
			//calc new next point level
			pointsNeeded = 1000 * (playerLevel+1); //calc points for next level
			
			//check level and increase stats
			//call "on level up" things like weapons unlocked
			PlayerLeveling();
		}
	}
	
	void PlayerLeveling()
	{
		//if the player level equals certain levels then give rewards for levleing up  http://blockland.wikia.com/wiki/Leader_Board_List
		if(playerLevel >= 5)
		{
		    if(playerTitle == "Rookie")
			{
				//tier up
				playerTier = 2;
		        playerTitle = "Sergeant";
		        
				//add weapons
				ammoList[0] = true; //fire
				ammoList[1] = true; //earth
				ammoList[2] = true; //water
			    ammoList[3] = false; //void
				ammoList[4] = false; //lightning
				ammoList[5] = false; //wind
				ammoList[6] = false; //frost
				ammoList[7] = false; //steel
			}
		}
		if(playerLevel >= 10)
		{
			if(playerTitle == "Sergeant")
			{
				//tier up
				playerTier = 3;
		        playerTitle = "Major";
				
				//add weapons
				ammoList[0] = true; //fire
				ammoList[1] = true; //earth
				ammoList[2] = true; //water
			    ammoList[3] = false; //void
				ammoList[4] = true; //lightning
				ammoList[5] = true; //wind
				ammoList[6] = false; //frost
				ammoList[7] = false; //steel
			}
		}
		if(playerLevel >= 15)
		{
			if(playerTitle == "Major")
			{
				//tier up
				playerTier = 4;
		        playerTitle = "Commander";
				
				//add weapons
				ammoList[0] = true; //fire
				ammoList[1] = true; //earth
				ammoList[2] = true; //water
			    ammoList[3] = true; //void
				ammoList[4] = true; //lightning
				ammoList[5] = true; //wind
				ammoList[6] = false; //frost
				ammoList[7] = false; //steel
			}
		}
		if(playerLevel >= 20)
		{
			if(playerTitle == "Commander")
			{
				playerTier = 5;
				playerTitle = "Commander";
				
				//add weapons
				ammoList[0] = true; //fire
				ammoList[1] = true; //earth
				ammoList[2] = true; //water
			    ammoList[3] = true; //void
				ammoList[4] = true; //lightning
				ammoList[5] = true; //wind
				ammoList[6] = true; //frost
				ammoList[7] = false; //steel
			}
		}
		if(playerLevel >= 30)
		{
			if(playerTitle == "Commander")
			{
				//tier up
				playerTier = 5;
		        playerTitle = "Supreme Commander";
				
				//add weapons
				ammoList[0] = true; //fire
				ammoList[1] = true; //earth
				ammoList[2] = true; //water
			    ammoList[3] = true; //void
				ammoList[4] = true; //lightning
				ammoList[5] = true; //wind
				ammoList[6] = true; //frost
				ammoList[7] = false; //steel
			}
		}
	}
	
	//collect points paid from enimies
	public void AddPoints(int receivedPoints)
	{
		//add points gained to save points
		currentPoints = currentPoints + receivedPoints;
		//this is so level maneger can record points for results screen
		levelScript.battlePoints = levelScript.battlePoints + receivedPoints;
	}
	
	public void AddKills()
	{
		//add kill to kill count
		currentKills = currentKills + 1;
		
		//this is so level maneger can record kills for results screen
		levelScript.battleKills = levelScript.battleKills + 1;
	}
	
	//saving and loading//
	public void SavePlayerStats()
	{
		//record the current store current weapon
		weapon1 = manager.currentWeapon1;
		weapon2 = manager.currentWeapon2;
		weapon3 = manager.currentWeapon3;
		
		//so as player levels up all ammo saves when store is opened. 
		string saveData = playerLevel.ToString() + "|" + playerTier.ToString() + "|" + playerTitle + "|" + currentPoints.ToString() + "|" 
		+ currentKills.ToString() + "|" + ammoList[0].ToString() + "|" + ammoList[1].ToString() + "|" + ammoList[2].ToString() + "|" 
		+ ammoList[3].ToString() + "|" + ammoList[4].ToString() + "|" + ammoList[5].ToString() + "|" + ammoList[6].ToString() + "|" + ammoList[7].ToString()
		
		+ "|" + achievementSlayerCount.ToString() + "|" + achievementSlayerCountSilver.ToString() + "|" + achievementSlayerCountBronze.ToString()
		
		+ "|" + achievementProtectorCount.ToString() + "|" + achievementProtectorCountSilver.ToString() + "|" + achievementProtectorCountBronze.ToString()
		
		+ "|" + achievementSkilledCount.ToString() + "|" + achievementSkilledCountSilver.ToString() + "|" + achievementSkilledCountBronze.ToString()
		
		+ "|" + weapon1.ToString() + "|" + weapon2.ToString() + "|" + weapon3.ToString();
		
		SendSaveData(saveData);
	}
	
	//Send the save data through to shared prefs manager
	void SendSaveData(string receivedSaveData)
    {
    using(AndroidJavaObject javaClass = new AndroidJavaObject("com.MelriNex.LanlalixDefender.SharedPrefsManager"))
	{
        javaClass.Call("UpdateSaveData", receivedSaveData);
	}
    }
}
