using System;

namespace SDK.Common
{

	
	/// <summary>
	/// Entry point for the SDK. startSDK is given the app ID, as MenuControl does on the first menu
	/// load.
	/// </summary>
	internal interface SDKClient
	{
		/**
     * start SDK
     *
     * @param app_id
     *          game ID
     */
		void startSDK(String app_id);		
		
		/**
     * log bugged
     */
		void showTest(String str);
	}
	
	
}
