/*
 * Displays one assignment and, when clicked, loads its settings into the static
 * InformationSubscriber and ASSIGNMENT_DATA fields before switching to the LoadingQuestion scene.
 * SetCellInfo stores the Assignment that OnClicked later reads, so it has to run first. OnClicked
 * clears the earlier assignment state and then writes the new values. Saved progress is carried
 * over only for assignment mode 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GoToAssignmentCell : MonoBehaviour
{
    public Assignment assignmentData;

    public Text remainingDays;
    public Text numberOfQuestions;
    public Text assignmentTitle;

    public void SetCellInfo(Assignment assignment)
    {
        assignmentData = assignment;
        if(assignmentData.assignmentMode == 1)
        {
            // The cast to int drops the fraction, so 3.9 remaining days shows as 3.
            remainingDays.text = ((int)assignment.remainingDays).ToString();
        }
        else
        {
            remainingDays.text = "Finished";
        }
        
        numberOfQuestions.text = assignmentData.totalQuestions.ToString();
        
        // This shortens the title held in assignmentData itself. A 20-character title becomes 12
        // characters plus "...", and it stays that way for OnClicked and any later call.
        if(assignmentData.assignmentTitle.Length > 12)
        {
            assignmentData.assignmentTitle = assignmentData.assignmentTitle.Substring(0, 12) + "...";
        }

        // Both branches make the same call.
        if (assignmentData.subjectId == 3)
        {
            ArabicFixer.CheckLanguage(assignmentTitle, assignmentData.assignmentTitle, 6, false, true, true);
        }
        else
        {
            ArabicFixer.CheckLanguage(assignmentTitle, assignmentData.assignmentTitle, 6, false, true, true);
        }
            
    }

    public void OnClicked()
    {
        Debug.Log("START");

        // Clearing has to come before the assignments below, because it zeroes
        // TOTAL_ASSIGNMENT_QUESTIONS and QUESTIONS_COUNT, which are set again right after.
        ClearAssignmentData();
        
        InformationSubscriber.PRACTICE_MODE = assignmentData.assignmentMode;
        InformationSubscriber.AssignmentId = assignmentData.id;
        InformationSubscriber.SUBJECT_ID = assignmentData.subjectId; 
        InformationSubscriber.TOTAL_ASSIGNMENT_QUESTIONS = assignmentData.totalQuestions;
        ASSIGNMENT_DATA.QUESTIONS_COUNT = assignmentData.totalQuestions.ToString();

        // We need to check if it has been an Assignment before or not
        if (assignmentData.assignmentMode == 1)
        {
            InformationSubscriber.NUMBER_OF_QUESTIONS = assignmentData.studentTotalAnswers;
            InformationSubscriber.CorrectAssignmentQuestion = assignmentData.correctAnswers;
            ASSIGNMENT_DATA.COINS = assignmentData.coins;
            ASSIGNMENT_DATA.OLD_DIAMONDS = assignmentData.diamonds;
        }
        else
        {
            InformationSubscriber.NUMBER_OF_QUESTIONS = 0;
        }      
        

        InformationSubscriber.SHOW_CORRECT_ANSWERS = assignmentData.showCorrectAnswer;

        ASSIGNMENT_DATA.TIME_NOW = System.DateTime.Now;
        // The log starts with default DateTime values and zeros for the counters that are not
        // known yet.
        InformationSubscriber.practice = new PracticeLog(InformationSubscriber.id
            , InformationSubscriber.PRACTICE_MODE
            , new System.DateTime()
            , new System.DateTime()
            , InformationSubscriber.SUBJECT_ID
            , InformationSubscriber.TOTAL_ASSIGNMENT_QUESTIONS
            , 0
            ,InformationSubscriber.AssignmentId
            ,0);

        // Set before the scene load so the value is already in place when LoadingQuestion starts.
        LoadingScreen.NamePlanet = "ManagerTemplate";
          
        SceneManager.LoadScene("LoadingQuestion");

    }

    /// <summary>
    /// Resets the shared totals, counts and rewards to empty or zero. OLD_DIAMONDS is not touched
    /// here, so mode 1 overwrites it in OnClicked while other modes keep any earlier value.
    /// </summary>
    public void ClearAssignmentData()
    {
        ASSIGNMENT_DATA.TOTAL = string.Empty;
        ASSIGNMENT_DATA.TIME = string.Empty;
        ASSIGNMENT_DATA.QUESTIONS_COUNT = string.Empty;
        ASSIGNMENT_DATA.COINS = 0;
        ASSIGNMENT_DATA.DIAMONDS = 0;
        InformationSubscriber.TOTAL_ASSIGNMENT_QUESTIONS = 0;
        InformationSubscriber.CorrectAssignmentQuestion = 0;
        InformationSubscriber.NUMBER_OF_QUESTIONS = 0;
    }

}
