// Stand-in for Unity's scene components src touches that draw or animate: Camera, Renderer,
// SpriteRenderer, TextMesh, Animator, Animation and ParticleSystem. Nothing is drawn or animated;
// each keeps the values src sets, and Animator records the state last played
// (StateName, a stand-in member) so a test can see which animation the code asked for.
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public float orthographicSize { get; set; } = 5f;

        // The first enabled camera tagged "MainCamera"; failing that, the first enabled camera.
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (var go in Loop.SceneObjects())
                    foreach (var c in go.GetComponents<Camera>())
                    {
                        if (!c.isActiveAndEnabled) continue;
                        if (go.CompareTag("MainCamera")) return c;
                        if (first == null) first = c;
                    }
                return first;
            }
        }

        // Screen and world share one space here: the point comes back as is.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Renderer : Component
    {
        Material m_material;
        public bool enabled { get; set; } = true;
        public Material material { get => m_material ??= new Material { name = name + " (Instance)" }; set => m_material = value; }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public string StateName { get; private set; }     // stand-in: the state last played

        public void Play(string stateName) { StateName = stateName; }
        public void CrossFade(string stateName, float normalizedTransitionDuration) { StateName = stateName; }
        public bool GetBool(string name) => bools.TryGetValue(name, out bool b) && b;
        public void SetBool(string name, bool value) { bools[name] = value; }
    }

    public sealed class Animation : Behaviour
    {
        public bool Play() => true;
        public bool Play(string animation) => true;
        public void Stop() { }
    }

    // Alive for `duration` seconds of game time after it awakes (Unity's default 5 s), or while a
    // child system is alive when withChildren is true.
    public sealed class ParticleSystem : Component
    {
        public float duration = 5f;
        float startTime;
        void Awake() { startTime = Time.time; }
        public bool IsAlive(bool withChildren)
        {
            if (Time.time - startTime < duration) return true;
            if (!withChildren) return false;
            foreach (var p in GetComponentsInChildren<ParticleSystem>()) if (p != this && Time.time - p.startTime < p.duration) return true;
            return false;
        }
    }
}
