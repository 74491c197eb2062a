// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): objects in a scene, their components, copies, Invoke and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool dead;
		static bool Gone (Object o) => o is null || o.dead;
		// As in Unity, a destroyed object equals null.
		public static bool operator == (Object a, Object b) => Gone (a) ? Gone (b) : ReferenceEquals (a, b);
		public static bool operator != (Object a, Object b) => !(a == b);
		/// <summary>
		/// Only whole GameObjects can be destroyed here; Unity's Destroy also takes components and
		/// assets.
		/// </summary>
		public static void Destroy (GameObject g) => Engine.doomed.Add (g);
		public static void DontDestroyOnLoad (GameObject g) => g.kept = true;
		public static GameObject Instantiate (GameObject g, Vector3 pos, Quaternion rot) {
			var c = Instantiate (g);
			c.transform.position = pos;
			return c;
		}
		// Copies the object with its children and components; references into the original point at the copy.
		public static GameObject Instantiate (GameObject g) {
			var map = new Dictionary<Object, Object> ();
			Collect (g, map);
			foreach (var o in map.Values)
				for (var t = o.GetType (); t != null; t = t.BaseType)
					foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						var v = f.GetValue (o);
						if (v is Object x && map.TryGetValue (x, out var y)) {
							f.SetValue (o, y);
						} else if (v is IList l) {
							var n = l is Array a ? (IList)a.Clone () : (IList)Activator.CreateInstance (v.GetType (), l);
							for (int i = 0; i < n.Count; i++)
								if (n[i] is Object e && map.TryGetValue (e, out var m))
									n[i] = m;
							f.SetValue (o, n);
						}
					}
			Engine.objects.AddRange (map.Values.OfType<GameObject> ());
			return (GameObject)map[g];
		}
		static void Collect (GameObject g, Dictionary<Object, Object> map) {
			map[g] = (Object)g.MemberwiseClone ();
			foreach (var c in g.comps)
				map[c] = (Object)c.MemberwiseClone ();
			foreach (var t in g.transform.kids)
				Collect (t.gameObject, map);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		bool active = true;
		internal bool kept;
		internal List<Component> comps = new List<Component> ();
		public Transform transform;
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive (bool on) => active = on;
		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			comps.Add (c);
			return c;
		}
		public T GetComponent<T> () => comps.OfType<T> ().FirstOrDefault ();
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class WaitForSeconds {
		internal float s;
		public WaitForSeconds (float seconds) => s = seconds;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		// Calls a method by name, private ones too, as Unity does for messages and events.
		internal object Call (string m, params object[] a) => GetType ().GetMethod (m, any)?.Invoke (this, a);
		public void Invoke (string m, float delay) => Engine.timers.Add ((this, Time.time + delay, m, null));
		public void CancelInvoke (string m) => Engine.timers.RemoveAll (t => t.b == this && t.m == m);
		public void StartCoroutine (string m) => Step ((IEnumerator)Call (m));
		// Runs a coroutine to its next yield and waits for it on scaled time.
		internal void Step (IEnumerator it) {
			if (it.MoveNext ())
				Engine.timers.Add ((this, Time.time + ((it.Current as WaitForSeconds)?.s ?? 0), null, it));
		}
	}

	public class Transform : Component {
		Vector3 local;
		float turn;
		public Transform parent;
		internal List<Transform> kids = new List<Transform> ();
		float worldTurn => (parent == null ? 0 : parent.worldTurn) + turn;
		// Turns v about y by deg degrees, as Unity's rotation does.
		static Vector3 Turn (Vector3 v, float deg) {
			float c = (float)Math.Cos (deg * Math.PI / 180), s = (float)Math.Sin (deg * Math.PI / 180);
			return new Vector3 (v.x * c + v.z * s, v.y, v.z * c - v.x * s);
		}
		/// <summary>
		/// Unlike Unity, whose SetParent keeps the world position and leaves the old parent, this
		/// keeps the local position and never removes the transform from an earlier parent's list.
		/// </summary>
		public void SetParent (Transform p) {
			parent = p;
			p.kids.Add (this);
		}
		public Vector3 localPosition { get => local; set => local = value; }
		public Vector3 position {
			get => parent == null ? local : parent.position + Turn (local, parent.worldTurn);
			set => local = parent == null ? value : Turn (value - parent.position, -parent.worldTurn);
		}
		/// <summary>
		/// The setter turns only about y and ignores x and z, and the getter gives zero for both,
		/// while Unity keeps full rotations.
		/// </summary>
		public Vector3 eulerAngles { get => new Vector3 (0, worldTurn, 0); set => turn += value.y - worldTurn; }
		public Vector3 right => Turn (Vector3.right, worldTurn);
		public void Translate (Vector3 v) => position += Turn (v, worldTurn);
	}
}
