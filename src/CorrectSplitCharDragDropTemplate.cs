/*
 * Shows the correct answer of a split-character drag-and-drop question on a fixed slot. Start
 * passes every CORRECT_ANSWER and NOT_CORRECT_ANSWER entry to GenerateAnswer. GenerateAnswer picks
 * one letter of the entry's text by index and writes it into freezObject, marked with the correct
 * sprite. Each matching entry overwrites the slot, so the last entry with a matching index decides
 * what is shown.
 */
using System.Collections.Generic;
 
using UnityEngine;
 
using UnityEngine.UI;
 
public class CorrectSplitCharDragDropTemplate : MonoBehaviour
{
    public PracticeEntity sceneObject;
    public GameObject answerParent;
    public Text answerPrefab;
    public GameObject freezObject;
 
    private List<EntityAnswers> mAnswerObject;
 
    public string[] spliteText = null;
    private string txt;
 
    public AudioClip[] DragDropAudio;
    public SpriteButton spriteButton;
    void Start()
    {
        mAnswerObject = sceneObject.answers;
        foreach (EntityAnswers _answer in mAnswerObject)
        {
 
            if (_answer.isCorrect == (int)AnswerType.CORRECT_ANSWER)
            {
                GenerateAnswer(_answer);
            }
            else if (_answer.isCorrect == (int)AnswerType.NOT_CORRECT_ANSWER)
            {
                GenerateAnswer(_answer);
            }
 
        }
    }
 
    void GenerateAnswer(EntityAnswers answerObject)
    {
        // Letter indices are counted in the text after ArabicFixer.Fix whenever the subject is not
        // English.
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
 
            // correctAnswerText is read as a comma-separated list of letter indices, compared as
            // strings.
            spliteText = answerObject.correctAnswerText.Split(',');
 
            txt = txt + "";
 
            char[] splitCharItem = txt.ToCharArray();
            // Takes the first letter in text order whose index is listed: text "cat" with "2,0"
            // picks 'c', because index 0 is reached before index 2.
            for (int i = 0; i < splitCharItem.Length; i++)
            {
                for (int j = 0; j < spliteText.Length; j++)
                {
                    if (i.ToString() == spliteText[j])
                    {
                        ArabicFixer.CheckLanguage(freezObject.GetComponentInChildren<Text>(), (splitCharItem[i]).ToString(), InformationSubscriber.SUBJECT_ID, false, true, true);
                        ManagerAnswerButton.CorrectAnswer(freezObject.GetComponent<Image>(), spriteButton.SpriteCorrect);
                        SwitchTabAnswer.instance.ChangeWrongColor();
                        // Stops at the first match, so each entry shows at most one letter and
                        // also refreshes the answer tab's wrong color.
                        return;
                    }
                }
            }
            txt = null;
        }
    }
 
}
