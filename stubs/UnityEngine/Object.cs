// Stand-in for the Unity engine (UnityEngine): objects, the scene's GameObjects and their components.
// No rendering or physics world; written from the game's calls, not from the engine's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            // Destruction happens at once here; Unity waits until the end of the current frame, so
            // the object stays usable until then.
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c) c.gameObject?.RemoveComponent(c);
        }

        public static Object Instantiate(Object original)
        {
            if (original is GameObject go) return go.CloneTree();
            // Anything other than a GameObject comes back uncopied here; Unity would copy it, and
            // for a component it copies the whole GameObject and returns the copy's component.
            return original;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object clone = Instantiate(original);
            if (clone is GameObject go)
            {
                go.transform.position = position;
                go.transform.rotation = rotation;
            }
            return clone;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keptOnLoad = true;
        }

        /// <summary>
        /// Only references are compared here, so a destroyed object is still unequal to null and
        /// true as a bool; Unity's operators make a destroyed object compare equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !ReferenceEquals(a, b);
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        internal bool destroyed;
        private bool _active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            AddComponentInternal(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public Animation animation => GetComponent<Animation>();
        public Renderer renderer => GetComponent<Renderer>();
        public Camera camera => GetComponent<Camera>();

        public bool active
        {
            get => _active;
            set
            {
                // Deactivating calls no OnDisable here, and reactivating an object whose scripts
                // are already woken calls no OnEnable again, unlike Unity.
                if (_active == value) return;
                _active = value;
                if (value && activeInHierarchy) Engine.WakeTree(this);
            }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (!t.gameObject._active) return false;
                return true;
            }
        }

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
        }

        /// <summary>Adds a script or engine component; it is woken at once when the scene is already running.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            AddComponentInternal(c);
            if (Engine.running && activeInHierarchy) Engine.Wake(c);
            return c;
        }

        internal void AddComponentInternal(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        internal void RemoveComponent(Component c)
        {
            components.Remove(c);
            c.destroyed = true;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                    if (t.Name == type) return c;
            return null;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component[] GetComponentsInChildren(Type type)
        {
            var found = new List<Component>();
            CollectComponents(type, found);
            return found.ToArray();
        }

        private void CollectComponents(Type type, List<Component> found)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) found.Add(c);
            foreach (Transform child in transform.children) child.gameObject.CollectComponents(type, found);
        }

        /// <summary>Calls the named method on every script of this object; a coroutine method is started as one.</summary>
        public void SendMessage(string methodName)
        {
            // A method name that no script has is ignored silently here; Unity's SendMessage by
            // default logs an error when nothing receives it.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb) Engine.CallMessage(mb, methodName);
        }

        public static GameObject Find(string name)
        {
            bool absolute = name.StartsWith("/");
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.destroyed || go.name != parts[0] || !go.activeInHierarchy) continue;
                if (absolute && go.transform.parent != null) continue;
                GameObject found = go.FindPath(parts, 1);
                if (found != null) return found;
            }
            return null;
        }

        private GameObject FindPath(string[] parts, int index)
        {
            if (index == parts.Length) return this;
            foreach (Transform child in transform.children)
                if (child.gameObject.name == parts[index] && child.gameObject.active)
                {
                    GameObject found = child.gameObject.FindPath(parts, index + 1);
                    if (found != null) return found;
                }
            return null;
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyTree();
            foreach (Component c in components)
                if (c is MonoBehaviour mb && mb.awoken && mb.enabled && activeInHierarchy) Engine.CallMessage(mb, "OnDisable");
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            transform.parent?.children.Remove(transform);
            Engine.objects.Remove(this);
        }

        internal GameObject CloneTree()
        {
            var map = new Dictionary<object, object>();
            GameObject clone = CloneInto(map, null);
            clone.name = name + "(Clone)";
            foreach (object copy in map.Values)
                if (copy is Component c && !(c is Transform)) Engine.RemapFields(c, map);
            if (Engine.running && clone.activeInHierarchy) Engine.WakeTree(clone);
            return clone;
        }

        private GameObject CloneInto(Dictionary<object, object> map, Transform parent)
        {
            var clone = new GameObject(name) { _active = _active };
            map[this] = clone;
            map[transform] = clone.transform;
            clone.transform.CopyLocal(transform);
            if (parent != null) clone.transform.SetParentLocal(parent);
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                Component copy = c.CloneComponent();
                clone.AddComponentInternal(copy);
                map[c] = copy;
            }
            foreach (Transform child in transform.children)
                child.gameObject.CloneInto(map, clone.transform);
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool destroyed;
        internal bool awoken;
        internal bool started;
        internal int order = Engine.NextOrder();

        public Transform transform => gameObject.transform;
        public Animation animation => gameObject.animation;
        public Camera camera => gameObject.camera;
        public Renderer renderer => gameObject.renderer;

        public bool active
        {
            get => gameObject.active;
            set => gameObject.active = value;
        }

        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal virtual Component CloneComponent()
        {
            var copy = (Component)MemberwiseClone();
            copy.awoken = false;
            copy.started = false;
            copy.order = Engine.NextOrder();
            return copy;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Changing this flag calls neither OnEnable nor OnDisable here, unlike Unity.
        /// </summary>
        public bool enabled = true;
    }
}
