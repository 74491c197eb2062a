// Stand-in for Unity's player loop and its small services: Application (level loads, quit), Time,
// Input, Debug, PlayerPrefs. Engine is the part of Unity that runs frames; the start drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		// The scenes, built by the start under their names; names match without regard to case.
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> (StringComparer.OrdinalIgnoreCase);
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<GameObject> doomed = new List<GameObject> ();
		internal static List<(MonoBehaviour b, float due, string m, IEnumerator it)> timers = new List<(MonoBehaviour, float, string, IEnumerator)> ();

		// Takes an object and its children out of the scene, to be copied by Instantiate.
		public static void Prefab (GameObject g) {
			objects.Remove (g);
			g.transform.kids.ForEach (t => Prefab (t.gameObject));
		}
		// The enabled components of type T on the active objects of the scene.
		public static List<T> Live<T> () => objects.Where (g => g.activeInHierarchy).SelectMany (g => g.comps.OfType<T> ())
			.Where (c => !(c is Behaviour b) || b.enabled).ToList ();
		internal static void Send (GameObject g, string m, params object[] a) {
			foreach (var b in g.comps.OfType<MonoBehaviour> ().ToList ())
				b.Call (m, a);
		}
		static void Kill (GameObject g) {
			g.dead = true;
			g.comps.ForEach (c => c.dead = true);
			objects.Remove (g);
			g.transform.kids.ForEach (t => Kill (t.gameObject));
		}
		// One frame, in Unity's order.
		public static void Frame () {
			if (Application.pending != null) {
				objects.Where (g => !g.kept).ToList ().ForEach (Kill);
				Application.loadedLevelName = Application.pending;
				Application.pending = null;
				scenes[Application.loadedLevelName] ();
			}
			Time.time += Time.smoothDeltaTime;
			foreach (var b in Live<MonoBehaviour> ().Where (b => !b.started)) {
				b.started = true;
				b.Call ("Start");
			}
			foreach (var b in Live<MonoBehaviour> ().Where (b => b.started))
				b.Call ("Update");
			foreach (var t in timers.Where (t => t.due <= Time.time).ToList ()) {
				timers.Remove (t);
				if (t.b.dead || !t.b.gameObject.activeInHierarchy)
					continue;
				if (t.m != null)
					t.b.Call (t.m);
				else
					t.b.Step (t.it);
			}
			Live<Animator> ().ForEach (a => a.Tick ());
			Physics2D.Step ();
			doomed.ForEach (Kill);
			doomed.Clear ();
			Input.down.Clear ();
			Input.up.Clear ();
		}
	}

	public static class Application {
		public static string loadedLevelName, pending;
		public static bool quit;
		public static void LoadLevel (string name) => pending = name;
		public static void Quit () => quit = true;
	}

	public static class Time {
		public static float timeScale = 1, time;
		// A fixed frame of 1/60 s, scaled.
		public static float smoothDeltaTime => timeScale / 60;
	}

	public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow, Space, Escape }

	public static class Input {
		// Keys pressed and released in this frame; the start fills them.
		public static HashSet<KeyCode> down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();
		public static bool GetKeyDown (KeyCode k) => down.Contains (k);
		public static bool GetKeyUp (KeyCode k) => up.Contains (k);
	}

	public static class Debug {
		public static void Log (object m) => Console.WriteLine (m);
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string k) => ints.GetValueOrDefault (k);
		public static void SetInt (string k, int v) => ints[k] = v;
	}
}
