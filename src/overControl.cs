using UnityEngine;

/// <summary>
/// Shows game-over panel a (0 after the boss dies, 1 after the player dies) with the score and
/// pauses time. replay and home restore time when they leave.
/// </summary>
public class overControl : MonoBehaviour {
	public GameObject[] _spr;
	public UILabel _scorelb;
	public void Init(int a){
		_spr [a].SetActive (true);
		_scorelb.text = "score: " + ScoreControl.Instance.score;
		Time.timeScale = 0;
	}
	public void replay(){
		Application.LoadLevel ("a");
		Time.timeScale = 1;
	}
	public void home(){
		Application.LoadLevel ("menu");
		Time.timeScale = 1;
	}
}
