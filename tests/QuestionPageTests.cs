using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ServerStandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>
/// Jobs 33-46: the question page (scene ManagerTemplate and its variants) with QuestionPageManager
/// and its states, the QuestionTypeController with a short-click question family, and the page's
/// tools. The seed questions (server QUESTIONS) are short clicks "a + b = ?" with one right answer.
/// </summary>
public class QuestionPageTests : GameTest
{
    QuestionPageManager Page;
    QuestionTypeController Qtc;
    GameObject Container, CorrectSlot, Overlay, Slider, NoQuestionPopup, AssignmentPopup, Panel;
    Text Counter, Coins;
    BQMovementController Bq;
    ChangeBackGrounPlanet Background;

    public QuestionPageTests()
    {
        foreach (var row in Server.Rows("APP_SETTINGS"))
            AppSettings.Data_Settings[GameServer.Str(row, "APP_KEY")] = GameServer.Str(row, "KEY_VALUE");
        EventChangeBackground.changeSubjectToChnageBackground = null;
        ReadAnswersController.instacnce = null;
        InformationSubscriber.id = 1002;
        InformationSubscriber.SUBJECT_ID = 3;
        InformationSubscriber.PRACTICE_MODE = 0;
        InformationSubscriber.AssignmentId = 0;
        InformationSubscriber.IsB2C = false;
        InformationSubscriber.IsTestCompleted = true;
        InformationSubscriber.isDemo = false;
        InformationSubscriber.isGoByNumber = false;
        InformationSubscriber.NUMBER_OF_QUESTIONS = 0;
        InformationSubscriber.CorrectAssignmentQuestion = 0;
        InformationSubscriber.SHOW_CORRECT_ANSWERS = 1;
        InformationSubscriber.CoinsCount = 10;
        InformationSubscriber.GemsCount = 0;
        ASSIGNMENT_DATA.OLD_DIAMONDS = 0;
        ASSIGNMENT_DATA.DIAMONDS = 0;
    }

    // ---- the scene ---------------------------------------------------------------------------

    static GameObject Ui(string name, GameObject parent, params Type[] components)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<RectTransform>();
        if (parent != null) go.transform.SetParent(parent.transform, false);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    static GameObject Asset(string name, params Type[] components)
    {
        GameObject prefab = UnityStandIn.Prefab.Create(name);
        prefab.AddComponent<RectTransform>();
        foreach (Type t in components) prefab.AddComponent(t);
        return prefab;
    }

    static Text Label(GameObject parent) => Ui("Text", parent, typeof(Text)).GetComponent<Text>();

    static RectTransform Slot(string name, GameObject parent, float x)
    {
        RectTransform slot = (RectTransform)Ui(name, parent).transform;
        slot.anchoredPosition = new Vector2(x, 0);
        return slot;
    }

    /// <summary>Loads the question page scene: the objects and fields its states and the short-click family use.</summary>
    void OpenPage(string scene = "ManagerTemplate", bool demo = false, bool approval = false)
    {
        Loop.RegisterScene(scene, () => BuildPage(demo, approval));
        SceneManager.LoadScene(scene);
        Loop.Run(1);
    }

