/*
 * Runs a grid drag-and-drop question. A freeze answer's "rows,columns" text sizes the grid. Each
 * correct or not-correct answer becomes one list item with its text and image. When present, the
 * answer's correctAnswerText "row,column" marks the cell where that image is expected. Start
 * parses all answers before InitiateGrid, which needs the final size, expected map and item lists,
 * and only then enables the ContentSizeFitter. CheckAnswer and RemoveAnswer record drops and
 * removals in mStudentAnswers and pass a recomputed result to SetCorrectStatus, each by its own
 * counting rule.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class GridDragDropController : ISolver
{
        // Interface
        public GameObject answerPrefab;
        public GameObject answersParent;
        public GameObject dragListParent;
        public GameObject dragListItemPrefab;
        // Items
        int dragListItems;
        public List<Sprite> mSpriteListItems;
        public List<string> mDescriptionListItems;
        // Varibles
        int mRows;
        int mColumns;
        int mCorrectAnswersCount;
        GridLayoutGroup mGrodLayoutGroup;
        // Texts
        public Text question;
        List<EntityAnswers> mAnswerObject;
        // Dictionaries
        public Dictionary<Vector2, Sprite> mCorrectAnswers = new Dictionary<Vector2, Sprite>();
        public Dictionary<Vector2, Sprite> mStudentAnswers = new Dictionary<Vector2, Sprite>();
        

        // Use this for initialization
        void Start()
        {
            InformationSubscriber.practiceEntity = sceneObject;
            mAnswerObject = sceneObject.answers;
            ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true , true);
            mDescriptionListItems = new List<string>();
            mSpriteListItems = new List<Sprite>();
            if (sceneObject.question.fractions == 1)
            {
                ManagerFractions.FractionContoller(question);
            }
            // Check if is Freeze
            foreach (EntityAnswers answer in mAnswerObject)
            {
                if (answer.isCorrect == (int)AnswerType.FREEZE_ANSWER)
                {
                    GenerateFreezeAnswer(answer);
                }

            }
            // Create List Items and set Grid size
            for (int i = 0; i < mAnswerObject.Count; i++)
            {
                if (mAnswerObject[i].isCorrect == (int)AnswerType.CORRECT_ANSWER)
                {
                    // i is the answer's position in the full list, freeze answers included, so the
                    // image taken is the one stored at that same position.
                    GenerateAnswer(mAnswerObject[i], i);
                }
                else if (mAnswerObject[i].isCorrect == (int)AnswerType.NOT_CORRECT_ANSWER)
                {
                    GenerateAnswer(mAnswerObject[i], i);
                }
            }
            // Initiate Grid
            InitiateGrid(mRows, mColumns, mCorrectAnswers , mSpriteListItems, mDescriptionListItems);
            // Enable Content Size Fitter
            answersParent.GetComponent<ContentSizeFitter>().enabled = true;

        }

        void GenerateAnswer(EntityAnswers answerObject, int index)
        {
            dragListItems++;
            // Text and image are appended together on every call, so index k of both lists always
            // refers to the same answer when the list items are built.
            mDescriptionListItems.Add(answerObject.answerText);
            mSpriteListItems.Add(questionTypeController.answersImagesAsObjectSound[index]);
            string[] answerLocation = answerObject.correctAnswerText.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
            // An answer without a usable "row,column" target still appears as a list item but has
            // no expected cell.
            if(answerLocation.Length > 1) {
                mCorrectAnswers.Add(new Vector2 (int.Parse (answerLocation [0]), int.Parse (answerLocation [1])), questionTypeController.answersImagesAsObjectSound[index]);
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
        private void InitiateGrid(int rows, int columns, Dictionary<Vector2, Sprite> correctAnswers, List<Sprite> spriteListItems, List<string> descriptionListItems)
        {
            mGrodLayoutGroup = answersParent.GetComponent<GridLayoutGroup>();
            mGrodLayoutGroup.constraintCount = rows;
            RectTransform mRect = answersParent.GetComponent<RectTransform>();
            GridLayoutGroup mGridLayout = answersParent.GetComponent<GridLayoutGroup>();
            // Same square sizing rule as the colour grid: the larger of rows and columns divides
            // the rect's width or height.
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
                    GameObject cell = Instantiate(answerPrefab.gameObject, Vector2.zero, Quaternion.identity);
                    // Set Parent to Cells
                    cell.transform.parent = answersParent.transform;
                    // Set Local Scale back to 1
                    cell.transform.localScale = new Vector3(1f, 1f, 1f);
                    // Create a Cell Controller and Pass the necessary parameters
                    if (correctAnswers.ContainsKey(new Vector2(i, j)))
                    {
                        cell.GetComponent<GridDragDropCell>().CreateCell(new Vector2(i, j), correctAnswers[new Vector2(i, j)], this, false);
                    }
                    cell.GetComponent<GridDragDropCell>().CreateCell(new Vector2(i, j), null, this, false);
                    // Each cell's own GridLayoutGroup takes the grid's cell size, so a cell's
                    // children are laid out in a slot as large as the cell itself.
                    cell.GetComponent<GridLayoutGroup>().cellSize = cell.transform.parent.GetComponent<GridLayoutGroup>().cellSize;
                }
			}
			// Index i is given to each item and picks the matching image and text. With three
			// generated answers, items 0, 1 and 2 are created.
			for (int i = 0; i < dragListItems; i++) {
			GameObject listItem = Instantiate (dragListItemPrefab.gameObject , dragListParent.transform);
				listItem.GetComponent<DragListItem> ().CreateItem (i, spriteListItems[i], this, descriptionListItems[i], false);
				// Set Local Scale back to 1, Since the Grid layout group keeps setting it to a larger value
				listItem.transform.localScale = new Vector3 (1f, 1f, 1f);
			}
        }
        // Callbacks
        public void CheckAnswer(Vector2 index, Sprite s)
        {
            // The indexer overwrites an earlier drop on the same cell instead of throwing.
            mStudentAnswers[index] = s;
            mCorrectAnswersCount = 0;
            // Every child of answersParent is expected to carry GridDragDropCell. A cell counts
            // when its id is an expected location and it has any child transform. Sprites are not
            // compared, and filled cells outside the expected set do not change the count.
            foreach (Transform child in answersParent.transform)
            {
            GridDragDropCell go = child.GetComponent<GridDragDropCell>();
                if (mCorrectAnswers.ContainsKey(go.id))
                {
                    if (child.childCount != 0)
                    {
                        mCorrectAnswersCount++;
                    }
                }

            }
            // With expected cells (0,0) and (1,1), both holding a child gives 2 = 2 and passes
            // true; if one is empty the count is 1 and false is passed.
            if (mCorrectAnswersCount == mCorrectAnswers.Count)
            {
                SetCorrectStatus(true , true);
            }
            else
            {
                SetCorrectStatus(false, true);
            }
            print(index);
        }

        public void RemoveAnswer(Vector2 index)
        {
            mCorrectAnswersCount = 0;
            // mStudentAnswers holds the picture last dropped on each cell, filled in CheckAnswer.
            mStudentAnswers.Remove(index);
            // Unlike CheckAnswer, this compares the stored sprites with the expected ones and also
            // requires the stored count to match.
            foreach (Vector2 key in mCorrectAnswers.Keys)
            {
                if (mStudentAnswers.ContainsKey(key))
                {
                    if (mCorrectAnswers[key] == mStudentAnswers[key])
                    {
                        mCorrectAnswersCount++;
                    }
                }
            }
            // True needs each expected cell to hold its own image and no other cell to hold one.
            // Expected {(0,0):A, (1,1):B} with stored {(0,0):A, (1,1):B} gives 2 = 2 = 2. A stored
            // B at (0,0) instead gives a match count of 1.
            if (mCorrectAnswersCount == mCorrectAnswers.Count && mCorrectAnswersCount == mStudentAnswers.Count)
            {
                SetCorrectStatus(true , true);
            }
            else
            {
                SetCorrectStatus(false, true);
            }
            print(index);
        }
}
