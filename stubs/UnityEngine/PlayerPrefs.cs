// Stand-in for UnityEngine.PlayerPrefs (not Unity's code): kept in a plain text file whose path the host sets,
// one "KEY=VALUE" a line that a person can read and edit, written on every change so progress survives a restart.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, string> _values = new SortedDictionary<string, string>();
		static string _path;

		/// <summary>reads the file at the path (none: no file, nothing kept)</summary>
		public static void Open(string path_p)
		{
			_values.Clear();
			_path = path_p;
			if (_path != null && File.Exists(_path)) {
				foreach (string line in File.ReadAllLines(_path)) {
					int at = line.IndexOf('=');
					if (at > 0) {
						_values[line.Substring(0, at).Trim()] = line.Substring(at + 1).Trim();
					}
				}
			}
		}

		public static void Save()
		{
			if (_path != null) {
				File.WriteAllLines(_path, _values.Select(pair => pair.Key + "=" + pair.Value));
			}
		}

		public static bool HasKey(string key_p)
		{
			return _values.ContainsKey(key_p);
		}

		public static void DeleteKey(string key_p)
		{
			if (_values.Remove(key_p)) {
				Save();
			}
		}

		public static void SetString(string key_p, string value_p)
		{
			_values[key_p] = value_p;
			Save();
		}

		public static string GetString(string key_p, string default_p = "")
		{
			return _values.TryGetValue(key_p, out string value) ? value : default_p;
		}

		public static void SetInt(string key_p, int value_p)
		{
			SetString(key_p, value_p.ToString(CultureInfo.InvariantCulture));
		}

		public static int GetInt(string key_p, int default_p = 0)
		{
			return int.TryParse(GetString(key_p), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : default_p;
		}

		public static void SetFloat(string key_p, float value_p)
		{
			SetString(key_p, value_p.ToString("R", CultureInfo.InvariantCulture));
		}

		public static float GetFloat(string key_p, float default_p = 0f)
		{
			return float.TryParse(GetString(key_p), NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : default_p;
		}
	}
}