    void BuildPage(bool demo, bool approval)
    {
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
        LoadingIndicator loading = new GameObject("Loading").AddComponent<LoadingIndicator>();
        loading.loadingPanel = Ui("Spinner", canvas);
        loading.audioLoadingPrefab = Asset("AudioSpinner");
        Background = Ui("Background", canvas, typeof(Image)).AddComponent<ChangeBackGrounPlanet>();
        Background.BackGround = Background.GetComponent<Image>();
        Background.sprites = new List<Sprite> { Sprite("arabic"), Sprite("arabic math"), Sprite("math") };

        GameObject bar = Ui("StatusBar", canvas);
        Coins = Label(bar);
        UIController ui = bar.AddComponent<UIController>();
        ui.coinsCount = Coins;
        ui.diamondsCount = Label(bar);
        StatusBarController status = bar.AddComponent<StatusBarController>();
        status.statusBar = Ui("Bar", bar);
        status.statusBar.SetActive(false);
        Counter = Label(canvas);
        Counter.gameObject.SetActive(false);

        // The question slots: new (right), centre, old (left); the moving holders; the container.
        RectTransform newSlot = Slot("New", canvas, 1000), center = Slot("Center", canvas, 0), old = Slot("Old", canvas, -1000);
        RectTransform newMovable = Slot("NewMovable", canvas, 1000), centerMovable = Slot("CenterMovable", canvas, 0);
        Container = Ui("Question", canvas);
        Panel = Ui("CorrectPanel", canvas);
        ((RectTransform)Panel.transform).anchoredPosition = new Vector2(-2000, 0);
        Panel.SetActive(false); // the correct answer shows only in the review
        CorrectSlot = Ui("CorrectAnswer", Panel);
        Overlay = Ui("Overlay", canvas);
        Overlay.SetActive(false);
        GameObject qtcObject = new GameObject("QuestionTypeController");
        qtcObject.SetActive(false);
        Qtc = qtcObject.AddComponent<QuestionTypeController>();
        Qtc.questionParent = newSlot.gameObject;
        Qtc.correctQuestionParent = CorrectSlot;
        Qtc.clickTypeManager = qtcObject.AddComponent<ClickTypeManager>();
        BuildShortClick(out GameObject question, out GameObject correct);
        Qtc.clickTypeManager.prefabTemplate = new[] { question };
        Qtc.clickTypeManager.CorrectTemplate = new[] { correct };
        qtcObject.SetActive(true);

        GameObject page = new GameObject("QuestionPageManager");
        page.SetActive(false);
        Page = page.AddComponent<QuestionPageManager>();
        Page.isDemo = demo;
        Page.IsApproval = approval;
        Page.ApprovalEntity = new PracticeEntity();
        Page.mCheckAnswerButt = Ui("Check", canvas, typeof(Image), typeof(Button)).GetComponent<Button>();
        Page.paragraphObject = Ui("Paragraph", canvas);
        Page.paragraphObject.SetActive(false);
        Page.loadingGame = Ui("GameProgress", canvas, typeof(Image)).GetComponent<Image>();
        page.AddComponent<AudioSource>();
        page.AddComponent<FileUploader>();
        foreach (Type state in new[] { typeof(GetPracticeLogState), typeof(CheckPracticeTypeState), typeof(GetPracticeQuestionState),
            typeof(GetPlacementTestQuestion), typeof(ShowingQuestionState), typeof(SolveQuestionState), typeof(CallPracticeLogState),
            typeof(CallPlacementLogState), typeof(ShowGameState) })
            page.AddComponent(state);
        var prepare = page.AddComponent<PrepareQuestionPageState>();
        prepare.questionTypeController = Qtc;
        prepare.oldPosition = old;
        prepare.ParentCorrectQuestion = CorrectSlot.transform;
        var showing = page.GetComponent<ShowingQuestionState>();
        showing.newPosition = newSlot; showing.centerPosition = center; showing.oldPosition = old;
        showing.newPositionMovable = newMovable; showing.centerPositionMovable = centerMovable;
        showing.ParentQuestion = Container.transform;
        showing.blocker = Ui("Blocker", canvas);
        page.GetComponent<CallPracticeLogState>().centerPosition = center;
        page.GetComponent<CallPracticeLogState>().questionContainer = Container.transform;
        page.GetComponent<CallPlacementLogState>().centerPosition = center;
        page.GetComponent<CallPlacementLogState>().questionContainer = Container.transform;
        AudioClip[] clips = { AudioClip.Create("right", 800, 1, 8000, false), AudioClip.Create("wrong", 800, 1, 8000, false) };
        GameObject celebration = Asset("CoinsCelebration");
        var evaluating = page.AddComponent<EvaluatingAnswerState>();
        evaluating.uiController = ui; evaluating.statusBarController = status; evaluating.clips = clips; evaluating.coinsCelebration = celebration;
        var placement = page.AddComponent<EvaluatePlacementAnswerState>();
        placement.uiController = ui; placement.statusBarController = status; placement.clips = clips; placement.coinsCelebration = celebration;
        var preview = page.AddComponent<PreviewQuestionState>();
        Slider = Ui("Slider", canvas, typeof(Image), typeof(Button));
        Slider.SetActive(false);
        Bq = Slider.AddComponent<BQMovementController>();
        Bq.movable = (RectTransform)Panel.transform;
        Bq.idelPosition = Slot("PanelDown", canvas, -2000);
        Bq.openedPosition = Slot("PanelUp", canvas, 0);
        Slider.GetComponent<Button>().onClick.AddListener(Bq.Slide);
        preview.bqMovelementController = Bq; preview.overlay = Overlay; preview.sliderButton = Slider;
        preview.centerPosition = center; preview.questionContainer = Container.transform;
        NoQuestionPopup = Asset("NoQuestionPopup");
        page.AddComponent<NoQuestionState>().noQuesitonPopup = NoQuestionPopup;
        AssignmentPopup = Asset("AssignmentPopup");
        var assignment = page.AddComponent<GetAssignmentQuestionState>();
        assignment.AssignmentCounter = Counter; assignment.uiController = ui; assignment.assignmentPopUpObject = AssignmentPopup;
        page.AddComponent<GetWorksheetQuestionState>().AssignmentCounter = Counter;
        page.AddComponent<GetDemoQuestionState>().demoQuestionsList = new List<Demo_Questions>();
        page.AddComponent<GetApprovalQuestionState>().NoQuestionPopUpObject = NoQuestionPopup;
        page.GetComponent<GetWorksheetQuestionState>().worksheet = new List<WorkSheetQuestions>();
        // The check button runs the solve state's check (wired in the scene).
        Page.mCheckAnswerButt.onClick.AddListener(page.GetComponent<SolveQuestionState>().CheckAnswer);
        page.SetActive(true);
    }

