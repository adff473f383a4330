using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Starts the game as the host does, each test in a data folder of its own.</summary>
    public static class Game
    {
        public static void Start(Action<string> prepare = null)
        {
            string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Application.persistentDataPath = dir;
            Engine.Reset();
            prepare?.Invoke(dir);
            PlayerPrefs.Reload();
            Host.Scenes.Boot();
        }

        /// <summary>Starts with these prefs already stored, as a later launch finds them.</summary>
        public static void StartWith(params (string key, int value)[] prefs)
        {
            Start(dir =>
            {
                foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
                PlayerPrefs.Save();
            });
        }

        /// <summary>A new start of the program over the same stored data.</summary>
        public static void Restart()
        {
            PlayerPrefs.Save();
            Host.Scenes.Boot();
        }

        public static void Wait(float seconds) { Engine.RunSeconds(seconds); }

        public static string Screen() { return Host.Program.Screen(); }

        public static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

        public static GameObject Object(string name) { return GameObject.Find(name); }
    }
}
