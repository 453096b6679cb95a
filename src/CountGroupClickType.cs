/*
 * Builds a counting exercise where each correct answer gets a button plus a group of repeated
 * pictures, and each wrong answer gets only a button. InstantiateQuestionController publishes
 * sceneObject, renders the question, resets UtilityTypeClick.leftAnswers, then handles answers in
 * list order before calling RandomAnswer.instance.ChildrenRandom. Buttons reach this solver
 * through UtilityTypeClick; answers whose isCorrect is neither value are skipped.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CountGroupClickType : ISolver
{
    public Text question;
    public GameObject answerParent;
    public GameObject cointainerParent;
    public Button answerPrefab;
    public GameObject cointainerPrefab;
    List<EntityAnswers> mAnswerObject;

    public SpriteButton spriteButton;
    public AudioClip ClickSound;
    public void InstantiateQuestionController()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;

        //Load Question
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID);
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }
        // Load Answers
        UtilityTypeClick.leftAnswers = 0;
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == (int)AnswerType.CORRECT_ANSWER)
            {
                GenerateAnswer(mAnswerObject[i], 1, i);
                CreateCointainer(mAnswerObject[i], i);
            }
            else if (mAnswerObject[i].isCorrect == (int)AnswerType.NOT_CORRECT_ANSWER)
            {
                GenerateAnswer(mAnswerObject[i], 0, i);
            }
        }
        RandomAnswer.instance.ChildrenRandom();
    }

    private void GenerateAnswer(EntityAnswers answerObject, int statusAnswer, int index)
    {
        // Status 1 for correct and 0 for wrong is added to the total zeroed in
        // InstantiateQuestionController, so leftAnswers ends as the number of correct answers; two
        // correct and one wrong give 2.
        UtilityTypeClick.leftAnswers = UtilityTypeClick.leftAnswers + statusAnswer;
        GameObject answer = Instantiate(answerPrefab.gameObject, Vector2.zero, Quaternion.identity);
        answer.name = "Answer Button";

        if (statusAnswer == 1)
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
        // checkPrefab is static, so this clears the value shared by every UtilityTypeClick each
        // time a button is made.
        UtilityTypeClick.checkPrefab = null;

        answer.GetComponent<AudioSource>().clip = ClickSound;
        answer.GetComponent<Button>().onClick.AddListener(() =>
        {
            answer.GetComponent<UtilityTypeClick>().OnClickAnswer();
        });

        // audio

        questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer, answerObject.answerTextAudio,null,null,index));


        ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText, InformationSubscriber.SUBJECT_ID);
        //Check Factions
        if (sceneObject.question.fractions == 1 && answerObject.answerText.Contains("\\frac"))
        {
            ManagerFractions.FractionContoller(answer.GetComponentInChildren<Text>());
        }



        // SetParent with worldPositionStays false keeps the prefab's local layout values under
        // answerParent.
        answer.transform.SetParent(answerParent.transform, false);
    }


    private void CreateCointainer(EntityAnswers answerObject, int index)
    {
        GameObject cointainer = Instantiate(cointainerPrefab, Vector2.zero, Quaternion.identity);
        cointainer.transform.SetParent(cointainerParent.transform, false);
        cointainer.transform.localScale = new Vector3(1f, 1f, 1f);

        // ?? falls back to the object-sound image list when answersImages has no sprite here; both
        // lists are indexed by the answer's position in sceneObject.answers.
        Sprite s = questionTypeController.answersImages[index] ?? questionTypeController.answersImagesAsObjectSound[index];

        // The trimmed correctAnswerText is the number of pictures; " 4 " yields four.
        RepeatingObject(s, cointainer.transform, answerObject.correctAnswerText.Trim());
    }

    private void RepeatingObject(Sprite s, Transform parent, string countObject)
    {
        // An empty string or a count of zero or less adds nothing, and text int.Parse cannot read
        // throws FormatException.
        if (!string.IsNullOrEmpty(countObject))
        {
            int count = int.Parse(countObject);
            for (int i = 0; i < count; i++)
            {
                GameObject picture = new GameObject("Answer " + i);
                picture.AddComponent<Image>().sprite = s;
                picture.GetComponent<Image>().preserveAspect = true;
                picture.transform.SetParent(parent, false);
            }
        }
    }
}
