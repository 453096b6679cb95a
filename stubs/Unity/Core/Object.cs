// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour.
// Lifetime, activation and messages are driven by UnityStandIn.Loop (Core/Loop.cs).
using System;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public class Object
    {
        internal string m_name = "";
        internal bool m_destroyed;

        public string name
        {
            get { return this is Component c ? (c.m_gameObject != null ? c.m_gameObject.m_name : m_name) : m_name; }
            set { if (this is Component c && c.m_gameObject != null) c.m_gameObject.m_name = value; else m_name = value; }
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, false, null, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, false, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Clone(original, null, true, position, rotation);

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if ((object)obj != null) Loop.QueueDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { if ((object)obj != null) Loop.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.m_gameObject;
            if (go != null) go.m_dontDestroy = true;
        }

        static bool Same(Object a, Object b)
        {
            bool an = (object)a == null, bn = (object)b == null;
            if (an && bn) return true;
            if (an) return b.m_destroyed;
            if (bn) return a.m_destroyed;
            return ReferenceEquals(a, b);
        }
        public static bool operator ==(Object a, Object b) => Same(a, b);
        public static bool operator !=(Object a, Object b) => !Same(a, b);
        public static implicit operator bool(Object o) => (object)o != null && !o.m_destroyed;
        public override bool Equals(object other) => other is Object o ? Same(this, o) : other == null && m_destroyed;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().FullName + ")";
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_isAsset;
        internal bool m_dontDestroy;
        internal string m_tag = "Untagged";

        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool asset)
        {
            m_name = name;
            m_isAsset = asset;
            Loop.AttachTransform(this, new Transform(this));
            if (asset) Loop.assets.Add(this); else Loop.roots.Add(transform);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)m_components[0];
        public bool activeSelf => m_activeSelf;
        public bool activeInHierarchy
        {
            get
            {
                for (var t = transform; t != null; t = t.m_parent)
                    if (!t.m_gameObject.m_activeSelf) return false;
                return true;
            }
        }
        /// <summary>
        /// Any string is accepted as a tag here. Unity throws a UnityException when the setter gets
        /// a tag that is not defined in the project.
        /// </summary>
        public string tag { get => m_tag; set => m_tag = value; }
        public bool CompareTag(string t) => m_tag == t;

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            bool before = activeInHierarchy;
            m_activeSelf = value;
            Loop.ActiveChanged(this, before);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) => Loop.AddComponent(this, type);

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (var c in m_components) if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            var l = new List<T>();
            foreach (var c in m_components) if (!c.m_destroyed && c is T t) l.Add(t);
            return l.ToArray();
        }
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            if (includeInactive || activeInHierarchy)
            {
                var c = GetComponent<T>();
                if (c != null) return c;
            }
            foreach (var child in transform.m_children.ToArray())
            {
                var c = child.m_gameObject.GetComponentInChildren<T>(includeInactive);
                if (c != null) return c;
            }
            return default;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var l = new List<T>();
            CollectChildren(this, includeInactive, l);
            return l.ToArray();
        }
        static void CollectChildren<T>(GameObject g, bool includeInactive, List<T> l)
        {
            if (includeInactive || g.activeInHierarchy)
                foreach (var c in g.m_components) if (!c.m_destroyed && c is T t) l.Add(t);
            foreach (var child in g.transform.m_children.ToArray()) CollectChildren(child.m_gameObject, includeInactive, l);
        }
        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
        public T GetComponentInParent<T>(bool includeInactive)
        {
            for (var t = transform; t != null; t = t.m_parent)
            {
                if (!includeInactive && !t.m_gameObject.activeInHierarchy) continue;
                var c = t.m_gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }
        public T[] GetComponentsInParent<T>() => GetComponentsInParent<T>(false);
        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            var l = new List<T>();
            for (var t = transform; t != null; t = t.m_parent)
                if (includeInactive || t.m_gameObject.activeInHierarchy)
                    l.AddRange(t.m_gameObject.GetComponents<T>());
            return l.ToArray();
        }

        /// <summary>Finds an active scene object by name, or by path ("a/b"; a leading '/' means a root).</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.Contains("/"))
            {
                bool rootOnly = name.StartsWith("/");
                string[] parts = name.TrimStart('/').Split('/');
                foreach (var r in Loop.SceneObjects())
                {
                    if (rootOnly && r.transform.m_parent != null) continue;
                    if (r.m_name != parts[0]) continue;
                    var t = r.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
                    if (t != null && t.m_gameObject.activeInHierarchy) return t.m_gameObject;
                }
                return null;
            }
            foreach (var g in Loop.SceneObjects())
                if (g.m_name == name && g.activeInHierarchy) return g;
            return null;
        }
        /// <summary>
        /// A tag that is not defined gives null here, and an empty array from
        /// FindGameObjectsWithTag. Unity throws a UnityException for such a tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var g in Loop.SceneObjects()) if (g.m_tag == tag && g.activeInHierarchy) return g;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var l = new List<GameObject>();
            foreach (var g in Loop.SceneObjects()) if (g.m_tag == tag && g.activeInHierarchy) l.Add(g);
            return l.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;
        internal bool m_awoken, m_enabledSent, m_started;

        public Component() { m_gameObject = Loop.constructingFor; }

        public GameObject gameObject => m_gameObject;
        public Transform transform => m_gameObject?.transform;
        public string tag { get => m_gameObject.tag; set => m_gameObject.tag = value; }

        public T GetComponent<T>() => m_gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => m_gameObject.GetComponentInChildren<T>(false);
        public T[] GetComponentsInChildren<T>() => m_gameObject.GetComponentsInChildren<T>(false);
        public T GetComponentInParent<T>() => m_gameObject.GetComponentInParent<T>(false);
        public T GetComponentInParent<T>(bool includeInactive) => m_gameObject.GetComponentInParent<T>(includeInactive);
        public T[] GetComponentsInParent<T>() => m_gameObject.GetComponentsInParent<T>(false);

        // Non-Behaviour components count as always enabled for messages.
        internal virtual bool IsEnabledFlag => true;
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;
        public bool enabled
        {
            get => m_enabled;
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                Loop.EnabledChanged(this);
            }
        }
        public bool isActiveAndEnabled => m_enabled && m_gameObject != null && m_gameObject.activeInHierarchy;
        internal override bool IsEnabledFlag => m_enabled;
    }
}
