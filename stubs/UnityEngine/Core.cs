// Stand-in for Unity's plain data and services: Vector2, Vector3, Quaternion, Color, Mathf,
// Random, Time, Debug, Screen, Input, KeyCode, the inspector attributes, Application and the typed
// PlayerPrefs store (kept in a file by the host).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public override string ToString () => "(" + x.ToString ("0.00", CultureInfo.InvariantCulture) + ", " + y.ToString ("0.00", CultureInfo.InvariantCulture) + ")";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public override string ToString () => "(" + x.ToString ("0.0", CultureInfo.InvariantCulture) + ", " + y.ToString ("0.0", CultureInfo.InvariantCulture) + ", " + z.ToString ("0.0", CultureInfo.InvariantCulture) + ")";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		/// <summary>Degrees, applied about z, then x, then y, as in Unity.</summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			Quaternion Axis (float deg, float ax, float ay, float az)
			{
				double half = deg * Math.PI / 360;
				float s = (float)Math.Sin (half);
				return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (half));
			}
			return Axis (y, 0, 1, 0) * Axis (x, 1, 0, 0) * Axis (z, 0, 0, 1);
		}

		public static Quaternion Euler (Vector3 euler) => Euler (euler.x, euler.y, euler.z);
		public static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}

		public Vector3 eulerAngles {
			get {
				double m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				double ex = Math.Asin (Math.Max (-1, Math.Min (1, -m12)));
				double ey = Math.Atan2 (m02, m22), ez = Math.Atan2 (m10, m11);
				float Deg (double r) => (float)((r * 180 / Math.PI + 360) % 360);
				return new Vector3 (Deg (ex), Deg (ey), Deg (ez));
			}
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black => new Color (0, 0, 0);
		public static Color white => new Color (1, 1, 1);
		/// <summary>
		/// Needs an exact match of all four channels. Unity's Color == counts colours as equal when
		/// they differ by less than a tiny epsilon.
		/// </summary>
		public static bool operator == (Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
		public static bool operator != (Color x, Color y) => !(x == y);
		public override bool Equals (object o) => o is Color c && c == this;
		public override int GetHashCode () => (r, g, b, a).GetHashCode ();
		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "RGBA({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", r, g, b, a);
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Floor (float f) => (float)Math.Floor (f);
		public static int FloorToInt (float f) => (int)Math.Floor (f);
		public static float Min (float a, float b) => a < b ? a : b;
		public static float Max (float a, float b) => a > b ? a : b;
	}

	public static class Random
	{
		static System.Random random = new System.Random ();
		public static void InitState (int seed) => random = new System.Random (seed);
		/// <summary>The maximum is exclusive.</summary>
		public static int Range (int min, int max) => max <= min ? min : random.Next (min, max);
		/// <summary>The maximum is inclusive.</summary>
		public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);
	}

	public static class Time
	{
		static double now;
		public static float timeScale = 1;
		public static float time => (float)now;
		public static float deltaTime { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Advance (float step)
		{
			deltaTime = step * timeScale;
			now += deltaTime;
			frameCount++;
		}

		internal static void Reset ()
		{
			now = 0;
			timeScale = 1;
			deltaTime = 0;
			frameCount = 0;
		}
	}

	public static class Debug
	{
		public static void Log (object message) => Engine.Report ("log", "" + message);
	}

	public static class Screen
	{
		/// <summary>
		/// Only stored. In Unity, setting it changes how long the device waits before it dims the
		/// screen.
		/// </summary>
		public static int sleepTimeout;
	}

	public enum KeyCode { None, UpArrow, DownArrow }

	/// <summary>No keys are held and the wheel never turns: the game is played by taps.</summary>
	public static class Input
	{
		public static bool GetKey (KeyCode key) => false;
		public static float GetAxis (string axisName) => 0;
	}

	[AttributeUsage (AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	[AttributeUsage (AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute (float height) { }
	}

	public static class Application
	{
		/// <summary>The level is loaded at the end of the current frame.</summary>
		public static void LoadLevel (string name) => Engine.RequestLoad (name);
		public static void LoadLevel (int index) => Engine.RequestLoad (index);
		public static int loadedLevel => Engine.LoadedLevel;

		public static void Quit ()
		{
			Engine.Report ("app", "quit");
			Engine.QuitRequested = true;
		}

		/// <summary>
		/// Only reports the address. Unity asks the system to open it.
		/// </summary>
		public static void OpenURL (string url) => Engine.Report ("url", url);
	}

	/// <summary>
	/// Typed key store: a read of a missing key or of another type gives the default. Save writes it
	/// to FilePath when one is set; Load reads such a file back.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> store = new Dictionary<string, object> ();
		public static string FilePath;

		public static void SetInt (string key, int value) => store[key] = value;
		public static void SetFloat (string key, float value) => store[key] = value;
		public static void SetString (string key, string value) => store[key] = value;
		public static int GetInt (string key, int defaultValue = 0) => store.TryGetValue (key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat (string key, float defaultValue = 0) => store.TryGetValue (key, out var v) && v is float f ? f : defaultValue;
		public static string GetString (string key, string defaultValue = "") => store.TryGetValue (key, out var v) && v is string s ? s : defaultValue;
		public static bool HasKey (string key) => store.ContainsKey (key);
		public static void DeleteAll () => store.Clear ();
		public static IEnumerable<KeyValuePair<string, object>> Entries => store.OrderBy (e => e.Key, StringComparer.Ordinal);

		public static void Save ()
		{
			// With no FilePath nothing is written. Unity always writes the store to the platform's
			// own preference storage.
			if (FilePath == null) return;
			var rows = store.Select (e => new[] { e.Key, e.Value is int ? "int" : e.Value is float ? "float" : "string",
				e.Value is float f ? f.ToString ("R", CultureInfo.InvariantCulture) : Convert.ToString (e.Value, CultureInfo.InvariantCulture) });
			File.WriteAllText (FilePath, JsonSerializer.Serialize (rows));
		}

		public static void Load (string path)
		{
			FilePath = path;
			store.Clear ();
			if (!File.Exists (path)) return;
			foreach (var row in JsonSerializer.Deserialize<string[][]> (File.ReadAllText (path)))
				store[row[0]] = row[1] == "int" ? int.Parse (row[2], CultureInfo.InvariantCulture)
					: row[1] == "float" ? float.Parse (row[2], CultureInfo.InvariantCulture) : (object)row[2];
		}
	}
}
