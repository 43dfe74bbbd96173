// Stand-in for the Unity engine's PlayerPrefs, not the engine: the values live in PlayerPrefs.txt in
// the working directory, one "key<TAB>value" line each, written on every Set.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, string> Read() => File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static bool HasKey(string key) => Read().ContainsKey(key);
		public static string GetString(string key) => Read().GetValueOrDefault(key, "");
		public static int GetInt(string key) => Read().TryGetValue(key, out var value) ? int.Parse(value, CultureInfo.InvariantCulture) : 0;
		public static float GetFloat(string key) => Read().TryGetValue(key, out var value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0f;
		public static void SetInt(string key, int value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));

		public static void SetString(string key, string value)
		{
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
		}
	}
}
