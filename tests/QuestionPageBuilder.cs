using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>
/// Base of the question-family tests: builds the question page objects a type's path uses (canvas,
/// event system, answer tabs, the page manager in its solve state, the QuestionTypeController with
/// the question and correct-answer holders), takes a seed question from the server stand-in, shows
/// it through QuestionTypeController.CheckType and reads what the question controller reported.
/// </summary>
public abstract class QuestionPageTest : GameTest
{
    protected GameObject Canvas, QuestionParent, CorrectParent;
    protected QuestionTypeController Qtc;
    protected QuestionPageManager Page;
    protected SolveQuestionState Solve;
    protected SwitchTabAnswer Tabs;
    protected SpriteButton Sprites;

    protected QuestionPageTest()
    {
        InformationSubscriber.SUBJECT_ID = 3;
        InformationSubscriber.isDemo = false;
        Canvas = Ui("Canvas", null, typeof(Canvas), typeof(GraphicRaycaster));
        new GameObject("EventSystem", typeof(EventSystem));

        // Unity fills serialized lists before Awake; here they are set on the inactive object.
        GameObject tabs = new GameObject("SwitchTab");
        tabs.SetActive(false);
        Tabs = tabs.AddComponent<SwitchTabAnswer>();
        Tabs.CorrectButton = new List<GameObject>();
        Tabs.WrongButton = new List<GameObject>();
        tabs.SetActive(true);

        GameObject page = new GameObject("QuestionPage");
        Page = page.AddComponent<QuestionPageManager>();
        Page.enabled = false; // the state machine is not started: the page sits in its solve state
        Solve = page.AddComponent<SolveQuestionState>();
        page.AddComponent<FileUploader>();
        Page.mCheckAnswerButt = Ui("Check", Canvas, typeof(Image), typeof(Button)).GetComponent<Button>();
        Page.currentState = Solve;
        Solve.SetManager(Page);

        // The page's answer-state helpers and its read-answers button (Arabic audio container).
        Ui("ShowClickType", Canvas, typeof(ShowClickType));
        Ui("ShowFillType", Canvas, typeof(ShowFillType));
        Ui("ShowSplitType", Canvas, typeof(ShowSplitType));
        ReadAnswersController.instacnce = null; // the static outlives the previous test's page
        GameObject audio = Ui("AudioContainer", Canvas, typeof(Image));
        audio.SetActive(false);
        AudioContainer container = audio.AddComponent<AudioContainer>();
        container.isArabic = true;
        container.title = Label(audio, "Title");
        Ui("ReadAnswers", audio, typeof(Image), typeof(Button), typeof(AudioSource), typeof(ReadAnswersController));
        audio.SetActive(true);

        Sprites = new SpriteButton
        {
            SpriteIdel = NewSprite("idle"), SpriteSelect = NewSprite("select"),
            SpriteCorrect = NewSprite("correct"), SpriteWrong = NewSprite("wrong")
        };
    }

    /// <summary>The QuestionTypeController; setManager puts the family's type manager on it.</summary>
    protected void BuildController(Action<QuestionTypeController, GameObject> setManager)
    {
        QuestionParent = Ui("QuestionSlot", Canvas);
        CorrectParent = Ui("CorrectSlot", Canvas);
        CorrectParent.SetActive(false); // the correct answer is shown only after the check
        GameObject go = new GameObject("QuestionTypeController");
        go.SetActive(false);
        Qtc = go.AddComponent<QuestionTypeController>();
        Qtc.questionParent = QuestionParent;
        Qtc.correctQuestionParent = CorrectParent;
        setManager(Qtc, go);
        go.SetActive(true);
    }

    /// <summary>
    /// A seed question of the server stand-in, fetched as the app fetches a question package
    /// (GET api/questions/GetQuestionPackage?questionId=) and read as PracticeEntity.
    /// </summary>
    protected static PracticeEntity SeedQuestion(string no)
    {
        using (var http = new HttpClient())
        {
            string json = http.GetStringAsync(Server.Url + "/api/questions/GetQuestionPackage?questionId=" + no).Result;
            return JsonConvert.DeserializeObject<PracticeEntity>(json);
        }
    }

    /// <summary>Shows the seed question through CheckType and runs until its controller has started.</summary>
    protected GameObject Show(string no)
    {
        PracticeEntity question = SeedQuestion(no);
        Qtc.StartCoroutine(Qtc.CheckType(question, Solve));
        Assert.True(Loop.RunUntil(() => QuestionParent.transform.childCount > 0, 200));
        Loop.Run(2);
        return QuestionParent.transform.GetChild(0).gameObject;
    }

    /// <summary>Runs the student's answer and returns what the page was told (right or wrong).</summary>
    protected bool Answer(Action answer)
    {
        Page.mCheckAnswerButt.interactable = false;
        answer();
        Loop.Run(1);
        Assert.True(Page.mCheckAnswerButt.interactable, "no answer was reported");
        return Page.mIsCorrect;
    }

    /// <summary>Opens the correct-answer tab and returns the view built there.</summary>
    protected GameObject ShowCorrect()
    {
        CorrectParent.SetActive(true);
        Loop.Run(2);
        return CorrectParent.transform.GetChild(0).gameObject;
    }

    // ---- building blocks of question prefabs

    protected static GameObject Prefab(string name, params Type[] components)
    {
        GameObject prefab = UnityStandIn.Prefab.Create(name);
        prefab.AddComponent<RectTransform>();
        foreach (Type t in components) prefab.AddComponent(t);
        return prefab;
    }

    protected static GameObject Ui(string name, GameObject parent, params Type[] components)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<RectTransform>();
        if (parent != null) go.transform.SetParent(parent.transform, false);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    protected static Text Label(GameObject parent, string name = "Text")
    {
        return Ui(name, parent, typeof(Text)).GetComponent<Text>();
    }

    /// <summary>Places a UI object on screen (as a layout would) so pointer drops find it.</summary>
    protected static void Place(GameObject go, float x, float y, float size = 100)
    {
        RectTransform rect = (RectTransform)go.transform;
        rect.sizeDelta = new Vector2(size, size);
        rect.position = new Vector3(x, y, 0);
    }

    protected static Sprite NewSprite(string name)
    {
        Sprite sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
        sprite.name = name;
        return sprite;
    }

    protected static GameObject[] At(int index, GameObject prefab, int length = 12)
    {
        GameObject[] array = new GameObject[length];
        array[index] = prefab;
        return array;
    }

    protected static IEnumerable<Transform> Children(GameObject go)
    {
        return Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i));
    }
}