    /// <summary>The short-click question prefab (answers with text, picture and sound slots) and its correct view.</summary>
    void BuildShortClick(out GameObject question, out GameObject correct)
    {
        GameObject answer = Asset("Answer", typeof(Image), typeof(Button), typeof(AudioSource));
        Label(answer);
        Ui("Frame", answer);
        Ui("Image", Ui("Images", answer), typeof(Image)).transform.parent.gameObject.SetActive(false);
        Ui("Clip", Ui("Audio", answer), typeof(Image), typeof(AudioSource)).transform.parent.gameObject.SetActive(false);

        question = Asset("ShortClick");
        var click = question.AddComponent<ShortClickObjectController>();
        click.question = Label(question);
        click.answerParent = Ui("Answers", question, typeof(RandomAnswer));
        click.answerPrefab = answer.GetComponent<Button>();
        click.FreezeParnt = Ui("Freeze", question);
        click.freezeExtentionIamge = Ui("FreezeImage", question);
        Ui("Picture", click.freezeExtentionIamge, typeof(Image));
        click.freezeExtentionIamge.SetActive(false);
        click.MultiAnswerBox = Ui("MultiAnswer", question);
        click.spriteButton = Buttons();
        // The read-aloud buttons of the Arabic audio container.
        GameObject audio = Ui("AudioContainer", question, typeof(Image));
        audio.SetActive(false);
        AudioContainer container = audio.AddComponent<AudioContainer>();
        container.isArabic = true;
        container.title = Label(audio);
        var readQuestion = Ui("ReadQuestion", audio, typeof(Image), typeof(Button), typeof(AudioSource)).AddComponent<ReadQuestionController>();
        readQuestion.AudioSprite = new[] { Sprite("speaker"), Sprite("playing") };
        readQuestion.solver = click;
        var readAnswers = Ui("ReadAnswers", audio, typeof(Image), typeof(Button), typeof(AudioSource)).AddComponent<ReadAnswersController>();
        readAnswers.sprites = new[] { Sprite("speaker"), Sprite("playing") };
        readAnswers.solver = click;
        audio.SetActive(true);

        correct = Asset("ShortClickCorrect");
        var view = correct.AddComponent<ShortClickCorrectAnswer>();
        view.answerParent = Ui("Answers", correct, typeof(GridLayoutGroup));
        view.answerPrefab = answer.GetComponent<Button>();
        view.spriteButton = Buttons();
    }

    static SpriteButton Buttons() => new SpriteButton
    {
        SpriteIdel = Sprite("idle"), SpriteSelect = Sprite("select"), SpriteCorrect = Sprite("correct"), SpriteWrong = Sprite("wrong")
    };

    static Sprite Sprite(string name)
    {
        Sprite sprite = UnityEngine.Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
        sprite.name = name;
        return sprite;
    }

    // ---- what the student does ---------------------------------------------------------------

    ShortClickObjectController Shown => Container.transform.childCount > 0 ? Container.transform.GetChild(0).GetComponent<ShortClickObjectController>() : null;

    /// <summary>Runs until the page waits for an answer to question no.</summary>
    void WaitForQuestion(string no)
    {
        Assert.True(Loop.RunUntil(() => Page.currentState is SolveQuestionState && Shown != null && Shown.sceneObject.question.no == no, 600),
            "question " + no + " was not shown (state " + Page.currentState + ")");
        Loop.Run(2);
    }

