/*
 * Counts timecount down by one each second and shows it as mm:ss; for example, 125 shows "02:05".
 */
using UnityEngine;
using System.Collections;

public class TimeCountControl : MonoBehaviour {
	// Use this for initialization
	public float timecount;
	public UILabel _lb;
	void Start () {
		StartCoroutine ("tiemcount");
		_lb.text = "Time: "+(((int)(timecount/60)).ToString("00")) + ":" + (((int)(timecount%60)).ToString("00"));
	}
	IEnumerator tiemcount(){
		yield return new WaitForSeconds (1.0f);
		timecount--;
		// At zero the coroutine stops, and the label keeps its last shown value.
		if(timecount >0){
			_lb.text = "Time: "+(((int)(timecount/60)).ToString("00")) + ":" + (((int)(timecount%60)).ToString("00"));
			StartCoroutine("tiemcount");
		}
		else{
			Debug.Log ("thua");
		}
	}
}
