/*
 * Same story-book loading as LoadStoryPagesState, for another book view. Entering hides
 * oldStoryCanvas, counts a book, resets the book and hands the audio and recording flags to
 * StoryBookController, then a coroutine builds the papers. The cover and pages 1 to 3 are
 * downloaded, from the last page to the first, and higher pages get placeholders plus URLs;
 * sprites come from LoadStoryPagesState.CreateSprite. When all papers are added it shows the book,
 * hides the loading indicator, calls LoadOtherPages and switches to SubmitStoryReadingState or
 * GetStoryQuestionsState depending on whether recording is required.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;

public class LoadStoryPagesState2 : MonoBehaviour, IState
{
    QuestionPageManager manager;
    public AddDynamicPages addDynamicPages;
    public Image bookCover;
    public Image bookCover2;
    public GameObject StoryCanvas;
    public StoryController storyController;
    public StoryBookController storyBookController;
    public GameObject oldStoryCanvas;
    public Sprite placeHolder;

    public void Tick()
    {

    }

    public void SetManager(QuestionPageManager qpm)
    {
        manager = qpm;
    }

    public void OnStateEnter()
    {
        // The other book view is hidden first, so only this one's canvas is shown when the load
        // ends.
        oldStoryCanvas.SetActive(false);
        // Each entry adds one to numberOfBooks.
        manager.numberOfBooks++;

        if (StoryCanvas.activeSelf)
        {
            StoryCanvas.SetActive(false);
        }
        addDynamicPages.ResetBook();
        manager.storyHasAudio = InformationSubscriber.HasAudio;
        manager.storyNeedsRecording = InformationSubscriber.IsRecordingRequired;
        // Receives the assignment id and the flags copied just above.
        storyBookController.SetData(InformationSubscriber.AssignmentId, manager.storyNeedsRecording, manager.storyHasAudio);
        StartCoroutine(LoadStoryPages());
    }

    IEnumerator LoadStoryPages()
    {
        string url = "https://api.learning-app.example/api/upload/getimageforstory?storyid=" + InformationSubscriber.StoryId + "&pagenumber=";
        if (LoadingIndicator.instance != null)
            LoadingIndicator.instance.Show();
        WWW wwwcover = new WWW(url + "cover");
        yield return wwwcover;
        // Without a cover image, both cover images show the placeholder, which also backs page 1's
        // paper.
        Sprite sCover = LoadStoryPagesState.CreateSprite(wwwcover) ?? placeHolder;

        bookCover.sprite = sCover;
        bookCover2.sprite = sCover;

        // Pages above 3, and those whose download failed, get placeholders and are loaded later by
        // LoadOtherPages; pages 1 to 3 are downloaded now, from the last page backwards.
        int currentPage = InformationSubscriber.NumberOfPages;

        // Even counts start with a one-sided paper. For 4 pages: (empty, 4) as a placeholder, 3
        // and 2 downloaded, then page 1 with the cover. A count of 0 adds no paper.
        if (currentPage % 2 == 0)
        {
            while (currentPage > 0)
            {
                // Only true on the first pass, since currentPage drops below NumberOfPages after
                // it.
                if (currentPage == InformationSubscriber.NumberOfPages)
                {
                    if (currentPage > 3)
                    {
                        Sprite s1 = placeHolder;
                        currentPage -= 1;
                        addDynamicPages.AddPaper(null, s1, 0, currentPage + 1, "", url + (currentPage + 1).ToString(), false, false);
                    }
                    else
                    {
                        WWW www3 = new WWW(url + currentPage);
                        yield return www3;
                        Sprite s3 = LoadStoryPagesState.CreateSprite(www3);
                        currentPage -= 1;
                        addDynamicPages.AddPaper(null, s3 ?? placeHolder, 0, currentPage + 1, "", url + (currentPage + 1).ToString(), true, s3 != null);
                    }
                }
                else if (currentPage > 1)
                {
                    // Above page 3 nothing is downloaded; both sides get the placeholder, their
                    // page numbers and URLs, and false flags.
                    if (currentPage > 3)
                    {
                        Sprite s1 = placeHolder;
                        currentPage -= 1;
                        Sprite s2 = placeHolder;
                        currentPage -= 1;
                        addDynamicPages.AddPaper(s1, s2, currentPage + 2, currentPage + 1, url + (currentPage + 2).ToString(), url + (currentPage + 1).ToString(), false, false);
                    }
                    else
                    {
                        // Downloads run in sequence. Whichever fails keeps the placeholder and a
                        // false flag, while the other side still shows its image.
                        WWW www1 = new WWW(url + currentPage);
                        yield return www1;
                        Sprite s1 = LoadStoryPagesState.CreateSprite(www1);
                        currentPage -= 1;
                        WWW www2 = new WWW(url + currentPage);
                        yield return www2;
                        Sprite s2 = LoadStoryPagesState.CreateSprite(www2);
                        currentPage -= 1;
                        addDynamicPages.AddPaper(s1 ?? placeHolder, s2 ?? placeHolder, currentPage + 2, currentPage + 1, url + (currentPage + 2).ToString(), url + (currentPage + 1).ToString(), s1 != null, s2 != null);
                    }
                }
                else if (currentPage == 1)
                {
                    if (currentPage > 3)
                    {
                        Sprite s1 = placeHolder;
                        currentPage -= 1;
                        addDynamicPages.AddPaper(s1, sCover, currentPage + 1, 0, url + (currentPage + 1).ToString(), "", false, false);
                    }
                    else
                    {
                        // The last paper puts page 1 in front of the cover, with page number 0 for
                        // the cover side.
                        WWW www3 = new WWW(url + currentPage);
                        yield return www3;
                        Sprite s3 = LoadStoryPagesState.CreateSprite(www3);
                        currentPage -= 1;
                        addDynamicPages.AddPaper(s3 ?? placeHolder, sCover, currentPage + 1, 0, url + (currentPage + 1).ToString(), "", s3 != null, true);
                    }
                }
            }
        }
        else
        {
            // Odd counts pair from the top. For 7 pages: (7, 6) and (5, 4) as placeholders, 3 and
            // 2 downloaded, then page 1 with the cover.
            while (currentPage > 0)
            {
                if (currentPage > 1)
                {
                    if (currentPage > 3)
                    {
                        Sprite s1 = placeHolder;
                        currentPage -= 1;
                        Sprite s2 = placeHolder;
                        currentPage -= 1;
                        addDynamicPages.AddPaper(s1, s2, currentPage + 2, currentPage + 1, url + (currentPage + 2).ToString(), url + (currentPage + 1).ToString(), false, false);
                    }
                    else
                    {
                        WWW www1 = new WWW(url + currentPage);
                        yield return www1;
                        Sprite s1 = LoadStoryPagesState.CreateSprite(www1);
                        currentPage -= 1;
                        WWW www2 = new WWW(url + currentPage);
                        yield return www2;
                        Sprite s2 = LoadStoryPagesState.CreateSprite(www2);
                        currentPage -= 1;
                        addDynamicPages.AddPaper(s1 ?? placeHolder, s2 ?? placeHolder, currentPage + 2, currentPage + 1, url + (currentPage + 2).ToString(), url + (currentPage + 1).ToString(), s1 != null, s2 != null);
                    }
                }
                else if (currentPage == 1)
                {
                    if (currentPage > 3)
                    {
                        Sprite s1 = placeHolder;
                        currentPage -= 1;
                        addDynamicPages.AddPaper(s1, sCover, currentPage + 1, 0, url + (currentPage + 1).ToString(), "", false, false);
                    }
                    else
                    {
                        WWW www3 = new WWW(url + currentPage);
                        yield return www3;
                        Sprite s3 = LoadStoryPagesState.CreateSprite(www3);
                        currentPage -= 1;
                        addDynamicPages.AddPaper(s3 ?? placeHolder, sCover, currentPage + 1, 0, url + (currentPage + 1).ToString(), "", s3 != null, true);
                    }
                }

            }
        }


        // The book is shown only once every paper has been added.
        StoryCanvas.SetActive(true);
        storyController.ChangeToBigBook();


        // Uses the same null check as Show above.
        if (LoadingIndicator.instance != null)
            LoadingIndicator.instance.Hide();
        addDynamicPages.LoadOtherPages();

        // Reads the recording flag from InformationSubscriber again to pick the next state.
        if (InformationSubscriber.IsRecordingRequired)
            manager.ChangeState(this.GetComponent<SubmitStoryReadingState>());
        else
            manager.ChangeState(this.GetComponent<GetStoryQuestionsState>());
    }

    public void OnStateExit()
    {

    }
}
