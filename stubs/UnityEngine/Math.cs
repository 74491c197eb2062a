// Stand-in for Unity's math types: Vector2, Vector3, Quaternion, Mathf, Random.
namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2 (0, 0);
		public static Vector2 right => new Vector2 (1, 0);
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static Vector2 operator * (Vector2 a, float f) => new Vector2 (a.x * f, a.y * f);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3 (0, 0);
		public static Vector3 right => new Vector3 (1, 0);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);
	}

	public struct Quaternion {
		public static Quaternion identity => new Quaternion ();
	}

	public static class Mathf {
		public static float Abs (float f) => System.Math.Abs (f);
		/// <summary>
		/// Throws when min is greater than max, as System.Math.Clamp does; Unity's Mathf.Clamp
		/// never throws.
		/// </summary>
		public static float Clamp (float f, float min, float max) => System.Math.Clamp (f, min, max);
		public static float Repeat (float t, float length) => t - (float)System.Math.Floor (t / length) * length;
	}

	public static class Random {
		static System.Random r = new System.Random ();
		public static int Range (int min, int max) => r.Next (min, max);
		/// <summary>
		/// Never returns max, while Unity's float Range can.
		/// </summary>
		public static float Range (float min, float max) => min + (float)r.NextDouble () * (max - min);
	}
}
