/*
 * Builds the review view of a split question. It first recolors the learner's selected words
 * through the splitter's static instance. Then, for each correct or not-correct answer, it adds a
 * splitter component in review mode that paints its own words green or red. It also shows the
 * freeze answer's image when a frame for it is set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// CorrectAnswerSplitTemplate:
/// This script Will manage the correct answers for each type of 
/// split question.
/// </summary>
public class CorrectAnswerSplitTemplate : MonoBehaviour
{
    public PracticeEntity sceneObject;
    public GameObject answerParent;
    public Text answerPrefab;
    public Image freezObject;
    private List<EntityAnswers> mAnswerObject;
    void Start()
    {
        // Type ids 11 and 13 share the character splitter and 12 uses the word splitter; any other
        // id skips this recolor pass.
        switch (sceneObject.question.questionTypeId)
        {
            case 13:
            case 11:
                UtilitySplitChar.instance.CorrectSplitCharEnglish(string.Empty, gameObject, true);
                break;
            case 12:
                UtilitySplitWord.instance.CorrectSplitWord(string.Empty, gameObject, true);
                break;
        }
        mAnswerObject = sceneObject.answers;
        foreach (var answer in mAnswerObject)
        {

            // For an enum, GetHashCode returns its underlying integer value, so these tests
            // compare isCorrect with the AnswerType values.
            if (answer.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() ||
                answer.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {

                GenerateAnswer(answer);
            }
            else if (answer.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode() && freezObject != null)
            {
                freezObject.GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>(AppConstantServices.IMAGE_IN_RESOURCES_FILE+answer.objectImg);
            }
        }
    }


    /// <summary>
    /// This for generate answers for current question.
    /// </summary>
    /// <param name="answerObject"></param>
    private void GenerateAnswer(EntityAnswers answerObject)
    {
        // The added components run their own Start later and read the showCorrectAnswer and
        // AnswerObject values set here; other type ids add nothing.
        switch (sceneObject.question.questionTypeId)
        {
            case 12:
                var splitWord = answerParent.AddComponent<UtilitySplitWord>();
                splitWord.showCorrectAnswer = true;
                splitWord.AnswerObject = answerObject;
                break;
            case 13:
            case 11:
                var splitChar = answerParent.AddComponent<UtilitySplitChar>();
                splitChar.showCorrectAnswer = true;
                splitChar.AnswerObject = answerObject;
                break;
        }
    }
}
