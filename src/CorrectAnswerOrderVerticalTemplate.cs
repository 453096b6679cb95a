/*
 * Builds the correct-answer view for the vertical ordering question on Start, reading the entity
 * from InformationSubscriber and overwriting the value OrderTypeManager assigns. It first asks
 * OrderVerticalController to colour the student's rows, then creates a text row for each correct
 * or not-correct answer and sorts rows by CheckOrderType.indexCorrect. DynamicSprite.lengthText is
 * shared with OrderVerticalController, which resets it to zero; rows here can raise it, and
 * FetchSpriteButton runs only after all rows exist.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CorrectAnswerOrderVerticalTemplate : MonoBehaviour
{
    public PracticeEntity sceneObject;
    public GameObject answerParent, answerPrefab;
    private List<EntityAnswers> mAnswerObject;
    void Start()
    {

        OrderVerticalController.instance.ShowCorrectColor();

        sceneObject = InformationSubscriber.practiceEntity;
        mAnswerObject = sceneObject.answers;

        foreach (EntityAnswers answerObjec in mAnswerObject)
        {
            if ((answerObjec.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() ||
                 answerObjec.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode()))
            {
                GenerateAnswers(answerObjec, 1);
            }

            // Runs after every answer, skipped ones too, and again after the loop, so rows are
            // re-sorted as each one arrives.
            OrderList();
        }

        OrderList();
        DynamicSprite.instance.FetchSpriteButton();
    }

    void GenerateAnswers(EntityAnswers answerObject, int stateAnswer)
    {
        OrderList();
        GameObject answer = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);

        ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText,
            InformationSubscriber.SUBJECT_ID, true, true, true);

        answer.GetComponent<CheckOrderType>().indexCorrect = answerObject.correctAnswerText;
        // Keeps the largest length seen so far; the stored value is the length of the text after
        // CheckLanguage has set it.
        if (DynamicSprite.lengthText < answerObject.answerText.Length)
        {
            DynamicSprite.lengthText = answer.GetComponentInChildren<Text>().text.Length;
        }

        if (answerObject.correctAnswerText != null)
        {
            answer.transform.SetSiblingIndex(int.Parse(answerObject.correctAnswerText));
        }

        answer.transform.SetParent(answerParent.transform, false);
        OrderList();
    }

    void OrderList()
    {
        foreach (Transform child in answerParent.transform)
        {
            if (child.GetComponent<CheckOrderType>().indexCorrect == null)
            {
                continue;
            }
            child.transform.SetSiblingIndex(int.Parse(child.GetComponent<CheckOrderType>().indexCorrect));
        }
    }
}
