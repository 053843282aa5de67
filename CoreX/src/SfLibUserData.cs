/*
 * Reads and writes named settings through Unity's PlayerPrefs, exposing static getters and setters
 * for string, int and float values. Most methods pass straight through to PlayerPrefs.
 * GetConfigInt instead reads the value as text through GetConfig and parses it, returning the
 * supplied default whenever parsing fails.
 */
using System;
using System.Text;
using CoreX;
using UnityEngine;

// ReSharper disable once CheckNamespace

public class SfLibUserData {
    private static bool hasFuse() {
        return false;
    }

    public static String GetConfig(String name, String def) {
        return PlayerPrefs.GetString(name, def);
    }

    public static int GetConfigInt(String name, int def) {
        // A missing key yields the default's decimal text, so a default of 5 comes back as "5" and
        // parses to 5 again.
        String val = GetConfig(name, "" + def);

        int i = def;
        // Text such as "abc" or "99999999999" is caught below and becomes def rather than an
        // exception.
        try {
            i = Convert.ToInt32(val);
        } catch (OverflowException) {
            i = def;
        } catch (FormatException) {
            i = def;
        }

        return i;
    }

    public static void SetConfig(String name, String val) {
        PlayerPrefs.SetString(name, val);
    }

    public static void SetInt(String name, int val) {
        PlayerPrefs.SetInt(name, val);
    }

    public static void SetFloat(String name, float val) {
        PlayerPrefs.SetFloat(name, val);
    }

    public static void SetString(String name, String val) {
        PlayerPrefs.SetString(name, val);
    }

    public static int GetInt(String name, int def) {
        return PlayerPrefs.GetInt(name, def);
    }

    /// <summary>
    /// Without a default, PlayerPrefs returns 0 for a missing key.
    /// </summary>
    public static int GetInt(String name) {
        return PlayerPrefs.GetInt(name);
    }

    public static float GetFloat(String name, float def) {
        return PlayerPrefs.GetFloat(name, def);
    }

    public static float GetFloat(String name) {
        return PlayerPrefs.GetFloat(name);
    }

    public static String GetString(String name, String def) {
        return PlayerPrefs.GetString(name, def);
    }

    public static String GetString(String name) {
        return PlayerPrefs.GetString(name);
    }
}
