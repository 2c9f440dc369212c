// Stand-in for the Unity engine (UnityEngine): clock, screen, application, preferences, input, GUI,
// resources, cameras, renderers and physics. Plain stand-ins: no rendering, no physics world.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float timeScale = 1f;

        internal static void Reset() { time = 0; deltaTime = 0; timeScale = 1f; }

        internal static void Advance(float frame)
        {
            deltaTime = frame * timeScale;
            time += deltaTime;
        }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 600;
    }

    public enum RuntimePlatform
    {
        OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, OSXDashboardPlayer, WindowsWebPlayer,
        WindowsEditor, IPhonePlayer, Android, NaClPlayer, FlashPlayer, ChromePlayer
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum iPhoneNetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaWiFiNetwork }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
        public static bool isEditor;

        internal static void Reset()
        {
            loadedLevelName = "";
            platform = RuntimePlatform.Android;
            internetReachability = NetworkReachability.NotReachable;
            isEditor = false;
        }

        /// <summary>The load happens at the end of the current frame, through the builder the player registered.</summary>
        public static void LoadLevel(string name) => Engine.RequestLoad(name);
        public static void Quit() => Engine.quitRequested = true;
        public static void OpenURL(string url) => Engine.openedURLs.Add(url);
    }

    public static class iPhoneSettings
    {
        public static iPhoneNetworkReachability internetReachability =>
            Application.internetReachability == NetworkReachability.NotReachable ? iPhoneNetworkReachability.NotReachable
            : Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork
                ? iPhoneNetworkReachability.ReachableViaCarrierDataNetwork : iPhoneNetworkReachability.ReachableViaWiFiNetwork;
    }

    /// <summary>The licence server's stand-in: it always refuses.</summary>
    public static class iPhoneUtils
    {
        public static bool isApplicationGenuine => false;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Preferences live only in this static dictionary and nothing is written to disk, unlike
        /// Unity, which keeps PlayerPrefs across runs.
        /// </summary>
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static void SetInt(string key, int value) => prefs[key] = value;
        public static int GetInt(string key) => prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static string GetString(string key) => prefs.TryGetValue(key, out object v) && v is string s ? s : "";
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteKey(string key) => prefs.Remove(key);
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Debug
    {
        public static readonly List<string> messages = new List<string>();
        /// <summary>
        /// Messages are only appended to this list, with a null message stored as "Null". Unity
        /// writes them to the console and the log file.
        /// </summary>
        public static void Log(object message) => messages.Add(message?.ToString() ?? "Null");
    }

    public enum KeyCode
    {
        None, Escape, Return, Space, LeftShift, UpArrow, DownArrow, LeftArrow, RightArrow,
        A, D, Q, S, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    /// <summary>Input as the player gives it: keys pressed and released between frames, axes, buttons and touches.</summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(),
            up = new HashSet<KeyCode>(), releaseNext = new HashSet<KeyCode>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly HashSet<string> buttons = new HashSet<string>();
        private static Touch[] current = new Touch[0];

        internal static void Reset()
        {
            held.Clear(); down.Clear(); up.Clear(); releaseNext.Clear(); axes.Clear(); buttons.Clear();
            current = new Touch[0];
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            buttons.Clear();
            foreach (KeyCode k in releaseNext) { held.Remove(k); up.Add(k); }
            releaseNext.Clear();
        }

        /// <summary>The key goes down in the next frame and stays held until released.</summary>
        public static void PressKey(KeyCode key) { held.Add(key); down.Add(key); }
        /// <summary>The key comes up in the next frame.</summary>
        public static void ReleaseKey(KeyCode key) { held.Remove(key); up.Add(key); }
        /// <summary>Down in the next frame, up in the frame after.</summary>
        public static void TapKey(KeyCode key) { PressKey(key); releaseNext.Add(key); }
        public static void SetAxis(string axis, float value) => axes[axis] = value;
        public static void PressButton(string button) => buttons.Add(button);
        public static void SetTouches(params Touch[] touches) => current = touches;

        private static KeyCode Named(string name)
        {
            switch (name)
            {
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                case "space": return KeyCode.Space;
                case "escape": return KeyCode.Escape;
                case "return": return KeyCode.Return;
                // An unknown key name gives KeyCode.None here, so GetKeyDown and GetKeyUp report
                // false. Unity throws an ArgumentException instead.
                default: return Enum.TryParse(name, true, out KeyCode k) ? k : KeyCode.None;
            }
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetKeyDown(string name) => down.Contains(Named(name));
        public static bool GetKeyUp(string name) => up.Contains(Named(name));
        public static float GetAxis(string axis) => axes.TryGetValue(axis, out float v) ? v : 0f;
        public static bool GetButtonDown(string button) => buttons.Contains(button);
        public static int touchCount => current.Length;
        public static Touch[] touches => (Touch[])current.Clone();
        public static Touch GetTouch(int index) => current[index];
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class GUI
    {
        internal static readonly HashSet<string> pressed = new HashSet<string>();
        /// <summary>The player presses the button with this caption in the next frame's OnGUI.</summary>
        public static void Press(string caption) => pressed.Add(caption);
        /// <summary>
        /// The rect is ignored and nothing is drawn, and a caption in pressed is enough to return
        /// true. Unity lays the button out at that rect and returns true only when it is clicked.
        /// </summary>
        public static bool Button(Rect position, string text) => pressed.Contains(text);
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override Component CloneComponent()
        {
            var copy = (Renderer)base.CloneComponent();
            copy.material = new Material { mainTexture = material.mainTexture };
            return copy;
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public bool updateWhenOffscreen;
    }

    public class Collider : Component { }

    public struct RaycastHit
    {
        public Collider collider;
    }

    /// <summary>No collider geometry exists here, so a ray hits nothing.</summary>
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default;
            return false;
        }

        /// <summary>
        /// Empty in this stub. Unity stops the physics engine from reporting contacts between the
        /// two layers.
        /// </summary>
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        /// <summary>The player's part: what a path loads (a prefab, say).</summary>
        public static void Register(string path, Object asset) => registered[path] = asset;

        /// <summary>
        /// What the player registered under the path; else, for a texture in a folder (the art, which is not
        /// here), a blank placeholder; else null.
        /// </summary>
        public static Object Load(string path) =>
            registered.TryGetValue(path, out Object o) ? o : path.Contains("/") ? new Texture { name = path } : null;

        /// <summary>What the player registered, else a blank placeholder of the type asked for.</summary>
        public static Object Load(string path, Type type)
        {
            if (registered.TryGetValue(path, out Object o)) return o;
            // A path with nothing registered under it still yields a fresh instance of the type,
            // and the one-argument Load does the same for a path with a slash. Unity returns null
            // for an asset it cannot find.
            var blank = (Object)Activator.CreateInstance(type);
            blank.name = path;
            return blank;
        }
    }

    /// <summary>A sound; the clips are art, so each is a blank placeholder of a fixed length.</summary>
    public class AudioClip : Object
    {
        public float length = 2f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        private float endsAt = -1;

        public bool isPlaying => clip != null && Time.time < endsAt;
        public void Play() => endsAt = clip == null ? -1 : Time.time + clip.length;
        public void Stop() => endsAt = -1;
    }

    public class Camera : Behaviour
    {
        private static Camera _main;
        /// <summary>
        /// Settable here, and it returns just what was set. Unity's Camera.main is read-only and
        /// finds the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get => _main; set => _main = value; }
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;

        /// <summary>Perspective projection to pixels, origin at the bottom left, z the depth in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            if (Math.Abs(local.z) < 1e-6f) local.z = 1e-6f;
            float f = 1f / (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            float aspect = (float)Screen.width / Screen.height;
            float sx = local.x / local.z * f / aspect, sy = local.y / local.z * f;
            return new Vector3((sx + 1) / 2 * Screen.width, (sy + 1) / 2 * Screen.height, local.z);
        }
    }
}
