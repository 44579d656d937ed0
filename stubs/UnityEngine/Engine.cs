// Stand-in for the Unity engine's player loop: the loaded scene's objects, messages sent by name,
// and one frame at a time for the host and the tests. Unity has no such class.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(float time, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string pendingLevel;

		/// <summary>
		/// Builds the objects of the scene of that name, as its scene file would; set by the host.
		/// </summary>
		public static Action<string> sceneBuilder;

		/// <summary>
		/// An object outside the scene: Find does not see it, frames do not run it, and its
		/// components get no Awake.
		/// </summary>
		public static GameObject prefab(string name) {
			GameObject go = new GameObject(name);
			objects.Remove(go);
			return go;
		}

		/// <summary>
		/// Calls the method of that name on a MonoBehaviour, found on its class or a base class,
		/// private ones too.
		/// </summary>
		public static void send(Component target, string message, object arg = null) {
			if (!(target is MonoBehaviour) || target.destroyed) {
				return;
			}
			Type type = target.GetType();
			MethodInfo method;
			if (!methods.TryGetValue((type, message), out method)) {
				for (Type t = type; method == null && t != null; t = t.BaseType) {
					method = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), m => m.Name == message);
				}
				methods[(type, message)] = method;
			}
			if (method != null) {
				method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { arg }, null);
			}
		}

		/// <summary>
		/// Runs one frame and returns whether it ended by loading a scene.
		/// </summary>
		public static bool frame() {
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in running(false)) {
				b.started = true;
				send(b, "Start");
			}
			each("FixedUpdate");
			foreach (GameObject go in objects.ToArray()) {
				Rigidbody2D body = go.GetComponent<Rigidbody2D>();
				if (body != null && go.activeInHierarchy) {
					go.transform.position += (Vector3)(body.velocity * Time.deltaTime);
				}
			}
			each("Update");
			foreach (var invoke in invokes.ToArray()) {
				if (invoke.time <= Time.time + 0.0001f) {
					invokes.Remove(invoke);
					send(invoke.target, invoke.method);
				}
			}
			each("LateUpdate");
			Input.touches = new Touch[0];
			Input.keysDown.Clear();
			if (pendingLevel == null) {
				return false;
			}
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray()) {
				if (!go.isKept) {
					Object.Destroy(go);
				}
			}
			Application.loadedLevelName = level;
			sceneBuilder(level);
			return true;
		}

		private static List<MonoBehaviour> running(bool started) {
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray()) {
				if (go.activeInHierarchy) {
					found.AddRange(Array.FindAll(go.GetComponents<MonoBehaviour>(), b => b.enabled && b.started == started));
				}
			}
			return found;
		}

		private static void each(string message) {
			foreach (MonoBehaviour b in running(true)) {
				if (b.enabled && b.gameObject.activeInHierarchy) {
					send(b, message);
				}
			}
		}
	}
}
