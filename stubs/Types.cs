// Stand-in for the Unity engine, not Unity's code: the values, components and static services that
// the game's scripts call (see README). No sound is made and nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public record struct Vector2(float x, float y) {
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 one => new Vector2(1, 1);
		public Vector2 normalized {
			get {
				float length = (float)Math.Sqrt(x * x + y * y);
				return length > 1e-5f ? new Vector2(x / length, y / length) : zero;
			}
		}
		public static Vector2 operator *(Vector2 v, float d) { return new Vector2(v.x * d, v.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public record struct Vector3(float x, float y, float z = 0) {
		public static Vector3 zero => new Vector3(0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 v, float d) { return new Vector3(v.x * d, v.y * d, v.z * d); }
	}

	public record struct Quaternion(float x, float y, float z, float w) {
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
	}

	public record struct Color(float r, float g, float b, float a = 1) {
		public static Color white => new Color(1, 1, 1);
	}

	public record struct Rect(float x, float y, float width, float height);

	public class Texture : Object {}
	public class Sprite : Object {}
	public class Font : Object {}

	/// <summary>Orthographic, on a 1280x720 screen whose origin is its bottom left corner.</summary>
	public class Camera : Behaviour {
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 1;
		public static Camera main => Engine.Active.Where(g => g.tag == "MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
		float PixelsPerUnit => Screen.height / 2f / orthographicSize;
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			return transform.position + new Vector3((p.x - Screen.width / 2f) / PixelsPerUnit, (p.y - Screen.height / 2f) / PixelsPerUnit, p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 d = p - transform.position;
			return new Vector3(d.x * PixelsPerUnit + Screen.width / 2f, d.y * PixelsPerUnit + Screen.height / 2f, d.z);
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour {}

	/// <summary>A trigger box: position plus offset, of the given size, no scaling.</summary>
	public class BoxCollider2D : Collider2D {
		public Vector2 size, offset;
		internal bool Overlaps(BoxCollider2D o) {
			Vector3 a = transform.position + offset, b = o.transform.position + o.offset;
			return Math.Abs(a.x - b.x) * 2 < size.x + o.size.x && Math.Abs(a.y - b.y) * 2 < size.y + o.size.y;
		}
	}

	/// <summary>Makes no sound. A source that does not loop stops by itself after clipLength seconds of
	/// unscaled time.</summary>
	public class AudioSource : Behaviour {
		public float volume = 1, clipLength = 1;
		public bool loop;
		bool playing;
		double end;
		public bool isPlaying => playing && (loop || Time.realTime < end);
		public void Play() {
			playing = true;
			end = Time.realTime + clipLength;
		}
		public void Stop() { playing = false; }
	}

	public static class AudioListener {
		public static bool pause;
	}

	/// <summary>Kept in memory, read from a text file in the working directory on first use and written
	/// to it by Save.</summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;
		static Dictionary<string, object> All {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, object>();
					foreach (string[] p in File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')) : new string[0][])
						prefs[p[0]] = p[1] == "i" ? int.Parse(p[2]) : float.Parse(p[2], CultureInfo.InvariantCulture);
				}
				return prefs;
			}
		}
		public static float GetFloat(string key, float defaultValue = 0) {
			return All.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		}
		public static int GetInt(string key, int defaultValue = 0) {
			return All.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}
		public static void SetFloat(string key, float value) { All[key] = value; }
		public static void SetInt(string key, int value) { All[key] = value; }
		public static bool HasKey(string key) { return All.ContainsKey(key); }
		public static void DeleteAll() { All.Clear(); }
		public static void Save() {
			File.WriteAllLines(file, All.Select(p => p.Key + (p.Value is int ? "\ti\t" : "\tf\t") + ((IFormattable)p.Value).ToString(null, CultureInfo.InvariantCulture)));
		}
	}

	public enum SystemLanguage { English, Russian }

	public static class Application {
		public static string loadedLevelName;
		/// <summary>Russian when the LANG environment variable names it, English otherwise.</summary>
		public static SystemLanguage systemLanguage =>
			(Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ru") ? SystemLanguage.Russian : SystemLanguage.English;
		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = Engine.levels.FindIndex(l => l.name == name); }
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
	}

	public static class Screen {
		public const int width = 1280, height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Time {
		public static float timeScale = 1, deltaTime;
		internal static double time, realTime;
	}

	public enum KeyCode { Escape }

	/// <summary>The host sets the mouse position; a key it presses is down for the next frame only.</summary>
	public static class Input {
		public static Vector3 mousePosition;
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static void Press(KeyCode key) { pressed.Add(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		internal static void NextFrame() {
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	/// <summary>Serves the prefabs that the host registers by name.</summary>
	public static class Resources {
		public static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		public static Object Load(string path) { return prefabs.GetValueOrDefault(path); }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		internal double until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class WaitForEndOfFrame {}
	public class WaitForFixedUpdate {}

	/// <summary>OnGUI is never called; a button is never pressed.</summary>
	public static class GUI {
		public static bool Button(Rect position, string text) { return false; }
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) {}
	}
	public class RequireComponent : Attribute {
		public RequireComponent(Type type) {}
	}
	public class ExecuteInEditMode : Attribute {}
}
