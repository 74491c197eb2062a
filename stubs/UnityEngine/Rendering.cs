// Stand-in for Unity's rendering types. Nothing is drawn: they hold what the game sets.
using System.Linq;

namespace UnityEngine {
	public class Camera : Behaviour {
		public static Camera main => Engine.Live<Camera> ().FirstOrDefault (c => c.gameObject.tag == "MainCamera");
	}

	public class Material {
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		public Material material = new Material ();
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	// Blank placeholder art.
	public class Sprite : Object {
	}
}
