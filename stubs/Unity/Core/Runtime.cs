// Stand-in for Unity's Time, Debug, Application (+RuntimePlatform, NetworkReachability),
// SceneManagement (Scene, SceneManager), Resources, the inspector attributes and Unity's exceptions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityStandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => Loop.DeltaTime;
        /// <summary>
        /// Unity's fixed step is its own settable value (0.02 by default). Here it always equals
        /// the frame's delta.
        /// </summary>
        public static float fixedDeltaTime => Loop.DeltaTime;
        public static float time => (float)Loop.now;
        public static float timeSinceLevelLoad => (float)(Loop.now - Loop.levelStart);
        public static int frameCount => Loop.frameCount;
    }

    public static class Debug
    {
        static string Text(object message) => message == null ? "Null" : message.ToString();
        public static void Log(object message) { Loop.Log(Text(message)); }
        public static void LogWarning(object message) { Loop.Log("Warning: " + Text(message)); }
        public static void LogError(object message) { Loop.Log("Error: " + Text(message)); }
    }

    // Numbers as in Unity.
    public enum RuntimePlatform
    {
        IPhonePlayer = 8, Android = 11
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        /// <summary>Settable by the host/tests. Default Android: the app is a mobile app (its version check
        /// reads VERSION_NUMBER_ANDROID).</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        /// <summary>Settable by the host/tests.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static string persistentDataPath
        {
            get
            {
                // The folder sits under the system temp directory and is created on each read. It
                // is the same for every app run on the machine, unlike Unity's per-application
                // path.
                string p = Path.Combine(Path.GetTempPath(), "unity-standin", "persistent");
                Directory.CreateDirectory(p);
                return p;
            }
        }

        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }

        internal static void ResetStandIn()
        {
            platform = RuntimePlatform.Android;
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        /// <summary>No asset files exist: every path gives a blank placeholder of the asked type (same one per path).</summary>
        public static Object Load(string path) => Load(path, typeof(GameObject));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        /// <summary>
        /// Unity returns null for a path with no asset. Here only a null path gives null, and every
        /// other path gets a new or cached placeholder.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            var key = (path, systemTypeInstance);
            if (loaded.TryGetValue(key, out var o) && o) return o;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (systemTypeInstance == typeof(GameObject) || systemTypeInstance == typeof(Object))
                o = Prefab.Create(name);
            else if (typeof(Component).IsAssignableFrom(systemTypeInstance))
                o = Prefab.Create(name).AddComponent(systemTypeInstance);
            else
            {
                try { o = (Object)Activator.CreateInstance(systemTypeInstance, true); }
                catch (MissingMethodException) { o = (Object)RuntimeHelpers.GetUninitializedObject(systemTypeInstance); }
                o.name = name;
            }
            loaded[key] = o;
            return o;
        }

        internal static void ResetStandIn() { loaded.Clear(); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public class MissingReferenceException : Exception { }
}

namespace UnityEngine.SceneManagement
{
    using UnityEngine.Events;

    public struct Scene
    {
        readonly string m_name;
        internal Scene(string name) { m_name = name; }
        public string name => m_name;
        /// <summary>
        /// Scenes are compared by name only. Unity compares scene handles, so two loaded scenes
        /// with one name would differ there.
        /// </summary>
        public static bool operator ==(Scene a, Scene b) => a.m_name == b.m_name;
        public static bool operator !=(Scene a, Scene b) => a.m_name != b.m_name;
        public override bool Equals(object o) => o is Scene s && s == this;
        public override int GetHashCode() => m_name == null ? 0 : m_name.GetHashCode();
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        public static Scene GetActiveScene() => Loop.activeScene;

        /// <summary>Deferred to the end of the frame, like Unity's.</summary>
        public static void LoadScene(string sceneName) { Loop.RequestScene(sceneName); }
        public static void LoadScene(int sceneBuildIndex)
        {
            var scenes = Loop.BuildScenes ?? new string[0];
            if (sceneBuildIndex < 0 || sceneBuildIndex >= scenes.Length)
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings");
                return;
            }
            Loop.RequestScene(scenes[sceneBuildIndex]);
        }

        internal static void RaiseActiveSceneChanged(Scene from, Scene to)
        {
            var h = activeSceneChanged;
            if (h == null) return;
            foreach (UnityAction<Scene, Scene> d in h.GetInvocationList())
            {
                try { d(from, to); } catch (Exception e) { Loop.LogException(e); }
            }
        }

        internal static void ResetStandIn() { activeSceneChanged = null; }
    }
}

namespace UnityEngine.Events
{
    using System.Collections.Generic;

    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        public void RemoveAllListeners() { ClearListeners(); }
        internal virtual void ClearListeners() { }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
        internal override void ClearListeners() { listeners.Clear(); }
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        internal override void ClearListeners() { listeners.Clear(); }
        public void Invoke(T0 arg0) { foreach (var l in listeners.ToArray()) l(arg0); }
    }
}
