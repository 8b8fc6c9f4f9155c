// Stand-in for the ZPlayerPrefs asset (a prefs wrapper from outside, not the asset): the same keys
// through PlayerPrefs, doubles stored as strings, no encryption.
using UnityEngine;

public static class ZPlayerPrefs
{
    public static int GetInt(string key, int defaultValue = 0, bool secure = false)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static string GetString(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static double Getdouble(string key, double defaultValue = 0, bool secure = false)
    {
        return HasKey(key) ? System.Convert.ToDouble(GetString(key)) : defaultValue;
    }

    public static void Setdouble(string key, double value)
    {
        SetString(key, value.ToString());
    }

    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }
}
