// Stand-in for the Unity engine: time, input, logging, the application, preferences, resources and
// scenes. A host registers what Resources serves and how each scene is built.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        //Each frame is a fixed step of game time
        public static float deltaTime = 0.02f;
        public static float time;
    }

    public enum KeyCode
    {
        Space,
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow
    }

    public static class Input
    {
        private static HashSet<KeyCode> down = new HashSet<KeyCode>();
        private static HashSet<KeyCode> up = new HashSet<KeyCode>();

        //The key goes down, or up, in the next frame
        public static void press(KeyCode key, bool isDown)
        {
            (isDown ? down : up).Add(key);
        }

        internal static void endFrame()
        {
            down.Clear();
            up.Clear();
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        private static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "hopping-game");
        public static bool hasQuit;

        //A folder kept between runs; a run may set another
        public static string persistentDataPath
        {
            get { return Directory.CreateDirectory(dataPath).FullName; }
            set { dataPath = value; }
        }

        //Sends OnApplicationQuit to every behaviour; the host then ends the run
        public static void Quit()
        {
            foreach (GameObject gameObject in Engine.objects.ToArray())
            {
                Engine.sendToAll(gameObject, "OnApplicationQuit");
            }
            hasQuit = true;
        }
    }

    //Kept in memory for the run
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> values = new Dictionary<string, int>();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Resources
    {
        private static Dictionary<string, Object> assets = new Dictionary<string, Object>();

        //Serves the object at the path; a GameObject becomes a prefab
        public static void add(string path, Object asset)
        {
            if (asset is GameObject gameObject)
            {
                Engine.asset(gameObject);
            }
            assets[path] = asset;
        }

        public static Object Load(string path)
        {
            return assets.TryGetValue(path, out Object asset) ? asset : null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // Names are matched ignoring case.
        internal static Dictionary<string, Action> builders = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        internal static string pending;
        internal static string active;

        public static void add(string name, Action build)
        {
            builders[name] = build;
        }

        //The scene is built at the end of the frame, in place of the current one
        public static void LoadScene(string sceneName)
        {
            foreach (string name in builders.Keys)
            {
                if (string.Equals(name, sceneName, StringComparison.OrdinalIgnoreCase))
                {
                    pending = name;
                    return;
                }
            }
            Console.Error.WriteLine("Scene '" + sceneName + "' couldn't be loaded");
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }
    }
}
