/*
 * Builds a multiple-choice block question. Start renders the question and creates a button per
 * answer. Only correct answers add to the shared UtilityTypeClick.leftAnswers, and the correct
 * answer's text gives the number BlockTypeUtility draws. GenerateAnswer registers each button with
 * ShowClickType as correct or wrong, attaches UtilityTypeClick to handle clicks, and registers its
 * audio by answer index. RandomAnswer.ChildrenRandom runs once all buttons are parented.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BlockTypeController : ISolver
{
    public Text question;
    public GameObject answerParent;
    public Button answerPrefab;
    private List<EntityAnswers> mAnswerObject;
    public AudioClip ClickSound;
    public SpriteButton spriteButton;
    public BlockTypeUtility blockUtility;

    private void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;

        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);

        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }

        // Reset before counting: with three answers of which one is correct, leftAnswers ends at
        // 1.
        UtilityTypeClick.leftAnswers = 0;

        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(mAnswerObject[i], 1, i);
                blockUtility.gameObject.SetActive(true);
                // int.Parse needs whole-number text; with several correct answers, the last one's
                // number is kept.
                blockUtility.number = int.Parse(mAnswerObject[i].answerText.Trim());
            }

            else if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(mAnswerObject[i], 0, i);
            }
        }

        RandomAnswer.instance.ChildrenRandom();
    }

    private void GenerateAnswer(EntityAnswers answerObject, int stateAnswer, int index)
    {
        UtilityTypeClick.leftAnswers += stateAnswer;
        GameObject answer = Instantiate(answerPrefab.gameObject, Vector2.zero, Quaternion.identity);
        answer.name = "Answer Button";

        if (stateAnswer == 1)
        {
            ShowClickType.Instance.AddCorrecAnswers(answer);
        }
        else
        {
            ShowClickType.Instance.AddWrongAnswers(answer);
        }

        answer.AddComponent<UtilityTypeClick>().answerObject = answerObject;
        answer.GetComponent<UtilityTypeClick>().spriteButton = spriteButton;
        answer.GetComponent<UtilityTypeClick>().solver = this;
        answer.GetComponent<AudioSource>().clip = ClickSound;
        // The lambda looks up UtilityTypeClick on the captured button at click time.
        answer.GetComponent<Button>().onClick.AddListener(() => {  answer.GetComponent<UtilityTypeClick>().OnClickAnswer(); });

        // The loop index is passed so the audio entry matches the answer's position in
        // sceneObject.answers.
        questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer, answerObject.answerTextAudio, null, null, index));
        ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText, InformationSubscriber.SUBJECT_ID, true, true, true);

        if (sceneObject.question.fractions == 1)
        {
            // Fraction layout applies only when the question has fractions enabled and the answer
            // text contains \frac.
            if (answerObject.answerText.Contains("\\frac"))
            {
                ManagerFractions.FractionContoller(answer.GetComponentInChildren<Text>());
            }
        }

        answer.transform.SetParent(answerParent.transform, false);
    }
}
