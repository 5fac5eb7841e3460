// Stand-ins for the game's plugins (not their code). No ad network, sign-in or leaderboard
// service runs here: an AdColony video, an AdMob interstitial and a Google Play score or
// leaderboard are printed. CryptoPlayerPrefs keeps its values in PlayerPrefs unencrypted.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    public Transform target;
}

public static class CryptoPlayerPrefs
{
    public static int GetInt(string key) { return PlayerPrefs.GetInt(key); }
    public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
    public static void DeleteAll() { PlayerPrefs.DeleteAll(); }
}

public static class PlayerPrefsX
{
    public static bool GetBool(string name) { return PlayerPrefs.GetInt(name) == 1; }
    public static void SetBool(string name, bool value) { PlayerPrefs.SetInt(name, value ? 1 : 0); }
}

public enum ADCVideoZoneType { }

public static class AdColony
{
    public static Action<bool> OnVideoFinished;
    static string[] zones;

    public static void Configure(string appVersion, string appId, params string[] zoneIds)
    {
        zones = zoneIds;
    }

    // A video "plays" when Configure named a zone.
    public static void ShowVideoAd()
    {
        bool shown = zones != null && zones.Length > 0;
        if (shown) Debug.Log("video: played");
        OnVideoFinished(shown);
    }
}

public class GoogleAdMob : MonoBehaviour
{
    public void Show()
    {
        Debug.Log("ad: interstitial shown");
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance = new PlayGamesPlatform();
        Dictionary<string, long> best = new Dictionary<string, long>();

        public static void Activate()
        {
            Social.Active = instance;
        }

        public void Authenticate(Action<bool> callback)
        {
            callback(true);
        }

        // Keeps the best score a board.
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            long old;
            if (!best.TryGetValue(board, out old) || score > old) best[board] = score;
            Debug.Log("score: " + score + " on " + board);
            callback(true);
        }

        public void ShowLeaderboardUI(string board)
        {
            long score;
            best.TryGetValue(board, out score);
            Debug.Log("leaderboard " + board + ": best " + score);
        }
    }
}
