// Plain stand-in for the Unity engine's value types and services (UnityEngine), which can't be had
// here: no scene content is loaded and settings are kept in memory.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public class BoxCollider : Behaviour { }

	public class Animation : Behaviour
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	// The load is finished when it is returned.
	public class AsyncOperation
	{
		public readonly float progress = 1;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static bool quitCalled;

		// Records the level as loaded; its scene content is the engine's and is not rebuilt.
		public static AsyncOperation LoadLevelAsync(int index)
		{
			loadedLevel = index;
			return new AsyncOperation();
		}

		public static void Quit() { quitCalled = true; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static float GetFloat(string key) { return HasKey(key) ? (float)prefs[key] : 0; }
		public static int GetInt(string key) { return HasKey(key) ? (int)prefs[key] : 0; }
		public static string GetString(string key) { return HasKey(key) ? (string)prefs[key] : ""; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}
}
