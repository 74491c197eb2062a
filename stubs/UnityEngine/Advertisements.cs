// Stand-in for the Unity Ads service: no ads are fetched; it records its initialisation and writes
// a line where an ad would show.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static string gameId;
		public static bool isSupported = true;
		public static void Initialize (string id) {
			gameId = id;
			Console.WriteLine ("ads: initialized " + id);
		}
		public static bool IsReady () => gameId != null;
		public static void Show () => Console.WriteLine ("ads: show");
	}
}
