/*
 * Builds a click exercise beside a counting picture: correct and wrong answers become buttons in
 * answerParent, and each freeze answer adds repeated copies of its picture to pictureParent.
 * InstantiateQuestionController publishes sceneObject, renders the question, resets
 * UtilityTypeClick.leftAnswers and dispatches answers in list order before
 * RandomAnswer.instance.ChildRand. After pictures are added, Update reorders them among their
 * siblings over several frames.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MultiPictureRepeatingClickTemplate : ISolver {

    public Text question;
    public GameObject answerParent;
    public GameObject pictureParent;
    public GameObject answerPrefab;
    private List<EntityAnswers> mAnswerObject;
    public SpriteButton spriteButton;
    public AudioClip clickSound;
    /// <summary>
    /// Last count read by GenerateFreezeAnswer; it starts at "0" and carries over between freeze
    /// answers.
    /// </summary>
    private string correcCount = "0";
    /// <summary>
    /// Shuffle budget for Update: 50 or more stops the shuffling, and RepeatingObject sets it to 0
    /// to start a new round.
    /// </summary>
    public int randomObject = 50;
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
            }
            else if (mAnswerObject[i].isCorrect == (int)AnswerType.NOT_CORRECT_ANSWER)
            {
                GenerateAnswer(mAnswerObject[i], 0, i);
            }
            else if (mAnswerObject[i].isCorrect == (int)AnswerType.FREEZE_ANSWER)
            {
                GenerateFreezeAnswer(mAnswerObject[i], i);
            }
        }
        RandomAnswer.instance.ChildRand();
    }

    private void GenerateAnswer(EntityAnswers answerObject, int statusAnswer, int index)
    {
        // Status 1 for correct and 0 for wrong is summed, so leftAnswers ends as the number of
        // correct answers, for example 2 for two correct and three wrong.
        UtilityTypeClick.leftAnswers = UtilityTypeClick.leftAnswers + statusAnswer;
        GameObject answer = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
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
        UtilityTypeClick.checkPrefab = null;

        answer.GetComponent<AudioSource>().clip = clickSound;
        answer.GetComponent<Button>().onClick.AddListener(() => { answer.GetComponent<UtilityTypeClick>().OnClickAnswer(); });
        questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer, answerObject.answerTextAudio, null, null, index));
        ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText, InformationSubscriber.SUBJECT_ID,true,true,false);
        //Check Factions
        if (sceneObject.question.fractions == 1 && answerObject.answerText.Contains("\\frac"))
        {
            ManagerFractions.FractionContoller(answer.GetComponentInChildren<Text>());
        }

        answer.transform.SetParent(answerParent.transform, false);
    }

    private void GenerateFreezeAnswer(EntityAnswers answerObject, int index)
    {
        // answerText wins over correctAnswerText; when both are empty the earlier count, or the
        // initial "0", is reused.
        if (!string.IsNullOrEmpty(answerObject.answerText))
        {
            correcCount = answerObject.answerText;  
        }
        else if (!string.IsNullOrEmpty(answerObject.correctAnswerText))
        {
            correcCount = answerObject.correctAnswerText;
        }
        // ?? falls back to answersImagesAsObjectSound when answersImages has no sprite at this
        // index.
        RepeatingObject(questionTypeController.answersImages[index] ?? questionTypeController.answersImagesAsObjectSound[index], pictureParent.transform, correcCount);
    }

    void Update()
    {
        // Each moved child adds 1, so with 5 pictures a frame adds 5 and ten frames reach 50; with
        // two or fewer children nothing moves and the budget stays below 50.
        if (randomObject < 50)
        {
            if(pictureParent.transform.childCount > 2)
            {
                foreach (Transform child in pictureParent.transform)
                {
                    // Random.Range with ints excludes the upper bound, so the index runs from 0 to
                    // childCount - 1.
                    child.SetSiblingIndex(Random.Range(0, pictureParent.transform.childCount));
                    randomObject++;
                }
            }

        }
    }


    private void RepeatingObject(Sprite sp, Transform parent, string countObject)
    {
        if (!string.IsNullOrEmpty(countObject))
        {
            int count = int.Parse(countObject);
            for (int i = 0; i < count; i++)
            {
                GameObject picture = new GameObject("answer " + i);
                picture.AddComponent<Image>().sprite = sp;
                picture.GetComponent<Image>().preserveAspect = true;
                picture.transform.SetParent(parent, false);
                
            }
        }
        // The reset happens even when no picture was added, starting a new shuffle round in
        // Update.
        randomObject = 0;
    }
}
