// Stand-in for the Unity engine: the frame loop and the engine's global services that the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The player loop: every object of the scene, and the frames that run their scripts.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(IEnumerator routine, float due)> waiting = new List<(IEnumerator, float)>();

        // Holds the key down for the next frame only.
        public static void press(KeyCode key)
        {
            Input.down.Add(key);
        }

        public static void run(int frames)
        {
            for (var frame = 0; frame < frames; frame++)
            {
                Time.time += Time.deltaTime;
                var behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.components)
                    .OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
                foreach (var behaviour in behaviours)
                {
                    if (started.Add(behaviour))
                    {
                        call(behaviour, "Start");
                    }
                    call(behaviour, "Update");
                }
                foreach (var wait in waiting.Where(w => w.due <= Time.time).ToList())
                {
                    waiting.Remove(wait);
                    resume(wait.routine);
                }
                Input.down.Clear();
            }
        }

        internal static void resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                var wait = routine.Current as WaitForSeconds;
                waiting.Add((routine, Time.time + (wait == null ? 0 : wait.seconds)));
            }
        }

        // Start and Update are private in the scripts, so they are found by name.
        static void call(MonoBehaviour behaviour, string name)
        {
            var method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, null);
        }

        // Empties the scene and the global state, as a fresh start of the player does.
        public static void reset()
        {
            objects.Clear();
            started.Clear();
            waiting.Clear();
            Input.down.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            AudioListener.pause = false;
            Application.loadedLevel = -1;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get; internal set; }
        // One frame of 1/60 s, in scaled time.
        public static float deltaTime { get { return timeScale / 60f; } }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }
    }

    public static class AudioListener
    {
        public static bool pause;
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
        // Build index of the scene loaded last; -1 before any.
        public static int loadedLevel = -1;

        // The other scenes are not in this project, so loading one only records and logs it.
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            Debug.Log("LoadLevel " + index);
        }
    }

    // Kept as "key=value" lines in a plain text file, read and written on every call.
    public static class PlayerPrefs
    {
        public static string file = "playerprefs.txt";

        static Dictionary<string, int> load()
        {
            var prefs = new Dictionary<string, int>();
            if (File.Exists(file))
            {
                foreach (var line in File.ReadAllLines(file))
                {
                    var parts = line.Split('=');
                    prefs[parts[0].Trim()] = int.Parse(parts[1]);
                }
            }
            return prefs;
        }

        public static bool HasKey(string key)
        {
            return load().ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            int value;
            return load().TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            var prefs = load();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    // The type alone: the script declares a field of it and never uses it.
    public class AsyncOperation
    {
    }
}

namespace UnityEngine.SceneManagement
{
    // Empty: the script imports this namespace and uses nothing from it.
    public static class SceneManager
    {
    }
}
