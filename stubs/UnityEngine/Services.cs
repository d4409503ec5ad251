// A stand-in for the Unity engine, not the engine: time, chance, saved preferences, log, links, levels, keys and the GUI.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime = 1f / 60f;
	}

	public static class Random {
		static System.Random random = new System.Random ();

		// min included, max left out; a max below min counts down from min.
		public static int Range (int min, int max) {
			return min + (int)(random.NextDouble () * (max - min));
		}
	}

	// Kept in a plain file in the working folder, one "key=value" a line.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values () {
			if (values == null) {
				values = new Dictionary<string, int> ();
				if (File.Exists (file)) {
					foreach (var line in File.ReadAllLines (file)) {
						var parts = line.Split ('=');
						values [parts [0]] = int.Parse (parts [1]);
					}
				}
			}
			return values;
		}

		static void Save () {
			var lines = new List<string> ();
			foreach (var pair in values) lines.Add (pair.Key + "=" + pair.Value);
			File.WriteAllLines (file, lines);
		}

		public static int GetInt (string key) {
			int value;
			Values ().TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			Values () [key] = value;
			Save ();
		}

		public static void DeleteAll () {
			Values ().Clear ();
			Save ();
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Application {
		// There is no browser here: the link is printed.
		public static void OpenURL (string url) {
			Console.WriteLine ("Open URL: " + url);
		}

		public static void LoadLevel (int index) {
			Engine.LoadLevel (index);
		}

		public static void LoadLevel (string name) {
			Engine.LoadLevel (Engine.levels.FindIndex (l => l.name == name));
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return Engine.pressed.Contains (key);
		}
	}

	public class WWW {
		public static string EscapeURL (string s) {
			return System.Net.WebUtility.UrlEncode (s);
		}
	}

	// Draws nothing: it keeps the colour the last drawing was tinted with, so the host can tell how dark a cover leaves the screen.
	public class GUI {
		public static Color color;

		public static void DrawTexture (Rect position, Texture2D image) {
		}
	}

	public static class Screen {
		public static int width = 1280, height = 720;
	}
}
