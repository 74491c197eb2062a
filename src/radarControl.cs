using UnityEngine;

public class radarControl : MonoBehaviour {
	float _ori;
	// Use this for initialization
	void Start () {
		// Twice the starting offset to the left gives the full travel width of the marker.
		_ori = -transform.localPosition.x * 2;
	}
	
	// Update is called once per frame
	void Update () {
		// Maps the camera position from the range 0 to maxX onto the range -_ori/2 to +_ori/2. At
		// maxX/2 the marker is centred.
		transform.localPosition = new Vector2 (((Camera.main.transform.position.x - CameraControl.Instance.maxX/2.0f)/CameraControl.Instance.maxX)*_ori,transform.localPosition.y);
	}
}
