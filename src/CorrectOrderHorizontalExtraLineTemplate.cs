/*
 * Builds the correct-answer view for the horizontal ordering question with an extra line, plus a
 * copy of what the student placed. Correct tiles come from answers whose correctAnswerText packs
 * "position,label"; each gets the correct sprite and is sorted by that position. Student tiles are
 * cloned from the children of OrderHorizontalExtraLineContoller's answerParent, copying their
 * first child's text and their image sprite and colour. Start calls ShowCorrectColor on that
 * controller before copying, so the copies carry whatever look it set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CorrectOrderHorizontalExtraLineTemplate : MonoBehaviour
{
    public PracticeEntity sceneObject;
    public GameObject answerParent, answerSutdentParent, answerPrefab;
    private List<EntityAnswers> mAnswerObject;
    public SpriteButton spriteButton;

    void Start()
    {
        OrderHorizontalExtraLineContoller.instance.ShowCorrectColor();
        mAnswerObject = sceneObject.answers;

        foreach (EntityAnswers answerObjec in mAnswerObject)
        {
            if ((answerObjec.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() ||
                 answerObjec.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode()))
            {
                GenerateAnswers(answerObjec, 1);
            }

            OrderList(answerParent);
        }

        OrderList(answerParent);

        // Student copies keep the order of the student's children; OrderList is never run on
        // answerSutdentParent.
        foreach (Transform childStudent in OrderHorizontalExtraLineContoller.instance.answerParent.transform)
        {
            GenerateSutdntAnswer(childStudent);
        }
    }

    void GenerateSutdntAnswer(Transform answerStudnet)
    {
        GameObject answer = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);

        ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerStudnet.GetChild(0).GetComponent<Text>().text,
            InformationSubscriber.SUBJECT_ID, true, true, true);

        // This assignment replaces whatever CheckLanguage wrote with the student's text exactly as
        // it stands.
        answer.transform.GetComponentInChildren<Text>().text = answerStudnet.GetChild(0).GetComponent<Text>().text;

        answer.transform.SetParent(answerSutdentParent.transform, false);
        answer.GetComponent<Image>().sprite = answerStudnet.GetComponent<Image>().sprite;
        answer.GetComponent<Image>().color = answerStudnet.GetComponent<Image>().color;
    }

    void GenerateAnswers(EntityAnswers answerObject, int stateAnswer)
    {
        OrderList(answerParent);
        GameObject answer = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);

        if (answerObject.correctAnswerText != null)
        {
            // Example: "2,Paris" gives position 2 and label Paris. RemoveEmptyEntries turns ",x"
            // into just ["x"], which int.Parse then throws on. A null correctAnswerText leaves the
            // tile with no index, so OrderList leaves it where it lands.
            var text = answerObject.correctAnswerText.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);

            // With a single entry the tile gets its index but no label.
            if (text.Length > 1)
            {
                ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), text[1], InformationSubscriber.SUBJECT_ID, true, true, true);
            }
            answer.GetComponent<CheckOrderType>().indexCorrect = text[0];
            answer.GetComponent<CheckOrderType>().AnswerId = answerObject.id;
            answer.transform.SetSiblingIndex(int.Parse(text[0]));
        }

        ManagerAnswerButton.CorrectAnswer(answer.GetComponent<Image>(), spriteButton.SpriteCorrect);
        answer.transform.SetParent(answerParent.transform, false);
        OrderList(answerParent);
    }

    /// <summary>
    /// TryParse skips tiles whose index is null or not a number instead of throwing, unlike the
    /// other correct-answer templates.
    /// </summary>
    void OrderList(GameObject answerParent)
    {
        foreach (Transform child in answerParent.transform)
        {
            int index;
            if (int.TryParse(child.GetComponent<CheckOrderType>().indexCorrect, out index))
            {
                child.transform.SetSiblingIndex(index);
            }
        }
    }

}
