using System;
using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using Newtonsoft.Json;
using UnityEngine;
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
        Canvas = QuestionCanvas(out Tabs);

        GameObject page = new GameObject("QuestionPage");
        Page = page.AddComponent<QuestionPageManager>();
        Page.enabled = false; // the state machine is not started: the page sits in its solve state
        Solve = page.AddComponent<SolveQuestionState>();
        page.AddComponent<FileUploader>();
        Page.mCheckAnswerButt = Ui("Check", Canvas, typeof(Image), typeof(Button)).GetComponent<Button>();
        Page.currentState = Solve;
        Solve.SetManager(Page);

        // The page's answer-state helpers and its read-answers button (Arabic audio container).
        Ui("ShowFillType", Canvas, typeof(ShowFillType));
        Ui("ShowSplitType", Canvas, typeof(ShowSplitType));
        GameObject audio = ArabicAudio(Canvas);
        Ui("ReadAnswers", audio, typeof(Image), typeof(Button), typeof(AudioSource), typeof(ReadAnswersController));
        audio.SetActive(true);
        Sprites = Buttons();
    }

    /// <summary>The QuestionTypeController; setManager puts the family's type manager on it.</summary>
    protected void BuildController(Action<QuestionTypeController, GameObject> setManager)
    {
        QuestionParent = Ui("QuestionSlot", Canvas);
        CorrectParent = Hidden("CorrectSlot", Canvas); // the correct answer is shown only after the check
        Qtc = TypeController(QuestionParent, CorrectParent, setManager);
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

    protected static string TextOf(Component c) => c.GetComponentInChildren<Text>().text;

    /// <summary>The child of parent whose text is text.</summary>
    protected static GameObject Child(GameObject parent, string text) =>
        Children(parent).First(t => t.GetComponentInChildren<Text>() != null && TextOf(t) == text).gameObject;

    /// <summary>A prefab array with prefab at the index the type manager uses for the question's type.</summary>
    protected static GameObject[] At(int index, GameObject prefab, int length = 12)
    {
        GameObject[] array = new GameObject[length];
        array[index] = prefab;
        return array;
    }

    /// <summary>A copy of a family seed question under another number, kept by the server for this test.</summary>
    protected static JsonObject CopyOfSeed(string no, string copyNo)
    {
        JsonObject copy = Server.Rows("QUESTIONS_FAMILIES").First(q => (string)q["question"]["no"] == no).DeepClone().AsObject();
        copy["question"]["no"] = copyNo;
        return Server.Insert("QUESTIONS_FAMILIES", copy);
    }
}
