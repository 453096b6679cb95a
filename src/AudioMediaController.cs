/*
 * Builds a multiple-choice question screen in Start. It publishes the scene's practice entity,
 * renders the question text and, for sound or image questions, a media object under ParentMeida.
 * It then creates one answer object under answerParent for each answer marked correct or not
 * correct, and wires its click handling through UtilityClick. UtilityTypeClick.leftAnswers is
 * reset and then raised by one per correct answer, so it ends equal to the number of correct
 * answers. RandomAnswer.instance.ChildrenRandom runs once, after every answer object exists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AudioMediaController : ISolver
{
    public Text question;

    public GameObject answerParent;
    public GameObject ParentMeida;
    public GameObject AudioQuestions;
    public GameObject ImageMedia;

    public GameObject TextMedia;
    public GameObject multiAnswerBox;

    public AudioClip clickSound;

    public SpriteButton spriteButton;

    private Sprite sprite;

    /// <summary>
    /// Same list as sceneObject.answers; its indexes line up with the media arrays of
    /// questionTypeController, which GenerateAnswer reads by index.
    /// </summary>
    private List<EntityAnswers> mAnswerObject;
    private void Start()
    {
        // QACell reads InformationSubscriber.practiceEntity.question when cells are clicked, so it
        // must point at this question before any answer is used.
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;

        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);

        // A fractions value of exactly 1 turns on fraction rendering; here it applies to the
        // question text, and later to each text answer that contains \frac.
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }
        switch (sceneObject.question.questionMediaId)
        {
            case MediaType.SOUND:
                // The audio prefab keeps its Image and AudioSource on child 0; the clip comes from
                // the question's support audio.
                GameObject AudioAnswer = Instantiate(AudioQuestions);
                ManagerAnswerButton.ChangeColorAnswer(AudioAnswer.transform.GetChild(0).GetComponent<Image>());
                AudioAnswer.transform.SetParent(ParentMeida.transform, false);
                AudioAnswer.transform.GetChild(0).GetComponent<AudioSource>().clip = questionTypeController.questionAudioAsSupportDoc;
                break;
            case MediaType.IMAGE:
                GameObject ImageAnswer = Instantiate(ImageMedia);
                ImageAnswer.transform.SetParent(ParentMeida.transform, false);
                ImageAnswer.GetComponent<Image>().sprite = questionTypeController.questionImageAsSupportDoc;
                break;
        }

        #region UtilityClick
        // Reset before the loop so that answers from an earlier question are not counted. With two
        // correct answers and one wrong answer, it ends at 2.
        UtilityTypeClick.leftAnswers = 0;
        UtilityTypeClick.checkPrefab = multiAnswerBox;
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            // isCorrect is an int compared with the enum's hash code. Answers with any other
            // value, such as a freeze answer, get no object at all.
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(mAnswerObject[i], 1, i);
            }
            else if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(mAnswerObject[i], 0, i);
            }
        }



        // Called only after the loop, so it sees every generated answer under its parent.
        RandomAnswer.instance.ChildrenRandom();

        #endregion
    }

    /// <summary>
    /// stateAnswer is 1 for a correct answer and 0 for a wrong one, and is added straight to
    /// leftAnswers. index picks this answer's clip or sprite from questionTypeController's
    /// per-answer arrays.
    /// </summary>
    private void GenerateAnswer(EntityAnswers answerObject, int stateAnswer, int index)
    {
        UtilityTypeClick.leftAnswers += stateAnswer;
        switch (answerObject.answerMediaId)
        {
            case MediaType.SOUND:
                GameObject AudioAnswer = Instantiate(AudioQuestions);
                AudioAnswer.transform.SetParent(answerParent.transform, false);
                AudioAnswer.transform.GetChild(0).GetComponent<AudioSource>().clip = questionTypeController.answersAudioAsObjectSound[index];
                UtilityClick(answerObject, stateAnswer, AudioAnswer, clickSound);
                break;
            case MediaType.IMAGE:
                GameObject ImageAnswer = Instantiate(ImageMedia);
                ImageAnswer.transform.SetParent(answerParent.transform, false);
                ImageAnswer.transform.GetChild(0).GetComponent<Image>().sprite = questionTypeController.answersImagesAsObjectSound[index];
                UtilityClick(answerObject, stateAnswer, ImageAnswer, clickSound);
                break;
            // Missing-number answers share the text answer path.
            case MediaType.MISSING_NUMBER:
            case MediaType.TEXT:
                GameObject TextAnswer = Instantiate(TextMedia);
                TextAnswer.transform.SetParent(answerParent.transform, false);
                ArabicFixer.CheckLanguage(TextAnswer.GetComponentInChildren<Text>(), answerObject.answerText, InformationSubscriber.SUBJECT_ID, true, true, true);
                if (sceneObject.question.fractions == 1)
                {
                    if (answerObject.answerText.Contains("\\frac"))
                    {
                        ManagerFractions.FractionContoller(TextAnswer.GetComponentInChildren<Text>());
                    }
                }
                // Hands the text object and its answer audio to questionTypeController along with
                // the same index.
                questionTypeController.GetAudioAnswer(new AudioAnswerEntity(TextAnswer, answerObject.answerTextAudio, null, null, index));
                UtilityClick(answerObject, stateAnswer, TextAnswer, clickSound);

                break;

        }
    }
    /// <summary>
    /// Registers the answer with ShowClickType as correct or wrong, then attaches a
    /// UtilityTypeClick that carries the answer data, the sprites and this solver. The answer root
    /// must have an AudioSource and a Button, because both are fetched without null checks.
    /// </summary>
    private void UtilityClick(EntityAnswers answerObject, int stateAnswer, GameObject answer, AudioClip ClickAudio)
    {
        if (stateAnswer == 1)
        {
            ShowClickType.Instance.AddCorrecAnswers(answer);
        }
        else
        {
            ShowClickType.Instance.AddWrongAnswers(answer);
        }
        // AddComponent returns the new component, and the GetComponent calls below find that same
        // instance.
        answer.AddComponent<UtilityTypeClick>().answerObject = answerObject;
        answer.GetComponent<UtilityTypeClick>().spriteButton = spriteButton;
        answer.GetComponent<UtilityTypeClick>().solver = this;
        // The AudioSource on the answer root receives the click sound. The media clip set in
        // GenerateAnswer stays on child 0.
        answer.GetComponent<AudioSource>().clip = ClickAudio;
        // The listener looks up UtilityTypeClick when the click happens, not when the listener is
        // added.
        answer.GetComponent<Button>().onClick.AddListener(delegate { answer.GetComponent<UtilityTypeClick>().OnClickAnswer(); });

    }
}
