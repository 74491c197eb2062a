/*
 * xUnit tests that drive the game through the stubbed engine. Load walks the splash on first use
 * and then loads a scene. Press and Release set a key for a single frame, and Run advances frames.
 * The engine's lists, Time, Input and Application are static and outlive each test, so tests run
 * one at a time and reset what earlier tests may leave behind. Sounds, ads and the SDK report by
 * writing lines, which the tests read from the captured console.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test loads a scene through the start's scene set-up, presses keys or clicks, runs frames and
// checks what the player would see.
public class GameTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so each test reads only the lines written since it
	/// began.
	/// </summary>
	StringWriter output = new StringWriter ();

	static GameTests () => Scenes.Add ();
	public GameTests () => Console.SetOut (output);

	static void Run (int frames) {
		for (int i = 0; i < frames; i++)
			Engine.Frame ();
	}
	// As a player would: the first load goes through splash and menu.
	static void Load (string scene) {
		// While AudioControl.Instance is null the splash runs first; 130 frames pass the intro's
		// Finish event at 2 s, about frame 120.
		if (AudioControl.Instance == null) {
			Application.LoadLevel ("splash");
			Run (130);
		}
		// A test that ends on the over panel leaves timeScale at 0, which would freeze scaled time
		// here; the single frame then performs the pending load and calls Start on the new scene.
		Time.timeScale = 1;
		Application.LoadLevel (scene);
		Run (1);
	}
	/// <summary>
	/// Frame clears Input.down and Input.up at its end, so GetKeyDown or GetKeyUp sees the key for
	/// exactly one frame.
	/// </summary>
	static void Press (KeyCode k) {
		Input.down.Add (k);
		Engine.Frame ();
	}
	static void Release (KeyCode k) {
		Input.up.Add (k);
		Engine.Frame ();
	}
	static PlayerControl player => PlayerControl.Instance;
	static bool Shown<T> () => Engine.Live<T> ().Count > 0;
	// As a spawner does.
	static void Enemy (float x) {
		var e = UnityEngine.Object.Instantiate (CameraControl.Instance.spw1.GetComponent<SpawmEnemy> ().enemy);
		e.GetComponent<EnemyControl> ().init (new Vector2 (x, -1));
	}
	/// <summary>
	/// Hits come 31 frames apart, just past the 0.5 s hit clip whose OutHit event comes at about
	/// frame 30; the loop stops once hp is 0.
	/// </summary>
	void Kill () {
		for (int i = 0; i < 5 && player._hp > 0; i++) {
			player.hit ();
			Run (31);
		}
	}

	[Fact]
	public void SplashEndsInMenuAndMusicLivesOn () {
		Load ("splash");
		Assert.Contains ("sound: bg", output.ToString ());
		// 100 frames are about 1.67 s, short of the Finish event at 2 s; 30 more pass it.
		Run (100);
		Assert.Equal ("splash", Application.loadedLevelName);
		Run (30);
		Assert.Equal ("menu", Application.loadedLevelName, ignoreCase: true);
		Load ("a");
		Assert.True (AudioControl.Instance != null);
	}

	[Fact]
	public void MenuStartsAdsOnlyOnceShowsCharactersAndQuits () {
		// The private static counter survives earlier tests, so it is cleared to make this the
		// first menu load, which starts the SDK and ads; the second load must write nothing.
		typeof (MenuControl).GetField ("countPlay", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, 0);
		Load ("menu");
		Assert.Contains ("sdk: started YOUR_SDK_APP_ID", output.ToString ());
		Assert.Contains ("ads: initialized YOUR_UNITY_ADS_GAME_ID", output.ToString ());
		output.GetStringBuilder ().Clear ();
		Load ("menu");
		Assert.Equal ("", output.ToString ());

		var menu = Engine.Live<MenuControl> ()[0];
		menu.Play ();
		Assert.False (menu.panlebutton.activeSelf);
		Assert.True (menu.panelSelect.activeSelf);
		Press (KeyCode.Escape);
		Assert.True (Application.quit);
		Application.quit = false;
	}

	[Fact]
	public void CharacterChoiceLoadsLevelWithThatCharacter () {
		Load ("menu");
		Engine.Live<MenuControl> ()[0].rua2 ();
		Run (1);
		Assert.Equal ("a", Application.loadedLevelName);
		Assert.Equal (1, player._ani.GetFloat ("rua"));
		Load ("menu");
		Engine.Live<MenuControl> ()[0].rua1 ();
		Run (1);
		Assert.Equal (0, player._ani.GetFloat ("rua"));
	}

	[Fact]
	public void WalkingMovesPlayerCameraAndBackground () {
		Load ("a");
		Press (KeyCode.RightArrow);
		Run (30);
		Assert.Equal (PlayerControl.status.run, player.stt);
		Assert.Equal (2.5f, player.transform.position.x, 3);
		Assert.Equal (player.transform.position.x, Camera.main.transform.position.x, 0.1f);
		Assert.True (player.ren.material.mainTextureOffset.x > 0);
		Release (KeyCode.RightArrow);
		Assert.Equal (PlayerControl.status.idle, player.stt);

		Press (KeyCode.LeftArrow);
		Run (110);
		Assert.Equal (180, player.transform.eulerAngles.y);
		Assert.Equal (0, Camera.main.transform.position.x);
		Assert.Equal (-6, player.transform.position.x);
	}

	[Fact]
	public void JumpLandsAndIsRefusedInTheAir () {
		Load ("a");
		Run (5);
		// The five frames let the player settle first; the second press, 20 frames into the jump,
		// must leave velocity to gravity, so it only drops.
		Press (KeyCode.UpArrow);
		Assert.Equal (PlayerControl.status.jump, player.stt);
		Run (20);
		var v = player._rig.velocity.y;
		Press (KeyCode.UpArrow);
		Assert.True (player._rig.velocity.y < v);
		Run (100);
		Assert.Equal (PlayerControl.status.idle, player.stt);
		Assert.Equal (-1, player.transform.position.y, 3);
	}

	[Fact]
	public void CrouchAndCrouchAttack () {
		Load ("a");
		Press (KeyCode.DownArrow);
		Assert.Equal (PlayerControl.status.shit, player.stt);
		Press (KeyCode.Space);
		Assert.True (player._isAttack);
		Run (30);
		Assert.False (player._isAttack);
		Assert.Equal (PlayerControl.status.shit, player.stt);
		Release (KeyCode.DownArrow);
		Assert.Equal (PlayerControl.status.idle, player.stt);
	}

	[Fact]
	public void AttackKillsEnemiesInReachAndHitsBoss () {
		Load ("a");
		// Both enemies stand in the attack's reach; each kill adds 100, giving 200, and each shows
		// a hit effect with a sprite set.
		Enemy (1.2f);
		Enemy (1.6f);
		Press (KeyCode.Space);
		Run (15);
		Assert.Equal ("Score: 200", ScoreControl.Instance._lb.text);
		Assert.Equal (2, output.ToString ().Split ("sound: hiten").Length - 1);
		Assert.Equal (2, Engine.Live<destroyObj> ().Count (d => d._render.sprite != null));
		Run (60);
		Assert.Empty (Engine.Live<EnemyControl> ());
		Assert.Empty (Engine.Live<destroyObj> ());

		// The boss box is 3 high, so at y -0.5 it already rests on the ground: -3 + (2 + 3) / 2 =
		// -0.5.
		UnityEngine.Object.Instantiate (CameraControl.Instance.Boss1, new Vector3 (1.5f, -0.5f), Quaternion.identity);
		Run (1);
		Press (KeyCode.Space);
		Run (15);
		Assert.Equal (9, BosControl.Instance.hp);
	}

	[Fact]
	public void EnemiesSpawnRunAndHitThePlayer () {
		Load ("a");
		// With timedelay 3 s, 141 frames after the load (about 2.35 s) bring no enemy, 211 frames
		// (about 3.5 s) bring two, and by frame 432 (7.2 s) there are four.
		Run (140);
		Assert.Empty (Engine.Live<EnemyControl> ());
		Run (70);
		Assert.Equal (2, Engine.Live<EnemyControl> ().Count);
		Assert.Equal (EnemyControl.status.run, Engine.Live<EnemyControl> ()[0].stt);
		int frame = 212;
		for (; frame < 400 && player._hp == 5; frame++)
			Engine.Frame ();
		Assert.Equal (4, player._hp);
		Assert.Contains (Engine.Live<EnemyControl> (), e => e.stt == EnemyControl.status.attack && Math.Abs (e.transform.position.x) < 2);
		Run (432 - frame);
		Assert.Equal (4, Engine.Live<EnemyControl> ().Count);
	}

	[Fact]
	public void PlayerHitsLowerHpAndDeathShowsOverPanel () {
		Load ("a");
		// Two hits in the same frame lower hp only once, and the bar shows 4 of 5, 0.8.
		player.hit ();
		player.hit ();
		Assert.Equal (4, player._hp);
		Assert.Equal (0.8f, player.hpbar.fillAmount);
		Run (31);
		Kill ();
		Assert.True (Shown<overControl> ());
		Assert.True (player._over._spr[1].activeSelf);
		Assert.Equal ("score: 0", player._over._scorelb.text);
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("ads: show", output.ToString ());
	}

	[Fact]
	public void BossAppearsOnceAtMaxXAndFights () {
		Load ("a");
		// The player is hit first, so the checks below show hp and the bar back at full once the
		// boss appears; the camera stops at maxX 30.
		player.hit ();
		Run (31);
		player.transform.position = new Vector3 (29, -1);
		Press (KeyCode.RightArrow);
		Run (60);
		Assert.Single (Engine.Live<BosControl> ());
		Assert.Equal (5, player._hp);
		Assert.Equal (1, player.hpbar.fillAmount);
		Assert.False (CameraControl.Instance.spw1.activeSelf || CameraControl.Instance.spw2.activeSelf);
		Assert.Equal (30, Camera.main.transform.position.x);
		Assert.True (player.transform.position.x <= 36);
		Release (KeyCode.RightArrow);
		Press (KeyCode.LeftArrow);
		Run (180);
		Assert.Equal (30, Camera.main.transform.position.x);
		Assert.InRange (player.transform.position.x, 24, 29);
		Release (KeyCode.LeftArrow);
		// Counts frames spent in the attack state, not separate attacks, and stops at three.
		int attacks = 0;
		for (int i = 0; i < 600 && attacks < 3; i++) {
			Engine.Frame ();
			attacks += BosControl.Instance.stt == BosControl.status.attack ? 1 : 0;
		}
		Assert.Equal (3, attacks);
		Assert.Single (Engine.Live<BosControl> ());
	}

	[Fact]
	public void BossDefeatScoresAndShowsOverPanel () {
		Load ("a");
		// Standing past maxX 30 brings the boss within two frames; 20 frames between its 10 hits,
		// one per hp, exceed its 0.3 s hit clip of 18 frames.
		player.transform.position = new Vector3 (31, -1);
		Run (2);
		var boss = BosControl.Instance;
		for (int i = 0; i < 10; i++) {
			boss.hit ();
			Run (20);
		}
		Assert.Equal (BosControl.status.die, boss.stt);
		Assert.Equal ("Score: 1000", ScoreControl.Instance._lb.text);
		Assert.True (player._over._spr[0].activeSelf);
		Assert.Equal ("score: 1000", player._over._scorelb.text);
		Assert.Contains ("ads: show", output.ToString ());
	}

	[Fact]
	public void TimerCountsDownAndRadarFollowsCamera () {
		Load ("a");
		var time = Engine.Live<TimeCountControl> ()[0];
		Assert.Equal ("Time: 02:00", time._lb.text);
		Run (61);
		Assert.Equal ("Time: 01:59", time._lb.text);
		var marker = Engine.Live<radarControl> ()[0].transform;
		Assert.Equal (-2, marker.localPosition.x);
		// At x 15, half of the camera's maxX of 30, the marker sits at local x 0 instead of its
		// starting -2.
		player.transform.position = new Vector3 (15, -1);
		Run (1);
		Assert.Equal (0, marker.localPosition.x);

		// With 2 s left, 130 frames (about 2.17 s) run the clock out; the label stops at 00:01 and
		// a line containing thua is written.
		time.timecount = 2;
		Run (130);
		Assert.Equal ("Time: 00:01", time._lb.text);
		Assert.Contains ("thua", output.ToString ());
	}

	[Fact]
	public void OverPanelReplaysOrGoesHomeAndEscapeLeavesLevel () {
		Load ("a");
		Kill ();
		player._over.replay ();
		Run (1);
		Assert.Equal ("a", Application.loadedLevelName);
		Assert.Equal (5, player._hp);
		Assert.False (Shown<overControl> ());
		Assert.Equal (1, Time.timeScale);
		Kill ();
		player._over.home ();
		Run (1);
		Assert.Equal ("menu", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
		Load ("a");
		Press (KeyCode.Escape);
		Run (1);
		Assert.Equal ("menu", Application.loadedLevelName);
	}
}
