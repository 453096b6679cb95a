/*
 * Builds a display-only grid that shows the correct answer. Each answer text of the form
 * "rows,columns,count" creates rows times columns cells, and the first count cells get the correct
 * color. After that, SwitchTabAnswer is asked to recolor its wrong buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CorrectColoringDecimalsController : MonoBehaviour
{
	public GameObject answerPrefab; // the answer button
	public GameObject answersParent;
	public Sprite[] images;
	public PracticeEntity sceneObject;

	List<EntityAnswers> mAnswerObject;
	int mCorrectAnswerAsNumber;
	int counter = 0;
	int mRows;
	int mColumns;
	
	public void Start()
	{
        mAnswerObject = sceneObject.answers;
        foreach (var answerObject in mAnswerObject)
		{
			var userAnswer = answerObject.answerText.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
			if (userAnswer.Length == 3)
			{
				GenerateAnswers(int.Parse(userAnswer[0]), int.Parse(userAnswer[1]), int.Parse(userAnswer[2]));
			}
		}
		
		SwitchTabAnswer.instance.ChangeWrongColor();
	}

	void GenerateAnswers(int rows, int columns, int correctAnswerAsNumber)
	{
        mCorrectAnswerAsNumber = correctAnswerAsNumber;
        mRows = rows;
        mColumns = columns;
        for (int j = 0; j < mColumns; j++)
		{
			for (int i = 0; i < mRows; i++)
			{
				var go = Instantiate(answerPrefab.gameObject, answersParent.transform);
				go.transform.localScale = new Vector3(1, 1, 1);
				go.GetComponent<DecimalCell>().decimalController = GetComponent<ColoringDecimalsController>();
				// counter is a field, so its value carries over between answers. With "3,4,5", the
				// first five of the twelve cells are colored, and a later answer colors cells only
				// while counter is still below that answer's count.
				if (counter < correctAnswerAsNumber)
				{
					counter++;
					//make it green and lock it
					go.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
				}
			}
		}
	}
}
