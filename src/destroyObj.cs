/*
 * Picks a random sprite from Img at start, when a renderer is set, and destroys its object when
 * destroy() runs.
 */
using UnityEngine;

public class destroyObj : MonoBehaviour {
	public SpriteRenderer _render;
	public Sprite[] Img;
	// Use this for initialization
	void Start () {
		if (_render != null) {
			_render.sprite = Img [Random.Range (0, Img.Length)];
		}
	}
	void destroy(){
		Destroy (gameObject);
	}
}
