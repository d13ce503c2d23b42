// A stand-in for the Unity engine (not Unity's code): time, input, saved settings, the log, assets
// under Resources/, the screen and the application.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1;

        public static float deltaTime
        {
            get { return PlayerLoop.FrameTime * timeScale; }
        }

        public static float unscaledDeltaTime
        {
            get { return PlayerLoop.FrameTime; }
        }
    }

    public enum KeyCode
    {
        Space = 32
    }

    public static class Input
    {
        // True during the frame after the key was pressed.
        public static bool GetKeyDown(KeyCode key)
        {
            return PlayerLoop.keysDown.Contains(key);
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("[error] " + message);
        }
    }

    public static class Resources
    {
        // A file Resources/<path>.* beside the program gives an asset named after the file.
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string folder = Path.GetDirectoryName(file);
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(file) + ".*").Length == 0)
            {
                return null;
            }
            T asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = Path.GetFileName(file);
            return asset;
        }
    }

    public static class Screen
    {
        public static int width
        {
            get { return 1920; }
        }

        public static int height
        {
            get { return 1080; }
        }
    }

    public static class Application
    {
        // Prints, and ends the example's run.
        public static void Quit()
        {
            Console.WriteLine("[application] quit");
            PlayerLoop.QuitRequested = true;
        }
    }

    // Blank: no art is drawn here.
    public class Sprite : Object
    {
    }

    public class AsyncOperation
    {
        internal readonly string scene;

        internal AsyncOperation(string scene)
        {
            this.scene = scene;
        }

        public float progress { get; internal set; }

        public bool allowSceneActivation { get; set; } = true;
    }
}
