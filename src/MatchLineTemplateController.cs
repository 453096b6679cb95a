/*
 * Starts a text match-the-line question. It publishes the scene entity to InformationSubscriber
 * and puts the question text in both labels, with fraction layout when flagged. It then splits
 * each graded answer into a right and a left entry and hands both lists to one of two
 * MatchLineController templates.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MatchLineTemplateController : ISolver
{
    public Text question2, question3;
    public AudioSource ReadQuestion2, ReadQuestion3;
    List<EntityAnswers> mAnswerObject;
    public GameObject[] matchLineTemplates;
    public List<string> rightList = new List<string>();
    public List<string> leftList = new List<string>();

    void Start()
    {
        InformationSubscriber.practiceEntity = this.sceneObject;
        mAnswerObject = this.sceneObject.answers;

        ArabicFixer.CheckLanguage(question3, this.sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
        if(sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question3);
        }

        ArabicFixer.CheckLanguage(question2, this.sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question2);
        }

        for (int i = 0; i < mAnswerObject.Count; i++)
        {

            // Only answers marked correct or not-correct become pairs; other isCorrect values are
            // skipped.
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() || mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                // For example, "3+1$$4" gives right "3+1" and left "4". Both sides must be
                // non-empty, since empty entries are dropped and element 1 is read.
                string[] mAnswerText = mAnswerObject[i].answerText.Split(new string[] { "$$" }, System.StringSplitOptions.RemoveEmptyEntries);
                rightList.Add(mAnswerText[0]);
                leftList.Add(mAnswerText[1]);
            }
        }
        setListAnswer(rightList, leftList);
    }

    private void setListAnswer(List<string> right, List<string> left)
    {
        // Exactly two pairs use the first template; any other count uses the second.
        if (right.Count == 2)
        {
            matchLineTemplates[0].SetActive(true);
            matchLineTemplates[0].GetComponent<MatchLineController>().FillQuestionData(right, left, this);
        }
        else
        {
            matchLineTemplates[1].SetActive(true);
            matchLineTemplates[1].GetComponent<MatchLineController>().FillQuestionData(right, left, this);
        }

    }


}
