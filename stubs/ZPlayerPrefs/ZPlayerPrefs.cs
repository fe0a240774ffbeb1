// Replacement of the third-party ZPlayerPrefs class (encrypted PlayerPrefs): the same calls, keeping
// the values through the engine's PlayerPrefs. No key or encryption scheme is invented here.
using UnityEngine;

public static class ZPlayerPrefs
{
	public static void Initialize(string password, string salt) { }
	public static int GetInt(string key, int defaultValue = 0) => PlayerPrefs.GetInt(key, defaultValue);
	public static void SetInt(string key, int value) => PlayerPrefs.SetInt(key, value);
	public static float GetFloat(string key, float defaultValue = 0) => PlayerPrefs.GetFloat(key, defaultValue);
	public static void SetFloat(string key, float value) => PlayerPrefs.SetFloat(key, value);
	public static void Save() => PlayerPrefs.Save();
}
