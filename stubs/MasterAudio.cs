// Stand-in for the Master Audio plug-in. There is no sound device: a played sound writes its name.
using System;

namespace DarkTonic.MasterAudio {
	public static class MasterAudio {
		public static void PlaySound (string sType, float volumePercentage, float? pitch, float delaySoundTime, string variationName) =>
			Console.WriteLine ("sound: " + sType);
	}

	public class AudioEventGroup {
	}
}
