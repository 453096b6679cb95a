/*
 * Exercises the leveled-reading screens end to end. Each test sets the static student record,
 * wires a scene's controllers and UI parts by hand, activates the scene, and steps the frame loop
 * until a condition holds. It then checks UI state, scene changes and rows on the test server. The
 * bookshelf test uses its own controller. The story, question and placement tests share one story
 * page, whose QuestionPageManager runs the page-loading, question, logging and progress states.
 * The builders fill the shared fields that the later assertions read, so a builder must run before
 * any assertion that uses those fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServerStandIn;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>Jobs 48-52: the bookshelf, reading a story, its questions, recorded reading, reading placement.</summary>
public class LeveledReadingTests : GameTest
{
    /// <summary>
    /// Sets the InformationSubscriber statics that the controllers and states read. Call it first
    /// in every test so that values from an earlier test don't leak in. Test 52 passes 0 for
    /// readTestCompleted and then expects placement story 91 to load; the other tests pass 1.
    /// </summary>
    static void Student(int id, int readTestCompleted)
    {
        InformationSubscriber.id = id;
        InformationSubscriber.subscriber = new Subscriber { ID = id, IsLvlReadTestCompleted = readTestCompleted };
        InformationSubscriber.AssignmentId = 0;
        InformationSubscriber.HOMEROOM = "3A";
    }

    // ---------------------------------------------------------------- 48 bookshelf

    BookShelvesTabController shelf;

    /// <summary>The bookshelf scene's controller with its five tabs, shelf, sub-level bar and book prefabs.</summary>
    GameObject BuildShelf()
    {
        GameObject go = new GameObject("BookShelf");
        // The object is deactivated before its components are added, so Unity defers their Awake
        // and OnEnable until the test calls SetActive(true) after every field is wired.
        go.SetActive(false);
        shelf = go.AddComponent<BookShelvesTabController>();
        // The tests use five tabs by index: 0 lists assignments, 1 is another level, and 2 is the
        // student's own level.
        shelf.tabs = Enumerable.Range(0, 5).Select(i =>
        {
            TabActivator tab = Add<TabActivator>(go, "Tab" + i);
            tab.selectionImage = tab.gameObject.AddComponent<Image>();
            tab.buttonText = Label(tab.gameObject);
            return tab;
        }).ToList();
        shelf.container = Ui("Shelf", go).transform;
        shelf.subCategoriesParent = Ui("SubLevels", go).transform;
        shelf.scrollRect = Add<ScrollRect>(go, "Scroll");
        shelf.noAssignedBooksText = Ui("NoBooks", go);
        shelf.bookCovers = Add<BookIdsAndCovers>(go, "Covers");
        // Covers pair with story ids by index, so story 22 gets covers[0]. The test checks that
        // the first book on the student's level shows that exact sprite.
        shelf.bookCovers.storyIds = new[] { 22 };
        shelf.bookCovers.covers = new[] { Spr("cover") };
        shelf.bookPrefab = Book("Book");
        shelf.assignmentBookPrefab = Book("AssignmentBook");
        // This is the prefab for one sub-level button. The controller instantiates it under
        // subCategoriesParent and reads its level from BookShelvesSubCategory.
        GameObject sub = Asset("SubLevel", typeof(Image), typeof(Button));
        sub.AddComponent<BookShelvesSubCategory>().label = Label(sub);
        shelf.subcategoryPrefab = sub;
        return go;
    }

    /// <summary>
    /// Builds a book prefab whose StoryBook holds the cover, title label and three marks. The test
    /// reads those marks to tell completed, locked and coming-soon books apart.
    /// </summary>
    static GameObject Book(string name)
    {
        GameObject book = Asset(name);
        StoryBook info = book.AddComponent<StoryBook>();
        info.cover = book.AddComponent<Image>();
        book.AddComponent<Button>();
        info.bookName = Label(book);
        info.completedMark = Ui("Completed", book);
        info.lockedMark = Ui("Locked", book);
        info.comingSoonMark = Ui("ComingSoon", book);
        return book;
    }

    static string Title(Component book) => book.GetComponent<StoryBook>().bookName.text;

    [Fact]
    public void Job48_Bookshelf_OpensOnStudentsLevel_BrowsesSubLevelsAndTabs_OpensAStory()
    {
        Student(1002, 1);
        BuildShelf().SetActive(true);

        // The student's level (tab 2, sub-level 5): its three sub-level buttons, its two books.
        Assert.True(Loop.RunUntil(() => shelf.container.childCount > 0, 200));
        Assert.Equal(new Color32(243, 243, 243, 243), (Color32)shelf.tabs[2].selectionImage.color);
        // The sub-level bar for the student's level 5 shows its neighbours 4 and 6 as well.
        Assert.Equal(new[] { 4, 5, 6 }, Children(shelf.subCategoriesParent).Select(s => s.GetComponent<BookShelvesSubCategory>().level));
        Transform[] books = Children(shelf.container).ToArray();
        Assert.Equal(new[] { "Sami's new kite", "The lost key" }, books.Select(Title));
        Assert.Same(shelf.bookCovers.covers[0], books[0].GetComponent<StoryBook>().cover.sprite);
        Assert.True(books[1].GetComponent<StoryBook>().comingSoonMark.activeSelf);

        // A sub-level above the student's is locked: tapping its book opens nothing.
        Pointer.Click(Children(shelf.subCategoriesParent).Last().gameObject);
        Loop.Run(1);
        Transform locked = Children(shelf.container).Single();
        Assert.Equal("The big storm", Title(locked));
        Assert.True(locked.GetComponent<StoryBook>().lockedMark.activeSelf);
        Pointer.Click(locked.gameObject);
        Loop.Run(1);
        // The scene is still "Boot", which shows that tapping a locked book loaded nothing.
        Assert.Equal("Boot", ActiveScene);

        // The assignments tab lists the stories the teacher assigned.
        shelf.ChangeTab(0);
        // ChangeTab rebuilds the container asynchronously, so the test waits for the new count
        // (four assigned stories) rather than a single frame.
        Assert.True(Loop.RunUntil(() => Children(shelf.container).Count() == 4, 200));
        Assert.Equal(new Color32(151, 215, 234, 255), (Color32)shelf.tabs[2].selectionImage.color);

        // Another level's tab has no sub-level of the student's: its last sub-level is shown.
        shelf.ChangeTab(1);
        // Level 5 has no sub-level on this tab, so the controller falls back to the tab's last
        // sub-level, which holds one book.
        Assert.True(Loop.RunUntil(() => Children(shelf.container).Count() == 1, 200));
        Assert.Equal("The cat and the hat", Title(Children(shelf.container).Single()));

        // Back on the level tab, tapping the student's book opens it through the loading scene.
        shelf.ChangeTab(2);
        Assert.True(Loop.RunUntil(() => Children(shelf.container).Count() == 2, 200));
        // The first book is story 22. Opening it copies the story's id, page count, mode and audio
        // flag into InformationSubscriber and goes through the "Loading" scene, which carries the
        // target name in LoadingScreen.NamePlanet.
        Pointer.Click(Children(shelf.container).First().gameObject);
        Assert.True(Loop.RunUntil(() => ActiveScene == "Loading", 5));
        Assert.Equal("StoryTemplateManager", LoadingScreen.NamePlanet);
        Assert.Equal(22, InformationSubscriber.StoryId);
        Assert.Equal(5, InformationSubscriber.NumberOfPages);
        Assert.Equal(0, InformationSubscriber.PRACTICE_MODE);
        Assert.False(InformationSubscriber.HasAudio);
    }

    // ---------------------------------------------------------------- 49 read a story

    /// <summary>The story page: the page manager in story mode with its page-loading states, the book and its controls.</summary>
    QuestionPageManager Page;
    BookPro BookPages;
    AddDynamicPages Pages;
    StoryBookController BookControls;
    GameObject StoryCanvas;
    Sprite PlaceHolder;

    /// <summary>
    /// Builds the story page inactive. LoadStoryPagesState then runs when the page is activated and
    /// fills the book, and it shows StoryCanvas at the end, which is why the tests wait on
    /// StoryCanvas.activeSelf.
    /// </summary>
    GameObject BuildStoryPage()
    {
        LoadSettings();
        Spinner();

        GameObject page = new GameObject("StoryPage");
        page.SetActive(false);
        Page = page.AddComponent<QuestionPageManager>();
        // This flag puts the shared QuestionPageManager in story mode.
        Page.IsStoryQuestions = true;

        GameObject book = Ui("Book");
        BookPages = book.AddComponent<BookPro>();
        BookPages.Shadow = Add<Image>(book, "Shadow");
        BookPages.ShadowLTR = Add<Image>(book, "ShadowLTR");
        BookPages.LeftPageShadow = Add<Image>(book, "LeftShadow");
        BookPages.RightPageShadow = Add<Image>(book, "RightShadow");
        // The book starts with one paper. The loader appends the story's papers after it, so the
        // assertions skip papers[0].
        BookPages.papers = new[] { new Paper { Front = Ui("Front", book, typeof(Image), typeof(StoryPageInfo)), Back = Ui("Back", book, typeof(Image), typeof(StoryPageInfo)) } };
        Pages = book.AddComponent<AddDynamicPages>();
        Pages.book = BookPages;
        Pages.pages = new List<StoryPageInfo>();
        Pages.FrontPagePrefab = Asset("FrontPage", typeof(Image), typeof(StoryPageInfo));
        Pages.BackPagePrefab = Asset("BackPage", typeof(Image), typeof(StoryPageInfo));

        BookControls = book.AddComponent<StoryBookController>();
        BookControls.bookPro = BookPages;
        BookControls.finishButton = Ui("Finish", book);
        BookControls.questionsButton = Ui("Questions", book);
        BookControls.rightEarRecording = Ui("RightRecord", book, typeof(AudioRecorder));
        BookControls.leftEarRecording = Ui("LeftRecord", book, typeof(AudioRecorder));
        BookControls.rightearTimer = Ui("RightTimer", book);
        BookControls.leftEarTimer = Ui("LeftTimer", book);
        BookControls.rightEarPlayer = Ui("RightPlayer", book, typeof(Image), typeof(Button), typeof(AudioSource), typeof(StoryPageReader));
        BookControls.leftEarPlayer = Ui("LeftPlayer", book, typeof(Image), typeof(Button), typeof(AudioSource), typeof(StoryPageReader));
        // The readers get empty sprite arrays so that clicking a player has sprites to iterate
        // without needing real frames.
        foreach (GameObject player in new[] { BookControls.rightEarPlayer, BookControls.leftEarPlayer })
            player.GetComponent<StoryPageReader>().sprites = new Sprite[0];

        // The canvas is created inactive. Activating it is the loader's signal that the pages are
        // ready.
        StoryCanvas = Ui("StoryCanvas", null, typeof(Canvas), typeof(Animator));
        StoryCanvas.SetActive(false);
        StoryController story = StoryCanvas.AddComponent<StoryController>();
        story.book = StoryCanvas.GetComponent<Animator>();
        story.overlay = Ui("Overlay", StoryCanvas, typeof(Image), typeof(Button)).GetComponent<Button>();

        // The test keeps the placeholder so it can compare sprites by reference: a page still
        // showing it has not received its picture.
        PlaceHolder = Spr("placeholder");
        LoadStoryPagesState load = page.AddComponent<LoadStoryPagesState>();
        load.addDynamicPages = Pages;
        load.bookCover = Add<Image>(book, "Cover");
        load.bookCover2 = Add<Image>(book, "Cover2");
        load.StoryCanvas = StoryCanvas;
        load.storyController = story;
        load.storyBookController = BookControls;
        load.placeHolder = PlaceHolder;
        return page;
    }

    static int PageNumber(GameObject side) => side.GetComponent<StoryPageInfo>().pageNumber;

    /// <summary>
    /// Returns the sprite texture's size as text, for example "60x80" for a loaded page picture.
    /// </summary>
    static string Size(GameObject side)
    {
        Texture2D picture = side.GetComponent<Image>().sprite.texture;
        return picture.width + "x" + picture.height;
    }

    [Fact]
    public void Job49_ReadStory_LoadsCoverAndPages_TurnsToAPageAndPlaysItsNarration()
    {
        Student(1002, 1);
        // Story 21 has four pages with narration. Recording is not required, so the recording
        // controls should stay hidden.
        InformationSubscriber.StoryId = 21;
        InformationSubscriber.NumberOfPages = 4;
        InformationSubscriber.HasAudio = true;
        InformationSubscriber.IsRecordingRequired = false;
        BuildStoryPage().SetActive(true);

        // Pages 4 | 3 2 | 1 cover, after the first paper; page 4 first gets the placeholder, then its picture.
        Assert.True(Loop.RunUntil(() => StoryCanvas.activeSelf, 100));
        // Sides are listed front and back per paper after the first: [0|4] [3|2] [1|0], where 0
        // marks the blank sides around the last page and the cover.
        Assert.Equal(new[] { 0, 4, 3, 2, 1, 0 }, BookPages.papers.Skip(1).SelectMany(p => new[] { PageNumber(p.Front), PageNumber(p.Back) }));
        Assert.Equal(4, BookPages.currentPaper);
        // Only page 4 is left in Pages.pages; the test then waits for its picture to replace the
        // placeholder.
        StoryPageInfo last = Pages.pages.Single();
        Assert.Equal(4, last.pageNumber);
        Assert.True(Loop.RunUntil(() => last.image.sprite != PlaceHolder, 50));
        Assert.All(BookPages.papers.Skip(1).SelectMany(p => new[] { p.Front, p.Back }).Where(s => PageNumber(s) != 0),
            side => Assert.Equal("60x80", Size(side)));
        Assert.Equal("60x80", Size(BookPages.papers[3].Back)); // the cover

        // Turning to pages 3 and 4 shows them with their narration buttons.
        BookPages.CurrentPaper = 2;
        BookControls.SetFromBookPro();
        Assert.True(BookPages.papers[2].Front.activeSelf && BookPages.papers[1].Back.activeSelf);
        Assert.False(BookPages.papers[3].Front.activeSelf);
        Assert.True(BookControls.rightEarPlayer.activeSelf && BookControls.leftEarPlayer.activeSelf);
        // Recording stays hidden because IsRecordingRequired was set to false.
        Assert.False(BookControls.rightEarRecording.activeSelf);
        Pointer.Click(BookControls.rightEarPlayer);
        Assert.True(Loop.RunUntil(() => BookControls.rightEarPlayer.GetComponent<AudioSource>().isPlaying, 50));

        // Read again when the server has lost pages 3 and 4: both keep the placeholder and stay queued.
        Row("STORIES", "StoryId", "21")["NumberOfPages"] = 2;
        Page.ChangeState(Page.GetComponent<LoadStoryPagesState>());
        Assert.True(Loop.RunUntil(() => StoryCanvas.activeSelf, 100));
        // Five extra frames show that the placeholder persists instead of being replaced a little
        // later.
        Loop.Run(5);
        Assert.Equal(new[] { 3, 4 }, Pages.pages.Select(p => p.pageNumber));
        Assert.All(Pages.pages, p => Assert.Same(PlaceHolder, p.image.sprite));
    }

    // ---------------------------------------------------------------- 51 recorded reading

    [Fact]
    public void Job51_SubmitRecordedReading_MarksTheAssignmentSubmitted_GoesHome()
    {
        Student(1002, 1);
        InformationSubscriber.AssignmentId = 812;
        // Builds the submit state on its own object and calls SubmitProgress directly, without the
        // page's state machine.
        SubmitStoryReadingState submit = new GameObject("StoryPage").AddComponent<SubmitStoryReadingState>();

        submit.SubmitProgress();

        Assert.True(Loop.RunUntil(() => ActiveScene == "LoadingQuestion", 50));
        Assert.Equal("PlanetPage", LoadingScreen.NamePlanet);
        // The assignment row set through AssignmentId 812 is marked submitted. The state then
        // loads "PlanetPage" through the "LoadingQuestion" scene.
        Assert.Equal(1, Field("READING_AUDIO_ASSIGNMENTS", "AssignmentId", 812, "IsSubmit"));
    }

    // ---------------------------------------------------------------- 50, 52 story questions

    QuestionScene Q;

    /// <summary>
    /// The story page with its question part: the story question states with the question page's
    /// common part (the story questions are short clicks).
    /// </summary>
    GameObject BuildStoryQuestionPage()
    {
        GameObject page = BuildStoryPage();
        // The HUD starts at 10 coins. In test 50 two right answers worth 5 coins each bring it to
        // "20".
        InformationSubscriber.CoinsCount = 10;
        Q = new QuestionScene(Page);
        // These states are added by type with no fields. Only the evaluating state and the
        // practice-log state need references to the question scene's HUD, clips and layout.
        foreach (Type state in new[] { typeof(GetStoryQuestionsState), typeof(GetStoryQuestionState), typeof(CallStoryPracticeLogState),
            typeof(SubmitStoryProgressState), typeof(GetPlacementStoriesState) })
            page.AddComponent(state);
        var evaluating = page.AddComponent<EvaluatingStoryQuestionState>();
        evaluating.uiController = Q.Hud; evaluating.statusBarController = Q.Status; evaluating.coinsCelebration = Asset("CoinsCelebration");
        evaluating.clips = Q.Clips;
        page.GetComponent<CallStoryPracticeLogState>().centerPosition = Q.Center;
        page.GetComponent<CallStoryPracticeLogState>().questionContainer = Q.Container.transform;
        return page;
    }

    /// <summary>Runs until the page waits for an answer to question no, then clicks the answer and the check button.</summary>
    void Answer(string no, string answer)
    {
        Q.WaitForQuestion(no);
        Q.AnswerAndCheck(answer);
    }

    /// <summary>Student 1002 opens the questions of story 22 (five pages, no audio).</summary>
    void OpenStory22Questions()
    {
        Student(1002, 1);
        InformationSubscriber.StoryId = 22;
        InformationSubscriber.NumberOfPages = 5;
        InformationSubscriber.HasAudio = false;
        InformationSubscriber.PRACTICE_MODE = 0;
        BuildStoryQuestionPage().SetActive(true);
    }

    [Fact]
    public void Job50_StoryQuestions_RightAnswersAddCoins_ThenTheProgressIsPosted()
    {
        OpenStory22Questions();

        Answer("2201", "Red");
        Answer("2202", "In the park");

        // The no-question popup appears once both questions of story 22 are answered. The progress
        // post is checked after it.
        Assert.True(Loop.RunUntil(() => GameObject.Find("NoQuestionPopup(Clone)"), 300));
        var answers = Server.Rows("STORY_ANSWERS");
        Assert.Equal(new[] { "2201", "2202" }, answers.Select(a => GameServer.Str(a, "QuestionId")));
        // Each answer row records Answer 1, 5 coins and story 22, and the progress row counts two
        // correct and none wrong.
        Assert.All(answers, a => Assert.Equal(new[] { 1, 5, 22 }, new[] { GameServer.Int(a, "Answer"), GameServer.Int(a, "Coins"), GameServer.Int(a, "StoryId") }));
        Assert.Equal(130, Field("SUBSCRIBERS", "ID", 1002, "COINS"));
        Assert.Equal("20", Q.Hud.coinsCount.text);
        var progress = Server.Rows("STORY_PROGRESS").Single();
        Assert.Equal(new[] { 1002, 22, 2, 0 }, new[] { "StudentId", "StoryId", "NumberOfCorrect", "NumberOfWrong" }.Select(f => GameServer.Int(progress, f)));
    }

    [Fact]
    public void Job50_StoryQuestions_AnAnswerWhosePostFails_MovesOnToTheNextQuestion()
    {
        OpenStory22Questions();
        Q.WaitForQuestion("2201");

        // The first answer is checked while the server can't be reached. The page still moves to
        // the logging state within 5 frames.
        WhileServerUnreachable(() => { Q.AnswerAndCheck("Red"); Assert.True(Loop.RunUntil(() => Page.currentState is CallStoryPracticeLogState, 5)); });

        Q.WaitForQuestion("2202");
        // After the failed post the page goes on to question 2202 and hides the loading panel.
        // Only 2202 reaches STORY_ANSWERS, so the failed answer is not sent again.
        Assert.False(LoadingIndicator.instance.loadingPanel.activeSelf);
        Q.AnswerAndCheck("In the park");
        Assert.Equal("2202", GameServer.Str(Server.Rows("STORY_ANSWERS").Single(), "QuestionId"));
    }

    [Fact]
    public void Job52_ReadingPlacement_AfterTheFirstStorysQuestions_LoadsTheNextPlacementStory()
    {
        // A student who has not completed the read test gets the placement flow, which starts with
        // story 91.
        Student(1002, 0);
        InformationSubscriber.PRACTICE_MODE = 0;
        GameObject page = BuildStoryQuestionPage();
        // The second placement story opens in this separate canvas, and the first canvas is
        // hidden.
        GameObject secondCanvas = Ui("StoryCanvas2", null, typeof(Canvas), typeof(Animator));
        secondCanvas.SetActive(false);
        StoryController story = secondCanvas.AddComponent<StoryController>();
        story.book = secondCanvas.GetComponent<Animator>();
        story.overlay = Ui("Overlay", secondCanvas, typeof(Image), typeof(Button)).GetComponent<Button>();
        LoadStoryPagesState first = page.GetComponent<LoadStoryPagesState>();
        // The second loader shares the first loader's book, covers, controls and placeholder, and
        // differs only in the canvases it swaps.
        LoadStoryPagesState2 next = page.AddComponent<LoadStoryPagesState2>();
        next.oldStoryCanvas = StoryCanvas;
        next.StoryCanvas = secondCanvas;
        next.storyController = story;
        next.addDynamicPages = first.addDynamicPages;
        next.bookCover = first.bookCover;
        next.bookCover2 = first.bookCover2;
        next.storyBookController = first.storyBookController;
        next.placeHolder = PlaceHolder;
        // The page is activated only after both loaders are wired, so their startup sees complete
        // fields.
        page.SetActive(true);

        Assert.True(Loop.RunUntil(() => StoryCanvas.activeSelf, 100));
        Assert.Equal(91, InformationSubscriber.StoryId);
        Answer("9101", "Flowers");

        // The answer goes to the placement log, and the next placement story opens in the second book.
        Assert.True(Loop.RunUntil(() => secondCanvas.activeSelf, 300));
        Assert.False(StoryCanvas.activeSelf);
        Assert.Equal(92, InformationSubscriber.StoryId);
        // Story 92 fills the shared book with three pages: [3|2] [1|0].
        Assert.Equal(new[] { 3, 2, 1, 0 }, BookPages.papers.Skip(1).SelectMany(p => new[] { PageNumber(p.Front), PageNumber(p.Back) }));
        Assert.Equal("9101", GameServer.Str(Server.Rows("PLACEMENT_STORY_ANSWERS").Single(), "QuestionId"));
        // Placement answers go to their own table, and nothing is written to STORY_ANSWERS.
        Assert.Empty(Server.Rows("STORY_ANSWERS"));
        // The test waits up to 600 frames for the page to reach SolveQuestionState showing the
        // first question of story 92.
        Assert.True(Loop.RunUntil(() => Page.currentState is SolveQuestionState && Q.Shown.sceneObject.question.no == "9201", 600));
    }
}
