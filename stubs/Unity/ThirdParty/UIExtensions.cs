// Stands in for the two Unity UI Extensions components src uses (UILineRenderer, ReorderableListElement):
// the line's points and thickness are held, nothing is drawn or reordered.
namespace UnityEngine.UI.Extensions
{
    public class UILineRenderer : MaskableGraphic
    {
        [SerializeField] Vector2[] m_points = new Vector2[2];
        public float LineThickness = 2f;
        public Vector2[] Points { get => m_points; set => m_points = value; }
    }

    public class ReorderableListElement : MonoBehaviour { }
}
