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

/// <summary>
/// The building blocks every test uses to make the objects a scene would hold (only the fields
/// the job's code reads), the settings and scenes the app expects, and the question page's parts.
/// </summary>
public abstract partial class GameTest
{
    // ---- objects

    /// <summary>A plain object (a world object of the games), under parent, with the components.</summary>
    protected static GameObject Obj(string name, GameObject parent = null, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>A UI object (RectTransform) under parent, with the components.</summary>
    protected static GameObject Ui(string name, GameObject parent = null, params Type[] components)
    {
        GameObject go = Obj(name, parent, typeof(RectTransform));
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>An inactive UI object: its components wake when it is switched on, with their fields set.</summary>
    protected static GameObject Hidden(string name, GameObject parent = null, params Type[] components)
    {
        GameObject go = Ui(name, parent);
        go.SetActive(false);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    protected static T Add<T>(GameObject parent, string name = null) where T : Component
    {
        return Ui(name ?? typeof(T).Name, parent).AddComponent<T>();
    }

    protected static Text Label(GameObject parent, string name = "Text", string text = null)
    {
        Text label = Add<Text>(parent, name);
        if (text != null) label.text = text;
        return label;
    }

    protected static Image Img(GameObject parent, string name = "Image") { return Add<Image>(parent, name); }

    protected static InputField TextInput(string text, GameObject parent = null)
    {
        InputField field = Add<InputField>(parent, "Input");
        field.text = text;
        return field;
    }

    /// <summary>A prefab (an asset: not in the scene, copied by Instantiate) with a RectTransform and the components.</summary>
    protected static GameObject Asset(string name, params Type[] components)
    {
        GameObject prefab = Prefab.Create(name);
        prefab.AddComponent<RectTransform>();
        foreach (Type t in components) prefab.AddComponent(t);
        return prefab;
    }

    protected static Sprite Spr(string name)
    {
        Sprite sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
        sprite.name = name;
        return sprite;
    }

    protected static Sprite[] Sprs(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => Spr(name + i)).ToArray();
    }

    /// <summary>The four answer-button looks of a question prefab.</summary>
    protected static SpriteButton Buttons()
    {
        return new SpriteButton { SpriteIdel = Spr("idle"), SpriteSelect = Spr("select"), SpriteCorrect = Spr("correct"), SpriteWrong = Spr("wrong") };
    }

    protected static IEnumerable<Transform> Children(GameObject go)
    {
        return Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i));
    }

    protected static IEnumerable<Transform> Children(Component c) { return Children(c.gameObject); }

    protected static T[] Children<T>(GameObject list) where T : Component
    {
        return Children(list).Select(t => t.GetComponent<T>()).ToArray();
    }

    /// <summary>A UI slot at x on the page's row (question slots, sliding panels).</summary>
    protected static RectTransform Slot(string name, GameObject parent, float x)
    {
        RectTransform slot = (RectTransform)Ui(name, parent).transform;
        slot.anchoredPosition = new Vector2(x, 0);
        return slot;
    }

    /// <summary>Places a UI object on screen (as a layout would) so pointer drops find it.</summary>
    protected static void Place(GameObject go, float x, float y, float size = 100)
    {
        RectTransform rect = (RectTransform)go.transform;
        rect.sizeDelta = new Vector2(size, size);
        rect.position = new Vector3(x, y, 0);
    }

    /// <summary>The star (achievement) cell of the student's and the parent's pages.</summary>
    protected static GameObject StarCell()
    {
        GameObject prefab = Asset("StarCell");
        AchievmentCell cell = prefab.AddComponent<AchievmentCell>();
        cell.icon = Img(prefab, "Icon");
        cell.starName = Label(prefab, "Name");
        cell.starDescription = Label(prefab, "Description");
        cell.progressBar = Img(prefab, "Progress");
        cell.stars = new[] { Img(prefab, "Star1"), Img(prefab, "Star2"), Img(prefab, "Star3") };
        cell.starOn = Spr("on");
        cell.starOff = Spr("off");
        return prefab;
    }

    /// <summary>The notification cell of the student's and the parent's notification lists.</summary>
    protected static GameObject NotificationCell()
    {
        GameObject prefab = Asset("NotificationCell", typeof(Image));
        NotificationCell cell = prefab.AddComponent<NotificationCell>();
        cell.dateTxt = Label(prefab, "Date");
        cell.nameNotification = Label(prefab, "Message");
        return prefab;
    }

    // ---- the app's settings, scenes and server rows

    /// <summary>The settings as the boot scene leaves them (the server's APP_SETTINGS).</summary>
    protected static void LoadSettings()
    {
        foreach (var row in Server.Rows("APP_SETTINGS"))
            AppSettings.Data_Settings[GameServer.Str(row, "APP_KEY")] = GameServer.Str(row, "KEY_VALUE");
    }

    protected static string ActiveScene { get { return SceneManager.GetActiveScene().name; } }

