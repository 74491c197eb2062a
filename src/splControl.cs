/*
 * Finish schedules NextLV, which loads the "Menu" scene 0.1 seconds later.
 */
using UnityEngine;

public class splControl : MonoBehaviour {
	void NextLV(){
		Application.LoadLevel("Menu");
	}
	void Finish(){
		Invoke ("NextLV", 0.1f);
	}
}
