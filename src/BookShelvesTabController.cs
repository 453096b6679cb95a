/*
 * Drives a bookshelf screen that lists stories fetched from web endpoints. On enable it loads the
 * student's reading level, then opens the tab whose index equals the parent level id. Tab 0 lists
 * assignments and tab 4 lists a second story set; any other tab index is sent to the server as a
 * level id, and those books are grouped into sub-level buttons. Choosing a sub-level rebuilds the
 * shelf from bookInformations in a fixed order, and GoToStoryPage stores a story's settings in
 * static InformationSubscriber fields before loading the Loading scene.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BookShelvesTabController : MonoBehaviour
{
    /// <summary>
    /// Parent of the instantiated book items; each refill first destroys all of its children.
    /// </summary>
    public Transform container;
    /// <summary>
    /// Index into tabs of the tab now shown; SwitchTabs deactivates this entry before it activates
    /// the next one.
    /// </summary>
    int currentTab = 0;
    /// <summary>
    /// Indexed by tab id: entries 0 and 4 have their own fetches, and every other index is passed
    /// to GetBooks as the level id.
    /// </summary>
    public List<TabActivator> tabs;
    public GameObject bookPrefab, subcategoryPrefab;
    public ScrollRect scrollRect;
    public Transform subCategoriesParent;
    /// <summary>
    /// Holds the last deserialized response and is replaced by each fetch; ChangeSubCategoryTab
    /// filters it by level, so it must hold a level-tab response when a sub-level is picked.
    /// </summary>
    private List<BookInformation> bookInformations;

    /// <summary>
    /// Set only by GetStudentLevel; FillSubCategories reads subLevelID from it, so it must be
    /// loaded before a level tab fills.
    /// </summary>
    private StudentReadingLevel studentLevel;

    public BookIdsAndCovers bookCovers;
    public GameObject noAssignedBooksText;
    public GameObject assignmentBookPrefab;

    // Start is called before the first frame update
    void Start()
    {
        // Starts empty so that ChangeSubCategoryTab filters an empty list, not null, if it runs
        // before any response has arrived.
        bookInformations = new List<BookInformation>(); 
        InformationSubscriber.subscriber.IsLvlReadTestCompleted=1;

    }
    /// <summary>
    /// Runs on every enable, so reopening the screen refetches the level and rebuilds the shelf
    /// from scratch.
    /// </summary>
    void OnEnable()
    {
        StartCoroutine(GetStudentLevel());
    }
   
    /// <summary>
    /// Flags arrive as ints where 1 means yes: isWorkSheet 1 gives PRACTICE_MODE -1 and any other
    /// value gives 0, and audioAvailable 1 sets HasAudio. The target scene name is stored in
    /// LoadingScreen.NamePlanet before the Loading scene loads.
    /// </summary>
    public void GoToStoryPage(int storyId,int assignmentId,int numberofpages, int isWorkSheet, int recordingRequired, int audioAvailable)
    {

        Debug.Log("Number of pages is : " + numberofpages);
        InformationSubscriber.StoryId = storyId;
        InformationSubscriber.AssignmentId = assignmentId;
        InformationSubscriber.NumberOfPages = numberofpages;
        if (isWorkSheet == 1)
        {
             InformationSubscriber.PRACTICE_MODE = -1;
        }
        else
        {

            InformationSubscriber.PRACTICE_MODE = 0;
        }
        if (recordingRequired == 1)
        {
            InformationSubscriber.IsRecordingRequired = false;
        }else
        {
            InformationSubscriber.IsRecordingRequired = false;

        }

        if (audioAvailable == 1)
        {
            InformationSubscriber.HasAudio = true;

        }else
        {
            InformationSubscriber.HasAudio = false;

        }

        LoadingScreen.NamePlanet = "StoryTemplateManager";
        SceneManager.LoadScene("Loading");
    }
    /// <summary>
    /// Fetches every story for one parent level into bookInformations, then builds the sub-level
    /// buttons (FillSubCategories), which lay out the student's sub-level.
    /// </summary>
    IEnumerator GetBooks(int level)
    {
        
        UnityWebRequest webRequest = null;
        string uri = "https://api.readingapp.example/api/LeveledReading/GetStudentLimboUAEStories?studentId=" + InformationSubscriber.id + "&levelID=" + level.ToString();

        using (webRequest = UnityWebRequest.Get(uri))
        {

            // Yields until the response arrives; the using block disposes of the request once the
            // coroutine leaves it.
            yield return webRequest.SendWebRequest();

            if (webRequest.isNetworkError)
            {

            }
            else
            {
                if (webRequest.downloadHandler.data != null)
                {
                    string data = Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    if (!string.IsNullOrEmpty(data))
                    {
                        bookInformations = JsonConvert.DeserializeObject<List<BookInformation>>(data);
                        // Keeps one entry per distinct Level, sorted ascending, e.g. levels
                        // 3,1,3,2 become 1,2,3: one sub-level button each.
                        List<BookInformation> subs = bookInformations.GroupBy(s => s.Level).Select(g => g.First()).OrderBy(s => s.Level).ToList();
                        FillSubCategories(subs);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Clears the shelf and hides the empty notice first, then adds a bookPrefab item for every
    /// returned story with the fifth FillBookInfo argument true. The notice shows again on a
    /// network error or an empty list.
    /// </summary>
    IEnumerator GetDemoBooks()
    {

        noAssignedBooksText.SetActive(false);

        foreach (Transform child in container)
        {
            Destroy(child.gameObject);
        }
        UnityWebRequest webRequest = null;
        Debug.Log("Getting assigned books");

        string uri = "https://api.readingapp.example/api/LeveledReading/GetStudentUAEStories?studentId=" + InformationSubscriber.id;

        using (webRequest = UnityWebRequest.Get(uri))
        {

            yield return webRequest.SendWebRequest();

            if (webRequest.isNetworkError)
            {
                Debug.Log("Something went wrong");
                noAssignedBooksText.SetActive(true);

            }
            else
            {
                if (webRequest.downloadHandler.data != null)
                {
                    string data = Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    Debug.Log("response is : " + data);
                    if (!string.IsNullOrEmpty(data))
                    {
                        bookInformations = JsonConvert.DeserializeObject<List<BookInformation>>(data);
                        // An empty JSON array deserializes to zero items, so the notice shows and
                        // the loop below builds nothing.
                        if (bookInformations.Count == 0)
                        {
                            noAssignedBooksText.SetActive(true);
                        }
                        foreach (BookInformation b in bookInformations)
                        {
                            GameObject newBook = Instantiate(bookPrefab, container);
                            Debug.Log("Number of pages inside assignment :  " + b.NumberOfPages);

                            newBook.GetComponent<StoryBook>().FillBookInfo(this, b.StoryId, b.Name, b.IsCompleted, true, b.AssignmentId, b.NumberOfPages, b.ComingSoon,b.IsWorksheet,b.AudioRecord,b.HasAudio, b.Description);
                        }
                        // ChangeTab turned scrolling off; it is turned back on and snapped to the
                        // top (1 is the top in normalized vertical position) once the items exist.
                        scrollRect.enabled = true;
                        scrollRect.verticalNormalizedPosition = 1;
                    }
                }
                else
                {
                    noAssignedBooksText.SetActive(true);

                    string data = Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    Debug.Log("response here : " + data);
                }
            }
        }
    }
    /// <summary>
    /// Follows the same flow as GetDemoBooks, but it uses assignmentBookPrefab and leaves out some
    /// stories.
    /// </summary>
    IEnumerator GetAssignedBooks()
    {
        noAssignedBooksText.SetActive(false);

        foreach (Transform child in container)
        {
            Destroy(child.gameObject);
        }
        UnityWebRequest webRequest = null;
        Debug.Log("Getting assigned books");

        string uri = "https://api.readingapp.example/api/LeveledReading/GetStudentAssignmentStories?studentId=" + InformationSubscriber.id;

        using (webRequest = UnityWebRequest.Get(uri))
        {

            yield return webRequest.SendWebRequest();

            if (webRequest.isNetworkError)
            {
                Debug.Log("Something went wrong");
                noAssignedBooksText.SetActive(true);

            }
            else
            {

                if (webRequest.downloadHandler.data != null)
                {
                    string data = Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    Debug.Log("response is : " + data);
                    if (!string.IsNullOrEmpty(data))
                    {
                        bookInformations = JsonConvert.DeserializeObject<List<BookInformation>>(data);
                        if (bookInformations.Count == 0)
                        {
                            noAssignedBooksText.SetActive(true);
                        }
                        foreach (BookInformation b in bookInformations)
                        {
                            // A story with AudioRecord 1 gets no item; any other value, 0
                            // included, does.
                            if (b.AudioRecord!=1)
                            {
                                GameObject newBook = Instantiate(assignmentBookPrefab, container);
                                Debug.Log("Number of pages inside assignment :  " + b.NumberOfPages);

                                newBook.GetComponent<StoryBook>().FillBookInfo(this, b.StoryId, b.Name, b.IsCompleted, true, b.AssignmentId, b.NumberOfPages, b.ComingSoon, b.IsWorksheet, b.AudioRecord, b.HasAudio, b.Description);

                            }


                        }
                        scrollRect.enabled = true;
                        scrollRect.verticalNormalizedPosition = 1;
                    }

                }
                else
                {
                    noAssignedBooksText.SetActive(true);

                    string data = Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    Debug.Log("response here : " + data);

                }

            }
        }
    }
    /// <summary>
    /// Hands the story id straight to the bookCovers asset and returns its sprite.
    /// </summary>
    public Sprite GetSprite(int id)
    {
        return bookCovers.GetCover(id);
    }
    /// <summary>
    /// Creates one button per entry in subs, each bound to this controller with its description and
    /// level, then opens the student's own sub-level. An empty list only clears the shelf and
    /// creates no buttons.
    /// </summary>
    public void FillSubCategories(List<BookInformation> subs)
    {
        Debug.Log("Fill sub categories : " + subs.Count);
        if (subs.Count > 0)
        {
            foreach (BookInformation b in subs)
            {
                GameObject newCat = Instantiate(subcategoryPrefab, subCategoriesParent);
                newCat.GetComponent<BookShelvesSubCategory>().SetInfo(this, b.LevelDescription, b.Level);
            }
            Debug.Log("subs.Count :" + subs.Count);

            Debug.Log("studentLevel.subLevelID :" + studentLevel.subLevelID);

            // If subLevelID matches none of the buttons just made, ChangeSubCategoryTab falls back
            // to the last button.
            ChangeSubCategoryTab(studentLevel.subLevelID);
        }
        else
        {
            foreach (Transform child in container)
            {
                Destroy(child.gameObject);
            }
        }
    }
    /// <summary>
    /// Scrolling stays off until the fetch started by SwitchTabs finishes and turns it back on.
    /// </summary>
    public void ChangeTab(int tabId)
    {
        scrollRect.enabled = false;
        scrollRect.verticalNormalizedPosition = 1;
        SwitchTabs(currentTab, tabId);
    }
    /// <summary>
    /// Redraws the shelf for one sub-level. It highlights the matching button, then lays out the
    /// books in bookInformations whose Level equals the chosen level.
    /// </summary>
    public void ChangeSubCategoryTab(int level)
    {
        scrollRect.enabled = false;
        scrollRect.verticalNormalizedPosition = 1;

        foreach (Transform child in container)
        {
            Destroy(child.gameObject);
        }
        bool containsLevel = false;
        // The selected button gets a blue (54,172,223) fill with white text, and every other
        // button gets the inverse colors.
        foreach (Transform t in subCategoriesParent)
        {
            if (t.gameObject.GetComponentInChildren<BookShelvesSubCategory>().level == level)
            {
                containsLevel = true;
                t.gameObject.GetComponentInChildren<Button>().image.color = new Color32(54, 172, 223, 255);
                t.gameObject.GetComponentInChildren<Text>().color = new Color32(255, 255, 255, 255);
            }
            else
            {
                t.gameObject.GetComponentInChildren<Button>().image.color = new Color32(255, 255, 255, 255);
                t.gameObject.GetComponentInChildren<Text>().color = new Color32(54, 172, 223, 255);
            }
        }
        // No button matches, e.g. level 7 when the buttons are 1, 2 and 3: the last button (3) is
        // highlighted and its level replaces the requested one, so the shelf still shows books.
        if (!containsLevel)
        {
            Debug.Log("not same level");
            subCategoriesParent.GetChild(subCategoriesParent.childCount-1).gameObject.GetComponentInChildren<Button>().image.color = new Color32(54, 172, 223, 255);
            subCategoriesParent.GetChild(subCategoriesParent.childCount-1).gameObject.GetComponentInChildren<Text>().color = new Color32(255, 255, 255, 255);
             level = subCategoriesParent.GetChild(subCategoriesParent.childCount-1).gameObject.GetComponentInChildren<BookShelvesSubCategory>().level;
        }
        List<BookInformation> chosenBooks = bookInformations.Where(s => s.Level == level).ToList();
        List<BookInformation> overreadandshowcasebooks = new List<BookInformation>();
        List<BookInformation> overreadBooks = new List<BookInformation>();
        List<BookInformation> showcaseBooks = new List<BookInformation>();
        
        List<BookInformation> storiesShowcasedbyTeacher = new List<BookInformation>();
        List<BookInformation> completedBooks = new List<BookInformation>();
        // IsCompleted 1 outranks every other flag. Otherwise ComingSoon picks the pair of lists
        // and StudentLevel below Level picks the "above the student" list. For example, ComingSoon
        // false with StudentLevel 2 and Level 3 goes to overreadBooks, while StudentLevel 3 sends
        // the same book to overreadandshowcasebooks.
        foreach (BookInformation b in chosenBooks)
        {
            if (b.IsCompleted == 1)
            {
                completedBooks.Add(b);
            }
            else
            {
                if (b.ComingSoon)
                {
                    if (b.StudentLevel < b.Level)
                    {
                        storiesShowcasedbyTeacher.Add(b);

                    }
                    else
                    {
                        showcaseBooks.Add(b);

                    }
                }
                else
                {
                    if (b.StudentLevel < b.Level)
                    {
                        overreadBooks.Add(b);

                    }
                    else
                    {
                        overreadandshowcasebooks.Add(b);

                    }
                }
            }
        }
        
        // The order of these loops sets the shelf order: completed books first, then available and
        // coming-soon books at or below the student's level, then available and coming-soon books
        // above it. Server order is kept within each group. The fifth argument is true for the
        // first three groups and false for the last two, and the worksheet flag is always passed
        // as 0.
        foreach (BookInformation b in completedBooks)
        {
            GameObject newBook = Instantiate(bookPrefab, container);
            newBook.GetComponent<StoryBook>().FillBookInfo(this, b.StoryId, b.Name, b.IsCompleted, true, b.AssignmentId, b.NumberOfPages, b.ComingSoon, 0, b.AudioRecord, b.HasAudio, b.Description);


        }
        foreach (BookInformation b in overreadandshowcasebooks)
        {
            GameObject newBook = Instantiate(bookPrefab, container);
            newBook.GetComponent<StoryBook>().FillBookInfo(this, b.StoryId, b.Name, b.IsCompleted, true, b.AssignmentId, b.NumberOfPages, b.ComingSoon, 0, b.AudioRecord, b.HasAudio, b.Description);
        }
        foreach (BookInformation b in showcaseBooks)
        {
            GameObject newBook = Instantiate(bookPrefab, container);
            newBook.GetComponent<StoryBook>().FillBookInfo(this, b.StoryId, b.Name, b.IsCompleted, true, b.AssignmentId, b.NumberOfPages, b.ComingSoon, 0, b.AudioRecord, b.HasAudio, b.Description);
        }
        foreach (BookInformation b in overreadBooks)
        {
            GameObject newBook = Instantiate(bookPrefab, container);
            newBook.GetComponent<StoryBook>().FillBookInfo(this, b.StoryId, b.Name, b.IsCompleted, false, b.AssignmentId, b.NumberOfPages, b.ComingSoon, 0, b.AudioRecord, b.HasAudio, b.Description);

        }
        foreach (BookInformation b in storiesShowcasedbyTeacher)
        {
            GameObject newBook = Instantiate(bookPrefab, container);
            newBook.GetComponent<StoryBook>().FillBookInfo(this, b.StoryId, b.Name, b.IsCompleted, false, b.AssignmentId, b.NumberOfPages, b.ComingSoon, 0, b.AudioRecord, b.HasAudio, b.Description);

        }
        scrollRect.enabled = true;
        scrollRect.verticalNormalizedPosition = 1;
    }
    /// <summary>
    /// Destroys the previous tab's sub-level buttons before the fetch, so GetBooks builds a fresh
    /// set. For example, tab 2 requests level 2.
    /// </summary>
    void SwitchTabs(int oldT, int newT)
    {
        tabs[oldT].DeactivateSelf();
        foreach (Transform child in subCategoriesParent)
        {
            Destroy(child.gameObject);
        }
        tabs[newT].ActivateSelf();
        currentTab = newT;
        if (newT == 0)
            StartCoroutine(GetAssignedBooks());
        else if(newT == 4)
        {
            StartCoroutine(GetDemoBooks());
        }
        else
            StartCoroutine(GetBooks(newT));
    }

    /// <summary>
    /// Loads parentLevelID and subLevelID and deactivates every tab, then opens the tab numbered
    /// parentLevelID, so FillSubCategories later finds studentLevel already set. Nothing changes on
    /// a network error.
    /// </summary>
    IEnumerator GetStudentLevel()
    {
        UnityWebRequest webRequest = null;
        string uri = "https://api.readingapp.example/api/LeveledReading/GetStudentLevel?studentId=" + InformationSubscriber.id;

        using (webRequest = UnityWebRequest.Get(uri))
        {

            Debug.Log(uri);
            yield return webRequest.SendWebRequest();

            if (webRequest.isNetworkError)
            {
                Debug.Log("Something went wrong");

            }
            else
            {
                if (webRequest.downloadHandler.data != null)
                {
                    string data = Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    Debug.Log("student level response is : " + data);
                    if (!string.IsNullOrEmpty(data))
                    {
                        studentLevel = JsonConvert.DeserializeObject<StudentReadingLevel>(data);
                        foreach (TabActivator t in tabs)
                        {
                            t.DeactivateSelf();
                        }
                        // SwitchTabs deactivates tabs[currentTab] first. Resetting it to 0 points
                        // that call at a tab that was just deactivated anyway.
                        currentTab = 0;
                        ChangeTab(studentLevel.parentLevelID);
                    }

                }
                else
                {
                    string data = Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    Debug.Log("response here : " + data);

                }

            }
        }
    }
    /// <summary>
    /// Returns through the Loading scene with PlanetPage stored as the target.
    /// </summary>
    public void GoToPlanetPage()
    {
        LoadingScreen.NamePlanet = "PlanetPage";
        SceneManager.LoadScene("Loading");
    }
}