    /// <summary>The Loading scenes: LoadingScreen opens LoadingScreen.NamePlanet.</summary>
    protected static void LoadingScenes()
    {
        Loop.RegisterScene("Loading", () => new GameObject("Loading").AddComponent<LoadingScreen>());
        Loop.RegisterScene("LoadingQuestion", () => new GameObject("Loading").AddComponent<LoadingScreen>());
    }

    /// <summary>A phone's screen: a 4.6 in diagonal.</summary>
    protected static void Phone()
    {
        Screen.width = 1280;
        Screen.height = 720;
        Screen.dpi = 320;
    }

    /// <summary>A whole-number field of the first server row whose key equals value.</summary>
    protected static int Field(string table, string key, object value, string field)
    {
        return GameServer.Int(Row(table, key, value.ToString()), field);
    }

    // ---- the question page's parts

    /// <summary>The question page's canvas with the event system, the answer tabs and the click-type helper.</summary>
    protected static GameObject QuestionCanvas(out SwitchTabAnswer tabs)
    {
        GameObject canvas = Ui("Canvas", null, typeof(Canvas), typeof(GraphicRaycaster));
        new GameObject("EventSystem", typeof(EventSystem));
        // Unity fills serialized lists before Awake; here they are set on the inactive object.
        GameObject go = new GameObject("SwitchTab");
        go.SetActive(false);
        tabs = go.AddComponent<SwitchTabAnswer>();
        tabs.CorrectButton = new List<GameObject>();
        tabs.WrongButton = new List<GameObject>();
        go.SetActive(true);
        Ui("ShowClickType", canvas, typeof(ShowClickType));
        return canvas;
    }

    /// <summary>The QuestionTypeController; setManager puts the family's type manager on it.</summary>
    protected static QuestionTypeController TypeController(GameObject questionParent, GameObject correctParent, Action<QuestionTypeController, GameObject> setManager)
    {
        GameObject go = new GameObject("QuestionTypeController");
        go.SetActive(false);
        QuestionTypeController qtc = go.AddComponent<QuestionTypeController>();
        qtc.questionParent = questionParent;
        qtc.correctQuestionParent = correctParent;
        setManager(qtc, go);
        go.SetActive(true);
        return qtc;
    }

    /// <summary>A click answer: Image, Button, AudioSource; text, frame, picture and sound holders.</summary>
    protected static GameObject ClickAnswer()
    {
        GameObject answer = Asset("Answer", typeof(Image), typeof(Button), typeof(AudioSource));
        Label(answer);
        Ui("Frame", answer);
        Ui("Image", Hidden("Images", answer), typeof(Image));
        Ui("Clip", Hidden("Audio", answer), typeof(Image), typeof(AudioSource));
        return answer;
    }

    /// <summary>The short-click question (Q1): question text, answers, freeze picture, multi-answer box.</summary>
    protected static GameObject ShortClick(GameObject answer, SpriteButton sprites)
    {
        GameObject question = Asset("ShortClick");
        var click = question.AddComponent<ShortClickObjectController>();
        click.question = Label(question);
        click.answerParent = Ui("Answers", question, typeof(RandomAnswer));
        click.answerPrefab = answer.GetComponent<Button>();
        click.FreezeParnt = Ui("Freeze", question);
        click.freezeExtentionIamge = Hidden("FreezeImage", question);
        Ui("Picture", click.freezeExtentionIamge, typeof(Image));
        click.MultiAnswerBox = Ui("MultiAnswer", question);
        click.spriteButton = sprites;
        return question;
    }

    /// <summary>The correct view of the click types: the right answers on a grid.</summary>
    protected static GameObject ClickCorrect(GameObject answer, SpriteButton sprites)
    {
        GameObject correct = Asset("ClickCorrect", typeof(GraphicRaycaster));
        var view = correct.AddComponent<ShortClickCorrectAnswer>();
        view.answerParent = Ui("Answers", correct, typeof(GridLayoutGroup));
        view.answerPrefab = answer.GetComponent<Button>();
        view.spriteButton = sprites;
        return correct;
    }

    /// <summary>The Arabic audio container, off: the read-aloud buttons go under it, then it is switched on.</summary>
    protected static GameObject ArabicAudio(GameObject parent)
    {
        GameObject audio = Hidden("AudioContainer", parent, typeof(Image));
        AudioContainer container = audio.AddComponent<AudioContainer>();
        container.isArabic = true;
        container.title = Label(audio, "Title");
        return audio;
    }

    /// <summary>The spinner the question and story pages show while they load.</summary>
    protected static void Spinner()
    {
        LoadingIndicator loading = new GameObject("Loading").AddComponent<LoadingIndicator>();
        loading.loadingPanel = Ui("Spinner", loading.gameObject);
        loading.audioLoadingPrefab = Asset("AudioSpinner");
    }

