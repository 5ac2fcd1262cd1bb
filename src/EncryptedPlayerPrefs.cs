/*
 * Keeps each preference beside a check made from its name, its value and one of the keys, so that
 * a value changed by hand in the stored preferences reads back as 0 or empty.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class EncryptedPlayerPrefs
{
	public static string[] keys;

	public static bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}

	public static void SetInt(string key, int value)
	{
		SetString(key, value.ToString());
	}

	public static int GetInt(string key)
	{
		int value;
		int.TryParse(GetString(key), out value);
		return value;
	}

	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
		PlayerPrefs.SetString(key + "_check", Check(key, value));
	}

	public static string GetString(string key)
	{
		string value = PlayerPrefs.GetString(key);
		if (PlayerPrefs.GetString(key + "_check") != Check(key, value))
		{
			return string.Empty;
		}
		return value;
	}

	static string Check(string key, string value)
	{
		string secret = keys[key.Length % keys.Length];
		return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(key + "\n" + value + "\n" + secret)));
	}
}
