// Stands in for UnityEngine.UI's Graphic, MaskableGraphic, Text and Image. Nothing is drawn: they
// hold their values, require a RectTransform, and Graphic keeps the list EventSystem.RaycastAll hits.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;
        public virtual Color color { get => m_Color; set => m_Color = value; }
        public virtual bool raycastTarget { get => m_RaycastTarget; set => m_RaycastTarget = value; }

        public RectTransform rectTransform => transform as RectTransform;

        public virtual void SetNativeSize() { }

        // Graphics that have been enabled, in that order (stand-in's list for RaycastAll; destroyed ones dropped).
        static readonly List<Graphic> s_Enabled = new List<Graphic>();
        protected override void OnEnable() { if (!s_Enabled.Contains(this)) s_Enabled.Add(this); }

        // Active raycast targets whose screen rect (world position + rect) holds the point, top-most first:
        // higher Canvas.sortingOrder first, then later in hierarchy order (drawn after) first.
        internal static List<Graphic> HitsAt(Vector2 point)
        {
            s_Enabled.RemoveAll(g => g == null);
            var hits = new List<Graphic>();
            foreach (var g in s_Enabled)
                if (g.isActiveAndEnabled && g.raycastTarget && g.Contains(point) && !g.Blocked()) hits.Add(g);
            var keys = new Dictionary<Graphic, List<int>>();
            foreach (var g in hits) keys[g] = g.DrawKey();
            hits.Sort((a, b) => Compare(keys[b], keys[a]));
            return hits;
        }

        bool Contains(Vector2 p)
        {
            Vector3 pos = transform.position;
            var rt = transform as RectTransform;
            Rect r = rt != null ? rt.rect : new Rect(0, 0, 0, 0);
            float x = pos.x + r.x, y = pos.y + r.y;
            return p.x >= x && p.x <= x + r.width && p.y >= y && p.y <= y + r.height;
        }

        // A CanvasGroup (enabled) above with blocksRaycasts off, or a disabled GraphicRaycaster on the
        // nearest Canvas, stops the hit.
        bool Blocked()
        {
            foreach (var cg in GetComponentsInParent<CanvasGroup>())
                if (cg.enabled && !cg.blocksRaycasts) return true;
            var canvas = GetComponentInParent<Canvas>();
            if (canvas != null)
            {
                var gr = canvas.GetComponent<GraphicRaycaster>();
                if (gr != null && !gr.enabled) return true;
            }
            return false;
        }

        // Sorting order of the nearest Canvas, then the sibling indices from the root down, then enable order.
        List<int> DrawKey()
        {
            var path = new List<int>();
            for (var t = transform; t != null; t = t.parent) path.Insert(0, t.GetSiblingIndex());
            var canvas = GetComponentInParent<Canvas>();
            path.Insert(0, canvas != null ? canvas.sortingOrder : 0);
            path.Add(-1);
            path.Add(s_Enabled.IndexOf(this));
            return path;
        }

        static int Compare(List<int> a, List<int> b)
        {
            for (int i = 0; i < a.Count && i < b.Count; i++)
                if (a[i] != b[i]) return a[i].CompareTo(b[i]);
            return a.Count.CompareTo(b.Count);
        }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; } = FontStyle.Normal;
        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;
        public bool alignByGeometry { get; set; }
        public bool resizeTextForBestFit { get; set; }
        public int resizeTextMinSize { get; set; } = 10;
        public int resizeTextMaxSize { get; set; } = 40;

        // Laid out from the current text on each read (one line per '\n'; no wrapping).
        TextGenerator m_Generator;
        public TextGenerator cachedTextGenerator
        {
            get
            {
                if (m_Generator == null) m_Generator = new TextGenerator();
                m_Generator.StandInLayout(m_Text, fontSize);
                return m_Generator;
            }
        }

        public void FontTextureChanged() { }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced }

        [SerializeField] float m_FillAmount = 1f;
        public Sprite sprite { get; set; }
        public Type type { get; set; } = Type.Simple;
        public bool preserveAspect { get; set; }
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp(value, 0f, 1f); }

        // Native size of the sprite's texture.
        public override void SetNativeSize()
        {
            if (sprite != null && sprite.texture != null)
                rectTransform.sizeDelta = new Vector2(sprite.texture.width, sprite.texture.height);
        }
    }
}
