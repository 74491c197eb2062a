/*
 * Drives the boss as a small state machine over status. Idle leads to run, run picks one of three
 * attacks from the distance to the player and triggers it, and ground contact returns the boss to
 * idle. The player reaches the boss through the static Instance and hit(). The boss damages the
 * player through overlap checks at the hitcheck points. When hp runs out it adds score and opens
 * the game-over panel with index 0.
 */
using UnityEngine;

public class BosControl : MonoBehaviour {
	public enum status{
		idle,
		run,
		attack,
		hit,
		die,
	}
	public static BosControl Instance;
	public Animator _ani;
	int typeAttack;

	public Rigidbody2D _rig;
	public BoxCollider2D _box;
	public Transform[] hitcheck;
	public int hp;
	public status stt;
	// Use this for initialization
	void Start () {
		Idle ();
		Instance = this;
		// Restores the player's hit points and hp bar to full when the boss appears, so the boss
		// fight starts at full health.
		PlayerControl.Instance._hp = PlayerControl.Instance.hp;
		PlayerControl.Instance.hpbar.fillAmount = 1.0f;
	}
	
	// Update is called once per frame
	void Update () {
		if (stt == status.run) {
			if (transform.position.x < PlayerControl.Instance.transform.position.x) {
				transform.eulerAngles = Vector2.zero;
			} else {
				transform.eulerAngles = new Vector2(0,180);
			}
		
			// typeAttack is set in Run. Type 0 waits until the boss is within 1.5 units, type 1
			// until within 3, and types 2 and 3 attack at once.
			if(typeAttack == 0){
				if(Mathf.Abs(transform.position.x - PlayerControl.Instance.transform.position.x) < 1.5f){
					Attack();
				}
			}else if(typeAttack == 1){
				if(Mathf.Abs(transform.position.x - PlayerControl.Instance.transform.position.x) < 3.0f){
					Attack();
				}
			}
			else{
				Attack();
			}
			// Translate moves along local right, and the 180 yaw set above turns that toward
			// negative x, so the boss closes on the player at 8 units per second.
			transform.Translate(Vector2.right * Time.smoothDeltaTime * 8);
			
			transform.position = new Vector3(Mathf.Clamp(transform.position.x,Camera.main.transform.position.x-6.0f,Camera.main.transform.position.x+6.0f),transform.position.y,transform.position.z);
		}
		// Only the leap attack checks for a hit every frame; the player's hit() ignores repeats
		// while it is already in its hit state.
		if (stt == status.attack) {
			if(typeAttack == 2){
				Collider2D checki = Physics2D.OverlapCircle(hitcheck[2].position,0.5f,256);
				if (checki != null) {
					PlayerControl.Instance.hit();
				}
			}
		}
	}
	void Idle(){
		stt = status.idle;
		_ani.Play ("idle",0,0);
		// Integer Random.Range excludes 3, so one time in three the boss runs at once, and
		// otherwise after 0.6 seconds.
		if (Random.Range (0, 3) == 0) {
			Run();
		} else {
			Invoke ("Run", 0.6f);
		}
	}
	public void hit(){
		if (stt != status.hit) {
			// A pending Run from Idle is cancelled so it cannot replace the hit reaction.
			CancelInvoke("Run");
			stt = status.hit;
			_ani.Play ("hit",0,0);
			hp--;
			if(hp<=0){
				_ani.Play ("die",0,0);
				stt = status.die;
				_box.enabled = false;
				_rig.velocity = new Vector3(0,4)-transform.right*2;
				ScoreControl.Instance.changScore(1000);
				PlayerControl.Instance._over.gameObject.SetActive(true);
				PlayerControl.Instance._over.Init(0);

				if(UnityEngine.Advertisements.Advertisement.IsReady()){
					UnityEngine.Advertisements.Advertisement.Show();
				}
			}
		}
	}
	void Attack(){
		stt = status.attack;
		if(typeAttack == 0){
			_ani.Play ("attack1",0,0);
			AudioControl.Instance.OpenSound("bossat1");
		}
		else if(typeAttack == 1){
			_ani.Play ("attack3",0,0);
		}
		else{
			_ani.Play ("attack2",0,0);
			_rig.velocity = (new Vector3(0,8)+transform.right*12);
			AudioControl.Instance.OpenSound("bossat2");
		}
	}
	public void checkAttack1(){
		Collider2D checki = Physics2D.OverlapCircle(hitcheck[0].position,0.5f,256);
		if (checki != null) {
			PlayerControl.Instance.hit();
		}
	}
	public void checkAttack2(){
		Collider2D checki = Physics2D.OverlapCircle(hitcheck[1].position,0.5f,256);
		if (checki != null) {
			PlayerControl.Instance.hit();
		}
	}
	void Run(){
		stt = status.run;
		_ani.Play ("run",0,0);
		// Example: at 2 units Random.Range(0,2) yields type 0 or 1; beyond 3 units
		// Random.Range(0,4) yields 0 to 3, and 2 and 3 both take the leap branch.
		if(Mathf.Abs(transform.position.x - PlayerControl.Instance.transform.position.x) < 1.5f){
			typeAttack = 0;
		}else if(Mathf.Abs(transform.position.x - PlayerControl.Instance.transform.position.x) < 3.0f){
			typeAttack = Random.Range(0,2);
		}else{
			typeAttack = Random.Range(0,4);
		}
	}
	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "ground") {
			Idle();
			_rig.velocity = Vector2.zero;
		}
	}
}
