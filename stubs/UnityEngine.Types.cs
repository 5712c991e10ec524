// Stand-in for the Unity engine (UnityEngine): value types, maths, time, input, attributes, yield instructions and the components the game touches.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0f) { }
		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public static Vector3 one => new Vector3(1f, 1f, 1f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color white => new Color(1f, 1f, 1f, 1f);
		public static Color operator *(Color x, Color y) => new Color(x.r * y.r, x.g * y.g, x.b * y.b, x.a * y.a);
	}

	public static class Mathf {
		public static float Min(float a, float b) => a < b ? a : b;
		public static int Min(int a, int b) => a < b ? a : b;
		public static float Max(float a, float b) => a > b ? a : b;
		public static int Max(int a, int b) => a > b ? a : b;
		public static float Abs(float f) => Math.Abs(f);
		public static int Abs(int i) => Math.Abs(i);
		public static float Clamp01(float v) => v < 0f ? 0f : v > 1f ? 1f : v;
	}

	public static class Random {
		static System.Random rng = new System.Random();
		public static int Range(int minInclusive, int maxExclusive) => minInclusive >= maxExclusive ? minInclusive : rng.Next(minInclusive, maxExclusive);
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
		public static void InitState(int seed) => rng = new System.Random(seed);
	}

	public static class Debug {
		public static void Log(object message) => Console.Out.WriteLine(message);
		public static void LogError(object message) => Console.Out.WriteLine("Error: " + message);
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Input {
		static bool held, wasHeld, down;
		public static Vector3 mousePosition { get; private set; }
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static void SetMouse(bool held, Vector3 position) { Input.held = held; mousePosition = position; }
		internal static void BeginFrame() { down = held && !wasHeld; wasHeld = held; }
		internal static void Clear() { held = wasHeld = down = false; mousePosition = Vector3.zero; }
	}

	public class SerializeField : Attribute { }
	public class MultilineAttribute : Attribute { public MultilineAttribute() { } }

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public class WaitForEndOfFrame : YieldInstruction { }

	public class Camera : Behaviour {
		public RenderTexture lastFrame;
		/// <summary>
		/// ScreenToWorldPoint returns the point unchanged in this stub, while Unity maps screen
		/// coordinates into world space through the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) => p;
	}

	public class ParticleSystem : Component {
		public int emitted;
		/// <summary>
		/// Emit only adds to a count in this stub, while Unity spawns that many particles.
		/// </summary>
		public void Emit(int count) => emitted += count;
	}

	public struct AnimatorStateInfo { public int nameHash; }

	public class Animator : Behaviour {
		const string Wait = "Base Layer.wait";
		string state = Wait;
		float stateEnd;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public float stateLength = 1f;
		public string lastTrigger;
		/// <summary>
		/// A trigger moves straight to the state of the same name for stateLength seconds and then
		/// back to wait, and ResetTrigger does nothing; Unity instead follows the controller's
		/// transitions and clears the trigger on reset.
		/// </summary>
		public void SetTrigger(string name) { lastTrigger = name; state = "Base Layer." + name; stateEnd = Time.time + stateLength; }
		public void ResetTrigger(string name) { }
		public void SetBool(string name, bool value) => bools[name] = value;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) {
			if (state != Wait && Time.time >= stateEnd) state = Wait;
			return new AnimatorStateInfo { nameHash = StringToHash(state) };
		}
		public static int StringToHash(string name) {
			uint h = 2166136261;
			foreach (var b in Encoding.UTF8.GetBytes(name)) { h ^= b; h *= 16777619; }
			return (int)h;
		}
	}

	public class AudioClip : Object { }
	public class AudioSource : Behaviour {
		public AudioClip lastOneShot;
		public bool mute { get; set; }
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => lastOneShot = clip;
	}

	public class Sprite : Object { }
	public class SpriteRenderer : Component { public Sprite sprite { get; set; } }

	public class Collider : Component { public bool enabled { get; set; } = true; }
	public class BoxCollider : Collider { }

	public class Material : Object { public Color color { get; set; } = Color.white; }
	public class RenderTexture : Object { public Color color; }
	public static class Graphics {
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat) => dest.color = mat is null ? source.color : source.color * mat.color;
	}
}
