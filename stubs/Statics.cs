// Stand-ins for the engine's static services (Time, Input, PlayerPrefs, Application,
// QualitySettings, Resources, SceneManager), kept in memory for the process.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// This is a fixed 0.02 seconds per frame scaled by timeScale, where Unity measures the
        /// real time of the last frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f * timeScale; } }
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) { return EngineHost.heldKey == key; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept only in memory and lost when the process ends, unlike Unity, which saves
        /// them to disk.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static int loadedLevel { get { return EngineHost.SceneIndex; } }
        public static void LoadLevel(string name) { EngineHost.RequestScene(name); }
        public static void LoadLevel(int index) { EngineHost.RequestScene(index); }
        public static void OpenURL(string url) { Console.WriteLine("Opened " + url); }

        public static void Quit()
        {
            Console.WriteLine("Application quit");
            EngineHost.QuitRequested = true;
        }
    }

    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public static class Resources
    {
        // Finds the file under Resources/ beside the program and gives a blank object of that name.
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string name = Path.GetFileName(path);
            return Directory.Exists(folder) && Directory.GetFiles(folder, name + ".*").Length > 0 ? new GameObject(name, false) : null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { EngineHost.RequestScene(sceneName); }
    }
}
