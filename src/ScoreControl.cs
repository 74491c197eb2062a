/*
 * Keeps the running score and shows it as "Score: n"; changScore adds a delta and refreshes the
 * label.
 */
using UnityEngine;

public class ScoreControl : MonoBehaviour {
	public static ScoreControl Instance;
	public int score;
	public UILabel _lb;
	// Use this for initialization
	void Start () {
		Instance = this;
		score=0;
		_lb.text = "Score: " + score;

	}
	
	public void changScore(int _score){
		score += _score;
		_lb.text = "Score: " + score;
	}
}
