// Stand-in of the Unity engine (not Unity): its value types and static services, plain and without
// a device. The host sets Input's axes, keys and touches; PlayerPrefs keeps ints and strings in a
// plain file in the working folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Quaternion
    {
        /// <summary>
        /// All components are zero here, unlike Unity's identity, whose w is 1.
        /// </summary>
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public static class Random
    {
        private static System.Random generator = new System.Random();
        public static void InitState(int seed) { generator = new System.Random(seed); }
        public static int Range(int min, int max) { return generator.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
        public static float time;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public enum KeyCode { Return, KeypadEnter }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>The device: the host sets the axes, the keys held and the touches.</summary>
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly List<Touch> touches = new List<Touch>();

        /// <summary>
        /// An axis that was never set gives 0, unlike Unity, which throws for an axis that is not
        /// set up.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        /// <summary>
        /// A name that is not a KeyCode member gives false, unlike Unity, which throws for an
        /// unknown key name.
        /// </summary>
        public static bool GetKey(string name) { return Enum.TryParse(name, true, out KeyCode key) && keys.Contains(key); }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    /// <summary>Scenes are not written: LoadLevel records and logs the scene asked for.</summary>
    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName;

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            Debug.Log("LoadLevel " + index);
        }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Debug.Log("LoadLevel " + name);
        }
    }

    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, object> prefs;

        private static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (File.Exists(FileName))
                    foreach (string line in File.ReadAllLines(FileName))
                    {
                        string[] p = line.Split('\t');
                        prefs[p[0]] = p[1] == "i" ? int.Parse(p[2]) : (object)p[2];
                    }
                return prefs;
            }
        }

        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static int GetInt(string key) { return Prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static string GetString(string key) { return Prefs.TryGetValue(key, out object v) && v is string s ? s : ""; }
        /// <summary>
        /// Changes reach the file only through Save, unlike Unity, which also writes them when the
        /// application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Prefs[key] = value; }
        public static void SetString(string key, string value) { Prefs[key] = value; }
        public static void DeleteAll() { prefs = new Dictionary<string, object>(); }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> p in Prefs) lines.Add(p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value);
            File.WriteAllLines(FileName, lines);
        }
    }
}
