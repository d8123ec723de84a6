// Stand-in for the game engine's audio, animation, saved settings, resources, rendering settings
// and device: they record what they are told and draw nothing. Only what the scripts of src/ call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f, pitch = 1f;
        /// <summary>Every clip played through PlayOneShot, in order (the host reads it).</summary>
        public List<AudioClip> played { get; } = new List<AudioClip>();
        /// <summary>
        /// This stub only records the clip in played and makes no sound, unlike Unity, which plays
        /// it.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        /// <summary>
        /// This stub creates a state for any name, unlike Unity, where a name with no clip gives
        /// null. Play here always returns true, and CrossFade switches at once.
        /// </summary>
        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState { name = name };
        public bool Play(string animation) { playing = this[animation].name; return true; }
        public void CrossFade(string animation) => Play(animation);
        public void CrossFade(string animation, float fadeLength) => Play(animation);
        public bool IsPlaying(string name) => playing == name;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public string playing { get; private set; }
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void Play(string stateName) => playing = stateName;
    }

    public class LineRenderer : Component { }

    public class Sprite : Object { }

    public class Shader : Object
    {
        /// <summary>A device fact the host sets.</summary>
        public bool isSupported = true;
    }

    public class Material : Object
    {
        public Material(Shader shader) { name = shader?.name; }
    }

    public enum ColorSpace { Gamma = 0, Linear = 1 }

    public static class QualitySettings
    {
        public static ColorSpace activeColorSpace { get; set; }
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects { get; set; } = true;
    }

    /// <summary>The device's vibration: each call is counted, as the device has none here.</summary>
    public static class Handheld
    {
        public static int vibrations { get; internal set; }
        public static void Vibrate() => vibrations++;
    }

    /// <summary>
    /// A path with no registered prefab gives a blank placeholder in this stub, unlike Unity, where
    /// Resources.Load returns null.
    /// </summary>
    public static class Resources
    {
        /// <summary>The prefab that the host registered under the path, else a blank placeholder named after it.</summary>
        public static Object Load(string path) => Engine.ResourcePrefabs.TryGetValue(path, out GameObject prefab) ? prefab : Engine.Prefab(path);
    }

    /// <summary>Saved settings, kept in a plain text file (PLAYERPREFS_PATH, else playerprefs.txt).</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt";

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string[] p in File.ReadAllLines(FilePath).Select(l => l.Split('\t', 3)).Where(p => p.Length == 3))
                        values[p[1]] = p[0] == "int" ? int.Parse(p[2], CultureInfo.InvariantCulture)
                            : p[0] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
                return values;
            }
        }

        public static void Save() => File.WriteAllLines(FilePath, Values.Select(p =>
            (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));

        /// <summary>
        /// Every Set writes the whole file at once in this stub, unlike Unity, which writes
        /// PlayerPrefs on Save or on quit.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }
        static T Get<T>(string key, T defaultValue) => Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteAll() { Values.Clear(); Save(); }
    }
}
