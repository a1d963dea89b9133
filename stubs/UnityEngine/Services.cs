// Stand-in for the Unity engine: saved settings, resources, input, ray casts, the web, sound,
// animation and the device. Nothing is drawn or heard; each keeps the state last asked of it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Kept in a plain file beside the running program, so they last from one run to the next.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        static readonly Dictionary<string, string> prefs = File.Exists(file)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new();

        public static int GetInt(string key, int defaultValue = 0) => Get(key, "i:", out var v) ? int.Parse(v) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, "f:", out var v) ? float.Parse(v) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, "s:", out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Set(key, "i:" + value);
        public static void SetFloat(string key, float value) => Set(key, "f:" + value);
        public static void SetString(string key, string value) => Set(key, "s:" + value);

        public static void DeleteAll()
        {
            prefs.Clear();
            Save();
        }

        static bool Get(string key, string type, out string value)
        {
            value = prefs.TryGetValue(key, out var stored) && stored.StartsWith(type) ? stored[2..] : null;
            return value != null;
        }

        static void Set(string key, string value)
        {
            prefs[key] = value;
            // Each change is written to disk at once, whereas Unity writes on PlayerPrefs.Save or
            // when the application quits.
            Save();
        }

        static void Save() => File.WriteAllText(file, JsonSerializer.Serialize(prefs));
    }

    /// <summary>Text files under Resources beside the program, or the prefabs that the host registered.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            if (Engine.assets.TryGetValue(path, out var asset)) return asset;
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
        }

        /// <summary>
        /// Does nothing, whereas Unity frees unreferenced assets and returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public class TextAsset : Object
    {
        public string text;
        public override string ToString() => text;
    }

    public class AudioClip : Object { }
    public class Texture : Object { }
    public class Sprite : Object { }
    public class Mesh : Object { }
    public class Material : Object { public Texture mainTexture; }
    public class Renderer : Component { public Material material; }
    public class Rigidbody : Component { }

    /// <summary>A clip plays until it is stopped.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Component
    {
        public string state;
        public void Play(string stateName) => state = stateName;
        public void Play(int stateNameHash) => state = stateNameHash.ToString();
        /// <summary>
        /// Only records the call, whereas Unity sets a controller parameter and plays no state by
        /// itself.
        /// </summary>
        public void SetBool(string name, bool value) => state = name + "=" + value;
        public void Rebind() => state = null;
    }

    public class Animation : Component
    {
        public string state;
        public void Play(string animation) => state = animation;
    }

    public enum KeyCode { None, A, Escape }

    public struct Touch { public int fingerId; }

    /// <summary>The keys and the tap of the current frame, as the host set them in Engine. This host
    /// has no touchscreen: a tap is a mouse click.</summary>
    public static class Input
    {
        public static Vector3 mousePosition => Engine.tap ?? Vector3.zero;
        public static bool GetKeyDown(KeyCode key) => Engine.key == key;
        public static bool GetKeyUp(KeyCode key) => Engine.lastKey == key;
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.tap != null;
        public static int touchCount => 0;
        public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
    }

    /// <summary>A box of size around the object's position.</summary>
    public class Collider : Component { public Vector3 size = Vector3.one; }

    /// <summary>Looks along +z; a screen point is a world point's x and y.</summary>
    public class Camera : Component
    {
        /// <summary>
        /// A camera with any tag serves, whereas Unity returns the first enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault();
        public Ray ScreenPointToRay(Vector3 pos) => new(new Vector3(pos.x, pos.y, transform.position.z), Vector3.forward);
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) => (this.origin, this.direction) = (origin, direction);
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        /// <summary>The nearest collider on the mask's layers that the ray, cast along +z, meets within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            foreach (var c in Object.FindObjectsOfType<Collider>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
            {
                Vector3 p = c.transform.position, half = c.size * 0.5f;
                // Unlike Unity, the ray's direction is never read: an origin at z 0 and a collider
                // at z 10 with depth 1 give a distance of 9.5.
                float distance = p.z - half.z - ray.origin.z;
                if (Math.Abs(ray.origin.x - p.x) <= half.x && Math.Abs(ray.origin.y - p.y) <= half.y && distance >= 0 && distance <= maxDistance
                    && (hitInfo.collider == null || distance < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = c, distance = distance };
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>A layer is made when it is first named.</summary>
    public static class LayerMask
    {
        static readonly List<string> layers = new() { "Default" };

        public static int NameToLayer(string layerName)
        {
            // Unity returns -1 for an unknown name instead of adding a layer.
            if (!layers.Contains(layerName)) layers.Add(layerName);
            return layers.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames) => layerNames.Sum(n => 1 << NameToLayer(n));
    }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier =>
            File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
        public static string deviceName => Environment.MachineName;
        public static string deviceModel => Environment.OSVersion.ToString();
        /// <summary>
        /// Fixed value, whereas Unity reports the kind of device it runs on.
        /// </summary>
        public static DeviceType deviceType => DeviceType.Desktop;
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new();
        public void AddField(string fieldName, string value) => fields.Add(new(fieldName, value));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
    }

    /// <summary>A real HTTP request, through the system proxy: a POST of the form, or a GET. It is done when made.</summary>
    public class WWW
    {
        public string text { get; } = "";
        public string error { get; }

        public WWW(string url, WWWForm form = null)
        {
            try
            {
                using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                // Blocks until the reply or the ten-second timeout, whereas Unity's WWW loads in
                // the background and is awaited through isDone or a coroutine.
                var response = (form == null ? client.GetAsync(url) : client.PostAsync(url, new FormUrlEncodedContent(form.fields))).Result;
                text = response.Content.ReadAsStringAsync().Result;
                if (!response.IsSuccessStatusCode) error = $"{(int)response.StatusCode} {response.ReasonPhrase}";
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }
    }
}

namespace UnityEngine.XR
{
    public static class InputTracking
    {
        /// <summary>There is no headset to recenter.</summary>
        public static void Recenter() { }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        /// <summary>
        /// A fixed instance, whereas Unity's is the scene's active EventSystem and can be null.
        /// </summary>
        public static EventSystem current { get; } = new();
        /// <summary>Nothing is drawn, so no UI lies under a tap; buttons are pressed by the host.</summary>
        public bool IsPointerOverGameObject(int pointerId) => false;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        event UnityAction listeners;
        public void AddListener(UnityAction call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }

    public class UnityEvent<T0>
    {
        event UnityAction<T0> listeners;
        public void AddListener(UnityAction<T0> call) => listeners += call;
        public void Invoke(T0 arg0) => listeners?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : MonoBehaviour { public string text; }

    public class Image : MonoBehaviour
    {
        public Color color = new(1, 1, 1, 1);
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new();
        public Image image => GetComponent<Image>();
    }

    public class Slider : MonoBehaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new();
        public float value
        {
            get => current;
            set
            {
                if (current == Mathf.Clamp01(value)) return;
                current = Mathf.Clamp01(value);
                onValueChanged.Invoke(current);
            }
        }
    }
}
