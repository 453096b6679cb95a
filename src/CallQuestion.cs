using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Opens a question the child answered (a row of the skills or assignments pages) on the question
/// page's approval template, which loads a question by its number when isGoByNumber is set
/// (GetApprovalQuestionState). answerStatus 1 opens it with the correct answers shown, 0 as the
/// child met it: the page runs in lesson mode, where SHOW_CORRECT_ANSWERS decides that.
/// </summary>
public class CallQuestion : MonoBehaviour
{
    public void CallQuestionID(StudentQuestion question, int answerStatus, bool isLeveledReading = false)
    {
        InformationSubscriber.isGoByNumber = true;
        InformationSubscriber.NumberQuestionEditor = question.QuestionId.ToString();
        InformationSubscriber.PRACTICE_MODE = (int)InformationSubscriber.enumModePractice.LESSON;
        InformationSubscriber.SHOW_CORRECT_ANSWERS = answerStatus;
        // A question of a leveled-reading story rather than of the skills.
        InformationSubscriber.IsInStoryQuestions = isLeveledReading;

        LoadingScreen.NamePlanet = "ManagerTemplateApproval";
        SceneManager.LoadScene("LoadingQuestion");
    }
}
