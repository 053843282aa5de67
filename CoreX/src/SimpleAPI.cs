/*
 * Static entry points that hand ad caching, ad display, more-games, quitting and boot-count calls
 * to CxApi, plus one PlayerPrefs string read with a default; the side-banner methods perform no
 * work.
 */
using System;
using CoreX;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SimpleAPI : MonoBehaviour {
    public static void CacheAd() {
        CxApi.Ads.CacheAd();
    }

    public static void ShowAd() {
        CxApi.Ads.ShowAd();
    }

    public static void EnableSideBanner() {
    }

    public static void DisableSideBanner() {
    }

    public static void QuitGame() {
        CxApi.QuitApp();
    }

    public static void ShowGetMoreGames() {
        CxApi.Ads.ShowGetMoreGames();
    }

    public static string GetConfig(String name, String def) {
        return PlayerPrefs.GetString(name, def);
    }

    public static int GetBootCount() {
        return CxApi.GetBootCount();
    }
}
