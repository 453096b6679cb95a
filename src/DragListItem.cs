/*
 * Fills a draggable list entry: CreateItem stores id, sprite, controller and description. It puts
 * the sprite on every Image in this object and its children, and the description on the first Text
 * found.
 */
using UnityEngine;
using UnityEngine.UI;

public class DragListItem : MonoBehaviour
{
	public int id;

	public Sprite sprite;

	public int count;

	public string description;

	public GridDragDropController createGraph;

	public void CreateItem(int id, Sprite s, GridDragDropController cg, string desc, bool isCorrectTemplate)
	{
		this.id = id;
		sprite = s;
		createGraph = cg;
		description = desc;
		Image[] componentsInChildren = GetComponentsInChildren<Image>();
		foreach (Image image in componentsInChildren)
		{
			image.sprite = s;
		}
		GetComponentInChildren<Text>().text = description;
	}
}
