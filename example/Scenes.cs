// The start's scenes, built as Unity would load them from scene files: objects, components and the
// values a scene would give them. Prefabs are taken out of the scene; only their copies live.
using UnityEngine;

/// <summary>
/// Builders for the scenes "splash", "menu" and "a", kept in Engine.scenes; Engine.Frame runs one
/// after LoadLevel, once the earlier scene's objects not kept by DontDestroyOnLoad are killed.
/// </summary>
public static class Scenes {
	/// <summary>
	/// GameObject's constructor already puts the object in Engine.objects, so every object made
	/// here is live unless Engine.Prefab takes it out; the position is local to the parent, if
	/// given.
	/// </summary>
	static GameObject Obj (string name, float x, float y, GameObject parent = null) {
		var g = new GameObject (name);
		if (parent != null)
			g.transform.SetParent (parent.transform);
		g.transform.localPosition = new Vector3 (x, y);
		return g;
	}
	static T Add<T> (string name, float x, float y, GameObject parent = null) where T : Component, new() => Obj (name, x, y, parent).AddComponent<T> ();
	static BoxCollider2D Box (GameObject g, float w, float h) {
		var b = g.AddComponent<BoxCollider2D> ();
		b.size = new Vector2 (w, h);
		return b;
	}
	static UILabel Label (string name, GameObject parent = null) => Add<UILabel> (name, 0, 0, parent);

