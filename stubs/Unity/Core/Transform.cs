// Stand-in for Unity's Transform and RectTransform: hierarchy (parent, ordered children, sibling
// index, Find, enumeration) and position/rotation/scale. Simplified on purpose: a child's world
// position is its parent's world position + its localPosition (parent rotation/scale not applied).
using System.Collections;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        internal Vector3 m_localPosition = Vector3.zero;
        internal Quaternion m_localRotation = Quaternion.identity;
        internal Vector3 m_localScale = Vector3.one;

        internal Transform(GameObject go) { m_gameObject = go; }
        protected Transform() { }

        public Transform parent { get => m_parent; set => SetParent(value, true); }
        public int childCount => m_children.Count;
        public Transform GetChild(int index)
        {
            if (index < 0 || index >= m_children.Count) throw new UnityException("Transform child out of bounds");
            return m_children[index];
        }

        public virtual Vector3 localPosition { get => m_localPosition; set => m_localPosition = value; }
        public Vector3 position
        {
            get => m_parent == null ? localPosition : m_parent.position + localPosition;
            set => localPosition = m_parent == null ? value : value - m_parent.position;
        }
        public Quaternion rotation
        {
            get => m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation;
            set => m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localScale { get => m_localScale; set => m_localScale = value; }
        public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }

        public void Rotate(Vector3 eulers) { m_localRotation = m_localRotation * Quaternion.Euler(eulers); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void Translate(Vector3 translation) { position += rotation * translation; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if ((object)p == this) return;
            Vector3 wp = position; Quaternion wr = rotation;
            bool before = m_gameObject.activeInHierarchy;
            Transform old = m_parent;
            Loop.Reparent(this, p, -1);
            // Unity also adjusts localScale to keep the world scale; this stub restores only
            // position and rotation.
            if (worldPositionStays) { position = wp; rotation = wr; }
            Loop.ActiveChanged(m_gameObject, before);
            ChildrenChanged(old);
            if ((object)old != p) ChildrenChanged(p);
        }

        /// <summary>Unity's OnTransformChildrenChanged, to the enabled behaviours of an active parent.</summary>
        static void ChildrenChanged(Transform t)
        {
            if (t == null || t.m_gameObject.m_isAsset || !t.m_gameObject.activeInHierarchy) return;
            foreach (var c in t.m_gameObject.m_components.ToArray())
                if (c is Behaviour b && b.enabled) Loop.Send(c, "OnTransformChildrenChanged");
        }

        List<Transform> Siblings => m_parent != null ? m_parent.m_children : (m_gameObject.m_isAsset ? null : Loop.roots);
        public int GetSiblingIndex() { var s = Siblings; return s == null ? 0 : s.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            var s = Siblings;
            if (s == null) return;
            s.Remove(this);
            if (index < 0) index = 0;
            if (index > s.Count) index = s.Count;
            s.Insert(index, this);
            ChildrenChanged(m_parent);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        /// <summary>Child by name or path ("a/b"), inactive children included.</summary>
        public Transform Find(string n)
        {
            if (n == null) return null;
            if (n.Length == 0) return this;
            Transform cur = this;
            foreach (var part in n.Split('/'))
            {
                Transform next = null;
                foreach (var c in cur.m_children) if (!c.m_destroyed && c.m_gameObject.m_name == part) { next = c; break; }
                if (next == null) return null;
                cur = next;
            }
            return cur;
        }

        // Like Unity's: walks the live child list by index.
        public IEnumerator GetEnumerator() => new ChildEnumerator(this);
        sealed class ChildEnumerator : IEnumerator
        {
            readonly Transform t; int i = -1;
            public ChildEnumerator(Transform t) { this.t = t; }
            public object Current => t.GetChild(i);
            public bool MoveNext() => ++i < t.childCount;
            public void Reset() { i = -1; }
        }

        internal virtual void CopyLocalFrom(Transform s)
        {
            m_localPosition = s.m_localPosition; m_localRotation = s.m_localRotation; m_localScale = s.m_localScale;
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        internal RectTransform(GameObject go) : base(go) { }

        public Vector2 anchoredPosition
        {
            get => new Vector2(m_localPosition.x, m_localPosition.y);
            set => m_localPosition = new Vector3(value.x, value.y, m_localPosition.z);
        }
        /// <summary>
        /// In Unity, stretched anchors add the parent's size to the rect; this stub always uses
        /// sizeDelta alone.
        /// </summary>
        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);

        internal override void CopyLocalFrom(Transform s)
        {
            base.CopyLocalFrom(s);
            if (s is RectTransform r) { anchorMin = r.anchorMin; anchorMax = r.anchorMax; pivot = r.pivot; sizeDelta = r.sizeDelta; }
        }
    }
}
