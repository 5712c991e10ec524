// Stand-in for the PlayerPrefsX helper script: int, float and bool arrays stored as one comma-separated PlayerPrefs string each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX {
	static T[] Get<T>(string key, T defaultValue, int defaultSize, Func<string, T> parse) {
		if (!PlayerPrefs.HasKey(key)) return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
		var s = PlayerPrefs.GetString(key);
		return s.Length == 0 ? new T[0] : s.Split(',').Select(parse).ToArray();
	}
	static bool Set<T>(string key, T[] array, Func<T, string> format) { PlayerPrefs.SetString(key, string.Join(",", array.Select(format))); return true; }
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize) => Get(key, defaultValue, defaultSize, s => int.Parse(s, CultureInfo.InvariantCulture));
	public static bool SetIntArray(string key, int[] array) => Set(key, array, v => v.ToString(CultureInfo.InvariantCulture));
	public static float[] GetFloatArray(string key, float defaultValue, int defaultSize) => Get(key, defaultValue, defaultSize, s => float.Parse(s, CultureInfo.InvariantCulture));
	public static bool SetFloatArray(string key, float[] array) => Set(key, array, v => v.ToString("R", CultureInfo.InvariantCulture));
	public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize) => Get(key, defaultValue, defaultSize, s => s == "1");
	public static bool SetBoolArray(string key, bool[] array) => Set(key, array, v => v ? "1" : "0");
}
