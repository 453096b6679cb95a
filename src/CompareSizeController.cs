/*
 * Builds a size-comparison question. Each correct or wrong answer becomes a clickable picture
 * whose square size comes from its correctAnswerText. Each picture is wired to a
 * UtilityCompareSize that reports clicks back to this solver. The static
 * UtilityCompareSize.leftAnswers is reset and then counts the correct answers as they are built.
 * Answers are registered with ShowClickType as correct or wrong, and RandomAnswer is called only
 * after all of them exist.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CompareSizeController : ISolver
{
    public Text question;
    public GameObject answerParent;
    public GameObject answerPrefab;
    public AudioClip clickSound;

    private List<EntityAnswers> mAnswerObject;

    public void InstantiateQuestionController()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }

       // Reset before counting, because the field is static and would otherwise carry over from an
       // earlier question.
       UtilityCompareSize.leftAnswers = 0;
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == EntityAnswers.AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer( mAnswerObject[i], 1,i);
            }
            else if (mAnswerObject[i].isCorrect == EntityAnswers.AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer( mAnswerObject[i], 0, i);
            }
        }
        RandomAnswer.instance.ChildrenRandom();
    }

    /// <summary>
    /// statusAnswer is 1 for a correct answer and 0 for a wrong one, so adding it counts correct
    /// answers only. For example, two correct and one wrong leaves leftAnswers at 2.
    /// </summary>
    private void GenerateAnswer( EntityAnswers answerObject, int statusAnswer, int index)
    {
        UtilityCompareSize.leftAnswers += statusAnswer;
        GameObject answerImage = Instantiate(answerPrefab);
        answerImage.transform.SetParent(answerParent.transform, false);
        answerImage.transform.localScale = new Vector3(1, 1, 1);

        if (statusAnswer == 1)
        {
            ShowClickType.Instance.AddCorrecAnswers(answerImage);
        }
        else {
            ShowClickType.Instance.AddWrongAnswers(answerImage);
        }

        // Added only when the prefab lacks it. Its RequireComponent attribute makes Unity add an
        // AudioSource along with it.
        if (!answerImage.GetComponent<UtilityCompareSize>())
        {
            answerImage.AddComponent<UtilityCompareSize>();
        }
        answerImage.GetComponent<UtilityCompareSize>().answerObject = answerObject;
        answerImage.GetComponent<UtilityCompareSize>().solver = this;
        answerImage.GetComponent<UtilityCompareSize>().answerCorrectly = statusAnswer == 1 ;

        // Maps "1" to 500, "2" to 400, "3" to 300, and "4" or any other text to 200 units per
        // side.
        switch (answerObject.correctAnswerText)
        {
            case "1":
                answerImage.GetComponent<RectTransform>().sizeDelta = new Vector2(500f, 500f);
                break;
            case "2":
                answerImage.GetComponent<RectTransform>().sizeDelta = new Vector2(400f, 400f);
                break;
            case "3":
                answerImage.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 300f);
                break;
            case "4":
                answerImage.GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 200f);
                break;
            default:
                answerImage.GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 200f);
                break;
        }
        // The picture is taken from answersImagesAsObjectSound at the answer's index in the
        // entity's list.
        answerImage.transform.GetChild(0).GetComponent<Image>().sprite = questionTypeController.answersImagesAsObjectSound[index];

        answerImage.GetComponent<AudioSource>().clip = clickSound;
        // The lambda captures this answerImage, so each button calls its own UtilityCompareSize.
        answerImage.GetComponent<Button>().onClick.AddListener(() => answerImage.GetComponent<UtilityCompareSize>().OnClickAnswer());
    }
}
