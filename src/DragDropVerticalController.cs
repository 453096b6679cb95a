/*
 * Builds a vertical drag-and-drop question from sceneObject.answers. CORRECT_ANSWER entries become
 * draggable buttons, and NOT_CORRECT_ANSWER entries become drop containers with an image and an
 * expected answer. Start resets the static DropContainer.MultiAnswers, and GenerateAnswers
 * increments it once per draggable answer, not per container. RandomAnswer.instance then shuffles
 * the results once they all exist.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DragDropVerticalController : ISolver
{
    public Text question;
    public GameObject answerDragParent;
    public GameObject answerDropParent;
    public Button answerPrefab;
    public GameObject dropContainerPrefab;
    private List<EntityAnswers> mAnswerObject;
    public GameObject soundObject;


    void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);

        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }
        switch (sceneObject.question.questionMediaId)
        {
            case MediaType.SOUND:
                // For sound questions, soundObject's child at index 2 must hold the AudioSource
                // that gets the support audio.
                soundObject.SetActive(true);
                soundObject.transform.GetChild(2).GetComponent<AudioSource>().clip= questionTypeController.questionAudioAsSupportDoc;
                break;
        }

        DropContainer.MultiAnswers = 0;
        GenerateAnswers();
        RandomAnswer.instance.ChildrenRandom();

    }
    private void GenerateAnswers()
    {
        for (int counter = 0; counter < mAnswerObject.Count; counter++)
        {
            if (mAnswerObject[counter].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {

                // Counts draggable answers, so the total tracks how many items can be placed.
                DropContainer.MultiAnswers++;

                Button answer = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
                ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), mAnswerObject[counter].answerText, InformationSubscriber.SUBJECT_ID, true, true, true);
                answer.GetComponent<DragableUI>().correctAnswer = mAnswerObject[counter].correctAnswerText;
                answer.GetComponent<DragableUI>().AnswerId = mAnswerObject[counter].id;
                questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer.gameObject,
                    mAnswerObject[counter].answerTextAudio, null, null, counter));


                // Fraction rendering applies only when the question allows fractions and this
                // answer's text holds \frac.
                if (sceneObject.question.fractions == 1 && mAnswerObject[counter].answerText.Contains("\\frac"))
                {
                    ManagerFractions.FractionContoller(answer.GetComponentInChildren<Text>());
                }
                answer.transform.SetParent(answerDragParent.transform, false);
            }
            else if (mAnswerObject[counter].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GameObject dragDropContainer = Instantiate(dropContainerPrefab, Vector2.zero, Quaternion.identity);
                dragDropContainer.transform.SetParent(answerDropParent.transform, false);

                dragDropContainer.AddComponent<DropContainer>().correctAnswer = mAnswerObject[counter].correctAnswerText;
                dragDropContainer.GetComponent<DropContainer>().sceneObject = sceneObject;
                dragDropContainer.GetComponent<DropContainer>().solver = this;
                // The sprite is loaded from Resources by prefix plus objectImg. A name with no
                // matching asset leaves the sprite null.
                dragDropContainer.GetComponent<Image>().sprite = Resources.Load<Sprite>(AppConstantServices.IMAGE_IN_RESOURCES_FILE + mAnswerObject[counter].objectImg);
            }
        }
    }
}
