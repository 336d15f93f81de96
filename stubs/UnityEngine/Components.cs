// Stand-in for the Unity engine, written for this project: not the engine. Nothing is drawn,
// played or simulated: renderers, sounds and bodies only keep what the scripts set, sounds are
// logged for the host, and collisions are handed in by the host.
using System.Collections.Generic;

namespace UnityEngine {

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class Font : Object { }

	public class Material {
		public Color color { get; set; } = new Color(1, 1, 1);
	}

	public class Renderer : Component {
		public Material material { get; set; } = new Material();
		public bool enabled { get; set; } = true;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite { get; set; }
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> values = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) {
			values[name] = value;
		}

		public bool GetBool(string name) => values.TryGetValue(name, out bool value) && value;
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) {
			Engine.Events.Add("sound: " + clip?.name);
		}
	}

	/// <summary>
	/// Forces add to a velocity that nothing moves.
	/// </summary>
	public class Rigidbody2D : Component {
		public Vector2 velocity { get; set; }
		public float gravityScale { get; set; } = 1;
		public bool isKinematic { get; set; }

		public void AddForce(Vector2 force) {
			velocity = velocity + force;
		}
	}

	public class Collider2D : Behaviour { }

	public class Collision2D {
		public GameObject gameObject { get; }

		public Collision2D(GameObject other) {
			gameObject = other;
		}
	}

	/// <summary>
	/// The one orthographic camera: size 5, at (0, 0, -10), looking along +z.
	/// </summary>
	public class Camera {
		public static Camera main { get; } = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float size = 5, aspect = (float)Screen.width / Screen.height;
			return new Vector3((position.x / Screen.width * 2 - 1) * size * aspect, (position.y / Screen.height * 2 - 1) * size, position.z - 10);
		}
	}
}
