/*
 * Runs the main menu. The static countPlay makes the SDK and ads initialise only on the first menu
 * load. The two character buttons store the choice in PlayerPrefs "type", which
 * PlayerControl.Start reads, and then load scene "a".
 */
using UnityEngine;

public class MenuControl : MonoBehaviour {
	static int countPlay=0;
	public GameObject panlebutton,panelSelect;
	static SDK.Api.SDKControl sdkControl = null;
	void Start(){
		if (countPlay == 0) {
			sdkControl = new SDK.Api.SDKControl();
			sdkControl.startSDK("YOUR_SDK_APP_ID");
			countPlay++;

			if (UnityEngine.Advertisements.Advertisement.isSupported) {
				UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
			}
		}
	}
	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();		
		}
	}
	public void Play(){
		Time.timeScale = 1;
		panelSelect.SetActive (true);
		panlebutton.SetActive (false);
	}
	public void rua1(){
		PlayerPrefs.SetInt ("type",0);
		Application.LoadLevel ("a");
	}
	public void rua2(){
		PlayerPrefs.SetInt ("type",1);
		Application.LoadLevel ("a");
	}
}
