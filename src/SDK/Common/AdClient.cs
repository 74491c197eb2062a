using System;

namespace SDK.Common
{
	
	/// <summary>
	/// Callbacks from the ad layer. Each passes one string parameter.
	/// </summary>
	internal interface IAdListener {
		
		/**
         *  Ad already loaded
         */
		void onLoaded(String param);
		
		/**
         *  Ad load fail
         */
		void onError(String param);
		
		/// <summary>
		/// Raised when a shown ad is closed.
		/// </summary>
		void onDismissed(String param);
		
	}
	/// <summary>
	/// Contract for interstitial ads. setAdListener must be called before loading for the callbacks
	/// to arrive.
	/// </summary>
	internal interface IntertitialAdClient
	{

		/**
     * set event listener
     */
		void setAdListener();
		/**
      * load intertitial Ads
      *
      *
      * @param adID
      *          Society offer Ads ID
      */
		void loadAds(String param);
		/**
      * load intertitial Ads
      *
      *
      * @param adID
      *          Society offer Ads ID
      */
		void loadAndShowAds(String param);
		
		/**
      * show intertitial Ads
      */
		void showAds(String param);

		/**
      * log bugged
      */
		void showTest(String str);
	}
	
	
}
