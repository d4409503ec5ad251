// Plays the Unity engine's part: loads the boot level, then runs the player loop and turns typed commands into presses.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	/// <summary>
	/// Each input line is one command, and reading stops when ReadLine gives null at the end of
	/// input.
	/// </summary>
	public static void Main () {
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				Command (line);
			} catch (Exception e) {
				Console.WriteLine (e.Message); // as Unity logs a script's exception and plays on
			}
		}
	}

	/// <summary>
	/// Reset empties the level list before Register fills it, so calling Start again does not list
	/// each level twice.
	/// </summary>
	public static void Start () {
		Engine.Reset ();
		Levels.Register ();
		Application.LoadLevel (0);
	}

	// "<object> <method>" presses a button, "key Escape", "wait <seconds>", "load <level>", "show".
	public static void Command (string line) {
		// Empty entries are dropped, so extra spaces between words make no difference.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 1 && words [0] == "show") {
			Show ();
		} else if (words.Length != 2) {
			Console.WriteLine ("Commands: <object> <method>, key Escape, wait <seconds>, load <level>, show");
		} else if (words [0] == "wait") {
			// With a frame of 1/60 s, "wait 1.5" runs round(1.5 * 60) = 90 frames. The invariant
			// culture makes the decimal point a dot.
			Engine.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
		} else if (words [0] == "key") {
			// One frame runs after the press because the player loop clears pressed keys at the
			// end of each frame, so GetKeyDown sees the key for that frame only.
			Engine.Press (Enum.Parse<KeyCode> (words [1]));
			Engine.Frame ();
		} else if (words [0] == "load") {
			int index;
			if (int.TryParse (words [1], out index)) {
				Application.LoadLevel (index);
			} else {
				// An unknown name gives index -1, the level list then throws, and Main prints the
				// message.
				Application.LoadLevel (words [1]);
			}
		} else {
			Press (words [0], words [1]);
		}
	}

	static void Press (string name, string method) {
		var go = GameObject.Find (name);
		foreach (var script in go == null ? new MonoBehaviour[0] : go.GetComponents<MonoBehaviour> ()) {
			// Only a public method with no parameters is found, on the first script of the object
			// that has one. No frame runs afterwards.
			var m = script.GetType ().GetMethod (method, Type.EmptyTypes);
			if (m != null) {
				m.Invoke (script, null);
				return;
			}
		}
		Console.WriteLine ("No button " + method + " on an active " + name);
	}

	static void Show () {
		// SceneFading leaves its cover's darkness in GUI.color's alpha, so 1.00 means fully dark
		// and 0.00 means clear.
		Console.WriteLine ("Screen cover: " + GUI.color.a.ToString ("0.00") + " dark");
		foreach (var go in Engine.objects) {
			if (!go.activeSelf) continue;
			string line = go.name;
			if (go.transform.position.z != 0f) line += " at " + go.transform.position;
			if (go.transform.eulerAngles.y != 0f) line += " turned " + go.transform.eulerAngles;
			foreach (var c in go.GetComponents<Component> ()) {
				line += Describe (c);
			}
			Console.WriteLine (line);
		}
	}

	static string Describe (Component c) {
		switch (c) {
		case Text text:
			return " text \"" + text.text + "\"";
		case Image image:
			return " image colour " + image.color + (image.sprite == null ? "" : ", sprite " + image.sprite.name);
		case Animator animator:
			string shown = " animator, last trigger " + animator.lastTrigger;
			foreach (var pair in animator.integers) shown += ", " + pair.Key + " " + pair.Value;
			return shown;
		case AudioSource source:
			return " playing " + source.clip?.name + " at volume " + source.volume;
		case ParticleSystem particles:
			return particles.isPlaying ? " particles playing" : "";
		case Rigidbody body:
			return " pushed " + body.force;
		default:
			return "";
		}
	}
}
