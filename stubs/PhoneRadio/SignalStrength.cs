// Stand-in for the phone's radio, a device: it reports the signal level in bars, 0 to 4 as
// Android reports it, from the setting PHONE_SIGNAL_BARS, read at each call. Unset or not a
// number from 0 to 4 means the radio gives no reading.
using System;

namespace PhoneRadio
{
	public static class SignalStrength
	{
		public static int? ReadBars()
		{
			int bars;
			if (int.TryParse(Environment.GetEnvironmentVariable("PHONE_SIGNAL_BARS"), out bars) && bars >= 0 && bars <= 4)
				return bars;
			return null;
		}
	}
}
