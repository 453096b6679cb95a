/*
 * A drop cell for drag-and-drop grids. CreateCell shows the expected sprite and correct color only
 * on the correct-answer template. OnClick, which DragDropSlot calls after a drop, toggles a filled
 * flag. It then sends the first child's sprite to CheckAnswer or clears the id with RemoveAnswer,
 * and keeps WrongButton in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class GridDragDropCell : MonoBehaviour
{
	public Vector2 id;

	public Sprite sprite;

	public GridDragDropController createGrid;

	private bool filled;

	public void CreateCell(Vector2 id, Sprite s, GridDragDropController cg, bool isCorrectTemplate)
	{
		this.id = id;
		sprite = s;
		createGrid = cg;
		if (isCorrectTemplate)
		{
			base.transform.GetChild(0).GetComponent<Image>().sprite = s;
			GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
		}
	}

	public void OnClick()
	{
		filled = !filled;
		if (filled)
		{
			createGrid.CheckAnswer(id, base.transform.GetChild(0).gameObject.GetComponent<Image>().sprite);
			SwitchTabAnswer.instance.WrongButton.Add(base.gameObject);
		}
		else
		{
			createGrid.RemoveAnswer(id);
			if (SwitchTabAnswer.instance.WrongButton.Contains(base.gameObject))
			{
				SwitchTabAnswer.instance.WrongButton.Remove(base.gameObject);
			}
		}
	}
}
