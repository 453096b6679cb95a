/*
 * Base class for question-type solvers. SetQuestionController hands in the solve state, type
 * controller and question data that the other members use, so it has to run first. Results go to
 * SolveQuestionState.SetAnswer, and the audio coroutines copy clips the controller has loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public abstract class ISolver : MonoBehaviour
{
    public SolveQuestionState solveQuestionState;
    public QuestionTypeController questionTypeController;

    public PracticeEntity sceneObject;

    public AudioClip questionReadClip, englishQuestionReadClip;
    public void SetCorrectStatus(bool isCorrect, bool isInteractable)
    {
        // Outside approval scenes and demo mode, a screenshot save is started. Its callback only
        // prints, and SetAnswer runs without waiting for it.
        if (!SceneManager.GetActiveScene().name.Contains("Approval") && !InformationSubscriber.isDemo)
        {

            FileUploader fileUploader = solveQuestionState.GetComponent<FileUploader>();
            fileUploader.SaveImage(delegate ()
            {
                print("Student Screenshot");
            });
        }
        solveQuestionState.SetAnswer(isCorrect, isInteractable);
    }

    /// <summary>
    /// This overload passes isOrder on and saves no screenshot.
    /// </summary>
    public void SetCorrectStatus(bool isCorrect, bool isInteractable, bool isOrder)
    {
        solveQuestionState.SetAnswer(isCorrect, isInteractable, isOrder);
    }

    public void SetQuestionController(SolveQuestionState sqs, QuestionTypeController qtc, PracticeEntity pe)
    {
        solveQuestionState = sqs;
        questionTypeController = qtc;
        sceneObject = pe;
    }

    /// <summary>
    /// Must run as a coroutine; the clip is copied only after the controller's load has finished.
    /// </summary>
    public IEnumerator LoadQuestionAudio()
    {
        yield return questionTypeController.LoadQuestionRead();
        questionReadClip = questionTypeController.questionRead;
    }

    public IEnumerator LoadEnglishQuestionAudio()
    {
        yield return questionTypeController.LoadEnglishQuestionRead();
        englishQuestionReadClip = questionTypeController.questionEnglishRead;
    }
}
