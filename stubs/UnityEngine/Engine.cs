// A plain stand-in for the Unity engine: time, input, randomness, logging, levels and resources,
// all set or registered by the host.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime = 0.02f;
    }

    /// <summary>Buttons and axes the host holds; a button is down in the first frame it is held.</summary>
    public static class Input
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly HashSet<string> buttons = new HashSet<string>(), lastFrame = new HashSet<string>();

        public static float GetAxis(string name)
        {
            float value;
            return axes.TryGetValue(name, out value) ? value : 0f;
        }

        public static bool GetButton(string name)
        {
            return buttons.Contains(name);
        }

        public static bool GetButtonDown(string name)
        {
            return buttons.Contains(name) && !lastFrame.Contains(name);
        }

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        public static void SetButton(string name, bool held)
        {
            if (held) buttons.Add(name);
            else buttons.Remove(name);
        }

        internal static void EndFrame()
        {
            lastFrame.Clear();
            lastFrame.UnionWith(buttons);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float RandomRange(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    /// <summary>Prints to standard output; lines are not drawn.</summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    public static class Application
    {
        /// <summary>The levels by index, each the host's code that builds it.</summary>
        public static readonly List<Action> levels = new List<Action>();

        public static int loadedLevel { get; internal set; }

        /// <summary>The scene is destroyed and the level built at the end of the frame.</summary>
        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= levels.Count)
            {
                Debug.LogError("No level " + index + " is registered.");
                return;
            }
            Scene.levelToLoad = index;
        }
    }

    /// <summary>Prefabs the host registers by name, and text files in Resources/ beside the program.</summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Prefab> prefabs = new Dictionary<string, Prefab>();

        public static void AddPrefab(string name, Action<GameObject> build)
        {
            prefabs[name] = new Prefab { name = name, build = build };
        }

        public static Object Load(string path)
        {
            Prefab prefab;
            if (prefabs.TryGetValue(path, out prefab))
            {
                return prefab;
            }
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
        }
    }

    /// <summary>What Instantiate builds: the host's code that adds a prefab's components to a new object.</summary>
    internal class Prefab : Object
    {
        internal Action<GameObject> build;
    }

    public class TextAsset : Object
    {
        public string text;
    }
}
