// Stand-in for Anti-Cheat Toolkit's obscured types (not Code Stage's code): ObscuredInt, ObscuredLong,
// ObscuredFloat and ObscuredBool hold their plain value, convert to and from their plain types, count with ++,
// and print as their value; ObscuredPrefs keeps them in PlayerPrefs under the same keys, as plain values.
using System.Globalization;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	/// <summary>
	/// These structs keep the value unencrypted in one field and ObscuredPrefs stores it as is,
	/// while Anti-Cheat Toolkit encrypts both the value in memory and what its prefs save.
	/// </summary>
	public struct ObscuredInt
	{
		readonly int _value;
		ObscuredInt(int value_p) { _value = value_p; }
		public static implicit operator ObscuredInt(int value_p) { return new ObscuredInt(value_p); }
		public static implicit operator int(ObscuredInt value_p) { return value_p._value; }
		public static ObscuredInt operator ++(ObscuredInt value_p) { return new ObscuredInt(value_p._value + 1); }
		public override string ToString() { return _value.ToString(); }
	}

	public struct ObscuredLong
	{
		readonly long _value;
		ObscuredLong(long value_p) { _value = value_p; }
		public static implicit operator ObscuredLong(long value_p) { return new ObscuredLong(value_p); }
		public static implicit operator long(ObscuredLong value_p) { return value_p._value; }
		public static ObscuredLong operator ++(ObscuredLong value_p) { return new ObscuredLong(value_p._value + 1); }
		public override string ToString() { return _value.ToString(); }
	}

	public struct ObscuredFloat
	{
		readonly float _value;
		ObscuredFloat(float value_p) { _value = value_p; }
		public static implicit operator ObscuredFloat(float value_p) { return new ObscuredFloat(value_p); }
		public static implicit operator float(ObscuredFloat value_p) { return value_p._value; }
		public override string ToString() { return _value.ToString(); }
	}

	public struct ObscuredBool
	{
		readonly bool _value;
		ObscuredBool(bool value_p) { _value = value_p; }
		public static implicit operator ObscuredBool(bool value_p) { return new ObscuredBool(value_p); }
		public static implicit operator bool(ObscuredBool value_p) { return value_p._value; }
		public override string ToString() { return _value.ToString(); }
	}

	public static class ObscuredPrefs
	{
		public static bool HasKey(string key_p) { return PlayerPrefs.HasKey(key_p); }
		public static void DeleteKey(string key_p) { PlayerPrefs.DeleteKey(key_p); }
		public static void SetInt(string key_p, int value_p) { PlayerPrefs.SetInt(key_p, value_p); }
		public static int GetInt(string key_p) { return PlayerPrefs.GetInt(key_p); }
		public static void SetFloat(string key_p, float value_p) { PlayerPrefs.SetFloat(key_p, value_p); }
		public static float GetFloat(string key_p) { return PlayerPrefs.GetFloat(key_p); }
		public static void SetBool(string key_p, bool value_p) { PlayerPrefs.SetInt(key_p, value_p ? 1 : 0); }
		public static bool GetBool(string key_p) { return PlayerPrefs.GetInt(key_p) != 0; }

		public static void SetLong(string key_p, long value_p)
		{
			PlayerPrefs.SetString(key_p, value_p.ToString(CultureInfo.InvariantCulture));
		}

		public static long GetLong(string key_p)
		{
			return long.TryParse(PlayerPrefs.GetString(key_p), NumberStyles.Integer, CultureInfo.InvariantCulture, out long value) ? value : 0L;
		}
	}
}
