// Stand-in for the Unity engine, written for this project: not the engine. Objects, components
// and the scene's hierarchy, as far as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		/// <summary>
		/// A component's name is its own here; in Unity a component's name is that of its game
		/// object.
		/// </summary>
		public string name { get; set; }

		/// <summary>
		/// Copies the original's object with its children and components. Fields that point into the
		/// copied hierarchy point at the copy; materials and animator values are copied too.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			GameObject copy = Copy(source, map, position - source.transform.position);
			copy.name = source.name + "(Clone)";
			// The copy is always made active here; Unity keeps the original's active state, so an
			// inactive prefab gives an inactive clone.
			copy.SetActive(true);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map) {
				if (!(pair.Key is Component) || pair.Key is Transform)
					continue;
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType) {
					// Every instance field is copied here, private ones too; Unity copies only
					// serialized fields into a clone.
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
				}
			}
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject Copy(GameObject source, Dictionary<object, object> map, Vector3 offset) {
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.SetActive(source.activeSelf);
			copy.transform.position = source.transform.position + offset;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Skip(1)) {
				var made = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, map, offset).transform.parent = copy.transform;
			return copy;
		}

		static object Remap(object value, Dictionary<object, object> map) {
			if (value != null && map.TryGetValue(value, out object copy))
				return copy;
			if (value is Material m)
				return new Material { color = m.color };
			if (value is Dictionary<string, bool> d)
				return new Dictionary<string, bool>(d);
			return value;
		}

		/// <summary>
		/// The object and its children leave the scene, now or after t seconds.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) {
			// Only a game object can be destroyed here, and it goes at once; Unity also destroys
			// components and delays destruction until after the current Update loop.
			var go = (GameObject)obj;
			if (t > 0) {
				Engine.DestroyLater(go, t);
				return;
			}
			go.live = false;
			Engine.live.Remove(go);
			foreach (Transform child in go.transform.children.ToList())
				Destroy(child.gameObject);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool live = true;

		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		/// <summary>
		/// Active itself and under an active parent.
		/// </summary>
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.live.Add(this);
		}

		public void SetActive(bool value) {
			// Only the flag changes here; Unity would also call OnEnable or OnDisable on the
			// object's scripts.
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			Attach(c);
			return c;
		}

		internal void Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public Collider2D collider2D => GetComponent<Collider2D>();

		public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.FirstOrDefault(g => g.tag == tag);

		/// <summary>
		/// Calls the named method on every behaviour of this object that has it.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			// Nothing is reported here when no behaviour has the method; Unity's default requires
			// a receiver and logs an error.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(b, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => gameObject.audio;
		public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
		public Collider2D collider2D => gameObject.collider2D;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		/// <summary>
		/// A child is active only while its parent is; positions stay in world space.
		/// </summary>
		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void Translate(Vector3 translation) {
			position = position + rotation * translation;
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			Engine.After(this, methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.After(this, methodName, time, repeatRate);
		}

		public void CancelInvoke() {
			Engine.Cancel(this);
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.Step(this, routine);
		}
	}
}
