/*
 * Runs a grid colouring question. Start turns each correct or not-correct answer into a palette
 * colour and an expected colour at its "row,column" cell. It also reads the grid size and an
 * instruction text from the freeze answer. InitiateGrid then lays out white cells, each given this
 * controller, and one palette button per collected colour. The public callbacks CheckAnswer and
 * RemoveAnswer record or clear a cell's colour in mStudentAnswers. Each time, they recompute the
 * result from scratch and pass it to SetCorrectStatus.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GridColorController : ISolver {

		// Interface
		public GameObject cellPrefab;
		public GameObject cellsParent;
		public GameObject colorsParent;
		public GameObject colorButtonsPrefab;
		// Varibles
		int mRows;
		int mColumns;
		public int mCorrectAnswersCount;
		GridLayoutGroup mGridLayoutGroup;
		public List<Color> colorButtons;
		// Texts
		public Text question;
		List<EntityAnswers> mAnswerObject;
		public Text freezeText;
		// Dictionaries
		Dictionary<Vector2, Color> mCorrectAnswers = new Dictionary<Vector2, Color>();
		Dictionary<Vector2, Color> mStudentAnswers = new Dictionary<Vector2, Color>();
		// Colors
		public Color pickedColor = new Color(1f, 1f, 1f, 1f);
	// Use this for initialization
	void Start () {
			// Set Practice Enatity for GameData
			InformationSubscriber.practiceEntity = sceneObject;
			// Instantiate ColorButtons
			colorButtons = new List<Color>();
			mAnswerObject = sceneObject.answers;
			// Check language for question text
			ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
			mCorrectAnswersCount = 0;
			// Check for fractions
			if (sceneObject.question.fractions == 1) {
					ManagerFractions.FractionContoller (question);
			}
			// Generating Answers and getting the GridLayoutGroup Information
			int j = 0;
			for (int i = 0; i < mAnswerObject.Count; i++) {
					if (mAnswerObject [i].isCorrect == (int)AnswerType.CORRECT_ANSWER || mAnswerObject [i].isCorrect == (int)AnswerType.NOT_CORRECT_ANSWER) {
							Color tempColorHolder = MatchColor (mAnswerObject [i].correctAnswerText);
							// One palette entry per answer, duplicates kept: two blue answers give
							// two blue buttons.
							colorButtons.Add (tempColorHolder);
							string[] answerLocation = mAnswerObject [i].answerText.Split (new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
							if (answerLocation.Length > 1) {
									// j counts only the answers added here; the expected colour
									// is taken from this answer itself.
									mCorrectAnswers.Add (new Vector2 (int.Parse (answerLocation [0]), int.Parse (answerLocation [1])), tempColorHolder);
									j++;
							}
					} else if (mAnswerObject [i].isCorrect == (int)AnswerType.FREEZE_ANSWER) {
							// Check for language for freeze text
							ArabicFixer.CheckLanguage(freezeText, mAnswerObject [i].answerText, InformationSubscriber.SUBJECT_ID, false, true , false);
							// Unlike the other grid controllers, here the freeze answer's
							// correctAnswerText holds "rows,columns", while its answerText is the
							// instruction shown in freezeText.
							string[] rowsColumns = mAnswerObject [i].correctAnswerText.Split (new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
							if (rowsColumns.Length > 1) {
									mRows = int.Parse (rowsColumns [0]);
									mColumns = int.Parse (rowsColumns [1]);
							}
					}
			}
			// Generate Grid
			InitiateGrid (mRows, mColumns, mCorrectAnswers);


	}

	// Match Color
	Color MatchColor (string nameColor)
	{
			// Case and surrounding spaces are ignored, so " Orange" matches "orange". Any
			// unrecognised name falls back to the same colour as "blue".
			switch (nameColor.ToLower().Trim()) {
            case "blue":
                // RGBA 41, 171, 226, 255
																	return HexColorManager.HexToColor ("29ABE2");
			case "purple":
                // RGBA 168, 168, 222, 255
                return HexColorManager.HexToColor("A8A8DE");
            case "orange":
                // RGBA 239, 172, 49, 255
                    return HexColorManager.HexToColor("EFAC31");
			default:
				return HexColorManager.HexToColor ("29ABE2");
			}
	}
	//Initiate Grid
	private void InitiateGrid(int rows , int columns, Dictionary<Vector2, Color> correctAnswers = null) {
	mGridLayoutGroup = cellsParent.GetComponent<GridLayoutGroup> ();
    mGridLayoutGroup.constraintCount = rows;
    RectTransform mRect = cellsParent.GetComponent<RectTransform>();
    GridLayoutGroup mGridLayout = cellsParent.GetComponent<GridLayoutGroup>();
    // Cells are square and sized by the larger dimension. For a 1000×600 rect, 3 rows and 5
    // columns give 1000/5 = 200; 4 rows and 4 columns take the else branch and give 600/4 = 150.
    if (columns > rows)
    {
        mGridLayout.cellSize = new Vector2(mRect.rect.width / columns, mRect.rect.width / columns);
    }
    else
    {
        mGridLayout.cellSize = new Vector2(mRect.rect.height / rows, mRect.rect.height / rows);
    }
    // Create Grid
    for (int i = 0; i < rows; i++) {
			for (int j = 0; j < columns; j++) {
				// Instantiate Cells
				GameObject cell = Instantiate (cellPrefab.gameObject, Vector2.zero, Quaternion.identity);
				// Create a Cell Controller and Pass the necessary parameters
				cell.GetComponent<GridColorCell> ().CreateCell (new Vector2 (i, j), Color.white, this, false);
				// Set Parent to Cells
				cell.transform.parent = cellsParent.transform;
				// Set Local Scale back to 1
				cell.transform.localScale = new Vector3(1f , 1f, 1f);
			}
		}
			// Buttons follow the order in which answers appear in the list, and each one receives
			// this controller.
			for (int i = 0; i < colorButtons.Count; i++) {
			GameObject colorButton = Instantiate (colorButtonsPrefab.gameObject , colorsParent.transform);
				colorButton.GetComponent<ColorButtons> ().CreateButton (colorButtons[i], this);
				// Set Local Scale back to 1, Since the Grid layout group keeps setting it to a larger value
				colorButton.transform.localScale = new Vector3 (1f, 1f, 1f);
			}
		}

	// Callbacks
	public void ColorChanged (Color c) {
		// Only stores the choice; nothing in this class reads pickedColor after it is set.
		pickedColor = c;
	}

	public void CheckAnswer (Vector2 index, Color c) {
		mCorrectAnswersCount = 0;
		// Dictionary.Add throws if this cell already has an entry, so a cell has to be cleared
		// through RemoveAnswer before it is recorded again.
		mStudentAnswers.Add (index, c);
		foreach (Vector2 key in mCorrectAnswers.Keys) {
			if (mStudentAnswers.ContainsKey (key)) {
				if (mCorrectAnswers [key] == mStudentAnswers [key]) {
					mCorrectAnswersCount++;
					print (mStudentAnswers.ContainsKey (key) + " " + mCorrectAnswers [key] + " " + mStudentAnswers [key]);
				}
			}
		}
		// True needs every expected cell matched and no extra coloured cell. With expected (0,0)
		// blue and (1,2) orange, colouring both gives 2 = 2 = 2. Also colouring (2,2) makes the
		// student count 3, and a wrong colour on (1,2) drops the match count to 1; either case
		// passes false.
		if (mCorrectAnswersCount == mCorrectAnswers.Count && mCorrectAnswersCount == mStudentAnswers.Count) {
			SetCorrectStatus (true, true);
		} else {
			SetCorrectStatus (false, true);
		}
		print (index);
	}

	public void RemoveAnswer (Vector2 index, Color c) {
		mCorrectAnswersCount = 0;
		// Removing a cell that has no entry changes nothing; the count is then rebuilt the same
		// way as in CheckAnswer.
		mStudentAnswers.Remove (index);
		foreach (Vector2 key in mCorrectAnswers.Keys) {
			if (mStudentAnswers.ContainsKey (key)) {
				if (mCorrectAnswers [key] == mStudentAnswers [key]) {
					mCorrectAnswersCount++;
				}
			}
		}
		if (mCorrectAnswersCount == mCorrectAnswers.Count && mCorrectAnswersCount == mStudentAnswers.Count) {
			SetCorrectStatus (true, true);
		} else {
			SetCorrectStatus (false, true);
		}
		print (index);
	}
}
