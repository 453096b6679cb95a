/*
 * Builds the read-only correct-answer view for a syllable drag-and-drop question. Start sorts the
 * practice answers by the number before the first comma of correctAnswerText. It creates one
 * colored answer button for each NOT_CORRECT_ANSWER entry, then asks CheckSyllable.instance to
 * recolor its drop targets, so that instance must already exist.
 */
using System;
 
using System.Collections.Generic;
 
using System.Linq;
 
using UnityEngine;
 
using UnityEngine.UI;
 
public class CorrectDragDropSyllableTemplate : MonoBehaviour
{
    public PracticeEntity sceneObject;
    public GameObject answerParent;
    public GameObject answerPrefab;
 
    private List<EntityAnswers> mAnswerObject;
 
    public string[] spliteText = null;
    private string txt;
 
    public SpriteButton spriteButton;
 
 
    void Start()
    {
        mAnswerObject = sceneObject.answers;
        // The sort key comes from GetUntilOrEmpty: "3,5" sorts as 3, while "7" or ",4" sort as 0;
        // int.Parse throws if the leading part is not a number.
        mAnswerObject = mAnswerObject.OrderBy(q => int.Parse(GetUntilOrEmpty(q.correctAnswerText))).ToList();
        foreach (EntityAnswers _answer in mAnswerObject)
        {
 
            if (_answer.isCorrect == (int)AnswerType.NOT_CORRECT_ANSWER)
            {
                GenerateAnswer(_answer);
            }
 
        }
 
        CheckSyllable.instance.ChangeColorCorrectAnswer();
 
    }
 
 
    void GenerateAnswer(EntityAnswers answerObject)
    {
 
        GameObject objectAnswerPrefab = Instantiate(answerPrefab, answerParent.transform);
 
        // Each new button moves to the front, so after the ascending sort the entry with the
        // highest key ends up first.
        objectAnswerPrefab.transform.SetAsFirstSibling();
 
 
        ArabicFixer.CheckLanguage(objectAnswerPrefab.GetComponentInChildren<Text>(), answerObject.answerText, InformationSubscriber.SUBJECT_ID, true, true, true);
 
        objectAnswerPrefab.transform.SetAsFirstSibling();
 
        objectAnswerPrefab.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
 
        objectAnswerPrefab.transform.localScale = new Vector3(1, 1, 1);
 
 
 
    }
    /// <summary>
    /// Returns the text before the first stopAt when it occurs after index 0, otherwise "0", which
    /// is also the result for null or empty text.
    /// </summary>
    public string GetUntilOrEmpty(string text, string stopAt = ",")
    {
        if (!string.IsNullOrEmpty(text))
        {
            int charLocation = text.IndexOf(stopAt, StringComparison.Ordinal);
 
            if (charLocation > 0)
            {
                return text.Substring(0, charLocation);
            }
        }
 
        return "0";
    }
 
 
 
 
}
