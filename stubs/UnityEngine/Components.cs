// Plain stand-in for the Unity engine: the components that src/ uses, as plain values.
namespace UnityEngine {

	public enum RigidbodyConstraints2D { None = 0, FreezeRotation = 4, FreezeAll = 7 }

	// Moves its object by velocity each frame unless frozen; no gravity.
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public RigidbodyConstraints2D constraints;
	}

	public class BoxCollider2D : Component {
		public Vector2 size = new Vector2 (1, 1);
	}

	public class PolygonCollider2D : Component {
	}

	public class Collision2D {

		public Collision2D (GameObject other) {
			gameObject = other;
		}

		public GameObject gameObject { get; private set; }
	}

	public class SpriteRenderer : Component {
	}

	public class Animator : Component {

		public string state { get; private set; }

		public void Play (string stateName) {
			state = stateName;
		}
	}

	public class AudioSource : Component {

		public bool isPlaying { get; private set; } = true;

		public void Stop () {
			isPlaying = false;
		}
	}
}

namespace UnityEngine.UI {

	public class Graphic : Component {

		public Color color = new Color (1, 1, 1, 1);

		// Keeps the alpha it fades to.
		public float crossFadeAlpha { get; private set; } = 1;

		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) {
			crossFadeAlpha = alpha;
		}
	}

	public class Text : Graphic {
		public string text;
	}

	public class Image : Graphic {
	}

	public class InputField : Component {
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {

		// Takes effect at the end of the frame.
		public static void LoadScene (string sceneName) {
			Engine.Load (sceneName);
		}
	}
}
