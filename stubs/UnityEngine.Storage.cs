// Stand-in for the Unity engine (UnityEngine): saved preferences, application paths and local-file WWW loading.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine {
	public static class PlayerPrefs {
		static Dictionary<string, string> data;
		static string loadedFrom;
		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
		static Dictionary<string, string> D {
			get {
				var path = FilePath;
				if (data != null && loadedFrom == path) return data;
				loadedFrom = path;
				try { data = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : null; } catch (Exception) { data = null; }
				return data ??= new Dictionary<string, string>();
			}
		}
		internal static void Reload() => data = null;
		static string Get(string key, string prefix) => D.TryGetValue(key, out var v) && v.StartsWith(prefix) ? v.Substring(2) : null;
		public static int GetInt(string key, int defaultValue = 0) => int.TryParse(Get(key, "i:"), NumberStyles.Integer, CultureInfo.InvariantCulture, out var r) ? r : defaultValue;
		public static void SetInt(string key, int value) => D[key] = "i:" + value.ToString(CultureInfo.InvariantCulture);
		public static float GetFloat(string key, float defaultValue = 0f) => float.TryParse(Get(key, "f:"), NumberStyles.Float, CultureInfo.InvariantCulture, out var r) ? r : defaultValue;
		public static void SetFloat(string key, float value) => D[key] = "f:" + value.ToString("R", CultureInfo.InvariantCulture);
		public static string GetString(string key, string defaultValue = "") => Get(key, "s:") ?? defaultValue;
		public static void SetString(string key, string value) => D[key] = "s:" + value;
		public static bool HasKey(string key) => D.ContainsKey(key);
		public static void DeleteAll() => D.Clear();
		public static void Save() {
			var d = D;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(d));
		}
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application {
		public static string lastURL;
		/* the host runs the game as its Android build; a test may set another */
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		/// <summary>
		/// persistentDataPath can be set in this stub, unlike Unity, where it is read-only.
		/// </summary>
		public static string persistentDataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "PersistentData");
		public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		/// <summary>
		/// OpenURL only records and prints the address in this stub, while Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { lastURL = url; Console.Out.WriteLine("OpenURL: " + url); }
	}

	public class WWW {
		public byte[] bytes { get; }
		public string error { get; }
		/// <summary>
		/// isDone is always true because the constructor reads the file at once, while Unity's WWW
		/// loads in the background.
		/// </summary>
		public bool isDone => true;
		public WWW(string url) {
			var path = url.StartsWith("file://") ? url.Substring(7) : url;
			try { bytes = File.ReadAllBytes(path); } catch (Exception e) { bytes = Array.Empty<byte>(); error = e.Message; }
		}
		public static string EscapeURL(string s) => EscapeURL(s, Encoding.UTF8);
		public static string EscapeURL(string s, Encoding e) {
			var sb = new StringBuilder();
			foreach (var b in e.GetBytes(s)) {
				char c = (char)b;
				if (c < 128 && (char.IsLetterOrDigit(c) || "-_.*".IndexOf(c) >= 0)) sb.Append(c);
				else if (c == ' ') sb.Append('+');
				else sb.Append('%').Append(b.ToString("X2"));
			}
			return sb.ToString();
		}
	}
}
