// Stand-in for UnityEngine.PlayerPrefs: a real key-value store kept in a file. Its path comes from the environment
// variable GAME_PLAYERPREFS (default: PlayerPrefs.txt in the user's local application data folder); Host.Reset may point it elsewhere.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;
		static bool dirty;
		static string path;
		public static string FilePath { get { return Store != null ? path : null; } }

		static Dictionary<string, JsonElement> Store
		{
			get
			{
				if (values == null)
					Open(Environment.GetEnvironmentVariable("GAME_PLAYERPREFS") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game", "PlayerPrefs.txt"));
				return values;
			}
		}

		internal static void Open(string path)
		{
			PlayerPrefs.path = Path.GetFullPath(path);
			values = File.Exists(PlayerPrefs.path)
				? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(PlayerPrefs.path))
				: new Dictionary<string, JsonElement>();
			dirty = false;
		}

		static void Set(string key, object value) { Store[key] = JsonSerializer.SerializeToElement(value); dirty = true; }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			return Store.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int v) ? v : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			return Store.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		}
		public static bool HasKey(string key) { return Store.ContainsKey(key); }
		public static void DeleteAll() { Store.Clear(); dirty = true; }
		public static void Save() { dirty = true; Flush(); }

		internal static void Flush()
		{
			if (!dirty || values == null) return;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, JsonSerializer.Serialize(values));
			dirty = false;
		}
	}
}
