// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members that the game's scripts and the other stubs call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		private string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static implicit operator bool(Object o) {
			return (object)o != null && !o.destroyed;
		}

		/// <summary>
		/// Here this destroys at once and sends OnDestroy right away; Unity waits until the current
		/// frame's Update loop has run.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj) {
				obj.destroy();
			}
		}

		internal virtual void destroy() {
			destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		/// <summary>
		/// Clones the object and its children into the scene, then points references between the
		/// original's own parts at the clone's.
		/// </summary>
		public static GameObject Instantiate(GameObject original) {
			Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
			GameObject copy = original.cloneTree(clones);
			copy.name = original.name + "(Clone)";
			foreach (Object clone in clones.Values) {
				for (Type t = clone.GetType(); clone is Component && t != typeof(Component); t = t.BaseType) {
					foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						field.SetValue(clone, remap(field.GetValue(clone), clones));
					}
				}
			}
			foreach (Object clone in clones.Values) {
				if (clone is Component c) {
					c.awake();
				}
			}
			return copy;
		}

		private static object remap(object value, Dictionary<Object, Object> clones) {
			if (value is Object o && clones.ContainsKey(o)) {
				return clones[o];
			}
			if (value is Object[] array) {
				Array copy = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++) {
					copy.SetValue(remap(array[i], clones), i);
				}
				return copy;
			}
			return value;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool kept;
		private bool active = true;
		private readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		/// <summary>
		/// A new object joins the loaded scene.
		/// </summary>
		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// This only sets the flag; unlike Unity, it sends no OnEnable or OnDisable to the
		/// components.
		/// </summary>
		public void SetActive(bool value) {
			active = value;
		}

		public T GetComponent<T>() where T : class {
			foreach (Component c in components) {
				if (c is T found && !c.destroyed) {
					return found;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : class {
			return components.FindAll(c => c is T && !c.destroyed).ConvertAll(c => c as T).ToArray();
		}

		/// <summary>
		/// Like Unity's serializer, leaves no public array null. Awake and OnEnable run only for an
		/// object in the scene, not for a prefab.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (field.FieldType.IsArray && field.GetValue(c) == null) {
					field.SetValue(c, Array.CreateInstance(field.FieldType.GetElementType(), 0));
				}
			}
			c.gameObject = this;
			components.Add(c);
			// Awake runs here even on an inactive object in the scene; Unity waits until such an
			// object is activated.
			if (Engine.objects.Contains(this)) {
				c.awake();
			}
			return c;
		}

		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray()) {
				Engine.send(c, methodName, value);
			}
		}

		/// <summary>
		/// Only active objects whose parents are active are found.
		/// </summary>
		public static GameObject Find(string name) {
			return Engine.objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		internal bool isKept { get { return kept || (transform.parent != null && transform.parent.gameObject.isKept); } }

		internal override void destroy() {
			foreach (Transform child in transform.children.ToArray()) {
				child.gameObject.destroy();
			}
			foreach (Component c in components.ToArray()) {
				c.destroy();
			}
			base.destroy();
			Engine.objects.Remove(this);
			transform.parent = null;
		}

		internal GameObject cloneTree(Dictionary<Object, Object> clones) {
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.position = transform.position;
			copy.transform.localScale = transform.localScale;
			clones[this] = copy;
			clones[transform] = copy.transform;
			foreach (Component c in components) {
				if (!(c is Transform)) {
					Component clone = c.clone();
					clone.gameObject = copy;
					copy.components.Add(clone);
					clones[c] = clone;
				}
			}
			foreach (Transform child in transform.children) {
				child.gameObject.cloneTree(clones).transform.parent = copy.transform;
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}

		internal Component clone() {
			return (Component)MemberwiseClone();
		}

		internal void awake() {
			Engine.send(this, "Awake");
			if (this is Behaviour b && b.enabled) {
				Engine.send(this, "OnEnable");
			}
		}

		internal override void destroy() {
			Engine.send(this, "OnDestroy");
			base.destroy();
		}
	}

	public class Behaviour : Component {
		private bool _enabled = true;

		public bool enabled {
			get { return _enabled; }
			set {
				if (_enabled != value) {
					_enabled = value;
					// This is sent even while the object is inactive; Unity sends neither message
					// to a behaviour whose object is inactive.
					Engine.send(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke(string methodName, float time) {
			Engine.invokes.Add((Time.time + time, this, methodName));
		}
	}

	/// <summary>
	/// The hierarchy serves only activation, cloning and destroying: position is kept per object.
	/// </summary>
	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();
		private Transform _parent;

		public Transform parent {
			get { return _parent; }
			set {
				if (_parent != null) {
					_parent.children.Remove(this);
				}
				_parent = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}
	}
}
