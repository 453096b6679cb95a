// Stand-in for Unity's Object.Instantiate: deep copy of a GameObject hierarchy with its components'
// field values; references to objects inside the copied hierarchy point at the copies (Unity's rule).
#pragma warning disable SYSLIB0050 // Serializable/NonSerialized flags are what Unity looks at
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityStandIn;

namespace UnityEngine
{
    internal static class Cloner
    {
        sealed class RefEq : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) => ReferenceEquals(a, b);
            public int GetHashCode(object o) => RuntimeHelpers.GetHashCode(o);
        }

        static readonly object Keep = new object();

        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if ((object)original == null || original.m_destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.m_gameObject;
            if (srcGo == null)
            {
                // Other Objects get only a shallow memberwise copy here, so their arrays, lists
                // and nested objects stay shared with the original. Unity's Instantiate copies
                // such an object through serialization, so the copy gets its own.
                var copy = (Object)MemberwiseCloneOf(original);
                copy.m_destroyed = false;
                copy.m_name = original.m_name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<object, object>(new RefEq());
            var pairs = new List<(Component src, Component dst)>();
            GameObject root = CloneTree(srcGo, null, map, pairs);
            foreach (var (s, d) in pairs) CopyFields(s, d, map);
            root.m_name = srcGo.m_name + "(Clone)";

            var st = srcGo.transform; var rt = root.transform;
            Vector3 wp = position ?? st.position;
            Quaternion wr = rotation ?? st.rotation;
            bool live = parent == null || !parent.m_gameObject.m_isAsset;
            if (parent != null) Loop.Reparent(rt, parent, -1);
            if (position.HasValue || parent == null || worldStays) { rt.position = wp; rt.rotation = wr; }
            if (live)
            {
                Loop.MakeLive(root);
                if (parent == null) Loop.roots.Add(rt);
                Loop.ActiveChanged(root, false);
            }
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject s, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var g = new GameObject(s.m_name, true);
            g.m_activeSelf = s.m_activeSelf;
            g.m_tag = s.m_tag;
            if (s.transform is RectTransform) Loop.AttachTransform(g, new RectTransform(g));
            g.transform.CopyLocalFrom(s.transform);
            map[s] = g;
            map[s.transform] = g.transform;
            if (parent != null)
            {
                Loop.assets.Remove(g);
                g.transform.m_parent = parent;
                parent.m_children.Add(g.transform);
            }
            foreach (var c in s.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                var prev = Loop.constructingFor;
                Loop.constructingFor = g;
                Component d;
                try { d = (Component)Activator.CreateInstance(c.GetType(), true); }
                finally { Loop.constructingFor = prev; }
                d.m_gameObject = g;
                if (c is Behaviour b) ((Behaviour)d).m_enabled = b.m_enabled;
                g.m_components.Add(d);
                map[c] = d;
                pairs.Add((c, d));
            }
            foreach (var ch in s.transform.m_children)
                if (!ch.m_destroyed) CloneTree(ch.m_gameObject, g.transform, map, pairs);
            return g;
        }

        static bool IsEngineBase(Type t) =>
            t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object) || t == typeof(object);

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            for (var t = src.GetType(); t != null && !IsEngineBase(t); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every non-readonly field that isn't marked NonSerialized is copied, private
                    // fields included. Unity's Instantiate copies only serialized fields, so there
                    // a private field without SerializeField keeps its constructor value.
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    var v = CopyValue(f.GetValue(src), map);
                    if (!ReferenceEquals(v, Keep)) f.SetValue(dst, v);
                }
            }
        }

        static bool IsUserSerializable(Type t) =>
            (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Delegate).IsAssignableFrom(t)
            && t.Assembly != typeof(object).Assembly && !t.FullName.StartsWith("System.");

        /// <summary>Copy of a field value; Keep = leave the new component's own (constructor) value.</summary>
        static object CopyValue(object v, Dictionary<object, object> map)
        {
            // A null field stays null in the copy. Unity's serializer fills a null field of a
            // custom serializable class with a new instance when it copies.
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var c) ? c : o;
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
            // A UnityEvent field gets a new, empty event, so listeners set up on the original are
            // not carried over. Unity copies the persistent listeners along with the rest of the
            // serialized data.
            if (v is Events.UnityEventBase) return Activator.CreateInstance(t, true);
            if (map.TryGetValue(v, out var done)) return done;
            if (v is Array a)
            {
                if (a.Rank > 1) return Keep;   // Unity doesn't serialize multi-dimensional arrays
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                map[v] = na;
                for (int i = 0; i < a.Length; i++)
                {
                    var e = CopyValue(a.GetValue(i), map);
                    na.SetValue(ReferenceEquals(e, Keep) ? a.GetValue(i) : e, i);
                }
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                map[v] = nl;
                foreach (var item in (IList)v)
                {
                    var e = CopyValue(item, map);
                    nl.Add(ReferenceEquals(e, Keep) ? item : e);
                }
                return nl;
            }
            if (IsUserSerializable(t))
            {
                var n = RuntimeHelpers.GetUninitializedObject(t);
                map[v] = n;
                for (var bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                    foreach (var f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var e = CopyValue(f.GetValue(v), map);
                        f.SetValue(n, ReferenceEquals(e, Keep) ? f.GetValue(v) : e);
                    }
                return n;
            }
            return Keep;
        }

        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static object MemberwiseCloneOf(object o) => memberwise.Invoke(o, null);
    }
}
