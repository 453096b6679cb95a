/*
 * Holds one bar's data for GraphFillController. CreateItem copies its arguments into fields, and
 * the controller later reads count and color to size and colour the bar.
 */
using UnityEngine;

public class GraphFillItem : MonoBehaviour
{
    public int id;
    public Sprite sprite;
    public Color color;
    public int count;
    public string name;
    public GraphFillController createGraph;
    private bool pressed;

    public void CreateItem(int id, Sprite s, GraphFillController cg, Color c, int value, string str,
        bool isCorrectTemplate)
    {
        this.id = id;
        this.count = value;
        this.color = c;
        this.sprite = s;
        this.createGraph = cg;
        this.name = str;
    }
}
