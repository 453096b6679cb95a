// Stand-in for Unity's player loop and scene runtime: object registry, activation, messages by
// reflection, deferred Destroy, deferred scene loads, and the frame loop tests and the host drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UnityStandIn
{
    public static partial class Loop
    {
        /// <summary>
        /// Each Step advances time by exactly this amount, whatever the wall clock does. Unity's
        /// frame time varies with how long frames really take.
        /// </summary>
        public const float DeltaTime = 0.02f;

        /// <summary>Every log line (Debug.Log/LogWarning/LogError and logged exceptions).</summary>
        public static event Action<string> Logged;
        /// <summary>Raised after a scene load finished (name of the scene).</summary>
        public static event Action<string> SceneLoaded;
        /// <summary>Build index → scene name, for SceneManager.LoadScene(int).</summary>
        public static string[] BuildScenes = new string[0];

        internal static double now, levelStart;
        internal static int frameCount;
        internal static GameObject constructingFor;
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<GameObject> assets = new List<GameObject>();
        static readonly List<Component> live = new List<Component>();
        static readonly List<(UnityEngine.Object obj, double at)> destroyQueue = new List<(UnityEngine.Object, double)>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pendingScene;
        internal static Scene activeScene = new Scene("Boot");

        // ---------------- frame loop ----------------

        static bool inStep;

        public static void Step()
        {
            inStep = true;
            try { StepFrame(); } finally { inStep = false; }
        }

        static void StepFrame()
        {
            // Start (repeat: objects made in Start get theirs before this frame's Update too)
            for (int guard = 0; guard < 20; guard++)
            {
                bool any = false;
                foreach (var c in live.ToArray())
                    if (Eligible(c) && !c.m_started) { c.m_started = true; any = true; Send(c, "Start"); }
                if (!any) break;
            }
            // FixedUpdate runs exactly once per Step here. Unity runs it zero or more times per
            // frame, as often as the fixed timestep fits into the elapsed time.
            Broadcast("FixedUpdate");
            Physics2D.StepBodies(DeltaTime);
            Broadcast("Update");
            RunCoroutinePass();
            RunInvokes();
            Broadcast("LateUpdate");
            RunEndOfFrame();
            Physics2D.StepTriggers();
            RunDestroyQueue();
            if (pendingScene != null) { var s = pendingScene; pendingScene = null; DoLoadScene(s); }
            frameCount++;
            now += DeltaTime;
            live.RemoveAll(c => c.m_destroyed);
        }

        public static int Run(int frames) { for (int i = 0; i < frames; i++) Step(); return frames; }

        public static bool RunUntil(Func<bool> condition, int maxFrames = 3000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                Step();
            }
            return condition();
        }

        public static void Reset()
        {
            foreach (var r in roots.ToArray()) DestroyNow(r.m_gameObject);
            roots.Clear();
            foreach (var a in assets) MarkDestroyed(a);
            assets.Clear();
            live.Clear();
            destroyQueue.Clear();
            ResetCoroutines();
            Physics2D.ResetStandIn();
            Resources.ResetStandIn();
            SceneManager.ResetStandIn();
            builders.Clear();
            pendingScene = null;
            activeScene = new Scene("Boot");
            now = levelStart = 0;
            frameCount = 0;
            Application.ResetStandIn();
            PlayerPrefs.DeleteAll();
            Input.ResetStandIn();
            Screen.ResetStandIn();
            UnityEngine.Purchasing.StandInStore.ResetStandIn();
            UnityEngine.EventSystems.EventSystem.current = null;
        }

        public static void RegisterScene(string name, Action build) { builders[name] = build; }

        internal static void RequestScene(string name) { pendingScene = name; }

        static void DoLoadScene(string name)
        {
            foreach (var r in roots.ToArray())
                if (!r.m_gameObject.m_dontDestroy) DestroyNow(r.m_gameObject);
            var old = activeScene;
            activeScene = new Scene(name);
            levelStart = now + DeltaTime; // the new scene's first frame has timeSinceLevelLoad 0
            SceneManager.RaiseActiveSceneChanged(old, activeScene);
            if (builders.TryGetValue(name, out var build) && build != null) build();
            SceneLoaded?.Invoke(name);
        }

        static bool Eligible(Component c) =>
            !c.m_destroyed && c.m_awoken && c.IsEnabledFlag && !c.m_gameObject.m_isAsset && c.m_gameObject.activeInHierarchy;

        static void Broadcast(string message)
        {
            foreach (var c in live.ToArray())
                if (c.m_started && Eligible(c)) Send(c, message);
        }

        internal static IEnumerable<T> LiveComponents<T>() where T : Component
        {
            foreach (var c in live.ToArray())
                if (c is T t && !c.m_destroyed && !c.m_gameObject.m_isAsset) yield return t;
        }

        internal static void Log(string text)
        {
            Console.Out.WriteLine(text);
            Logged?.Invoke(text);
        }

        internal static void LogException(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Log(e.GetType().FullName + ": " + e.Message + "\n" + e.StackTrace);
        }

        // ---------------- messages ----------------

        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            if (methodCache.TryGetValue(key, out var found)) return found;
            MethodInfo best = null;
            for (var t = type; t != null && t != typeof(UnityEngine.Object); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == argCount) { best = m; break; }
                    if (n == 0 && best == null) best = m;
                }
                if (best != null && best.GetParameters().Length == argCount) break;
            }
            methodCache[key] = best;
            return best;
        }

        /// <summary>Calls a Unity message on a component if it defines it; exceptions are logged like Unity does.</summary>
        internal static void Send(Component c, string message, params object[] args)
        {
            var m = FindMethod(c.GetType(), message, args.Length);
            if (m == null) return;
            try
            {
                var r = m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
                // Any message that returns an IEnumerator is started as a coroutine, Awake and
                // Update included. Unity does this only for messages that may be coroutines, such
                // as Start, and not for Awake, Update, FixedUpdate or LateUpdate.
                if (r is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (Exception e) { LogException(e); }
        }

        // ---------------- objects ----------------

        internal static void AttachTransform(GameObject go, Transform t)
        {
            t.m_gameObject = go;
            if (go.m_components.Count == 0) { go.m_components.Add(t); return; }
            var old = go.transform;
            go.m_components[0] = t;
            t.CopyLocalFrom(old);
            t.m_parent = old.m_parent;
            var siblings = old.m_parent != null ? old.m_parent.m_children : (go.m_isAsset ? null : roots);
            if (siblings != null) { int i = siblings.IndexOf(old); if (i >= 0) siblings[i] = t; }
            foreach (var ch in old.m_children) { ch.m_parent = t; t.m_children.Add(ch); }
            old.m_children.Clear();
            old.m_destroyed = true;
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                throw new ArgumentException("AddComponent: not a component type: " + type);
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(go.transform is RectTransform)) AttachTransform(go, new RectTransform(go));
                return go.transform;
            }
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (rc.m_Type0 != null && go.GetComponent(rc.m_Type0) == null) AddComponent(go, rc.m_Type0);
            Component c;
            var prev = constructingFor;
            constructingFor = go;
            try { c = (Component)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException e) { throw e.InnerException ?? e; }
            finally { constructingFor = prev; }
            c.m_gameObject = go;
            go.m_components.Add(c);
            if (!go.m_isAsset)
            {
                live.Add(c);
                if (go.activeInHierarchy)
                {
                    c.m_awoken = true;
                    Send(c, "Awake");
                    if (c.IsEnabledFlag && !c.m_destroyed && !c.m_enabledSent && go.activeInHierarchy) { c.m_enabledSent = true; Send(c, "OnEnable"); }
                }
            }
            return c;
        }

        /// <summary>Registers the components of a freshly cloned (still asset-flagged) hierarchy and makes it live.</summary>
        internal static void MakeLive(GameObject go)
        {
            go.m_isAsset = false;
            assets.Remove(go);
            foreach (var c in go.m_components) if (!(c is Transform)) live.Add(c);
            foreach (var ch in go.transform.m_children) MakeLive(ch.m_gameObject);
        }

        static void MakeAsset(GameObject go)
        {
            go.m_isAsset = true;
            foreach (var ch in go.transform.m_children) MakeAsset(ch.m_gameObject);
        }

        /// <summary>Moves t under p (null = scene root) at index (-1 = last). No messages.</summary>
        internal static void Reparent(Transform t, Transform p, int index)
        {
            var go = t.m_gameObject;
            if (t.m_parent != null) t.m_parent.m_children.Remove(t); else roots.Remove(t);
            t.m_parent = p;
            List<Transform> siblings;
            if (p != null)
            {
                siblings = p.m_children;
                if (p.m_gameObject.m_isAsset && !go.m_isAsset) MakeAsset(go);
            }
            else siblings = go.m_isAsset ? null : roots;
            if (siblings != null)
            {
                if (index < 0 || index > siblings.Count) siblings.Add(t); else siblings.Insert(index, t);
            }
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            var stack = new Stack<Transform>();
            var list = roots.ToArray();
            for (int i = list.Length - 1; i >= 0; i--) stack.Push(list[i]);
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                if (t.m_destroyed) continue;
                yield return t.m_gameObject;
                for (int i = t.m_children.Count - 1; i >= 0; i--) stack.Push(t.m_children[i]);
            }
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (go.m_isAsset || go.m_destroyed) return;
            bool isActive = go.activeInHierarchy;
            if (!wasActive && isActive) Activate(go);
            else if (wasActive && !isActive) Deactivate(go, true);
        }

        static void Activate(GameObject go)
        {
            if (go.m_destroyed || !go.m_activeSelf) return;
            foreach (var c in go.m_components.ToArray())
            {
                if (c is Transform || c.m_destroyed) continue;
                if (!go.activeInHierarchy) return;
                if (!c.m_awoken) { c.m_awoken = true; Send(c, "Awake"); }
                if (c.IsEnabledFlag && !c.m_enabledSent && !c.m_destroyed && go.activeInHierarchy) { c.m_enabledSent = true; Send(c, "OnEnable"); }
            }
            var t = go.transform;
            foreach (var ch in t.m_children.ToArray())
                if (ch.m_parent == t && go.activeInHierarchy) Activate(ch.m_gameObject);
        }

        static void Deactivate(GameObject go, bool top)
        {
            if (go.m_destroyed || (!top && !go.m_activeSelf)) return;
            foreach (var c in go.m_components.ToArray())
            {
                if (c.m_destroyed || !c.m_enabledSent) continue;
                c.m_enabledSent = false;
                Send(c, "OnDisable");
            }
            StopCoroutinesOf(go);
            foreach (var ch in go.transform.m_children.ToArray()) Deactivate(ch.m_gameObject, false);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            var go = b.m_gameObject;
            if (b.m_destroyed || go == null || go.m_isAsset || !go.activeInHierarchy || !b.m_awoken) return;
            if (b.m_enabled && !b.m_enabledSent) { b.m_enabledSent = true; Send(b, "OnEnable"); }
            else if (!b.m_enabled && b.m_enabledSent) { b.m_enabledSent = false; Send(b, "OnDisable"); }
        }

        internal static void QueueDestroy(UnityEngine.Object obj, float t)
        {
            if (obj.m_destroyed) return;
            destroyQueue.Add((obj, now + Math.Max(0f, t)));
        }

        static void RunDestroyQueue()
        {
            for (int i = 0; i < destroyQueue.Count; i++)
            {
                var (obj, at) = destroyQueue[i];
                if (at > now + 1e-6) continue;
                destroyQueue.RemoveAt(i--);
                DestroyNow(obj);
            }
        }

        internal static void DestroyNow(UnityEngine.Object obj)
        {
            if (obj == null || obj.m_destroyed) return;
            if (obj is GameObject go)
            {
                if (!go.m_isAsset && go.activeInHierarchy) Deactivate(go, true);
                DestroyTree(go);
                var t = go.transform;
                if (t.m_parent != null) t.m_parent.m_children.Remove(t); else roots.Remove(t);
                assets.Remove(go);
            }
            else if (obj is Transform tr)
            {
                Debug.LogError("Destroying the transform component is not allowed: destroy the GameObject instead.");
            }
            else if (obj is Component c)
            {
                if (c.m_enabledSent) { c.m_enabledSent = false; Send(c, "OnDisable"); }
                if (c.m_awoken) Send(c, "OnDestroy");
                c.m_destroyed = true;
                c.m_gameObject?.m_components.Remove(c);
                if (c is MonoBehaviour mb) StopCoroutinesOf(mb);
            }
            else obj.m_destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (var ch in go.transform.m_children.ToArray()) DestroyTree(ch.m_gameObject);
            foreach (var c in go.m_components.ToArray())
            {
                if (c.m_awoken && !c.m_destroyed) Send(c, "OnDestroy");
                c.m_destroyed = true;
                if (c is MonoBehaviour mb) StopCoroutinesOf(mb);
            }
            go.m_destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (var ch in go.transform.m_children) MarkDestroyed(ch.m_gameObject);
            foreach (var c in go.m_components) c.m_destroyed = true;
            go.m_destroyed = true;
        }
    }

    /// <summary>Prefab assets: GameObjects that are not in the scene (no messages, not found, survive scene loads).</summary>
    public static class Prefab
    {
        public static GameObject Create(string name) => new GameObject(name, true);
    }
}
