// Stand-in for Unity's physics as src uses it: Collider, BoxCollider, Collider2D, Rigidbody2D,
// ForceMode2D, Physics2D.Raycast, RaycastHit2D, and OnTriggerEnter2D/OnTriggerExit2D messages.
// Every 2D collider is an axis-aligned box: world position ± size/2. No forces, no gravity.
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class Collider2D : Behaviour
    {
        /// <summary>Stand-in: every 2D collider is a box of this size around the transform's position.</summary>
        public Vector2 size = Vector2.one;
        public Vector2 offset = Vector2.zero;
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>(true);

        internal Rect WorldBox
        {
            get
            {
                Vector2 c = (Vector2)transform.position + offset;
                return new Rect(c.x - size.x / 2, c.y - size.y / 2, size.x, size.y);
            }
        }
    }

    public enum ForceMode2D { Force = 0, Impulse = 1 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }
        public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force)
        {
            // Mass and inertia are ignored. Force mode adds torque times the step length straight
            // to angularVelocity, and Impulse adds the torque itself. Unity divides by the body's
            // rotational inertia.
            angularVelocity += mode == ForceMode2D.Impulse ? torque : torque * Time.fixedDeltaTime;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public static class Physics2D
    {
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>First enabled collider the ray from origin along direction meets (one containing origin counts, at distance 0).</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            var best = new RaycastHit2D();
            float bestT = float.PositiveInfinity;
            float len = direction.magnitude;
            Vector2 d = len > 0 ? direction / len : Vector2.zero;
            foreach (var c in Active())
            {
                Rect b = c.WorldBox;
                float tmin = 0, tmax = float.PositiveInfinity;
                if (!Slab(origin.x, d.x, b.xMin, b.xMax, ref tmin, ref tmax) || !Slab(origin.y, d.y, b.yMin, b.yMax, ref tmin, ref tmax)) continue;
                if (tmin < bestT) { bestT = tmin; best = new RaycastHit2D { collider = c }; }
            }
            return best;
        }

        static bool Slab(float o, float d, float min, float max, ref float tmin, ref float tmax)
        {
            if (System.Math.Abs(d) < 1e-9f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            if (t1 > t2) { var x = t1; t1 = t2; t2 = x; }
            if (t1 > tmin) tmin = t1;
            if (t2 < tmax) tmax = t2;
            return tmin <= tmax;
        }

        static List<Collider2D> Active()
        {
            var l = new List<Collider2D>();
            foreach (var c in Loop.LiveComponents<Collider2D>())
                if (c.enabled && c.gameObject.activeInHierarchy) l.Add(c);
            return l;
        }

        internal static void StepBodies(float dt)
        {
            foreach (var b in Loop.LiveComponents<Rigidbody2D>())
            {
                if (!b.gameObject.activeInHierarchy) continue;
                if (b.velocity != Vector2.zero) b.transform.position += (Vector3)(b.velocity * dt);
                if (b.angularVelocity != 0) b.transform.Rotate(0, 0, b.angularVelocity * dt);
            }
        }

        internal static void StepTriggers()
        {
            var cols = Active();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    if (a.gameObject == b.gameObject) continue;
                    // There is no isTrigger flag. Any overlapping pair where at least one side has
                    // a Rigidbody2D, even an inactive one, is sent the trigger messages. In Unity
                    // at least one collider must be a trigger, and other pairs get collision
                    // messages instead.
                    if (a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
                    Rect ra = a.WorldBox, rb = b.WorldBox;
                    if (ra.xMin < rb.xMax && rb.xMin < ra.xMax && ra.yMin < rb.yMax && rb.yMin < ra.yMax) now.Add(Key(a, b));
                }
            var ended = new List<(Collider2D, Collider2D)>();
            foreach (var p in touching) if (!now.Contains(p)) ended.Add(p);
            var started = new List<(Collider2D, Collider2D)>();
            foreach (var p in now) if (!touching.Contains(p)) started.Add(p);
            touching.Clear();
            touching.UnionWith(now);
            foreach (var (a, b) in started) { Tell(a, "OnTriggerEnter2D", b); Tell(b, "OnTriggerEnter2D", a); }
            foreach (var (a, b) in ended) { Tell(a, "OnTriggerExit2D", b); Tell(b, "OnTriggerExit2D", a); }
        }

        static (Collider2D, Collider2D) Key(Collider2D a, Collider2D b) =>
            System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(a) <= System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(b) ? (a, b) : (b, a);

        static void Tell(Collider2D self, string message, Collider2D other)
        {
            if (!self || !self.gameObject.activeInHierarchy) return;
            foreach (var c in self.gameObject.GetComponents<Component>())
                if (!(c is Transform)) Loop.Send(c, message, other);
        }

        internal static void ResetStandIn() { touching.Clear(); }
    }
}
