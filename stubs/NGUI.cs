// Stand-in for the NGUI widgets the game sets: a label's text and a sprite's fill amount.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISprite : MonoBehaviour {
	public float fillAmount;
}
