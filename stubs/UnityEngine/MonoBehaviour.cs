// Stand-in for the Unity engine (UnityEngine): scripts and the calls the engine makes to them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal List<Engine.Routine> routines = new List<Engine.Routine>();
        internal List<Engine.Invocation> invokes = new List<Engine.Invocation>();

        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) =>
            invokes.Add(new Engine.Invocation { method = methodName, due = Time.time + time, repeat = -1 });

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            invokes.Add(new Engine.Invocation { method = methodName, due = Time.time + time, repeat = repeatRate });

        public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.method == methodName);

        public bool IsInvoking(string methodName) => invokes.Exists(i => i.method == methodName);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var r = new Engine.Routine { body = routine };
            routines.Add(r);
            Engine.Step(this, r);
            return new Coroutine();
        }

        public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);

        internal override Component CloneComponent()
        {
            var copy = (MonoBehaviour)base.CloneComponent();
            copy.routines = new List<Engine.Routine>();
            copy.invokes = new List<Engine.Invocation>();
            return copy;
        }
    }

    public sealed class Coroutine { }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// The engine's player loop, driven by whoever plays a scene (the example or a test): it registers a
    /// builder per scene name, loads a scene, runs frames and reads what was quit or opened.
    /// </summary>
    public static class Engine
    {
        internal sealed class Routine { public IEnumerator body; public float resumeAt; public int resumeFrame; public bool done; }
        internal sealed class Invocation { public string method; public float due; public float repeat; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static int orderCounter;
        private static string pendingLevel;
        private static int pendingFrame;
        internal static bool running;
        internal static int frameCount;

        /// <summary>Seconds of simulated time a frame lasts.</summary>
        public static float frameTime = 1f / 30f;
        /// <summary>Script execution order by type name (lower runs first), as the project settings give it.</summary>
        public static readonly Dictionary<string, int> executionOrder = new Dictionary<string, int>();
        public static bool quitRequested;
        public static readonly List<string> openedURLs = new List<string>();

        internal static int NextOrder() => orderCounter++;

        /// <summary>Forgets every object, scene, key, preference and setting: a fresh start of the player.</summary>
        public static void Reset()
        {
            objects.Clear();
            builders.Clear();
            executionOrder.Clear();
            pendingLevel = null;
            running = false;
            quitRequested = false;
            openedURLs.Clear();
            Time.Reset();
            Input.Reset();
            Screen.width = 800;
            Screen.height = 600;
            Application.Reset();
            PlayerPrefs.DeleteAll();
            Resources.registered.Clear();
            GUI.pressed.Clear();
            Camera.main = null;
            Debug.messages.Clear();
            Random.generator = new System.Random();
            AdMobAndroid.Reset();
            FacebookAndroid.Reset();
        }

        /// <summary>Takes the object and its children out of the scene: an asset that Instantiate copies.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            foreach (Component c in go.GetComponentsInChildren(typeof(Transform))) objects.Remove(c.gameObject);
            go.keptOnLoad = true;
            return go;
        }

        /// <summary>The active objects of the scene, in the order they were made.</summary>
        public static List<GameObject> SceneObjects() => objects.FindAll(go => !go.destroyed && go.activeInHierarchy);

        public static void RegisterScene(string sceneName, Action builder) => builders[sceneName] = builder;

        /// <summary>Loads a scene now: the scene's objects go, the builder makes the new ones, and they are woken.</summary>
        public static void LoadScene(string sceneName)
        {
            pendingLevel = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keptOnLoad) go.DestroyTree();
            Application.loadedLevelName = sceneName;
            var before = new HashSet<GameObject>(objects);
            running = false;
            if (builders.TryGetValue(sceneName, out Action build)) build();
            running = true;
            var fresh = new List<Component>();
            foreach (GameObject go in objects.ToArray())
                if (!before.Contains(go)) fresh.AddRange(go.components);
            WakeAll(fresh);
        }

        /// <summary>The screen on show is drawn once more (a frame), then the level loads.</summary>
        internal static void RequestLoad(string sceneName)
        {
            pendingLevel = sceneName;
            pendingFrame = frameCount;
        }

        private static IEnumerable<Component> Ordered(IEnumerable<Component> list)
        {
            var sorted = new List<Component>(list);
            sorted.Sort((a, b) =>
            {
                int oa = executionOrder.TryGetValue(a.GetType().Name, out int x) ? x : 0;
                int ob = executionOrder.TryGetValue(b.GetType().Name, out int y) ? y : 0;
                return oa != ob ? oa.CompareTo(ob) : a.order.CompareTo(b.order);
            });
            return sorted;
        }

        private static void WakeAll(List<Component> list)
        {
            foreach (Component c in Ordered(list))
                if (!c.destroyed && c.gameObject.activeInHierarchy) Wake(c);
        }

        internal static void WakeTree(GameObject root) => WakeAll(new List<Component>(root.GetComponentsInChildren(typeof(Component))));

        internal static void Wake(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            if (!(c is MonoBehaviour mb)) return;
            CallMessage(mb, "Awake");
            CallMessage(mb, "Main");
            CallMessage(mb, "OnEnable");
        }

        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The parameterless method of that name, of any visibility, looked up once per type.</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            // Only parameterless methods are found here, so a message method that takes arguments
            // is never called, though Unity would call it.
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                    BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = found;
        }

        /// <summary>Calls a parameterless message method; one that returns IEnumerator is started as a coroutine.</summary>
        internal static void CallMessage(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return;
            object result = Call(m, mb);
            if (result is IEnumerator routine) mb.StartCoroutine(routine);
        }

        private static object Call(MethodInfo m, object target)
        {
            // A script's exception escapes the whole frame here; Unity logs it and goes on with
            // the other scripts.
            try { return m.Invoke(target, null); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        internal static void Step(MonoBehaviour mb, Routine r)
        {
            if (!r.body.MoveNext()) { r.done = true; return; }
            // Any yielded value other than WaitForSeconds only waits one frame here, even a
            // Coroutine from StartCoroutine, for which Unity would wait until that nested
            // coroutine finishes.
            r.resumeAt = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
            r.resumeFrame = frameCount + 1;
        }

        private static IEnumerable<MonoBehaviour> LiveScripts()
        {
            var list = new List<Component>();
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.activeInHierarchy) list.AddRange(go.components);
            foreach (Component c in Ordered(list))
                if (c is MonoBehaviour mb && !mb.destroyed && mb.awoken && mb.gameObject.activeInHierarchy) yield return mb;
        }

        /// <summary>Runs one frame: Start for new scripts, Update, coroutines, invokes, OnGUI, then a pending load.</summary>
        public static void Frame()
        {
            running = true;
            frameCount++;
            Time.Advance(frameTime);
            var scripts = new List<MonoBehaviour>(LiveScripts());
            foreach (MonoBehaviour mb in scripts)
                if (!mb.started && mb.enabled && !mb.destroyed)
                {
                    mb.started = true;
                    CallMessage(mb, "Start");
                }
            // LateUpdate and FixedUpdate are never called here, unlike Unity, which calls
            // LateUpdate after Update and FixedUpdate on its fixed time step.
            foreach (MonoBehaviour mb in scripts)
                if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) CallMessage(mb, "Update");
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is Animation a && a.enabled) a.Tick(Time.deltaTime);
            foreach (MonoBehaviour mb in scripts)
            {
                foreach (Routine r in mb.routines.ToArray())
                    if (!r.done && r.resumeAt <= Time.time && r.resumeFrame <= frameCount && !mb.destroyed) Step(mb, r);
                mb.routines.RemoveAll(r => r.done);
                foreach (Invocation i in mb.invokes.ToArray())
                {
                    if (i.due > Time.time || mb.destroyed || !mb.invokes.Contains(i)) continue;
                    if (i.repeat >= 0) i.due += Math.Max(i.repeat, frameTime); else mb.invokes.Remove(i);
                    CallMessage(mb, i.method);
                }
            }
            // OnGUI runs once a frame here; Unity calls it at least twice a frame, for layout and
            // repaint, and again for input events.
            foreach (MonoBehaviour mb in scripts)
                if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) CallMessage(mb, "OnGUI");
            GUI.pressed.Clear();
            Input.EndFrame();
            if (pendingLevel != null && pendingFrame < frameCount) LoadScene(pendingLevel);
        }

        /// <summary>Runs frames for the given seconds of simulated (unscaled) time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / frameTime - 1e-4);
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>Runs frames until the condition holds, at most the given seconds; tells whether it held.</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds)
        {
            for (float t = 0; t <= maxSeconds; t += frameTime)
            {
                if (condition()) return true;
                Frame();
            }
            return condition();
        }

        internal static void RemapFields(object target, Dictionary<object, object> map)
        {
            for (Type t = target.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(target);
                    if (v == null) continue;
                    if (map.TryGetValue(v, out object mapped)) f.SetValue(target, mapped);
                    else if (v is Object[] arr && f.FieldType.IsArray)
                    {
                        var copy = (Array)arr.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) != null && map.TryGetValue(copy.GetValue(i), out object m)) copy.SetValue(m, i);
                        f.SetValue(target, copy);
                    }
                }
        }
    }
}
