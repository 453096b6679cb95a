/*
 * Tests drive the question page end to end, plus a few of its standalone tools. The constructor
 * puts the static InformationSubscriber and ASSIGNMENT_DATA fields at a practice-mode baseline.
 * Each page test changes a few of those fields, then calls OpenPage, so BuildPage creates the
 * QuestionPageManager with its states and wiring. The test then answers through the QuestionScene
 * helper Q and checks the server tables through Log. The help popup, tools and navigation tests
 * build their own objects and never call OpenPage, so Page and Q stay null there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ServerStandIn;
using UnityEngine;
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
    /// <summary>
    /// Set only by BuildPage, so it is null in tests that never open the page.
    /// </summary>
    QuestionPageManager Page;
    QuestionScene Q;
    /// <summary>
    /// Kept as fields so tests can check whether the preview state shows or hides them and whether
    /// the assignment popup has been instantiated.
    /// </summary>
    GameObject Overlay, Slider, AssignmentPopup;
    /// <summary>
    /// The same label is given to the assignment and worksheet states; the assignment test expects
    /// it to read "1/2" and then "2/2".
    /// </summary>
    Text Counter;

    /// <summary>
    /// xUnit makes a new instance for each test, so this resets the statics before every test.
    /// Without it, values such as PRACTICE_MODE or CoinsCount would carry over from the previous
    /// test. The coin baseline of 10 is what the later sums build on: 11 after one right practice
    /// answer, 15 after a placement answer worth 5.
    /// </summary>
    public QuestionPageTests()
    {
        LoadSettings();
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

    /// <summary>Loads the question page scene: the objects and fields its states and the short-click family use.</summary>
    void OpenPage(string scene = "ManagerTemplate", bool demo = false, bool approval = false)
    {
        // BuildPage is registered under the scene's name before the load, so the scene variant
        // passed in (ManagerTemplate, PlacementTest, ManagerTemplateApproval) gets the page
        // objects built with this test's demo and approval flags.
        Loop.RegisterScene(scene, () => BuildPage(demo, approval));
        SceneManager.LoadScene(scene);
        Loop.Run(1);
    }

    void BuildPage(bool demo, bool approval)
    {
        Spinner();
        GameObject page = new GameObject("QuestionPageManager");
        page.SetActive(false);
        Page = page.AddComponent<QuestionPageManager>();
        Page.isDemo = demo;
        Page.IsApproval = approval;
        Page.ApprovalEntity = new PracticeEntity();
        // ReadAloud, which adds the read-question and read-answers buttons to a question object,
        // is handed to QuestionScene together with the page.
        Q = new QuestionScene(Page, ReadAloud);
        GameObject canvas = Q.Canvas;
        Counter = Label(canvas);
        Counter.gameObject.SetActive(false);
        Overlay = Hidden("Overlay", canvas);
        Page.paragraphObject = Hidden("Paragraph", canvas);
        Page.loadingGame = Add<Image>(canvas, "GameProgress");
        // These seven states need no fields set here. The states added one by one below need scene
        // references.
        foreach (Type state in new[] { typeof(GetPracticeLogState), typeof(CheckPracticeTypeState), typeof(GetPracticeQuestionState),
            typeof(GetPlacementTestQuestion), typeof(CallPracticeLogState), typeof(CallPlacementLogState), typeof(ShowGameState) })
            page.AddComponent(state);
        // Both log states get the same centre point and question container that the preview state
        // gets further down.
        page.GetComponent<CallPracticeLogState>().centerPosition = Q.Center;
        page.GetComponent<CallPracticeLogState>().questionContainer = Q.Container.transform;
        page.GetComponent<CallPlacementLogState>().centerPosition = Q.Center;
        page.GetComponent<CallPlacementLogState>().questionContainer = Q.Container.transform;
        // A single celebration asset is shared by the practice and placement evaluating states.
        GameObject celebration = Asset("CoinsCelebration");
        var evaluating = page.AddComponent<EvaluatingAnswerState>();
        evaluating.uiController = Q.Hud; evaluating.statusBarController = Q.Status; evaluating.clips = Q.Clips; evaluating.coinsCelebration = celebration;
        var placement = page.AddComponent<EvaluatePlacementAnswerState>();
        placement.uiController = Q.Hud; placement.statusBarController = Q.Status; placement.clips = Q.Clips; placement.coinsCelebration = celebration;
        var preview = page.AddComponent<PreviewQuestionState>();
        // The slider is a hidden button whose click runs bq.Slide. The opened slot sits at 0 and
        // the idle slot at -2000, which is why the preview test expects the panel at zero after a
        // click and at (-2000, 0) after Next.
        Slider = Hidden("Slider", canvas, typeof(Image), typeof(Button));
        BQMovementController bq = Slider.AddComponent<BQMovementController>();
        bq.movable = (RectTransform)Q.Panel.transform;
        bq.idelPosition = Slot("PanelDown", canvas, -2000);
        bq.openedPosition = Slot("PanelUp", canvas, 0);
        Slider.GetComponent<Button>().onClick.AddListener(bq.Slide);
        preview.bqMovelementController = bq; preview.overlay = Overlay; preview.sliderButton = Slider;
        preview.centerPosition = Q.Center; preview.questionContainer = Q.Container.transform;
        // The animator starts disabled; the assignment test expects it to be enabled once the
        // popup is shown with its results.
        AssignmentPopup = Asset("AssignmentPopup", typeof(Animator));
        AssignmentPopup.GetComponent<Animator>().enabled = false;
        var result = AssignmentPopup.AddComponent<AssignmentPopPupManager>();
        result.Total = Label(AssignmentPopup, "Total"); result.Time = Label(AssignmentPopup, "Time");
        result.QuestionCount = Label(AssignmentPopup, "Questions"); result.Coins = Label(AssignmentPopup, "Coins");
        result.Diamonds = Label(AssignmentPopup, "Diamonds");
        var assignment = page.AddComponent<GetAssignmentQuestionState>();
        assignment.AssignmentCounter = Counter; assignment.uiController = Q.Hud; assignment.assignmentPopUpObject = AssignmentPopup;
        page.AddComponent<GetWorksheetQuestionState>().AssignmentCounter = Counter;
        // The demo list starts empty.
        page.AddComponent<GetDemoQuestionState>().demoQuestionsList = new List<Demo_Questions>();
        page.AddComponent<GetApprovalQuestionState>().NoQuestionPopUpObject = Q.NoQuestionPopup;
        page.GetComponent<GetWorksheetQuestionState>().worksheet = new List<WorkSheetQuestions>();
        // Activation comes last, after every state has its references.
        page.SetActive(true);
    }

    /// <summary>The read-aloud buttons of the short-click question's Arabic audio container.</summary>
    static void ReadAloud(GameObject question)
    {
        // Both read buttons get the question's ShortClickObjectController as their solver and two
        // sprites. The container is activated only after both buttons are inside it.
        var click = question.GetComponent<ShortClickObjectController>();
        GameObject audio = ArabicAudio(question);
        var readQuestion = Ui("ReadQuestion", audio, typeof(Image), typeof(Button), typeof(AudioSource)).AddComponent<ReadQuestionController>();
        readQuestion.AudioSprite = new[] { Spr("speaker"), Spr("playing") };
        readQuestion.solver = click;
        var readAnswers = Ui("ReadAnswers", audio, typeof(Image), typeof(Button), typeof(AudioSource)).AddComponent<ReadAnswersController>();
        readAnswers.sprites = new[] { Spr("speaker"), Spr("playing") };
        readAnswers.solver = click;
        audio.SetActive(true);
    }

    /// <summary>
    /// Returns the rows the server holds for a table; tests count them or read single fields from
    /// them.
    /// </summary>
    List<System.Text.Json.Nodes.JsonObject> Log(string table) => Server.Rows(table);

    /// <summary>
    /// Unity names an instantiated copy with a "(Clone)" suffix, and GameObject.Find returns only
    /// active objects. So this is true only while a copy of the prefab is active.
    /// </summary>
    static bool Shows(GameObject prefab) => GameObject.Find(prefab.name + "(Clone)") != null;

    // ---- jobs --------------------------------------------------------------------------------

    [Fact]
    public void Job33_Practice_RightAnswerAddsCoins_LogsIt_AndAsksTheNextQuestion()
    {
        // Opening the page writes one PRACTICE_LOG row before any answer is given. Sprite index 2
        // of the background is the one expected for the Math subject.
        OpenPage();
        Q.WaitForQuestion("101");
        Assert.Single(Log("PRACTICE_LOG"));
        Assert.Equal("2 + 2 = ?", Q.Shown.question.text);
        Assert.Same(Q.Background.sprites[2], Q.Background.BackGround.sprite); // Math background

        // "4" is the right answer to "2 + 2 = ?". The detail row records ANSWER 1 and COINS 1, and
        // the HUD and PlayerPrefs both go from 10 to 11.
        Q.AnswerAndCheck("4");
        Q.WaitForQuestion("102");
        // The question that slid out is kept in the old slot, for the slide back to it.
        Transform old = Page.GetComponent<ShowingQuestionState>().oldPosition;
        Assert.Equal(1, old.childCount);
        Assert.Equal("101", old.GetChild(0).GetComponent<ShortClickObjectController>().sceneObject.question.no);
        Assert.Equal(1, Page.mActivityTriggers); // one of the CALL_ACTIVITY right answers before a game is offered (job 74)
        var detail = Log("PRACTICE_LOG_DETAILS").Single();
        Assert.Equal("101", GameServer.Str(detail, "QUESTION_ID"));
        Assert.Equal(1, GameServer.Int(detail, "ANSWER"));
        Assert.Equal(1, GameServer.Int(detail, "COINS")); // complexity 11: PRACTICELAYER1
        Assert.Equal("10101", GameServer.Str(detail, "STUDENT_ANSWER_DETAILS"));
        // Each detail row points back to the single practice log row through PRACTICE_LOG_ID.
        Assert.Equal(GameServer.Int(Log("PRACTICE_LOG").Single(), "ID"), GameServer.Int(detail, "PRACTICE_LOG_ID"));
        Assert.Equal("11", Q.Hud.coinsCount.text);
        Assert.Equal(11, PlayerPrefs.GetInt("Coins"));
        // The next question's media: its support sound, and the freeze answer's picture (by answer position).
        Assert.NotNull(Q.Qtc.questionAudioAsSupportDoc);
        // Only the third answer has an object sound picture, and that same sprite is the one on
        // the freeze extension image's child.
        Assert.Equal(new[] { false, false, true }, Q.Qtc.answersImagesAsObjectSound.Select(s => s != null));
        Assert.Same(Q.Qtc.answersImagesAsObjectSound[2], Q.Shown.freezeExtentionIamge.transform.GetChild(0).GetComponent<Image>().sprite);
    }

    [Fact]
    public void Job34_Assignment_CountsQuestions_AndGivesDiamondsAtTheEnd()
    {
        // Mode 1 with assignment 501 and two questions. QUESTIONS_COUNT and COINS are preset here
        // because OpenPage does not set them.
        InformationSubscriber.PRACTICE_MODE = 1;
        InformationSubscriber.AssignmentId = 501;
        InformationSubscriber.TOTAL_ASSIGNMENT_QUESTIONS = 2;
        ASSIGNMENT_DATA.QUESTIONS_COUNT = "2"; // as the assignment's cell sets them (job 31)
        ASSIGNMENT_DATA.COINS = 10; // and each right answer adds its coin
        OpenPage();
        Q.WaitForQuestion("201");
        Assert.Equal("1/2", Counter.text);
        Q.AnswerAndCheck("2");
        Q.WaitForQuestion("202");
        Assert.Equal("2/2", Counter.text);
        Q.AnswerAndCheck("6");

        // All right (100 %) is layer 4: DIAMONDSLAYER4 diamonds, and the assignment popup.
        Assert.True(Loop.RunUntil(() => Shows(AssignmentPopup), 300));
        // Both right answers give 100 %, worth 3 diamonds, and both gem counters must agree.
        Assert.Equal(3, InformationSubscriber.GemsCount);
        Assert.Equal(3, ASSIGNMENT_DATA.DIAMONDS);
        Assert.All(Log("PRACTICE_LOG_DETAILS"), d => Assert.Equal(501, GameServer.Int(d, "ASSIGNMENTID")));
        Assert.Equal(2, Log("PRACTICE_LOG_DETAILS").Count);
        // The popup shows the assignment's result: the time is the sum of the logged seconds.
        var shown = GameObject.Find("AssignmentPopup(Clone)").GetComponent<AssignmentPopPupManager>();
        // The expected time is derived from the logged rows. For example, TIMER values of 40 and
        // 35 sum to 75 seconds, which formats as "0:01:15". The popup fills its text later, hence
        // the wait.
        int seconds = Log("PRACTICE_LOG_DETAILS").Sum(d => GameServer.Int(d, "TIMER"));
        Assert.True(Loop.RunUntil(() => !string.IsNullOrEmpty(shown.Time.text), 50));
        Assert.Equal(TimeSpan.FromSeconds(seconds).ToString("h\\:mm\\:ss"), shown.Time.text);
        // "12+" is the preset 10 coins plus one per right answer over two answers.
        Assert.Equal(new[] { "100%", "2", "12+", "3+" }, new[] { shown.Total.text, shown.QuestionCount.text, shown.Coins.text, shown.Diamonds.text });
        Assert.True(shown.GetComponent<Animator>().enabled);
    }

    [Fact]
    public void Job34_Assignment_LongerThanTheServersQuestions_EndsOnNoQuestion()
    {
        // The assignment counts three questions but only two are served, so the third request has
        // to end on the no-question popup instead of a third question.
        InformationSubscriber.PRACTICE_MODE = 1;
        InformationSubscriber.AssignmentId = 501;
        InformationSubscriber.TOTAL_ASSIGNMENT_QUESTIONS = 3;
        ASSIGNMENT_DATA.QUESTIONS_COUNT = "3"; // the assignment counts one more question than the server has
        OpenPage();
        Q.WaitForQuestion("201");
        Q.AnswerAndCheck("2");
        Q.WaitForQuestion("202");
        Q.AnswerAndCheck("6");
        // The server's package for the third question has no question: the page says so.
        Assert.True(Loop.RunUntil(() => Shows(Q.NoQuestionPopup), 300));
    }

    [Fact]
    public void Job35_Worksheet_ServesTheListedQuestion_ThenLeavesForThePlanetPage()
    {
        // Mode -1 is a worksheet. After its last question the page loads LoadingQuestion aimed at
        // PlanetPage, writes no detail rows and leaves the coins at 10.
        InformationSubscriber.PRACTICE_MODE = -1;
        InformationSubscriber.AssignmentId = 502;
        InformationSubscriber.TOTAL_ASSIGNMENT_QUESTIONS = 2;
        InformationSubscriber.IsTestCompleted = false;
        OpenPage();
        Q.WaitForQuestion("301");
        Assert.Equal("worksheet", Q.Shown.sceneObject.question.grade);
        Assert.Equal(11, Q.Shown.sceneObject.question.complexityLevel);
        Assert.Equal(3, InformationSubscriber.SUBJECT_ID); // the Math subject stays, so the next question keeps Latin digits
        Q.AnswerAndCheck("8");
        Q.WaitForQuestion("302");
        Assert.Equal("10 - 3 = ?", Q.Shown.question.text);
        Q.AnswerAndCheck("7");

        Assert.True(Loop.RunUntil(() => ActiveScene == "LoadingQuestion", 400));
        Assert.Equal("PlanetPage", LoadingScreen.NamePlanet);
        Assert.Empty(Log("PRACTICE_LOG_DETAILS")); // worksheets are not logged
        Assert.Equal(10, InformationSubscriber.CoinsCount); // nor rewarded
    }

    [Fact]
    public void Job36_Placement_LogsEachAnswer_AndNoQuestionLeftMarksItDone()
    {
        // Mode 2 loads the PlacementTest scene. Once no question is left, IsTestCompleted turns
        // true, and the answer's 5 coins take the count from 10 to 15.
        InformationSubscriber.PRACTICE_MODE = 2;
        InformationSubscriber.IsTestCompleted = false;
        OpenPage("PlacementTest");
        Q.WaitForQuestion("401");
        Q.AnswerAndCheck("9");

        Assert.True(Loop.RunUntil(() => Shows(Q.NoQuestionPopup), 300));
        Assert.True(InformationSubscriber.IsTestCompleted);
        var detail = Log("PLACEMENT_LOG_DETAILS").Single();
        Assert.Equal("401", GameServer.Str(detail, "QUESTION_ID"));
        Assert.Equal(5, GameServer.Int(detail, "COINS")); // STORY_COINS
        Assert.Equal(15, InformationSubscriber.CoinsCount);
    }

    [Fact]
    public void Job37_Demo_ShowsTheDemoQuestions_WithoutLogsOrScreenshots()
    {
        // After the demo answer the page goes back to PrepareQuestionPageState and shows 601
        // again. Nothing is logged and FileUploader saves no files.
        OpenPage(demo: true);
        Q.WaitForQuestion("601");
        Q.AnswerAndCheck("3");
        Assert.True(Loop.RunUntil(() => Page.currentState is PrepareQuestionPageState, 300));
        Q.WaitForQuestion("601"); // the demo list is asked for again and starts over
        Assert.Empty(Log("PRACTICE_LOG_DETAILS"));
        Assert.Empty(Page.GetComponent<FileUploader>().savedFiles);
    }

    [Fact]
    public void Job37_Demo_SubjectWithoutDemoQuestions_ShowsNoQuestion()
    {
        // With subject 1 no demo question comes back, so the container stays empty and the
        // no-question popup shows.
        InformationSubscriber.SUBJECT_ID = 1; // the seed has demo questions only in Math
        OpenPage(demo: true);
        Assert.True(Loop.RunUntil(() => Shows(Q.NoQuestionPopup), 300));
        Assert.Equal(0, Q.Container.transform.childCount);
    }

    [Fact]
    public void Job38_Approval_TeacherGetsTheirQueue_QuestionShownWithItsInformation()
    {
        // The information manager is built inactive and activated only after its four labels are
        // set, before the page opens, so it can show 701's number and skill.
        InformationSubscriber.subscriber = new Subscriber { SECURITY_ROLE_ID = (int)RolesID.Teacher };
        GameObject info = new GameObject("QuestionInformations");
        info.SetActive(false);
        var informations = info.AddComponent<QuestionInformationsManager>();
        informations.questionNumber = Label(info); informations.skillDescription = Label(info);
        informations.grade = Label(info); informations.complexityLevel = Label(info);
        info.SetActive(true);
        OpenPage("ManagerTemplateApproval", approval: true);

        Q.WaitForQuestion("701");
        Assert.Equal("701", informations.questionNumber.text);
        Assert.Equal("Addition within 10", informations.skillDescription.text);
        Assert.Equal(QuestionPageManager.PracticeType.Approval, Page.practiceType);
        Assert.Empty(Page.GetComponent<FileUploader>().savedFiles); // no screenshots in approval scenes
    }

    [Fact]
    public void Job38_Approval_EditorWithAnEmptyQueue_SeesNoQuestion()
    {
        // An editor's approval queue is empty, so nothing is placed in the container.
        InformationSubscriber.subscriber = new Subscriber { SECURITY_ROLE_ID = (int)RolesID.Editor };
        OpenPage("ManagerTemplateApproval", approval: true);
        Assert.True(Loop.RunUntil(() => Shows(Q.NoQuestionPopup), 300));
        Assert.Equal(0, Q.Container.transform.childCount);
    }

    [Fact]
    public void Job40_WrongAnswer_LoggedAsWrong_WithTheScreenshotsUploaded()
    {
        // A wrong answer leaves the page in PreviewQuestionState until Next is clicked. Only after
        // that does 102 appear and the row carry ANSWER 0, "NotCorrect" and no coins.
        OpenPage();
        Q.WaitForQuestion("101");
        Q.AnswerAndCheck("5");
        Assert.True(Loop.RunUntil(() => Page.currentState is PreviewQuestionState, 100));
        Page.GetComponent<PreviewQuestionState>().OnNextQuestionClick();

        Q.WaitForQuestion("102");
        var detail = Log("PRACTICE_LOG_DETAILS").Single();
        Assert.Equal(0, GameServer.Int(detail, "ANSWER"));
        Assert.Equal("NotCorrect", GameServer.Str(detail, "STUDENT_ANSWER"));
        Assert.Equal(0, GameServer.Int(detail, "COINS"));
        Assert.Equal("10", Q.Hud.coinsCount.text);
        string id = GameServer.Str(detail, "ID");
        Assert.True(Loop.RunUntil(() => Log("UPLOADED_FILES").Count >= 2, 100));
        // Each uploaded file name must start with the detail row's ID followed by "_Wrong_".
        Assert.All(Log("UPLOADED_FILES"), f => Assert.StartsWith(id + "_Wrong_", GameServer.Str(f, "FILE_NAME")));
    }

    [Fact]
    public void Job40_WrongAnswerAfterARightOne_PostsNoCoins_UploadsOnlyItsOwnScreenshots()
    {
        OpenPage();
        Q.WaitForQuestion("101");
        Q.AnswerAndCheck("4");
        Q.WaitForQuestion("102");
        // The first two saved files belong to question 101, which was answered right; the test
        // expects them to be deleted from disk.
        List<string> firstQuestion = Page.GetComponent<FileUploader>().savedFiles.Take(2).ToList();
        Q.AnswerAndCheck("2");
        Assert.True(Loop.RunUntil(() => Page.currentState is PreviewQuestionState, 100));
        Page.GetComponent<PreviewQuestionState>().OnNextQuestionClick();
        Assert.True(Loop.RunUntil(() => Log("PRACTICE_LOG_DETAILS").Count == 2, 300));
        Assert.Equal(0, GameServer.Int(Log("PRACTICE_LOG_DETAILS").Single(d => GameServer.Str(d, "QUESTION_ID") == "102"), "COINS"));
        // Only the wrong question's two screenshots (when shown and when answered) go; the right one's are dropped.
        Assert.True(Loop.RunUntil(() => Log("UPLOADED_FILES").Count >= 2, 100));
        // Extra frames let any late upload arrive before the count is pinned at exactly two.
        Loop.Run(20);
        Assert.Equal(2, Log("UPLOADED_FILES").Count);
        Assert.All(firstQuestion, f => Assert.False(File.Exists(f)));
    }

    [Fact]
    public void Job40_WrongAnswerWhoseLogFails_MovesOn_WithoutUploadingUnderTheRightAnswersId()
    {
        OpenPage();
        Q.WaitForQuestion("101");
        Q.AnswerAndCheck("4");
        Q.WaitForQuestion("102");
        Q.AnswerAndCheck("2");
        Assert.True(Loop.RunUntil(() => Page.currentState is PreviewQuestionState, 100));
        // The server cannot be reached while the wrong answer is posted.
        WhileServerUnreachable(() => Page.GetComponent<PreviewQuestionState>().OnNextQuestionClick());

        Q.WaitForQuestion("102"); // the page goes on: the unlogged question is picked again
        Assert.Single(Log("PRACTICE_LOG_DETAILS"));
        Loop.Run(20);
        Assert.Empty(Log("UPLOADED_FILES"));
    }

    [Fact]
    public void Job41_Review_ShowsTheCorrectAnswerBesideTheWrongOne_UntilNext()
    {
        OpenPage();
        Q.WaitForQuestion("101");
        Q.AnswerAndCheck("5");
        Assert.True(Loop.RunUntil(() => Page.currentState is PreviewQuestionState, 100));
        Loop.Run(2);
        Assert.True(Overlay.activeSelf);
        Assert.True(Slider.activeSelf);
        Assert.False(Page.mCheckAnswerButt.gameObject.activeSelf);
        Assert.False(Q.Panel.activeSelf);

        // Pointer.Click must report a hit on the slider. The correct view then lists only "4", not
        // the wrong "5".
        Assert.True(Pointer.Click(Slider)); // the panel slides up with the correct answer only
        Loop.Run(1);
        Assert.Equal(Vector2.zero, ((RectTransform)Q.Panel.transform).anchoredPosition);
        var view = Q.CorrectSlot.transform.GetChild(0).GetComponent<ShortClickCorrectAnswer>();
        Assert.Equal(new[] { "4" }, view.answerParent.GetComponentsInChildren<Text>().Select(t => t.text));

        Page.GetComponent<PreviewQuestionState>().OnNextQuestionClick();
        Assert.False(Overlay.activeSelf);
        Assert.False(Slider.activeSelf);
        Assert.True(Page.mCheckAnswerButt.gameObject.activeSelf);
        Assert.False(Q.Panel.activeSelf);
        Assert.Equal(new Vector2(-2000, 0), ((RectTransform)Q.Panel.transform).anchoredPosition);
    }

    [Fact]
    public void Job42_ScratchPad_DrawThenCleanUp_AndTheAnswerIsPhotographed()
    {
        OpenPage();
        Q.WaitForQuestion("101");
        // The pad starts hidden, and ManagerButtonQuestion.Sketch shows it. The mouse is held for
        // two frames, at (10,10) and then (40,20), and the test expects one stroke holding two
        // entries.
        GameObject pad = Hidden("Sketch");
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
        Q.AnswerAndCheck("4"); // reporting the answer takes a screenshot
        // CleanYourDirt must empty the strokes and hide the pad. The screenshot taken when the
        // answer is reported must add files that exist on disk.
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
        Q.WaitForQuestion("101");
        var readQuestion = Q.Shown.GetComponentInChildren<ReadQuestionController>();
        Assert.True(Pointer.Click(readQuestion.gameObject));
        // Playback is awaited because the click only starts it, and the clip played must be the
        // controller's questionRead.
        Assert.True(Loop.RunUntil(() => readQuestion.GetComponent<AudioSource>().isPlaying, 50));
        // The two pieces of q101 (a quarter second each) make one clip.
        Assert.Equal(4000, readQuestion.GetComponent<AudioSource>().clip.samples);
        Assert.Same(Q.Qtc.questionRead, readQuestion.GetComponent<AudioSource>().clip);

        var readAnswers = Q.Shown.GetComponentInChildren<ReadAnswersController>();
        // The read-answers button is clicked only after allAnswersHaveAudio is true, and both
        // answers must end up with a clip.
        Assert.True(Q.Qtc.allAnswersHaveAudio);
        Assert.True(Pointer.Click(readAnswers.gameObject));
        Assert.True(Loop.RunUntil(() => readAnswers.audioSource.isPlaying, 50));
        Assert.Equal(2, readAnswers.audioAnswers.Count);
        Assert.All(readAnswers.audioAnswers, a => Assert.NotNull(a.AudioClip));
    }

    [Fact]
    public void Job44_HelpPopup_ShowsTheWorkedExampleOfTheQuestionType()
    {
        GameObject canvas = Ui("Canvas", null, typeof(Canvas));
        // The help popup shown on a question of the type, with the example panels the scene sets.
        InterActiveHelpButton Popup(int type)
        {
            InformationSubscriber.practiceEntity = new PracticeEntity { question = new EntityQuestion { questionTypeId = type } };
            GameObject frame = Ui("HelpPopup", Ui("Frame", canvas));
            frame.SetActive(false);
            var popupHelp = frame.AddComponent<InterActiveHelpButton>();
            popupHelp.TitleText = Label(frame).gameObject;
            popupHelp.ShowMeButton = Ui("ShowMe", frame, typeof(Button));
            Label(popupHelp.ShowMeButton);
            popupHelp.PanelVerticalOrder = Asset("VerticalOrderExample");
            Label(popupHelp.PanelVerticalOrder);
            popupHelp.PanelRepeating = Asset("RepeatingExample");
            Label(popupHelp.PanelRepeating);
            frame.SetActive(true);
            Loop.Run(1);
            return popupHelp;
        }

        InterActiveHelpButton help = Popup(8);
        GameObject popup = help.gameObject;
        Assert.Equal(AppSettings.Data_Settings["ORDERTYPE_E"], help.TitleText.GetComponent<Text>().text);

        // OnShowMe hides the title and appends the example as the popup's last child, which is why
        // the last child is read.
        help.OnShowMe();
        Assert.False(help.TitleText.activeSelf);
        Transform example = popup.transform.GetChild(popup.transform.childCount - 1);
        Assert.Equal("VerticalOrderExample(Clone)", example.name);
        Assert.Equal(AppSettings.Data_Settings["ORDERTYPE_E"], example.GetChild(0).GetComponent<Text>().text);
        // OnExit hides the popup and turns the title back on, one frame later.
        help.OnExit(popup);
        Loop.Run(1);
        Assert.False(popup.activeSelf);
        Assert.True(help.TitleText.activeSelf);

        // A repeating question (15) gets the repeating title over the repeating example.
        InterActiveHelpButton repeating = Popup(15);
        repeating.OnShowMe();
        Transform shown = repeating.transform.GetChild(repeating.transform.childCount - 1);
        Assert.Equal("RepeatingExample(Clone)", shown.name);
        Assert.Equal(AppSettings.Data_Settings["REPEATING_E"], shown.GetChild(0).GetComponent<Text>().text);
    }

    [Fact]
    public void Job45_Tools_OneToolAtATime_AndTheToolLoader()
    {
        // After Ruler and then Protractor, the canvas holds only Tools and one Protractor clone,
        // so opening a tool must remove the one before it.
        GameObject canvas = Ui("Canvas");
        var tools = Ui("Tools", canvas).AddComponent<ManagerTools>();
        tools.RulerTools(Asset("Ruler"));
        tools.ProtractorTools(Asset("Protractor"));
        Loop.Run(1);
        Assert.Equal(new[] { "Tools", "Protractor(Clone)" }, Enumerable.Range(0, canvas.transform.childCount).Select(i => canvas.transform.GetChild(i).name));

        var loader = new GameObject("Loader").AddComponent<LoadTool>();
        loader.ToolName = Label(canvas);
        loader.ToolName.text = "Compass";
        // ActiveTool copies the label's text into ScreenShoot.ImagName.
        loader.ActiveTool();
        Assert.Equal("Compass", ScreenShoot.ImagName);
    }

    [Fact]
    public void Job46_NavigationButtons_LoadScenes_AndNextWarnsWhenOffline()
    {
        // BuildScenes lists the scenes the loader accepts. A new ManagerButtonQuestion is made
        // after the Theme load because a single-mode load replaces the scene's objects.
        Loop.BuildScenes = new[] { "Boot", "Home", "Theme" };
        var buttons = new GameObject("Buttons").AddComponent<ManagerButtonQuestion>();
        buttons.ThemeButton();
        Loop.Run(1);
        Assert.Equal("Theme", ActiveScene);
        buttons = new GameObject("Buttons").AddComponent<ManagerButtonQuestion>();
        buttons.QuestionInfo = new GameObject("Info");
        buttons.ResetButton();
        Assert.False(buttons.QuestionInfo.activeSelf);
        buttons.HomeButton();
        Loop.Run(1);
        Assert.Equal("Home", ActiveScene);

        var next = Ui("Next", null, typeof(Image), typeof(Button)).AddComponent<NextQuestions>();
        // While offline, two Next clicks must show the Wi-Fi warning and leave the button usable.
        // Once the network is back, one click disables the button.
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
