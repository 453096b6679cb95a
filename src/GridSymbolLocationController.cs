/*
 * Builds a symbol-location question: a rows-by-columns grid of cells, some showing sprites, plus
 * one answer button per choice. Start reads the answer list in two passes, first freeze entries
 * for the grid size, then correct and not-correct entries for sprites, labels and correct ids.
 * Only after both passes does it call InitiateGrid. Answer buttons report toggles through
 * CheckAnswer and RemoveAnswer, which share the student id list and recount it on every call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class GridSymbolLocationController : ISolver
{
	private int mRows;
	private int mColumns;
	public GameObject cellPrefab;
	public GameObject cellsParent;
	public GameObject answerPrefab;
	public GameObject answersParent;
	private GridLayoutGroup mGridLayoutGroup;
	private List<int> mCorrectAnswer = new List<int>();
	private List<int> mAllAnswers = new List<int>();
	private List<int> mStudentAnswers = new List<int>();
	private List<EntityAnswers> mAnswerObject = new List<EntityAnswers>();
	private Dictionary<Vector2, Sprite> mSprites = new Dictionary<Vector2, Sprite>();
	private List<string> mMultipleChoices = new List<string>();
	private int mAnswerCount;
	public Text question;
	private int mCorrectAnswerCount;
	private void Start()
	{
		InformationSubscriber.practiceEntity = sceneObject;
		mAnswerObject = sceneObject.answers;
		ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, bRtl: true, bModifyNumbers: true, bFixTashkel: true);
		if (sceneObject.question.fractions == 1)
		{
			ManagerFractions.FractionContoller(question);
		}
		mAnswerCount = 0;
		// Freeze entries are read in their own pass first, so mRows and mColumns are set before
		// InitiateGrid. If several freeze entries have two parts, the last one sets the size.
		foreach (EntityAnswers entity in mAnswerObject)
		{
			if (entity.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
			{
				GenerateFreezeAnswer(entity);
			}
		}
		// Only correct and not-correct answers add an id to mAllAnswers and a button label to
		// mMultipleChoices.
		for (int i = 0; i < mAnswerObject.Count; i++)
		{
			if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
			{
				GenerateAnswer(mAnswerObject[i], i);
				mCorrectAnswer.Add(mAnswerObject[i].id);
			}
			else if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
			{
				GenerateAnswer(mAnswerObject[i], i);
			}
		}
		mCorrectAnswerCount = 0;
		InitiateGrid(mRows, mColumns, mSprites, mMultipleChoices, mCorrectAnswer);
	}

	private void GenerateAnswer(EntityAnswers answerObject, int index)
	{
		if (answerObject.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
		{
			// correctAnswerText holds row,column: "2,3" gives key (2,3), with the sprite at the
			// answer's own index in the full list. answersImagesAsObjectSound must therefore line
			// up with mAnswerObject, and Dictionary.Add throws if two correct answers name the
			// same cell.
			string[] array = answerObject.correctAnswerText.Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries);
			if (array.Length > 1)
			{
				mSprites.Add(new Vector2(int.Parse(array[0]), int.Parse(array[1])), questionTypeController.answersImagesAsObjectSound[index]);
			}
		}
		// mAllAnswers and mMultipleChoices grow together, so index k in each belongs to the same
		// answer button.
		mAllAnswers.Add(answerObject.id);
		mMultipleChoices.Add(answerObject.answerText);
		mAnswerCount++;
	}

	private void GenerateFreezeAnswer(EntityAnswers answerObject)
	{
		// Reads rows,columns: "4,5" gives 4 rows and 5 columns. With fewer than two parts the size
		// stays unchanged, zero by default, and no cells are built.
		string[] array = answerObject.answerText.Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries);
		if (array.Length > 1)
		{
			mRows = int.Parse(array[0]);
			mColumns = int.Parse(array[1]);
		}
	}

	private void InitiateGrid(int rows, int columns, Dictionary<Vector2, Sprite> sprites, List<string> multipleChoices, List<int> correctAnswers = null)
	{
		mGridLayoutGroup = cellsParent.GetComponent<GridLayoutGroup>();
		mGridLayoutGroup.constraintCount = rows;
		RectTransform cellsRect = cellsParent.GetComponent<RectTransform>();
		GridLayoutGroup cellsGrid = cellsParent.GetComponent<GridLayoutGroup>();
		// Cells are square. With 6 columns and 4 rows in a 600-wide parent, each cell is 100 by
		// 100; when columns do not exceed rows, the parent's height is divided by rows instead.
		if (columns > rows)
		{
			cellsGrid.cellSize = new Vector2(cellsRect.rect.width / (float)columns, cellsRect.rect.width / (float)columns);
		}
		else
		{
			cellsGrid.cellSize = new Vector2(cellsRect.rect.height / (float)rows, cellsRect.rect.height / (float)rows);
		}
		cellsParent.GetComponent<ContentSizeFitter>().enabled = true;
		for (int i = 0; i < rows; i++)
		{
			for (int j = 0; j < columns; j++)
			{
				GameObject cell = UnityEngine.Object.Instantiate(cellPrefab.gameObject, Vector2.zero, Quaternion.identity);
				// Cell keys are (row, column), the same form as the keys read from
				// correctAnswerText.
				if (sprites.ContainsKey(new Vector2(i, j)))
				{
					cell.GetComponent<GridSymbolCell>().CreateCell(new Vector2(i, j), sprites[new Vector2(i, j)], this);
				}
				else
				{
					cell.GetComponent<GridSymbolCell>().CreateCell(new Vector2(i, j), null, this);
				}
				cell.transform.parent = cellsParent.transform;
				cell.transform.localScale = new Vector3(1f, 1f, 1f);
			}
		}
		for (int k = 0; k < mAnswerCount; k++)
		{
			GameObject answer = UnityEngine.Object.Instantiate(answerPrefab.gameObject, answersParent.transform);
			ManagerAnswerButton.ChangeColorAnswer(answer.GetComponent<Image>());
			// Every button is created with isCorrect false, so none is shown as correct here.
			answer.GetComponent<GridSymbolAnswer>().CreateAnswer(mAllAnswers[k], multipleChoices[k], this, false);
			answer.transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}

	public void CheckAnswer(int index)
	{
		mCorrectAnswerCount = 0;
		mStudentAnswers.Add(index);
		// Recounts from scratch and passes only when every correct id is selected and nothing else
		// is. With correct {3,7}, selecting {3,7} passes, while {3,7,9} fails because 2 is not 3.
		foreach (int correctId in mCorrectAnswer)
		{
			if (mStudentAnswers.Contains(correctId))
			{
				mCorrectAnswerCount++;
			}
		}
		if (mCorrectAnswerCount == mCorrectAnswer.Count && mCorrectAnswerCount == mStudentAnswers.Count)
		{
			SetCorrectStatus(true, true);
		}
		else
		{
			SetCorrectStatus(false, true);
		}
		print(index);
	}

	public void RemoveAnswer(int index)
	{
		mCorrectAnswerCount = 0;
		// Remove drops one occurrence of the id, and the same full recount then decides again, so
		// deselecting an extra choice can turn the status correct.
		mStudentAnswers.Remove(index);
		foreach (int correctId in mCorrectAnswer)
		{
			if (mStudentAnswers.Contains(correctId))
			{
				mCorrectAnswerCount++;
			}
		}
		if (mCorrectAnswerCount == mCorrectAnswer.Count && mCorrectAnswerCount == mStudentAnswers.Count)
		{
			SetCorrectStatus(true, true);
		}
		else
		{
			SetCorrectStatus(false, true);
		}
		print(index);
	}
}
