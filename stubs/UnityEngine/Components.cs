// Stand-in for the Unity engine's built-in components and assets (Animator, AudioSource,
// renderers, Camera, ParticleSystem, AudioClip, TextAsset), the editor attributes, and
// the static services (Debug, Application, Time, PlayerPrefs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public class AudioClip : Object { }
    public class TextAsset : Object
    {
        public TextAsset() { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; } = "";
    }

    /// <summary>Keeps the parameters set on it, so the host can read back what a script set.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        public void SetFloat(string name, float value) => parameters[name] = value;
    }

    /// <summary>Records each clip it played, in order, so the host can report the sounds.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public readonly List<AudioClip> played = new List<AudioClip>();
        /// <summary>The volume scale of the last one-shot played.</summary>
        public float lastVolumeScale;
        public void Play() { isPlaying = clip != null; if (clip != null) played.Add(clip); }
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip c, float volumeScale) { if (c != null) { played.Add(c); lastVolumeScale = volumeScale; } }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }
    public class SpriteRenderer : Renderer { }
    public class ParticleSystem : Component
    {
        public void Play() { }
    }
    public class Camera : Behaviour
    {
        /// <summary>The first camera tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
        /// <summary>Screen and world share units here: the ray starts at the point and looks into the scene.</summary>
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(new Vector3(pos.x, pos.y, transform.position.z), Vector3.forward);
    }

    /// <summary>The keys that InputMaster binds or a script reads.</summary>
    public enum KeyCode
    {
        Escape, Space, A, D, E, F, I, J, K, L, Q, R, S, W, X, UpArrow, DownArrow, F1, LeftShift, LeftControl,
    }

    /// <summary>The old input manager: the keys the host holds this frame.</summary>
    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static float GetAxis(string axis)
        {
            bool plus = axis == "Vertical" && (GetKey(KeyCode.W) || GetKey(KeyCode.UpArrow));
            bool minus = axis == "Vertical" && (GetKey(KeyCode.S) || GetKey(KeyCode.DownArrow));
            return (plus ? 1 : 0) - (minus ? 1 : 0);
        }
        public static bool GetButtonDown(string button) => button == "Jump" && GetKeyDown(KeyCode.Space);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; } = 0.02f;
        public static float fixedDeltaTime => deltaTime;
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        /// <summary>Where the log goes; the host may set it, and nothing is printed otherwise.</summary>
        public static Action<string> output;
        public static void Log(object message) => output?.Invoke(message?.ToString());
        public static void LogError(object message) => output?.Invoke("Error: " + message);
        public static void LogException(Exception e) => output?.Invoke("Exception: " + e);
    }

    public static class Application
    {
        public static string persistentDataPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Game");
        public static bool quitRequested { get; internal set; }
        public static void Quit() => quitRequested = true;
    }

    /// <summary>Kept in memory; Save writes them to a file under persistentDataPath, which the next start reads.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
                    }
                return values;
            }
        }

        internal static void Unload() => values = null;
        // The engine takes a null key as the empty key.
        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key ?? "", out var v) && int.TryParse(v, out int i) ? i : defaultValue;
        public static void SetInt(string key, int value) => Values[key ?? ""] = value.ToString();
        public static float GetFloat(string key, float defaultValue = 0f) =>
            Values.TryGetValue(key ?? "", out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
        public static void SetFloat(string key, float value) => Values[key ?? ""] = value.ToString("R", CultureInfo.InvariantCulture);
        public static string GetString(string key, string defaultValue = "") =>
            Values.TryGetValue(key ?? "", out var v) ? v : defaultValue;
        public static void SetString(string key, string value) => Values[key ?? ""] = value;
        public static void DeleteAll() => Values.Clear();
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            var lines = new List<string>();
            foreach (var kv in Values) lines.Add(Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value));
            File.WriteAllLines(FilePath, lines);
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute { public TextAreaAttribute(int minLines, int maxLines) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}
