// A stand-in for the Unity engine, not the engine: values, assets and the built-in components, doing only the plain work the scripts need.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0f, 0f, 0f); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public override string ToString () {
			return "(" + x.ToString ("0.0") + ", " + y.ToString ("0.0") + ", " + z.ToString ("0.0") + ")";
		}
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString () {
			return "RGBA(" + r.ToString ("0.00") + ", " + g.ToString ("0.00") + ", " + b.ToString ("0.00") + ", " + a.ToString ("0.00") + ")";
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public static float Clamp01 (float value) {
			return Math.Clamp (value, 0f, 1f);
		}
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class Texture2D : Object {
	}

	// The sound device's stand-in: it prints what plays.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;

		public void Play () {
			Console.WriteLine ("Music: " + clip.name + " at volume " + volume);
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Console.WriteLine ("Sound: " + clip.name);
		}
	}

	public class Animator : Behaviour {
		public Dictionary<string, int> integers = new Dictionary<string, int> ();
		public string lastTrigger;

		public void SetTrigger (string name) {
			// Only the last trigger name is kept, unlike Unity's Animator, which changes state and
			// plays clips.
			lastTrigger = name;
		}

		public void SetInteger (string name, int value) {
			integers [name] = value;
		}
	}

	public class Light : Behaviour {
	}

	public class ParticleSystem : Component {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	public class Rigidbody : Component {
		public Vector3 force;

		public void AddForce (float x, float y, float z) {
			// Forces only add up here, and nothing moves, unlike Unity, whose physics step moves
			// the body.
			force += new Vector3 (x, y, z);
		}
	}

	// A box around its object's position; the player loop sends OnTriggerEnter when two of them start to overlap.
	public class Collider : Component {
		public Vector3 size = new Vector3 (1f, 1f, 1f);

		/// <summary>
		/// Overlap is judged from positions alone, whatever the object's scale or rotation.
		/// </summary>
		internal bool Overlaps (Collider other) {
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs (a.x - b.x) * 2 < size.x + other.size.x
				&& Math.Abs (a.y - b.y) * 2 < size.y + other.size.y
				&& Math.Abs (a.z - b.z) * 2 < size.z + other.size.z;
		}
	}
}
