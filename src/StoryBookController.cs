/*
 * Configures per-page recording and audio controls for a two-page book view. SetData stores the
 * flags and chooses between the finish and questions buttons. SetFromBookPro reads the current
 * paper from bookPro and, for each side, shows or hides its recorder, timer and player. It passes
 * each shown control the assignment or story id and that side's page number. A page number of 0
 * counts as no page and hides all three controls on that side.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryBookController : MonoBehaviour
{
    public GameObject rightEarRecording;
    public GameObject rightEarPlayer;
    public GameObject rightearTimer;
    public GameObject leftEarRecording;
    public GameObject leftEarPlayer;
    public GameObject leftEarTimer;
    public GameObject finishButton;
    public GameObject questionsButton;
    public int assignmentId;
    private bool needsRecording;
    private bool hasAudio;
    public BookPro bookPro;
    public void SetData(int assId, bool needsRecording, bool hasAudio)
    {
        Debug.Log("needsRecording : " + needsRecording);
        this.assignmentId = assId;
        this.needsRecording = needsRecording;
        this.hasAudio = hasAudio;
        // When recording is needed the finish button shows and the questions button hides;
        // otherwise it is the other way round.
        if (needsRecording)
        {
            finishButton.SetActive(true);
            questionsButton.SetActive(false);
        }
        else
        {
            finishButton.SetActive(false);
            questionsButton.SetActive(true);
        }

    }

    /// <summary>
    /// SetData must run first, since the needsRecording and hasAudio flags are read here.
    /// </summary>
    public void SetFromBookPro()
    {
        // A real page whose pageNumber is 0 is also treated as empty here.
        if (GetCurrentPageNumberForRight() != 0)
        {
            if (needsRecording)
            {
                rightEarRecording.SetActive(true);
                rightearTimer.SetActive(true);
                rightEarRecording.GetComponent<AudioRecorder>().SetData(InformationSubscriber.AssignmentId, GetCurrentPageNumberForRight());
            }
            else
            {
                rightearTimer.SetActive(false);
                rightEarRecording.SetActive(false);
            }
            if (hasAudio)
            {
                rightEarPlayer.SetActive(true);
                rightEarPlayer.GetComponent<StoryPageReader>().SetURL(InformationSubscriber.StoryId, GetCurrentPageNumberForRight());
            }
            else
            {
                rightEarPlayer.SetActive(false);
            }
        }
        else
        {
            rightearTimer.SetActive(false);
            rightEarRecording.SetActive(false);
            rightEarPlayer.SetActive(false);
        }

        if (GetCurrentPageNumberForLeft() != 0)
        {
            if (needsRecording)
            {
                leftEarRecording.SetActive(true);
                leftEarTimer.SetActive(true);
                leftEarRecording.GetComponent<AudioRecorder>().SetData(InformationSubscriber.AssignmentId, GetCurrentPageNumberForLeft());
            }
            else
            {
                leftEarRecording.SetActive(false);
                leftEarTimer.SetActive(false);
            }
            if (hasAudio)
            {
                leftEarPlayer.SetActive(true);
                leftEarPlayer.GetComponent<StoryPageReader>().SetURL(InformationSubscriber.StoryId, GetCurrentPageNumberForLeft());
            }
            else
            {
                leftEarPlayer.SetActive(false);
            }
        }
        else
        {
            leftEarRecording.SetActive(false);
            leftEarTimer.SetActive(false);
            leftEarPlayer.SetActive(false);
        }
    }

    public int GetCurrentPageNumberForLeft()
    {
        Debug.Log("current paper is :" + bookPro.currentPaper);
        // The left page is the Back of the paper before the current one, so currentPaper 3 reads
        // papers[2].Back; currentPaper 0 returns 0.
        if (bookPro.currentPaper > 0 && (bookPro.currentPaper - 1) < bookPro.papers.Length)
        {
            Debug.Log("Page number for left is : " + bookPro.papers[bookPro.currentPaper - 1].Back.GetComponent<StoryPageInfo>().pageNumber);
            return bookPro.papers[bookPro.currentPaper - 1].Back.GetComponent<StoryPageInfo>().pageNumber;
        }
        else
        {
            return 0;
        }
    }

    public int GetCurrentPageNumberForRight()
    {
        Debug.Log("current paper is :" + bookPro.currentPaper);
        // The right page is the Front of papers[currentPaper]; a currentPaper at or past
        // papers.Length returns 0.
        if (bookPro.currentPaper < bookPro.papers.Length)
        {
            Debug.Log("Page number for right is : " + bookPro.papers[bookPro.currentPaper].Front.GetComponent<StoryPageInfo>().pageNumber);
            return bookPro.papers[bookPro.currentPaper].Front.GetComponent<StoryPageInfo>().pageNumber;
        }
        else
        {
            return 0;
        }
    }

}
