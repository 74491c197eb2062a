/*
 * Spawns an enemy at this position again and again. Each delay is timedelay ± timernd; for
 * example, 3 ± 0.5 gives 2.5 to 3.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class SpawmEnemy : MonoBehaviour {
	public float timedelay;
	public GameObject enemy;
	public float timernd=0.5f;
	// Use this for initialization
	void Start () {
		StartCoroutine ("spawm");	
	}
	IEnumerator spawm(){
		yield return new WaitForSeconds (timedelay +Random.Range(-timernd,timernd));
		GameObject _ene = Instantiate (enemy);
		_ene.GetComponent<EnemyControl> ().init (transform.position);
		StartCoroutine ("spawm");
	}
}
