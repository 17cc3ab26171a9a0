/*
 * The app's Android plug-in class that reads the phone's signal level, 0 to 4 bars, and names it
 * for GameManagerScript.SetDifficultyVariables. With no reading, the name matches none of the
 * levels, so the game shows the threat "None".
 */
namespace com.MelriNex.LanlalixDefender
{
	public class SignalLevelHandler
	{
		private int? signalBars;

		public void RefreshSignalData()
		{
			signalBars = PhoneRadio.SignalStrength.ReadBars();
		}

		public string FetchSignalLevel()
		{
			switch (signalBars)
			{
				case 4: return "Excellent";
				case 3: return "Good";
				case 2: return "Average";
				case 1: return "Poor";
				case 0: return "NoSignal";
				default: return "Unknown";
			}
		}
	}
}
