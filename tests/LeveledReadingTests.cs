using System;
using System.Collections.Generic;
using System.Linq;
using ServerStandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>Jobs 48-52: the bookshelf, reading a story, its questions, recorded reading, reading placement.</summary>
public class LeveledReadingTests : GameTest
{
    static GameObject Ui(string name, GameObject parent, params Type[] components)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<RectTransform>();
        if (parent != null) go.transform.SetParent(parent.transform, false);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    static Text Label(GameObject parent) => Ui("Text", parent, typeof(Text)).GetComponent<Text>();

    static IEnumerable<GameObject> Children(Transform t) =>
        Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).gameObject).Where(g => g);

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
        go.SetActive(false);
        shelf = go.AddComponent<BookShelvesTabController>();
        shelf.tabs = Enumerable.Range(0, 5).Select(i =>
        {
            TabActivator tab = Ui("Tab" + i, go, typeof(TabActivator)).GetComponent<TabActivator>();
            tab.selectionImage = tab.gameObject.AddComponent<Image>();
            tab.buttonText = Label(tab.gameObject);
            return tab;
        }).ToList();
        shelf.container = Ui("Shelf", go).transform;
        shelf.subCategoriesParent = Ui("SubLevels", go).transform;
        shelf.scrollRect = Ui("Scroll", go, typeof(ScrollRect)).GetComponent<ScrollRect>();
        shelf.noAssignedBooksText = Ui("NoBooks", go);
        shelf.bookCovers = Ui("Covers", go, typeof(BookIdsAndCovers)).GetComponent<BookIdsAndCovers>();
        shelf.bookCovers.storyIds = new[] { 22 };
        shelf.bookCovers.covers = new[] { Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero) };
        shelf.bookPrefab = Book("Book");
        shelf.assignmentBookPrefab = Book("AssignmentBook");
        GameObject sub = Prefab.Create("SubLevel");
        sub.AddComponent<RectTransform>();
        sub.AddComponent<Image>();
        sub.AddComponent<Button>();
        sub.AddComponent<BookShelvesSubCategory>().label = Label(sub);
        shelf.subcategoryPrefab = sub;
        return go;
    }

    static GameObject Book(string name)
    {
        GameObject book = Prefab.Create(name);
        book.AddComponent<RectTransform>();
        StoryBook info = book.AddComponent<StoryBook>();
        info.cover = book.AddComponent<Image>();
        book.AddComponent<Button>();
        info.bookName = Label(book);
        info.completedMark = Ui("Completed", book);
        info.lockedMark = Ui("Locked", book);
        info.comingSoonMark = Ui("ComingSoon", book);
        return book;
    }

    static string Title(GameObject book) => book.GetComponent<StoryBook>().bookName.text;

    [Fact]
    public void Job48_Bookshelf_OpensOnStudentsLevel_BrowsesSubLevelsAndTabs_OpensAStory()
    {
        Student(1002, 1);
        BuildShelf().SetActive(true);

        // The student's level (tab 2, sub-level 5): its three sub-level buttons, its two books.
        Assert.True(Loop.RunUntil(() => shelf.container.childCount > 0, 200));
        Assert.Equal(new Color32(243, 243, 243, 243), (Color32)shelf.tabs[2].selectionImage.color);
        Assert.Equal(new[] { 4, 5, 6 }, Children(shelf.subCategoriesParent).Select(s => s.GetComponent<BookShelvesSubCategory>().level));
        GameObject[] books = Children(shelf.container).ToArray();
        Assert.Equal(new[] { "Sami's new kite", "The lost key" }, books.Select(Title));
        Assert.Same(shelf.bookCovers.covers[0], books[0].GetComponent<StoryBook>().cover.sprite);
        Assert.True(books[1].GetComponent<StoryBook>().comingSoonMark.activeSelf);

        // A sub-level above the student's is locked: tapping its book opens nothing.
        Pointer.Click(Children(shelf.subCategoriesParent).Last());
        Loop.Run(1);
        GameObject locked = Children(shelf.container).Single();
        Assert.Equal("The big storm", Title(locked));
        Assert.True(locked.GetComponent<StoryBook>().lockedMark.activeSelf);
        Pointer.Click(locked);
        Loop.Run(1);
        Assert.Equal("Boot", SceneManager.GetActiveScene().name);

        // The assignments tab lists the stories the teacher assigned.
        shelf.ChangeTab(0);
        Assert.True(Loop.RunUntil(() => Children(shelf.container).Count() == 4, 200));
        Assert.Equal(new Color32(151, 215, 234, 255), (Color32)shelf.tabs[2].selectionImage.color);

        // Another level's tab has no sub-level of the student's: its last sub-level is shown.
        shelf.ChangeTab(1);
        Assert.True(Loop.RunUntil(() => Children(shelf.container).Count() == 1, 200));
        Assert.Equal("The cat and the hat", Title(Children(shelf.container).Single()));

        // Back on the level tab, tapping the student's book opens it through the loading scene.
        shelf.ChangeTab(2);
        Assert.True(Loop.RunUntil(() => Children(shelf.container).Count() == 2, 200));
        Pointer.Click(Children(shelf.container).First());
        Assert.True(Loop.RunUntil(() => SceneManager.GetActiveScene().name == "Loading", 5));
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

    GameObject BuildStoryPage()
    {
        foreach (var setting in Server.Rows("APP_SETTINGS"))
            AppSettings.Data_Settings[GameServer.Str(setting, "APP_KEY")] = GameServer.Str(setting, "KEY_VALUE");
        GameObject loading = new GameObject("LoadingIndicator");
        LoadingIndicator indicator = loading.AddComponent<LoadingIndicator>();
        indicator.loadingPanel = Ui("Panel", loading);
        indicator.audioLoadingPrefab = Prefab.Create("AudioLoading");
        indicator.audioLoadingPrefab.AddComponent<RectTransform>();

        GameObject page = new GameObject("StoryPage");
        page.SetActive(false);
        Page = page.AddComponent<QuestionPageManager>();
        Page.IsStoryQuestions = true;

        GameObject book = Ui("Book", null);
        BookPages = book.AddComponent<BookPro>();
        BookPages.Shadow = Ui("Shadow", book, typeof(Image)).GetComponent<Image>();
        BookPages.ShadowLTR = Ui("ShadowLTR", book, typeof(Image)).GetComponent<Image>();
        BookPages.LeftPageShadow = Ui("LeftShadow", book, typeof(Image)).GetComponent<Image>();
        BookPages.RightPageShadow = Ui("RightShadow", book, typeof(Image)).GetComponent<Image>();
        BookPages.papers = new[] { new Paper { Front = Ui("Front", book, typeof(Image), typeof(StoryPageInfo)), Back = Ui("Back", book, typeof(Image), typeof(StoryPageInfo)) } };
        Pages = book.AddComponent<AddDynamicPages>();
        Pages.book = BookPages;
        Pages.pages = new List<StoryPageInfo>();
        Pages.FrontPagePrefab = PagePrefab("FrontPage");
        Pages.BackPagePrefab = PagePrefab("BackPage");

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
        foreach (GameObject player in new[] { BookControls.rightEarPlayer, BookControls.leftEarPlayer })
            player.GetComponent<StoryPageReader>().sprites = new Sprite[0];

        StoryCanvas = Ui("StoryCanvas", null, typeof(Canvas), typeof(Animator));
        StoryCanvas.SetActive(false);
        StoryController story = StoryCanvas.AddComponent<StoryController>();
        story.book = StoryCanvas.GetComponent<Animator>();
        story.overlay = Ui("Overlay", StoryCanvas, typeof(Image), typeof(Button)).GetComponent<Button>();

        PlaceHolder = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero);
        LoadStoryPagesState load = page.AddComponent<LoadStoryPagesState>();
        load.addDynamicPages = Pages;
        load.bookCover = Ui("Cover", book, typeof(Image)).GetComponent<Image>();
        load.bookCover2 = Ui("Cover2", book, typeof(Image)).GetComponent<Image>();
        load.StoryCanvas = StoryCanvas;
        load.storyController = story;
        load.storyBookController = BookControls;
        load.placeHolder = PlaceHolder;
        return page;
    }

    static GameObject PagePrefab(string name)
    {
        GameObject prefab = Prefab.Create(name);
        prefab.AddComponent<RectTransform>();
        prefab.AddComponent<Image>();
        prefab.AddComponent<StoryPageInfo>();
        return prefab;
    }

    static int PageNumber(GameObject side) => side.GetComponent<StoryPageInfo>().pageNumber;

    static string Size(GameObject side)
    {
        Texture2D picture = side.GetComponent<Image>().sprite.texture;
        return picture.width + "x" + picture.height;
    }

    [Fact]
    public void Job49_ReadStory_LoadsCoverAndPages_TurnsToAPageAndPlaysItsNarration()
    {
        Student(1002, 1);
        InformationSubscriber.StoryId = 21;
        InformationSubscriber.NumberOfPages = 4;
        InformationSubscriber.HasAudio = true;
        InformationSubscriber.IsRecordingRequired = false;
        BuildStoryPage().SetActive(true);

        // Pages 4 | 3 2 | 1 cover, after the first paper; page 4 first gets the placeholder, then its picture.
        Assert.True(Loop.RunUntil(() => StoryCanvas.activeSelf, 100));
        Assert.Equal(new[] { 0, 4, 3, 2, 1, 0 }, BookPages.papers.Skip(1).SelectMany(p => new[] { PageNumber(p.Front), PageNumber(p.Back) }));
        Assert.Equal(4, BookPages.currentPaper);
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
        Assert.False(BookControls.rightEarRecording.activeSelf);
        Pointer.Click(BookControls.rightEarPlayer);
        Assert.True(Loop.RunUntil(() => BookControls.rightEarPlayer.GetComponent<AudioSource>().isPlaying, 50));
    }

    // ---------------------------------------------------------------- 51 recorded reading

    [Fact]
    public void Job51_SubmitRecordedReading_MarksTheAssignmentSubmitted_GoesHome()
    {
        Student(1002, 1);
        InformationSubscriber.AssignmentId = 812;
        SubmitStoryReadingState submit = new GameObject("StoryPage").AddComponent<SubmitStoryReadingState>();

        submit.SubmitProgress();

        Assert.True(Loop.RunUntil(() => SceneManager.GetActiveScene().name == "LoadingQuestion", 50));
        Assert.Equal("PlanetPage", LoadingScreen.NamePlanet);
        Assert.Equal(1, GameServer.Int(Row("READING_AUDIO_ASSIGNMENTS", "AssignmentId", "812"), "IsSubmit"));
    }

    // ---------------------------------------------------------------- 50, 52 story questions

    GameObject QuestionHolder, NoQuestionPopup;
    Text Coins;

    /// <summary>
    /// The story page with its question part: the story question states, the question slots and the
    /// short-click family (the story questions are short clicks), the status bar with the coins.
    /// </summary>
    GameObject BuildStoryQuestionPage()
    {
        GameObject page = BuildStoryPage();
        EventChangeBackground.changeSubjectToChnageBackground = null;
        ReadAnswersController.instacnce = null;
        InformationSubscriber.CoinsCount = 10;
        GameObject canvas = Ui("Canvas", null, typeof(Canvas), typeof(GraphicRaycaster));
        new GameObject("EventSystem", typeof(EventSystem));
        GameObject tabs = new GameObject("SwitchTab");
        tabs.SetActive(false);
        SwitchTabAnswer switchTab = tabs.AddComponent<SwitchTabAnswer>();
        switchTab.CorrectButton = new List<GameObject>();
        switchTab.WrongButton = new List<GameObject>();
        tabs.SetActive(true);
        Ui("ShowClickType", canvas, typeof(ShowClickType));
        new GameObject("Timer", typeof(TimerQuestion));
        ChangeBackGrounPlanet background = Ui("Background", canvas, typeof(Image)).AddComponent<ChangeBackGrounPlanet>();
        background.BackGround = background.GetComponent<Image>();
        background.sprites = new List<Sprite> { PlaceHolder, PlaceHolder, PlaceHolder };
        GameObject bar = Ui("StatusBar", canvas);
        Coins = Label(bar);
        UIController ui = bar.AddComponent<UIController>();
        ui.coinsCount = Coins;
        ui.diamondsCount = Label(bar);
        StatusBarController status = bar.AddComponent<StatusBarController>();
        status.statusBar = Ui("Bar", bar);

        RectTransform newSlot = Slot("New", canvas, 1000), center = Slot("Center", canvas, 0), old = Slot("Old", canvas, -1000);
        QuestionHolder = Ui("Question", canvas);
        GameObject correctSlot = Ui("CorrectAnswer", canvas);
        correctSlot.SetActive(false);
        GameObject qtcObject = new GameObject("QuestionTypeController");
        qtcObject.SetActive(false);
        QuestionTypeController qtc = qtcObject.AddComponent<QuestionTypeController>();
        qtc.questionParent = newSlot.gameObject;
        qtc.correctQuestionParent = correctSlot;
        qtc.clickTypeManager = qtcObject.AddComponent<ClickTypeManager>();
        qtc.clickTypeManager.prefabTemplate = new[] { ShortClick(out GameObject correct) };
        qtc.clickTypeManager.CorrectTemplate = new[] { correct };
        qtcObject.SetActive(true);

        Page.mCheckAnswerButt = Ui("Check", canvas, typeof(Image), typeof(Button)).GetComponent<Button>();
        page.AddComponent<AudioSource>();
        page.AddComponent<FileUploader>();
        foreach (Type state in new[] { typeof(GetStoryQuestionsState), typeof(GetStoryQuestionState), typeof(ShowingQuestionState),
            typeof(SolveQuestionState), typeof(CallStoryPracticeLogState), typeof(SubmitStoryProgressState), typeof(GetPlacementStoriesState) })
            page.AddComponent(state);
        var prepare = page.AddComponent<PrepareQuestionPageState>();
        prepare.questionTypeController = qtc;
        prepare.oldPosition = old;
        prepare.ParentCorrectQuestion = correctSlot.transform;
        var showing = page.GetComponent<ShowingQuestionState>();
        showing.newPosition = newSlot; showing.centerPosition = center; showing.oldPosition = old;
        showing.newPositionMovable = Slot("NewMovable", canvas, 1000); showing.centerPositionMovable = Slot("CenterMovable", canvas, 0);
        showing.ParentQuestion = QuestionHolder.transform;
        showing.blocker = Ui("Blocker", canvas);
        var evaluating = page.AddComponent<EvaluatingStoryQuestionState>();
        evaluating.uiController = ui; evaluating.statusBarController = status; evaluating.coinsCelebration = Prefab.Create("CoinsCelebration");
        evaluating.clips = new[] { AudioClip.Create("right", 800, 1, 8000, false), AudioClip.Create("wrong", 800, 1, 8000, false) };
        page.GetComponent<CallStoryPracticeLogState>().centerPosition = center;
        page.GetComponent<CallStoryPracticeLogState>().questionContainer = QuestionHolder.transform;
        NoQuestionPopup = Prefab.Create("NoQuestionPopup");
        page.AddComponent<NoQuestionState>().noQuesitonPopup = NoQuestionPopup;
        // The check button runs the solve state's check (wired in the scene).
        Page.mCheckAnswerButt.onClick.AddListener(page.GetComponent<SolveQuestionState>().CheckAnswer);
        return page;
    }

    static RectTransform Slot(string name, GameObject parent, float x)
    {
        RectTransform slot = (RectTransform)Ui(name, parent).transform;
        slot.anchoredPosition = new Vector2(x, 0);
        return slot;
    }

    /// <summary>The short-click question prefab and its correct-answer view.</summary>
    static GameObject ShortClick(out GameObject correct)
    {
        SpriteButton buttons = new SpriteButton { SpriteIdel = Blank(), SpriteSelect = Blank(), SpriteCorrect = Blank(), SpriteWrong = Blank() };
        GameObject answer = Prefab.Create("Answer");
        answer.AddComponent<RectTransform>();
        foreach (Type t in new[] { typeof(Image), typeof(Button), typeof(AudioSource) }) answer.AddComponent(t);
        Label(answer);
        Ui("Frame", answer);
        Ui("Image", Ui("Images", answer), typeof(Image)).transform.parent.gameObject.SetActive(false);
        Ui("Clip", Ui("Audio", answer), typeof(Image), typeof(AudioSource)).transform.parent.gameObject.SetActive(false);
        GameObject question = Prefab.Create("ShortClick");
        question.AddComponent<RectTransform>();
        var click = question.AddComponent<ShortClickObjectController>();
        click.question = Label(question);
        click.answerParent = Ui("Answers", question, typeof(RandomAnswer));
        click.answerPrefab = answer.GetComponent<Button>();
        click.FreezeParnt = Ui("Freeze", question);
        click.freezeExtentionIamge = Ui("FreezeImage", question);
        click.freezeExtentionIamge.SetActive(false);
        click.MultiAnswerBox = Ui("MultiAnswer", question);
        click.spriteButton = buttons;
        correct = Prefab.Create("ShortClickCorrect");
        correct.AddComponent<RectTransform>();
        var view = correct.AddComponent<ShortClickCorrectAnswer>();
        view.answerParent = Ui("Answers", correct, typeof(GridLayoutGroup));
        view.answerPrefab = answer.GetComponent<Button>();
        view.spriteButton = buttons;
        return question;
    }

    static Sprite Blank() => Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);

    ShortClickObjectController Shown => QuestionHolder.transform.childCount > 0 ? QuestionHolder.transform.GetChild(0).GetComponent<ShortClickObjectController>() : null;

    /// <summary>Runs until the page waits for an answer to question no, then clicks the answer and the check button.</summary>
    void Answer(string no, string answer)
    {
        Assert.True(Loop.RunUntil(() => Page.currentState is SolveQuestionState && Shown != null && Shown.sceneObject.question.no == no, 600),
            "question " + no + " was not shown (state " + Page.currentState + ")");
        Loop.Run(2);
        Assert.True(Pointer.Click(Children(Shown.answerParent.transform).First(b => b.GetComponentInChildren<Text>().text == answer)));
        Loop.Run(1);
        Assert.True(Pointer.Click(Page.mCheckAnswerButt.gameObject));
    }

    [Fact]
    public void Job50_StoryQuestions_RightAnswersAddCoins_ThenTheProgressIsPosted()
    {
        Student(1002, 1);
        InformationSubscriber.StoryId = 22;
        InformationSubscriber.NumberOfPages = 5;
        InformationSubscriber.HasAudio = false;
        InformationSubscriber.PRACTICE_MODE = 0;
        BuildStoryQuestionPage().SetActive(true);

        Answer("2201", "Red");
        Answer("2202", "In the park");

        Assert.True(Loop.RunUntil(() => GameObject.Find("NoQuestionPopup(Clone)") != null, 300));
        var answers = Server.Rows("STORY_ANSWERS");
        Assert.Equal(new[] { "2201", "2202" }, answers.Select(a => GameServer.Str(a, "QuestionId")));
        Assert.All(answers, a => Assert.Equal(new[] { 1, 5, 22 }, new[] { GameServer.Int(a, "Answer"), GameServer.Int(a, "Coins"), GameServer.Int(a, "StoryId") }));
        Assert.Equal(130, GameServer.Int(Row("SUBSCRIBERS", "ID", "1002"), "COINS"));
        Assert.Equal("20", Coins.text);
        var progress = Server.Rows("STORY_PROGRESS").Single();
        Assert.Equal(new[] { 1002, 22, 2, 0 }, new[] { "StudentId", "StoryId", "NumberOfCorrect", "NumberOfWrong" }.Select(f => GameServer.Int(progress, f)));
    }

    [Fact]
    public void Job52_ReadingPlacement_AfterTheFirstStorysQuestions_LoadsTheNextPlacementStory()
    {
        Student(1002, 0);
        InformationSubscriber.PRACTICE_MODE = 0;
        GameObject page = BuildStoryQuestionPage();
        GameObject secondCanvas = Ui("StoryCanvas2", null, typeof(Canvas), typeof(Animator));
        secondCanvas.SetActive(false);
        StoryController story = secondCanvas.AddComponent<StoryController>();
        story.book = secondCanvas.GetComponent<Animator>();
        story.overlay = Ui("Overlay", secondCanvas, typeof(Image), typeof(Button)).GetComponent<Button>();
        LoadStoryPagesState first = page.GetComponent<LoadStoryPagesState>();
        LoadStoryPagesState2 next = page.AddComponent<LoadStoryPagesState2>();
        next.oldStoryCanvas = StoryCanvas;
        next.StoryCanvas = secondCanvas;
        next.storyController = story;
        next.addDynamicPages = first.addDynamicPages;
        next.bookCover = first.bookCover;
        next.bookCover2 = first.bookCover2;
        next.storyBookController = first.storyBookController;
        next.placeHolder = PlaceHolder;
        page.SetActive(true);

        Assert.True(Loop.RunUntil(() => StoryCanvas.activeSelf, 100));
        Assert.Equal(91, InformationSubscriber.StoryId);
        Answer("9101", "Flowers");

        // The answer goes to the placement log, and the next placement story opens in the second book.
        Assert.True(Loop.RunUntil(() => secondCanvas.activeSelf, 300));
        Assert.False(StoryCanvas.activeSelf);
        Assert.Equal(92, InformationSubscriber.StoryId);
        Assert.Equal(new[] { 3, 2, 1, 0 }, BookPages.papers.Skip(1).SelectMany(p => new[] { PageNumber(p.Front), PageNumber(p.Back) }));
        Assert.Equal("9101", GameServer.Str(Server.Rows("PLACEMENT_STORY_ANSWERS").Single(), "QuestionId"));
        Assert.Empty(Server.Rows("STORY_ANSWERS"));
        Assert.True(Loop.RunUntil(() => Page.currentState is SolveQuestionState && Shown.sceneObject.question.no == "9201", 600));
    }
}
