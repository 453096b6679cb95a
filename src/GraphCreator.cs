/*
 * Draws a simple bar-chart frame on a UI panel. On Start it adds a vertical and a horizontal axis
 * line from the panel's origin, then one bar, all as UILineRenderer instances of the same prefab.
 */
using UnityEngine;

public class GraphCreator: MonoBehaviour
{
	public RectTransform panel;
	public GameObject graphBarPrefab;

	int spaceBetweenBars;
	int currentBarCount;
	
	// Use this for initialization
	void Start()
	{
		// currentBarCount times spaceBetweenBars gives the bar's x position, so the first bar
		// stands 30 units from the vertical axis.
		currentBarCount = 1;
		spaceBetweenBars = 30;
		CreateFrame();
		CreateSomeBars();
	}

	private void CreateFrame()
	{
		CreateLine(new Vector2(0, 0), new Vector2(0, panel.rect.height), 2);
		CreateLine(new Vector2(0, 0), new Vector2(panel.rect.width, 0), 2);
	}

	private void CreateSomeBars()
	{
		// The bar's thickness is 20% of the panel width and its height is half the panel height.
		// With a 500-wide, 300-high panel it is 100 thick, stands at x = 30 and rises to 150.
		int lineWidth = (((int)panel.rect.width) * 20) / 100;

		CreateLine(new Vector2(currentBarCount * spaceBetweenBars, 0),
			new Vector2(currentBarCount * spaceBetweenBars, ((panel.rect.height * 50) / 100)), lineWidth);
	}

	/// <summary>
	/// Works like CreateLine but also advances currentBarCount, the value CreateSomeBars uses for
	/// the bar's x position.
	/// </summary>
	private void CreateBar(Vector2 point1, Vector2 point2, int width)
	{
		GameObject line = Instantiate(graphBarPrefab);
		line.transform.SetParent(panel.transform);
		line.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
		line.GetComponent<RectTransform>().localScale = Vector3.one;
		UnityEngine.UI.Extensions.UILineRenderer lineRenderer = line.GetComponent<UnityEngine.UI.Extensions.UILineRenderer>();
		lineRenderer.LineThickness = width;
		lineRenderer.Points[0] = point1;
		lineRenderer.Points[1] = point2;

		currentBarCount++;
	}

	private void CreateLine(Vector2 point1, Vector2 point2, int width)
	{
		GameObject line = Instantiate(graphBarPrefab);
		line.transform.SetParent(panel.transform);
		line.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
		line.GetComponent<RectTransform>().localScale = Vector3.one;
		UnityEngine.UI.Extensions.UILineRenderer lineRenderer = line.GetComponent<UnityEngine.UI.Extensions.UILineRenderer>();
		lineRenderer.LineThickness = width;
		lineRenderer.Points[0] = point1;
		lineRenderer.Points[1] = point2;
	}
}