	public static void Add () {
		// The intro clip sends Finish at 2 s of scaled time; at a fixed 1/60 s per frame that is
		// about frame 120.
		Engine.scenes["splash"] = () => {
			Add<AudioControl> ("audio", 0, 0);
			Add<splControl> ("splash", 0, 0).gameObject.AddComponent<Animator> ().Clip ("intro", (2, "Finish"));
		};
		Engine.scenes["menu"] = () => {
			var m = Add<MenuControl> ("menu", 0, 0);
			m.panlebutton = Obj ("panlebutton", 0, 0, m.gameObject);
			m.panelSelect = Obj ("panelSelect", 0, 0, m.gameObject);
			m.panelSelect.SetActive (false);
		};
		Engine.scenes["a"] = () => {
			// A collider without a Rigidbody2D counts as ground for Physics2D; centred at -3 and 2
			// high, it lands a body 2 high with its centre at -3 + (2 + 2) / 2 = -1.
			var ground = Obj ("ground", 0, -3);
			ground.tag = "ground";
			Box (ground, 1000, 2);

			// Built whole, then taken out of the scene, so its scripts never run; only its
			// Instantiate copies are live.
			var eff = Add<destroyObj> ("hit effect", 0, 0);
			eff._render = eff.gameObject.AddComponent<SpriteRenderer> ();
			eff.Img = new[] { new Sprite (), new Sprite (), new Sprite () };
			eff.gameObject.AddComponent<Animator> ().Clip ("effect", (0.3f, "destroy"));
			Engine.Prefab (eff.gameObject);

			var en = Add<EnemyControl> ("enemy", 0, 0);
			// Overlap queries match a collider when bit 'layer' of the mask is set: bit 9 (512)
			// for enemies, 10 for the boss, 8 for the player.
			en.gameObject.layer = 9;
			en._ani = en.gameObject.AddComponent<Animator> ();
			en._ani.Clip ("idle");
			en._ani.Clip ("run");
			// Each pair is a time in seconds and a method name sent to every MonoBehaviour on the
			// object; the last event ends the clip.
			en._ani.Clip ("attack", (0.3f, "CheckHit"), (0.6f, "Idle"));
			en._ani.Clip ("die", (0.5f, "destroy"));
			en._rig = en.gameObject.AddComponent<Rigidbody2D> ();
			en._box = Box (en.gameObject, 1, 2);
			en.hitcheck = Obj ("hitcheck", 1, 0, en.gameObject).transform;
			Engine.Prefab (en.gameObject);

			var boss = Add<BosControl> ("boss", 0, 0);
			boss.gameObject.layer = 10;
			boss.hp = 10;
			boss._ani = boss.gameObject.AddComponent<Animator> ();
			foreach (var c in new[] { "idle", "run", "attack2", "die" })
				boss._ani.Clip (c);
			boss._ani.Clip ("attack1", (0.4f, "checkAttack1"), (0.7f, "Idle"));
			boss._ani.Clip ("attack3", (0.5f, "checkAttack2"), (0.8f, "Idle"));
			boss._ani.Clip ("hit", (0.3f, "Idle"));
			boss._rig = boss.gameObject.AddComponent<Rigidbody2D> ();
			boss._box = Box (boss.gameObject, 2, 3);
			boss.hitcheck = new[] { Obj ("hitcheck1", 1.5f, 0, boss.gameObject).transform, Obj ("hitcheck2", 3, 0, boss.gameObject).transform, Obj ("hitcheck3", 0, 0, boss.gameObject).transform };
			Engine.Prefab (boss.gameObject);

			// Spawners and the boss spawn point are children of the camera, so they move with it;
			// Boss1 holds the boss prefab, not a live boss.
			var cam = Add<CameraControl> ("Main Camera", 0, 0);
			cam.gameObject.tag = "MainCamera";
			cam.gameObject.AddComponent<Camera> ();
			cam.maxX = 30;
			cam.Boss1 = boss.gameObject;
			cam.pos = Obj ("boss spawn", 5, 0, cam.gameObject).transform;
			cam.spw1 = Obj ("spawner left", -9, 0, cam.gameObject);
			cam.spw2 = Obj ("spawner right", 9, 0, cam.gameObject);
			foreach (var s in new[] { cam.spw1, cam.spw2 }) {
				var sp = s.AddComponent<SpawmEnemy> ();
				sp.timedelay = 3;
				sp.enemy = en.gameObject;
			}

			// The panel and both results start inactive, so none of its components is live,
			// started or updated until something activates them.
			var over = Add<overControl> ("over", 0, 0);
			over._spr = new[] { Obj ("win", 0, 0, over.gameObject), Obj ("lose", 0, 0, over.gameObject) };
			foreach (var p in over._spr)
				p.SetActive (false);
			over._scorelb = Label ("over score", over.gameObject);
			over.gameObject.SetActive (false);

			// Frame calls Start and Update in the order objects joined Engine.objects, so the
			// player runs after everything built above it.
			var pl = Add<PlayerControl> ("player", 0, -1);
			pl.gameObject.layer = 8;
			pl.hp = 5;
			pl.hightJump = new Vector2 (0, 8);
			pl.eff = eff.gameObject;
			pl.ren = Obj ("background", 0, 0).AddComponent<Renderer> ();
			pl.hpbar = Add<UISprite> ("hp bar", 0, 0);
			pl._over = over;
			pl._ani = pl.gameObject.AddComponent<Animator> ();
			foreach (var c in new[] { "idle", "run", "jump", "shit" })
				pl._ani.Clip (c);
			foreach (var c in new[] { "attack", "shitattack", "jumpattack" })
				pl._ani.Clip (c, (0.2f, "CheckAttack"), (0.4f, "OutAttack"));
			pl._ani.Clip ("hit", (0.5f, "OutHit"));
			pl._rig = pl.gameObject.AddComponent<Rigidbody2D> ();
			Box (pl.gameObject, 1, 2);
			pl.hitCheck = Obj ("hitCheck", 1, 0, pl.gameObject).transform;

			Add<ScoreControl> ("score", 0, 0)._lb = Label ("score label");
			var time = Add<TimeCountControl> ("time", 0, 0);
			time.timecount = 120;
			time._lb = Label ("time label");
			Add<radarControl> ("marker", -2, 0, Obj ("minimap", 0, 4));
		};
	}
}
