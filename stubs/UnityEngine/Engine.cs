// Stand-in for the Unity engine, written for this project: not the engine. The hooks that the
// host (the example and the tests) uses to do the engine's part: register scene builders, run a
// frame, and read the labels and events that the frame left.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		class Pending {
			public MonoBehaviour by;
			public GameObject target;
			public string method;
			public IEnumerator routine;
			public float at, repeat = -1;
		}

		/// <summary>
		/// The host's builders, by the index that Application.LoadLevel takes.
		/// </summary>
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		/// <summary>
		/// The labels drawn in the last frame.
		/// </summary>
		public static readonly List<string> Labels = new List<string>();
		/// <summary>
		/// Sounds played, scenes loaded, addresses opened and quits, for the host to print and clear.
		/// </summary>
		public static readonly List<string> Events = new List<string>();

		internal static readonly List<GameObject> live = new List<GameObject>();
		internal static int? pendingLevel;
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly List<Pending> pending = new List<Pending>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// The live, active objects, in the order they were made.
		/// </summary>
		public static IEnumerable<GameObject> Objects => live.Where(g => g.activeInHierarchy);

		/// <summary>
		/// An empty scene at time 0, as when the game starts.
		/// </summary>
		public static void Reset() {
			Clear();
			Labels.Clear();
			Events.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Input.Release();
		}

		/// <summary>
		/// One frame: Start where due, FixedUpdate, Update, due invokes and coroutine steps, delayed
		/// destroys, OnGUI, then a requested scene load.
		/// </summary>
		public static void Frame() {
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			StartAll();
			Each("FixedUpdate");
			Each("Update");
			pending.RemoveAll(p => !(p.target ?? p.by.gameObject).live);
			foreach (Pending p in pending.Where(p => p.at <= Time.time).OrderBy(p => p.target != null).ThenBy(p => p.at).ToList()) {
				if (!(p.target ?? p.by.gameObject).live)
					continue;
				if (p.repeat >= 0)
					p.at += p.repeat;
				else
					pending.Remove(p);
				if (p.target != null)
					Object.Destroy(p.target);
				else if (p.routine != null)
					Step(p.by, p.routine);
				else
					Call(p.by, p.method);
			}
			Labels.Clear();
			Each("OnGUI");
			if (pendingLevel is int level) {
				Clear();
				Application.loadedLevel = level;
				Scenes[level]();
				Events.Add("scene: " + level);
				StartAll();
			}
			Input.EndFrame();
		}

		static void Clear() {
			foreach (GameObject go in live.ToList())
				Object.Destroy(go);
			pending.Clear();
			started.Clear();
			pendingLevel = null;
		}

		static IEnumerable<MonoBehaviour> Behaviours() => live.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		static bool Active(MonoBehaviour b) => b.gameObject.live && b.gameObject.activeInHierarchy && b.enabled;

		static void StartAll() {
			List<MonoBehaviour> due;
			while ((due = Behaviours().Where(b => Active(b) && !started.Contains(b)).ToList()).Count > 0) {
				foreach (MonoBehaviour b in due)
					if (Active(b) && started.Add(b))
						Call(b, "Start");
			}
		}

		static void Each(string method) {
			foreach (MonoBehaviour b in Behaviours())
				if (Active(b) && started.Contains(b))
					Call(b, method);
		}

		/// <summary>
		/// Calls the script's method of that name, private or not, if it has one.
		/// </summary>
		internal static void Call(MonoBehaviour b, string method, object value = null) {
			var key = (b.GetType(), method);
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && b.gameObject.live)
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		internal static void After(MonoBehaviour by, string method, float time, float repeat) {
			pending.Add(new Pending { by = by, method = method, at = Time.time + time, repeat = repeat });
		}

		/// <summary>
		/// Drops the script's pending invokes; its coroutines go on.
		/// </summary>
		internal static void Cancel(MonoBehaviour by) {
			pending.RemoveAll(p => p.by == by && p.method != null);
		}

		internal static void DestroyLater(GameObject target, float time) {
			pending.Add(new Pending { target = target, at = Time.time + time });
		}

		/// <summary>
		/// Runs the coroutine to its next yield and waits as it asks.
		/// </summary>
		internal static void Step(MonoBehaviour by, IEnumerator routine) {
			if (routine.MoveNext())
				pending.Add(new Pending { by = by, routine = routine, at = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0) });
		}
	}
}