    /// <summary>Clicks the answer with this text, then the check button.</summary>
    void AnswerAndCheck(string answer)
    {
        GameObject button = Enumerable.Range(0, Shown.answerParent.transform.childCount)
            .Select(i => Shown.answerParent.transform.GetChild(i).gameObject)
            .First(b => b.GetComponentInChildren<Text>().text == answer);
        Assert.True(Pointer.Click(button));
        Loop.Run(1);
        Assert.True(Page.mCheckAnswerButt.interactable);
        Assert.True(Pointer.Click(Page.mCheckAnswerButt.gameObject));
    }

    List<System.Text.Json.Nodes.JsonObject> Log(string table) => Server.Rows(table);

    static bool Shows(GameObject prefab) => GameObject.Find(prefab.name + "(Clone)") != null;

    // ---- jobs --------------------------------------------------------------------------------

    [Fact]
    public void Job33_Practice_RightAnswerAddsCoins_LogsIt_AndAsksTheNextQuestion()
    {
        OpenPage();
        WaitForQuestion("101");
        Assert.Single(Log("PRACTICE_LOG"));
        Assert.Equal("2 + 2 = ?", Shown.question.text);
        Assert.Same(Background.sprites[2], Background.BackGround.sprite); // Math background

        AnswerAndCheck("4");
        WaitForQuestion("102");
        Assert.Equal(1, Page.mActivityTriggers); // one of the CALL_ACTIVITY right answers before a game is offered (job 74)
        var detail = Log("PRACTICE_LOG_DETAILS").Single();
        Assert.Equal("101", GameServer.Str(detail, "QUESTION_ID"));
        Assert.Equal(1, GameServer.Int(detail, "ANSWER"));
        Assert.Equal(1, GameServer.Int(detail, "COINS")); // complexity 11: PRACTICELAYER1
        Assert.Equal("10101", GameServer.Str(detail, "STUDENT_ANSWER_DETAILS"));
        Assert.Equal(GameServer.Int(Log("PRACTICE_LOG").Single(), "ID"), GameServer.Int(detail, "PRACTICE_LOG_ID"));
        Assert.Equal("11", Coins.text);
        Assert.Equal(11, PlayerPrefs.GetInt("Coins"));
        // The next question's media: its support sound, and the freeze answer's picture (by answer position).
        Assert.NotNull(Qtc.questionAudioAsSupportDoc);
        Assert.Equal(new[] { false, false, true }, Qtc.answersImagesAsObjectSound.Select(s => s != null));
        Assert.Same(Qtc.answersImagesAsObjectSound[2], Shown.freezeExtentionIamge.transform.GetChild(0).GetComponent<Image>().sprite);
    }

    [Fact]
    public void Job34_Assignment_CountsQuestions_AndGivesDiamondsAtTheEnd()
    {
        InformationSubscriber.PRACTICE_MODE = 1;
        InformationSubscriber.AssignmentId = 501;
        InformationSubscriber.TOTAL_ASSIGNMENT_QUESTIONS = 2;
        OpenPage();
        WaitForQuestion("201");
        Assert.Equal("1/2", Counter.text);
        AnswerAndCheck("2");
        WaitForQuestion("202");
        Assert.Equal("2/2", Counter.text);
        AnswerAndCheck("6");

        // All right (100 %) is layer 4: DIAMONDSLAYER4 diamonds, and the assignment popup.
        Assert.True(Loop.RunUntil(() => Shows(AssignmentPopup), 300));
        Assert.Equal(3, InformationSubscriber.GemsCount);
        Assert.Equal(3, ASSIGNMENT_DATA.DIAMONDS);
        Assert.All(Log("PRACTICE_LOG_DETAILS"), d => Assert.Equal(501, GameServer.Int(d, "ASSIGNMENTID")));
        Assert.Equal(2, Log("PRACTICE_LOG_DETAILS").Count);
    }

