/*
 * Runs the basic mark-placement exercise. Start resets the shared Cells list and initialises from
 * the first correct answer only. The answer is rendered with and without marks, and the walk
 * stores, for each bare-text position, the id of the matching option; unmatched marks are only
 * logged and get no box. After a frame the Text's glyph positions place a HarakatBox over each
 * marked position, and CheckAnswer requires every box's selection to match its expected id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HarakatController : ISolver
{
    public static List<HarakatBox> Cells = new List<HarakatBox>();
    public Text answerText;
    public Canvas canvas;
    public HarakahObject[] HarakatObjArray = new HarakahObject[0];
    public Transform HarakatBox;
    public char[] HarakatShape;
    public int[] QuestionItems;
    private TextGenerator TG;
    private UICharInfo[] CInfs;
    public Text question;
    private List<EntityAnswers> mAnswerObject;

    private Vector2 pos = Vector2.zero;
    private bool on;

    private void Awake()
    {
        var Canvas = gameObject.transform.GetChild(0).GetComponentsInParent<Canvas>();
        canvas = Canvas[Canvas.Length - 1];
    }

    private void Start()
    {
        // A fresh list, since Cells is static and would otherwise keep boxes from an earlier
        // instance.
        Cells = new List<HarakatBox>();

        InformationSubscriber.practiceEntity = sceneObject;
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);

        mAnswerObject = sceneObject.answers;
        for (var i = 0; i < mAnswerObject.Count; i++)
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                Initialize(mAnswerObject[i].answerText);
                // Stops at the first correct answer, so only one coroutine and one set of boxes is
                // built.
                break;
            }
    }

    public void Initialize(string AnsText)
    {
        CorrectHarakatController.QuestionString = AnsText;
        StartCoroutine(InitializeIE(AnsText));
    }

    private IEnumerator InitializeIE(string AnsText)
    {
        var TextWithoutHarakat = string.Empty;
        var TextWithHarakat = string.Empty;
        ArabicFixer.CheckLanguage(answerText, AnsText, 1, true, true, true);

        // Only the first placeholder kind is turned into a sukun here.
        TextWithHarakat = answerText.text.Replace("\uFFEF", "\u0652");
        ArabicFixer.CheckLanguage(answerText, AnsText, 1, true, false, true);
        TextWithoutHarakat = answerText.text;

        CheckQuestionHarakat(TextWithHarakat, TextWithoutHarakat);
        yield return true;
        // The end-of-frame wait lets the Text rebuild cachedTextGenerator for the bare string
        // before glyphs are read.
        yield return new WaitForEndOfFrame();
        yield return true;
        TG = answerText.cachedTextGenerator;
        CInfs = TG.GetCharactersArray();
        HarakatBox.localScale = Vector3.one * answerText.fontSize;
        CreatHarakatBoxs();
    }

    private void CreatHarakatBoxs()
    {
        for (var i = 0; i < QuestionItems.Length; i++)
        {
            if (QuestionItems[i] == 0) continue;

            // Slot i is a bare-text index; the box centres on glyph i, so cursorPos.x 40 and
            // charWidth 20 give x 50.
            pos = CInfs[i].cursorPos;
            pos.x += CInfs[i].charWidth * 0.5f;
            pos.y = 0;
            var hamza = Instantiate(HarakatBox.gameObject, HarakatBox.transform.parent);
            hamza.transform.localPosition = pos;
            hamza.SetActive(true);

            Cells.Add(hamza.GetComponent<HarakatBox>());
            hamza.GetComponent<HarakatBox>().CorrectHarakahIndex = QuestionItems[i];
        }
    }

    public void CheckAnswer()
    {
        var Result = true;
        for (var i = 0; i < Cells.Count; i++)
            if (Cells[i].CorrectHarakahIndex != Cells[i].SelectedHarakahIndex)
            {
                Result = false;
                Debug.Log(Cells[i].CorrectHarakahIndex + " Not equal " + Cells[i].SelectedHarakahIndex);
            }

        print("Answer is " + Result);
        SetCorrectStatus(Result, true);
    }

    private void CheckQuestionHarakat(string QuesHar, string QuesNo)
    {
        var t = 0;
        // Sized to the bare text; a mark after the last bare letter is skipped.
        QuestionItems = new int[QuesNo.Length];
        HarakatShape = new char[QuesNo.Length];
        for (var i = 0; i < QuesHar.Length; i++)
            if (t < QuesNo.Length && QuesHar[i] != QuesNo[t])
            {
                // Reset before searching, so the last mark at a slot decides, and an unmatched one
                // leaves 0, which CreatHarakatBoxs skips.
                QuestionItems[t] = 0;
                HarakatShape[t] = QuesHar[i];
                var Check = false;
                for (var j = 0; j < HarakatObjArray.Length; j++)
                {
                    // The option list is printed only at the first mismatch of this instance.
                    if (!on)
                        print("HARAKAH Object = " + HarakatObjArray[j].chr);

                    if (HarakatObjArray[j].chr == HarakatShape[t])
                    {
                        Check = true;
                        QuestionItems[t] = HarakatObjArray[j].id;
                    }
                }

                on = true;
                if (!Check)
                    Debug.LogError("No Match Fo Harakah " + t + " " + HarakatShape[t]);
            }
            else
            {
                t++;
            }
    }
}
