// Stands in for UnityEngine.UI's ScrollRect, layout groups, ContentSizeFitter, LayoutElement,
// LayoutRebuilder, Shadow/Outline, CanvasScaler and GraphicRaycaster: data only, no layout is computed.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        [SerializeField] float m_VerticalNormalizedPosition = 1f;
        public float verticalNormalizedPosition { get => m_VerticalNormalizedPosition; set => m_VerticalNormalizedPosition = Mathf.Clamp(value, 0f, 1f); }
    }

    public abstract class LayoutGroup : UIBehaviour
    {
        [SerializeField] RectOffset m_Padding = new RectOffset(0, 0, 0, 0);
        public RectOffset padding { get => m_Padding; set => m_Padding = value; }
        public TextAnchor childAlignment { get; set; } = TextAnchor.UpperLeft;
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
        public bool childForceExpandWidth { get; set; } = true;
        public bool childForceExpandHeight { get; set; } = true;
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner { UpperLeft, UpperRight }
        public Corner startCorner { get; set; } = Corner.UpperLeft;
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
        public int constraintCount { get; set; } = 2;
    }

    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode { Unconstrained, MinSize, PreferredSize }
        public FitMode horizontalFit { get; set; } = FitMode.Unconstrained;
        public FitMode verticalFit { get; set; } = FitMode.Unconstrained;
    }

    public class LayoutElement : UIBehaviour
    {
        public float minWidth { get; set; } = -1;
        public float minHeight { get; set; } = -1;
        public float preferredWidth { get; set; } = -1;
        public float preferredHeight { get; set; } = -1;
    }

    public static class LayoutRebuilder
    {
        /// <summary>
        /// This stub does nothing; Unity recomputes the layout under layoutRoot at once.
        /// </summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }

    public abstract class BaseMeshEffect : UIBehaviour { }

    public class Shadow : BaseMeshEffect
    {
        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
        public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);
    }

    public class Outline : Shadow { }

    public class CanvasScaler : UIBehaviour { }

    public class GraphicRaycaster : UIBehaviour { }
}
