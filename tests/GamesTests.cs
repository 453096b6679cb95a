/*
 * Builds each mini-game's scene by hand from GameObjects, components and prefab templates, then
 * steps frames with Loop until the game's visible result shows, reading questions and scores from
 * the server rows that GameTest resets before each test. The games keep their progress in statics
 * (turn counters, copies, coins, lives, results), and a test sets the ones it depends on before
 * building anything, because they carry over from the previous test. A manager or controller
 * component is added only after the objects it refers to exist. PracticeGameTests instead drives
 * the practice page's states until the game offer pops up, then follows its two buttons.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using FrostweepGames.UniversalMicrophoneLibrary.Examples;
using ServerStandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>Jobs 74-79: the mini-games, their result screen and the small test scenes.</summary>
public class GamesTests : GameTest
{
    /// <summary>The school student 1002 in Math, skill 12 (its practice questions 101 and 102), game type gameType.</summary>
    static void Student(int gameType)
    {
        // The game managers read these statics when they ask for questions, and GameTest's
        // constructor does not reset them, so each game test that needs a student calls this
        // first.
        InformationSubscriber.id = 1002;
        InformationSubscriber.SUBJECT_ID = 3;
        InformationSubscriber.SKILL_ID = "12";
        InformationSubscriber.ComplexityActivity = 11;
        InformationSubscriber.InterActivityTypeId = gameType;
    }

    /// <summary>
    /// Moves the object to (x, y) at z 0; a null tag leaves the current tag. For example, At(ship,
    /// -2, -4) puts the ship straight below the answer placed at x -2.
    /// </summary>
    static GameObject At(GameObject go, float x, float y, string tag = null)
    {
        go.transform.position = new Vector3(x, y, 0);
        if (tag != null) go.tag = tag;
        return go;
    }

    /// <summary>A Unity message the stand-in does not send (OnMouseDown: a click on the object's collider).</summary>
    static void Send(Component c, string message)
    {
        // Finds an instance method by name, public or not, and calls it with no arguments; when
        // the component has no such method, GetMethod gives null and the Invoke call throws, which
        // fails the test.
        c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(c, null);
    }

    /// <summary>
    /// Spawned copies are looked up by the name Instantiate gives them, such as "Coin(Clone)".
    /// </summary>
    static bool Exists(string name) => GameObject.Find(name) != null;

    // ---- 75 space shooter ----------------------------------------------------------------------

    [Fact]
    public void Job75_SpaceShooter_GetsItsQuestions_AShotAtTheRightAnswerScores()
    {
        Student(1);
        // A static the answers share, reset here because the previous test may have left it set.
        Answer_SpaceShipShooting.HitAnswer = false;
        // The coin's clone is what shows that a shot scored; the same effect template serves the
        // gun and every answer.
        GameObject coin = Prefab.Create("Coin"), effect = Prefab.Create("Effect");
        GameObject questionPrefab = Prefab.Create("Question");
        // The manager makes one copy of this template per question; its Holder child carries the
        // Text the question is written into.
        questionPrefab.AddComponent<Quastion_SpaceShipShooting>().Holder = Obj("Text", questionPrefab, typeof(Text));

        // The scene: the manager, and under it (shown once every question is in) the game.
        GameObject manager = Obj("Manager");
        GameObject game = Obj("Game", manager);
        // Kept inactive so the manager itself shows the game only once the questions have arrived,
        // which the first wait below detects.
        game.SetActive(false);
        ItemsDB_SpaceShipShooting items = Obj("Items", game).AddComponent<ItemsDB_SpaceShipShooting>();
        items.QuestionHolderPrefab = questionPrefab;
        // At x -2, directly below the first answer, so a straight shot from here hits that answer.
        GameObject ship = At(Obj("Ship", game, typeof(Collider2D)), -2, -4);
        SpaceShipGun gun = ship.AddComponent<SpaceShipGun>();
        gun.Effect = Obj("Fire", ship);
        gun.Effect.SetActive(false);
        gun.EffectExp = effect;
        SpaceShipTrigger trigger = ship.AddComponent<SpaceShipTrigger>();
        trigger.gun = gun;
        items.AnswersHolders = new Answers[2];
        for (int i = 0; i < 2; i++)
        {
            // Answer 0 at (-2, 3) and answer 1 at (2, 3), both tagged "Answer"; only the first
            // lies in the ship's line of fire.
            GameObject go = At(Obj("Answer" + i, game, typeof(SpriteRenderer), typeof(Collider2D)), i == 0 ? -2 : 2, 3, "Answer");
            Answer_SpaceShipShooting answer = go.AddComponent<Answer_SpaceShipShooting>();
            answer.Holder = Obj("Label", go, typeof(TextMesh));
            answer.BomSprite = Obj("Bom", go);
            answer.Effect = effect;
            answer.Coin = coin;
            items.AnswersHolders[i] = answer;
        }
        // Added last, when everything it reaches through the Items component already exists.
        manager.AddComponent<ManagerSpaceShipShooting>();

        // RunUntil steps at most the given number of frames and reports whether the condition
        // became true, so a game that never starts fails here instead of hanging.
        Assert.True(Loop.RunUntil(() => game.activeSelf, 50));
        Assert.Equal(new[] { "101", "102" }, ManagerSpaceShipShooting.Instance.questions.Select(q => q.ID));
        // The question holders are filled after the game shows, and one more frame lets their
        // texts be written.
        Assert.True(Loop.RunUntil(() => items.QuestionsHolders != null, 10));
        Loop.Run(1);
        Quastion_SpaceShipShooting first = (Quastion_SpaceShipShooting)items.QuestionsHolders[0];
        Assert.Equal("2 + 2 = ?", first.Holder.GetComponent<Text>().text);
        // The right answer to the first question sits in answer 0, the one the ship is aimed at.
        Assert.Equal("4", items.AnswersHolders[0].Holder.GetComponent<TextMesh>().text);

        Send(trigger, "OnMouseDown"); // the ship, right under the answer 4, fires
        // Up to 100 frames for the shot to travel up and for the coin to appear.
        Assert.True(Loop.RunUntil(() => Exists("Coin(Clone)"), 100));
        Assert.True(first.EndQuastionRight);
        // The answer that was hit is hidden, while the other stays in play.
        Assert.False(items.AnswersHolders[0].gameObject.activeSelf);
        Assert.True(items.AnswersHolders[1].gameObject.activeSelf);
    }

    // ---- 76 cut the rope -----------------------------------------------------------------------

    /// <summary>The cut-the-rope scene (one tool: the monster under the hole, two ropes with answers), started.</summary>
    static GameObject CutTheRope()
    {
        Student(3);
        // The turn counter and the list of tool copies are statics, reset so this scene starts at
        // the first question.
        ItemsDB_CutTheRope.QuastionTurn = 0;
        ItemsDB_CutTheRope.prefs = null;
        GameObject coin = Prefab.Create("Coin");

        GameObject manager = Obj("Manager");
        GameObject game = Obj("Game", manager);
        game.SetActive(false);
        // The tool is both the container and the MainTool the game copies, once per question; the
        // copies end up in ItemsDB_CutTheRope.prefs.
        GameObject tool = Obj("Tool", game); // one copy of the tool per question
        ItemsDB_CutTheRope items = tool.AddComponent<ItemsDB_CutTheRope>();
        items.MainTool = tool;
        // The hole at (4, 0) is tagged "Question" and receives the coin; the monster at (0, -4) is
        // tagged "Player".
        RotateScript hole = At(Obj("Hole", tool, typeof(Collider2D)), 4, 0, "Question").AddComponent<RotateScript>();
        hole.Coin = coin;
        GameObject monster = At(Obj("Monster", tool, typeof(Collider2D), typeof(Animation)), 0, -4, "Player");
        Cart_CutTheRope cart = monster.AddComponent<Cart_CutTheRope>();
        cart.anim = monster.GetComponent<Animation>();
        cart.Holder = Obj("Label", monster, typeof(TextMesh), typeof(SpriteRenderer));
        Transform astro = At(Obj("Astro", tool), -4, 0).transform;
        // The monster's cart is the only question holder; the two answers hang from ropes at x -1
        // and x 1.
        items.QuestionsHolders = new Questions[] { cart };
        items.AnswersHolders = new Answers[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject rope = At(Obj("Rope" + i, tool), i == 0 ? -1 : 1, 0);
            GameObject go = Obj("Answer", rope, typeof(Collider2D), typeof(Rigidbody2D), typeof(Animation));
            AnswerDrop answer = go.AddComponent<AnswerDrop>();
            answer.cart = cart;
            answer.Hole = hole;
            answer.Astro = astro;
            answer.anim = go.GetComponent<Animation>();
            answer.Holder = Obj("Label", go, typeof(TextMesh));
            items.AnswersHolders[i] = answer;
        }
        manager.AddComponent<ManagerCutTheRope>();
        // The game object is returned so a test can check that the manager showed it.
        return game;
    }

    [Fact]
    public void Job76_CutTheRope_CuttingTheRightAnswerScores_TheEndReturnsToManagerTemplate()
    {
        GameObject game = CutTheRope();
        // prefs is set once the copies of the tool are made, one per question.
        Assert.True(Loop.RunUntil(() => ItemsDB_CutTheRope.prefs != null, 50));
        Assert.True(game.activeSelf);
        // Two turns, one per practice question: "2 + 2 = ?" and then "3 + 1 = ?", both answered by
        // 4.
        for (int turn = 0; turn < 2; turn++)
        {
            // Copy number turn is the tool shown for that turn.
            ItemsDB_CutTheRope shown = ItemsDB_CutTheRope.prefs[turn].GetComponent<ItemsDB_CutTheRope>();
            Assert.True(Loop.RunUntil(() => shown.QuestionsHolders[0].HolderText != null, 50));
            Assert.Equal(turn == 0 ? "2 + 2 = ?" : "3 + 1 = ?", shown.QuestionsHolders[0].HolderText);
            // The right answer is the rope whose AnswerNum matches the question's; Single fails
            // when no rope matches or more than one does.
            AnswerDrop right = shown.AnswersHolders.Cast<AnswerDrop>().Single(a => a.AnswerNum == shown.QuestionsHolders[0].AnswerNum);
            Assert.Equal("4", right.HolderText);

            right.Cut();
            Assert.True(Loop.RunUntil(() => Exists("Coin(Clone)"), 200));
            // Once the answer has been caught the cart reads closed.
            Assert.False(((Cart_CutTheRope)shown.QuestionsHolders[0]).open);
            // Removed so that on the next turn the wait sees a new coin and not this one.
            UnityEngine.Object.Destroy(GameObject.Find("Coin(Clone)"));
            // Only after the first turn: the counter must move to 1 before the second copy is
            // read.
            if (turn == 0) Assert.True(Loop.RunUntil(() => ItemsDB_CutTheRope.QuastionTurn == 1, 300));
        }
        // After the last question the game loads ManagerTemplate and puts the turn counter back to
        // 0 for the next play.
        Assert.True(Loop.RunUntil(() => ActiveScene == "ManagerTemplate", 300));
        Assert.Equal(0, ItemsDB_CutTheRope.QuastionTurn);
    }

    /// <summary>
    /// xUnit enforces Timeout only on async tests, hence the Task return and the awaited run below.
    /// </summary>
    [Fact(Timeout = 10000)]
    public async System.Threading.Tasks.Task Job76_CutTheRope_OneQuestion_ShowsIt()
    {
        // The skill has a single question: it is shown with its answer (no other answer to draw a decoy from).
        Server.Rows("QUESTIONS").RemoveAll(q => GameServer.Str((JsonObject)q["question"], "no") == "102");
        // Built after the removal, so the manager's request gets question 101 alone.
        CutTheRope();

        // The frames run off the test's thread, so a game stuck inside a frame fails the case (time-out) instead of hanging the run.
        Assert.True(await System.Threading.Tasks.Task.Run(() => Loop.RunUntil(() => ItemsDB_CutTheRope.prefs != null, 50)));
        // Single checks that exactly one copy of the tool was made for the one question.
        ItemsDB_CutTheRope items = ItemsDB_CutTheRope.prefs.Single().GetComponent<ItemsDB_CutTheRope>();
        Assert.Equal("2 + 2 = ?", items.QuestionsHolders[0].HolderText);
        // Contains, because the right answer's rope is not fixed.
        Assert.Contains("4", items.AnswersHolders.Select(a => a.HolderText));
    }

    // ---- 77 space runner -----------------------------------------------------------------------

    [Fact]
    public void Job77_SpaceRunner_SpawnsAsteroids_CollectsCoins_EndsOnAHit()
    {
        // Starting from 10, one star brings the shown count to "11".
        InformationSubscriber.CoinsCount = 10;
        GameObject asteroid = Prefab.Create("Asteroid");
        asteroid.tag = "Asteroid";
        asteroid.AddComponent<Rigidbody2D>();
        asteroid.AddComponent<Collider2D>();
        // The asteroid template is tagged "Asteroid" and given a body, a collider and a speed of 4
        // for its copies.
        asteroid.AddComponent<Asteroid_Script>().speed = 4;
        GameObject star = Prefab.Create("Star");
        star.AddComponent<Rigidbody2D>();
        star.AddComponent<Collider2D>();
        star.AddComponent<CollectableCoins>().PrefabAnimation = Prefab.Create("Sparkle");
        GameObject dashboard = Prefab.Create("Dashboard");

        UIController ui = Obj("Canvas").AddComponent<UIController>();
        ui.coinsCount = Label(ui.gameObject, "Coins");
        GameObject values = Obj("Values");
        SharedValues_Script shared = values.AddComponent<SharedValues_Script>();
        shared.distanceTxt = Label(values, "Distance");
        shared.Dashbord = dashboard;
        values.AddComponent<GameTimeScript>().timeText = Label(values, "Time");
        // Spawning at (0, 0); the star's start wait of 0.1 against the asteroid's 1 lets the star
        // come first, as the first wait below expects.
        GameController_Script controller = Obj("GameController", null, typeof(AudioSource)).AddComponent<GameController_Script>();
        controller.spawnValues = new Vector2(0, 0);
        controller.upgradeCoolDown = 100;
        controller.asteroid = new Asteroid { asteroidBigObj = asteroid, Count = 1, StartWait = 1, SpawnWait = 0.5f, WaveWait = 0.5f };
        controller.fallingStar = new FallingStar { fallingStarObj = new[] { star }, Count = 1, StartWait = 0.1f, SpawnWait = 1, WaveWait = 10 };
        // The ship starts at the boundary's yMin, -3.44, and may rise to 0, straight under the
        // spawn point at x 0.
        GameObject ship = At(Obj("Ship", null, typeof(Rigidbody2D), typeof(Collider2D), typeof(SpriteRenderer), typeof(AudioSource)), 0, -3.44f, "Player");
        Player_Script player = ship.AddComponent<Player_Script>();
        player.speed = 5;
        player.boundary = new Boundary { xMin = -3, xMax = 3, yMin = -3.44f, yMax = 0 };
        player.Explosion = Prefab.Create("Explosion");
        player.HideController = Obj("Stick");
        player.HideFireButton = Obj("Fire");
        // Three life images, one per life; all are hidden once the game is over.
        player.livesImages = Enumerable.Range(0, 3).Select(i => Img(ui.gameObject, "Life" + i)).ToArray();

        Assert.True(Loop.RunUntil(() => Exists("Star(Clone)"), 50));
        // Held until the star is collected, then released so the ship stops.
        Input.PressKey(KeyCode.UpArrow); // fly up to the star
        Assert.True(Loop.RunUntil(() => SharedValues_Script.coins == 1, 100));
        Input.ReleaseKey(KeyCode.UpArrow);
        Assert.Equal("11", ui.coinsCount.text);
        Assert.False(Exists("Star(Clone)"));

        // The first asteroid hit takes one life; the game then ends on a hit and shows the
        // dashboard.
        Assert.True(Loop.RunUntil(() => SharedValues_Script.lives == 2, 100));
        Assert.True(Exists("Asteroid(Clone)"));
        Assert.True(Loop.RunUntil(() => Exists("Dashboard(Clone)"), 1000));
        Assert.True(SharedValues_Script.gameover);
        // Unity's bool conversion reads a destroyed object as false, so this checks that the ship
        // was destroyed.
        Assert.False(ship);
        Assert.All(player.livesImages, life => Assert.False(life.gameObject.activeSelf));
        // The ship flew for some time, so the distance text moved off "0".
        Assert.NotEqual("0", shared.distanceTxt.text);
    }

    // ---- 78 game result screen -----------------------------------------------------------------

    [Fact]
    public void Job78_GameResult_SavesScoreAndCoins_ThenReturnsToManagerTemplateMobile()
    {
        Student(2);
        // Credentials kept in PlayerPrefs so the result screen can log in again without asking.
        InformationSubscriber.CoinsCount = 123;
        PlayerPrefs.SetString("username", "sstudent");
        PlayerPrefs.SetString("password", "student123");
        // The finished game's results as statics: 50 distance, 3 coins and 0 gems, read by the
        // result screen.
        SharedValues_Script.coins = 3;
        SharedValues_Script.Gemz = 0;
        SharedValues_Script.destince = 50;
        SharedValues_Script.time = "30";
        // Run as on a phone, so the screen returns to ManagerTemplateMobile at the end.
        Phone();
        GameObject logoutPrefab = Prefab.Create("LogoutAnimation");
        logoutPrefab.AddComponent<Animator>();
        logoutPrefab.AddComponent<BlackHoleManager>().DontDestoyrOnLoadObject = logoutPrefab;
        // The row count before the game, so a new score row is detected by count alone.
        int scores = Server.Rows("INTERACTIVITY_SCORE").Count;

        DashboarGame result = null;
        // The builder runs each time this scene is loaded, so result always points at the latest
        // panel.
        Loop.RegisterScene("SpaaceRunnerGame", () =>
        {
            UIController ui = Obj("Canvas").AddComponent<UIController>();
            ui.coinsCount = Label(ui.gameObject, "Coins");
            GameObject panel = Obj("Panel", Obj("Dashboard"));
            // Inactive while its labels are assigned, so the result component's start-up code runs
            // only once everything it writes into exists.
            panel.SetActive(false);
            result = panel.AddComponent<DashboarGame>();
            // Must equal the scene name; it is saved as INTERACTIVITY_NAME.
            result.nameGame = "SpaaceRunnerGame";
            result.Coins = Label(panel, "Coins");
            result.Gemz = Label(panel, "Gems");
            result.Destince = Label(panel, "Distance");
            result.Score = Label(panel, "Score");
            result.HighScore = Label(panel, "HighScore");
            result.timer = Label(panel, "Timer");
            panel.SetActive(true);
        });
        SceneManager.LoadScene("SpaaceRunnerGame");

        Assert.True(Loop.RunUntil(() => Server.Rows("INTERACTIVITY_SCORE").Count == scores + 1, 50));
        JsonObject saved = Server.Rows("INTERACTIVITY_SCORE").Last();
        Assert.Equal("SpaaceRunnerGame", GameServer.Str(saved, "INTERACTIVITY_NAME"));
        Assert.Equal(1002, GameServer.Int(saved, "STUDENT_ID"));
        Assert.Equal(3, GameServer.Int(saved, "COINS"));
        Assert.Equal(180, GameServer.Int(saved, "HIGHEST_SCORE")); // 50 distance * 3 + 3 coins * 10
        Assert.Equal("00:00:30", GameServer.Str(saved, "TIMER"));
        Assert.Equal("Highest Score 180", result.HighScore.text);   // above the best so far, 150
        // The subscriber's coins on the server stay at the 123 the app held.
        Assert.Equal(123, Field("SUBSCRIBERS", "ID", 1002, "COINS"));
        Assert.True(Loop.RunUntil(() => PlayerPrefs.GetInt("Diamonds") == 4, 20)); // the silent re-login

        result.logoutGameAnimation(logoutPrefab);
        // One frame for the logout animation's copy to appear and the dashboard to go.
        Loop.Run(1);
        Assert.False(Exists("Dashboard"));
        Assert.Equal("OutSpaceLogoAnim", GameObject.Find("LogoutAnimation(Clone)").GetComponent<Animator>().StateName);
        BlackHoleManager.instance.GoToInterActivity(); // the animation's event
        Assert.True(Loop.RunUntil(() => ActiveScene == "ManagerTemplateMobile", 5));

        // A game ended before any distance: the distance shows 0 and the coins alone are the score.
        SharedValues_Script.destince = 0;
        // The same registered builder runs again and makes a new panel, which result now refers
        // to.
        SceneManager.LoadScene("SpaaceRunnerGame");
        Assert.True(Loop.RunUntil(() => Server.Rows("INTERACTIVITY_SCORE").Count == scores + 2, 50));
        Assert.Equal("0", result.Destince.text);
        // With 0 distance only the coins count: 0 * 3 + 3 * 10 = 30.
        Assert.Equal(30, GameServer.Int(Server.Rows("INTERACTIVITY_SCORE").Last(), "HIGHEST_SCORE"));
    }

    // ---- 79 the small test scenes --------------------------------------------------------------

    static T Cell<T>(string name, GameObject parent) where T : QACell
    {
        // Each cell gets a RectTransform and an Image before the QACell subclass is added.
        GameObject go = Obj(name, parent, typeof(RectTransform), typeof(Image));
        return go.AddComponent<T>();
    }

    /// <summary>
    /// The text lives one level down, in a child named after it plus "Box", such as DescBox/Desc.
    /// </summary>
    static Text CellText(GameObject cell, string name) => Obj(name, Obj(name + "Box", cell), typeof(Text)).GetComponent<Text>();

    [Fact]
    public void Job79_BillTest_FillsTheBillFromItsInspectorLists()
    {
        InformationSubscriber.SUBJECT_ID = 3;
        GameObject bill = Obj("Bill"), answers = Obj("Answers");
        BillController controller = Obj("Controller").AddComponent<BillController>();
        // The items from the test component take the place of the server's question.
        controller.enabled = false; // its Start builds from a served question; the test scene feeds it instead
        // The two templates are assigned inside the array, so one loop gives both of them an image
        // and two texts.
        foreach (BillCell cell in new BillCell[] { controller.QuestionCellTemp = Cell<BillQCell>("Row", bill), controller.AnswerCellTemp = Cell<BillACell>("Total", answers) })
        {
            cell.img = Obj("Img", Obj("ImgBox", cell.gameObject), typeof(Image)).GetComponent<Image>();
            cell.desc = CellText(cell.gameObject, "Desc");
            cell.price = CellText(cell.gameObject, "Price");
        }
        BillTest test = Obj("Test").AddComponent<BillTest>();
        test.BC = controller;
        test.QCell = new[] { new BillItemObject { desc = "Pen", price = "2" }, new BillItemObject { desc = "Book", price = "5" } };
        // Answer 7 is the correct total (isCorrect 1) for 2 + 5; answer 6 is wrong.
        test.ACells = new[] { new BillItemObject { price = "7", isCorrect = 1 }, new BillItemObject { price = "6" } };
        Loop.Run(1);

        Assert.Equal(3, bill.transform.childCount); // the template and a row per item
        // Child 0 is the template, so child 2 is the second row, the book.
        Assert.Equal("Book", bill.transform.GetChild(2).GetComponent<BillQCell>().desc.text);
        // QACell.Cells holds the answer cells in creation order, so the correct answer comes
        // first.
        Assert.Equal(new[] { true, false }, QACell.Cells.Select(c => c.isTrue));
        Assert.Equal("7", ((BillCell)QACell.Cells[0]).price.text);
        // Assert.Same: the controller keeps the very array it was given, not a copy.
        Assert.Same(test.ACells, CorrectBillController.Answers);
    }

    [Fact]
    public void Job79_EquivelantMoneyTest_ShowsTheCoinsOfEachCell()
    {
        EquivelantMoneyController controller = Obj("Controller").AddComponent<EquivelantMoneyController>();
        controller.enabled = false; // as in the bill test scene
        GameObject answers = Obj("Answers");
        foreach (EquivelantMoneyCell cell in new[] { controller.QuestionCellTemp = Cell<EquivelantMoneyCell>("Amount", Obj("Top")), controller.AnswerCellTemp = Cell<EquivelantMoneyCell>("Choice", answers) })
            cell.img = Img(cell.gameObject, "Coin");
        // Builds an answer from coin names, each turned into a media address with a ".png" ending.
        Func<int, string[], MonyCoinAnswer> money = (correct, coins) => new MonyCoinAnswer
        {
            isCorrect = correct,
            coins = coins.Select(c => new MonyCoinObject { url = AppConstantServices.LOAD_MEDIA_URL_Image + c + ".png" }).ToArray()
        };
        EquivelantMoneyTest test = Obj("Test").AddComponent<EquivelantMoneyTest>();
        test.EMC = controller;
        test.QCell = money(0, new[] { "dollar" });
        // The correct choice is two coins; the wrong one is a single coin.
        test.ACells = new[] { money(1, new[] { "half", "half" }), money(0, new[] { "quarter" }) };
        // Three frames, giving the coin pictures time to download.
        Loop.Run(3);

        Assert.Equal(2, controller.QuestionCellTemp.transform.childCount); // the hidden template coin and one coin
        // The template plus one cell per choice.
        Assert.Equal(3, answers.transform.childCount);
        // The first choice holds its hidden template coin and its two coins.
        Assert.Equal(3, answers.transform.GetChild(1).childCount);
        Assert.Equal(new[] { true, false }, QACell.Cells.Select(c => c.isTrue));
        Assert.NotNull(answers.transform.GetChild(1).GetChild(2).GetComponent<Image>().sprite); // downloaded
        Assert.Same(test.ACells, CorrectEquivelantMoneyController.Answers);
    }

    [Fact]
    public void Job79_ImportSprite_SlicesTheDownloadedPicture()
    {
        ImportSprite import = Obj("Importer").AddComponent<ImportSprite>();
        import.img = Img(null, "Picture");

        // The sprite is set only after the picture has downloaded.
        Assert.True(Loop.RunUntil(() => import.img.sprite != null, 20));
        Texture2D texture = import.img.sprite.texture;
        // Unity orders a sprite border as left, bottom, right, top: the left and right borders are
        // each 35% of the width, with none at the top or bottom.
        Assert.Equal(new Vector4(texture.width * 0.35f, 0, texture.width * 0.35f, 0), import.img.sprite.border);
    }

    [Fact]
    public void Job79_Test2_ColoursTilesUnderTheHeldMouse_AFreshPressClearsOne()
    {
        Obj("EventSystem", null, typeof(EventSystem));
        GameObject canvas = Obj("Canvas", null, typeof(Canvas), typeof(GraphicRaycaster));
        Image[] tiles = new Image[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject tile = Obj("Tile" + i, canvas);
            RectTransform rect = tile.AddComponent<RectTransform>();
            rect.sizeDelta = new Vector2(50, 50);
            // Tiles at x 100 and x 200, y 100; the mouse is pointed exactly at these positions,
            // which lie inside each tile's rect.
            rect.position = new Vector3(100 + 100 * i, 100, 0);
            tiles[i] = tile.AddComponent<Image>();
        }
        // Added after the tiles exist, with one frame for it to start.
        canvas.AddComponent<Test2>();
        Loop.Run(1);

        // Mouse button 0 pressed over the first tile, then moved with the button held to the
        // second.
        Input.SetMouse(new Vector3(100, 100, 0), 0, true);
        Loop.Run(1);
        Input.SetMouse(new Vector3(200, 100, 0));
        Loop.Run(1);
        Input.ReleaseMouse();
        Loop.Run(1);
        // Both tiles under the held mouse turned blue.
        Assert.All(tiles, t => Assert.Equal(Color.blue, t.color));

        Input.SetMouse(new Vector3(100, 100, 0), 0, true);
        Loop.Run(1);
        // A fresh press on a blue tile turns it back to white, and the other tile keeps its
        // colour.
        Assert.Equal(Color.white, tiles[0].color);
        Assert.Equal(Color.blue, tiles[1].color);
    }

    [Fact]
    public void Job79_ScreenShoot_SpaceSavesAScreenshot()
    {
        // A static used in the file name: Screenshot_tool.png.
        ScreenShoot.ImagName = "tool";
        Obj("Camera").AddComponent<ScreenShoot>();
        Loop.Run(1);

        Input.PressKey(KeyCode.Space);
        Loop.Run(1);
        // The file is written under persistentDataPath in the Tools_Screenshots folder.
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Assets/Textures/Tools_Screenshots/Screenshot_tool.png")));
    }

    [Fact]
    public void Job79_MicrophoneExample_WiresItsButtons()
    {
        GameObject canvas = Obj("Canvas");
        // The four buttons and the log text the example looks up by name.
        foreach (string name in new[] { "Button_StartRecord", "Button_StopRecord", "Button_PlayAudio", "Button_Init" })
            Obj(name, canvas, typeof(RectTransform), typeof(Image), typeof(Button));
        Obj("Text_Log", canvas, typeof(RectTransform), typeof(Text));
        bool failed = false;
        // Any logged line holding "Exception" marks the run as failed, since the example can log
        // errors without throwing.
        Action<string> log = line => failed |= line.Contains("Exception");
        // Unsubscribed in finally so that a failed click does not leave the handler attached for
        // later tests.
        Loop.Logged += log;
        try
        {
            Obj("Recorder", null, typeof(AudioSource)).AddComponent<Example>();
            Loop.Run(1);
            foreach (Button button in canvas.GetComponentsInChildren<Button>())
                Assert.True(UnityStandIn.Pointer.Click(button.gameObject));
        }
        finally { Loop.Logged -= log; }
        Assert.False(failed);
    }

    // ---- rules the games rest on ---------------------------------------------------------------

    [Fact]
    public void TouchObject_TwistTurnsCounterClockwisePositive_AcrossTheHalfTurn_SameForEveryObject()
    {
        // Two objects, to show that every TouchObject turns by the same amount.
        TouchObject a = Obj("A").AddComponent<TouchObject>(), b = Obj("B").AddComponent<TouchObject>();
        Vector2 centre = new Vector2(500, 500);
        // The point at deg degrees on a circle of radius 100 around the centre.
        Func<float, Vector2> onCircle = deg => centre + 100 * new Vector2(Mathf.Cos(deg * Mathf.Deg2Rad), Mathf.Sin(deg * Mathf.Deg2Rad));
        Loop.Run(1);

        // Finger 1 starts at 170 degrees while finger 0 holds the centre.
        Input.SetTouches(new Touch(0, centre, TouchPhase.Began), new Touch(1, onCircle(170), TouchPhase.Began));
        Loop.Run(1);
        // -170 is 190 degrees, so the pair turned 20 degrees counter-clockwise across the ±180
        // boundary, not 340 the other way.
        Input.SetTouches(new Touch(0, centre, TouchPhase.Stationary), new Touch(1, onCircle(-170), TouchPhase.Moved));
        Loop.Run(1);

        // Checked to 2 decimal places; both objects read 20.
        Assert.Equal(20, a.transform.eulerAngles.z, 2);
        Assert.Equal(20, b.transform.eulerAngles.z, 2);
        Loop.Run(1); // fingers still: no further turn
        Assert.Equal(20, a.transform.eulerAngles.z, 2);

        Input.SetTouches(new Touch(0, centre, TouchPhase.Stationary), new Touch(1, onCircle(150), TouchPhase.Moved));
        Loop.Run(1);
        // From 190 to 150 degrees is -40, and 20 - 40 = -20, which eulerAngles reports as 340.
        Assert.Equal(340, a.transform.eulerAngles.z, 2); // clockwise back through the half turn: -40
    }

    [Fact]
    public void ActivtyInput_WithoutTouches_TheMouseDragsAPersonAndDropsItBack()
    {
        // The person starts at (1, 1) with a BoxCollider 1 wide.
        GameObject go = At(Obj("Person", null, typeof(BoxCollider)), 1, 1);
        Person person = go.AddComponent<Person>();
        person.cam = Obj("Camera").AddComponent<Camera>();
        Loop.Run(1);
        // The click that starts the drag.
        Send(person, "OnMouseDown");

        Input.SetMouse(new Vector3(1, 1, 0), 0, true);
        Loop.Run(1);
        // While it is dragged the collider is half as wide.
        Assert.Equal(0.5f, go.GetComponent<BoxCollider>().size.x);
        Input.SetMouse(new Vector3(4, 5, 0));
        Loop.Run(1);
        // With no touches, the held mouse moves the person to (4, 5).
        Assert.Equal(new Vector3(4, 5, 0), go.transform.position);
        Input.ReleaseMouse();
        Loop.Run(1);
        // When released, the person goes back to where it started and its collider returns to full
        // size.
        Assert.Equal(new Vector3(1, 1, 0), go.transform.position);
        Assert.Equal(1f, go.GetComponent<BoxCollider>().size.x);
        Assert.False(person.drag);
    }
}

/// <summary>Job 74: the practice page offers a game (the page from QuestionPageBuilder, in practice).</summary>
public class PracticeGameTests : QuestionPageTest
{
    /// <summary>
    /// Sets up the practice page so that the check state sees the fifth right answer, and returns
    /// the game offer it shows.
    /// </summary>
    PopUpGame OfferGame()
    {
        // A game is offered after 5 right answers; the offer's text gives that count.
        AppSettings.Data_Settings["CALL_ACTIVITY"] = "5";
        AppSettings.Data_Settings["IS_ANSWER_CORRECT"] = "1";
        InformationSubscriber.Language = Language.English;
        InformationSubscriber.id = 1002;
        InformationSubscriber.PRACTICE_MODE = 0;
        InformationSubscriber.AssignmentId = 0;
        InformationSubscriber.IsB2C = false;
        // The offer's template; LanguageChanger fills its two labels from the English texts.
        GameObject popup = Asset("PopUpGame", typeof(LanguageChanger), typeof(PopUpGame));
        LanguageChanger texts = popup.GetComponent<LanguageChanger>();
        texts.texts = new[] { Label(popup, "Title"), Label(popup, "Solved") };
        texts.arabicText = new string[2];
        // Only the title has a fixed text; the Solved label is written by the page with the count.
        texts.englishText = new[] { "Well done!", string.Empty };
        GameObject page = Page.gameObject;
        CheckPracticeTypeState check = page.AddComponent<CheckPracticeTypeState>();
        page.AddComponent<ShowGameState>().gameSelectionPrefab = popup;
        // The check state, the state that shows the game and the state that fetches the next
        // question all sit on the page.
        page.AddComponent<GetPracticeQuestionState>();
        Page.loadingGame = Add<Image>(Canvas, "GameProgress");
        Page.practiceType = QuestionPageManager.PracticeType.Practice;
        Page.questionTillGame = 5;
        // Equal to questionTillGame, so the check decides to show the game.
        Page.mActivityTriggers = 5; // the fifth right answer has just been logged

        Page.ChangeState(check);
        Loop.Run(1);
        GameObject shown = GameObject.Find("PopUpGame(Clone)");
        Assert.NotNull(shown);
        Assert.Equal("You have solved 5 correct questions.", shown.transform.Find("Solved").GetComponent<Text>().text);
        // Showing the offer resets the answer counter and the progress bar to zero.
        Assert.Equal(0, Page.mActivityTriggers);
        Assert.Equal(0f, Page.loadingGame.fillAmount);
        return shown.GetComponent<PopUpGame>();
    }

    [Fact]
    public void Job74_PracticeOffersAGameAfterCallActivityAnswers_AndOpensItsScene()
    {
        Phone();
        // The black hole animation that carries the player into the game scene.
        GameObject blackHole = UnityStandIn.Prefab.Create("BlackHole");
        blackHole.AddComponent<Animator>();
        blackHole.AddComponent<BlackHoleManager>().DontDestoyrOnLoadObject = blackHole;
        PopUpGame popup = OfferGame();

        // The space shooter's button.
        popup.NameActivty("SpaceShooting");
        // The animation plays; the scene changes only at the animation's event, called by hand
        // below.
        popup.LoadByAnimation(blackHole);
        // The chosen game's scene name is kept in a static for the animation's event.
        Assert.Equal("SpaceShooting", InformationSubscriber.NAME_SCENE_INTERACTIVITY);
        BlackHoleManager.instance.GoToInterActivity(); // the animation's event
        // On a phone only the page scenes get "Mobile" (job 78's return); a game keeps the name its button gives.
        Assert.True(Loop.RunUntil(() => ActiveScene == "SpaceShooting", 5));
    }

    [Fact]
    public void Job74_BackButton_ClosesTheOffer_AndThePracticeGoesOn()
    {
        PopUpGame popup = OfferGame();

        // Closing the offer returns the page to fetching questions.
        popup.BackButton();
        Assert.True(Loop.RunUntil(() => Page.mQuestionData != null && Page.mQuestionData.question != null, 20));
        // The next practice question shown is 101, the skill's first.
        Assert.Equal("101", Page.mQuestionData.question.no);
        // The offer's copy is destroyed.
        Assert.Null(GameObject.Find("PopUpGame(Clone)"));
    }
}
