// Stand-ins for Unity's PlayerPrefs (kept in memory for the run) and Resources (JSON files beside the program).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static string GetString(string key) { return prefs.TryGetValue(key, out object v) ? (string)v : ""; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		/// <summary>
		/// A key set by SetString throws here; Unity returns the default instead.
		/// </summary>
		public static int GetInt(string key) { return prefs.TryGetValue(key, out object v) ? (int)v : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (!File.Exists(file)) return null;
			T loaded = JsonSerializer.Deserialize<T>(File.ReadAllText(file), new JsonSerializerOptions { IncludeFields = true });
			loaded.name = Path.GetFileName(path);
			return loaded;
		}
	}
}
