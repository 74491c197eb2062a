// Stand-in for the ad SDK's client, the class behind SDK.Common.SDKClient: it records and writes
// what it is given, and reaches no service.
using System;

namespace SDK.Api {
	public class SDKControl : SDK.Common.SDKClient {
		public string appId;
		public void startSDK (string app_id) {
			appId = app_id;
			Console.WriteLine ("sdk: started " + app_id);
		}
		public void showTest (string str) => Console.WriteLine ("sdk: " + str);
	}
}