    [Fact]
    public void Job35_Worksheet_ServesTheListedQuestion_ThenLeavesForThePlanetPage()
    {
        InformationSubscriber.PRACTICE_MODE = -1;
        InformationSubscriber.AssignmentId = 502;
        InformationSubscriber.TOTAL_ASSIGNMENT_QUESTIONS = 1;
        InformationSubscriber.IsTestCompleted = false;
        OpenPage();
        WaitForQuestion("301");
        Assert.Equal("worksheet", Shown.sceneObject.question.grade);
        Assert.Equal(11, Shown.sceneObject.question.complexityLevel);
        AnswerAndCheck("8");

        Assert.True(Loop.RunUntil(() => SceneManager.GetActiveScene().name == "LoadingQuestion", 400));
        Assert.Equal("PlanetPage", LoadingScreen.NamePlanet);
        Assert.Empty(Log("PRACTICE_LOG_DETAILS")); // worksheets are not logged
        Assert.Equal(10, InformationSubscriber.CoinsCount); // nor rewarded
    }

    [Fact]
    public void Job36_Placement_LogsEachAnswer_AndNoQuestionLeftMarksItDone()
    {
        InformationSubscriber.PRACTICE_MODE = 2;
        InformationSubscriber.IsTestCompleted = false;
        OpenPage("PlacementTest");
        WaitForQuestion("401");
        AnswerAndCheck("9");

        Assert.True(Loop.RunUntil(() => Shows(NoQuestionPopup), 300));
        Assert.True(InformationSubscriber.IsTestCompleted);
        var detail = Log("PLACEMENT_LOG_DETAILS").Single();
        Assert.Equal("401", GameServer.Str(detail, "QUESTION_ID"));
        Assert.Equal(5, GameServer.Int(detail, "COINS")); // STORY_COINS
        Assert.Equal(15, InformationSubscriber.CoinsCount);
    }

    [Fact]
    public void Job37_Demo_ShowsTheDemoQuestions_WithoutLogsOrScreenshots()
    {
        OpenPage(demo: true);
        WaitForQuestion("601");
        AnswerAndCheck("3");
        Assert.True(Loop.RunUntil(() => Page.currentState is PrepareQuestionPageState, 300));
        WaitForQuestion("601"); // the demo list is asked for again and starts over
        Assert.Empty(Log("PRACTICE_LOG_DETAILS"));
        Assert.Empty(Page.GetComponent<FileUploader>().savedFiles);
    }

    [Fact]
    public void Job38_Approval_TeacherGetsTheirQueue_QuestionShownWithItsInformation()
    {
        InformationSubscriber.subscriber = new Subscriber { SECURITY_ROLE_ID = (int)RolesID.Teacher };
        GameObject info = new GameObject("QuestionInformations");
        info.SetActive(false);
        var informations = info.AddComponent<QuestionInformationsManager>();
        informations.questionNumber = Label(info); informations.skillDescription = Label(info);
        informations.grade = Label(info); informations.complexityLevel = Label(info);
        info.SetActive(true);
        OpenPage("ManagerTemplateApproval", approval: true);

        WaitForQuestion("701");
        Assert.Equal("701", informations.questionNumber.text);
        Assert.Equal("Addition within 10", informations.skillDescription.text);
        Assert.Equal(QuestionPageManager.PracticeType.Approval, Page.practiceType);
        Assert.Empty(Page.GetComponent<FileUploader>().savedFiles); // no screenshots in approval scenes
    }

    [Fact]
    public void Job38_Approval_EditorWithAnEmptyQueue_SeesNoQuestion()
    {
        InformationSubscriber.subscriber = new Subscriber { SECURITY_ROLE_ID = (int)RolesID.Editor };
        OpenPage("ManagerTemplateApproval", approval: true);
        Assert.True(Loop.RunUntil(() => Shows(NoQuestionPopup), 300));
        Assert.Equal(0, Container.transform.childCount);
    }

    [Fact]
    public void Job40_WrongAnswer_LoggedAsWrong_WithTheScreenshotsUploaded()
    {
        OpenPage();
        WaitForQuestion("101");
        AnswerAndCheck("5");
        Assert.True(Loop.RunUntil(() => Page.currentState is PreviewQuestionState, 100));
        Page.GetComponent<PreviewQuestionState>().OnNextQuestionClick();

        WaitForQuestion("102");
        var detail = Log("PRACTICE_LOG_DETAILS").Single();
        Assert.Equal(0, GameServer.Int(detail, "ANSWER"));
        Assert.Equal("NotCorrect", GameServer.Str(detail, "STUDENT_ANSWER"));
        Assert.Equal(0, GameServer.Int(detail, "COINS"));
        Assert.Equal("10", Coins.text);
        string id = GameServer.Str(detail, "ID");
        Assert.True(Loop.RunUntil(() => Log("UPLOADED_FILES").Count >= 2, 100));
        Assert.All(Log("UPLOADED_FILES"), f => Assert.StartsWith(id + "_Wrong_", GameServer.Str(f, "FILE_NAME")));
    }

