// Stand-in for Unity's 2D physics: box colliders, circle overlap queries by layer mask, and bodies
// that fall under gravity and land on colliders without a body (the ground).
using System;
using System.Linq;

namespace UnityEngine {
	public class Collider2D : Behaviour {
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);
		internal bool Meets (Vector2 p, float r, Vector2 s) {
			Vector3 c = transform.position;
			float dx = Math.Max (Math.Abs (p.x - c.x) - (size.x + s.x) / 2, 0), dy = Math.Max (Math.Abs (p.y - c.y) - (size.y + s.y) / 2, 0);
			return dx * dx + dy * dy <= r * r;
		}
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		internal Collider2D on;
	}

	public static class Physics2D {
		public static Collider2D[] OverlapCircleAll (Vector2 p, float r, int mask) =>
			Engine.Live<BoxCollider2D> ().Where (c => (mask >> c.gameObject.layer & 1) != 0 && c.Meets (p, r, Vector2.zero)).ToArray ();
		public static Collider2D OverlapCircle (Vector2 p, float r, int mask) => OverlapCircleAll (p, r, mask).FirstOrDefault ();
		/// <summary>
		/// Unlike Unity, bodies fall at a fixed 9.81 with no gravity scale, collide only with
		/// bodiless colliders, and get OnCollisionEnter2D only on landing.
		/// </summary>
		internal static void Step () {
			float dt = Time.smoothDeltaTime;
			var ground = Engine.Live<BoxCollider2D> ().Where (c => c.GetComponent<Rigidbody2D> () == null).ToList ();
			foreach (var b in Engine.Live<Rigidbody2D> ()) {
				var box = b.GetComponent<BoxCollider2D> ();
				b.velocity.y -= 9.81f * dt;
				b.transform.position += (Vector3)(b.velocity * dt);
				var g = box != null && box.enabled && b.velocity.y <= 0 ? ground.FirstOrDefault (c => c.Meets (box.transform.position, 0, box.size)) : null;
				if (g != null) {
					var p = b.transform.position;
					p.y = g.transform.position.y + (g.size.y + box.size.y) / 2;
					b.transform.position = p;
					b.velocity = Vector2.zero;
				}
				if (g != b.on && (b.on = g) != null)
					Engine.Send (b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = g.gameObject });
			}
		}
	}
}
