// Stand-in for Unity's runtime services and plain components (Debug, Time, Application,
// QualitySettings, PlayerPrefs, Input, Resources, SceneManager, Camera, Animator, Collider, CanvasGroup,
// Sprite, SpriteAtlas, audio), written from the calls the game's scripts make; not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.Out.WriteLine(message); }
        public static void LogWarning(object message) { Console.Out.WriteLine(message); }
        public static void LogWarningFormat(string format, params object[] args) { Console.Out.WriteLine(format, args); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
        public static void LogErrorFormat(string format, params object[] args) { Console.Error.WriteLine(format, args); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        /// <summary>The folder in GAME_DATA_DIR, else ~/.tapgame; created on first use.</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".tapgame");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    /// <summary>Kept as key=value lines in playerprefs.txt in persistentDataPath, written at each Set.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        static Dictionary<string, int> Values
        {
            get
            {
                string path = FilePath;
                if (ints != null && loadedFrom == path) return ints;
                ints = new Dictionary<string, int>();
                loadedFrom = path;
                if (File.Exists(path))
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int eq = line.LastIndexOf('=');
                        if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) ints[line.Substring(0, eq)] = v;
                    }
                return ints;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }
        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
        }
        internal static void Forget() { ints = null; loadedFrom = null; }
    }

    /// <summary>No pointer: the start hands taps to the scripts directly.</summary>
    public static class Input
    {
        public static Vector3 mousePosition { get { return Vector3.zero; } }
    }

    public static class Resources
    {
        /// <summary>
        /// This always returns an empty array, where Unity would load the assets found under path.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }
    }

    public class Sprite : Object { }

    public class Camera : Behaviour
    {
        /// <summary>A plain projection: world (0,0) is the middle of the view, 10 units across.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / 10f + 0.5f, position.y / 10f + 0.5f, position.z);
        }
    }

    public class Animator : Behaviour
    {
        public string lastTrigger { get; private set; }
        /// <summary>
        /// The trigger name is only recorded. There is no state machine, so no animation state
        /// changes as it would in Unity.
        /// </summary>
        public void SetTrigger(string name) { lastTrigger = name; }
    }

    public class Collider : Component { }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop is called. In Unity it turns false on its own when a
        /// non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.LoadSceneAsync(sceneName); }
    }
}

namespace UnityEngine.U2D
{
    /// <summary>GetSprite(name) answers a blank sprite of that name (the same one each time).</summary>
    public class SpriteAtlas : Object
    {
        readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
        public Sprite GetSprite(string name)
        {
            if (name == null) return null;
            if (!sprites.TryGetValue(name, out Sprite s)) sprites[name] = s = new Sprite { name = name };
            return s;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        /// <summary>
        /// Any name is accepted and the answer is always true. Unity answers false for a parameter
        /// the mixer does not expose.
        /// </summary>
        public bool SetFloat(string name, float value) { floats[name] = value; return true; }
        public bool GetFloat(string name, out float value) { return floats.TryGetValue(name, out value); }
    }
}
