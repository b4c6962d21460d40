// Stand-in for the Unity engine's smaller types that the scripts call: components, Color, Debug,
// WaitForSeconds, Time, Random, inspector attributes, Application and PlayerPrefs. PlayerPrefs keeps
// ints and strings in the text file named by PLAYERPREFS_FILE (default playerprefs.prefs here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component { }
    public class Collider : Component { }
    public class Animator : Behaviour { }
    public class Material : Object { }
    public class AudioClip : Object { }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Plays nothing, unlike Unity; it writes the clip's name to Engine.Out.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => Engine.Say("sound " + clip?.name);
    }

    public class Light : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f);
        public float intensity = 1f;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }

        public static Color Lerp(Color from, Color to, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t,
                from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }

        public override string ToString() => FormattableString.Invariant($"RGBA({r:F2}, {g:F2}, {b:F2}, {a:F2})");
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        /// <summary>
        /// timeScale is stored but never read. deltaTime stays 0.02 every frame, while Unity's is
        /// scaled and varies from frame to frame.
        /// </summary>
        public static float timeScale = 1f;
        public static float deltaTime => Engine.FrameTime;
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => source.Next(minInclusive, maxExclusive);
    }

    public class PropertyAttribute : Attribute { }
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }

    public static class Application
    {
        public static string version = "";
        public static string identifier = "";

        public static void OpenURL(string url) => Engine.Say("open " + url);

        /// <summary>
        /// Closes nothing here; it only sets QuitRequested, which stops Engine.Wait.
        /// </summary>
        public static void Quit()
        {
            Engine.Say("quit");
            Engine.QuitRequested = true;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.prefs";

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath).Select(l => l.Split('\t', 3)))
                        values[line[0]] = line[1] == "int" ? int.Parse(line[2]) : line[2];
                return values;
            }
        }

        internal static void Reload() => values = null;

        static void Save() =>
            File.WriteAllLines(FilePath, Values.Select(v => v.Key + (v.Value is int ? "\tint\t" : "\tstring\t") + v.Value));

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;

        public static string GetString(string key, string defaultValue = "") =>
            Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;

        /// <summary>
        /// Each set writes the whole file at once; Unity writes PlayerPrefs to disk on Save or on
        /// quitting.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }

        public static void SetString(string key, string value) { Values[key] = value; Save(); }

        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
    }
}
