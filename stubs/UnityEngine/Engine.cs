// Stand-in for the Unity engine: time, input, settings and services, written from what src/ calls.
using System;
using System.Collections.Generic;
using Unity;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        // One frame is 0.02 s of game time, scaled.
        public static float deltaTime { get { return 0.02f * timeScale; } }
    }

    public enum KeyCode
    {
        A,
        D,
        S,
        W,
        Tab,
        Space,
        Escape,
        LeftShift,
        LeftArrow,
        RightArrow,
        DownArrow
    }

    public static class Input
    {
        static readonly Dictionary<string, KeyCode> names = new Dictionary<string, KeyCode>
        {
            { "left", KeyCode.LeftArrow }, { "right", KeyCode.RightArrow }, { "down", KeyCode.DownArrow }
        };

        public static bool GetKey(KeyCode key)
        {
            return Host.keys.Contains(key);
        }

        /// <summary>
        /// Only "left", "right" and "down" are known here; other names throw KeyNotFoundException,
        /// where Unity takes all its key names.
        /// </summary>
        public static bool GetKey(string name)
        {
            return GetKey(names[name]);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keys.Contains(key) && !Host.lastKeys.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return !Host.keys.Contains(key) && Host.lastKeys.Contains(key);
        }

        /// <summary>
        /// An unset axis reads 0 here, where Unity throws for an axis missing from the Input
        /// Manager.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            return Host.axes.TryGetValue(axisName, out float value) ? value : 0;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Kept for the run, in memory.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) && value is int i ? i : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) && value is float f ? f : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }
    }

    public static class Application
    {
        /// <summary>
        /// Only raises Host.quit; the run goes on, where Unity's player would close.
        /// </summary>
        public static void Quit()
        {
            Host.quit = true;
        }
    }

    public struct Resolution
    {
        public int width;
        public int height;
        public int refreshRate;
    }

    public static class Screen
    {
        // The monitor's modes, set by the host.
        public static Resolution[] resolutions = new Resolution[0];
        public static Resolution currentResolution;
        public static bool fullScreen = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            currentResolution = new Resolution { width = width, height = height };
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        static int level;

        public static int GetQualityLevel()
        {
            return level;
        }

        public static void SetQualityLevel(int index)
        {
            level = index;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)(random.Next() / (double)(int.MaxValue - 1)) * (max - min);
        }
    }

    public static class Resources
    {
        // The numbered materials' art is missing: each load answers a blank Material named after the path.
        public static Object Load(string path)
        {
            return new Material { name = path };
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadScene(Host.scenes[sceneBuildIndex]);
        }

        /// <summary>
        /// Loads at once: old objects are only marked destroyed and the builder runs now, where
        /// Unity loads in the next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject obj in Host.objects)
            {
                obj.destroyed = true;
            }
            active = new Scene { name = sceneName, buildIndex = Array.IndexOf(Host.scenes, sceneName) };
            if (Host.builders.TryGetValue(sceneName, out Action build))
            {
                build();
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}
