/*
 * Builds a drag-and-drop counting exercise: every correct or wrong answer adds several draggable
 * copies of its picture to answerDragParent and one labelled drop container to answerDropParent.
 * Both sides carry the answer's id as their correctAnswer string. Freeze answers are skipped, and
 * RandomAnswer.instance.ChildrenRandom runs once all objects exist.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DragDropPictureTemplate : ISolver
{
    public Text question;
    public GameObject answerDragParent;
    public GameObject answerDropParent;
    public GameObject dropContainerPrefab;
    public GameObject answerDragPrefab;
    public SpriteButton spriteButton;

    List<EntityAnswers> mAnswerObject;
    Sprite spriteAnswerImage;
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

        GenerateAnswers();
        RandomAnswer.instance.ChildrenRandom();
    }

    private void GenerateAnswers()
    {
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == (int)AnswerType.CORRECT_ANSWER || mAnswerObject[i].isCorrect == (int)AnswerType.NOT_CORRECT_ANSWER)
            {
                // Pictures come from answersImages at the same index and are made before the
                // container; an answer with id 7 and correctAnswerText "3" yields three pictures
                // with correctAnswer "7" and a container expecting "7".
                RepeatingObject(questionTypeController.answersImages[i], mAnswerObject[i]);

                GameObject answer = Instantiate(dropContainerPrefab, Vector2.zero, Quaternion.identity);
                // The prefab's child 1 must hold the label Text, and child 2 is the object added
                // to SwitchTabAnswer.instance.WrongButton.
                ArabicFixer.CheckLanguage(answer.transform.GetChild(1).GetComponent<Text>(), mAnswerObject[i].answerText, InformationSubscriber.SUBJECT_ID);
                answer.transform.SetParent(answerDropParent.transform, false);
                answerDropParent.GetComponent<CheckDDPicture>().dropObject.Add(answer);
                // One CheckDDPicture on answerDropParent collects every container and is handed
                // this solver on each pass.
                answerDropParent.GetComponent<CheckDDPicture>().solver = this;
                answer.GetComponentInChildren<DropRepeatingPictureUI>().correctAnswer = mAnswerObject[i].id.ToString();
                answer.GetComponentInChildren<DropRepeatingPictureUI>().answerDrag = answerDragParent;
                SwitchTabAnswer.instance.WrongButton.Add(answer.transform.GetChild(2).gameObject);
            }
        }
    }

    private void RepeatingObject(Sprite s, EntityAnswers answer)
    {
        if (!string.IsNullOrEmpty(answer.correctAnswerText))
        {
            // Empty correctAnswerText adds no pictures, and text int.Parse cannot read throws
            // FormatException.
            int count = int.Parse(answer.correctAnswerText);
            for (int i = 0; i < count; i++)
            {
                GameObject picture = Instantiate(answerDragPrefab, Vector2.zero, Quaternion.identity);
                picture.GetComponent<Image>().sprite = s;
                picture.GetComponent<Image>().preserveAspect = true;
                picture.transform.SetParent(answerDragParent.transform, false);
                picture.GetComponent<DragRepeatingPictureUI>().answerId = answer.id;
                picture.GetComponent<DragRepeatingPictureUI>().correctAnswer = answer.id.ToString();
                picture.transform.localScale = new Vector3(1f, 1f, 1f);
            }
        }
    }
}
