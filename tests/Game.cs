// Helpers for the tests: start the game, run the example's commands and capture what they print.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    // A fresh install: all prefs gone, the game started at the Menu.
    public static string Start(params string[] lines)
    {
        PlayerPrefs.DeleteAll();
        return Restart(lines);
    }

    // The game started again with the prefs kept.
    public static string Restart(params string[] lines)
    {
        return Capture(() => { Example.Start(); Each(lines); });
    }

    // Level n entered from the menu with car selected (and, past level 1, unlocked for it).
    public static void Level(int n, int car = 0)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("FirstStart", 1);
        PlayerPrefs.SetInt("SelectedCar", car);
        PlayerPrefsX.SetBool(car + "Level" + n, true);
        Restart("press PlayButton", "press Level" + n);
        Assert.Equal(n + "Level", Application.loadedLevelName);
    }

    public static string Run(params string[] lines)
    {
        return Capture(() => Each(lines));
    }

    public static T Get<T>(string name) where T : class
    {
        return (GameObject.Find(name) ?? GameObject.FindGameObjectWithTag(name)).GetComponent<T>();
    }

    static void Each(string[] lines)
    {
        foreach (var l in lines) Example.Command(l);
    }

    static string Capture(Action act)
    {
        var old = Console.Out;
        var o = new StringWriter();
        Console.SetOut(o);
        try { act(); }
        finally { Console.SetOut(old); }
        return o.ToString().Replace("\r", "");
    }
}