    [Fact]
    public void Job40_WrongAnswerAfterARightOne_PostsNoCoins()
    {
        OpenPage();
        WaitForQuestion("101");
        AnswerAndCheck("4");
        WaitForQuestion("102");
        AnswerAndCheck("2");
        Assert.True(Loop.RunUntil(() => Page.currentState is PreviewQuestionState, 100));
        Page.GetComponent<PreviewQuestionState>().OnNextQuestionClick();
        Assert.True(Loop.RunUntil(() => Log("PRACTICE_LOG_DETAILS").Count == 2, 300));
        Assert.Equal(0, GameServer.Int(Log("PRACTICE_LOG_DETAILS").Single(d => GameServer.Str(d, "QUESTION_ID") == "102"), "COINS"));
    }

    [Fact]
    public void Job41_Review_ShowsTheCorrectAnswerBesideTheWrongOne_UntilNext()
    {
        OpenPage();
        WaitForQuestion("101");
        AnswerAndCheck("5");
        Assert.True(Loop.RunUntil(() => Page.currentState is PreviewQuestionState, 100));
        Loop.Run(2);
        Assert.True(Overlay.activeSelf);
        Assert.True(Slider.activeSelf);
        Assert.False(Page.mCheckAnswerButt.gameObject.activeSelf);
        Assert.False(Panel.activeSelf);

        Assert.True(Pointer.Click(Slider)); // the panel slides up with the correct answer only
        Loop.Run(1);
        Assert.Equal(Vector2.zero, ((RectTransform)Panel.transform).anchoredPosition);
        var view = CorrectSlot.transform.GetChild(0).GetComponent<ShortClickCorrectAnswer>();
        Assert.Equal(new[] { "4" }, view.answerParent.GetComponentsInChildren<Text>().Select(t => t.text));

        Page.GetComponent<PreviewQuestionState>().OnNextQuestionClick();
        Assert.False(Overlay.activeSelf);
        Assert.False(Slider.activeSelf);
        Assert.True(Page.mCheckAnswerButt.gameObject.activeSelf);
        Assert.False(Panel.activeSelf);
        Assert.Equal(new Vector2(-2000, 0), ((RectTransform)Panel.transform).anchoredPosition);
    }

    [Fact]
    public void Job42_ScratchPad_DrawThenCleanUp_AndTheAnswerIsPhotographed()
    {
        OpenPage();
        WaitForQuestion("101");
        GameObject pad = Ui("Sketch", null);
        pad.SetActive(false);
        var drawing = pad.AddComponent<MakeDrawing>();
        pad.AddComponent<StatusGameObject>();
        var shots = pad.AddComponent<ScreenShotManager>();
        var buttons = new GameObject("Buttons").AddComponent<ManagerButtonQuestion>();
        buttons.sketch = pad;

        buttons.Sketch();
        Assert.True(pad.activeSelf);
        Input.SetMouse(new Vector3(10, 10, 0));
        Input.PressMouse();
        Loop.Run(1);
        Input.SetMouse(new Vector3(40, 20, 0));
        Loop.Run(1);
        Input.ReleaseMouse();
        Loop.Run(1);
        Assert.Equal(new[] { 2 }, drawing.strokes.Select(s => s.Count));

        int before = Page.GetComponent<FileUploader>().savedFiles.Count;
        AnswerAndCheck("4"); // reporting the answer takes a screenshot
        shots.CleanYourDirt();
        Assert.Empty(drawing.strokes);
        Assert.False(pad.activeSelf);
        Assert.True(Page.GetComponent<FileUploader>().savedFiles.Count > before);
        Assert.All(Page.GetComponent<FileUploader>().savedFiles, f => Assert.True(File.Exists(f)));
    }

