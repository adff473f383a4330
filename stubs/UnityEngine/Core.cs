// Stand-in for the engine's services: Time (simulated, 1/60 s a frame), Input (touches and keys the
// host feeds), Screen (1080x1920), Application, QualitySettings, Debug (to standard error),
// PlayerPrefs (a file under Application.persistentDataPath) and Resources (files beside the program).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        static double scaled, unscaled, levelStart, fixedTimeValue;

        public static float timeScale = 1f;
        public static float fixedDeltaTime = 1f / 60f;
        public static float maximumDeltaTime = 1f / 3f;
        public static int frameCount { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Returns deltaTime unchanged in this stub, whereas Unity smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float time { get { return (float)scaled; } }
        public static double timeAsDouble { get { return scaled; } }
        public static float unscaledTime { get { return (float)unscaled; } }
        /// <summary>
        /// Follows the simulated unscaled clock, which Advance moves, whereas Unity reports real
        /// time since startup.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)unscaled; } }
        public static float timeSinceLevelLoad { get { return (float)(scaled - levelStart); } }
        public static float fixedTime { get { return (float)fixedTimeValue; } }

        internal static double realtime { get { return unscaled; } }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            // maximumDeltaTime is ignored here, so a large dt is not clamped as Unity clamps
            // deltaTime.
            deltaTime = dt * timeScale;
            scaled += deltaTime;
            unscaled += dt;
            // fixedTime equals scaled time after every frame, whereas Unity steps it in
            // fixedDeltaTime increments.
            fixedTimeValue = scaled;
        }

        internal static void SceneLoaded() { levelStart = scaled; }

        internal static void Reset()
        {
            scaled = unscaled = levelStart = fixedTimeValue = 0;
            frameCount = 0;
            deltaTime = unscaledDeltaTime = 0f;
            timeScale = 1f;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, Menu, Home, UpArrow, DownArrow, LeftArrow, RightArrow,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, Mouse0, Mouse1
    }

    public static class Input
    {
        static bool held, wasHeld;
        static Vector2 touchPosition, lastPosition;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static TouchPhase phase;

        /// <summary>Host side: a finger down (or moved) at a screen pixel, held until ReleaseTouch.</summary>
        public static void SetTouch(Vector2 position) { held = true; touchPosition = position; }

        public static void ReleaseTouch() { held = false; }

        /// <summary>Host side: the key counts as held and pressed for the next frame only.</summary>
        public static void PressKey(KeyCode key) { keys.Add(key); }

        internal static void BeginFrame()
        {
            // Once released, touchCount is 0, so this stub never reports Ended or Canceled,
            // whereas Unity gives a touch an Ended phase on its last frame.
            if (held) phase = !wasHeld ? TouchPhase.Began : touchPosition != lastPosition ? TouchPhase.Moved : TouchPhase.Stationary;
        }

        internal static void EndFrame()
        {
            keys.Clear();
            wasHeld = held;
            lastPosition = touchPosition;
        }

        internal static void Reset() { held = wasHeld = false; keys.Clear(); }

        public static int touchCount { get { return held ? 1 : 0; } }

        public static bool touchSupported { get { return true; } }

        public static bool multiTouchEnabled = false;

        public static Touch GetTouch(int index)
        {
            if (!held || index != 0) throw new ArgumentException("Index out of bounds.");
            return new Touch { fingerId = 0, position = touchPosition, deltaPosition = touchPosition - lastPosition, phase = phase, tapCount = 1 };
        }

        /// <summary>
        /// A key counts as held only on the frame it was pressed, whereas Unity's GetKey stays true
        /// for as long as the key is down.
        /// </summary>
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

        /// <summary>
        /// Always false in this stub, whereas Unity returns true on the frame a key is released.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) { return false; }

        public static Vector3 mousePosition { get { return touchPosition; } }

        public static bool GetMouseButton(int button) { return button == 0 && held; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }

        public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed values, whereas Unity reports the real display's size and density.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
        public static float dpi { get { return 420f; } }
        public static int sleepTimeout = SleepTimeout.SystemSetting;
        public static bool fullScreen = true;
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
        public static int antiAliasing = 0;
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer, WindowsEditor, OSXEditor }

    public static class Application
    {
        static string dataPath;

        public static int targetFrameRate = -1;
        public static bool runInBackground = false;
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return false; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static string version { get { return "1.0"; } }
        public static string identifier { get { return "game"; } }

        /// <summary>Set when the game calls Quit; the host ends on it.</summary>
        public static bool QuitRequested { get; private set; }

        /// <summary>The folder of saved data: GAME_DATA_PATH when set, else a folder under the user's local data.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                {
                    dataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                    if (string.IsNullOrEmpty(dataPath))
                        dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
                }
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set { dataPath = value; }
        }

        /// <summary>From LANG (e.g. ko_KR.UTF-8 gives Korean); English when it is unset or C.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                string code = lang.Split('.')[0];
                if (code == "" || code == "C" || code == "POSIX") return SystemLanguage.English;
                string two = code.Split('_')[0].ToLowerInvariant();
                switch (two)
                {
                    case "en": return SystemLanguage.English;
                    case "ko": return SystemLanguage.Korean;
                    case "ja": return SystemLanguage.Japanese;
                    case "zh":
                        return code.EndsWith("TW") || code.EndsWith("HK") ? SystemLanguage.ChineseTraditional
                            : code.EndsWith("CN") || code.EndsWith("SG") ? SystemLanguage.ChineseSimplified : SystemLanguage.Chinese;
                    case "es": return SystemLanguage.Spanish;
                    case "pt": return SystemLanguage.Portuguese;
                    case "ru": return SystemLanguage.Russian;
                    case "it": return SystemLanguage.Italian;
                    case "de": return SystemLanguage.German;
                    case "fr": return SystemLanguage.French;
                    case "id": return SystemLanguage.Indonesian;
                    case "th": return SystemLanguage.Thai;
                    case "ar": return SystemLanguage.Arabic;
                    case "vi": return SystemLanguage.Vietnamese;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>
        /// Only sets the flag, whereas Unity ends the player.
        /// </summary>
        public static void Quit() { QuitRequested = true; }

        /// <summary>Host side: a new start of the program clears the quit request.</summary>
        public static void ClearQuit() { QuitRequested = false; }

        /// <summary>Addresses the game asked to open; nothing is opened.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();

        /// <summary>
        /// Only records the address, whereas Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { OpenedUrls.Add(url); }
    }

    public static class Debug
    {
        /// <summary>Set false to keep the log quiet (the host's interactive screen).</summary>
        public static bool Enabled = true;

        static void Write(string level, object message)
        {
            if (Enabled) Console.Error.WriteLine(level + message);
        }

        public static void Log(object message) { Write("", message); }
        public static void LogFormat(string format, params object[] args) { Write("", string.Format(format, args)); }
        public static void LogWarning(object message) { Write("warning: ", message); }
        public static void LogError(object message) { Write("error: ", message); }
        public static void LogErrorFormat(string format, params object[] args) { Write("error: ", string.Format(format, args)); }
        public static void LogException(Exception e) { Write("exception: ", e); }
        public static void Assert(bool condition) { if (!condition) Write("assert: ", "failed"); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null) Reload();
                return values;
            }
        }

        /// <summary>Reads the stored file again, as a new start of the program does.</summary>
        public static void Reload()
        {
            values = new Dictionary<string, JsonElement>();
            if (!File.Exists(FilePath)) return;
            values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath));
        }

        static void Set<T>(string key, T value) { Values[key] = JsonSerializer.SerializeToElement(value); }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, (double)value); }
        public static void SetString(string key, string value) { Set(key, value); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static string GetString(string key) { return GetString(key, ""); }

        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int v) ? v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? (float)e.GetDouble() : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            // Only this call writes the file, whereas Unity also writes prefs when the application
            // quits.
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true }));
        }

        /// <summary>Every stored key and value, as the host's prefs command prints them.</summary>
        public static IEnumerable<KeyValuePair<string, string>> All()
        {
            return Values.OrderBy(kv => kv.Key, StringComparer.Ordinal).Select(kv => new KeyValuePair<string, string>(kv.Key, kv.Value.ToString()));
        }
    }

    public static class Resources
    {
        static readonly string[] textExtensions = { ".txt", ".csv", ".json", ".bytes", ".tsv", ".xml" };

        static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        /// <summary>A text file under Resources/ beside the program gives a TextAsset; any other asset is a blank placeholder named by its path.</summary>
        public static Object Load(string path) { return Load(path, null); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type type)
        {
            foreach (string ext in textExtensions)
            {
                string file = Path.Combine(Folder, path + ext);
                if (File.Exists(file) && (type == null || type == typeof(TextAsset) || type == typeof(Object)))
                    return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            if (type == null) type = path.StartsWith("Audio/") ? typeof(AudioClip) : typeof(Object);
            // A prefab or component asked for by type gives null, whereas Unity loads the asset
            // stored at that path.
            if (typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject)) return null;
            // A missing non-text asset still gives a blank object, whereas Unity returns null for
            // a path with no asset.
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = path;
            return o;
        }
    }

    public class TextAsset : Object
    {
        readonly string content;

        public TextAsset() : this("") { }

        public TextAsset(string text) { content = text; }

        public string text { get { return content; } }

        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(content); } }
    }

    public class Sprite : Object
    {
        public Rect rect = new Rect(0f, 0f, 100f, 100f);
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public float pitch = 1f;
        public bool mute;
        public bool playOnAwake = true;
        [NonSerialized] bool playing;

        /// <summary>Every clip this source started, in order (the host and tests read what was played).</summary>
        [NonSerialized] public readonly List<string> Played = new List<string>();

        /// <summary>The volume each clip in Played started at.</summary>
        [NonSerialized] public readonly List<float> Volumes = new List<float>();

        /// <summary>
        /// Stays true until Stop or Pause, whereas Unity turns it false when a non-looping clip
        /// ends.
        /// </summary>
        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            playing = true;
            Played.Add(clip == null ? "" : clip.name);
            Volumes.Add(volume);
        }

        public void Stop() { playing = false; }

        public void Pause() { playing = false; }

        public void PlayOneShot(AudioClip shot) { PlayOneShot(shot, 1f); }

        public void PlayOneShot(AudioClip shot, float volumeScale)
        {
            Played.Add(shot == null ? "" : shot.name);
            Volumes.Add(volume * volumeScale);
        }
    }
}
