using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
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

        /// <summary>A later launch (intro seen, terms agreed) with these prefs stored, waited into MainScene.</summary>
        public static void ToMainScene(params (string key, int value)[] prefs)
        {
            StartWith(prefs.Concat(new[] { ("SkipIntro", 1), ("Agreement", 1) }).ToArray());
            for (int i = 0; i < 600 && Engine.ActiveScene != "MainScene"; i++) Engine.Frame();
            Engine.RunFrames(5);
            Seed();
        }

        /// <summary>GameMaster draws boards with a System.Random of its own: seeded, every run plays alike.</summary>
        public static void Seed()
        {
            typeof(GameMaster).GetField("rand", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(GameMaster.getInstance, new System.Random(1));
            UnityEngine.Random.InitState(1);
        }

        /// <summary>Opens the stage's info popup as its slot does, then presses Start, and waits for the board (drawn alike every run).</summary>
        public static void StartStage(int stageNum, float seconds = 5f)
        {
            Seed();
            MenuManager.getInstance.OnClickedPopupItemButton(stageNum);
            Engine.Frame();
            Host.Program.Run("click PlayerInfoManager.OnClickedStageStartButton");
            Wait(seconds);
        }

        /// <summary>The live pieces on the board.</summary>
        public static List<Ball> Balls() { return UnityEngine.Object.FindObjectsOfType<Ball>().Where(b => !b.IsDead).ToList(); }

        public static Vector2 ScreenOf(Component c) { return Camera.main.WorldToScreenPoint(c.transform.position); }

        /// <summary>Puts the finger on each piece in turn, a frame each, then lifts it.</summary>
        public static void Link(params Ball[] balls)
        {
            foreach (Ball b in balls)
            {
                Input.SetTouch(ScreenOf(b));
                Engine.RunFrames(2);
            }
            Input.ReleaseTouch();
            Engine.RunFrames(2);
        }

        public static void Tap(Ball ball) { Link(ball); }

        /// <summary>The text a label shows on the screen, or null when it is not shown.</summary>
        public static string Shown(string label)
        {
            Match m = Regex.Match(Screen(), @"\) " + Regex.Escape(label) + @": (.*)");
            return m.Success ? m.Groups[1].Value : null;
        }

        /// <summary>A GameMaster field the player sees only drawn (goals, turns, lesson step).</summary>
        public static T Field<T>(string name)
        {
            return (T)typeof(GameMaster).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(GameMaster.getInstance);
        }

        /// <summary>A scene button's press, through the host's click command.</summary>
        public static void Click(string target) { Host.Program.Run("click " + target); }

        public static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

        public static GameObject Object(string name) { return GameObject.Find(name); }
    }
}