    [Fact]
    public void Job43_ReadAloud_QuestionPiecesJoined_AnswersReadInTurn()
    {
        OpenPage();
        WaitForQuestion("101");
        var readQuestion = Shown.GetComponentInChildren<ReadQuestionController>();
        Assert.True(Pointer.Click(readQuestion.gameObject));
        Assert.True(Loop.RunUntil(() => readQuestion.GetComponent<AudioSource>().isPlaying, 50));
        // The two pieces of q101 (a quarter second each) make one clip.
        Assert.Equal(4000, readQuestion.GetComponent<AudioSource>().clip.samples);
        Assert.Same(Qtc.questionRead, readQuestion.GetComponent<AudioSource>().clip);

        var readAnswers = Shown.GetComponentInChildren<ReadAnswersController>();
        Assert.True(Qtc.allAnswersHaveAudio);
        Assert.True(Pointer.Click(readAnswers.gameObject));
        Assert.True(Loop.RunUntil(() => readAnswers.audioSource.isPlaying, 50));
        Assert.Equal(2, readAnswers.audioAnswers.Count);
        Assert.All(readAnswers.audioAnswers, a => Assert.NotNull(a.AudioClip));
    }

    [Fact]
    public void Job44_HelpPopup_ShowsTheWorkedExampleOfTheQuestionType()
    {
        InformationSubscriber.practiceEntity = new PracticeEntity { question = new EntityQuestion { questionTypeId = 8 } };
        GameObject canvas = Ui("Canvas", null, typeof(Canvas));
        GameObject popup = Ui("HelpPopup", Ui("Frame", canvas));
        popup.SetActive(false);
        var help = popup.AddComponent<InterActiveHelpButton>();
        help.TitleText = Label(popup).gameObject;
        help.ShowMeButton = Ui("ShowMe", popup, typeof(Button));
        Label(help.ShowMeButton);
        help.PanelVerticalOrder = Asset("VerticalOrderExample");
        Label(help.PanelVerticalOrder);
        popup.SetActive(true);
        Loop.Run(1);
        Assert.Equal(AppSettings.Data_Settings["ORDERTYPE_E"], help.TitleText.GetComponent<Text>().text);

        help.OnShowMe();
        Assert.False(help.TitleText.activeSelf);
        Transform example = popup.transform.GetChild(popup.transform.childCount - 1);
        Assert.Equal("VerticalOrderExample(Clone)", example.name);
        Assert.Equal(AppSettings.Data_Settings["ORDERTYPE_E"], example.GetChild(0).GetComponent<Text>().text);
        help.OnExit(popup);
        Loop.Run(1);
        Assert.False(popup.activeSelf);
        Assert.True(help.TitleText.activeSelf);
    }

    [Fact]
    public void Job45_Tools_OneToolAtATime_AndTheToolLoader()
    {
        GameObject canvas = Ui("Canvas", null);
        var tools = Ui("Tools", canvas).AddComponent<ManagerTools>();
        tools.RulerTools(Asset("Ruler"));
        tools.ProtractorTools(Asset("Protractor"));
        Loop.Run(1);
        Assert.Equal(new[] { "Tools", "Protractor(Clone)" }, Enumerable.Range(0, canvas.transform.childCount).Select(i => canvas.transform.GetChild(i).name));

        var loader = new GameObject("Loader").AddComponent<LoadTool>();
        loader.ToolName = Label(canvas);
        loader.ToolName.text = "Compass";
        loader.ActiveTool();
        Assert.Equal("Compass", ScreenShoot.ImagName);
    }

    [Fact]
    public void Job46_NavigationButtons_LoadScenes_AndNextWarnsWhenOffline()
    {
        Loop.BuildScenes = new[] { "Boot", "Home", "Theme" };
        var buttons = new GameObject("Buttons").AddComponent<ManagerButtonQuestion>();
        buttons.ThemeButton();
        Loop.Run(1);
        Assert.Equal("Theme", SceneManager.GetActiveScene().name);
        buttons = new GameObject("Buttons").AddComponent<ManagerButtonQuestion>();
        buttons.QuestionInfo = new GameObject("Info");
        buttons.ResetButton();
        Assert.False(buttons.QuestionInfo.activeSelf);
        buttons.HomeButton();
        Loop.Run(1);
        Assert.Equal("Home", SceneManager.GetActiveScene().name);

        var next = Ui("Next", null, typeof(Image), typeof(Button)).AddComponent<NextQuestions>();
        Application.internetReachability = NetworkReachability.NotReachable;
        next.NextQuestion();
        next.NextQuestion();
        Assert.NotNull(GameObject.Find("WifiWarrning(Clone)"));
        Assert.True(next.GetComponent<Button>().interactable);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        next.NextQuestion();
        Assert.False(next.GetComponent<Button>().interactable);
    }
}
