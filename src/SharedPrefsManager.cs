/*
 * The app's Android plug-in class that keeps the player's save, one "|"-separated line, in the
 * phone's shared preferences; Unity's PlayerPrefs keep theirs in the same place on Android.
 * GameManagerScript and PlayerManagerScript reach it through AndroidJavaObject by its full name.
 */
using UnityEngine;

namespace com.MelriNex.LanlalixDefender
{
	public class SharedPrefsManager
	{
		const string saveKey = "SaveData";

		public bool CheckSave()
		{
			return PlayerPrefs.HasKey(saveKey);
		}

		public string LoadSaveData()
		{
			return PlayerPrefs.GetString(saveKey);
		}

		public void UpdateSaveData(string saveData)
		{
			PlayerPrefs.SetString(saveKey, saveData);
		}
	}
}
