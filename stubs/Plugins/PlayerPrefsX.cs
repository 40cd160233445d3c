// Stand-in for the community helper PlayerPrefsX: bool, int and string arrays kept as tagged strings in PlayerPrefs
// ("b:" then one '0'/'1' per bool; "i:" then ints joined by '|'; "s:" then each string as its length, ':' and its text).
// A missing key, or one holding another kind, reads as an empty array.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Each Set writes one tagged string and returns true, and each Get strips the tag through Read. A
/// null array is stored empty, an unparsable int reads as 0, and GetStringArray stops at a
/// malformed entry, keeping the entries before it.
/// </summary>
public static class PlayerPrefsX
{
	static string Read(string key, string tag)
	{
		if (!PlayerPrefs.HasKey(key)) return null;
		string text = PlayerPrefs.GetString(key);
		return text != null && text.StartsWith(tag, StringComparison.Ordinal) ? text.Substring(tag.Length) : null;
	}

	public static bool SetBoolArray(string key, bool[] boolArray)
	{
		StringBuilder text = new StringBuilder("b:");
		if (boolArray != null) foreach (bool b in boolArray) text.Append(b ? '1' : '0');
		PlayerPrefs.SetString(key, text.ToString());
		return true;
	}

	public static bool[] GetBoolArray(string key)
	{
		string text = Read(key, "b:");
		if (text == null) return new bool[0];
		bool[] result = new bool[text.Length];
		for (int i = 0; i < text.Length; i++) result[i] = text[i] == '1';
		return result;
	}

	public static bool SetIntArray(string key, int[] intArray)
	{
		string[] parts = new string[intArray == null ? 0 : intArray.Length];
		for (int i = 0; i < parts.Length; i++) parts[i] = intArray[i].ToString(CultureInfo.InvariantCulture);
		PlayerPrefs.SetString(key, "i:" + string.Join("|", parts));
		return true;
	}

	public static int[] GetIntArray(string key)
	{
		string text = Read(key, "i:");
		if (string.IsNullOrEmpty(text)) return new int[0];
		string[] parts = text.Split('|');
		int[] result = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++) int.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out result[i]);
		return result;
	}

	public static bool SetStringArray(string key, string[] stringArray)
	{
		StringBuilder text = new StringBuilder("s:");
		if (stringArray != null)
			foreach (string s in stringArray)
			{
				string item = s ?? "";
				text.Append(item.Length.ToString(CultureInfo.InvariantCulture)).Append(':').Append(item);
			}
		PlayerPrefs.SetString(key, text.ToString());
		return true;
	}

	public static string[] GetStringArray(string key)
	{
		string text = Read(key, "s:");
		if (text == null) return new string[0];
		List<string> result = new List<string>();
		int pos = 0;
		while (pos < text.Length)
		{
			int colon = text.IndexOf(':', pos);
			if (colon < 0 || !int.TryParse(text.Substring(pos, colon - pos), NumberStyles.None, CultureInfo.InvariantCulture, out int length) || colon + 1 + length > text.Length) break;
			result.Add(text.Substring(colon + 1, length));
			pos = colon + 1 + length;
		}
		return result.ToArray();
	}
}
