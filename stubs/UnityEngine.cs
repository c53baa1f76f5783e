// Stand-in for UnityEngine (values, math, statics, assets, objects and components, the player loop: scenes, messages,
// coroutines, scene fill, Instantiate): plain, runs the game's code without Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Class)] public class CreateAssetMenuAttribute : Attribute { public string fileName; public string menuName; public int order; }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator *(float d, Vector2 a) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static bool operator ==(Vector2 a, Vector2 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override bool Equals(object o) { return o is Vector2 v && x == v.x && y == v.y; }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2); }
		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDelta)
		{
			Vector3 d = target - current; float m = d.magnitude;
			return m <= maxDelta || m == 0 ? target : current + d / m * maxDelta;
		}
		public override bool Equals(object o) { return o is Vector3 v && x == v.x && y == v.y && z == v.z; }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
		// Unity order: z, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			Func<float, Vector3, Quaternion> axis = (deg, a) => { double h = deg * Math.PI / 360; float s = (float)Math.Sin(h); return new Quaternion(a.x * s, a.y * s, a.z * s, (float)Math.Cos(h)); };
			return axis(y, Vector3.up) * axis(x, Vector3.right) * axis(z, Vector3.forward);
		}
		public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }
		public Vector3 eulerAngles
		{
			get
			{
				double sx = Math.Clamp(2 * (w * x - y * z), -1.0, 1.0), ex = Math.Asin(sx), ey, ez;
				if (Math.Abs(sx) < 0.99999) { ey = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y)); ez = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z)); }
				else { ey = Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z)); ez = 0; }
				Func<double, float> deg = r => { double d = r * 180 / Math.PI % 360; if (d < 0) d += 360; return (float)(d >= 359.99995 ? 0 : d); };
				return new Vector3(deg(ex), deg(ey), deg(ez));
			}
			set { this = Euler(value); }
		}
		public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }
		public static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized, r = Vector3.Cross(up, f).normalized, u = Vector3.Cross(f, r);
			float t = r.x + u.y + f.z, s;
			if (t > 0) { s = (float)Math.Sqrt(t + 1) * 2; return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4); }
			if (r.x > u.y && r.x > f.z) { s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2; return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s); }
			if (u.y > f.z) { s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2; return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s); }
			s = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2; return new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s);
		}
		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ", " + w.ToString("F1") + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color yellow { get { return new Color(1, 0.92156863f, 0.015686275f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static Color operator +(Color a, Color b) { return new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a); }
		public static Color operator -(Color a, Color b) { return new Color(a.r - b.r, a.g - b.g, a.b - b.b, a.a - b.a); }
		public static Color operator *(Color a, float d) { return new Color(a.r * d, a.g * d, a.b * d, a.a * d); }
		public static bool operator ==(Color a, Color b) { Color d = a - b; return d.r * d.r + d.g * d.g + d.b * d.b + d.a * d.a < 9.99999944E-11f; }
		public static bool operator !=(Color a, Color b) { return !(a == b); }
		public override bool Equals(object o) { return o is Color c && r == c.r && g == c.g && b == c.b && a == c.a; }
		public override int GetHashCode() { return r.GetHashCode() ^ (g.GetHashCode() << 2) ^ (b.GetHashCode() >> 2) ^ (a.GetHashCode() >> 1); }
		public override string ToString() { return "RGBA(" + r.ToString("F3") + ", " + g.ToString("F3") + ", " + b.ToString("F3") + ", " + a.ToString("F3") + ")"; }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
		public static implicit operator Color32(Color c)
		{
			Func<float, byte> f = v => (byte)Math.Round(Mathf.Clamp01(v) * 255);
			return new Color32(f(c.r), f(c.g), f(c.b), f(c.a));
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Ray
	{
		/// <summary>
		/// Keeps neither argument, unlike Unity's Ray, which stores its origin and direction;
		/// Physics.Raycast below never reads a ray anyway.
		/// </summary>
		public Ray(Vector3 origin, Vector3 direction) { }
	}

	public struct RaycastHit { public Vector3 point; public Transform transform; }

	public struct LayerMask
	{
		public int value;
		/// <summary>
		/// Only "Default" resolves, to 0, and every other name gives -1; Unity also resolves its
		/// other built-in layers, such as "UI" at 5, and user layers.
		/// </summary>
		public static int NameToLayer(string layerName) { return layerName == "Default" ? 0 : -1; }
		public static implicit operator int(LayerMask m) { return m.value; }
	}

	public static class Physics
	{
		// No colliders are simulated: a ray never hits.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = default(RaycastHit); return false; }
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int v) { return Math.Abs(v); }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Clamp01(float v) { return Clamp(v, 0, 1); }
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
	}

	public static class Random
	{
		internal static System.Random rng = new System.Random();
		/// <summary>
		/// Seeds System.Random, so a seed yields a different sequence than the same seed gives in
		/// Unity's own generator.
		/// </summary>
		internal static void InitState(int seed) { rng = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		static float Unit() { return (float)(rng.Next() / (double)(int.MaxValue - 1)); }
		public static float Range(float min, float max) { return min + Unit() * (max - min); }
	}

	public static class Time
	{
		internal static int frame;
		/// <summary>
		/// Fixed at 0.02, the length of one frame on this stub's clock; Unity gives each frame's
		/// measured, scaled duration.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Debug
	{
		public static void Log(object message) { EngineHost.LogSink?.Invoke(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// An error goes to the same LogSink as a message, marked only by the "Error: " prefix;
		/// Unity logs it with the error log type.
		/// </summary>
		public static void LogError(object message) { Log("Error: " + (message == null ? "Null" : message.ToString())); }
	}

	public static class Application
	{
		static string prefsPath;
		public static bool isEditor { get { return false; } }
		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; } = -1;
		public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Data"); } }
		public static string persistentDataPath
		{
			get
			{
				// Taken from the PERSISTENT_DATA_PATH variable or else a fixed folder under the
				// home directory, and created if missing; Unity builds it from the company and
				// product name. A change of folder clears the PlayerPrefs cache.
				string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "game");
				Directory.CreateDirectory(p);
				if (p != prefsPath) { prefsPath = p; PlayerPrefs.cache = null; }
				return p;
			}
		}
		/// <summary>
		/// Only raises QuitRequested for the host to read; Unity closes the player instead.
		/// </summary>
		public static void Quit() { EngineHost.QuitRequested = true; }
		public static void OpenURL(string url) { EngineHost.LogSink?.Invoke("OpenURL: " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// Starts at a fixed 1920 by 1080 full screen, where Unity reports the player's actual
		/// window or display.
		/// </summary>
		internal static int w = 1920, h = 1080; internal static bool full = true;
		public static int width { get { return w; } }
		public static int height { get { return h; } }
		public static bool fullScreen { get { return full; } set { full = value; } }
		/// <summary>
		/// Applies at once here; Unity switches the resolution only when the current frame has
		/// finished.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { w = width; h = height; full = fullscreen; }
	}

	public static class QualitySettings { public static int vSyncCount { get; set; } = 1; }

	public static class PlayerPrefs
	{
		// Stored as "i|f|s <tab> key <tab> value" lines in playerprefs.txt under persistentDataPath, written on every change.
		internal static Dictionary<string, object> cache;
		static string File { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }
		static Dictionary<string, object> Prefs
		{
			get
			{
				string f = File;
				if (cache != null) return cache;
				cache = new Dictionary<string, object>();
				if (System.IO.File.Exists(f))
					foreach (string line in System.IO.File.ReadAllLines(f))
					{
						string[] p = line.Split('\t');
						if (p.Length < 3) continue;
						string v = p[2].Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
						cache[p[1]] = p[0] == "i" ? int.Parse(v) : p[0] == "f" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v;
					}
				return cache;
			}
		}
		/// <summary>
		/// Every change rewrites the whole file at once; Unity keeps changes in memory and writes
		/// them to disk on Save or when the application quits.
		/// </summary>
		static void Set(string key, object v) { Prefs[key] = v; Save(); }
		static T Get<T>(string key, T def) { object v; return Prefs.TryGetValue(key, out v) && v is T ? (T)v : def; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static void Save()
		{
			var sb = new StringBuilder();
			foreach (var kv in Prefs)
			{
				string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float fv ? fv.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString();
				sb.Append(t).Append('\t').Append(kv.Key).Append('\t').Append(v.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t")).Append('\n');
			}
			System.IO.File.WriteAllText(File, sb.ToString());
		}
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt
	}

	public static class Input
	{
		internal static HashSet<KeyCode> pending = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();
		internal static Vector3 pos, lastPos, delta;
		internal static bool held, lastHeld, down, up;
		internal static int button;
		internal static float scroll;
		public static Vector3 mousePosition { get { return pos; } }
		/// <summary>
		/// A key sent through EngineHost.PressKey is in keys for exactly one frame, so GetKey and
		/// GetKeyDown give the same answer; in Unity GetKey stays true for as long as the key is
		/// held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		/// <summary>
		/// Names are matched against KeyCode member names ignoring case, so "space" and "a" work as
		/// in Unity, but Unity's names such as "left shift" or "up" give false here.
		/// </summary>
		public static bool GetKey(string name) { KeyCode k; return Enum.TryParse(name, true, out k) && keys.Contains(k); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool GetMouseButton(int button) { return button == Input.button && held; }
		public static bool GetMouseButtonDown(int button) { return button == Input.button && down; }
		public static bool GetMouseButtonUp(int button) { return button == Input.button && up; }
		/// <summary>
		/// Only the two mouse axes and the scroll wheel are fed; "Horizontal", "Vertical" and any
		/// other axis read 0, while Unity maps them to keys and sticks.
		/// </summary>
		public static float GetAxis(string axisName) { return axisName == "Mouse X" ? delta.x * 0.1f : axisName == "Mouse Y" ? delta.y * 0.1f : axisName == "Mouse ScrollWheel" ? scroll : 0; }
		internal static void BeginFrame()
		{
			keys.Clear(); keys.UnionWith(pending); pending.Clear();
			down = held && !lastHeld; up = !held && lastHeld; delta = pos - lastPos;
		}
		internal static void EndFrame() { keys.Clear(); down = up = false; lastHeld = held; lastPos = pos; delta = Vector3.zero; scroll = 0; }
		internal static void Reset() { pending.Clear(); keys.Clear(); pos = lastPos = delta = Vector3.zero; held = lastHeld = down = up = false; button = 0; scroll = 0; }
	}

	// ---- assets ----
	public class TextAsset : Object { public string text { get; internal set; } }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Material : Object { }
	public class Font : Object { public Material material { get; set; } }
	public class AnimationClip : Object { }
	public class RuntimeAnimatorController : Object { public AnimationClip[] animationClips { get; set; } = new AnimationClip[0]; }
	public class AnimatorOverrideController : RuntimeAnimatorController { }
	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type t) { var o = (ScriptableObject)Activator.CreateInstance(t, true); o.name = ""; return o; }
	}

	public enum TextureFormat { RGBA32 = 4 }
	public class Texture : Object { public int width { get; protected set; } public int height { get; protected set; } }
	public class RenderTexture : Texture
	{
		RenderTexture() : this(256, 256, 24) { }
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		public static RenderTexture active { get; set; }
	}
	public class Texture2D : Texture
	{
		Color32[] px;
		public Texture2D(int width, int height) { this.width = width; this.height = height; px = new Color32[width * height]; }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }
		// Nothing is rendered: the read region becomes blank (transparent black).
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					if (x + destX < width && y + destY < height) px[(y + destY) * width + x + destX] = default(Color32);
		}
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++) { Color32 c = px[y * width + x]; raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a); }
			}
			var z = new MemoryStream();
			using (var zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Fastest, true)) raw.WriteTo(zs);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var hdr = new byte[13]; BE(hdr, 0, (uint)width); BE(hdr, 4, (uint)height); hdr[8] = 8; hdr[9] = 6;
			Chunk(png, "IHDR", hdr); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void BE(byte[] b, int o, uint v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			var b = new byte[12 + data.Length];
			BE(b, 0, (uint)data.Length); Encoding.ASCII.GetBytes(type, 0, 4, b, 4); data.CopyTo(b, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++) { crc ^= b[i]; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; }
			BE(b, 8 + data.Length, ~crc); s.Write(b);
		}
	}

	// A bundle file is plain text: one scene path per line; its name is the file name without extension.
	public class AssetBundle : Object
	{
		string[] scenes;
		public static AssetBundle LoadFromFile(string path)
		{
			if (!System.IO.File.Exists(path)) return null;
			return new AssetBundle { name = Path.GetFileNameWithoutExtension(path), scenes = System.IO.File.ReadAllLines(path).Where(l => l.Trim() != "").ToArray() };
		}
		public string[] GetAllScenePaths() { return (string[])scenes.Clone(); }
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			string full = Path.Combine(Root, path), dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			string file = Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(full));
			return file == null ? null : Asset(file, type);
		}
		public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
		public static Object[] LoadAll(string path, Type type)
		{
			string dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir)) return new Object[0];
			return Directory.GetFiles(dir).OrderBy(f => Path.GetFileNameWithoutExtension(f), StringComparer.Ordinal).Select(f => Asset(f, type)).Where(o => o != null).ToArray();
		}
		static Object Asset(string file, Type type)
		{
			string key = type.FullName + "|" + file;
			Object o;
			if (loaded.TryGetValue(key, out o)) return o;
			// A text asset reads the file and a ScriptableObject parses it as JSON; any other
			// non-component type becomes a blank instance whatever the file holds, and a
			// GameObject or component gives null, so a prefab cannot be loaded as Unity loads one.
			if (type == typeof(TextAsset)) o = new TextAsset { text = System.IO.File.ReadAllText(file) };
			else if (typeof(ScriptableObject).IsAssignableFrom(type)) o = FromJson(System.IO.File.ReadAllText(file), type);
			else if (typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject)) o = (Object)Activator.CreateInstance(type, true);
			else return null;
			o.name = Path.GetFileNameWithoutExtension(file);
			return loaded[key] = o;
		}
		// ScriptableObject asset: JSON object of its serialized fields by name; asset fields left out get blank placeholders.
		static Object FromJson(string json, Type type)
		{
			var o = ScriptableObject.CreateInstance(type);
			using (var doc = JsonDocument.Parse(json))
				foreach (FieldInfo f in EngineHost.SerializedFields(type))
				{
					JsonElement e;
					if (doc.RootElement.TryGetProperty(f.Name, out e) && !typeof(Object).IsAssignableFrom(f.FieldType)) f.SetValue(o, e.Deserialize(f.FieldType));
					else if (typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(o) == null)
						f.SetValue(o, f.FieldType == typeof(GameObject) ? EngineHost.CreatePrefab(f.Name) : EngineHost.Blank(f.FieldType, f.Name));
				}
			return o;
		}
	}

	public class Object
	{
		internal bool m_Destroyed;
		string m_Name = "";
		public string name { get { return this is Component c ? c.go.m_Name : m_Name; } set { if (this is Component c) c.go.m_Name = value; else m_Name = value; } }
		static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }
		public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object u ? this == u : o == null && m_Destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		internal Object Clone() { var o = (Object)MemberwiseClone(); o.m_Destroyed = false; return o; }

		public static void Destroy(Object obj) { if (obj) EngineHost.toDestroy.Add(obj); }
		/// <summary>
		/// The delay counts on the frame clock at 0.02 a frame rather than on Unity's game time, so
		/// a delay of 1 destroys the object 50 frames later.
		/// </summary>
		public static void Destroy(Object obj, float t) { if (obj) EngineHost.timedDestroy.Add(new KeyValuePair<Object, double>(obj, Time.frame * 0.02 + t)); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			// For a child object this moves its whole root hierarchy to the kept scene; Unity
			// keeps only root objects this way and just logs a warning for a child.
			if (g != null && g.Scene != EngineHost.ASSET) g.transform.root.gameObject.sceneIdx = EngineHost.DDOL;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { return EngineHost.ActiveComponents(type).FirstOrDefault(); }
		internal static T[] FindObjectsOfType<T>() where T : Object { return EngineHost.ActiveComponents(typeof(T)).Cast<T>().ToArray(); }
		public static T Instantiate<T>(T original) where T : Object { return (T)EngineHost.Copy(original, null, false, null, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)EngineHost.Copy(original, parent, false, null, null); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)EngineHost.Copy(original, parent, worldPositionStays, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)EngineHost.Copy(original, null, false, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)EngineHost.Copy(original, parent, false, position, rotation); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public Type m_Type0; public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; } }

	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal Transform tr;
		internal int sceneIdx;
		internal bool active = true;
		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			sceneIdx = EngineHost.CreationScene;
			EngineHost.objects.Add(this);
			// Every object gets a RectTransform, so a cast to RectTransform or use of
			// anchoredPosition works on any object here; Unity gives objects made with new
			// GameObject a plain Transform.
			tr = (Transform)Attach(typeof(RectTransform));
		}
		public GameObject(string name, params Type[] components) : this(name) { foreach (Type t in components) AddComponent(t); }
		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (tr.p == null || tr.p.go.activeInHierarchy); } }
		internal int Scene { get { return tr.root.go.sceneIdx; } }
		public void SetActive(bool value)
		{
			if (value == active) return;
			bool was = activeInHierarchy;
			active = value;
			EngineHost.ActiveChanged(this, was);
		}
		internal Component Attach(Type t)
		{
			var c = (Component)Activator.CreateInstance(t, true);
			c.go = this;
			comps.Add(c);
			EngineHost.comps.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = Attach(t);
			EngineHost.Wake(c);
			return c;
		}
		IEnumerable<Component> Live { get { return comps.Where(c => !c.m_Destroyed); } }
		public T GetComponent<T>() { return Live.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type t) { return Live.FirstOrDefault(t.IsInstanceOfType); }
		public T[] GetComponents<T>() { return Live.OfType<T>().ToArray(); }
		internal IEnumerable<GameObject> Tree(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			yield return this;
			foreach (Transform k in tr.kids.ToList()) foreach (GameObject g in k.go.Tree(includeInactive)) yield return g;
		}
		public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return Tree(includeInactive).SelectMany(g => g.Live.OfType<T>()).ToArray(); }
		public T GetComponentInParent<T>()
		{
			for (Transform t = tr; t != null; t = t.p) { T c = t.go.GetComponent<T>(); if (c != null) return c; }
			return default(T);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool builderMade;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.tr; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string t) { return go.tag == t; }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type t) { return go.GetComponent(t); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform p;
		internal List<Transform> kids = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;
		public Transform parent { get { return p; } set { SetParent(value, true); } }
		public Transform root { get { return p == null ? this : p.root; } }
		/// <summary>
		/// Matches direct children by exact name only; Unity also accepts a path such as
		/// "Panel/Button" and searches down it.
		/// </summary>
		public Transform Find(string n) { return kids.FirstOrDefault(k => k.name == n); }
		public IEnumerator GetEnumerator() { return kids.ToList().GetEnumerator(); }
		/// <summary>
		/// World position is the sum of the local positions up the hierarchy, leaving out the
		/// parents' rotation and scale; Unity transforms through both, so the two agree only under
		/// unrotated, unscaled parents.
		/// </summary>
		public Vector3 position { get { return p == null ? localPosition : p.position + localPosition; } set { localPosition = p == null ? value : value - p.position; } }
		public Quaternion rotation
		{
			get { return p == null ? localRotation : p.rotation * localRotation; }
			set { Quaternion q = p == null ? Quaternion.identity : p.rotation; localRotation = new Quaternion(-q.x, -q.y, -q.z, q.w) * value; }
		}
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }
		public Vector3 TransformPoint(Vector3 v) { return position + rotation * Vector3.Scale(localScale, v); }
		public void LookAt(Vector3 worldPosition) { if (worldPosition != position) rotation = Quaternion.LookRotation(worldPosition - position); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void SetParent(Transform parent) { SetParent(parent, true); }
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (parent == p) return;
			bool was = go.activeInHierarchy;
			Vector3 world = position;
			if (p != null) p.kids.Remove(this);
			p = parent;
			if (p != null) p.kids.Add(this);
			// Only the world position is kept; with worldPositionStays Unity also keeps the world
			// rotation and scale.
			if (worldPositionStays) position = world;
			EngineHost.ActiveChanged(go, was);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
		/// <summary>
		/// Always centred on the object, as with pivot (0.5, 0.5); Unity places the rect by the
		/// pivot and, for stretched anchors, sizes it from the parent too.
		/// </summary>
		public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;
		public bool enabled
		{
			get { return m_Enabled; }
			set { if (m_Enabled == value) return; m_Enabled = value; if (this is MonoBehaviour mb) EngineHost.EnabledChanged(mb); }
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float s; public WaitForSeconds(float seconds) { s = seconds; } }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { internal EngineHost.Routine r; internal Coroutine() { } }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enabledState;
		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartRoutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = EngineHost.FindMethod(GetType(), methodName, value == null ? 0 : 1);
			return EngineHost.StartRoutine(this, (IEnumerator)m.Invoke(this, value == null ? null : new[] { value }), methodName);
		}
		public void StopCoroutine(IEnumerator routine) { EngineHost.StopRoutines(r => r.owner == this && r.stack.Contains(routine)); }
		public void StopAllCoroutines() { EngineHost.StopRoutines(r => r.owner == this); }
	}

	// ---- engine components ----
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				var all = EngineHost.ActiveComponents(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).ToList();
				// With no enabled camera tagged MainCamera this falls back to the first enabled
				// camera; Unity's Camera.main then returns null.
				return all.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? all.FirstOrDefault();
			}
		}
		public RenderTexture targetTexture { get; set; }
		/// <summary>
		/// Draws nothing; Unity renders the camera's view into its target texture here.
		/// </summary>
		public void Render() { }
		public Ray ScreenPointToRay(Vector3 pos) { return new Ray(transform.position + pos, transform.forward); }
	}

	public class Canvas : Behaviour { public Camera worldCamera { get; set; } }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		internal bool isPlaying { get; private set; }
		/// <summary>
		/// No sound plays, and isPlaying stays true once a clip is set and played; in Unity it
		/// turns false when the clip finishes.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial { get; set; }
		/// <summary>
		/// Returns the shared material itself; Unity's material getter makes a per-renderer copy of
		/// the shared material on first use, so changing it leaves other renderers alone.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Sprite sprite { get; set; } }
	public class LineRenderer : Renderer
	{
		List<Vector3> pts = new List<Vector3>();
		public int positionCount { get { return pts.Count; } set { while (pts.Count < value) pts.Add(Vector3.zero); if (pts.Count > value) pts.RemoveRange(value, pts.Count - value); } }
		public int numPositions { get { return positionCount; } set { positionCount = value; } }
		public void SetPosition(int index, Vector3 position) { pts[index] = position; }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	[RequireComponent(typeof(MeshRenderer))]
	public class TextMesh : Component
	{
		public string text { get; set; }
		public Font font { get; set; }
		public int fontSize { get; set; }
		public TextAnchor anchor { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Collider : Component { public bool enabled { get; set; } = true; }
	public class BoxCollider : Collider { }
	public class CapsuleCollider : Collider { public Vector3 center { get; set; } public float height { get; set; } = 2; }
	public class Rigidbody : Component
	{
		/// <summary>
		/// Does nothing, as no physics runs here; Unity pushes the body away from the explosion
		/// point.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) { }
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public void StartPlayback() { }
		/// <summary>
		/// Plays nothing and keeps no state; Unity's Animator switches to the named state and
		/// animates it.
		/// </summary>
		public void Play(string stateName, int layer, float normalizedTime) { }
	}

	public class ParticleSystem : Component
	{
		public struct MinMaxCurve { public float constant; public static implicit operator MinMaxCurve(float v) { return new MinMaxCurve { constant = v }; } }
		public struct MinMaxGradient { public Color color; public static implicit operator MinMaxGradient(Color c) { return new MinMaxGradient { color = c }; } }
		public struct MainModule { internal ParticleSystem ps; public MinMaxGradient startColor { get { return ps.startColor; } set { ps.startColor = value; } } }
		public struct EmissionModule { internal ParticleSystem ps; public MinMaxCurve rateOverTime { get { return ps.rate; } set { ps.rate = value; } } }
		MinMaxGradient startColor; MinMaxCurve rate;
		public MainModule main { get { return new MainModule { ps = this }; } }
		public EmissionModule emission { get { return new EmissionModule { ps = this }; } }
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class EngineHost
	{
		internal const int ASSET = -1, DDOL = -2, NOSCENE = -3;
		const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly engine = typeof(EngineHost).Assembly;

		public static Action<string> LogSink = Console.WriteLine;
		public static bool QuitRequested { get; internal set; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> comps = new List<Component>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static List<KeyValuePair<Object, double>> timedDestroy = new List<KeyValuePair<Object, double>>();
		internal static List<Routine> routines = new List<Routine>();
		internal static Dictionary<int, Action> builders = new Dictionary<int, Action>();
		internal static List<int> loaded = new List<int>();
		internal static int activeScene = -1, loadingScene = -1, lastLoaded = -1, suspend;
		internal static Queue<Action> sceneOps = new Queue<Action>();
		static long stamp, frameStamp, fixedStamp, eofStamp, routineIds, idleMark;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static int CreationScene { get { return loadingScene >= 0 ? loadingScene : loaded.Contains(lastLoaded) ? lastLoaded : activeScene >= 0 ? activeScene : NOSCENE; } }
		internal static bool InScene(GameObject g) { int s = g.Scene; return s == DDOL || s == NOSCENE || loaded.Contains(s); }

		public static void Reset()
		{
			foreach (GameObject g in objects) { g.m_Destroyed = true; foreach (Component c in g.comps) c.m_Destroyed = true; }
			objects.Clear(); comps.Clear(); toDestroy.Clear(); timedDestroy.Clear(); routines.Clear(); builders.Clear(); loaded.Clear(); sceneOps.Clear();
			Resources.loaded.Clear();
			activeScene = loadingScene = lastLoaded = -1; suspend = 0;
			stamp = frameStamp = fixedStamp = eofStamp = routineIds = idleMark = 0;
			Time.frame = 0; Input.Reset(); PlayerPrefs.cache = null; QuitRequested = false;
			Screen.w = 1920; Screen.h = 1080; Screen.full = true; QualitySettings.vSyncCount = 1; Application.targetFrameRate = -1;
			Random.rng = new System.Random();
			SteamManager.SetInitializedForTest(false); Steamworks.SteamApps.installed.Clear(); Steamworks.SteamUserStats.stats.Clear();
		}

		public static void RegisterScene(int buildIndex, Action build) { builders[buildIndex] = build; }

		public static GameObject CreatePrefab(string name, params Type[] components)
		{
			var g = new GameObject(name);
			g.sceneIdx = ASSET;
			foreach (Type t in components) g.AddComponent(t);
			FillAll(g.comps.ToList(), g.comps.ToList());
			return g;
		}

		public static void Fill(GameObject go)
		{
			suspend++;
			var own = go.comps.ToList();
			FillAll(own, own.Concat(comps.Where(c => c.builderMade && !c.m_Destroyed && InScene(c.go))).ToList());
			suspend--;
			if (!go.activeSelf) go.SetActive(true); else Activate(go);
		}

		public static void PressKey(KeyCode k) { Input.pending.Add(k); }
		public static void SetMouse(Vector3 position, bool buttonHeld, int button = 0, float scroll = 0) { Input.pos = position; Input.held = buttonHeld; Input.button = button; Input.scroll = scroll; }

		public static List<Component> ActiveComponents(Type t)
		{
			return comps.Where(c => !c.m_Destroyed && t.IsInstanceOfType(c) && c.go.activeInHierarchy && c.go.Scene != ASSET && InScene(c.go)).ToList();
		}

		// ---- frame loop ----
		public static void Frame() { RunFrame(); idleMark = routineIds; }

		public static int RunUntilIdle(int maxFrames)
		{
			long mark = idleMark;
			int n = 0;
			do { RunFrame(); n++; }
			while (n < maxFrames && (sceneOps.Count > 0 || routines.Any(r => r.id > mark)));
			idleMark = routineIds;
			return n;
		}

		static void RunFrame()
		{
			frameStamp = ++stamp;
			Input.BeginFrame();
			while (sceneOps.Count > 0) sceneOps.Dequeue()();
			RunStarts();
			fixedStamp = ++stamp;
			// FixedUpdate gets exactly one call per frame here; Unity calls it zero, one or
			// several times a frame to keep its fixed timestep.
			Broadcast("FixedUpdate");
			Resume(r => r.wait is WaitForFixedUpdate && r.stamp < fixedStamp);
			RunStarts();
			++stamp;
			Broadcast("Update");
			double now = Time.frame * 0.02 + 1e-6;
			Resume(r => r.stamp < frameStamp && (r.wait == null || r.wait is WaitForSeconds && r.until <= now || r.wait is Coroutine c && c.r.done || r.wait is AsyncOperation a && a.isDone));
			Broadcast("LateUpdate");
			eofStamp = ++stamp;
			Resume(r => r.wait is WaitForEndOfFrame && r.stamp < eofStamp);
			foreach (var d in timedDestroy.Where(d => d.Value <= now).ToList()) { timedDestroy.Remove(d); Object.Destroy(d.Key); }
			while (toDestroy.Count > 0) { var l = toDestroy.ToList(); toDestroy.Clear(); foreach (Object o in l) DestroyNow(o); }
			objects.RemoveAll(g => g.m_Destroyed); comps.RemoveAll(c => c.m_Destroyed);
			Time.frame++;
			Input.EndFrame();
		}

		static IEnumerable<MonoBehaviour> Live() { return comps.OfType<MonoBehaviour>().ToList().Where(m => !m.m_Destroyed && m.enabled && m.go.activeInHierarchy && m.go.Scene != ASSET && InScene(m.go)); }
		static void RunStarts() { foreach (MonoBehaviour m in Live()) if (m.awoken && !m.started) { m.started = true; Send(m, "Start"); } }
		static void Broadcast(string msg) { foreach (MonoBehaviour m in Live()) if (m.started && !m.m_Destroyed && m.enabled && m.go.activeInHierarchy) Send(m, msg); }

		internal static MethodInfo FindMethod(Type t, string name, int args)
		{
			string key = t.FullName + ":" + name + ":" + args;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type b = t; m == null && b != null && b.Assembly != engine; b = b.BaseType)
				m = b.GetMethods(ALL).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			return methods[key] = m;
		}

		static void Send(MonoBehaviour m, string msg)
		{
			MethodInfo mi = FindMethod(m.GetType(), msg, 0);
			if (mi == null) return;
			try { if (mi.Invoke(m, BindingFlags.DoNotWrapExceptions, null, null, null) is IEnumerator e) StartRoutine(m, e, null); }
			catch (Exception e) { LogError(e); }
		}
		static void LogError(Exception e)
		{
			string st = e.StackTrace ?? "";
			int cut = st.IndexOf("   at System.Reflection.");
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + (cut > 0 ? st.Substring(0, cut).TrimEnd() : st));
		}

		// ---- activation ----
		internal static void Wake(Component c)
		{
			var m = c as MonoBehaviour;
			if (m == null || suspend > 0 || m.m_Destroyed || !m.go.activeInHierarchy || m.go.Scene == ASSET || !InScene(m.go)) return;
			if (!m.awoken) { m.awoken = true; Send(m, "Awake"); }
			if (!m.m_Destroyed && m.enabled && !m.enabledState && m.go.activeInHierarchy) { m.enabledState = true; Send(m, "OnEnable"); }
		}
		internal static void Activate(GameObject g) { foreach (GameObject x in g.Tree(false).ToList()) foreach (Component c in x.comps.ToList()) Wake(c); }
		static void Deactivate(GameObject g) { foreach (GameObject x in g.Tree(true).ToList()) foreach (Component c in x.comps.ToList()) Disable(c as MonoBehaviour); }
		static void Disable(MonoBehaviour m)
		{
			if (m == null) return;
			StopRoutines(r => r.owner == m);
			if (m.enabledState) { m.enabledState = false; Send(m, "OnDisable"); }
		}
		internal static void ActiveChanged(GameObject g, bool was)
		{
			bool now = g.activeInHierarchy;
			if (now && !was) Activate(g); else if (was && !now) Deactivate(g);
		}
		internal static void EnabledChanged(MonoBehaviour m)
		{
			if (m.enabled) Wake(m);
			else if (m.enabledState) { m.enabledState = false; Send(m, "OnDisable"); }
		}

		internal static void DestroyNow(Object o)
		{
			if ((object)o == null || o.m_Destroyed) return;
			if (o is GameObject g)
			{
				var tree = g.Tree(true).ToList();
				Deactivate(g);
				if (g.tr.p != null) g.tr.p.kids.Remove(g.tr);
				foreach (GameObject x in tree) foreach (Component c in x.comps.ToList()) End(c);
				foreach (GameObject x in tree) x.m_Destroyed = true;
			}
			else if (o is Component c && !(c is Transform)) { Disable(c as MonoBehaviour); c.go.comps.Remove(c); End(c); }
			else o.m_Destroyed = true;
		}
		static void End(Component c)
		{
			if (c.m_Destroyed) return;
			if (c is MonoBehaviour m) { StopRoutines(r => r.owner == m); if (m.awoken) Send(m, "OnDestroy"); }
			c.m_Destroyed = true;
		}

		// ---- scenes ----
		internal static void LoadNow(int index, bool additive)
		{
			if (!additive) { foreach (GameObject g in objects.Where(x => !x.m_Destroyed && x.tr.p == null && x.sceneIdx != DDOL && x.sceneIdx != ASSET).ToList()) DestroyNow(g); loaded.Clear(); }
			loadingScene = index;
			if (!loaded.Contains(index)) loaded.Add(index);
			lastLoaded = index;
			if (!additive || activeScene < 0 || !loaded.Contains(activeScene)) activeScene = index;
			suspend++;
			Action b;
			if (builders.TryGetValue(index, out b)) b();
			var made = comps.Where(c => !c.m_Destroyed && c.go.Scene == index).ToList();
			foreach (Component c in made) c.builderMade = true;
			FillAll(made, made);
			suspend--;
			foreach (GameObject g in objects.Where(x => !x.m_Destroyed && x.tr.p == null && x.sceneIdx == index).ToList()) Activate(g);
			loadingScene = -1;
		}
		internal static void UnloadNow(int index)
		{
			foreach (GameObject g in objects.Where(x => !x.m_Destroyed && x.tr.p == null && x.sceneIdx == index).ToList()) DestroyNow(g);
			loaded.Remove(index);
			if (activeScene == index) activeScene = loaded.Count > 0 ? loaded[0] : -1;
		}

		// ---- scene fill ----
		internal static IEnumerable<FieldInfo> SerializedFields(Type t)
		{
			for (Type b = t; b != null && b.Assembly != engine; b = b.BaseType)
				foreach (FieldInfo f in b.GetFields(ALL))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && !f.IsLiteral) yield return f;
		}
		static bool IsObj(Type t) { return typeof(Object).IsAssignableFrom(t); }
		static Type ListElement(Type t) { return t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null; }

		static void FillAll(List<Component> targets, List<Component> lookup)
		{
			foreach (Component c in targets) FillComponent(c, new List<Component> { c }, lookup);
		}
		static void FillComponent(Component c, List<Component> chain, List<Component> lookup)
		{
			if (c.GetType().Assembly == engine) return;
			foreach (FieldInfo f in SerializedFields(c.GetType()))
			{
				Type ft = f.FieldType, et = ListElement(ft);
				object v = f.GetValue(c);
				// A null asset, GameObject or component field is filled with a blank asset, a new
				// child object or a matching script already built in the scene; in Unity an
				// unassigned reference stays null, and only strings, arrays and lists get empty
				// values.
				if (IsObj(ft)) { if (v == null) f.SetValue(c, Make(ft, f.Name, c, chain, lookup, true)); }
				else if (v == null) f.SetValue(c, Empty(ft));
				else if (et != null && IsObj(et))
				{
					var l = (IList)v;
					for (int i = 0; i < l.Count; i++) if (l[i] == null) l[i] = Make(et, f.Name, c, chain, lookup, false);
				}
			}
		}
		// What Unity's serializer gives a null string, array or list field.
		internal static object Empty(Type t)
		{
			if (t == typeof(string)) return "";
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			return ListElement(t) != null ? Activator.CreateInstance(t) : null;
		}
		static Object Make(Type t, string name, Component owner, List<Component> chain, List<Component> lookup, bool link)
		{
			if (!typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject)) return Blank(t, name);
			// Only the game's own script types link to the builder's objects (widgets like Image or AudioSource are many per scene);
			// list elements are each made new; an ancestor in the chain is linked, never made again.
			if (typeof(Component).IsAssignableFrom(t) && !typeof(Transform).IsAssignableFrom(t))
			{
				Component hit = (!link || t.Assembly == engine ? null : lookup.FirstOrDefault(x => !x.m_Destroyed && t.IsInstanceOfType(x))) ?? chain.LastOrDefault(t.IsInstanceOfType);
				if (hit != null) return hit;
			}
			var g = new GameObject(name);
			g.tr.SetParent(owner.transform, false);
			if (t == typeof(GameObject)) return g;
			if (typeof(Transform).IsAssignableFrom(t)) return g.tr;
			Component nc = g.AddComponent(t);
			chain.Add(nc);
			FillComponent(nc, chain, lookup);
			chain.RemoveAt(chain.Count - 1);
			return nc;
		}
		internal static Object Blank(Type t, string name)
		{
			Object o = typeof(ScriptableObject).IsAssignableFrom(t) ? ScriptableObject.CreateInstance(t) : (Object)Activator.CreateInstance(t, true);
			o.name = name;
			return o;
		}

		// ---- Instantiate ----
		internal static Object Copy(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.go;
			// An asset such as a ScriptableObject is cloned field by field and keeps its name;
			// Unity adds "(Clone)" to the copy's name.
			if (src == null) return original.Clone();
			var map = new Dictionary<object, object>();
			var pairs = new List<Component>();
			suspend++;
			foreach (GameObject s in src.Tree(true))
			{
				var g = new GameObject(s.name) { active = s.active, tag = s.tag, layer = s.layer };
				map[s] = g;
				foreach (Component c in s.comps.Where(x => !x.m_Destroyed))
				{
					map[c] = c is Transform ? g.tr : g.Attach(c.GetType());
					pairs.Add(c);
				}
			}
			Func<object, object> remap = v => v != null && map.ContainsKey(v) ? map[v] : v;
			foreach (Component c in pairs)
			{
				var d = (Component)map[c];
				if (c is Behaviour bc) ((Behaviour)d).enabled = bc.enabled;
				// Every field of the script and its bases is copied, serialized or not; Unity
				// copies only serialized fields and leaves the rest as the new object's field
				// initializers set them.
				for (Type b = c.GetType(); b != typeof(MonoBehaviour) && b != typeof(Behaviour) && b != typeof(Component); b = b.BaseType)
					foreach (FieldInfo f in b.GetFields(ALL)) f.SetValue(d, CopyValue(f.GetValue(c), remap));
			}
			var root = (GameObject)map[src];
			root.name = src.name + "(Clone)";
			root.tr.p = null;
			root.sceneIdx = CreationScene;
			if (parent != null) { root.tr.p = parent; parent.kids.Add(root.tr); }
			if (worldStays) root.tr.position = src.tr.position;
			if (position.HasValue) { root.tr.position = position.Value; root.tr.rotation = rotation.Value; }
			suspend--;
			if (root.Scene != ASSET) Activate(root);
			return (Object)map[original];
		}
		static object CopyValue(object v, Func<object, object> remap)
		{
			if (v is Object) return remap(v);
			if (v is Events.UnityEventBase ev) return ev.CopyFor(remap);
			if (v is IList l && ListElement(v.GetType()) is Type et && IsObj(et))
			{
				IList n = v is Array ? Array.CreateInstance(et, l.Count) : (IList)Activator.CreateInstance(v.GetType());
				for (int i = 0; i < l.Count; i++) { if (n is Array) n[i] = remap(l[i]); else n.Add(remap(l[i])); }
				return n;
			}
			return v;
		}

		// ---- coroutines ----
		internal class Routine
		{
			internal MonoBehaviour owner; internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
			internal string method; internal object wait; internal double until; internal long stamp, id; internal bool done;
			internal Coroutine handle;
		}
		internal static Coroutine StartRoutine(MonoBehaviour m, IEnumerator e, string method)
		{
			if (!m.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + m.name + "' is inactive!");
				return null;
			}
			var r = new Routine { owner = m, method = method, id = ++routineIds };
			r.handle = new Coroutine { r = r };
			r.stack.Push(e);
			routines.Add(r);
			Step(r);
			return r.handle;
		}
		internal static void StopRoutines(Func<Routine, bool> which) { foreach (Routine r in routines.Where(which).ToList()) { r.done = true; routines.Remove(r); } }
		static void Resume(Func<Routine, bool> ready)
		{
			foreach (Routine r in routines.ToList())
			{
				if (r.done) continue;
				if (r.owner.m_Destroyed || !r.owner.go.activeInHierarchy) { r.done = true; routines.Remove(r); continue; }
				if (ready(r)) Step(r);
			}
		}
		static void Step(Routine r)
		{
			while (!r.done)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { LogError(e); more = false; r.stack.Clear(); }
				if (r.done) return;
				if (!more)
				{
					if (r.stack.Count > 0) r.stack.Pop();
					if (r.stack.Count == 0) { r.done = true; routines.Remove(r); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
				r.wait = y is YieldInstruction ? y : null;
				r.stamp = stamp;
				// Seconds count on the frame clock at 0.02 a frame, so WaitForSeconds(1) resumes
				// 50 frames later; Unity waits on scaled game time instead.
				if (y is WaitForSeconds ws) r.until = Time.frame * 0.02 + ws.s;
				return;
			}
		}
	}
}
