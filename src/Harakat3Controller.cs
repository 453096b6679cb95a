/*
 * Drives a sukun or shadda placement exercise that starts when InstantiateQuestion is called. It
 * scans the answers for one whose text holds a sukun (U+0652) or shadda (U+0651), shows that
 * option panel, and starts a coroutine that renders the answer with and without marks. The walk
 * for the chosen mark kind turns the difference into per-position option ids, writing 111 where no
 * option matches. After a frame a HarakatBox is spawned over each non-zero position, where 111
 * boxes expect and start at index 0, and CheckAnswer requires every box's selection to equal its
 * expected id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Harakat3Controller : ISolver
{
    public Text answerText;
    public Canvas canvas;
    public HarakahObject[] HarakatObjectShadda = new HarakahObject[0];
    public HarakahObject[] HarakatObjectSkon = new HarakahObject[0];

    public Transform HarakatBox;
    public char[] HarakatShope;

    public int[] QuestionsItems;
    public Text question;

    public GameObject skoneAnswers;
    public GameObject shaddaAnswers;

    /// <summary>
    /// Static list shared by all instances; InstantiateQuestion replaces it, so it must run before
    /// boxes are built for a new question.
    /// </summary>
    public static List<HarakatBox> cellsObjcet = new List<HarakatBox>();

    private TextGenerator textGenerator;
    private UICharInfo[] CInfs;

    private List<EntityAnswers> mAnswerObject;

    private Vector2 pos = Vector2.zero;

    /// <summary>
    /// Set after the first mismatch, so the option characters are printed only once per instance.
    /// </summary>
    private bool isOn;
    /// <summary>
    /// Read by InitializeIE before its first yield, so each coroutine uses the value set just
    /// before its Initialze call.
    /// </summary>
    private bool isSkone = true;
    private string correcAnswer;

    private void Awake()
    {
        var Canvas = gameObject.transform.GetChild(0).GetComponentsInParent<Canvas>();
        canvas = Canvas[Canvas.Length - 1];
    }

    public void InstantiateQuestion()
    {
        cellsObjcet = new List<HarakatBox>();
        InformationSubscriber.practiceEntity = sceneObject;
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, false);

        mAnswerObject = sceneObject.answers;
        // Only answers flagged correct or not-correct are considered; the enum hash codes are
        // their numeric values.
        for (var i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() ||
                mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                // The sukun check runs first and ends in continue, so an answer holding both marks
                // is treated only as a sukun answer.
                if (sceneObject.answers[i].answerText.Contains(("\u0652").ToString()))
                {
                    questionTypeController.GetAudioAnswer(new AudioAnswerEntity(canvas.gameObject,
                        mAnswerObject[i].answerTextAudio, null, null, i));
                    skoneAnswers.SetActive(true);
                    isSkone = true;
                    // StartCoroutine runs InitializeIE up to its first yield at once, so the walk
                    // reads isSkone as set on the line above.
                    Initialze(mAnswerObject[i].answerText);
                    correcAnswer = mAnswerObject[i].correctAnswerText;
                    continue;
                }

                if (sceneObject.answers[i].answerText.Contains(("\u0651").ToString()))
                {
                    questionTypeController.GetAudioAnswer(new AudioAnswerEntity(canvas.gameObject,
                        mAnswerObject[i].answerTextAudio, null, null, i));
                    correcAnswer = mAnswerObject[i].correctAnswerText;
                    shaddaAnswers.SetActive(true);
                    isSkone = false;
                    Initialze(mAnswerObject[i].answerText);
                    continue;
                }
            }
        }
    }

    public void Initialze(string answer)
    {
        // Static string that the walks later edit, stripping unmatched mark characters from it.
        CorrectHarakatController.QuestionString = answer;
        StartCoroutine(InitializeIE(answer));
    }

    private IEnumerator InitializeIE(string AnsText)
    {
        var TextWithoutHarakat = string.Empty;
        var TextWithHarakat = string.Empty;
        ArabicFixer.CheckLanguage(answerText, AnsText, 1, true, true, true);
        // Both placeholders are replaced, the second Replace working on the first one's result.
        TextWithHarakat = answerText.text.Replace("\uFFEF", "\u0652");
        TextWithHarakat = TextWithHarakat.Replace("\uFFF0", "\u0652");
        // Same call with the fifth argument false; its result is the bare text the marked text is
        // compared against.
        ArabicFixer.CheckLanguage(answerText, AnsText, 1, true, false, true);
        TextWithoutHarakat = answerText.text;

        if (isSkone)
        {
            CheckQuestionHarakatSkone(TextWithHarakat, TextWithoutHarakat);
        }
        else
        {
            CheckQuestionHarakatShadda(TextWithHarakat, TextWithoutHarakat);
        }

        // Waiting until end of frame lets the Text lay out the bare string, so cachedTextGenerator
        // holds its glyphs.
        yield return true;
        yield return new WaitForEndOfFrame();
        yield return true;

        textGenerator = answerText.cachedTextGenerator;

        CInfs = textGenerator.GetCharactersArray();
        HarakatBox.localScale = Vector3.one * answerText.fontSize;
        CreatHarakatBoxs();
    }

    private void CreatHarakatBoxs()
    {
        for (var i = 0; i < QuestionsItems.Length; i++)
        {
            if (QuestionsItems[i] == 0) continue;

            // Glyph i's left edge plus half its width centres the box above that character; y is
            // fixed at 0.
            pos = CInfs[i].cursorPos;
            pos.x += CInfs[i].charWidth * 0.5f;
            pos.y = 0;
            var hamza = Instantiate(HarakatBox.gameObject, HarakatBox.transform.parent);
            hamza.transform.localPosition = pos;
            hamza.SetActive(true);

            cellsObjcet.Add(hamza.GetComponent<HarakatBox>());
            hamza.GetComponent<HarakatBox>().CorrectHarakahIndex = QuestionsItems[i];
            // 111 marks an unmatched character: the box is still placed, but it expects 0 and
            // starts at 0, so an empty box counts as a match.
            if (QuestionsItems[i] == 111)
            {
                hamza.GetComponent<HarakatBox>().CorrectHarakahIndex = 0;
                hamza.GetComponent<HarakatBox>().SelectedHarakahIndex = 0;
            }
        }
    }

    public void CheckAnswer()
    {
        var Result = true;
        for (var i = 0; i < cellsObjcet.Count; i++)
        {
            // Every box is checked even after a mismatch, so each difference is logged; with no
            // boxes the result stays true.
            if (cellsObjcet[i].CorrectHarakahIndex != cellsObjcet[i].SelectedHarakahIndex)
            {
                Result = false;
                Debug.Log(cellsObjcet[i].CorrectHarakahIndex + " Not equal " + cellsObjcet[i].SelectedHarakahIndex);
            }
        }

        print("Answer is " + Result);
        SetCorrectStatus(Result, true);
    }

    private void CheckQuestionHarakatSkone(string questionHarakat, string questionNoHarakat)
    {
        var t = 0;
        // Sized to the marked length, which is at least the bare length, while entries are written
        // at the bare-text index t.
        QuestionsItems = new int[questionHarakat.Length];
        HarakatShope = new char[questionNoHarakat.Length];
        // Example: marked a*b against bare ab. The a matches (t=1), the * differs so slot 1 holds
        // its option id or 111, and the b matches (t=2).
        for (var i = 0; i < questionHarakat.Length; i++)
        {
            if (questionHarakat[i] != questionNoHarakat[t])
            {
                // Cleared before the search, so with several marks at one position the last one
                // decides.
                QuestionsItems[t] = 0;
                HarakatShope[t] = questionHarakat[i];
                var Check = false;
                for (var j = 0; j < HarakatObjectSkon.Length; j++)
                {
                    if (!isOn)
                        print("HARAKAH Object = " + HarakatObjectSkon[j].chr);
                    // A matching option sets the id; 111 is written only when no option matches.
                    if (HarakatObjectSkon[j].chr == HarakatShope[t])
                    {
                        Check = true;
                        QuestionsItems[t] = HarakatObjectSkon[j].id;
                    }
                }

                isOn = true;
                if (!Check)
                {
                    QuestionsItems[t] = 111;
                    // Replace removes every occurrence of the unmatched character from the shared
                    // question string, not only this one.
                    CorrectHarakatController.QuestionString =
                        CorrectHarakatController.QuestionString.Replace(HarakatShope[t].ToString(),
                            string.Empty);
                    Debug.Log("No Match Fo Harakah " + t + " " + HarakatShope[t]);
                }
            }
            else
            {
                t++;
            }
        }
    }
    
    
    /// <summary>
    /// Mirrors the sukun walk with the shadda option table; the same matching rule holds.
    /// </summary>
    private void CheckQuestionHarakatShadda(string questionHarakat, string questionNoHarakat)
    {
        var t = 0;
        QuestionsItems = new int[questionHarakat.Length];
        HarakatShope = new char[questionNoHarakat.Length];
        for (var i = 0; i < questionHarakat.Length; i++)
        {
            if (questionHarakat[i] != questionNoHarakat[t])
            {
                QuestionsItems[t] = 0;
                HarakatShope[t] = questionHarakat[i];
                var Check = false;
                // Searches the shadda option buttons only; sukun options play no part here.
                for (var j = 0; j < HarakatObjectShadda.Length; j++)
                {
                    if (!isOn)
                        print("HARAKAH Object = " + HarakatObjectShadda[j].chr);
                    if (HarakatObjectShadda[j].chr == HarakatShope[t])
                    {
                        Check = true;
                        QuestionsItems[t] = HarakatObjectShadda[j].id;
                    }
                }

                isOn = true;
                if (!Check)
                {
                    // Same 111 rule as the sukun walk: the box expects nothing and the character
                    // is stripped from QuestionString.
                    QuestionsItems[t] = 111;
                    CorrectHarakatController.QuestionString =
                        CorrectHarakatController.QuestionString.Replace(HarakatShope[t].ToString(),
                            string.Empty);
                    Debug.Log("No Match Fo Harakah " + t + " " + HarakatShope[t]);
                }
            }
            else
            {
                t++;
            }
        }
    }
}
