// Stand-in for Unity's static services (Time, Application, Resources, PlayerPrefs, Input, Screen, GUI, Debug,
// Physics) and its plain components and assets. Time runs in fixed simulated steps; PlayerPrefs are kept in a
// file under Application.persistentDataPath; Physics only casts rays against BoxColliders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float step = 0.02f;
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        /// <summary>
        /// Every call moves the clock by the fixed step, unlike Unity, where deltaTime is the
        /// measured length of the frame; realtimeSinceStartup also grows by the step here rather
        /// than by wall-clock time.
        /// </summary>
        internal static void Advance()
        {
            unscaledDeltaTime = step;
            deltaTime = step * timeScale;
            time += deltaTime;
            realtimeSinceStartup += step;
        }
        internal static void Reset() { timeScale = 1f; deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0f; }
    }

    public class AsyncOperation
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static bool quitRequested { get; internal set; }
        public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");
        // The load takes effect at the end of the frame.
        public static void LoadLevel(string name) { Engine.pendingScene = name; }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.loading = new AsyncOperation { scene = name }; }
        /// <summary>
        /// Only sets quitRequested, while Unity's Quit closes the running player.
        /// </summary>
        public static void Quit() { quitRequested = true; }
        internal static void Reset() { loadedLevelName = ""; quitRequested = false; }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    // Reads the project's Resources folders (copied beside the build): a prefab is <path>.json in the stand-in's
    // plain form, a text file <path>.txt, a texture <path>.png (its pixels are not read); what the project does
    // not hold gives null.
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        internal static void Reset() { loaded.Clear(); }

        public static Object Load(string path)
        {
            if (path == null) return null;
            if (loaded.TryGetValue(path, out Object found)) return found;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            Object result = null;
            if (File.Exists(file + ".json")) result = Prefab.Read(File.ReadAllText(file + ".json"), path);
            else if (File.Exists(file + ".txt")) result = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ".txt") };
            else if (File.Exists(file + ".png")) result = new Texture { name = Path.GetFileName(path) };
            return loaded[path] = result;
        }
        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
        static Dictionary<string, object> Prefs { get { return prefs ?? (prefs = ReadFile()); } }

        static Dictionary<string, object> ReadFile()
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return d;
            foreach (JsonProperty p in JsonDocument.Parse(File.ReadAllText(FilePath)).RootElement.EnumerateObject())
            {
                JsonElement v = p.Value;
                d[p.Name] = v.ValueKind == JsonValueKind.String ? v.GetString() : v.TryGetInt32(out int i) ? (object)i : v.GetSingle();
            }
            return d;
        }
        // Read the file again, as a restarted game would.
        internal static void Reload() { prefs = null; }

        /// <summary>
        /// Every change is written to the file at once, while Unity writes PlayerPrefs on Save or
        /// when the application quits.
        /// </summary>
        static void Set(string key, object value) { Prefs[key] = value; Save(); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Prefs.TryGetValue(key, out object v) && !(v is string) ? Convert.ToSingle(v, CultureInfo.InvariantCulture) : defaultValue;
        }
        public static string GetString(string key, string defaultValue = "") { return Prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
        }
    }

    public enum KeyCode { None, C, V, Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        /// <summary>
        /// The fullscreen argument is ignored here; Unity applies it along with the size.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public static class GUI
    {
        public static int depth;
        public static Color color = Color.white;
        /// <summary>
        /// Draws nothing, unlike Unity, which draws the texture in the given rectangle.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image) { }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class StaticBatchingUtility
    {
        /// <summary>
        /// Does nothing here; Unity combines the static meshes under the root for batching.
        /// </summary>
        public static void Combine(GameObject staticBatchRoot) { }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        // Casts against the scene's active BoxColliders as axis-aligned world boxes on the layers of layerMask.
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            Vector3 d = direction.normalized;
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (BoxCollider box in Engine.FindAll(typeof(BoxCollider)).Cast<BoxCollider>())
            {
                if (!box.enabled || (layerMask & 1 << box.gameObject.layer) == 0) continue;
                // The box's rotation is dropped, so a rotated box is tested as its unrotated
                // extent, unlike Unity, which casts against the oriented box.
                Vector3 c = box.transform.TransformPoint(box.center), half = Vector3.Scale(box.size, box.transform.lossyScale) / 2f;
                float near = 0f, far = maxDistance;
                float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z }, lo = { c.x - Math.Abs(half.x), c.y - Math.Abs(half.y), c.z - Math.Abs(half.z) }, hi = { c.x + Math.Abs(half.x), c.y + Math.Abs(half.y), c.z + Math.Abs(half.z) };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(dir[i]) < 1e-6f) { if (o[i] < lo[i] || o[i] > hi[i]) near = far + 1f; continue; }
                    float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                // A ray that starts inside a box hits it at distance zero, with the point at the
                // origin, while Unity reports no hit for a collider that holds the ray's origin.
                if (near <= far) hits.Add(new RaycastHit { collider = box, point = origin + d * near });
            }
            return hits.ToArray();
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Texture : Object { }
    public class Sprite : Object { }
    public class Mesh : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            textures = new Dictionary<string, Texture>(source.textures);
            colors = new Dictionary<string, Color>(source.colors);
        }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetColor(string name, Color value) { colors[name] = value; }
        public Color GetColor(string name) { return colors.TryGetValue(name, out Color c) ? c : Color.white; }
        public void SetTexture(string name, Texture value) { textures[name] = value; }
        public Texture GetTexture(string name) { return textures.TryGetValue(name, out Texture t) ? t : null; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = new Material[0];
        bool ownMaterial;
        public Material sharedMaterial { get { return sharedMaterials.FirstOrDefault(); } set { sharedMaterials = new[] { value }; } }
        // The first read makes a copy of the material for this renderer alone, as in Unity.
        public Material material
        {
            get
            {
                if (!ownMaterial && sharedMaterial != null) { ownMaterial = true; sharedMaterials[0] = new Material(sharedMaterial); }
                return sharedMaterial;
            }
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name; }
    }

    // Keeps the current state's name and the speed; there are no clips to play.
    public class Animator : Behaviour
    {
        public float speed = 1f;
        public string state = "";
        public void Play(string stateName) { state = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
        public void CrossFade(string stateName, float transitionDuration) { state = stateName; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

    // A clip plays for clipLength seconds of scaled time, then isPlaying turns false.
    public class Animation : Behaviour
    {
        public WrapMode wrapMode;
        public float clipLength = 1f;
        public string clip = "";
        float endTime = -1f;
        public bool isPlaying { get { return Time.time < endTime; } }
        public void CrossFade(string animation) { clip = animation; endTime = Time.time + clipLength; }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
}
