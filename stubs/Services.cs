// Stand-in for the engine's services: PlayerPrefs, Input, Debug, Application, Resources, the phone's Java bridge and RequireComponent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Keeps its values in the file Host.PrefsFile, so progress carries to the next run.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(Host.PrefsFile))
                        foreach (string[] pair in File.ReadAllLines(Host.PrefsFile).Select(l => l.Split('\t')))
                            values[pair[0]] = pair[1];
                }
                return values;
            }
        }

        static void Set(string key, IFormattable value)
        {
            Values[key] = value.ToString(null, CultureInfo.InvariantCulture);
            File.WriteAllLines(Host.PrefsFile, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : 0;
        public static float GetFloat(string key) => Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            File.Delete(Host.PrefsFile);
        }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Host.keys.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Log.Add(message?.ToString());
        /// <summary>
        /// Draws nothing, unlike Unity, where the ray shows in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        public static string bundleIdentifier = "com.Company.ProductName";
        public static string companyName = "DefaultCompany";
        /// <summary>
        /// Quit and OpenURL only record the request in Host; Unity ends the player or opens the
        /// link.
        /// </summary>
        public static void Quit() => Host.QuitAsked = true;
        public static void OpenURL(string url) => Host.URLsOpened.Add(url);
    }

    public static class Resources
    {
        /// <summary>Prefabs are art and are not shipped: a blank placeholder named after the path, outside the world.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            // Unity returns null when no asset lies at the path; this stub loads nothing and
            // always returns a new object, whatever type is asked for.
            var placeholder = new GameObject(path);
            Host.objects.Remove(placeholder);
            return placeholder;
        }
    }

    /// <summary>Stands in for a Java object on the phone: it keeps the calls made on it.</summary>
    public class AndroidJavaObject
    {
        public readonly string className;
        public readonly object[] args;
        public readonly List<(string method, object[] args)> calls = new List<(string, object[])>();

        public AndroidJavaObject(string className, params object[] args) { this.className = className; this.args = args; }

        public void Call(string methodName, params object[] args) => calls.Add((methodName, args));
        public T Call<T>(string methodName, params object[] args) { Call(methodName, args); return this is T self ? self : default; }
        public T GetStatic<T>(string fieldName) => (T)(typeof(T) == typeof(string) ? fieldName : (object)Host.Activity);
        public T CallStatic<T>(string methodName, params object[] args) { Call(methodName, args); return (T)(object)new AndroidJavaObject(methodName, args); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The argument is ignored; in Unity, adding the component also adds the required one.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }
}
