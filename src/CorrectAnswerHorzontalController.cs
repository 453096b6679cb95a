/*
 * Builds the read-only correct-answer view for a horizontal ordering question. Start asks
 * OrderHorizontalController to show its correct colours, then creates one tile for each answer
 * marked correct or not correct and keeps the tiles under answerParent sorted. Each tile's target
 * position comes from its correctAnswerText, stored on its CheckOrderType as indexCorrect, and
 * OrderList moves each tile to that sibling index. OrderList runs before and after each tile is
 * added and once more at the end, so the final order does not depend on the order the tiles were
 * created in.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CorrectAnswerHorzontalController : MonoBehaviour
{
    public PracticeEntity sceneObject;
    public GameObject answerParent;

    public GameObject answerPrefab;

    /// <summary>
    /// Filled from sceneObject.answers in Start, so sceneObject must be assigned before Start runs.
    /// </summary>
    private List<EntityAnswers> mAnswerObject;
    public SpriteButton spriteButton;
    /// <summary>
    /// Static, so it is shared by every instance; it holds the size of the most recently generated
    /// tile, 200x160 for a fraction tile or 280x280 otherwise.
    /// </summary>
    public static Vector2 SizeAnswer;
    // Use this for initialization
    void Start()
    {
        OrderHorizontalController.instance.ShowCorrectColor();
        mAnswerObject = sceneObject.answers;
        foreach (var answerObject in mAnswerObject)
        {
            if (answerObject.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() ||
                answerObject.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswers(answerObject, 1);
            }
            OrderList();

        }

        OrderList();
    }

    /// <summary>
    /// A tile uses the fraction layout only when the question's fractions flag is 1 and the answer
    /// text contains \frac; for example, \frac{1}{2} in a fraction question gets a 200x160 sliced
    /// tile, while the same text in a non-fraction question gets 280x280.
    /// </summary>
    void GenerateAnswers(EntityAnswers answerObject, int stateAnswer)
    {
        OrderList();
        GameObject quesitonObject = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);

        ArabicFixer.CheckLanguage(quesitonObject.GetComponentInChildren<Text>(), answerObject.answerText, InformationSubscriber.SUBJECT_ID, true, true, true);
        if(sceneObject.question.fractions==1 && answerObject.answerText.Contains(@"\frac"))
        {
            ManagerFractions.FractionContoller(quesitonObject.GetComponentInChildren<Text>());
            SizeAnswer = new Vector2(200, 160);
            quesitonObject.GetComponent<RectTransform>().sizeDelta = new Vector2(200,160);
            quesitonObject.GetComponent<LayoutElement>().preferredWidth = 200;
            quesitonObject.GetComponent<LayoutElement>().preferredHeight = 160;
            quesitonObject.GetComponent<Image>().type = Image.Type.Sliced;
        }
        else
        {
            quesitonObject.GetComponent<RectTransform>().sizeDelta = new Vector2(280, 280);
            SizeAnswer = new Vector2(280, 280);
        }
        quesitonObject.GetComponent<CheckOrderType>().indexCorrect = answerObject.correctAnswerText;
        quesitonObject.GetComponent<CheckOrderType>().AnswerId = answerObject.id;
        // At this point the tile has no parent yet, so this index does not place it among the
        // other tiles; OrderList applies indexCorrect again after SetParent.
        if (answerObject.correctAnswerText != null)
            quesitonObject.transform.SetSiblingIndex(Int32.Parse(answerObject.correctAnswerText));
        ManagerAnswerButton.CorrectAnswer(quesitonObject.GetComponent<Image>(), spriteButton.SpriteCorrect);
        // Passing false keeps the prefab's local layout values instead of converting them from
        // world space.
        quesitonObject.transform.SetParent(answerParent.transform, false);
        OrderList();
    }

    /// <summary>
    /// Each tile is placed at the index written in its correctAnswerText. A null value is
    /// skipped; a non-number value makes Int32.Parse throw.
    /// </summary>
    void OrderList()
    {
        foreach (Transform t in answerParent.transform)
        {
            if (t.GetComponent<CheckOrderType>().indexCorrect != null)
                t.transform.SetSiblingIndex(Int32.Parse(t.GetComponent<CheckOrderType>().indexCorrect));
        }
    }


}
