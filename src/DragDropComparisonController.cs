/*
 * Sets up a comparison drag-and-drop question. It publishes the practice entity to
 * InformationSubscriber and renders the question text, with fraction handling when the question's
 * fractions flag is 1. For sound questions it shows a sound player, then it builds the answer
 * objects. GenerateAnswers turns each answer, by its isCorrect code, into one of three things: a
 * draggable button, a drop slot given the expected answer and a reference to this solver, or a
 * fixed transparent label under freezObjcetParent. Shuffling by RandomAnswer and aligning the
 * first two fixed labels happen only after generation, so both steps see the created objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DragDropComparisonController : ISolver
{

    public Text                 question;
    public GameObject           answerDragParent;
    public GameObject           answerDropParent;
    public GameObject           freezObjcetParent;
    public Button               answerPrefab;
    public GameObject           freezObject;
    public GameObject           dropContainerPrefab;
    public GameObject           soundObject;
    public SpriteButton spriteButton;
    private List<EntityAnswers> mAnswerObject;

    // Use this for initialization
    void Start()
    {
        // Static, so other components read the current question from here; it is set before
        // anything else in Start.
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;

        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID , true , true , true);

        // Fractions
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }

        // Media ids 0 and 1 need no extra setup; only sound enables soundObject, whose third child
        // holds the AudioSource.
        switch (sceneObject.question.questionMediaId)
        {
            case 0:

                break;
            case 1:

                break;
            case MediaType.SOUND:
                soundObject.SetActive(true);
                soundObject.transform.GetChild(2).GetComponent<AudioSource>().clip = questionTypeController.questionAudioAsSupportDoc;
                break;
        }
        GenerateAnswers();
        RandomAnswer.instance.ChildrenRandom();
        changeAlignementText();
    }

    private void GenerateAnswers()
    {
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                Button answer = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);

                ManagerAnswerButton.SpriteSubject(answer.GetComponent<Image>() , spriteButton.SpriteIdel);

                // The drag component carries this answer's correctAnswerText and id.
                answer.GetComponent<DragComparsion>().correctAnswer = mAnswerObject[i].correctAnswerText;
                answer.GetComponent<DragComparsion>().AnswerId = mAnswerObject[i].id;
                ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), mAnswerObject[i].answerText, InformationSubscriber.SUBJECT_ID, true, true, true);

                // Fraction rendering applies only when the question flag is 1 and this answer's
                // text contains the \frac marker.
                if (sceneObject.question.fractions == 1 && mAnswerObject[i].answerText.Contains("\\frac"))
                {
                    ManagerFractions.FractionContoller(answer.GetComponentInChildren<Text>());
                }
                // Index i, the answer's position in the full list, ties the audio request to this
                // answer.
                questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer.gameObject, mAnswerObject[i].answerTextAudio , null, null, i));
                answer.transform.SetParent(answerDragParent.transform, false);
            }
            else if(mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GameObject drop = Instantiate(dropContainerPrefab, Vector2.zero, Quaternion.identity);
                drop.transform.SetParent(answerDropParent.transform, false);
                // DropComparisonContainer is added at runtime rather than taken from the prefab,
                // so the GetComponent calls on the next lines find this new instance; solver
                // stores this controller on it.
                drop.AddComponent<DropComparisonContainer>().correctAnswer = mAnswerObject[i].correctAnswerText.ToString();
                drop.GetComponent<DropComparisonContainer>().AnswerDropId = mAnswerObject[i].id;
                drop.GetComponent<DropComparisonContainer>().question_type_id = sceneObject.question.questionTypeId;
                drop.GetComponent<DropComparisonContainer>().solver = this;
            }
            else if(mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                Button answerFreez = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);

                ArabicFixer.CheckLanguage(answerFreez.GetComponentInChildren<Text>(), mAnswerObject[i].answerText, InformationSubscriber.SUBJECT_ID, false, true, true);

                ManagerAnswerButton.SpriteSubject(answerFreez.GetComponent<Image>(), spriteButton.SpriteIdel);

                // Frozen items keep black text, but their background Image gets alpha 0 so only
                // the text shows, and they are not interactable.
                answerFreez.GetComponentInChildren<Text>().color = Color.black;
                answerFreez.GetComponent<Image>().color = new Color(answerFreez.GetComponent<Image>().color.r, answerFreez.GetComponent<Image>().color.g, answerFreez.GetComponent<Image>().color.b, 0);
                answerFreez.interactable = false;
                answerFreez.transform.SetParent(freezObjcetParent.transform, false);

                if (sceneObject.question.fractions == 1 && mAnswerObject[i].answerText.Contains("\\frac"))
                {
                    ManagerFractions.FractionContoller(answerFreez.GetComponentInChildren<Text>());
                }

            }
        }
    }

    private void changeAlignementText()
    {
        // Expects at least two frozen items, since GetChild throws when the index is out of range.
        // The first is right-aligned and the second left-aligned; any items after the second keep
        // the prefab alignment.
        if (freezObjcetParent.transform.GetChild(0).GetComponentInChildren<Text>() != null)
        {
            freezObjcetParent.transform.GetChild(0).GetComponentInChildren<Text>().alignment = TextAnchor.MiddleRight;
        }
        if (freezObjcetParent.transform.GetChild(1).GetComponentInChildren<Text>() != null)
        {
            freezObjcetParent.transform.GetChild(1).GetComponentInChildren<Text>().alignment = TextAnchor.MiddleLeft;
        }

    }

}
