/*
 * A selectable grid cell for location questions. CreateCell shows the sprite in the first child
 * and, on the correct-answer template, highlights the cell. Each click toggles selection, sends
 * the cell's id to the controller's CheckAnswer or RemoveAnswer, and adds or removes the object in
 * SwitchTabAnswer's WrongButton list.
 */
using UnityEngine;
using UnityEngine.UI;

public class GridCell : MonoBehaviour
{
	public Vector2 id;

	public Sprite sprite;

	public Sprite[] clickingSprites;

	public GridLocationController createGrid;

	private bool pressed;

	public void CreateCell(Vector2 id, Sprite s, GridLocationController cg, bool isCorrectTemplate)
	{
		this.id = id;
		sprite = s;
		createGrid = cg;
		base.transform.GetChild(0).GetComponent<Image>().sprite = s;
		if (isCorrectTemplate)
		{
			GetComponent<Image>().enabled = true;
			GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
		}
	}

	public void OnClick()
	{
		pressed = !pressed;
		if (pressed)
		{
			ManagerAnswerButton.ChangeSelectColorAnswer(GetComponent<Image>());
			createGrid.CheckAnswer(id);
			SwitchTabAnswer.instance.WrongButton.Add(base.gameObject);
		}
		else
		{
			GetComponent<Image>().color = Color.white;
			createGrid.RemoveAnswer(id);
			if (SwitchTabAnswer.instance.WrongButton.Contains(base.gameObject))
			{
				SwitchTabAnswer.instance.WrongButton.Remove(base.gameObject);
			}
		}
	}
}
