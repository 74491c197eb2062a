/*
 * Makes the camera follow the player's x until it reaches maxX. At that point it spawns the boss
 * once and turns off both enemy spawners. Once BosControl.Instance exists, it stops moving.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {
	public static CameraControl Instance;
	public float maxX;
	bool _iscreat;
	public GameObject Boss1;
	public Transform pos;
	public GameObject spw1,spw2;
	// Use this for initialization
	void Start () {
		Instance = this;
		_iscreat = false;
		// Restores normal speed, since overControl.Init pauses with timeScale 0.
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
		if (BosControl.Instance == null) {
			transform.position = new Vector3 (PlayerControl.Instance.transform.position.x, 0, -10);		
			if(transform.position.x >= maxX){
				if(!_iscreat){
					Instantiate(Boss1,pos.position,Quaternion.identity);
					_iscreat = true;

					spw1.SetActive(false);
					spw2.SetActive(false);
				}
			}
			transform.position = new Vector3 (Mathf.Clamp (transform.position.x, 0, maxX), 0, -10);
		}
	}
}
