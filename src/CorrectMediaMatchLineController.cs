/*
 * Builds the correct-answer view for a media match-line question. Start takes the
 * MediaMatchLineController under the student's answer template and turns each scored answer into a
 * right and a left MediaAnswerMatchLine, each carrying a name and a media ID. It passes both lists
 * to the filler of its second template when the controller has three right cells, and to the
 * filler of its first template otherwise.
 */
using System.Collections.Generic;
using UnityEngine;

public class CorrectMediaMatchLineController : MonoBehaviour
{
    public List<MediaAnswerMatchLine> rightList = new List<MediaAnswerMatchLine>();

    public List<MediaAnswerMatchLine> leftList = new List<MediaAnswerMatchLine>();

    public PracticeEntity sceneObject;
    List<EntityAnswers> mAnswerObjcet;

    public MediaMatchLineController mlc;

    public GameObject[] matchLineTemplate;

    private void Start()
    {
        mlc = SwitchTabAnswer.instance.StudentAnswerd.GetComponent<MediaMatchLineTemplate>().GetComponentInChildren<MediaMatchLineController>();
        mAnswerObjcet = sceneObject.answers;
        Debug.Log("Inside correct");
        foreach (var answer in mAnswerObjcet)
        {
            string[] temp = new string[0];

            if (answer.isCorrect == (int)AnswerType.CORRECT_ANSWER
                || answer.isCorrect == (int)AnswerType.NOT_CORRECT_ANSWER)
            {
                // answerText splits on "$$" into the right name and then the left name.
                var texts = answer.answerText.Split(new string[] { "$$" }, System.StringSplitOptions.RemoveEmptyEntries);
                // correctAnswerText carries the media IDs as "right,left", so "12,7" gives right
                // 12 and left 7; an empty value falls back to 4 for both, and a non-numeric part
                // makes int.Parse throw.
                if (!string.IsNullOrEmpty(answer.correctAnswerText))
                {
                    temp = answer.correctAnswerText.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
                }
                else
                {
                    temp = new string[] { "4", "4" };
                }
                leftList.Add(new MediaAnswerMatchLine { Name = texts[1], Media_ID = int.Parse(temp[1]) });
                rightList.Add(new MediaAnswerMatchLine { Name = texts[0], Media_ID = int.Parse(temp[0]) });
            }
        }
        if (mlc.rightCells.Count == 3)
        {
            matchLineTemplate[1].SetActive(true);
            matchLineTemplate[1].GetComponent<CorrectMediaMatchLineInfoFiller>().FillQuestionData(mlc, rightList, leftList);
        }
        else
        {
            matchLineTemplate[0].SetActive(true);
            matchLineTemplate[0].GetComponent<CorrectMediaMatchLineInfoFiller>().FillQuestionData(mlc, rightList, leftList);
        }
    }
}
