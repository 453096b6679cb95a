/*
 * Builds a mark-placement exercise from the correct answer. It enables the option buttons named in
 * a comma list, then renders the answer text twice through ArabicFixer and walks the two renders
 * to find which bare-text positions carry a mark and which option id each mark matches. After a
 * frame it reads glyph positions from the rendered Text and spawns one HarakatBox per marked
 * position, giving each its expected id. The static Cells list collects those boxes, and
 * CheckAnswer compares every box's expected and selected ids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Harakat2Controller : ISolver
{
    /// <summary>
    /// Static, so shared by every instance; Awake clears it so boxes from an earlier load are not
    /// checked.
    /// </summary>
    public static List<HarakatBox> Cells = new List<HarakatBox>();
    public Text answerText;
    public Canvas canvas;
    public HarakahObject[] HarakatObjArray = new HarakahObject[0];
    public Transform HarakatBox;
    public Transform HarakatEndBox;
    public int[] QuestionItems;
    private TextGenerator TG;
    private UICharInfo[] CInfs;
    public Text question;
    private List<EntityAnswers> mAnswerObject;
    public string[] HarakatOptions;
    private Vector2 pos = Vector2.zero;

    private void Awake()
    {
        // Climbs from the first child upward; the last entry is the outermost canvas in that
        // chain.
        var Canvas = gameObject.transform.GetChild(0).GetComponentsInParent<Canvas>();
        canvas = Canvas[Canvas.Length - 1];
        Cells.Clear();
    }

    private void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true,
            true, true);

        mAnswerObject = sceneObject.answers;
        // Runs Initialize for each answer whose isCorrect equals the enum's numeric value; there
        // is no break, so several correct answers each start their own coroutine.
        for (var i = 0; i < mAnswerObject.Count; i++)
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
                Initialize(mAnswerObject[i].answerText, mAnswerObject[i].correctAnswerText);

        foreach (var harakat in HarakatObjArray)
            ManagerAnswerButton.ChangeColorAnswer(harakat.transform.parent.GetComponent<Image>());
    }

    public void Initialize(string AnswerText, string correctAnswer)
    {
        var answer = correctAnswer;
        answer = "f،" + answer;
        // answerText is used as scratch: CheckLanguage writes into it and the processed string is
        // read back from its text.
        ArabicFixer.CheckLanguage(answerText, correctAnswer, 1, false, true, false);
        answer = answerText.text;
        // Splits on both the ASCII and the Arabic comma; every piece must be non-empty, because
        // its first character picks the option button to enable.
        HarakatOptions = answer.Split(new[] { ',', '،' });

        for (var i = 0; i < HarakatOptions.Length; i++)
        for (var j = 0; j < HarakatObjArray.Length; j++)
            if (HarakatOptions[i][0] == HarakatObjArray[j].chr)
                HarakatObjArray[j].transform.parent.gameObject.SetActive(true);

        CorrectHarakatController.QuestionString = AnswerText;
        StartCoroutine(InitializeIE(AnswerText));
    }

    private IEnumerator InitializeIE(string QuestText)
    {
        var TextWithoutHarakat = string.Empty;
        var TextWithHarakat = string.Empty;
        ArabicFixer.CheckLanguage(answerText, QuestText, 1, true, true, true);
        TextWithHarakat = answerText.text;
        ArabicFixer.CheckLanguage(answerText, QuestText, 1, true, false, true);
        TextWithoutHarakat = answerText.text;
        // When longer than one character, the bare text drops its first character and is what the
        // Text shows, so the glyph layout read after the frame belongs to this trimmed string.
        if (TextWithoutHarakat.Length > 1)
        {
            TextWithoutHarakat = TextWithoutHarakat.Substring(1);
            answerText.text = TextWithoutHarakat;
        }

        CheckQuestionHarakat(TextWithHarakat, TextWithoutHarakat);
        // Waiting until end of frame lets the Text rebuild its cachedTextGenerator for the new
        // string before character positions are read.
        yield return true;
        yield return new WaitForEndOfFrame();
        yield return true;
        TG = answerText.cachedTextGenerator;
        CInfs = TG.GetCharactersArray();
        HarakatBox.localScale = Vector3.one * answerText.fontSize;
        HarakatEndBox.localScale = Vector3.one * answerText.fontSize;
        CreatHarakatBoxs();
    }

    private void CreatHarakatBoxs()
    {
        for (var i = 0; i < QuestionItems.Length; i++)
        {
            if (QuestionItems[i] == 0) continue;

            GameObject harkah;
            // Slot i indexes the bare text, so glyph i's left edge plus half its width centres the
            // box; for example, cursorPos.x 40 and width 20 give x 50.
            pos = CInfs[i].cursorPos;
            pos.x += CInfs[i].charWidth * 0.5f;
            pos.y = 0;
            // Slot 0 gets the end-box prefab instead, set a quarter glyph width left of the first
            // character and 24 units lower.
            if (i == 0)
            {
                harkah = Instantiate(HarakatEndBox.gameObject, HarakatEndBox.transform.parent);
                pos = CInfs[0].cursorPos;
                pos.x -= CInfs[0].charWidth * 0.25f;
                pos.y = -24f;
            }
            else
            {
                harkah = Instantiate(HarakatBox.gameObject, HarakatBox.transform.parent);
            }

            harkah.transform.localPosition = pos;
            harkah.SetActive(true);

            Cells.Add(harkah.GetComponent<HarakatBox>());
            harkah.GetComponent<HarakatBox>().CorrectHarakahIndex = QuestionItems[i];
        }
    }

    public void CheckAnswer()
    {
        var Result = true;
        // Every box must match; an empty Cells list yields true.
        for (var i = 0; i < Cells.Count; i++) Result &= Cells[i].CorrectHarakahIndex == Cells[i].SelectedHarakahIndex;
        SetCorrectStatus(Result, false);
        print("Answer is " + Result);
    }

    private void CheckQuestionHarakat(string QuesHar, string QuesNo)
    {
        var t = 0;
        // One extra slot holds a mark that follows the last bare letter, reached once t equals the
        // bare length.
        QuestionItems = new int[QuesNo.Length + 1];
        // Example: marked a*b against bare ab. The a matches (t=1), the * mismatches so slot 1
        // gets its option id, and the b matches (t=2), giving [0,id,0]. A mark is stored at the
        // slot after the letter it follows.
        for (var i = 0; i < QuesHar.Length; i++)
            if (t >= QuesNo.Length || QuesHar[i] != QuesNo[t])
            {
                // Reset first, so when several marks share one slot the last decides, and an
                // unmatched one leaves 0 and therefore no box.
                QuestionItems[t] = 0;
                var Check = false;
                for (var j = 0; j < HarakatObjArray.Length; j++)
                    if (HarakatObjArray[j].chr == QuesHar[i])
                    {
                        Check = true;
                        // If several options share the character, the last one's id wins; the
                        // matched option's button is enabled as well.
                        QuestionItems[t] = HarakatObjArray[j].id;
                        HarakatObjArray[j].transform.parent.gameObject.SetActive(true);
                        Debug.LogWarning("Match Found For Harakah " + j + " " + QuesHar[i]);
                    }

                if (!Check) Debug.LogError("No Match Found Harakah " + t + " " + QuesHar[i]);
            }
            else
            {
                t++;
            }
    }
}
