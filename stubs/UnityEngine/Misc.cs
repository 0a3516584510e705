// Stand-in for the Unity engine's services and state-only components (Debug, Application,
// PlayerPrefs, Camera, renderers, Sprite, TextMesh, ParticleSystem, CanvasGroup, attributes, the
// Android bridge): plain, only the members the game calls. Nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static int targetFrameRate;
        /// <summary>
        /// Only logs the address; unlike Unity, nothing is opened.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }

    /// <summary>Kept in the file at filePath, one "key=value" a line; loaded on first use after filePath is set.</summary>
    public static class PlayerPrefs
    {
        static string path = "prefs.txt";
        static Dictionary<string, string> values;

        /// <summary>
        /// Not a Unity member. Unity keeps PlayerPrefs in platform storage, but this stub keeps
        /// them in this text file. Setting it drops the loaded values, so the next read loads the
        /// new file.
        /// </summary>
        public static string filePath
        {
            get { return path; }
            set { path = value; values = null; }
        }

        internal static void Unload() { values = null; }

        static Dictionary<string, string> V
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(path))
                        foreach (var line in File.ReadAllLines(path))
                        {
                            int i = line.IndexOf('=');
                            if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
                        }
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return V.ContainsKey(key); }
        public static int GetInt(string key) { return V.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0; }
        public static string GetString(string key) { return V.TryGetValue(key, out var v) ? v : ""; }
        public static void SetInt(string key, int value) { V[key] = value.ToString(); }
        public static void SetString(string key, string value) { V[key] = value; }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var kv in V) lines.Add(kv.Key + "=" + kv.Value);
            File.WriteAllLines(path, lines);
        }
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;

        /// <summary>The first enabled camera in an active object.</summary>
        public static Camera main
        {
            get
            {
                // Unlike Unity, which takes an enabled camera tagged MainCamera, tags play no part
                // here.
                foreach (var go in Engine.objects)
                {
                    var c = go.GetComponent<Camera>();
                    if (c != null && c.isActiveAndEnabled) return c;
                }
                return null;
            }
        }
    }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];
        public Color startColor = Color.white, endColor = Color.white;
        public bool useWorldSpace = true;
        public int positionCount
        {
            get { return points.Length; }
            set { Array.Resize(ref points, value); }
        }
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Empty in this stub, so no particles are emitted, unlike Unity.
        /// </summary>
        public void Emit(int count) { }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool blocksRaycasts = true;
    }

    public class HideInInspector : Attribute { }

    public class SpaceAttribute : Attribute { }

    /// <summary>No Android player here: calls are only logged, so no licence ever comes back.</summary>
    public class AndroidJavaObject
    {
        string cls;
        public AndroidJavaObject(string className) { cls = className; }

        public void Call(string methodName, params object[] args) { Debug.Log("AndroidJava: " + cls + "." + methodName + "()"); }

        public T GetStatic<T>(string fieldName)
        {
            Debug.Log("AndroidJava: " + cls + "." + fieldName);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(cls + "." + fieldName) : default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
