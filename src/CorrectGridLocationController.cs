/*
 * Builds a grid that shows the correct answers from the practice answers. A freeze answer's
 * "rows,columns" text sets the grid size. Each correct or not-correct answer's "row,column" text
 * places the image at the same list position in questionTypeController.answersImagesAsObjectSound,
 * and correct locations are also flagged. Start runs the freeze pass and the answer pass before
 * InitiateGrid, so the grid sees the final size, images and flags. Cells are created with a null
 * controller argument.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CorrectGridLocationController : ISolver
{
    // Interface
    public GameObject answerPrefab;
    public GameObject answersParent;
    // Variables
    int mRows, mColumns;
    GridLayoutGroup mGrid;
    // Lists
    List<Vector2> mCorrectAnswers = new List<Vector2>();
    List<Vector2> mStudentAnswers = new List<Vector2>();
    List<EntityAnswers> mAnswerObject = new List<EntityAnswers>();
    /// <summary>
    /// Keyed by (row, column) as parsed from answerText; each location may appear only once, since
    /// Dictionary.Add throws on a repeated key.
    /// </summary>
    Dictionary<Vector2, Sprite> mSprites = new Dictionary<Vector2, Sprite>();
   

    // Use this for initialization
    void Start () {
        mAnswerObject = sceneObject.answers;
        foreach (EntityAnswers answer in mAnswerObject)
        {
            // Check if is Freeze
            if (answer.isCorrect == (int)AnswerType.FREEZE_ANSWER)
            {
                GenerateFreezeAnswer(answer);
            }
            
        }
      
        // Generating Answers
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == (int)AnswerType.CORRECT_ANSWER)
            {
                // i is the answer's position in the full list, freeze answers included, so the
                // image taken is the one stored at that same position.
                GenerateAnswer(mAnswerObject[i], i);
            } else if (mAnswerObject[i].isCorrect == (int)AnswerType.NOT_CORRECT_ANSWER)
            {
                GenerateAnswer(mAnswerObject[i], i);
            }

        }
        
      
        // Initializing Grid
        InitiateGrid(mRows, mColumns, mSprites, mCorrectAnswers);
        SwitchTabAnswer.instance.ChangeWrongColor();
    }

    // GenerateAnswers
    void GenerateAnswer(EntityAnswers answerObject, int index)
    {
        
           string[] answerLocation = answerObject.answerText.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
            // Text with fewer than two non-empty parts, such as "4" or "4,", is skipped; "2,,3"
            // still gives (2,3) because empty entries are dropped before the length check.
            if(answerLocation.Length > 1) {
                mSprites.Add(new Vector2 (int.Parse (answerLocation [0]), int.Parse (answerLocation [1])), questionTypeController.answersImagesAsObjectSound[index]);
                if(answerObject.isCorrect == (int)AnswerType.CORRECT_ANSWER) {
                    mCorrectAnswers.Add (new Vector2 (int.Parse (answerLocation [0]), int.Parse (answerLocation [1])));
                }
            }
    }

    void GenerateFreezeAnswer(EntityAnswers answerObject)
    {

        string[] rowsColumns = answerObject.answerText.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
        if (rowsColumns.Length > 1)
        {
            mRows = int.Parse(rowsColumns[0]);
            mColumns = int.Parse(rowsColumns[1]);
        }
    }

    //Initiate Grid
    void InitiateGrid(int rows, int columns, Dictionary<Vector2, Sprite> sprites, List<Vector2> correctAnswers) {
				mGrid = answersParent.GetComponent<GridLayoutGroup> ();
				// constraintCount receives the row count; how it is applied depends on the
				// constraint mode set on the component itself.
				mGrid.constraintCount = rows;
				RectTransform mRect = answersParent.GetComponent<RectTransform> ();
				GridLayoutGroup mGridLayout = answersParent.GetComponent<GridLayoutGroup> ();
				// A fixed cell size here, unlike the question-side grids, which derive it from the
				// parent's rect.
				mGridLayout.cellSize = new Vector2 (250, 250);
				// Create Grid
				for (int i = 0; i < rows; i++) {
						for (int j = 0; j < columns; j++) {
								// Instantiate Cells
								GameObject cell = Instantiate (answerPrefab.gameObject, Vector2.zero, Quaternion.identity);
								// Create a Cell Controller and Pass the necessary parameters
								Sprite cellSprite;
								// TryGetValue sets cellSprite to null for locations without an
								// answer, so those cells get no image.
								sprites.TryGetValue (new Vector2 (i, j), out cellSprite);
								if (correctAnswers.Contains (new Vector2 (i, j))) {
										cell.GetComponent<GridCell> ().CreateCell (new Vector2 (i, j), cellSprite, null,true);
								} else {
										cell.GetComponent<GridCell> ().CreateCell (new Vector2 (i, j), cellSprite, null, false);
								}
								// Set Parent to Cells
								cell.transform.parent = answersParent.transform;
								// Set Local Scale back to 1
								cell.transform.localScale = new Vector3 (1f, 1f, 1f);
						}
				}
		}
}
