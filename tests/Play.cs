// Starts the game as the program does, through the scenes that example/ builds.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    const string Prefs = "test-playerprefs.txt";

    // A fresh start: the saved settings given, the statics as a new process has them.
    public static void Start(string prefs = "")
    {
        File.WriteAllText(Prefs, prefs.Replace(' ', '\n'));
        Restart();
    }

    // The next start, keeping what the last one saved.
    public static void Restart()
    {
        Time.timeScale = 1;
        Application.quitRequested = false;
        LevelController.level = LevelController.sonlevel = LevelController.levelWaveBitis = 0;
        LevelController.acik = new bool[15];
        Base.basetrue = WaveSpawner.won = false;
        NodeUI.sellPresses = 0;
        Host.Start(Prefs);
    }

    // Level n from the main menu's level select, with the level before it won.
    public static void Level(int n, string prefs = "")
    {
        Start(prefs + " veri" + (n - 1) + "=1");
        Do("click LevelController.level" + n);
        Wait(1.1f);
        Assert.Equal(n, Engine.scene);
    }

    public static void Do(string command) => Assert.Equal("", Host.Command(command));
    public static void Wait(float seconds) => Do("wait " + seconds);
    public static void Build(string shop, string node)
    {
        Do("click Shop." + shop);
        Do("mouse " + node);
        Do("mouse " + node);
    }

    public static GameObject Find(string name) => Host.Find(name);
    public static T Get<T>(string name) => Host.Find(name).GetComponent<T>();
    public static bool Shown(string name) => Host.Find(name) != null;
    public static string Saved => File.ReadAllText(Prefs);
}
