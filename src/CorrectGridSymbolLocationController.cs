/*
 * Shows the correct answers for a grid symbol question. Start reads sceneObject.answers and, for
 * each answer marked correct, instantiates answerPrefab under answersParent and passes its
 * answerText to GridSymbolAnswer.CreateAnswer. Other answer kinds, freeze answers included, are
 * ignored, so no grid size is read.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CorrectGridSymbolLocationController : MonoBehaviour
{
    public GameObject answerPrefab;
    public GameObject answersParent;
    public PracticeEntity sceneObject;
    // Variables
    int mCorrectAnswersCount;
    int mAnswersCount;
    int mRows, mColumns;
    // Lists
    List<int> mCorrectAnswers = new List<int>();
    List<EntityAnswers> mAnswerObject = new List<EntityAnswers>();
    List<string> mMultipleChoices = new List<string>();
   

    // Use this for initialization
	void Start () {
        mAnswerObject = sceneObject.answers;
        foreach (EntityAnswers answer in mAnswerObject)
        {
            if (answer.isCorrect == (int)AnswerType.CORRECT_ANSWER)
            {
                GenerateAnswer(answer);
            }
        }

    }



    // GenerateAnswers
    void GenerateAnswer(EntityAnswers answerObject)
    {
        // Instantiate Cells
        GameObject answer = Instantiate(answerPrefab.gameObject, answersParent.transform);
        // Create a Cell Controller and Pass the necessary parameters
        answer.GetComponent<GridSymbolAnswer>().CreateAnswer(1 , answerObject.answerText, null, true);
        // Set Local Scale back to 1
        answer.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
    }
}
