// A stand-in for the Unity engine, not the engine: the plain player loop that the host (the example) drives, one call a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static List<(string name, Action build)> levels = new List<(string, Action)> ();
		public static List<GameObject> objects = new List<GameObject> ();
		public static double time;
		internal static List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)> ();
		internal static List<(GameObject obj, double at)> destroys = new List<(GameObject, double)> ();
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		public static void Reset () {
			levels.Clear ();
			objects.Clear ();
			routines.Clear ();
			destroys.Clear ();
			touching.Clear ();
			time = 0;
		}

		public static void Press (KeyCode key) {
			pressed.Add (key);
		}

		public static void Run (float seconds) {
			for (int i = (int)Math.Round (seconds / Time.deltaTime); i > 0; i--) {
				Frame ();
			}
		}

		/// <summary>
		/// Awake is sent on the first frame that finds an active script, unlike Unity, which calls
		/// it as the object is made or activated.
		/// </summary>
		public static void Frame () {
			time += Time.deltaTime;
			foreach (var b in Scripts ()) {
				if (b.gameObject.active && !b.awoken) {
					b.awoken = true;
					Send (b, "Awake");
				}
			}
			foreach (var b in Scripts ()) {
				if (b.gameObject.active && b.awoken && !b.started) {
					b.started = true;
					Send (b, "Start");
				}
			}
			foreach (var b in Scripts ()) {
				if (b.gameObject.active && b.started) Send (b, "Update");
			}
			foreach (var r in routines.ToArray ()) {
				if (r.at > time + 1e-4) continue;
				routines.Remove (r);
				if (!r.owner.gameObject.destroyed) r.owner.StartCoroutine (r.routine);
			}
			CheckTriggers ();
			foreach (var d in destroys.ToArray ()) {
				if (d.at > time + 1e-4) continue;
				destroys.Remove (d);
				Remove (d.obj);
			}
			// OnGUI is sent once a frame here, while Unity can call it several times a frame, once
			// per GUI event.
			foreach (var b in Scripts ()) {
				if (b.gameObject.active) Send (b, "OnGUI");
			}
			pressed.Clear ();
		}

		public static void LoadLevel (int index) {
			Debug.Log ("Level loaded: " + index + " " + levels [index].name);
			foreach (var o in objects.ToArray ()) {
				if (!o.kept) Remove (o);
			}
			var kept = Scripts ();
			levels [index].build ();
			foreach (var b in kept) {
				Send (b, "OnLevelWasLoaded", index);
			}
		}

		internal static void Remove (GameObject o) {
			o.destroyed = true;
			objects.Remove (o);
		}

		static List<MonoBehaviour> Scripts () {
			var found = new List<MonoBehaviour> ();
			foreach (var o in objects.ToArray ()) {
				found.AddRange (o.GetComponents<MonoBehaviour> ());
			}
			return found;
		}

		static void Send (MonoBehaviour b, string method, params object[] args) {
			if (b.gameObject.destroyed) return;
			var m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : args, null);
		}

		/// <summary>
		/// Any two overlapping active colliders get OnTriggerEnter here, unlike Unity, which also
		/// needs a trigger collider and a Rigidbody on one of them.
		/// </summary>
		static void CheckTriggers () {
			var colliders = new List<Collider> ();
			foreach (var o in objects) {
				if (o.active) colliders.AddRange (o.GetComponents<Collider> ());
			}
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					if (!a.Overlaps (b)) {
						touching.Remove ((a, b));
					} else if (touching.Add ((a, b))) {
						foreach (var s in a.gameObject.GetComponents<MonoBehaviour> ()) Send (s, "OnTriggerEnter", b);
						foreach (var s in b.gameObject.GetComponents<MonoBehaviour> ()) Send (s, "OnTriggerEnter", a);
					}
				}
			}
		}
	}
}
