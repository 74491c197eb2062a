/*
 * Controls one regular enemy. init places it and starts the run state. While running, it faces the
 * player and moves toward it at 6 units per second. It attacks once within 2 units, and an idle
 * enemy starts running again beyond 2 units. die() awards 100 points and lets the body fall with
 * its collider off.
 */
using UnityEngine;

public class EnemyControl : MonoBehaviour {
	public enum status{
		idle,
		run,
		hit,		
		attack,
		die,
	}
	public Animator _ani;
	Vector2 _dirMove;
	public Rigidbody2D _rig;
	public BoxCollider2D _box;
	public Transform hitcheck;
	public status stt;
	// Use this for initialization
	public void init(Vector2 pos){
		transform.position = pos;
		run ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (stt == status.run) {
			if (transform.position.x < PlayerControl.Instance.transform.position.x) {
				transform.eulerAngles = Vector2.zero;
			} else {
				transform.eulerAngles = new Vector2(0,180);
			}
			// Local right is flipped by the 180 yaw above, so movement always heads toward the
			// player.
			transform.Translate (Vector3.right * Time.smoothDeltaTime * 6);

			if(Mathf.Abs(transform.position.x - PlayerControl.Instance.transform.position.x) < 2.0f)
			{
				Attack();
			}
		}
		if (stt == status.idle) {
			if(Mathf.Abs(transform.position.x - PlayerControl.Instance.transform.position.x) > 2.0f)
			{
				run();
			}
		}
	}
	void CheckHit(){
		// The player is damaged only if a collider on mask 256 lies within 0.5 units of hitcheck.
		Collider2D checki = Physics2D.OverlapCircle(hitcheck.position,0.5f,256);
		if (checki != null) {
			PlayerControl.Instance.hit();
		}
	}
	//////////////////////////////////////////DIE/////////////////////////////////
	public void die(){
		_ani.Play ("die",0,0);
		stt = status.die;
		_box.enabled = false;
		// Upward velocity minus transform.right pushes the body away from the direction it faces.
		_rig.velocity = new Vector3(0,4)-transform.right*2;
		ScoreControl.Instance.changScore(100);
		AudioControl.Instance.OpenSound("hiten");
	}
	//////////////////////////////////////////IDLE/////////////////////////////////
	void Idle ()
	{
		stt = status.idle;
		_ani.Play ("idle",0,0);
		_dirMove = Vector2.zero;
	}
	//////////////////////////////////////////ATTACK/////////////////////////////////
	void Attack ()
	{
		stt = status.attack;
		_ani.Play ("attack", 0, 0);
		AudioControl.Instance.OpenSound("enemyatt");
	}
	//////////////////////////////////////////RUN/////////////////////////////////
	void run(){
		stt = status.run;
		_ani.Play ("run", 0, 0);
	}
	void destroy(){
		Destroy (gameObject);
	}
}
