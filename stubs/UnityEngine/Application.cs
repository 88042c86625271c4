// Stand-in for Unity's services: Application, Resources, PlayerPrefs, Input (fed by the host),
// Physics (box colliders only), Screen, Time, Debug, Handheld and the small types and enums they use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        static SystemLanguage? language;

        public static string loadedLevelName { get; internal set; } = "";
        static string dataPath;
        // A temporary folder until the host names one.
        public static string persistentDataPath { get => dataPath ??= Directory.CreateTempSubdirectory().FullName; internal set => dataPath = value; }
        /// <summary>
        /// Stored only: frames run at the deltaTime the host gives Player.Frame, while Unity caps
        /// the frame rate by this value.
        /// </summary>
        public static int targetFrameRate { get; set; } = -1;

        // From the current UI culture unless the host sets it.
        public static SystemLanguage systemLanguage
        {
            get => language ?? FromCulture(CultureInfo.CurrentUICulture);
            // Unity's systemLanguage has no setter and follows the device's language; here a set
            // value wins until ResetLanguage clears it.
            set => language = value;
        }

        internal static void ResetLanguage() => language = null;

        // SystemLanguage values 0 to 39 in order, by ISO 639-1 code.
        const string Codes = "af ar eu be bg ca zh cs da nl en et fo fi fr de el he hu is id it ja ko lv lt no pl pt ro ru sh sk sl es sv th tr uk vi";

        static SystemLanguage FromCulture(CultureInfo culture)
        {
            string code = culture.TwoLetterISOLanguageName;
            if (code == "iv") return SystemLanguage.English;
            if (code == "nb" || code == "nn") return SystemLanguage.Norwegian;
            if (code == "hr" || code == "sr" || code == "bs") return SystemLanguage.SerboCroatian;
            int i = Array.IndexOf(Codes.Split(' '), code);
            return i < 0 ? SystemLanguage.Unknown : (SystemLanguage)i;
        }

        public static void LoadLevel(string name) => Player.LoadLevel(name);
        /// <summary>
        /// Unity ends the application; this prints a line and the program runs on, without the
        /// PlayerPrefs save Unity makes on quit.
        /// </summary>
        public static void Quit() => Console.WriteLine("Application.Quit");
        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL " + url);
    }

    // Prefabs come from Player.Prefab, texts from Resources/<path>.txt beside the program, and other
    // assets are blank placeholders, one per path.
    public static class Resources
    {
        public static Object Load(string path) => Load(path, null);
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        /// <summary>
        /// Where Unity returns null for a path with no asset, only a TextAsset gives null here;
        /// other types, GameObject included, get a blank placeholder.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            if (type == null || type == typeof(Object)) return Player.LoadPrefab(path) ?? LoadText(path) ?? Placeholder(path, typeof(GameObject));
            if (type == typeof(GameObject)) return Player.LoadPrefab(path) ?? Placeholder(path, type);
            if (type == typeof(TextAsset)) return LoadText(path);
            return Placeholder(path, type);
        }

        public static void UnloadUnusedAssets() { }
        public static void UnloadAsset(Object assetToUnload) { }

        static string LastSegment(string path) => path.Substring(path.LastIndexOf('/') + 1);

        static TextAsset LoadText(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = LastSegment(path) } : null;
        }

        static Object Placeholder(string path, Type type)
        {
            string key = type.FullName + ":" + path;
            if (Player.assets.TryGetValue(key, out Object found)) return found;
            Player.assetMode++;
            try { found = type == typeof(GameObject) ? new GameObject(LastSegment(path)) : (Object)Activator.CreateInstance(type); }
            finally { Player.assetMode--; }
            found.name = LastSegment(path);
            return Player.assets[key] = found;
        }
    }

    // Kept as JSON in PlayerPrefs.json under Application.persistentDataPath, written on Save.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, string> Prefs => prefs ??= File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
            : new Dictionary<string, string>();

        internal static void Reload() => prefs = null;

        public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out string value) ? value : defaultValue;
        public static void SetString(string key, string value) => Prefs[key] = value;
        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
    }

    // Only what the host fed for the current frame (Player.Touch): touch 0 and the left button.
    public static class Input
    {
        internal static Touch? fed, current;
        internal static Vector2 lastPosition;
        static Vector3 mouse;

        public static Vector3 mousePosition => mouse;
        public static int touchCount => current.HasValue ? 1 : 0;
        /// <summary>
        /// Any index gives touch 0, where Unity gives the touch at that index; with no touch the
        /// empty Nullable throws.
        /// </summary>
        public static Touch GetTouch(int index) => current.Value;
        public static bool GetMouseButtonDown(int button) => button == 0 && current?.phase == TouchPhase.Began;
        public static bool GetMouseButtonUp(int button) => button == 0 && (current?.phase == TouchPhase.Ended || current?.phase == TouchPhase.Canceled);
        public static bool GetKey(KeyCode key) => false;

        internal static void BeginFrame()
        {
            current = fed;
            fed = null;
            if (current.HasValue) mouse = current.Value.position;
        }

        internal static void Clear(bool all)
        {
            current = fed = null;
            if (all) { mouse = Vector3.zero; lastPosition = Vector2.zero; }
        }
    }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public enum TouchPhase { Began, Moved, Ended, Canceled }

    public enum KeyCode { Escape = 27 }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        // The nearest enabled BoxCollider on an active scene object, as an axis-aligned box.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float distance = float.PositiveInfinity;
            bool hit = false;
            foreach (GameObject go in Player.scene)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (!(c is BoxCollider box) || !box.enabled) continue;
                    Vector3 scale = go.transform.lossyScale, center = go.transform.position + Vector3.Scale(scale, box.center), size = Vector3.Scale(scale, box.size);
                    float near = float.NegativeInfinity, far = float.PositiveInfinity;
                    for (int axis = 0; axis < 3; axis++)
                    {
                        float o = Axis(ray.origin, axis), d = Axis(ray.direction, axis), min = Axis(center, axis) - Math.Abs(Axis(size, axis)) / 2f, max = min + Math.Abs(Axis(size, axis));
                        if (d == 0f) { if (o < min || o > max) far = float.NegativeInfinity; continue; }
                        float t1 = (min - o) / d, t2 = (max - o) / d;
                        near = Math.Max(near, Math.Min(t1, t2));
                        far = Math.Min(far, Math.Max(t1, t2));
                    }
                    if (near > far || near < 0f || near >= distance) continue;
                    distance = near;
                    hit = true;
                    hitInfo = new RaycastHit { collider = box };
                }
            }
            return hit;
        }

        static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
    }

    public static class Screen
    {
        /// <summary>
        /// Set by the host, 1024 by 768 after Player.Reset; Unity's width and height are read-only
        /// and report the real window.
        /// </summary>
        public static int width { get; set; } = 1024;
        public static int height { get; set; } = 768;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; } = 1f / 30f;
        /// <summary>
        /// Unity lets scripts change the fixed step; here it stays 0.02.
        /// </summary>
        public static float fixedDeltaTime { get; } = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("Handheld.Vibrate");
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public enum TransparencySortMode { Default, Perspective, Orthographic }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
        ChineseTraditional, Unknown
    }
}
