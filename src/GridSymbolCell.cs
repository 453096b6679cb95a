/*
 * A grid cell that records its position and controller and shows a sprite in its first child only
 * when one is given.
 */
using UnityEngine;
using UnityEngine.UI;

public class GridSymbolCell : MonoBehaviour
{
	public Vector2 id;

	public Sprite sprite;

	public GridSymbolLocationController createGrid;

	public void CreateCell(Vector2 id, Sprite s, GridSymbolLocationController cg)
	{
		this.id = id;
		sprite = s;
		createGrid = cg;
		if (s != null)
		{
			base.transform.GetChild(0).GetComponent<Image>().sprite = s;
		}
	}
}
