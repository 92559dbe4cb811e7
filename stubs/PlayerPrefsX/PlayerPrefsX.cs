// Stand-in for the PlayerPrefsX utility: int arrays kept in PlayerPrefs as comma-separated strings.
using System;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	/// <summary>An empty array when the key is missing.</summary>
	public static int[] GetIntArray(string key)
	{
		string s = PlayerPrefs.GetString(key);
		return s == "" ? new int[0] : s.Split(',').Select(int.Parse).ToArray();
	}

	public static bool SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
		return true;
	}
}
