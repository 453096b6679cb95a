/*
 * Builds the correct-answer view for a text match-line question. Start splits each scored answer
 * into a right and a left text, then takes a MatchLineController from the student's answer
 * template: its first child when two pairs were found, and its second child otherwise. It
 * activates its own second template when that controller has three right cells and its first
 * template otherwise. That template's filler then copies the cells and draws the lines.
 */
using System.Collections.Generic;
using UnityEngine;

public class CorrectMatchLineController : MonoBehaviour
{
    public List<string> rightList = new List<string>();

    public List<string> leftList = new List<string>();

    public PracticeEntity sceneObject;
    List<EntityAnswers> mAnswerObject;

    public MatchLineController mlc;

    public GameObject[] matchLineTemplates;

    private void Start()
    {
        mAnswerObject = sceneObject.answers;
        foreach (var answer in mAnswerObject)
        {
            if (answer.isCorrect == (int)AnswerType.CORRECT_ANSWER
                || answer.isCorrect == (int)AnswerType.NOT_CORRECT_ANSWER)
            {
                // answerText holds both sides separated by "$$", so "cat$$kitten" gives right
                // "cat" and left "kitten"; empty parts are dropped, so an entry with fewer than
                // two parts throws on the next lines.
                var texts = answer.answerText.Split(new string[] { "$$" }, System.StringSplitOptions.RemoveEmptyEntries);
                rightList.Add(texts[0]);
                leftList.Add(texts[1]);
            }
        }

        if (rightList.Count == 2)
        {
            mlc = SwitchTabAnswer.instance.StudentAnswerd.GetComponent<MatchLineTemplateController>().transform.GetChild(0).GetComponent<MatchLineController>();
        }
        else
        {
            mlc = SwitchTabAnswer.instance.StudentAnswerd.GetComponent<MatchLineTemplateController>().transform.GetChild(1).GetComponent<MatchLineController>();
        }

        if (mlc.rightCells.Count == 3)
        {
            matchLineTemplates[1].SetActive(true);
            matchLineTemplates[1].GetComponent<CorrectMatchLineInfoFiller>().FillQuestionData(mlc);
        }
        else
        {
            matchLineTemplates[0].SetActive(true);
            matchLineTemplates[0].GetComponent<CorrectMatchLineInfoFiller>().FillQuestionData(mlc);
        }
    }
}
