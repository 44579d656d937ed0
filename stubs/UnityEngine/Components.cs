// Stand-in for the Unity engine's built-in components and assets that the game's scripts use:
// camera, renderers, 2D colliders and body, animator, audio, text mesh, sprites and resources.
using System;

namespace UnityEngine {
	/// <summary>
	/// A screen point is taken as the world point.
	/// </summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject go = Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy);
				return go != null ? go.GetComponent<Camera>() : null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(position, new Vector3(0, 0, 1));
		}
	}

	public class Renderer : Behaviour {
		public string sortingLayerName = "Default";
		public int sortingOrder;

		/// <summary>
		/// A unit square around the object, scaled.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Collider2D : Behaviour {
		internal virtual bool contains(Vector2 point) {
			return false;
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);

		internal override bool contains(Vector2 point) {
			return Math.Abs(point.x - transform.position.x) <= size.x / 2 && Math.Abs(point.y - transform.position.y) <= size.y / 2;
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;

		internal override bool contains(Vector2 point) {
			float dx = point.x - transform.position.x, dy = point.y - transform.position.y;
			return dx * dx + dy * dy <= radius * radius;
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {
		/// <summary>
		/// The enabled collider of an active object under the point, the last made on top.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
			RaycastHit2D hit = new RaycastHit2D();
			foreach (GameObject go in Engine.objects) {
				Collider2D collider = go.GetComponent<Collider2D>();
				if (go.activeInHierarchy && collider != null && collider.enabled && collider.contains(origin)) {
					hit.collider = collider;
				}
			}
			return hit;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Animator : Behaviour {
		public int state;

		public void Play(int stateNameHash) {
			state = stateNameHash;
		}

		public static int StringToHash(string name) {
			int hash = 0;
			foreach (char c in name) {
				hash = hash * 31 + c;
			}
			return hash;
		}
	}

	/// <summary>
	/// Play prints one line naming the object and its clip, if any.
	/// </summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
			Debug.Log(name + " plays" + (clip != null ? " " + clip.name : ""));
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class TextMesh : Component {
		public string text = "";
		public float characterSize = 1;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class AudioClip : Object {
	}

	public class Texture2D : Object {
	}

	public class Sprite : Object {
	}

	public class TextAsset : Object {
		public string text;
	}
}
