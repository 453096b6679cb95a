/*
 * Loads a story book. Entering the state counts a book, hides and resets the book view, copies the
 * audio and recording flags to the manager and StoryBookController, then starts a coroutine. The
 * coroutine downloads the cover and pages 1 to 3 and adds papers through AddDynamicPages.AddPaper
 * from the last page down to page 1, each paper holding two page sides. It then shows the canvas
 * in big-book mode, hides the loading indicator, calls LoadOtherPages and moves to
 * SubmitStoryReadingState if recording is required, otherwise to GetStoryQuestionsState;
 * CreateSprite is also used by LoadStoryPagesState2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;

public class LoadStoryPagesState : MonoBehaviour, IState
{
    QuestionPageManager manager;
    public AddDynamicPages addDynamicPages;
    public Image bookCover;
    public Image bookCover2;
    public GameObject StoryCanvas;
    public StoryController storyController;
    public StoryBookController storyBookController;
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
        // Counted on every entry, so each story loaded raises numberOfBooks by one.
        manager.numberOfBooks++;

        if (StoryCanvas.activeSelf)
        {
            StoryCanvas.SetActive(false);
        }
        // The reset runs before the coroutine adds any paper for this story.
        addDynamicPages.ResetBook();
        manager.storyHasAudio = InformationSubscriber.HasAudio;
        manager.storyNeedsRecording = InformationSubscriber.IsRecordingRequired;
        storyBookController.SetData(InformationSubscriber.AssignmentId, manager.storyNeedsRecording, manager.storyHasAudio);
        StartCoroutine(LoadStoryPages());
    }

    IEnumerator LoadStoryPages()
    {
        // Each request appends "cover" or a page number to this URL.
        string url = "https://api.learning-app.example/api/upload/getimageforstory?storyid=" + InformationSubscriber.StoryId + "&pagenumber=";
        if (LoadingIndicator.instance != null)
            LoadingIndicator.instance.Show();
        WWW wwwcover = new WWW(url + "cover");
        yield return wwwcover;
        // A failed cover download falls back to the placeholder, and the cover is reused on the
        // back of page 1's paper.
        Sprite sCover = CreateSprite(wwwcover) ?? placeHolder;

        bookCover.sprite = sCover;
        bookCover2.sprite = sCover;

        // Pages are added from the last one down to page 1. Only pages 1 to 3 are downloaded now;
        // higher pages, and those whose download failed, get the placeholder and their URL, and the
        // false flags leave them for LoadOtherPages.
        int currentPage = InformationSubscriber.NumberOfPages;

        // With an even count, the last page gets a paper of its own with an empty front, and the
        // rest pair up. For 6 pages: (empty, 6) as a placeholder, (5, 4) as placeholders, 3 and 2
        // downloaded, then page 1 downloaded with the cover. A count of 0 adds no paper.
        if (currentPage % 2 == 0)
        {
            while (currentPage > 0)
            {
                if (currentPage == InformationSubscriber.NumberOfPages)
                {
                    // The last page is downloaded only when it is page 2; the true flag marks the
                    // empty side as done.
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
                        Sprite s3 = CreateSprite(www3);
                        currentPage -= 1;
                        addDynamicPages.AddPaper(null, s3 ?? placeHolder, 0, currentPage + 1, "", url + (currentPage + 1).ToString(), true, s3 != null);
                    }
                }
                else if (currentPage > 1)
                {
                    // Two pages leave each pass; for pages above 3 only their URLs are stored.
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
                        // Both pages are downloaded one after the other before the paper is added.
                        // A null sprite gets the placeholder and a false flag.
                        WWW www1 = new WWW(url + currentPage);
                        yield return www1;
                        Sprite s1 = CreateSprite(www1);
                        currentPage -= 1;
                        WWW www2 = new WWW(url + currentPage);
                        yield return www2;
                        Sprite s2 = CreateSprite(www2);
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
                        // Page 1 goes on the front with the cover on the back, as page numbers 1
                        // and 0, and the cover side is flagged done.
                        WWW www3 = new WWW(url + currentPage);
                        yield return www3;
                        Sprite s3 = CreateSprite(www3);
                        currentPage -= 1;
                        addDynamicPages.AddPaper(s3 ?? placeHolder, sCover, currentPage + 1, 0, url + (currentPage + 1).ToString(), "", s3 != null, true);
                    }
                }
            }
        }
        else
        {
            // With an odd count, pages pair from the top. For 5 pages: (5, 4) as placeholders, 3
            // and 2 downloaded, then page 1 with the cover. For 1 page only the last step runs,
            // and a negative count adds no paper.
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
                        Sprite s1 = CreateSprite(www1);
                        currentPage -= 1;
                        WWW www2 = new WWW(url + currentPage);
                        yield return www2;
                        Sprite s2 = CreateSprite(www2);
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
                        Sprite s3 = CreateSprite(www3);
                        currentPage -= 1;
                        addDynamicPages.AddPaper(s3 ?? placeHolder, sCover, currentPage + 1, 0, url + (currentPage + 1).ToString(), "", s3 != null, true);
                    }
                }

            }
        }


        // The book appears only after every paper has been added.
        StoryCanvas.SetActive(true);
        storyController.ChangeToBigBook();


        // Like Show above, this call is checked for null.
        if (LoadingIndicator.instance != null)
            LoadingIndicator.instance.Hide();
        // Runs after every paper for this story has been added.
        addDynamicPages.LoadOtherPages();

        // The next state depends on the recording flag read from InformationSubscriber, the same
        // value copied to the manager on entry.
        if (InformationSubscriber.IsRecordingRequired)
            manager.ChangeState(this.GetComponent<SubmitStoryReadingState>());
        else
            manager.ChangeState(this.GetComponent<GetStoryQuestionsState>());
    }

    // A failed download gives null, so the page keeps the placeholder and LoadOtherPages loads it.
    internal static Sprite CreateSprite(WWW www)
    {
        // Both paths dispose the request, and the texture is read before that. The sprite covers
        // the whole texture with its pivot at the bottom-left corner.
        if (www.error != null) { www.Dispose(); return null; }
        Texture2D texture = www.texture;
        www.Dispose();
        return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
    }

    public void OnStateExit()
    {

    }
}
