// Stand-in for the Unity engine's value types and static services: Vector3, Quaternion, Color,
// Color32, Mathf, Debug, Time, Random, PlayerPrefs (in memory), Application and Resources (assets
// that the host registered). Unity does not run here.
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

		public static Vector3 zero { get { return new Vector3 (); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	/// <summary>Keeps a rotation as its Euler angles in degrees.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion (); } }

		/// <summary>
		/// Negative angles stay negative here (-90 stays -90), unlike Unity, whose eulerAngles
		/// gives values from 0 up to 360.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3 (x % 360f, y % 360f, z % 360f) };
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black { get { return new Color (0f, 0f, 0f); } }
		public static Color white { get { return new Color (1f, 1f, 1f); } }
		public static Color red { get { return new Color (1f, 0f, 0f); } }
		public static Color green { get { return new Color (0f, 1f, 0f); } }
		public static Color blue { get { return new Color (0f, 0f, 1f); } }
		public static Color cyan { get { return new Color (0f, 1f, 1f); } }
		public static Color magenta { get { return new Color (1f, 0f, 1f); } }
		public static Color yellow { get { return new Color (1f, 0.92f, 0.016f); } }

		public static Color Lerp (Color a, Color b, float t) {
			t = Math.Clamp (t, 0f, 1f);
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public static implicit operator Color (Color32 c) { return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
		public static implicit operator Color32 (Color c) { return new Color32 (Byte (c.r), Byte (c.g), Byte (c.b), Byte (c.a)); }

		static byte Byte (float v) { return (byte) Math.Round (Math.Clamp (v, 0f, 1f) * 255f); }

		public override string ToString () { return string.Format ("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Color32 {
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf {
		public static float MoveTowards (float current, float target, float maxDelta) {
			return Math.Abs (target - current) <= maxDelta ? target : current + Math.Sign (target - current) * maxDelta;
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		/// <summary>The upper bound is excluded.</summary>
		public static int Range (int min, int max) { return random.Next (min, max); }
		/// <summary>
		/// The upper bound is excluded here, unlike Unity, whose float Range can return max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float) random.NextDouble () * (max - min); }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// The values live only in memory for the run, unlike Unity, which keeps PlayerPrefs on
		/// disk between sessions.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static int GetInt (string key) { return prefs.TryGetValue (key, out object v) && v is int i ? i : 0; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static string GetString (string key) { return prefs.TryGetValue (key, out object v) && v is string s ? s : ""; }
		public static bool HasKey (string key) { return prefs.ContainsKey (key); }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public enum RuntimePlatform {
		LinuxPlayer,
		WindowsPlayer,
		WindowsEditor,
		Android,
		IPhonePlayer
	}

	public static class Application {
		/// <summary>The host may set it; this stand-in runs as a Linux player.</summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		/// <summary>No browser here: the link is printed.</summary>
		public static void OpenURL (string url) { Console.WriteLine ("Open URL: " + url); }
	}

	public static class Resources {
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		public static Object Load (string path) { return assets.TryGetValue (path, out Object asset) ? asset : null; }

		/// <summary>Engine side: the host registers an asset under its path.</summary>
		public static void Add (string path, Object asset) { assets[path] = asset; }
	}
}
