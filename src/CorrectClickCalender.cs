/*
 * Shows the correct answers for a click calendar question. Start restyles the player's recorded
 * buttons through SwitchTabAnswer using the wrong sprite. It then builds a button for each correct
 * answer, marks it with the correct sprite, and sizes the grid by the same rule as the question.
 * sceneObject, answerPrefab and spriteButton come from CalendarTypeManager.SetData and must be set
 * before Start runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CorrectClickCalender : MonoBehaviour
{
    public PracticeEntity sceneObject;
    public GameObject answerParent;
    public Button answerPrefab;
    public SpriteButton spriteButton;
    private List<EntityAnswers> mAnswerObject;

    private void Start()
    {
        // The wrong sprite is stored first so that ChangeWrongCorrectImage sees it.
        if (SwitchTabAnswer.instance.WrongButton != null)
        {
            SwitchTabAnswer.instance.WrongSprite = spriteButton.SpriteWrong;
            SwitchTabAnswer.instance.ChangeWrongCorrectImage();
        }

        mAnswerObject = sceneObject.answers;

        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(mAnswerObject[i], 1, i);
            }
        }

        CheckLongChar();
    }

    private void GenerateAnswer(EntityAnswers answerObject, int stateAnswer, int index)
    {
        GameObject answer = Instantiate(answerPrefab.gameObject, Vector2.zero, Quaternion.identity);

        ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText, InformationSubscriber.SUBJECT_ID, true, true, true);

        // worldPositionStays is false, so the button keeps the prefab's local layout under the
        // answer parent.
        answer.transform.SetParent(answerParent.transform, false);

        if (stateAnswer == 1)
        {
            ManagerAnswerButton.CorrectAnswer(answer.GetComponent<Image>(), spriteButton.SpriteCorrect);
        }
    }

    private void CheckLongChar()
    {
        var longestCharacters = 0;
        foreach (Transform a in answerParent.transform)
        {
            if (longestCharacters < a.GetComponentInChildren<Text>().text.Length)
            {
                longestCharacters = a.GetComponentInChildren<Text>().text.Length;
            }
        }

        print(longestCharacters + " Count character is ");


        // Uses the same thresholds as ClickCalendarController: under three characters gives 250 by
        // 250 cells and font size 100, and anything longer gives 400 by 200 cells.
        if (longestCharacters < 3)
        {
            answerParent.GetComponent<GridLayoutGroup>().cellSize = new Vector2(250, 250);

            foreach (Transform a in answerParent.transform)
            {
                a.GetComponentInChildren<Text>().fontSize = 100;
            }
        }

        else
        {
            answerParent.GetComponent<GridLayoutGroup>().cellSize = new Vector2(400, 200);
        }
    }
}
