/*
 * A grid cell colored with the color picked in its GridColorController. On the correct template it
 * shows its own stored color. Otherwise each click toggles between the picked color and white and
 * reports the id and new color.
 */
using UnityEngine;
using UnityEngine.UI;

public class GridColorCell : MonoBehaviour
{
	public Vector2 id;

	public Color color;

	public GridColorController gridColorController;

	private bool colored;

	public void CreateCell(Vector2 id, Color c, GridColorController cg, bool isCorrectTemplate)
	{
		this.id = id;
		gridColorController = cg;
		color = c;
		if (isCorrectTemplate)
		{
			GetComponent<Image>().color = c;
		}
	}

	public void OnClick()
	{
		// Clicks are ignored while the picked color is opaque white, so the colored flag flips
		// only once another color is chosen.
		if (gridColorController.pickedColor != new Color(1f, 1f, 1f, 1f))
		{
			colored = !colored;
			if (colored)
			{
				GetComponent<Image>().color = gridColorController.pickedColor;
				gridColorController.CheckAnswer(id, GetComponent<Image>().color);
			}
			else
			{
				GetComponent<Image>().color = Color.white;
				gridColorController.RemoveAnswer(id, GetComponent<Image>().color);
			}
		}
	}
}
