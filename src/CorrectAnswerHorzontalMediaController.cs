/*
 * Builds the read-only correct-answer view for the horizontal media ordering question. SetData is
 * the entry point and must run first, since it stores the controller that UtilityOrder reads audio
 * clips and sprites from. It asks the live OrderHorizontalMediaController to colour the student's
 * tiles, then creates one tile per correct or not-correct answer, then sorts the tiles by their
 * stored position. Each tile's CheckOrderType.indexCorrect holds that position as text, and
 * OrderList turns it into sibling order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CorrectAnswerHorzontalMediaController : MonoBehaviour
{
    public PracticeEntity sceneObject;
    public GameObject answerParent, answerMediaPrefab;
    public SpriteButton spriteButton;
    private QuestionTypeController questionTypeController;
    private Sprite sprite;
    private List<EntityAnswers> mAnswerObject;
    public void SetData(QuestionTypeController qtc)
    {
        questionTypeController = qtc;
        OrderHorizontalMediaController.instance.ShowCorrectColor();
        mAnswerObject = sceneObject.answers;
        // The loop index i is also the index into the controller's audio and image arrays, so it
        // counts every answer, skipped ones included; answers [freeze, A, B] give A slot 1 and B
        // slot 2.
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() ||
                mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswers(mAnswerObject[i], i);
            }
        }

        OrderList();
    }

    void GenerateAnswers(EntityAnswers answerObject, int index)
    {
        GameObject answer = Instantiate(answerMediaPrefab, Vector2.zero, Quaternion.identity);
        // UtilityOrder parents the tile only for SOUND or IMAGE media; any other media type leaves
        // it unparented until the SetParent below.
        UtilityOrder(answerObject, answer, index);
        answer.GetComponent<CheckOrderType>().indexCorrect = answerObject.correctAnswerText;
        answer.GetComponent<CheckOrderType>().AnswerId = answerObject.id;
        if (answerObject.correctAnswerText != null)
        {
            answer.transform.SetSiblingIndex(int.Parse(answerObject.correctAnswerText));
        }

        ManagerAnswerButton.CorrectAnswer(answer.GetComponent<Image>(), spriteButton.SpriteCorrect);
        answer.transform.SetParent(answerParent.transform, false);
        OrderList();
    }

    private void UtilityOrder(EntityAnswers answerObject, GameObject answer, int index)
    {
        switch (answerObject.answerMediaId)
        {
            case MediaType.SOUND:
                answer.transform.SetParent(answerParent.transform, false);
                // AddComponent puts a new AudioSource on the tile's first child, and its clip
                // comes from the array slot matching the answer's place in the full list.
                answer.transform.GetChild(0).gameObject.AddComponent<AudioSource>().clip = questionTypeController.answersAudioAsObjectSound[index];
                break;
            case MediaType.IMAGE:
                answer.transform.SetParent(answerParent.transform, false);
                answer.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = questionTypeController.answersImagesAsObjectSound[index];
                break;
        }
    }
    /// <summary>
    /// Called after each tile is added and once more at the end, so the order is corrected again as
    /// every tile arrives.
    /// </summary>
    void OrderList()
    {
        foreach (Transform child in answerParent.transform)
        {
            // Each pass moves a child to its stored index; a tile whose correctAnswerText was null
            // keeps its place. int.Parse throws when indexCorrect is not a number.
            if (child.GetComponent<CheckOrderType>().indexCorrect == null)
            {
                continue;
            }
            child.transform.SetSiblingIndex(int.Parse(child.GetComponent<CheckOrderType>().indexCorrect));
        }
    }
}
