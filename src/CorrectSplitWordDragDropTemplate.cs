/*
 * Shows the correct answer of a split-word drag-and-drop question on a fixed slot. Start sends
 * CORRECT_ANSWER and NOT_CORRECT_ANSWER entries to GenerateAnswer. GenerateAnswer splits the
 * entry's text on spaces and finds the first word whose index is listed in correctAnswerText. It
 * writes that word into freezObject with the correct sprite and updates the answer tab's image. A
 * later matching entry overwrites what an earlier one wrote.
 */
using System.Collections.Generic;
 
using UnityEngine;
 
using UnityEngine.UI;
 
public class CorrectSplitWordDragDropTemplate : MonoBehaviour
{
    public PracticeEntity sceneObject;
    public GameObject answerParent;
    public Text answerPrefab;
    public GameObject freezObject;
 
    private List<EntityAnswers> mAnswerObject;
 
    private string[] spliteText = null;
    private string txt;
 
    public AudioClip[] DragDropSound;
    public SpriteButton spriteButton;
 
    void Start()
    {
 
        mAnswerObject = sceneObject.answers;
 
        foreach (EntityAnswers _answer in mAnswerObject)
        {
            if (_answer.isCorrect == (int)AnswerType.CORRECT_ANSWER)
            {
                GenerateAnswer(_answer, 1);
            }
            else if (_answer.isCorrect == (int)AnswerType.NOT_CORRECT_ANSWER)
            {
                GenerateAnswer(_answer, 0);
            }
        }
    }
 
    void GenerateAnswer(EntityAnswers answerObject, int stateAnswer)
    {
        // For any subject other than English the text goes through ArabicFixer.Fix first, and word
        // indices refer to that fixed text.
        if (InformationSubscriber.SUBJECT_ID != (int)LANGUAG_TYPE.ENG)
        {
            txt = ArabicFixer.Fix(answerObject.answerText, true, true, true);
        }
        else
        {
            txt = answerObject.answerText;
        }
        if (txt != null)
        {
 
            spliteText = answerObject.correctAnswerText.Split(',');
            // Splitting on single spaces means two spaces in a row yield an empty word that still
            // takes an index; for example "the red cat" with "1" shows "red".
            string[] splitWordItem = txt.Split(' ');
            for (int i = 0; i < splitWordItem.Length; i++)
            {
 
 
                int j = 0;
                while (j < spliteText.Length)
                {
                    // Each word index is compared as a string against every listed id; the first
                    // word in text order that matches is shown and the method returns.
                    if (i.ToString() == spliteText[j])
                    {
 
                        ArabicFixer.CheckLanguage(freezObject.GetComponentInChildren<Text>(), (splitWordItem[i]).ToString(), InformationSubscriber.SUBJECT_ID, false, true, true);
                        ManagerAnswerButton.CorrectAnswer(freezObject.GetComponent<Image>(), spriteButton.SpriteCorrect);
                        SwitchTabAnswer.instance.ChangeWrongCorrectImage();
                        return;
 
                    }
                    j = j + 1;
                }
 
            }
            txt = null;
        }
    }
}
