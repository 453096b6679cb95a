/*
 * Drives each question family end to end through the shared page helpers. A test builds the
 * question page and its correct-answer view as UI object trees, registers both on the family's
 * manager inside a BuildController callback, and shows a seed question by number. It then plays
 * student actions inside Answer and asserts each reported verdict, and most tests finish by
 * calling ShowCorrect and inspecting the view it built. Variant questions are made by editing the
 * JsonObject that CopyOfSeed returns, so those edits must be done before Show is called with the
 * new number. Helpers such as MoveTiles, FillInput, FillCorrect, DragTile and WithWrongAnswer hold
 * setup shared by the tests of one family.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using BalanceType;
using RepeatingType;
using SequenceType;
using ServerStandIn;
using SplitDragDropType;
using SplitType;
using TimeType;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>
/// Question families Q1–Q14 (JOBS.md section 3): a seed question of the family goes through
/// QuestionTypeController.CheckType to its manager, the student answers it, the question controller
/// reports right, then wrong, and the correct-answer view shows the right answer.
/// </summary>
public class QuestionFamilies1Tests : QuestionPageTest
{
    /// <summary>The correct view of a click type holds only the right answer, marked correct.</summary>
    void AssertClickCorrectView(string right)
    {
        // ShowCorrect yields the built correct-answer view. Single fails the test if that view
        // holds anything beside one answer, so a wrong answer left in the view is caught here as
        // well as by the sprite check below.
        var view = ShowCorrect().GetComponent<ShortClickCorrectAnswer>();
        Transform shown = Children(view.answerParent).Single();
        Assert.Equal(right, TextOf(shown));
        Assert.Same(Sprites.SpriteCorrect, shown.GetComponent<Image>().sprite);
    }

    // ---------------------------------------------------------------- Q1 click

    [Fact]
    public void Q01_ShortClick_StudentClicksTheRightAnswer_ReportedRightThenWrong()
    {
        // One answer prefab is shared by the question template and the correct template, so both
        // build their answers from the same object tree.
        GameObject answer = ClickAnswer();
        BuildController((qtc, go) =>
        {
            qtc.clickTypeManager = go.AddComponent<ClickTypeManager>();
            // The question template and the correct template are registered through At with the
            // same index. The click manager reads them from prefabTemplate and CorrectTemplate.
            qtc.clickTypeManager.prefabTemplate = At(0, ShortClick(answer, Sprites));
            qtc.clickTypeManager.CorrectTemplate = At(0, ClickCorrect(answer, Sprites));
        });

        // The answers panel is read from the page that Show returns. Answers are looked up by
        // their text, so the test does not depend on the order in which they are built.
        GameObject answers = Show("F5").GetComponent<ShortClickObjectController>().answerParent;
        Assert.Equal(3, answers.transform.childCount);
        // Answer runs the student action and returns the verdict reported for it. Clicking 4 must
        // be right, and the later click on 7 must turn the verdict to wrong, so the verdict
        // follows the last choice and is not fixed by the first one.
        Assert.True(Answer(() => Pointer.Click(Child(answers, "4"))));
        Assert.False(Answer(() => Pointer.Click(Child(answers, "7"))));
        AssertClickCorrectView("4");
    }

    /// <summary>
    /// Puts a frozen picture entry in front of the seed's answers. The right answer, the verdict
    /// and the correct view must stay the same even though every seed answer now sits one index
    /// later.
    /// </summary>
    [Fact]
    public void Q01_ShortClick_FreezePictureWithoutObjectImg_CorrectViewStillShowsTheRightAnswer()
    {
        // A frozen picture of a click question is named by objectSound; its objectImg is empty.
        JsonObject copy = CopyOfSeed("F5", "F5F");
        // The freeze entry is cloned from an existing answer so that it keeps every field of a
        // real entry. Only its id, kind, media type and sound are then overwritten; id 500 gives
        // it an id of its own.
        JsonNode freeze = copy["answers"][1].DeepClone();
        freeze["id"] = 500;
        freeze["isCorrect"] = (int)AnswerType.FREEZE_ANSWER;
        freeze["answerMediaId"] = MediaType.IMAGE;
        freeze["objectSound"] = "elephant";
        // Inserted at index 0, the freeze entry shifts each seed answer by one place in the array.
        copy["answers"].AsArray().Insert(0, freeze);
        GameObject answer = ClickAnswer();
        BuildController((qtc, go) =>
        {
            qtc.clickTypeManager = go.AddComponent<ClickTypeManager>();
            qtc.clickTypeManager.prefabTemplate = At(0, ShortClick(answer, Sprites));
            qtc.clickTypeManager.CorrectTemplate = At(0, ClickCorrect(answer, Sprites));
        });

        // The page is shown under the new number F5F, so it is built from the edited copy and not
        // from F5.
        GameObject answers = Show("F5F").GetComponent<ShortClickObjectController>().answerParent;
        Assert.True(Answer(() => Pointer.Click(Child(answers, "4"))));
        AssertClickCorrectView("4");
    }

    // ---------------------------------------------------------------- Q2 order

    /// <summary>The student drags each tile to the place given (tile → index), one move at a time.</summary>
    static void MoveTiles(GameObject answers, Func<CheckOrderType, int> place)
    {
        // Tiles are sorted by target index, and the list is materialised before any move. Each
        // SetSiblingIndex call therefore goes to a higher index than the call before it, and a
        // tile already placed is never pushed out of place. With targets 0, 1, 2, the 0-tile goes
        // first, the 1-tile lands right after it, and the 2-tile goes last.
        foreach (CheckOrderType tile in answers.GetComponentsInChildren<CheckOrderType>().OrderBy(place).ToList())
            tile.transform.SetSiblingIndex(place(tile));
    }

    /// <summary>
    /// Covers the media order page. Each tile carries an answer sound, the student orders the
    /// tiles, and the correct view rebuilds them in answer-id order.
    /// </summary>
    [Fact]
    public void Q02_OrderMediaTiles_StudentOrdersTheSounds_ReportedRightThenWrong_CorrectViewShowsOrder()
    {
        // The tile needs an Image and a CheckOrderType. Its Picture child is where the answer's
        // AudioSource ends up, as the GetChild(0) checks below show.
        GameObject tile = Asset("MediaTile", typeof(Image), typeof(CheckOrderType));
        Ui("Picture", tile, typeof(Image));
        GameObject question = Asset("OrderMedia");
        var controller = question.AddComponent<OrderHorizontalMediaController>();
        controller.question = Label(question);
        // RandomAnswer sits on the answers panel, so tiles may come out shuffled. That is why
        // tiles are found by AnswerId or indexCorrect and never by their position.
        controller.answerParent = Ui("Answers", question, typeof(UtilityOrderType), typeof(RandomAnswer));
        controller.answerMediaPrefab = tile;
        controller.spriteButton = Sprites;
        GameObject correct = Asset("OrderMediaCorrect");
        var view = correct.AddComponent<CorrectAnswerHorzontalMediaController>();
        view.answerParent = Ui("Answers", correct);
        view.answerMediaPrefab = tile;
        view.spriteButton = Sprites;
        BuildController((qtc, go) =>
        {
            qtc.orderTypeManager = go.AddComponent<OrderTypeManager>();
            // The question page and the correct view are registered with the same At arguments, so
            // the order manager pairs them.
            qtc.orderTypeManager.prefabTemplate = At(2, question, 4);
            qtc.orderTypeManager.correctTemplate = At(2, correct, 4);
        });

        GameObject answers = Show("F82").GetComponent<OrderHorizontalMediaController>().answerParent;
        Assert.Equal(3, answers.transform.childCount);
        // Each tile carries its answer's sound, loaded from the media server.
        CheckOrderType first = answers.GetComponentsInChildren<CheckOrderType>().Single(t => t.AnswerId == 8201);
        // answersAudioAsObjectSound is filled on the type controller when the question is shown.
        // Its index 0 is the clip for answer 8201, the first answer.
        Assert.NotNull(Qtc.answersAudioAsObjectSound[0]);
        Assert.Same(Qtc.answersAudioAsObjectSound[0], first.transform.GetChild(0).GetComponent<AudioSource>().clip);

        // indexCorrect is a string and is parsed here. Moving each tile to its own correct index
        // gives the right order.
        Assert.True(Answer(() => MoveTiles(answers, t => int.Parse(t.indexCorrect))));
        // 2 - index reverses the three tiles: 0 goes to 2, 1 stays at 1, and 2 goes to 0. The row
        // is wrong even though the middle tile is unchanged.
        Assert.False(Answer(() => MoveTiles(answers, t => 2 - int.Parse(t.indexCorrect))));

        // The correct view lists its tiles in the order 8201, 8202, 8203. Each has the clip of its
        // own answer on its first child and the correct sprite.
        var shown = ShowCorrect().GetComponent<CorrectAnswerHorzontalMediaController>().answerParent
            .GetComponentsInChildren<CheckOrderType>();
        Assert.Equal(new[] { 8201, 8202, 8203 }, shown.Select(t => t.AnswerId));
        Assert.Same(Qtc.answersAudioAsObjectSound[1], shown[1].transform.GetChild(0).GetComponent<AudioSource>().clip);
        Assert.All(shown, t => Assert.Same(Sprites.SpriteCorrect, t.GetComponent<Image>().sprite));
    }

    /// <summary>
    /// Covers the extra-line order page. Tiles show numbers, the correct row shows word labels, and
    /// a second row copies the student's final arrangement.
    /// </summary>
    [Fact]
    public void Q02_OrderExtraLine_IndexIsBeforeTheComma_CorrectLineShowsLabelsAndStudentRow()
    {
        GameObject tile = Asset("Tile", typeof(Image), typeof(CheckOrderType));
        Label(tile);
        GameObject question = Asset("OrderExtraLine");
        var controller = question.AddComponent<OrderHorizontalExtraLineContoller>();
        controller.question = Label(question);
        controller.answerParent = Ui("Answers", question, typeof(UtilityOrderType), typeof(RandomAnswer));
        controller.answerPrefab = tile;
        controller.spriteButton = Sprites;
        GameObject correct = Asset("OrderExtraLineCorrect");
        var view = correct.AddComponent<CorrectOrderHorizontalExtraLineTemplate>();
        view.answerParent = Ui("Correct", correct);
        view.answerSutdentParent = Ui("Student", correct);
        view.answerPrefab = tile;
        view.spriteButton = Sprites;
        BuildController((qtc, go) =>
        {
            qtc.orderTypeManager = go.AddComponent<OrderTypeManager>();
            qtc.orderTypeManager.prefabTemplate = At(3, question, 4);
            qtc.orderTypeManager.correctTemplate = At(3, correct, 4);
        });

        GameObject answers = Show("F83").GetComponent<OrderHorizontalExtraLineContoller>().answerParent;
        // Tile texts are sorted before the comparison because RandomAnswer may shuffle them.
        // Sorted as strings they read 12, 3, 7.
        Assert.Equal(new[] { "12", "3", "7" }, Children(answers).Select(TextOf).OrderBy(s => s));

        Assert.True(Answer(() => MoveTiles(answers, t => int.Parse(t.indexCorrect))));
        // (index + 1) % 3 rotates the row: the tile for 3 (index 0) goes to 1, 7 goes to 2, and 12
        // goes to 0. The student's row therefore ends as 12, 3, 7, which is the order the correct
        // view copies below.
        Assert.False(Answer(() => MoveTiles(answers, t => (int.Parse(t.indexCorrect) + 1) % 3)));

        var built = ShowCorrect().GetComponent<CorrectOrderHorizontalExtraLineTemplate>();
        // The correct row uses the label words three, seven, twelve, not the tile numbers, in the
        // correct order.
        Assert.Equal(new[] { "three", "seven", "twelve" }, Children(built.answerParent).Select(TextOf));
        // The student's row is copied as it ended, each tile marked wrong.
        Assert.Equal(new[] { "12", "3", "7" }, Children(built.answerSutdentParent).Select(TextOf));
        Assert.All(Children(built.answerSutdentParent), t => Assert.Same(Sprites.SpriteWrong, t.GetComponent<Image>().sprite));
    }

    // ---------------------------------------------------------------- Q3 fill

    static GameObject FillInput()
    {
        // This fill input prefab is shared by the question templates and the correct views. Its
        // CheckInputFieldText is given four labels, all made as children of the same input.
        GameObject input = Asset("Input", typeof(Image), typeof(InputField), typeof(CheckInputFieldText));
        var check = input.GetComponent<CheckInputFieldText>();
        check.English = Label(input, "Text");
        check.Arabic = Label(input, "Arabic");
        check.AraibcPlaceHolder = Label(input, "ArabicHolder");
        check.EnglishPlaceHolder = Label(input, "EnglishHolder");
        return input;
    }

    /// <summary>
    /// The correct view used by every fill family here. The question's input prefab doubles as its
    /// AnswerPrefab, so the shown answer is an InputField whose text can be read back.
    /// </summary>
    static GameObject FillCorrect(GameObject input)
    {
        GameObject correct = Asset("FillCorrect");
        var view = correct.AddComponent<CorrectFillInputTemplate>();
        view.AnswerParent = Ui("Answers", correct);
        view.AnswerPrefab = input.GetComponent<InputField>();
        return correct;
    }

    static void AssertFillCorrectView(GameObject view, string right)
    {
        // GetComponentInChildren takes the first InputField under the answers panel. Its text must
        // be the right answer and its Image colour must equal CorrectColorAnswer.
        InputField shown = view.GetComponent<CorrectFillInputTemplate>().AnswerParent.GetComponentInChildren<InputField>();
        Assert.Equal(right, shown.text);
        Assert.Equal(ManagerAnswerButton.CorrectColorAnswer(), shown.GetComponent<Image>().color);
    }

    /// <summary>
    /// Covers a single-blank sum. The student's typing is simulated by setting the field's text,
    /// and the verdict is checked after each whole value.
    /// </summary>
    [Fact]
    public void Q03_OneFill_StudentTypesTheSum_ReportedRightThenWrong_CorrectViewShowsIt()
    {
        GameObject input = FillInput();
        GameObject question = Asset("OneFill");
        var controller = question.AddComponent<OneFillController>();
        controller.Question = Label(question);
        controller.AnswerParent = Ui("Answers", question);
        controller.AnswerPrefab = input.GetComponent<InputField>();
        controller.CorrectSprite = Sprites.SpriteCorrect;
        controller.WrongSprite = Sprites.SpriteWrong;
        controller.SelectSprite = Sprites.SpriteSelect;
        controller.KeyBoard = new[] { Ui("Keyboard", question), Ui("ArabicKeyboard", question) };
        GameObject correct = FillCorrect(input);
        BuildController((qtc, go) =>
        {
            qtc.fillNumberManager = go.AddComponent<FillNumberManager>();
            qtc.fillNumberManager.prefabTemplate = At(0, question);
            qtc.fillNumberManager.CorrectTemplate = At(0, correct);
        });

        // Setting field.text stands for the student typing a whole value at once; each assignment
        // is judged on its own.
        InputField field = Show("F9").GetComponent<OneFillController>().AnswerParent.GetComponentInChildren<InputField>();
        Assert.True(Answer(() => field.text = "7"));
        // A letter typed after the right number makes it no number at all: reported wrong.
        Assert.False(Answer(() => field.text = "7a"));
        // 8 is a plain number, unlike 7a, so the test also covers a valid number that is not the
        // sum.
        Assert.False(Answer(() => field.text = "8"));
        AssertFillCorrectView(ShowCorrect(), "7");
    }

    /// <summary>
    /// Turns F9 into a vertical sum page with fixed entries around the real answer. Only the real
    /// answer may become an input field.
    /// </summary>
    [Fact]
    public void Q03_OperationVerticalFill_FixedAnswersAround_TheSumStillGetsItsOneField()
    {
        // F9 as a vertical sum, with a fixed (freeze) answer before and after it.
        JsonObject copy = CopyOfSeed("F9", "F96");
        // Type 96 goes through fillNumberManager to the templates registered at index 5 below.
        copy["question"]["questionTypeId"] = 96;
        copy["answers"][0]["answerText"] = "12+7=";
        copy["answers"][0]["correctAnswerText"] = "19";
        // The freeze entry is cloned after the sum text was set, so it carries the same text, and
        // isCorrect -1 marks it as fixed. A second, separate clone is appended at the end, because
        // a JsonNode can belong to only one parent array.
        JsonNode freeze = copy["answers"][0].DeepClone();
        freeze["isCorrect"] = -1;
        copy["answers"].AsArray().Insert(0, freeze);
        copy["answers"].AsArray().Add(freeze.DeepClone());
        GameObject sum = Asset("Sum");
        var rows = sum.AddComponent<UtilityOperationVerticalFill>();
        rows.UpperNumber = Label(sum, "Upper");
        rows.MiddleNumber = Label(sum, "Middle");
        rows.LowerNumber = Label(sum, "Lower");
        rows.Operation = Label(sum, "Operation");
        // Each UtilityOperationVerticalFill row has upper, middle and lower number labels, an
        // operation label, and one input that takes the student's answer.
        rows.answerFill = Ui("Input", sum, typeof(Image), typeof(InputField)).GetComponent<InputField>();
        GameObject question = Asset("OperationVertical");
        var controller = question.AddComponent<OperationVertivalController>();
        controller.Question = Label(question);
        controller.AnswerPernt = Ui("Answers", question);
        controller.AnswerPrefabEnglish = sum;
        controller.SelectSprite = Sprites.SpriteSelect;
        BuildController((qtc, go) =>
        {
            qtc.fillNumberManager = go.AddComponent<FillNumberManager>();
            qtc.fillNumberManager.prefabTemplate = At(5, question);
            qtc.fillNumberManager.CorrectTemplate = At(5, Asset("OperationVerticalCorrect", typeof(CorrectOpreationVerticalTemplate)));
        });

        InputField field = Show("F96").GetComponent<OperationVertivalController>().AnswerPernt.GetComponentInChildren<InputField>();
        // Tabs.WrongButton holds exactly the sum's field, so neither fixed entry added a field of
        // its own.
        Assert.Equal(new[] { field.gameObject }, Tabs.WrongButton);
        Assert.True(Answer(() => field.text = "19"));
        Assert.False(Answer(() => field.text = "18"));
    }

    /// <summary>
    /// Turns F9 into a division sentence with a blank in the middle. The page must split the text
    /// around the blank and put one input in its place.
    /// </summary>
    [Fact]
    public void Q03_DivisionSentences_BlankBetweenTwoPieces_GetsItsField()
    {
        JsonObject copy = CopyOfSeed("F9", "F89");
        copy["question"]["questionTypeId"] = 89;
        // ** marks where the blank goes. The sentence is built as a text piece, an input and
        // another text piece, as the assertion on the sentence children checks.
        copy["answers"][0]["answerText"] = "12 ÷ ** = 4";
        copy["answers"][0]["correctAnswerText"] = "3";
        GameObject input = FillInput();
        GameObject question = Asset("DivisionSentences");
        var controller = question.AddComponent<DivisuibSentencesForGroupController>();
        controller.Question = Label(question);
        controller.CountainerParent = Ui("Groups", question).transform;
        controller.InputParent = Ui("Sentence", question).transform;
        controller.InputPrefab = input.GetComponent<InputField>();
        controller.AnswerTextPrefab = Asset("Piece", typeof(Text)).GetComponent<Text>();
        controller.KeyBoard = new[] { Ui("Keyboard", question), Ui("ArabicKeyboard", question) };
        controller.spriteButton = Sprites;
        // The controller gets a ReadQuestionController with one audio sprite, Sprites.SpriteIdel,
        // as its AudioSprite array.
        controller.readQuestion = Ui("ReadQuestion", question, typeof(Image), typeof(Button), typeof(AudioSource), typeof(ReadQuestionController)).GetComponent<ReadQuestionController>();
        controller.readQuestion.AudioSprite = new[] { Sprites.SpriteIdel };
        GameObject correct = FillCorrect(input);
        BuildController((qtc, go) =>
        {
            qtc.fillNumberManager = go.AddComponent<FillNumberManager>();
            qtc.fillNumberManager.prefabTemplate = At(9, question);
            qtc.fillNumberManager.CorrectTemplate = At(9, correct);
        });

        Transform sentence = Show("F89").GetComponent<DivisuibSentencesForGroupController>().InputParent;
        // Each child maps to its text, or to an empty string when it holds an InputField. The
        // expected row is therefore the text before the blank, the blank, and the text after it,
        // with the spaces kept.
        Assert.Equal(new[] { "12 ÷ ", "", " = 4" }, Children(sentence).Select(p => p.GetComponent<InputField>() != null ? "" : TextOf(p)));
        InputField field = sentence.GetComponentInChildren<InputField>();
        Assert.True(Answer(() => field.text = "3"));
        Assert.False(Answer(() => field.text = "4"));
        AssertFillCorrectView(ShowCorrect(), "3");
    }

    // ---------------------------------------------------------------- Q4 sequence

    [Fact]
    public void Q04_Sequence_StudentTapsTheNumbersInOrder_ReportedRightThenWrong_EachShowsItsPlace()
    {
        // ShowCorrectAnswerSequence sits on the question page itself, and its Answers list is read
        // back from the shown page after Show.
        GameObject question = Asset("Sequence", typeof(ShowCorrectAnswerSequence));
        var controller = question.AddComponent<SequenceController>();
        controller.question = Label(question);
        controller.answerParent = new List<GameObject>();
        // Three slots are prebuilt inside the page. Each has a selection child, a hidden Selected
        // badge for the order in which the student tapped it, and a Place child that shows its
        // correct position.
        for (int i = 0; i < 3; i++)
        {
            GameObject slot = Ui("Slot" + i, question, typeof(Image), typeof(Button), typeof(AudioSource));
            Label(slot);
            var tap = slot.AddComponent<UtilityClickSequenceType>();
            tap.childSelect = Ui("Select", slot, typeof(Image));
            tap.TextSelected = Ui("Selected", slot);
            Label(tap.TextSelected);
            tap.TextSelected.SetActive(false);
            tap.ShowCorrectAnswer = Ui("Place", slot);
            Label(tap.ShowCorrectAnswer);
            tap.spriteButton = Sprites.SpriteIdel;
            // Slots start inactive, and the controller turns on the ones it uses.
            slot.SetActive(false);
            controller.answerParent.Add(slot);
        }
        // Answers starts empty, so after Show it holds only what the controller added.
        question.GetComponent<ShowCorrectAnswerSequence>().Answers = new List<GameObject>();
        GameObject correct = Asset("SequenceCorrect");
        BuildController((qtc, go) =>
        {
            qtc.sequenceTypeTemplate = go.AddComponent<SequenceTypeTemplate>();
            qtc.sequenceTypeTemplate.prefabTemplate = At(0, question);
            qtc.sequenceTypeTemplate.CorrectAnswerTemplate = At(0, correct);
        });

        var slots = Show("F10").GetComponent<ShowCorrectAnswerSequence>().Answers;
        // Slots are found by their shown text, so the taps do not depend on the order in which the
        // slots were filled.
        GameObject Slot(string text) => slots.First(s => TextOf(s.transform) == text);
        Assert.True(Answer(() => { Pointer.Click(Slot("2")); Pointer.Click(Slot("5")); Pointer.Click(Slot("9")); }));
        // The badge on 9 reads 3 because 9 was the third slot tapped.
        Assert.Equal("3", Slot("9").GetComponent<UtilityClickSequenceType>().TextSelected.GetComponentInChildren<Text>().text);
        // The sequence keeps its correct view hidden: each number shows its own place instead.
        Assert.False(CorrectParent.transform.GetChild(0).gameObject.activeSelf);
        // Places 1, 2, 3 belong to 2, 5, 9, the ascending order of the three numbers.
        Assert.Equal(new[] { "1", "2", "3" }, new[] { "2", "5", "9" }.Select(t =>
            Slot(t).GetComponent<UtilityClickSequenceType>().ShowCorrectAnswer.GetComponentInChildren<Text>().text));
        // Tapping a number again takes it back: its badge hides and the answer is no longer right.
        Assert.False(Answer(() => Pointer.Click(Slot("9"))));
        // Un-tapping hides the Selected badge again, which is how a slot shows that it left the
        // sequence.
        Assert.False(Slot("9").GetComponent<UtilityClickSequenceType>().TextSelected.activeSelf);

        // The same question again, tapped out of order.
        UnityEngine.Object.Destroy(slots[0].transform.parent.gameObject);
        // Object.Destroy takes effect at the end of the frame, so one loop step is run before the
        // same question is shown again. The new page then has the scene to itself.
        Loop.Run(1);
        // slots is rebound to the new page's list. The Slot local function reads this variable, so
        // lookups after this point find the new slots.
        slots = Show("F10").GetComponent<ShowCorrectAnswerSequence>().Answers;
        // Tapping 5 first is out of order because 2 is smaller.
        Assert.False(Answer(() => Pointer.Click(Slot("5"))));
        // Taking 5 back after tapping 2 does not move the sequence on, so 9 is still out of order.
        Assert.False(Answer(() => { Pointer.Click(Slot("2")); Pointer.Click(Slot("5")); Pointer.Click(Slot("9")); }));
    }

    // ---------------------------------------------------------------- Q5 drag and drop

    /// <summary>A draggable tile: Image, Button, CanvasGroup, DragComparsion (with its two clips), text.</summary>
    static GameObject DragTile()
    {
        GameObject tile = Asset("Tile", typeof(Image), typeof(Button), typeof(CanvasGroup), typeof(DragComparsion));
        // The two clip slots stay null; only their count is set for DragComparsion.
        tile.GetComponent<DragComparsion>().DragDropAudio = new AudioClip[2];
        Label(tile);
        return tile;
    }

    /// <summary>
    /// Covers the comparison page. Two fixed numbers flank a drop slot, and the student drops a
    /// sign into that slot.
    /// </summary>
    [Fact]
    public void Q05_DragDropComparison_StudentDropsTheSign_ReportedRightThenWrong_CorrectViewShowsIt()
    {
        GameObject tile = DragTile();
        GameObject slot = Asset("DropComparison", typeof(Image), typeof(GridLayoutGroup));
        GameObject question = Asset("Comparison");
        var controller = question.AddComponent<DragDropComparisonController>();
        controller.question = Label(question);
        controller.answerDragParent = Ui("AnswerDrag", question, typeof(GridLayoutGroup), typeof(RandomAnswer));
        controller.answerDropParent = Ui("AnswerDrop", question);
        controller.freezObjcetParent = Ui("Freeze", question);
        controller.answerPrefab = tile.GetComponent<Button>();
        controller.dropContainerPrefab = slot;
        controller.spriteButton = Sprites;
        GameObject correct = Asset("ComparisonCorrect");
        var view = correct.AddComponent<ComparisonCorrectAnswer>();
        view.freezObjcetParent = Ui("Freeze", correct);
        view.answerDropParent = Ui("AnswerDrop", correct);
        view.answerPrefab = tile.GetComponent<Button>();
        view.dropContainerPrefab = slot;
        view.spriteButton = Sprites;
        BuildController((qtc, go) =>
        {
            qtc.dragDropManagerTemplate = go.AddComponent<DragDropManagerTemplate>();
            qtc.dragDropManagerTemplate.prefabTemplate = At(4, question);
            qtc.dragDropManagerTemplate.CorrectTemplate = At(4, correct);
        });

        var shown = Show("F104").GetComponent<DragDropComparisonController>();
        // F104 shows 7 and 3 as fixed items; the student only supplies the sign between them.
        Assert.Equal(new[] { "7", "3" }, Children(shown.freezObjcetParent).Select(TextOf));
        GameObject drop = shown.answerDropParent.transform.GetChild(0).gameObject;
        // Place puts the first drop slot at screen point 500, 500, the point every drag below ends
        // at.
        Place(drop, 500, 500);
        Assert.True(Answer(() => Pointer.Drag(Child(shown.answerDragParent, ">"), new Vector2(500, 500))));
        // Dropping < on the same slot replaces >, so the slot ends holding <. Since 7 < 3 is
        // false, the verdict is wrong.
        Assert.False(Answer(() => Pointer.Drag(Child(shown.answerDragParent, "<"), new Vector2(500, 500))));
        Assert.Equal("<", TextOf(drop.transform.GetChild(0)));

        var built = ShowCorrect().GetComponent<ComparisonCorrectAnswer>();
        Assert.Equal(new[] { "7", "3" }, Children(built.freezObjcetParent).Select(TextOf));
        // The correct view builds one slot whose first child is the right sign, shown with the
        // correct sprite.
        Transform sign = built.answerDropParent.transform.GetChild(0).GetChild(0);
        Assert.Equal(">", TextOf(sign));
        Assert.Same(Sprites.SpriteCorrect, sign.GetComponent<Image>().sprite);
    }

    /// <summary>
    /// Covers a page where each sentence has its own slot. The answer is right only when every slot
    /// holds its own tile, and the correct view fills each slot.
    /// </summary>
    [Fact]
    public void Q05_DragDropFreezeEnd_EverySlotMustHoldItsTile_CorrectViewFillsEachSlot()
    {
        GameObject tile = DragTile();
        // The slot prefab pairs a fixed sentence label with a drop image. Both the English and the
        // Arabic prefab fields get this same slot, so either layout builds the same tree.
        GameObject slot = Asset("Slot", typeof(FillDataDropEndTemplate));
        var fill = slot.GetComponent<FillDataDropEndTemplate>();
        fill.FreezText = Label(slot);
        fill.dropContainer = Ui("Image", slot, typeof(Image), typeof(GridLayoutGroup), typeof(DropComparisonContainer)).GetComponent<Image>();
        GameObject question = Asset("FreezeEnd");
        var controller = question.AddComponent<DragDropFreezEndController>();
        controller.question = Label(question);
        controller.answerDragParent = Ui("AnswerDrag", question, typeof(GridLayoutGroup), typeof(RandomAnswer));
        controller.answerDropParent = Ui("AnswerDrop", question, typeof(ShowDragDropType));
        controller.answerPrefab = tile.GetComponent<Button>();
        controller.dropContainerPrefab = slot;
        controller.dropContainerPrefabAraibc = slot;
        controller.spriteButton = Sprites;
        GameObject correct = Asset("FreezeEndCorrect");
        var view = correct.AddComponent<DDEndCorrectAnswer>();
        view.answerDropParent = Ui("AnswerDrop", correct);
        view.answerPrefab = tile.GetComponent<Button>();
        view.dropContainerPrefab = slot;
        view.dropContainerPrefabArabic = slot;
        view.spriteButton = Sprites;
        BuildController((qtc, go) =>
        {
            qtc.dragDropManagerTemplate = go.AddComponent<DragDropManagerTemplate>();
            qtc.dragDropManagerTemplate.prefabTemplate = At(6, question);
            qtc.dragDropManagerTemplate.CorrectTemplate = At(6, correct);
        });

        var shown = Show("F106").GetComponent<DragDropFreezEndController>();
        // Slots are matched by sentence text, and the drop image inside each one is what receives
        // the tile.
        GameObject SlotOf(string text) => Children(shown.answerDropParent).First(s => s.GetComponent<FillDataDropEndTemplate>().FreezText.text == text)
            .GetComponent<FillDataDropEndTemplate>().dropContainer.gameObject;
        GameObject meow = SlotOf("The ___ says meow"), bark = SlotOf("The ___ barks");
        // The two slots sit at different x positions, 500 and 800, so each drag lands in only one
        // of them.
        Place(meow, 500, 500);
        Place(bark, 800, 500);
        GameObject cat = Child(shown.answerDragParent, "cat"), dog = Child(shown.answerDragParent, "dog");
        Assert.False(Answer(() => Pointer.Drag(cat, new Vector2(500, 500)))); // one slot still empty
        Assert.True(Answer(() => Pointer.Drag(dog, new Vector2(800, 500))));
        // dog leaves the bark slot for the meow slot, and cat, already there, ends in the bark
        // slot. Each tile is then in the other's place, which the next assertion checks.
        Assert.False(Answer(() => Pointer.Drag(dog, new Vector2(500, 500)))); // swaps the two
        Assert.Equal("cat", TextOf(bark.transform.GetChild(0)));

        var built = ShowCorrect().GetComponent<DDEndCorrectAnswer>();
        var slots = Children(built.answerDropParent).Select(s => s.GetComponent<FillDataDropEndTemplate>()).ToList();
        Assert.Equal(new[] { "The ___ says meow", "The ___ barks" }, slots.Select(s => s.FreezText.text));
        // Each correct slot holds its own tile under its drop image: cat for meow, dog for barks.
        Assert.Equal(new[] { "cat", "dog" }, slots.Select(s => TextOf(s.dropContainer.transform.GetChild(0))));
    }

    /// <summary>
    /// Turns F106 into a destination question. Two tiles belong to one slot, and the answer must
    /// not be right until both tiles are in it.
    /// </summary>
    [Fact]
    public void Q05_DragDropDestination_OneSlot_RightOnceEveryTileOfItsKeyIsIn()
    {
        // F106 as a destination question with one slot and two tiles for it.
        JsonObject copy = CopyOfSeed("F106", "F102");
        copy["question"]["questionTypeId"] = 102;
        // Answer 1 is keyed a, and the entry at index 3 is removed from the copy.
        copy["answers"][1]["correctAnswerText"] = "a";
        copy["answers"].AsArray().RemoveAt(3);
        // Destination tiles use DragableUI instead of DragComparsion, with the same two null clip
        // slots.
        GameObject tile = Asset("Tile", typeof(Image), typeof(Button), typeof(CanvasGroup), typeof(DragableUI));
        tile.GetComponent<DragableUI>().DragDropAudio = new AudioClip[2];
        Label(tile);
        GameObject slot = Asset("Destination");
        Img(slot);
        Label(slot);
        // DropDestination starts with an empty DragObject list. ChecDestination below starts with
        // an empty DropObject list and is given the drag panel as AnswerDrag.
        var drop = Ui("Drop", slot, typeof(Image), typeof(GridLayoutGroup), typeof(SignValueDD)).AddComponent<DropDestination>();
        drop.DragObject = new List<GameObject>();
        GameObject question = Asset("Destination");
        var controller = question.AddComponent<DragDropDestinationController>();
        controller.question = Label(question);
        controller.answerDragParent = Ui("AnswerDrag", question, typeof(GridLayoutGroup), typeof(RandomAnswer));
        controller.answerDropParent = Ui("AnswerDrop", question);
        var check = controller.answerDropParent.AddComponent<ChecDestination>();
        check.DropObject = new List<GameObject>();
        check.AnswerDrag = controller.answerDragParent.transform;
        controller.answerPrefab = tile.GetComponent<Button>();
        controller.dropContainerPrefab = slot;
        controller.spriteButton = Sprites;
        GameObject correct = Asset("DestinationCorrect", typeof(DestinationCorrectAnswer));
        BuildController((qtc, go) =>
        {
            qtc.dragDropManagerTemplate = go.AddComponent<DragDropManagerTemplate>();
            qtc.dragDropManagerTemplate.prefabTemplate = At(2, question);
            qtc.dragDropManagerTemplate.CorrectTemplate = At(2, correct);
        });

        var shown = Show("F102").GetComponent<DragDropDestinationController>();
        // The one DropDestination on the shown page is placed at 500, 500 so that both drags land
        // in it.
        Place(shown.answerDropParent.GetComponentInChildren<DropDestination>().gameObject, 500, 500);
        Assert.False(Answer(() => Pointer.Drag(Child(shown.answerDragParent, "cat"), new Vector2(500, 500)))); // dog still waits
        // With both cat and dog in the slot the verdict turns right.
        Assert.True(Answer(() => Pointer.Drag(Child(shown.answerDragParent, "dog"), new Vector2(500, 500))));
    }

    // ---------------------------------------------------------------- Q6 split

    /// <summary>
    /// Saves a copy of a family question as question no, with one more answer entry, a wrong one
    /// (isCorrect 2) for the word answerText.
    /// </summary>
    static void WithWrongAnswer(string from, string no, string answerText, string correctAnswerText)
    {
        // The copy is edited in place and never saved again here, so a later Show(no) relies on
        // CopyOfSeed keeping this same JsonObject.
        JsonObject copy = CopyOfSeed(from, no);
        JsonNode wrong = copy["answers"][0].DeepClone();
        // The new id is the first answer's id plus one, read as an int through GameServer.Int. It
        // is made to differ only from that one answer.
        wrong["id"] = GameServer.Int(wrong.AsObject(), "id") + 1;
        wrong["answerText"] = answerText;
        // The clone keeps the first answer's other fields and changes only id, text, isCorrect and
        // correctAnswerText.
        wrong["isCorrect"] = 2;
        wrong["correctAnswerText"] = correctAnswerText;
        copy["answers"].AsArray().Add(wrong);
    }

    /// <summary>The split-char question page; its correct view colours the letters.</summary>
    void BuildSplitChar()
    {
        // Builds the split-char page used by both split-char tests. The question page and its
        // correct view go to the split manager at index 0.
        GameObject question = Asset("SplitChar");
        var controller = question.AddComponent<SplitCharController>();
        controller.question = Label(question);
        controller.answerParent = Ui("Answers", question);
        controller.ObjectImageParent = Ui("Images", question);
        GameObject correct = Asset("SplitCorrect");
        // The correct view only needs its answers panel, where the coloured letters are built.
        correct.AddComponent<CorrectAnswerSplitTemplate>().answerParent = Ui("Answers", correct);
        BuildController((qtc, go) =>
        {
            qtc.splitTypeManager = go.AddComponent<SplitTypeManager>();
            qtc.splitTypeManager.prefabTemplate = At(0, question);
            qtc.splitTypeManager.CorrectTemplate = At(0, correct);
        });
    }

    [Fact]
    public void Q06_SplitChar_StudentPicksTheLetter_ReportedRightThenWrong_CorrectViewColoursLetters()
    {
        BuildSplitChar();
        GameObject letters = Show("F11").GetComponent<SplitCharController>().answerParent;
        // F11's word cat is split into one Text child per letter, in word order.
        Assert.Equal(new[] { "c", "a", "t" }, Children(letters).Select(t => t.GetComponent<Text>().text));
        Assert.True(Answer(() => Pointer.Click(Child(letters, "c"))));
        Assert.False(Answer(() => Pointer.Click(Child(letters, "a"))));

        var shown = ShowCorrect().GetComponent<CorrectAnswerSplitTemplate>().answerParent;
        // The correct view colours c with the correct colour and a, a letter that is not the
        // answer, with the wrong colour.
        Assert.Equal(ManagerAnswerButton.CorrectColorAnswer(), Child(shown, "c").GetComponent<Text>().color);
        Assert.Equal(ManagerAnswerButton.WrongColorAnswer(), Child(shown, "a").GetComponent<Text>().color);
    }

    [Fact]
    public void Q06_SplitChar_SecondAnswerWord_ItsLettersAreCheckedToo()
    {
        // The extra word dog goes in as a wrong answer keyed ,1,. Its letters are expected to
        // follow those of cat.
        WithWrongAnswer("F11", "F11X", "dog", ",1,");
        BuildSplitChar();
        GameObject letters = Show("F11X").GetComponent<SplitCharController>().answerParent;
        // All six letters, from both words, sit under the same answers panel.
        Assert.Equal(new[] { "c", "a", "t", "d", "o", "g" }, Children(letters).Select(t => t.GetComponent<Text>().text));
        // A letter of the second word reports to the question like the first word's letters.
        Assert.False(Answer(() => Pointer.Click(Child(letters, "d"))));
    }

    /// <summary>
    /// Turns F18 into a split-word question. The student picks a word rather than a letter, and the
    /// correct view colours whole words.
    /// </summary>
    [Fact]
    public void Q06_SplitWord_StudentPicksTheFirstWord_ReportedRightThenWrong_CorrectViewColoursWords()
    {
        // Word ids count from 1 in reading order: "1," is "the".
        JsonObject copy = CopyOfSeed("F18", "F12W");
        // Setting questionTypeId to SPLIT_WORD sends the copy of F18 to the word page registered
        // at index 1.
        copy["question"]["questionTypeId"] = (int)QuestionType.SPLIT_WORD;
        copy["answers"][0]["correctAnswerText"] = "1,";
        GameObject question = Asset("SplitWord");
        var controller = question.AddComponent<SplitWordController>();
        controller.question = Label(question);
        controller.answerParent = Ui("Answers", question);
        GameObject correct = Asset("SplitWordCorrect");
        correct.AddComponent<CorrectAnswerSplitTemplate>().answerParent = Ui("Answers", correct);
        BuildController((qtc, go) =>
        {
            qtc.splitTypeManager = go.AddComponent<SplitTypeManager>();
            qtc.splitTypeManager.prefabTemplate = At(1, question);
            qtc.splitTypeManager.CorrectTemplate = At(1, correct);
        });

        GameObject words = Show("F12W").GetComponent<SplitWordController>().answerParent;
        // The sentence is split into one Text child per word, in reading order.
        Assert.Equal(new[] { "the", "red", "cat" }, Children(words).Select(t => t.GetComponent<Text>().text));
        Assert.True(Answer(() => Pointer.Click(Child(words, "the"))));
        Assert.False(Answer(() => Pointer.Click(Child(words, "cat"))));

        var shown = ShowCorrect().GetComponent<CorrectAnswerSplitTemplate>().answerParent;
        // The correct view colours the word the, the right one, as correct and cat as wrong.
        Assert.Equal(ManagerAnswerButton.CorrectColorAnswer(), Child(shown, "the").GetComponent<Text>().color);
        Assert.Equal(ManagerAnswerButton.WrongColorAnswer(), Child(shown, "cat").GetComponent<Text>().color);
    }

    // ---------------------------------------------------------------- Q7 split drag and drop

    /// <summary>The split-char drag-and-drop question page; its correct view shows the dropped letter.</summary>
    void BuildSplitCharDragDrop()
    {
        // The drag page gets a Canvas and its answers, box and picture panels. The correct view
        // only needs the box, labelled so that the dropped text can be read.
        GameObject question = Asset("SplitDrag", typeof(Canvas));
        var controller = question.AddComponent<SplitCharDragDropController>();
        controller.question = Label(question);
        controller.answerParent = Ui("Answers", question);
        controller.freezObject = Ui("Box", question, typeof(Image));
        controller.ObjectImageParent = Ui("Images", question);
        controller.DragAndDropSound = new AudioClip[2];
        GameObject correct = Asset("SplitDragCorrect");
        var view = correct.AddComponent<CorrectSplitCharDragDropTemplate>();
        view.freezObject = Ui("Box", correct, typeof(Image));
        Label(view.freezObject);
        view.spriteButton = Sprites;
        BuildController((qtc, go) =>
        {
            qtc.splitDragDropTemplate = go.AddComponent<SplitDragDropTemplate>();
            qtc.splitDragDropTemplate.prefabTemplate = At(0, question);
            qtc.splitDragDropTemplate.CorrectTemplate = At(0, correct);
        });
    }

    [Fact]
    public void Q07_SplitCharDragDrop_StudentDropsTheLetter_ReportedRightThenWrong_CorrectViewShowsIt()
    {
        BuildSplitCharDragDrop();
        var shown = Show("F17").GetComponent<SplitCharDragDropController>();
        // The box is placed at 500, 500, where each drag below ends.
        Place(shown.freezObject, 500, 500);
        Assert.True(Answer(() => Pointer.Drag(Child(shown.answerParent, "u"), new Vector2(500, 500))));
        // After the right drop the box shows u as its text.
        Assert.Equal("u", shown.freezObject.GetComponentInChildren<Text>().text);
        // s replaces u in the box, so the verdict turns to wrong.
        Assert.False(Answer(() => Pointer.Drag(Child(shown.answerParent, "s"), new Vector2(500, 500))));

        var built = ShowCorrect().GetComponent<CorrectSplitCharDragDropTemplate>();
        // The correct view writes the right letter into its box and gives the box the correct
        // sprite.
        Assert.Equal("u", TextOf(built.freezObject.transform));
        Assert.Same(Sprites.SpriteCorrect, built.freezObject.GetComponent<Image>().sprite);
    }

    [Fact]
    public void Q07_SplitCharDragDrop_SecondAnswerWord_RightLetterStillReportedRight()
    {
        // bat is added as a wrong word with an empty key. Its letters join the ones the student
        // can pick from.
        WithWrongAnswer("F17", "F17X", "bat", "");
        BuildSplitCharDragDrop();
        var shown = Show("F17X").GetComponent<SplitCharDragDropController>();
        Place(shown.freezObject, 500, 500);
        // The box judges a drop by the right word only; the wrong word just adds letters to pick from.
        Assert.True(Answer(() => Pointer.Drag(Child(shown.answerParent, "u"), new Vector2(500, 500))));
    }

    [Fact]
    public void Q07_Syllable_FrozenWordWithPicture_PictureShown_WithoutOneThePanelIsHidden()
    {
        // The frozen word "sun" (with a picture in F3P, none in F3N) is split into letters; one box takes two.
        foreach (string no in new[] { "F3P", "F3N" })
        {
            // Each copy marks its first entry as FREEZE_ANSWER. The picture is set only in F3P.
            JsonObject copy = CopyOfSeed("F17", no);
            copy["question"]["questionTypeId"] = (int)QuestionType.DRAG_DROP_SYLLABLE;
            copy["answers"][0]["isCorrect"] = (int)AnswerType.FREEZE_ANSWER;
            copy["answers"][0]["objectImg"] = no == "F3P" ? "sun" : null;
            // The drop entry is cloned from the frozen one, so isCorrect and objectImg must be
            // reset on the clone. This keeps the drop entry from becoming a second frozen word or
            // a second picture.
            JsonNode drop = copy["answers"][0].DeepClone();
            drop["isCorrect"] = (int)AnswerType.NOT_CORRECT_ANSWER;
            drop["correctAnswerText"] = "1,2,";
            drop["objectImg"] = null;
            copy["answers"].AsArray().Add(drop);
        }
        // The picture prefab keeps its Image on a child, which is where the shown sprite is looked
        // for.
        GameObject picture = Asset("Picture");
        Ui("Image", picture, typeof(Image));
        GameObject question = Asset("Syllable");
        var controller = question.AddComponent<DragDropSyllableController>();
        controller.question = Label(question);
        controller.answerDragParent = Ui("Letters", question);
        controller.answerDropParent = Ui("Boxes", question, typeof(CheckSyllable));
        controller.answerDropPrefab = Asset("Box", typeof(Image));
        controller.objectImageParent = Ui("Pictures", question);
        controller.objectIMGPrefab = picture;
        GameObject correct = Asset("SyllableCorrect", typeof(CorrectDragDropSyllableTemplate));
        BuildController((qtc, go) =>
        {
            qtc.splitDragDropTemplate = go.AddComponent<SplitDragDropTemplate>();
            qtc.splitDragDropTemplate.prefabTemplate = At(2, question);
            qtc.splitDragDropTemplate.CorrectTemplate = At(2, correct);
        });

        var shown = Show("F3P").GetComponent<DragDropSyllableController>();
        // With a picture, the panel is active and shows answersImages[0], the sprite loaded for
        // the frozen word.
        Assert.True(shown.objectImageParent.activeSelf);
        Assert.Same(Qtc.answersImages[0], shown.objectImageParent.GetComponentInChildren<Image>().sprite);
        // The F3P page is destroyed and one frame is run, so F3N is checked on a fresh page.
        UnityEngine.Object.Destroy(shown.gameObject);
        Loop.Run(1);
        // Without objectImg the picture panel stays inactive instead of showing an empty image.
        Assert.False(Show("F3N").GetComponent<DragDropSyllableController>().objectImageParent.activeSelf);
    }

    [Fact]
    public void Q07_SplitWordDragDrop_StudentDropsTheWord_ReportedRightThenWrong_CorrectViewShowsIt()
    {
        // The word drag page gets a Canvas, an answers panel and an Image box. Its correct view
        // only labels a box.
        GameObject question = Asset("SplitWord", typeof(Canvas));
        var controller = question.AddComponent<SplitWordDragDropController>();
        controller.Question = Label(question);
        controller.answerParent = Ui("Answers", question);
        controller.freezObject = Ui("Box", question, typeof(Image));
        controller.DragDropAudio = new AudioClip[2];
        GameObject correct = Asset("SplitWordCorrect");
        var view = correct.AddComponent<CorrectSplitWordDragDropTemplate>();
        view.freezObject = Ui("Box", correct, typeof(Image));
        Label(view.freezObject);
        view.spriteButton = Sprites;
        BuildController((qtc, go) =>
        {
            qtc.splitDragDropTemplate = go.AddComponent<SplitDragDropTemplate>();
            qtc.splitDragDropTemplate.prefabTemplate = At(1, question);
            qtc.splitDragDropTemplate.CorrectTemplate = At(1, correct);
        });

        var shown = Show("F18").GetComponent<SplitWordDragDropController>();
        // F18's sentence is split into one draggable tile per word, in reading order.
        Assert.Equal(new[] { "the", "red", "cat" }, Children(shown.answerParent).Select(TextOf));
        Place(shown.freezObject, 500, 500);
        // red is right. Dropping cat afterwards replaces it in the box and turns the verdict to
        // wrong.
        Assert.True(Answer(() => Pointer.Drag(Child(shown.answerParent, "red"), new Vector2(500, 500))));
        Assert.False(Answer(() => Pointer.Drag(Child(shown.answerParent, "cat"), new Vector2(500, 500))));

        var built = ShowCorrect().GetComponent<CorrectSplitWordDragDropTemplate>();
        Assert.Equal("red", TextOf(built.freezObject.transform));
    }

    // ---------------------------------------------------------------- Q8 repeating

    [Fact]
    public void Q08_Repeating_StudentDragsPicturesToTheBox_RightAtTheAskedCount_CorrectViewSplitsThem()
    {
        // Covers the repeating page. The student drags copies of one picture from a container into
        // a box until the box holds the asked count.
        GameObject question = Asset("Repeating");
        var controller = question.AddComponent<RepeatingTypeController>();
        controller.question = Label(question);
        controller.answerParent = Ui("Repeating", question);
        var manager = controller.answerParent.AddComponent<RepeatingManager>();
        manager.Container = Ui("Container", controller.answerParent, typeof(GridLayoutGroup), typeof(ContainerManger), typeof(DropChild));
        manager.DropBox = Ui("DropBox", controller.answerParent, typeof(Image), typeof(GridLayoutGroup), typeof(DropChild));
        manager.DropBox.GetComponent<DropChild>().solver = controller; // set in the scene: only the container's is set by code
        GameObject correct = Asset("RepeatingCorrect");
        var view = correct.AddComponent<CorrectRepeateing>();
        view.DropParent = Ui("Left", correct);
        view.DragParent = Ui("Taken", correct);
        BuildController((qtc, go) =>
        {
            qtc.repeatingTemplate = go.AddComponent<RepeatingTemplate>();
            qtc.repeatingTemplate.prefabTemplate = At(0, question);
            qtc.repeatingTemplate.correctTemplate = At(0, correct);
        });

        // The RepeatingManager sits on the answers panel, not on the page root, so it is read from
        // there.
        var shown = Show("F15").GetComponent<RepeatingTypeController>().answerParent.GetComponent<RepeatingManager>();
        // F15 fills the container with five copies of the first answer's picture.
        Assert.Equal(5, shown.Container.transform.childCount);
        Assert.All(Children(shown.Container), t => Assert.Same(Qtc.answersImages[0], t.GetComponent<Image>().sprite));
        Place(shown.DropBox, 500, 500, 300);
        // dragOne always drags whatever is first in the container, so each call moves one more
        // picture into the box.
        Action dragOne = () => Pointer.Drag(shown.Container.transform.GetChild(0).gameObject, new Vector2(500, 500));
        // With one or two pictures in the box the count is short, the third makes it right, and
        // the fourth overshoots. The asked count is therefore three.
        Assert.False(Answer(dragOne));
        Assert.False(Answer(dragOne));
        Assert.True(Answer(dragOne));
        Assert.False(Answer(dragOne));
        // Four pictures end in the box, and one stays in the container.
        Assert.Equal(4, shown.DropBox.transform.childCount);

        var built = ShowCorrect().GetComponent<CorrectRepeateing>();
        // The correct view splits the five into three taken and two left, not into the student's
        // four and one.
        Assert.Equal(3, built.DragParent.transform.childCount);
        Assert.Equal(2, built.DropParent.transform.childCount);
    }

    /// <summary>
    /// Covers the one-container page. An item clicked back out of the box must no longer count
    /// toward the box's total.
    /// </summary>
    [Fact]
    public void Q08_RepeatingOneContainer_ItemClickedOutOfTheBox_NoLongerCountsToTheTotal()
    {
        GameObject question = Asset("RepeatingOneContainer");
        var controller = question.AddComponent<RepeatingOneContainerController>();
        controller.question = Label(question);
        controller.ParentObject = Ui("Items", question);
        controller.ContainerPrefab = Asset("Item", typeof(Image), typeof(AudioSource));
        controller.ContainerDrop = Ui("Box", question, typeof(Image), typeof(DropToContainer));
        controller.DragAndDropSound = new AudioClip[2];
        GameObject correct = Asset("RepeatingOneContainerCorrect", typeof(CorrectRepeatingOneContainer));
        BuildController((qtc, go) =>
        {
            qtc.repeatingTemplate = go.AddComponent<RepeatingTemplate>();
            qtc.repeatingTemplate.prefabTemplate = At(1, question);
            qtc.repeatingTemplate.correctTemplate = At(1, correct);
        });
        // The copy is made after BuildController, and its answers array is replaced whole. Items 2
        // and 3 have isCorrect 1 and 5 has isCorrect 2, so with 2 + 3 = 5 the box is right only
        // when it holds both items.
        JsonObject copy = CopyOfSeed("F15", "F16");
        copy["question"]["questionTypeId"] = 16;
        // Single quotes keep the literal readable, and Replace turns them into the double quotes
        // JSON needs before parsing.
        copy["answers"] = JsonNode.Parse(("[{'id':1,'answerText':'2','isCorrect':1},{'id':2,'answerText':'3','isCorrect':1}," +
            "{'id':3,'answerText':'5','isCorrect':2}]").Replace('\'', '"'));

        var shown = Show("F16").GetComponent<RepeatingOneContainerController>();
        Place(shown.ContainerDrop, 500, 500, 300);
        // Items appear in answer order: child 0 is 2 and child 1 is 3.
        GameObject two = shown.ParentObject.transform.GetChild(0).gameObject, three = shown.ParentObject.transform.GetChild(1).gameObject;
        Assert.False(Answer(() => Pointer.Drag(three, new Vector2(500, 500))));
        // This click is outside Answer, so it is not judged; the frame run after it comes before
        // the next drag.
        Assert.True(Pointer.Click(shown.ContainerDrop.transform.GetChild(0).gameObject)); // the 3 is clicked away
        Loop.Run(1);
        Assert.False(Answer(() => Pointer.Drag(two, new Vector2(500, 500)))); // the box holds 2, not 5
        // Putting 3 back gives 2 + 3 = 5, so the verdict is right.
        Assert.True(Answer(() => Pointer.Drag(three, new Vector2(500, 500))));
    }

    /// <summary>
    /// Covers the group page. A second copy dropped onto a copy already in the box must be reported
    /// wrong.
    /// </summary>
    [Fact]
    public void Q08_RepeatingGroup_CopyDroppedOnAPlacedCopy_ReportedWrong()
    {
        GameObject question = Asset("RepeatingGroup");
        var controller = question.AddComponent<RepeatingGroupController>();
        controller.question = Label(question);
        controller.answerParent = Ui("Pictures", question);
        controller.AnswerPrefab = Asset("Picture", typeof(Image));
        BuildController((qtc, go) =>
        {
            qtc.repeatingTemplate = go.AddComponent<RepeatingTemplate>();
            qtc.repeatingTemplate.prefabTemplate = At(2, question);
            qtc.repeatingTemplate.correctTemplate = At(2, Asset("RepeatingGroupCorrect"));
        });
        JsonObject copy = CopyOfSeed("F15", "F19");
        copy["question"]["questionTypeId"] = 19;
        // There are two entries: apple with isCorrect 1 and basket with isCorrect -1, each with
        // its own objectImg.
        copy["answers"] = JsonNode.Parse("[{'id':1,'answerText':'a','isCorrect':1,'objectImg':'apple'},{'id':2,'answerText':'1','isCorrect':-1,'objectImg':'basket'}]".Replace('\'', '"'));

        GameObject shown = Show("F19"), apple = shown.GetComponent<RepeatingGroupController>().answerParent.transform.GetChild(0).gameObject;
        // The DropGroupContainer is built by the shown page, so it is found by type among the
        // page's children.
        GameObject box = shown.GetComponentInChildren<DropGroupContainer>().gameObject;
        Place(box, 500, 500, 300);
        // One apple in the box is right.
        Assert.True(Answer(() => Pointer.Drag(apple, new Vector2(500, 500))));
        // The next copy lands on the placed one, which takes drops too: the box shows two apples.
        GameObject placed = box.transform.GetChild(0).gameObject;
        // Pointer.Drag returns the object the drop landed on. Here it must be the placed apple,
        // not the box, and the verdict turns wrong.
        Assert.False(Answer(() => Assert.Same(placed, Pointer.Drag(apple, new Vector2(500, 500)))));
    }

    // ---------------------------------------------------------------- Q9 clocks

    [Fact]
    public void Q09_ClickClock_StudentClicksTheClockShowingTheTime_ReportedRightThenWrong()
    {
        GameObject clock = Asset("Clock", typeof(Image), typeof(Button), typeof(AudioSource), typeof(UtilityClickClockType), typeof(ArrowClock));
        // The clock gets two ClockSprite entries, and ArrowClock gets an empty ImageClock array
        // plus hour and minute hands to turn.
        clock.GetComponent<UtilityClickClockType>().ClockSprite = new[] { Spr("chosen"), Spr("chosenArabic") };
        var arrows = clock.GetComponent<ArrowClock>();
        arrows.ImageClock = new Sprite[0];
        arrows.hourTransform = (RectTransform)Ui("Hour", clock).transform;
        arrows.minuteTransform = (RectTransform)Ui("Minute", clock).transform;
        GameObject question = Asset("ClickClock");
        var controller = question.AddComponent<ClickClockController>();
        controller.question = Label(question);
        controller.ParentObject = Ui("Clocks", question);
        controller.ClockPrefab = clock;
        GameObject correct = Asset("ClickClockCorrect");
        var view = correct.AddComponent<CorrectClickClockController>();
        view.ParentObject = Ui("Clocks", correct);
        view.ClockPrefab = clock;
        // Each status array on the correct view holds two sprites: the correct sprite twice and
        // the wrong sprite twice.
        view.ClockStatus = new[] { Sprites.SpriteCorrect, Sprites.SpriteCorrect };
        view.wrongClock = new[] { Sprites.SpriteWrong, Sprites.SpriteWrong };
        BuildController((qtc, go) =>
        {
            qtc.timeTypeTemplate = go.AddComponent<TimeTypeTemplate>();
            qtc.timeTypeTemplate.prefabTemplate = At(0, question);
            qtc.timeTypeTemplate.CorrectTemplate = At(0, correct);
        });

        var clocks = Children(Show("F93").GetComponent<ClickClockController>().ParentObject).Select(t => t.GetComponent<ArrowClock>()).ToList();
        // Clocks are found by their timeFormate text. F93 shows 3:00 and 6:30 among them.
        ArrowClock three = clocks.Single(c => c.timeFormate == "3:00"), half = clocks.Single(c => c.timeFormate == "6:30");
        // At 3:00 the hour hand turns 90 degrees clockwise, which is -90 on Unity's
        // counter-clockwise z angle. Adding 360 and taking % 360 maps both -90 and 270 to 270, and
        // the last argument compares to one decimal place.
        Assert.Equal(270f, (three.hourTransform.rotation.eulerAngles.z + 360) % 360, 1); // hour hand on the 3
        Assert.True(Answer(() => Pointer.Click(three.gameObject)));
        Assert.False(Answer(() => Pointer.Click(half.gameObject)));

        var built = ShowCorrect().GetComponent<CorrectClickClockController>();
        // The correct view builds only the right clock, marked with the correct sprite.
        Transform shown = Children(built.ParentObject).Single();
        Assert.Equal("3:00", shown.GetComponent<ArrowClock>().timeFormate);
        Assert.Same(Sprites.SpriteCorrect, shown.GetComponent<Image>().sprite);
        // The clock the student chose last, 6:30, gets the wrong sprite on the question page
        // itself.
        Assert.Same(Sprites.SpriteWrong, half.GetComponent<Image>().sprite);
    }

    // ---------------------------------------------------------------- Q10 balance

    [Fact]
    public void Q10_Balance_StudentLoadsTheRightPan_RightWhenBothWeighTheSame_CorrectViewShowsWeights()
    {
        // Covers the balance page. Weights are dragged onto the right pan until it weighs the same
        // as the left side.
        GameObject weight = Asset("Weight", typeof(Image), typeof(CanvasGroup));
        Label(weight);
        GameObject question = Asset("Balance", typeof(ShowCorrectAnswerBalance));
        var controller = question.AddComponent<BalanceOneWeightController>();
        controller.question = Label(question);
        controller.ReadQuestion = Add<AudioSource>(question, "Read");
        controller.wieghtParent = Ui("Weights", question, typeof(GridLayoutGroup));
        controller.leftHandParent = Ui("Left", question);
        controller.wieghtPrefab = weight;
        controller.DragAndDropSound = new AudioClip[2];
        // The right pan takes drops and holds the CheckAnswerBalance, which is given the left hand
        // and the pan itself as the two sides.
        GameObject right = Ui("Right", question, typeof(Image), typeof(DropBalanceType), typeof(CheckAnswerBalance));
        right.GetComponent<CheckAnswerBalance>().LeftHandBalance = controller.leftHandParent;
        right.GetComponent<CheckAnswerBalance>().RightHandBalance = right;
        var scales = question.GetComponent<ShowCorrectAnswerBalance>();
        scales.RotationBalance = Ui("Beam", question);
        // GameAnswer holds the left pan image, then the right pan image.
        scales.GameAnswer = new[] { Add<Image>(question, "LeftPan"), Add<Image>(question, "RightPan") };
        // The correct view is a second copy whose controller the scene keeps off; BalanceCorrectAnswer draws it.
        GameObject correct = Asset("BalanceCorrect");
        correct.AddComponent<BalanceOneWeightController>().enabled = false;
        var view = correct.AddComponent<BalanceCorrectAnswer>();
        view.question = Label(correct);
        view.rightHandParent = Ui("Right", correct);
        view.leftHandParent = Ui("Left", correct);
        view.wieghtPrefab = weight;
        view.StatusAnswer = new[] { Sprites.SpriteCorrect, Sprites.SpriteWrong };
        BuildController((qtc, go) =>
        {
            qtc.balanceTypeTemplate = go.AddComponent<BalanceTypeTemplate>();
            qtc.balanceTypeTemplate.prefabTemplate = At(0, question);
            qtc.balanceTypeTemplate.CorrectAnswerTemplate = At(0, correct);
        });

        GameObject shown = Show("F50");
        var weights = shown.GetComponent<BalanceOneWeightController>().wieghtParent;
        // The pan is found by name under the shown page; it is the object created as Right above.
        GameObject pan = shown.GetComponent<ShowCorrectAnswerBalance>().transform.Find("Right").gameObject;
        Place(pan, 500, 500, 300);
        // The left side weighs 10. A 4 alone is short, 4 + 6 = 10 balances, and adding 3 makes 13,
        // which is wrong again.
        Assert.False(Answer(() => Pointer.Drag(Child(weights, "4"), new Vector2(500, 500))));
        Assert.True(Answer(() => Pointer.Drag(Child(weights, "6"), new Vector2(500, 500))));
        Assert.False(Answer(() => Pointer.Drag(Child(weights, "3"), new Vector2(500, 500))));

        var built = ShowCorrect().GetComponent<BalanceCorrectAnswer>();
        // The correct view rebuilds the 4 and the 6 on the right and one weight reading 10 on the
        // left.
        Assert.Equal(new[] { "4", "6" }, Children(built.rightHandParent).Select(TextOf));
        Assert.Equal("10", TextOf(built.leftHandParent.transform.GetChild(0)));
    }

    // ---------------------------------------------------------------- Q11 parentheses

    [Fact]
    public void Q11_Parentheses_StudentPlacesBothBrackets_CheckedAgainstTheCorrectExpression()
    {
        // Covers the parentheses page. Bracket tiles are dragged into an expression, and the
        // result is compared with the correct grouping.
        GameObject tile = Asset("Char", typeof(Image));
        tile.tag = "Parentheses";
        Label(tile);
        GameObject spacer = Asset("Space", typeof(Image));
        spacer.tag = "Parentheses";
        GameObject question = Asset("Parentheses", typeof(CheckParenthesesType));
        var controller = question.AddComponent<ParenthesesDragController>();
        controller.question = Label(question);
        controller.answerParent = Ui("Expression", question);
        controller.answerPrefab = tile;
        controller.emptyObject = spacer;
        GameObject brackets = Ui("Answers", question);
        foreach (string b in new[] { "(", ")" })
        {
            GameObject bracket = Ui(b, brackets, typeof(Image), typeof(CanvasGroup), typeof(DragBrackets));
            // Each bracket reports its drop to the page controller through solver.
            bracket.GetComponent<DragBrackets>().solver = controller;
            Label(bracket).text = b;
        }
        GameObject correct = Asset("ParenthesesCorrect");
        var view = correct.AddComponent<CorrectParenthesesDragTemplate>();
        view.answerParent = Ui("Expression", correct);
        view.answerPrefab = tile;
        view.emptyObject = spacer;
        BuildController((qtc, go) =>
        {
            qtc.parenthesesTemplate = go.AddComponent<ParenthesesTemplate>();
            qtc.parenthesesTemplate.prefabTemplate = At(0, question);
            qtc.parenthesesTemplate.correctTemplate = At(0, correct);
        });

        GameObject shown = Show("F300");
        GameObject expression = shown.GetComponent<ParenthesesDragController>().answerParent;
        // As laid out on screen: the spacer, then 2 + 3 x 4, 100 px apart.
        List<Transform> row = Children(expression).ToList();
        // The row is laid out at x = 0, 100, 200 and so on, at y 100: the spacer at 0, then 2, +,
        // 3, x, 4.
        for (int i = 0; i < row.Count; i++) Place(row[i].gameObject, 100 * i, 100, 80);
        GameObject open = shown.transform.Find("Answers/(").gameObject, close = shown.transform.Find("Answers/)").gameObject;
        // The spacer has no Text, so ?. yields null and string.Concat skips it. The string shows
        // only the characters and the brackets.
        string Expression() => string.Concat(Children(expression).Select(t => t.GetComponentInChildren<Text>()?.text));

        // Dropping ( on the spacer's point puts it before 2. With only one bracket placed the
        // answer is still wrong.
        Assert.False(Answer(() => Pointer.Drag(open, new Vector2(0, 100)))); // after the spacer
        // Dropping ) at 3's position closes the bracket after 3, giving (2+3)x4, the right
        // grouping.
        Assert.True(Answer(() => Pointer.Drag(close, Position(Child(expression, "3")))));
        Assert.Equal("(2+3)x4", Expression());
        // Moving ) to 4's position gives (2+3x4). That groups the whole expression, which is
        // wrong.
        Assert.False(Answer(() => Pointer.Drag(close, Position(Child(expression, "4")))));
        Assert.Equal("(2+3x4)", Expression());

        var built = ShowCorrect().GetComponent<CorrectParenthesesDragTemplate>();
        Assert.Equal("(2+3)x4", string.Concat(Children(built.answerParent).Select(t => t.GetComponentInChildren<Text>()?.text)));
        // The ( in the correct view is coloured with the correct colour.
        Assert.Equal(ManagerAnswerButton.CorrectColorAnswer(), Child(built.answerParent, "(").GetComponent<Image>().color);
    }

    /// <summary>
    /// Drops are aimed at a tile's world position, with z dropped.
    /// </summary>
    static Vector2 Position(GameObject go) => new Vector2(go.transform.position.x, go.transform.position.y);

    // ---------------------------------------------------------------- Q12 number line

    [Fact]
    public void Q12_FillNumberLine_StudentFillsTheMissingMark_ReportedRightThenWrong()
    {
        GameObject input = FillInput();
        GameObject question = Asset("FillNumberLine");
        var controller = question.AddComponent<FillNumberLineTemplate>();
        // The line that holds the chunks starts inactive. Four chunks, each with start and end
        // labels and a hidden input, are prebuilt under its grid.
        GameObject line = Ui("Line", question, typeof(FillNumberLineController));
        line.SetActive(false);
        controller.question = Label(question);
        controller.SelectSprite = Sprites.SpriteSelect;
        GameObject grid = Ui("Grid", line);
        line.GetComponent<FillNumberLineController>().gridParent = grid.transform;
        for (int i = 0; i < 4; i++)
        {
            var chunk = Ui("Chunk" + i, grid).AddComponent<UtilityFillNumberLine>();
            chunk.startValue = Label(chunk.gameObject, "Start");
            chunk.endValue = Label(chunk.gameObject, "End");
            GameObject field = Ui("Input", chunk.gameObject, typeof(Image), typeof(InputField));
            field.SetActive(false);
            chunk.inputField = field.GetComponent<InputField>();
        }
        GameObject correct = FillCorrect(input);
        BuildController((qtc, go) =>
        {
            qtc.managerNumberLineType = go.AddComponent<ManagerNumberLineType>();
            qtc.managerNumberLineType.prefabTemplate = At(1, question);
            qtc.managerNumberLineType.correctTemplate = At(1, correct);
        });

        GameObject shown = Show("F31");
        var chunks = shown.GetComponentsInChildren<UtilityFillNumberLine>();
        // F31 counts 0, 2, blank, 6 in steps of two. The third chunk has no start value and is the
        // blank, so its input is the one switched on.
        Assert.Equal(new[] { "0", "2", "", "6" }, chunks.Select(c => c.startValue.text));
        InputField blank = chunks[2].inputField;
        Assert.True(blank.gameObject.activeSelf);
        // 4 fits the step of two; 5 does not.
        Assert.True(Answer(() => blank.text = "4"));
        Assert.False(Answer(() => blank.text = "5"));
        AssertFillCorrectView(ShowCorrect(), "4");
    }

    // ---------------------------------------------------------------- Q13 blocks

    [Fact]
    public void Q13_Blocks_StudentClicksTheNumberTheBlocksShow_ReportedRightThenWrong()
    {
        GameObject answer = ClickAnswer();
        GameObject question = Asset("Blocks");
        var controller = question.AddComponent<BlockTypeController>();
        controller.question = Label(question);
        // The blocks page takes a RandomAnswer on its answers panel, so answers are found by text.
        controller.answerParent = Ui("Answers", question, typeof(RandomAnswer));
        controller.answerPrefab = answer.GetComponent<Button>();
        controller.spriteButton = Sprites;
        controller.blockUtility = Ui("Blocks", question).AddComponent<BlockTypeUtility>();
        var blocks = controller.blockUtility;
        blocks.hundredsPrefab = Asset("Hundred");
        blocks.tensPrefab = Asset("Ten");
        blocks.onesPrefab = Asset("One");
        blocks.hundredsParent = Ui("Hundreds", blocks.gameObject).transform;
        blocks.tensParent = Ui("Tens", blocks.gameObject).transform;
        blocks.onesParent = Ui("Ones", blocks.gameObject).transform;
        // The block panel starts inactive, with one prefab and one parent each for hundreds, tens
        // and ones.
        blocks.gameObject.SetActive(false);
        GameObject correct = ClickCorrect(answer, Sprites);
        BuildController((qtc, go) =>
        {
            qtc.managerBlockType = go.AddComponent<ManagerBlockType>();
            qtc.managerBlockType.prefabTemplate = At(0, question);
            qtc.managerBlockType.CorrectTemplate = At(0, correct);
        });

        // F34 shows 23 as two ten-blocks and three one-blocks. With no hundreds, the hundreds
        // parent stays hidden.
        var shown = Show("F34").GetComponent<BlockTypeController>();
        Assert.Equal(2, shown.blockUtility.tensParent.childCount);
        Assert.Equal(3, shown.blockUtility.onesParent.childCount);
        Assert.False(shown.blockUtility.hundredsParent.gameObject.activeSelf);
        Assert.True(Answer(() => Pointer.Click(Child(shown.answerParent, "23"))));
        // 32 has the same digits in the other order, so only the place values tell it apart from
        // 23.
        Assert.False(Answer(() => Pointer.Click(Child(shown.answerParent, "32"))));
        AssertClickCorrectView("23");
    }

    // ---------------------------------------------------------------- Q14 calendar

    static List<GameObject> DayBoxes(GameObject calendar, bool clickable)
    {
        // Builds 37 day boxes under one Days panel. Only the question calendar's boxes get a
        // ClickDayChecker pointed at that panel, so only they react as days.
        GameObject days = Ui("Days", calendar);
        var boxes = new List<GameObject>();
        for (int i = 0; i < 37; i++)
        {
            GameObject box = Ui("Day" + i, days, typeof(Image), typeof(Button));
            Label(box);
            if (clickable) box.AddComponent<ClickDayChecker>().BoxsCalendar = days.transform;
            boxes.Add(box);
        }
        return boxes;
    }

    [Fact]
    public void Q14_ClickOnCalendar_StudentClicksTheDay_ReportedRightThenWrong_CorrectViewMarksIt()
    {
        GameObject question = Asset("ClickOnCalendar");
        var controller = question.AddComponent<ClickOnCalendarController>();
        controller.question = Label(question);
        controller.Calender = Ui("Calendar", question).AddComponent<GenerateCalender>();
        controller.Calender.MonthName = Label(controller.Calender.gameObject, "Month");
        // Both calendars are built with the same box count, so box indexes match between the
        // question and its correct view.
        controller.Calender.BoxsDays = DayBoxes(controller.Calender.gameObject, true);
        GameObject correct = Asset("ClickOnCalendarCorrect");
        var view = correct.AddComponent<CorrectClickOnCalendar>();
        view.Calendar = Ui("Calendar", correct).AddComponent<GenerateCorrectCalender>();
        view.Calendar.MonthName = Label(view.Calendar.gameObject, "Month");
        view.Calendar.BoxsDays = DayBoxes(view.Calendar.gameObject, false);
        BuildController((qtc, go) =>
        {
            qtc.calendarTypeManager = go.AddComponent<CalendarTypeManager>();
            qtc.calendarTypeManager.prefabTemplate = At(1, question);
            qtc.calendarTypeManager.CorrectTemplate = At(1, correct);
        });

        var calendar = Show("F59").GetComponent<ClickOnCalendarController>().Calender;
        // F59's month label reads March.
        Assert.Equal("March", calendar.MonthName.text);
        // March starts on the fourth box, so the 15th is box 17.
        Assert.Equal("15", TextOf(calendar.BoxsDays[14].transform));
        // Box 14 holds 15, so clicking it is right. Box 15 holds the next day, and clicking it
        // turns the verdict to wrong.
        Assert.True(Answer(() => Pointer.Click(calendar.BoxsDays[14])));
        Assert.False(Answer(() => Pointer.Click(calendar.BoxsDays[15])));

        var built = ShowCorrect().GetComponent<CorrectClickOnCalendar>().Calendar;
        // The correct calendar puts 15 in the same box 14 and colours it with the correct colour.
        GameObject day = built.BoxsDays[14];
        Assert.Equal("15", TextOf(day.transform));
        Assert.Equal(ManagerAnswerButton.CorrectColorAnswer(), day.GetComponent<Image>().color);
    }
}
