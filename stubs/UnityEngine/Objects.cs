// A stand-in for the Unity engine, not the engine: objects, components and scripts, written from what the game's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Only a GameObject can be copied in this stub, since the argument is cast to one; Unity
		/// also accepts a component and clones the object that holds it.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			var copy = new GameObject (source.name + "(Clone)") { tag = source.tag };
			for (int i = 1; i < source.components.Count; i++) {
				var c = (Component)System.Activator.CreateInstance (source.components [i].GetType ());
				c.gameObject = copy;
				copy.components.Add (c);
			}
			for (int i = 0; i < source.components.Count; i++) {
				for (var type = source.components [i].GetType (); type != typeof(Component); type = type.BaseType) {
					foreach (var f in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (f.IsAssembly) continue;
						object value = f.GetValue (source.components [i]);
						var own = value as Component;
						if (own != null && own.gameObject == source) {
							value = copy.components [source.components.IndexOf (own)];
						}
						f.SetValue (copy.components [i], value);
					}
				}
			}
			copy.transform.position = position;
			return copy;
		}

		/// <summary>
		/// This stub takes only GameObjects; Unity's Destroy can also remove a single component
		/// from its object.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.Remove ((GameObject)obj);
		}

		public static void Destroy (Object obj, float t) {
			Engine.destroys.Add (((GameObject)obj, Engine.time + t));
		}

		public static void DontDestroyOnLoad (Object obj) {
			((GameObject)obj).kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool active = true, kept, destroyed;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public void SetActive (bool value) {
			active = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : class {
			foreach (var c in components) {
				if (c is T found) return found;
			}
			return null;
		}

		public T[] GetComponents<T> () where T : class {
			var found = new List<T> ();
			foreach (var c in components) {
				if (c is T one) found.Add (one);
			}
			return found.ToArray ();
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.active && o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
	}

	public class Transform : Component {
		public Vector3 position, eulerAngles;

		/// <summary>
		/// This stub adds the three angles to eulerAngles; Unity's Rotate applies them as a
		/// rotation in local space, which combines with the current rotation instead of adding
		/// angle by angle.
		/// </summary>
		public void Rotate (float x, float y, float z) {
			eulerAngles += new Vector3 (x, y, z);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ()) {
				var wait = routine.Current as WaitForSeconds;
				Engine.routines.Add ((this, routine, Engine.time + (wait == null ? 0f : wait.seconds)));
			}
		}
	}
}