    /// <summary>
    /// The question page scene's common part (ManagerTemplate and its variants, the story page): the
    /// canvas with the answer tabs, timer, background and status bar; the question slots (new, centre,
    /// old, the moving holders, the container, the correct-answer slot in its hidden panel); the
    /// QuestionTypeController with the short-click family; and, on the page manager's object, the
    /// states that prepare, show and check a question, the check button wired to the check, and the
    /// no-question state.
    /// </summary>
    protected sealed class QuestionScene
    {
        public readonly GameObject Canvas, Container, Panel, CorrectSlot, NoQuestionPopup;
        public readonly RectTransform Center;
        public readonly QuestionTypeController Qtc;
        public readonly UIController Hud;
        public readonly StatusBarController Status;
        public readonly ChangeBackGrounPlanet Background;
        public readonly AudioClip[] Clips = { AudioClip.Create("right", 800, 1, 8000, false), AudioClip.Create("wrong", 800, 1, 8000, false) };
        readonly QuestionPageManager page;

        /// <param name="question">Adds to the short-click prefab what the scene's copy holds besides.</param>
        public QuestionScene(QuestionPageManager page, Action<GameObject> question = null)
        {
            this.page = page;
            Canvas = QuestionCanvas(out _);
            new GameObject("Timer", typeof(TimerQuestion));
            Background = Ui("Background", Canvas, typeof(Image)).AddComponent<ChangeBackGrounPlanet>();
            Background.BackGround = Background.GetComponent<Image>();
            Background.sprites = new List<Sprite> { Spr("arabic"), Spr("arabic math"), Spr("math") };
            GameObject bar = Ui("StatusBar", Canvas);
            Hud = bar.AddComponent<UIController>();
            Hud.coinsCount = Label(bar);
            Hud.diamondsCount = Label(bar);
            Status = bar.AddComponent<StatusBarController>();
            Status.statusBar = Hidden("Bar", bar);

            RectTransform newSlot = Slot("New", Canvas, 1000), old = Slot("Old", Canvas, -1000);
            Center = Slot("Center", Canvas, 0);
            Container = Ui("Question", Canvas);
            Panel = Hidden("CorrectPanel", Canvas); // the correct answer shows only in the review
            ((RectTransform)Panel.transform).anchoredPosition = new Vector2(-2000, 0);
            CorrectSlot = Ui("CorrectAnswer", Panel);
            GameObject answer = ClickAnswer(), shortClick = ShortClick(answer, Buttons()), correct = ClickCorrect(answer, Buttons());
            question?.Invoke(shortClick);
            Qtc = TypeController(newSlot.gameObject, CorrectSlot, (qtc, go) =>
            {
                qtc.clickTypeManager = go.AddComponent<ClickTypeManager>();
                qtc.clickTypeManager.prefabTemplate = new[] { shortClick };
                qtc.clickTypeManager.CorrectTemplate = new[] { correct };
            });

            GameObject states = page.gameObject;
            page.mCheckAnswerButt = Ui("Check", Canvas, typeof(Image), typeof(Button)).GetComponent<Button>();
            states.AddComponent<AudioSource>();
            states.AddComponent<FileUploader>();
            var prepare = states.AddComponent<PrepareQuestionPageState>();
            prepare.questionTypeController = Qtc;
            prepare.oldPosition = old;
            prepare.ParentCorrectQuestion = CorrectSlot.transform;
            var showing = states.AddComponent<ShowingQuestionState>();
            showing.newPosition = newSlot; showing.centerPosition = Center; showing.oldPosition = old;
            showing.newPositionMovable = Slot("NewMovable", Canvas, 1000);
            showing.centerPositionMovable = Slot("CenterMovable", Canvas, 0);
            showing.ParentQuestion = Container.transform;
            showing.blocker = Ui("Blocker", Canvas);
            // The check button runs the solve state's check (wired in the scene).
            page.mCheckAnswerButt.onClick.AddListener(states.AddComponent<SolveQuestionState>().CheckAnswer);
            NoQuestionPopup = Asset("NoQuestionPopup");
            states.AddComponent<NoQuestionState>().noQuesitonPopup = NoQuestionPopup;
        }

        public ShortClickObjectController Shown => Container.transform.childCount > 0 ? Container.transform.GetChild(0).GetComponent<ShortClickObjectController>() : null;

        /// <summary>Runs until the page waits for an answer to question no.</summary>
        public void WaitForQuestion(string no)
        {
            Assert.True(Loop.RunUntil(() => page.currentState is SolveQuestionState && Shown != null && Shown.sceneObject.question.no == no, 600),
                "question " + no + " was not shown (state " + page.currentState + ")");
            Loop.Run(2);
        }

        /// <summary>Clicks the answer with this text, then the check button.</summary>
        public void AnswerAndCheck(string answer)
        {
            GameObject button = Children(Shown.answerParent).First(b => b.GetComponentInChildren<Text>().text == answer).gameObject;
            Assert.True(Pointer.Click(button));
            Loop.Run(1);
            Assert.True(page.mCheckAnswerButt.interactable);
            Assert.True(Pointer.Click(page.mCheckAnswerButt.gameObject));
        }
    }
}
