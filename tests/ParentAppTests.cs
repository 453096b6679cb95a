/*
 * Drives the parent app's pages end to end in a scene built by hand. The helpers create
 * GameObjects and wire the serialized fields that each page's code reads. Scene wraps the pages in
 * the top bar, bottom menu, slider and ControllerPages. Each test then shows a page, clicks or
 * sets an input, and polls with Loop until fills that finish over later loop steps arrive. The
 * signed-in parent and the picked child travel through the InformationSubscriber, InfoData and
 * ParentAppConstant statics: SignIn and Child set them before any page is built, and Dispose
 * resets them after every test.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Newtonsoft.Json;
using ServerStandIn;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>
/// Jobs 65-71, the parent app (scene ParentLogin): the pages sit under ControllerPages with the
/// top bar, the bottom menu and the page slider; each test builds the pages its job opens, with the
/// fields their code uses, signs the parent in as the login leaves it, and checks what the pages
/// show against the server stand-in's data.
/// </summary>
public class ParentAppTests : GameTest, System.IDisposable
{
    /// <summary>
    /// Set by Scene and used afterwards by SkillPages, AssignmentPages and SlideTo; it stays null
    /// until Scene has run.
    /// </summary>
    ControllerPages controller;
    /// <summary>
    /// Built by Scene and handed to the dashboard by Dashboard; the tests read its title and back
    /// button to tell which page the app considers open.
    /// </summary>
    TopInfoController topBar;
    /// <summary>
    /// Holds the two menu buttons Scene creates, DashboardPage first and TermPage second, so
    /// indexes 0 and 1 in the asserts mean those pages.
    /// </summary>
    BottomMenuController menu;

    /// <summary>
    /// xUnit builds a new instance for every test, so this runs before each one: English text,
    /// language 1 and no picked child.
    /// </summary>
    public ParentAppTests()
    {
        Translater.IsArabic = false;
        InformationSubscriber.Language = 1;
        InfoData.SelectedChild = null;
    }

    /// <summary>Leaves the statics these pages set as a fresh start has them.</summary>
    public void Dispose()
    {
        // xUnit calls this after every test. The statics outlive the instance, so without this
        // reset a B2C endpoint, a go-by-number question, practice settings or Arabic mode set by
        // one test would carry into the next. Parent and Children get fresh empty objects rather
        // than null.
        Translater.IsArabic = false;
        ParentAppConstant.isB2C = false;
        ParentAppConstant.currentEndpoint = ParentAppConstant.Endpoint;
        InformationSubscriber.Parent = new Subscriber();
        InformationSubscriber.Children = new List<Subscriber>();
        InformationSubscriber.Language = 0;
        InformationSubscriber.isGoByNumber = false;
        InformationSubscriber.NumberQuestionEditor = null;
        InformationSubscriber.PRACTICE_MODE = 0;
        InformationSubscriber.SHOW_CORRECT_ANSWERS = 0;
        InformationSubscriber.IsInStoryQuestions = false;
    }

    // ---------------------------------------------------------------- building blocks

    static Transform[] Rows(GameObject parent, string name)
    {
        // Enumerating a Transform yields only its direct children, so deeper matches are not
        // counted. Names must match exactly, which is why callers pass the "(Clone)" names Unity
        // gives instantiated copies; that keeps siblings such as NoData or LoadMore out of the
        // count.
        return parent.transform.Cast<Transform>().Where(t => t.name == name).ToArray();
    }

    /// <summary>
    /// Finds the SUBSCRIBERS row whose ID column equals the id as text, writes that node back to a
    /// JSON string and lets Newtonsoft build a Subscriber from it, so edits to the returned object
    /// don't reach the row.
    /// </summary>
    static Subscriber Account(int id)
    {
        return JsonConvert.DeserializeObject<Subscriber>(Row("SUBSCRIBERS", "ID", id.ToString()).ToJsonString());
    }

    /// <summary>The parent and children as the login leaves them.</summary>
    static void SignIn(int parentId)
    {
        // Children are the SUBSCRIBERS rows whose PARENT_ID equals parentId, in row order, each
        // read again through Account. A parent with a single child therefore gets a one-item list,
        // the case the first Job66 test opens straight onto the dashboard.
        InformationSubscriber.Parent = Account(parentId);
        InformationSubscriber.Children = Server.Rows("SUBSCRIBERS").Where(s => GameServer.Int(s, "PARENT_ID") == parentId)
            .Select(s => Account(GameServer.Int(s, "ID"))).ToList();
    }

    /// <summary>The child picked and the page the learner list opens for it.</summary>
    static void Child(int id)
    {
        // Tests that need another subject set it after this call, as the no-data assignment test
        // does with 2. The endpoint goes back to the default one; the second Job66 test switches
        // to B2C by hand when it picks a home child.
        InfoData.SelectedChild = Account(id);
        InfoData.SUBJECT_ID = 1;
        ParentAppConstant.currentEndpoint = ParentAppConstant.Endpoint;
    }

    /// <summary>The scene's frame: top bar, bottom menu, slider and ControllerPages over the pages.</summary>
    void Scene(params GameObject[] pages)
    {
        // The title and back button are assigned before SetActive(true), so the TopInfoController
        // already has them when its object becomes active.
        GameObject bar = Hidden("TopBar");
        topBar = bar.AddComponent<TopInfoController>();
        topBar.title = Label(bar, "Title");
        topBar.backButton = Add<Button>(bar, "Back");
        bar.SetActive(true);

        // Every component and field on the root is set up before the SetActive(true) at the end.
        // If the root were active, Unity would run each component's Awake and OnEnable as it is
        // added, before Pages, the menu or the slider exist.
        GameObject root = Hidden("ParentApp");
        menu = root.AddComponent<BottomMenuController>();
        menu.menuButton = new List<MenuButton>();
        // The buttons are named after the pages they stand for. Each gets an Image so its sprite
        // swap can be read back: Job65 and Job71 expect "full" on the open page's button and
        // "empty" on the other.
        foreach (string name in new[] { "DashboardPage", "TermPage" })
        {
            Button button = Add<Button>(root, name);
            button.gameObject.AddComponent<Image>();
            // nameButton is a label on the button itself; Job71 checks its color when the terms
            // page is open.
            menu.menuButton.Add(new MenuButton { menuButton = button, EmptySprite = Spr("empty"), FullSprite = Spr("full"), nameButton = Label(button.gameObject) });
        }
        SliderController slider = Add<SliderController>(root, "Slider");
        slider.newPositionMovable = Add<RectTransform>(root, "NewMovable");
        slider.centerPositionMovable = Add<RectTransform>(root, "CenterMovable");
        slider.newPosition = Add<RectTransform>(root, "New");
        // The positions either side of the center one lie 1000 units left and right of it. The
        // slider reads them when it moves pages.
        slider.newPosition.anchoredPosition = new Vector2(1000, 0);
        slider.centerPosition = Add<RectTransform>(root, "Center");
        slider.oldPosition = Add<RectTransform>(root, "Old");
        slider.oldPosition.anchoredPosition = new Vector2(-1000, 0);
        slider.pagesParent = Ui("Pages", root).transform;
        controller = root.AddComponent<ControllerPages>();
        // Pages may be empty when Scene() gets no arguments. Job66 does that because Dashboard
        // needs the topBar this method creates, and assigns Pages once the dashboard is built.
        controller.Pages = pages;
        controller.menuController = menu;
        controller.sliderController = slider;
        root.SetActive(true);
    }

    /// <summary>A skill row: header (child 0) with the name and the go button, then its figures and filter.</summary>
    static GameObject SkillRow(string name)
    {
        // The Header is created first, so it is child 0 as the summary says. skillShow starts
        // hidden. The Dropdown sits inside Filter, where Job67 finds it with
        // GetComponentInChildren. The flag sprites are named "red" and "green", and Job67 reads
        // "green" from flagsState.
        GameObject prefab = Asset(name);
        SkillUICell cell = prefab.AddComponent<SkillUICell>();
        GameObject header = Ui("Header", prefab);
        cell.skillName = Label(header, "Name");
        cell.GoButton = Add<Button>(header, "Go");
        Ui("Arrow", cell.GoButton.gameObject);
        cell.skillShow = Hidden("Show", prefab);
        cell.timeSpent = Label(prefab, "Time");
        cell.diffcultyLevel = Label(prefab, "Level");
        cell.correctCount = Label(prefab, "Correct");
        cell.wrongCount = Label(prefab, "Wrong");
        cell.FilterSkill = Ui("Filter", prefab);
        Add<Dropdown>(cell.FilterSkill);
        cell.flagsState = Img(prefab, "Flag");
        cell.redFlag = Spr("red");
        cell.greeFlag = Spr("green");
        return prefab;
    }

    /// <summary>
    /// Adds the cell to an existing object rather than making a new asset. This lets it serve both
    /// the domain prefab in SkillPages and the one live cell on DomainPage. FirstInfo has no field:
    /// the leveled reading test finds it by name and expects it hidden. The five level labels sit
    /// under Levels, which is built hidden.
    /// </summary>
    static SkillTrackerCell DomainCell(GameObject go)
    {
        SkillTrackerCell cell = go.AddComponent<SkillTrackerCell>();
        Ui("FirstInfo", go);
        cell.skillName = Label(go, "Name");
        cell.timeSpent = Label(go, "Time");
        cell.questionSolved = Label(go, "Solved");
        cell.LevelGameOject = Hidden("Levels", go);
        cell.LevelPractice = Label(cell.LevelGameOject, "Practice");
        cell.LevelEasy = Label(cell.LevelGameOject, "Easy");
        cell.LevelMedium = Label(cell.LevelGameOject, "Medium");
        cell.LevelHard = Label(cell.LevelGameOject, "Hard");
        cell.LevelMastered = Label(cell.LevelGameOject, "Mastered");
        cell.GoSkills = Add<Button>(go, "Go");
        Ui("Arrow", cell.GoSkills.gameObject);
        return cell;
    }

    /// <summary>
    /// Fields are set by reflection so that QuestionUICell and QuestionAssignmentUICell can share
    /// one builder. Each type passed must declare public instance fields with exactly these names;
    /// otherwise GetField returns null and SetValue throws. Wrong and Correct are both built
    /// hidden, and the tests read wrongAnswer.activeSelf to tell which answers the page marked
    /// wrong.
    /// </summary>
    static GameObject AnsweredRow<T>(string name) where T : Component
    {
        GameObject prefab = Asset(name);
        Component cell = prefab.AddComponent<T>();
        GameObject wrong = Hidden("Wrong", prefab);
        Add<Button>(wrong, "ChildAnswer");
        Add<Button>(wrong, "RightAnswer");
        GameObject correct = Hidden("Correct", prefab);
        Add<Button>(correct, "Open");
        var fields = new Dictionary<string, object>
        {
            ["compliexty"] = Label(prefab, "Level"), ["question"] = Label(prefab, "Question"), ["timeSpent"] = Label(prefab, "Time"),
            ["wrongAnswer"] = wrong, ["correctAnswer"] = correct,
        };
        // Each dictionary key names a field of T and each value is the object stored in it, such
        // as the Level label going into compliexty.
        foreach (var f in fields) typeof(T).GetField(f.Key).SetValue(cell, f.Value);
        return prefab;
    }

    // ---------------------------------------------------------------- pages

    static LearnerPage Learners(GameObject page)
    {
        // Sprite "avatar" + i goes to index i - 1, so avatarsImages[3] holds "avatar4", the one
        // Job65 clears. The prefab's own Button makes the whole cell clickable, which is what
        // Job65 clicks. The reset-password button gets a Label child, and Job65 expects that
        // button hidden.
        LearnerPage learners = page.AddComponent<LearnerPage>();
        learners.ContentChildre = Ui("Children", page);
        learners.learnerButton = Ui("LearnersButton", page);
        learners.avatarsImages = Enumerable.Range(1, 6).Select(i => Spr("avatar" + i)).ToArray();
        GameObject prefab = Asset("ChildCell");
        prefab.AddComponent<Button>();
        ChildCell cell = prefab.AddComponent<ChildCell>();
        cell.NameChild = Label(prefab, "Name");
        cell.avatarChild = Img(prefab, "Avatar");
        cell.forgotPassword = Add<Button>(prefab, "ResetPassword");
        Label(cell.forgotPassword.gameObject, "Label");
        learners.childPrefab = prefab;
        return learners;
    }

    /// <summary>
    /// This is an instance method because it reads topBar, so Scene must run before it. It builds
    /// the six dashboard panels, each as a child object carrying its controller, with the fields
    /// that the panel's fill code writes into.
    /// </summary>
    DashboradPage Dashboard(GameObject page)
    {
        DashboradPage dashboard = page.AddComponent<DashboradPage>();
        Add<ScrollRect>(Ui("View", page), "Scroll");
        dashboard.topInfoController = topBar;

        SkillProgressController progress = dashboard.skillProgress = Add<SkillProgressController>(page, "SkillProgress");
        progress.ActiveSkillProgress = Add<Slider>(progress.gameObject, "Activated");
        progress.MasterdSkillProgress = Add<Slider>(progress.gameObject, "Mastered");
        // A maximum of 100 makes slider values read as percentages: Job66 expects 80 on the
        // activated slider and "Mastered 20%" as the mastered label.
        progress.ActiveSkillProgress.maxValue = progress.MasterdSkillProgress.maxValue = 100;
        progress.ActiveSkillName = Label(progress.gameObject, "ActivatedName");
        progress.MasterdSkillName = Label(progress.gameObject, "MasteredName");
        progress.totalSkills = Label(progress.gameObject, "Total");

        RecentActivitesController recent = dashboard.recentActivity = Add<RecentActivitesController>(page, "Recent");
        recent.ContentRecentActivity = Ui("Content", recent.gameObject);
        recent.noData = Ui("NoData", recent.ContentRecentActivity);
        // LoadMore sits inside Content next to the activity rows, which is why Rows filters by the
        // clone name. Job66 reads its rotation to see whether it shows as the collapse toggle.
        recent.LoadMoreObject = Add<Button>(recent.ContentRecentActivity, "LoadMore").gameObject;
        recent.scrollRect = Add<ScrollRect>(recent.gameObject);
        recent.RecentActivityPrefab = Asset("Activity");
        // Details is built first and so is child 0 of each activity row; Job66 reads the row text
        // through GetChild(0).
        Label(recent.RecentActivityPrefab, "Details");
        Label(recent.RecentActivityPrefab, "Age");

        CollectedAchievementController stars = dashboard.collectedAchievement = Add<CollectedAchievementController>(page, "Stars");
        stars.ContentCollectedAchievemnt = Ui("Content", stars.gameObject);
        // Only the Star_Practice icon has a sprite here, yet Job66 expects a cell for each
        // collected star.
        stars.sprites = new List<AchievementSprite> { new AchievementSprite { achievementIconName = "Star_Practice", achievementSprite = Spr("practice") } };
        stars.CollectedAchievementPrefab = StarCell();

        AssignmentOverviewPage assignments = dashboard.assignmentOverview = Add<AssignmentOverviewPage>(page, "Assignments");
        GameObject grid = assignments.gameObject;
        assignments.content = grid.AddComponent<GridLayoutGroup>();
        assignments.MissedAssignment = Label(grid, "Missed");
        assignments.PoorAssignment = Label(grid, "Poor");
        assignments.GoodAssignment = Label(grid, "Good");
        assignments.VGoodAssignment = Label(grid, "VeryGood");
        assignments.ExellentAssignment = Label(grid, "Excellent");
        assignments.AvgScore = Label(grid, "Average");

        PracticeOverviewController practice = dashboard.practiceOverview = Add<PracticeOverviewController>(page, "Practice");
        // Each practice level is a cell with one label for its share and one image for its fill;
        // the three are built the same way under the practice panel.
        PracticeOverviewCell Level(string name)
        {
            PracticeOverviewCell level = Add<PracticeOverviewCell>(practice.gameObject, name);
            level.TotalPractice = Label(level.gameObject);
            level.FillImage = Img(level.gameObject);
            return level;
        }
        practice.EasyCell = Level("Easy");
        practice.MediumCell = Level("Medium");
        practice.HardCell = Level("Hard");

        // Top and lower skills get separate contents, icons and no-data objects. Job66 waits on
        // the lower content as its sign that the panels have been filled.
        SkillLeaderboardController leaders = dashboard.skillLeaderboard = Add<SkillLeaderboardController>(page, "Leaders");
        leaders.ContentTopSkill = Ui("Top", leaders.gameObject);
        leaders.ContentLowerSkill = Ui("Lower", leaders.gameObject);
        leaders.topIcon = Add<RectTransform>(leaders.gameObject, "TopIcon");
        leaders.lowerIcon = Add<RectTransform>(leaders.gameObject, "LowerIcon");
        leaders.noDataTop = Ui("NoTop", leaders.gameObject);
        leaders.noDataLower = Ui("NoLower", leaders.gameObject);
        leaders.SkillPrefab = Asset("SkillLeader");
        Label(leaders.SkillPrefab);
        return dashboard;
    }

    /// <summary>DomainPage (one domain cell, as the domain list would fill it), DomainSkillPage and DomainSkillQuestionPage.</summary>
    (SkillTrackerCell domain, DomainSkillPage skills, DomainSkillQuestionPage questions) SkillPages()
    {
        // The three pages are passed to Scene in this order, and DomainPage is then shown. The
        // domain cell is built on DomainPage afterwards and returned unfilled; the caller fills it
        // with a domain or leveled reading entry and the skill page to open. The question page
        // shares the skill page's domain and skill prefabs, and the leveled reading domain prefab
        // is the same object as the plain one.
        GameObject domainPage = Hidden("DomainPage");
        GameObject skillPage = Hidden("DomainSkillPage");
        GameObject questionPage = Hidden("DomainSkillQuestionPage");
        DomainSkillPage skills = skillPage.AddComponent<DomainSkillPage>();
        DomainSkillQuestionPage questions = questionPage.AddComponent<DomainSkillQuestionPage>();
        questionPage.AddComponent<CallQuestion>();

        skills.ContentSkill = Ui("Content", skillPage);
        skills.DomainPrefab = Asset("DomainInfo");
        DomainCell(skills.DomainPrefab);
        skills.SkillPrefab = SkillRow("SkillInfo");
        skills.domainPrefabLR = skills.DomainPrefab;
        skills.skillPrefabLR = SkillRow("SkillInfoLR");
        skills.NoSkillFound = Asset("NoSkill");
        skills.domainSkillQuestionPage = questionPage;
        // The book panel is the story row that leveled reading skills list. Its Questions table
        // starts hidden and fills with QuestionInfo rows when the story's Go is clicked.
        GameObject book = skills.readBooksPanel = Asset("ReadBooksPanel");
        ReadBookPanel panel = book.AddComponent<ReadBookPanel>();
        panel.bookDescription = Label(book, "Title");
        panel.Go = Add<Button>(book, "Go");
        panel.complexityLevel = Label(book, "Level");
        panel.correctQuestions = Label(book, "Correct");
        panel.wrongQuestions = Label(book, "Wrong");
        panel.timeSpent = Label(book, "Time");
        panel.questionsTable = Hidden("Questions", book);
        GameObject answered = panel.questionInfo = Asset("QuestionInfo");
        LR_QuestionData data = answered.AddComponent<LR_QuestionData>();
        data.questionText = Label(answered, "Question");
        // Each answer is a label on its own image and carries a Button. The leveled reading test
        // expects only the first answered question to show its correct-answer object.
        data.studentAnswer = Label(Img(answered, "StudentAnswer").gameObject);
        data.correctAnswer = Label(Img(answered, "CorrectAnswer").gameObject);
        data.studentAnswer.gameObject.AddComponent<Button>();
        data.correctAnswer.gameObject.AddComponent<Button>();
        data.timeSpent = Label(answered, "Time");
        data.questionSolvedDate = Label(answered, "Date");

        questions.ContentSkill = Ui("Content", questionPage);
        questions.DomainPrefab = skills.DomainPrefab;
        questions.SkillPrefab = skills.SkillPrefab;
        questions.QuestionPrefab = AnsweredRow<QuestionUICell>("Question");
        questions.LoadMore = Asset("LoadMore").AddComponent<Button>();
        questions.NoData = Hidden("NoData", questionPage);
        // The question page keeps a link back to the skill page.
        questions.domainSkillPage = skills;

        Scene(domainPage, skillPage, questionPage);
        controller.ShowPage("DomainPage");
        return (DomainCell(Ui("Domain", domainPage)), skills, questions);
    }

    /// <summary>AssignmentPage, AssignmentDomainSkillPage and DomainSkillQuestionAssignmentPage.</summary>
    (AssingmentPage list, AssignmentSkillPage skills, AssignmentDomainSkillQuestionPage questions) AssignmentPages()
    {
        // One cell prefab serves as the list row and as the header on both deeper pages, and one
        // skill row serves the skill and question pages. Opening AssignmentPage after Scene starts
        // the list for whatever InfoData.SUBJECT_ID holds, which is why the no-data test sets the
        // subject before calling.
        GameObject listPage = Hidden("AssignmentPage");
        GameObject skillPage = Hidden("AssignmentDomainSkillPage");
        GameObject questionPage = Hidden("DomainSkillQuestionAssignmentPage");
        GameObject cell = Asset("AssignmentInfo");
        AssignemntDomainCell domain = cell.AddComponent<AssignemntDomainCell>();
        domain.titleSkill = Label(cell, "Title");
        domain.dateSkill = Label(cell, "Dates");
        // The Status label is a child of the Badge image, so tests reach the badge color through
        // Status.transform.parent.
        domain.Status = Label(Img(cell, "Badge").gameObject, "Status");
        domain.correct = Label(cell, "Correct");
        domain.wrong = Label(cell, "Wrong");
        domain.timeSpent = Label(cell, "Time");
        domain.GoSkills = Add<Button>(cell, "Go");
        Ui("Arrow", domain.GoSkills.gameObject);
        GameObject skill = SkillRow("SkillInfo");

        AssingmentPage list = listPage.AddComponent<AssingmentPage>();
        list.DomainAssignmentPrefab = cell;
        list.ParentDomainAssignemnt = Ui("Content", listPage);
        list.DomainSkillAssignmentPageOject = skillPage;
        list.NoData = Hidden("NoData", listPage);

        AssignmentSkillPage skills = skillPage.AddComponent<AssignmentSkillPage>();
        skills.DomainAssignmentPrefab = cell;
        skills.SkillAssingmentPrefab = skill;
        skills.ContentSkill = Ui("Content", skillPage);
        skills.domainSkillQuestionAssignemntPage = questionPage;

        AssignmentDomainSkillQuestionPage questions = questionPage.AddComponent<AssignmentDomainSkillQuestionPage>();
        questionPage.AddComponent<CallQuestion>();
        questions.DomainAssignmentPrefab = cell;
        questions.SkillAssignemntPrefab = skill;
        questions.QuestionAssignmentPrefab = AnsweredRow<QuestionAssignmentUICell>("Question");
        questions.ContentSkill = Ui("Content", questionPage);
        questions.assignmentPage = list;
        questions.noData = Hidden("NoData", questionPage);

        Scene(listPage, skillPage, questionPage);
        controller.ShowPage("AssignmentPage");
        return (list, skills, questions);
    }

    /// <summary>Clicks a page's go button and waits for the slide to end.</summary>
    void SlideTo(Button go, GameObject page)
    {
        // The click must land, and the target page must be active right after it. Exactly one
        // active page afterwards means the slide is over and the old page has been switched off.
        Assert.True(Pointer.Click(go.gameObject));
        Assert.True(page.activeSelf);
        Assert.True(Loop.RunUntil(() => controller.Pages.Count(p => p.activeSelf) == 1));
    }

    // ---------------------------------------------------------------- K. parent app (65-71)

    [Fact]
    public void Job65_LearnerList_HomeParent_OpensThePickedChild()
    {
        // Parent 2001 has two children, matching the two asserted cell names. There is no ShowPage
        // call: the asserts expect the list to be filled and the B2C flag and endpoint chosen as
        // soon as Scene activates the controller.
        SignIn(2001);
        GameObject learnerPage = Hidden("LearnerPage"), dashboard = Hidden("DashboardPage");
        LearnerPage learners = Learners(learnerPage);
        learners.avatarsImages[3] = null; // Rana's avatar (4) has no sprite: her cell is still filled
        Scene(learnerPage, dashboard);

        Assert.True(ParentAppConstant.isB2C);
        Assert.Equal(ParentAppConstant.B2CEndpoint, ParentAppConstant.currentEndpoint);
        ChildCell[] cells = learners.ContentChildre.GetComponentsInChildren<ChildCell>();
        Assert.Equal(new[] { "Sami", "Rana" }, cells.Select(c => c.NameChild.text));
        Assert.Equal("avatar3", cells[0].avatarChild.sprite.name);
        // The reset-password button stays hidden here. The learner button shows with two children,
        // while the first Job66 test expects it hidden with one.
        Assert.False(cells[0].forgotPassword.gameObject.activeSelf);
        Assert.True(learners.learnerButton.activeSelf);

        // Clicking the second cell picks child 2003 with subject 1, opens the dashboard in place
        // of the learner list and lights menu button 0.
        Assert.True(Pointer.Click(cells[1].gameObject));

        Assert.Equal(2003, InfoData.SelectedChild.ID);
        Assert.Equal(1, InfoData.SUBJECT_ID);
        Assert.True(dashboard.activeSelf);
        Assert.False(learnerPage.activeSelf);
        Assert.Equal("full", menu.menuButton[0].menuButton.image.sprite.name);
    }

    [Fact]
    public void Job66_ChildDashboard_OneChildOpensStraightAway_SixPanelsFilled()
    {
        // Parent 1001 has a single child. Showing the learner list is expected to select that
        // child on the default endpoint, go straight to the dashboard with the child's name as
        // title, and show no back button.
        SignIn(1001);
        GameObject learnerPage = Hidden("LearnerPage"), page = Hidden("DashboardPage");
        LearnerPage learners = Learners(learnerPage);
        Scene();
        DashboradPage dashboard = Dashboard(page);
        controller.Pages = new[] { learnerPage, page };
        controller.ShowPage("LearnerPage");

        Assert.False(learners.learnerButton.activeSelf);
        Assert.Equal(1002, InfoData.SelectedChild.ID);
        Assert.Equal(ParentAppConstant.Endpoint, ParentAppConstant.currentEndpoint);
        Assert.True(page.activeSelf);
        Assert.Equal("Omar", topBar.title.text);
        Assert.False(topBar.backButton.gameObject.activeSelf);

        SkillLeaderboardController leaders = dashboard.skillLeaderboard;
        // Asserting the other panels right after this wait relies on them having been filled by
        // the time the lower leaderboard gets its one row.
        Assert.True(Loop.RunUntil(() => leaders.ContentLowerSkill.transform.childCount == 1));
        Assert.Equal(80, dashboard.skillProgress.ActiveSkillProgress.value);
        Assert.Equal("Mastered 20%", dashboard.skillProgress.MasterdSkillName.text);
        Transform[] activity = Rows(dashboard.recentActivity.ContentRecentActivity, "Activity(Clone)");
        Assert.Equal(5, activity.Length);
        // Each activity line is its type, a colored span and the detail text passed through
        // ArabicFixer.Fix, so the expected string is built with the same call.
        Assert.Equal("Star : <Color=#36ACE0> " + ArabicFixer.Fix("Practice star") + " </color>", activity[0].GetChild(0).GetComponent<Text>().text);
        Assert.Equal("Practice : <Color=#36ACE0> " + ArabicFixer.Fix("4 correct of 5") + " </color>", activity[3].GetChild(0).GetComponent<Text>().text);
        // All five are shown: the load-more button has turned into the collapse toggle (arrow down).
        Assert.Equal(180, dashboard.recentActivity.LoadMoreObject.transform.rotation.eulerAngles.z, 1);
        Assert.Equal(new[] { "Reading star", "Practice star" },
            dashboard.collectedAchievement.ContentCollectedAchievemnt.GetComponentsInChildren<AchievmentCell>().Select(c => c.starName.text));
        AssignmentOverviewPage assignments = dashboard.assignmentOverview;
        // The counts are read in the order missed, poor, good, very good, excellent.
        Assert.Equal(new[] { "0", "0", "0", "1", "1" }, new[] { assignments.MissedAssignment, assignments.PoorAssignment,
            assignments.GoodAssignment, assignments.VGoodAssignment, assignments.ExellentAssignment }.Select(t => t.text));
        Assert.Equal("Avg. Time 1:17   Avg. Score 91.7%", assignments.AvgScore.text);
        PracticeOverviewController practice = dashboard.practiceOverview;
        // The shares of easy, medium and hard practice, each shown as a whole percent.
        Assert.Equal(new[] { "33%", "44%", "22%" }, new[] { practice.EasyCell, practice.MediumCell, practice.HardCell }.Select(c => c.TotalPractice.text));
        Assert.Equal(new[] { "Letter sounds", "Fatha", "Kasra" }.Select(ArabicFixer.Fix),
            leaders.ContentTopSkill.GetComponentsInChildren<Text>().Select(t => t.text));
        Assert.Equal(ArabicFixer.Fix("Letter shapes"), leaders.ContentLowerSkill.GetComponentInChildren<Text>().text);
        Assert.False(leaders.noDataTop.activeSelf);
    }

    [Fact]
    public void Job66_Dashboard_ReloadsOnlyForAnotherChild_HomeChildThroughB2C()
    {
        // No SignIn is needed: the dashboard only reads the picked child. TermPage is there as a
        // second page to leave to and come back from.
        Child(1002);
        Scene();
        DashboradPage dashboard = Dashboard(Hidden("DashboardPage"));
        controller.Pages = new[] { dashboard.gameObject, Hidden("TermPage") };
        controller.ShowPage("DashboardPage");
        Transform top = dashboard.skillLeaderboard.ContentTopSkill.transform;
        Assert.True(Loop.RunUntil(() => top.childCount == 3));

        // Back on the dashboard for the same child: the panels are shown as they were.
        Row("STUDENT_SKILL_LEVELS", "SKILL_ID", "14")["LEVEL"] = "Mastered";
        controller.ShowPage("TermPage");
        controller.ShowPage("DashboardPage");
        Loop.Run(20);
        Assert.Equal(20, dashboard.skillProgress.MasterdSkillProgress.value);

        // Another child (a home one): every panel is asked again, on the home endpoint.
        InfoData.SelectedChild = Account(2002);
        // The B2C flag and endpoint are set together, the pair Job65 expects the learner list to
        // choose for a home parent.
        ParentAppConstant.isB2C = true;
        ParentAppConstant.currentEndpoint = ParentAppConstant.B2CEndpoint;
        controller.ShowPage("DashboardPage");
        // The polling waits until the top skills have emptied and the activated slider shows 20
        // for the new child.
        Assert.True(Loop.RunUntil(() => top.childCount == 0 && dashboard.skillProgress.ActiveSkillProgress.value == 20));
        Assert.Equal("Sami", topBar.title.text);
        Assert.Empty(Rows(dashboard.recentActivity.ContentRecentActivity, "Activity(Clone)"));
    }

    [Fact]
    public void Job67_SkillsByDomain_SubSkills_ThenQuestions_FilterAndOpenOne()
    {
        // FillDomainData gets domain 10 and the skill page its go button should open.
        Child(1002);
        var (domain, skills, questions) = SkillPages();
        domain.FillDomainData(new ScopeSequenceStudentDomain { DomaiID = 10, DomainDescription = "Reading" }, skills);

        SlideTo(domain.GoSkills, skills.gameObject);
        Assert.Equal("Skills", topBar.title.text);
        Assert.True(topBar.backButton.gameObject.activeSelf);
        Transform domainCell = skills.ContentSkill.transform.GetChild(0);
        // The skill rows nest under the domain header clone, child 0 of ContentSkill, so they are
        // counted there rather than on ContentSkill.
        Assert.True(Loop.RunUntil(() => Rows(domainCell.gameObject, "SkillInfo(Clone)").Length == 2));

        // "Short vowels" has sub-skills: its row opens in place with them.
        Transform vowels = Rows(domainCell.gameObject, "SkillInfo(Clone)")[1];
        Assert.True(Pointer.Click(vowels.GetComponent<SkillUICell>().GoButton.gameObject));
        // The sub-skills are instantiated under the clicked row itself, so they are counted under
        // that row.
        Assert.True(Loop.RunUntil(() => Rows(vowels.gameObject, "SkillInfo(Clone)").Length == 2));

        // "Letter sounds" opens its questions: the child's five answers, newest first.
        SlideTo(Rows(domainCell.gameObject, "SkillInfo(Clone)")[0].GetComponent<SkillUICell>().GoButton, questions.gameObject);
        // A local function, so each call queries again after the filter rebuilds the rows.
        QuestionUICell[] Answered() => questions.ContentSkill.GetComponentsInChildren<QuestionUICell>();
        Assert.True(Loop.RunUntil(() => Answered().Length == 5));
        SkillUICell figures = questions.ContentSkill.GetComponentInChildren<SkillUICell>();
        // Time, correct count, wrong count and flag sprite in the header row above the answers.
        Assert.Equal(new[] { "2:35", "4", "1", "green" }, new[] { figures.timeSpent.text, figures.correctCount.text, figures.wrongCount.text, figures.flagsState.sprite.name });
        QuestionUICell[] answered = Answered();
        Assert.Equal(new[] { "Medium", "Easy", "Hard", "Medium", "Easy" }, answered.Select(q => q.compliexty.text));
        Assert.Equal(new[] { false, false, true, false, false }, answered.Select(q => q.wrongAnswer.activeSelf));

        // The "wrong answers" filter keeps the one wrong answer.
        figures.FilterSkill.GetComponentInChildren<Dropdown>().value = 2;
        Assert.True(Loop.RunUntil(() => Answered().Length == 1));
        QuestionUICell wrong = Answered()[0];
        Assert.Equal("0:40", wrong.timeSpent.text);

        // The child's answer opens the question on the question page, by its number.
        Assert.True(Pointer.Click(wrong.wrongAnswer.transform.GetChild(0).gameObject));
        Assert.True(Loop.RunUntil(() => ActiveScene == "LoadingQuestion"));
        Assert.Equal("ManagerTemplateApproval", LoadingScreen.NamePlanet);
        Assert.True(InformationSubscriber.isGoByNumber);
        // Question 1103 is opened by number in practice mode with correct answers hidden; Dispose
        // puts these statics back after the test.
        Assert.Equal("1103", InformationSubscriber.NumberQuestionEditor);
        Assert.Equal(0, InformationSubscriber.SHOW_CORRECT_ANSWERS);
        Assert.Equal(1, InformationSubscriber.PRACTICE_MODE);
    }

    [Fact]
    public void Job67_LeveledReadingSkills_ThenStoriesAndTheirQuestions()
    {
        Child(1002);
        var (domain, skills, _) = SkillPages();
        // The leveled reading fill takes its story count as text, here "2".
        domain.FillLeveldReadingDomainData(new LevelReadingSkillsEntity { skillDescription = "Leveled reading", totalNumberReadStory = "2" }, skills);

        SlideTo(domain.GoSkills, skills.gameObject);
        Assert.True(Loop.RunUntil(() => skills.ContentSkill.GetComponentsInChildren<SkillUICell>().Length == 2));
        // The leveled reading domain header keeps its FirstInfo part hidden.
        Assert.False(skills.ContentSkill.transform.GetChild(0).Find("FirstInfo").gameObject.activeSelf);
        SkillUICell vocabulary = skills.ContentSkill.GetComponentsInChildren<SkillUICell>()[1];
        // Take(3) leaves the level out of this check. It is compared next in full: " (" plus the
        // fixed sublevel plus ") " plus the fixed level name.
        Assert.Equal(new[] { "5:50", "2", "1" }, new[] { vocabulary.timeSpent.text,
            vocabulary.correctCount.text, vocabulary.wrongCount.text, vocabulary.diffcultyLevel.text }.Take(3));
        Assert.Equal(" (" + ArabicFixer.Fix("Level 2B") + ") " + ArabicFixer.Fix("Level 2"), vocabulary.diffcultyLevel.text);

        // The row lists the stories the child read; a story's Go lists its answered questions.
        Assert.True(Pointer.Click(vocabulary.GoButton.gameObject));
        Assert.True(Loop.RunUntil(() => vocabulary.GetComponentsInChildren<ReadBookPanel>().Length == 2));
        ReadBookPanel boat = vocabulary.GetComponentsInChildren<ReadBookPanel>()[0];
        // Story time is shown as h:mm:ss, unlike the m:ss used on the skill rows.
        Assert.Equal(new[] { "3", "1", "0:08:00", "Level 2" }, new[] { boat.correctQuestions.text, boat.wrongQuestions.text, boat.timeSpent.text, boat.complexityLevel.text });
        Assert.True(Pointer.Click(boat.Go.gameObject));
        Assert.True(Loop.RunUntil(() => boat.questionsTable.GetComponentsInChildren<LR_QuestionData>().Length == 4));
        // Once the table is filled, the story's Go button is expected to be non-interactable.
        Assert.False(boat.Go.interactable);
        LR_QuestionData[] answered = boat.questionsTable.GetComponentsInChildren<LR_QuestionData>();
        Assert.Equal(new[] { true, false, false, false }, answered.Select(q => q.correctAnswer.gameObject.activeSelf));
        Assert.Equal("2:00", answered[0].timeSpent.text);
    }

    [Fact]
    public void Job68_Assignments_TheirSkills_ThenQuestions()
    {
        Child(1002);
        var (list, skills, questions) = AssignmentPages();

        // The title is set as soon as the page opens, before any assignment arrives.
        Assert.Equal("Assignments", topBar.title.text);
        Assert.True(Loop.RunUntil(() => list.ParentDomainAssignemnt.transform.childCount == 2));
        AssignemntDomainCell[] assignments = list.ParentDomainAssignemnt.GetComponentsInChildren<AssignemntDomainCell>();
        Assert.Equal(new[] { "5", "1", "1:31" }, new[] { assignments[0].correct.text, assignments[0].wrong.text, assignments[0].timeSpent.text });
        // The first and second assignments are expected to get badge colors that differ from each
        // other.
        Assert.Equal(HexColorManager.HexToColor("F9AF4C"), assignments[0].Status.transform.parent.GetComponent<Image>().color);
        Assert.Equal(HexColorManager.HexToColor("54D354"), assignments[1].Status.transform.parent.GetComponent<Image>().color);

        SlideTo(assignments[0].GoSkills, skills.gameObject);
        Assert.True(Loop.RunUntil(() => skills.ContentSkill.GetComponentsInChildren<SkillUICell>().Length == 2));
        SkillUICell[] rows = skills.ContentSkill.GetComponentsInChildren<SkillUICell>();
        Assert.Equal(new[] { "3:00", "Medium", "3", "0" }, new[] { rows[0].timeSpent.text, rows[0].diffcultyLevel.text, rows[0].correctCount.text, rows[0].wrongCount.text });
        Assert.Equal(new[] { "6:10", "Easy", "2", "1" }, new[] { rows[1].timeSpent.text, rows[1].diffcultyLevel.text, rows[1].correctCount.text, rows[1].wrongCount.text });

        // The second skill row is opened; its three answers then show with only the first one
        // wrong.
        SlideTo(rows[1].GoButton, questions.gameObject);
        Assert.True(Loop.RunUntil(() => questions.ContentSkill.GetComponentsInChildren<QuestionAssignmentUICell>().Length == 3));
        QuestionAssignmentUICell[] answered = questions.ContentSkill.GetComponentsInChildren<QuestionAssignmentUICell>();
        Assert.Equal(new[] { "3:20", "1:30", "1:20" }, answered.Select(q => q.timeSpent.text));
        Assert.Equal(new[] { true, false, false }, answered.Select(q => q.wrongAnswer.activeSelf));
        // The skill header's filter is hidden on the assignment question page, unlike on the skill
        // question page in Job67.
        Assert.False(questions.ContentSkill.GetComponentInChildren<SkillUICell>().FilterSkill.activeSelf);
    }

    [Fact]
    public void Job68_LeveledReadingAssignments_TheirStories_ThenQuestions()
    {
        Child(1002);
        var (list, skills, questions) = AssignmentPages();
        // Waiting for the first list makes sure the leveled reading load starts only after that
        // one has finished.
        Assert.True(Loop.RunUntil(() => list.ParentDomainAssignemnt.transform.childCount == 2));

        // Called directly rather than through a button.
        list.OnClickLeveledReadingButt();
        Assert.True(Loop.RunUntil(() => list.ParentDomainAssignemnt.transform.childCount == 4));
        AssignemntDomainCell[] assignments = list.ParentDomainAssignemnt.GetComponentsInChildren<AssignemntDomainCell>();
        // The first leveled reading assignment gets the same badge color as the first assignment
        // in the previous test; the other three share another color.
        Assert.Equal(new[] { "F9AF4C", "8B8B8B", "8B8B8B", "8B8B8B" }.Select(HexColorManager.HexToColor),
            assignments.Select(a => a.Status.transform.parent.GetComponent<Image>().color));
        Assert.Equal("3", assignments[0].correct.text);

        SlideTo(assignments[0].GoSkills, skills.gameObject);
        Assert.True(Loop.RunUntil(() => skills.ContentSkill.GetComponentsInChildren<SkillUICell>().Length == 1));
        SkillUICell story = skills.ContentSkill.GetComponentInChildren<SkillUICell>();
        Assert.Equal(new[] { "8:00", "Level 2", "3", "1" }, new[] { story.timeSpent.text, story.diffcultyLevel.text, story.correctCount.text, story.wrongCount.text });

        SlideTo(story.GoButton, questions.gameObject);
        Assert.True(Loop.RunUntil(() => questions.ContentSkill.GetComponentsInChildren<QuestionAssignmentUICell>().Length == 4));
        Assert.Equal(new[] { true, false, false, false },
            questions.ContentSkill.GetComponentsInChildren<QuestionAssignmentUICell>().Select(q => q.wrongAnswer.activeSelf));
    }

    [Fact]
    public void Job68_Assignments_NoneInTheSubject_ShowsNoData()
    {
        // A subject the child has no assignments in: the page shows its no-data panel, no cells.
        Child(1002);
        // Set after Child, which writes 1, and before AssignmentPages, which opens the list for
        // this subject.
        InfoData.SUBJECT_ID = 2;
        var (list, _, _) = AssignmentPages();

        Assert.True(Loop.RunUntil(() => list.NoData.activeSelf, 100));
        // No assignment cell is added when the no-data panel shows.
        Assert.Equal(0, list.ParentDomainAssignemnt.transform.childCount);
    }

    [Fact]
    public void Job69_ParentNotifications_CountedThenMarkedSeenOnOpen()
    {
        SignIn(1001);
        GameObject page = Hidden("NotificationPage"), dashboard = Hidden("DashboardPage");
        // The English and Arabic prefabs are the same cell, so the language in use doesn't change
        // what is built.
        NotificationPage notifications = page.AddComponent<NotificationPage>();
        notifications.notificationParent = Ui("List", page);
        notifications.noData = Ui("NoData", page);
        notifications.notificationEnglishPrefab = notifications.notificationArabPrefab = NotificationCell();
        UpdateNotificationController seen = page.AddComponent<UpdateNotificationController>();
        Scene(page, dashboard);
        // The bell is built outside Scene and activated only once its page and count fields are
        // set.
        GameObject bell = Hidden("Bell");
        ParentAppNotificationController fetch = seen.notificationContoller = bell.AddComponent<ParentAppNotificationController>();
        fetch.notificationPage = notifications;
        fetch.countObject = Ui("Count", bell);
        Label(fetch.countObject);
        bell.SetActive(true);

        // Three notifications are listed, and the badge counts the two not yet seen.
        Assert.True(Loop.RunUntil(() => notifications.notificationParent.transform.childCount == 3));
        Assert.Equal("2", fetch.countObject.GetComponentInChildren<Text>().text);
        Assert.False(notifications.noData.activeSelf);
        // GetComponentsInChildren(true) also returns inactive cells, so the order check covers
        // every listed notification.
        Assert.Equal(new long[] { 82, 81, 83 }, notifications.notificationParent.GetComponentsInChildren<NotificationCell>(true).Select(c => c.notificationEntity.notificationId));

        controller.ShowPage("NotificationPage");
        Assert.Equal("Notifications", topBar.title.text);
        // Opening the page is expected to write status 1 to the server rows; 82 is expected to be
        // 1 as well.
        Assert.True(Loop.RunUntil(() => GameServer.Int(Row("NOTIFICATIONS", "notificationId", "81"), "status") == 1));
        Assert.Equal(1, GameServer.Int(Row("NOTIFICATIONS", "notificationId", "82"), "status"));

        // Leaving the page (a moment later) reloads the list, so the next visit shows all three as seen.
        Loop.Run(3);
        // A single step after leaving, the page is shown again and expected to refill.
        controller.ShowPage("DashboardPage");
        Loop.Run(1);
        controller.ShowPage("NotificationPage");
        Assert.True(Loop.RunUntil(() => notifications.notificationParent.GetComponentsInChildren<NotificationCell>()
            .Count(c => c.notificationEntity.status == 1) == 3));
        Assert.False(fetch.countObject.activeSelf); // nothing unseen: the badge is hidden
    }

    [Fact]
    public void Job70_FeedbackPage_StarsRate_SendStoresIt_AndBackToDashboard()
    {
        // SignIn gives the parent id stored with the feedback; Child picks the child as the
        // dashboard would.
        SignIn(1001);
        Child(1002);
        GameObject page = Hidden("FeedbackPage"), dashboard = Hidden("DashboardPage");
        FeedBackPage feedback = page.AddComponent<FeedBackPage>();
        // Five star images; only the fourth gets a Button, wired to StarsFill(3).
        feedback.stars = Enumerable.Range(0, 5).Select(i => Img(page, "Star" + i)).ToArray();
        feedback.fill = Spr("fill");
        feedback.empty = Spr("empty");
        feedback.message = Label(page, "Message");
        feedback.OrginalMessage = Label(page, "Original");
        feedback.placeHolder = Label(page, "PlaceHolder");
        feedback.ShowSuccessMessage = Hidden("Sent", page);
        // The success panel's second text is the one checked after sending.
        ParentAppLanguageChanger sent = feedback.ShowSuccessMessage.AddComponent<ParentAppLanguageChanger>();
        sent.fontChanger = new[] { new FontChanger { nameText = Label(feedback.ShowSuccessMessage, "Title") }, new FontChanger { nameText = Label(feedback.ShowSuccessMessage, "Text") } };
        Button fourth = feedback.stars[3].gameObject.AddComponent<Button>();
        fourth.onClick.AddListener(() => feedback.StarsFill(3));
        Scene(page, dashboard);

        controller.ShowPage("FeedbackPage");
        // One loop step lets the page set the title and placeholder.
        Loop.Run(1);
        Assert.Equal(new[] { "Feedback", "Write your own review" }, new[] { topBar.title.text, feedback.placeHolder.text });
        Assert.All(feedback.stars, s => Assert.Equal("empty", s.sprite.name));

        Assert.True(Pointer.Click(fourth.gameObject));
        // StarsFill(3) gives a rate of 4 and fills the first four stars: index 3 counts from zero,
        // so the fourth star means four stars.
        Assert.Equal(4, FeedBackPage.RateStar);
        Assert.Equal(new[] { "fill", "fill", "fill", "fill", "empty" }, feedback.stars.Select(s => s.sprite.name));
        Assert.Equal(HexColorManager.HexToColor("FBB040"), feedback.stars[3].color);

        // The ampersand in the message is expected to reach the stored row unchanged.
        feedback.message.text = "Great app & more";
        feedback.SendFeedBack();
        Assert.True(Loop.RunUntil(() => feedback.ShowSuccessMessage.activeSelf, 50));
        // Single also checks that exactly one FEEDBACK row was written.
        JsonObject row = Server.Rows("FEEDBACK").Single();
        Assert.Equal(new[] { "1001", "4", "Great app & more" }, new[] { GameServer.Str(row, "PARENT_ID"), GameServer.Str(row, "RATE"), GameServer.Str(row, "MESSAGE") });
        Assert.Equal("Done, sent successfully", sent.fontChanger[1].EnglishText);
        // The message box is cleared after a send.
        Assert.Equal("", feedback.message.text);

        // The top bar's back button leads from feedback to the dashboard.
        Assert.True(Pointer.Click(topBar.backButton.gameObject));
        Assert.True(dashboard.activeSelf);
        Assert.False(page.activeSelf);
    }

    [Fact]
    public void Job71_TermsPage_MenuAndTopBar_LanguageSwitchesTexts()
    {
        Child(1002);
        GameObject page = Hidden("TermPage"), dashboard = Hidden("DashboardPage");
        page.AddComponent<TermConditionsPage>();
        ParentAppLanguageChanger texts = page.AddComponent<ParentAppLanguageChanger>();
        // The heading carries both texts and the RTL flag; the flag is what the right alignment
        // check after the switch relies on.
        texts.fontChanger = new[]
        {
            new FontChanger { nameText = Label(page, "Heading"), selectTypeFont = SelectTypeFont.Setting, EnglishText = "Terms of use", ArabicText = "شروط الاستخدام", isRTL = true },
        };
        Button language = Add<Button>(page, "Language");
        Translater translater = language.gameObject.AddComponent<Translater>();
        // The Translater's handler is hooked to the button, so clicking the button switches the
        // language.
        language.onClick.AddListener(translater.OnButtonClick);
        Scene(page, dashboard);

        controller.ShowPage("TermPage");
        Loop.Run(1);
        // The top bar shows the terms title with a back button, and menu button 1, the TermPage
        // one, is lit and colored.
        Assert.Equal("Terms and Conditions", topBar.title.text);
        Assert.True(topBar.backButton.gameObject.activeSelf);
        Assert.Equal(new[] { "empty", "full" }, menu.menuButton.Select(b => b.menuButton.image.sprite.name));
        Assert.Equal(HexColorManager.HexToColor("#36ACE0"), menu.menuButton[1].nameButton.color);
        Assert.Equal("Terms of use", texts.fontChanger[0].nameText.text);

        // The click turns Arabic on and stores "True" under IsArabic, and the stored language int
        // is 0 even though the constructor set 1.
        Assert.True(Pointer.Click(language.gameObject));
        Assert.True(Translater.IsArabic);
        Assert.Equal("True", PlayerPrefs.GetString("IsArabic"));
        Assert.Equal(0, PlayerPrefs.GetInt("language"));
        // Only a change of text is checked here, followed by the right alignment that the RTL flag
        // brings.
        Assert.NotEqual("Terms of use", texts.fontChanger[0].nameText.text);
        Assert.Equal(TextAnchor.MiddleRight, texts.fontChanger[0].nameText.alignment);
        // The Arabic title goes through ArabicFixer.Fix with both flags set, so the expected value
        // is built with the same call.
        Assert.Equal(ArabicFixer.Fix("الشروط والأحكام", true, true), topBar.title.text);
    }
}
