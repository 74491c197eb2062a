/*
 * Controls the player character from keyboard input. stt is the main state, _isAttack blocks
 * movement and new attacks until the attack or hit ends or the player lands, and _isShit and the
 * move flags record held keys. OutAttack, OutHit and ground contact read those flags to pick idle,
 * run or crouch. hit() lowers _hp and the bar, and opens the game-over panel with index 1 at zero.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {
	public static PlayerControl Instance;
	public Animator _ani;
	public bool _isAttack;
	public Transform hitCheck;
	bool _isMoveLeft, _isMoveRight;
	bool _isGround,_isShit;
	public enum status{
		idle,
		run,
		hit,
		jump,
		shit,
		die,
	}
	public Rigidbody2D _rig;
	public Vector2 hightJump;
	public Vector3 _dirMove;
	public status stt;
	public GameObject eff;
	public Renderer ren;	
	public float hp;
	public float _hp;
	public UISprite hpbar;
	public overControl _over;
	void Start(){
		_isGround = true;
		Instance = this;
		_hp = hp;
		// The character choice saved by MenuControl selects the animator variant through the "rua"
		// float.
		_ani.SetFloat ("rua", PlayerPrefs.GetInt ("type"));
		hpbar.fillAmount = 1.0f;
	}
	// Update is called once per frame
	void Update ()
	{
		
		if (Input.GetKeyDown (KeyCode.Space)) {
			Attack ();
		}	
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("menu");
			Time.timeScale = 1;
		}
		// Moves only while running or jumping and not attacking or crouching, so pressing an arrow
		// mid-attack just records the direction.
		if (stt == status.run || stt == status.jump) {
			if (!_isAttack && !_isShit) {
				transform.position += _dirMove * Time.smoothDeltaTime * 5;
				if(Camera.main.transform.position.x > 0){
					if(Camera.main.transform.position.x < CameraControl.Instance.maxX && BosControl.Instance == null){
						// Scrolls the background only while the camera is following the player and
						// before the boss arrives. Example: moving right at 0.02 s per frame adds
						// 0.1/12.8 ≈ 0.0078 to the offset.
						ren.material.mainTextureOffset += new Vector2(Mathf.Repeat(_dirMove.x * Time.smoothDeltaTime * 5 / 12.8f , 1),0);
					}
				}
				// Keeps the player within 6 units of the camera centre on either side.
				transform.position = new Vector3(Mathf.Clamp(transform.position.x,Camera.main.transform.position.x-6.0f,Camera.main.transform.position.x+6.0f),transform.position.y,transform.position.z);
			}
		}
		if (Input.GetKeyDown (KeyCode.LeftArrow)) {
			OnMoveLeft();
		}
		if (Input.GetKeyDown (KeyCode.RightArrow)) {
			OnMoveRight();
		}
		if (Input.GetKeyUp (KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.RightArrow)) {
			OutMove();
		}
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			Jump();		
		}
		if (Input.GetKeyDown (KeyCode.DownArrow)) {
			Shit ();		
		}
		if (Input.GetKeyUp (KeyCode.DownArrow)) {
			OutShit();		
		}
	}
	public void Jump(){
		if (stt == status.idle || stt == status.run) {
			// _isGround is cleared here and set again only in OnCollisionEnter2D, which prevents a
			// second jump in the air.
			if(_isGround && !_isAttack){
				_isGround = false;
				_ani.Play("jump");
				stt = status.jump;
				_rig.velocity = hightJump;				
			}
		}
	}
	public void Shit(){
		_isShit = true;
		if (!_isAttack) {
			if (stt == status.idle || stt == status.run) {
				_ani.Play ("shit",0,0);
				stt = status.shit;
			}
		}
	}
	public void OutShit(){
		_isShit = false;
		if (!_isAttack) {
			if (stt == status.shit) {
				if (!_isMoveLeft && !_isMoveRight) {
					stt = status.idle;
					_ani.Play ("idle",0,0);
				} else if (_isMoveLeft || _isMoveRight) {
					stt = status.run;
					_ani.Play ("run");
				}
			}
		}
	}
	void Idle(){
		_ani.Play ("idle",0,0);
		stt = status.idle;
	}
	void CheckIdle(){
		if (stt != status.idle) {
			stt = status.idle;
		}
	}
	void CheckRun(){
		if (stt != status.run) {
			stt = status.run;		
		}
	}
	public void OnMoveLeft(){
		_isMoveLeft = true;
		_isMoveRight = false;
		transform.eulerAngles = new Vector2 (0, 180);
		_dirMove = new Vector3 (-1, 0);
		// Only an idle player starts running here; during a jump or crouch, only the direction
		// changes.
		if (stt == status.idle && !_isAttack && stt != status.hit) {
			_ani.Play ("run",0,0);
			stt = status.run;
		}
	}
	public void OnMoveRight(){
		_isMoveLeft = false;
		_isMoveRight = true;
		_dirMove = new Vector3 (1, 0);
		transform.eulerAngles = Vector2.zero;
		if (stt == status.idle && !_isAttack && stt != status.hit) {
			_ani.Play ("run",0,0);
			stt = status.run;
		}
	}
	/// <summary>
	/// Releasing either arrow clears both directions, even if the other arrow is still held.
	/// </summary>
	public void OutMove(){
		_isMoveLeft = false;
		_isMoveRight = false;
		_dirMove = Vector3.zero;
		if (stt == status.idle || stt == status.run) {
			if(!_isAttack && stt != status.hit){
				_ani.Play ("idle",0,0);
				stt = status.idle;
			}
		}
	}
	public void Attack(){
		// The clip follows the state: crouch, jump or standing attack. In all cases _isAttack
		// stays set until OutAttack, OutHit or landing clears it.
		if (!_isAttack) {
			if(stt == status.shit){
				_ani.Play ("shitattack",0,0);
			}else
			if(stt == status.jump){
				_ani.Play ("jumpattack",0,0);
			}
			else if (stt == status.idle || stt == status.run) {
				_ani.Play ("attack",0,0);
			}
			_isAttack = true;
			AudioControl.Instance.OpenSound("platt");
		}
	}
	public void hit(){
		if (stt != status.hit) {
			stt = status.hit;
			_ani.Play ("hit");
			_hp--;
			// Example: with hp 10, three hits leave _hp 7 and the bar at 0.7.
			hpbar.fillAmount = _hp/hp;
			AudioControl.Instance.OpenSound("hitpl");
			if(_hp<=0){
				_over.gameObject.SetActive(true);
				_over.Init (1);
				if(UnityEngine.Advertisements.Advertisement.IsReady()){
					UnityEngine.Advertisements.Advertisement.Show();
				}
			}
		}
	}
	void OutAttack(){
		_isAttack = false;
		if (stt == status.shit) {
			_ani.Play ("shit",0,0);
		}else
		if (stt == status.jump) {
			// Resumes the jump clip slightly past its start rather than replaying the take-off.
			_ani.Play ("jump",0,0.05f);
		}
		else if (!_isMoveRight && !_isMoveLeft) {
			stt = status.idle;
			_ani.Play ("idle",0,0);
		} else if (_isMoveRight || _isMoveLeft) {
			_ani.Play ("run",0,0);		
			stt = status.run;
		}
	}
	void OutHit(){
		_isAttack = false;
		if (_isShit) {
			_ani.Play ("shit",0,0);
			stt = status.shit;
		}
		else if (!_isMoveRight && !_isMoveLeft) {
			stt = status.idle;
			_ani.Play ("idle",0,0);
		} else if (_isMoveRight || _isMoveLeft) {
			_ani.Play ("run",0,0);		
			stt = status.run;
		}else
		{
			stt = status.idle;
		}
	}
	void CheckAttack(){
		// Every collider on mask 512 is treated as an EnemyControl and killed, and each gets an
		// effect; on mask 1024 only one boss collider is hit per check.
		Collider2D[] checkEnemy = Physics2D.OverlapCircleAll(hitCheck.position,0.5f,512);
		if(checkEnemy.Length >0){
			for (int i =0 ; i< checkEnemy.Length ; i++) {
				checkEnemy[i].GetComponent<EnemyControl>().die();
				Instantiate(eff,checkEnemy[i].transform.position,Quaternion.identity);
			}
		}
		Collider2D checki = Physics2D.OverlapCircle(hitCheck.position,0.5f,1024);
		if(checki != null){
			checki.gameObject.GetComponent<BosControl>().hit();
			Instantiate(eff,checki.transform.position,Quaternion.identity);
		}
	}
	////////////////////////////// contact with ground////////////////////////
	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "ground") {
			// Landing ends both a jump and a hit reaction, and the held-key flags then choose
			// crouch, idle or run.
			if(stt == status.jump || stt == status.hit){
				_isGround = true;
				_isAttack = false;
				if(_isShit){
					_ani.Play ("shit",0,0);
					stt = status.shit;
				}
				else if(!_isShit && !_isMoveRight && !_isMoveLeft){
					_ani.Play ("idle",0,0);
					stt = status.idle;
				}else if(_isMoveRight || _isMoveLeft){
					_ani.Play ("run",0,0);		
					stt = status.run;
				}
			}
		}
	}
}
