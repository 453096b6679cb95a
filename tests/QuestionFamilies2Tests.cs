/*
 * Runs each question family from Q15 to Q28 end to end on a built page. Every test assembles a
 * question prefab and a correct-answer prefab from bare UI objects and hands both to the family's
 * type manager through BuildController. It then shows a seed question and acts as the student,
 * either through Pointer or by calling the components' own handlers. Answer wraps one student
 * action and yields what the question controller then reports, so each True/False pair checks
 * right and then wrong on the same shown question. ShowCorrect builds the correct-answer view for
 * that question, and its contents are checked last. Some tests edit a copy of a seed (CopyOfSeed)
 * before Show, and some wire button or drop handlers by hand because these prefabs carry no scene
 * wiring.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>
/// Question families Q15–Q28 (JOBS.md section 3), as in QuestionFamilies1Tests: a seed question goes
/// through QuestionTypeController.CheckType to its manager, the student answers it, the question
/// controller reports right, then wrong, and the correct-answer view shows the right answer.
/// </summary>
public class QuestionFamilies2Tests : QuestionPageTest
{
    // ---------------------------------------------------------------- Q15 tally marks

    [Fact]
    public void Q15_TallyMarks_StudentClicksTheCountTheMarksShow_ReportedRightThenWrong()
    {
        // ClickAnswer gives the answer button prefab; only its Button component is handed to the
        // controller, as AnswerPrefab.
        GameObject answer = ClickAnswer();
        GameObject line = Asset("TallyLine");
        var marks = line.AddComponent<TallyMarksLine>();
        marks.ImageContainer = Add<Image>(line, "Picture");
        // g runs 0 to 1 and m runs 0 to 4, so Marks ends up holding ten marks in group order and
        // GroupObject holds the two groups. Each mark starts inactive, so any mark found active
        // later was switched on by the controller.
        for (int g = 0; g < 2; g++)
        {
            GameObject group = Ui("Group" + g, line);
            marks.GroupObject.Add(group);
            for (int m = 0; m < 5; m++)
            {
                GameObject mark = Ui("Mark", group);
                mark.SetActive(false);
                marks.Marks.Add(mark);
            }
        }
        // The line prefab becomes AnswerContainerPrefab, and answerFreezeParent is where the shown
        // question's line is placed; the test looks for the TallyMarksLine under that parent after
        // Show.
        GameObject question = Asset("Tally");
        var controller = question.AddComponent<TallyMarksController>();
        controller.question = Label(question);
        controller.answerFreezeParent = Ui("Marks", question);
        controller.AnswerContainerPrefab = line;
        controller.AnswerParent = Ui("Answers", question, typeof(RandomAnswer));
        controller.AnswerPrefab = answer.GetComponent<Button>();
        controller.multiAnswerBox = Ui("MultiAnswer", question);
        controller.spriteButton = Sprites;
        // The correct view needs only an answer parent with a grid layout; after ShowCorrect it
        // holds the answers it was built with.
        GameObject correct = Asset("TallyCorrect");
        correct.AddComponent<ShortClickCorrectAnswer>().answerParent = Ui("Answers", correct, typeof(GridLayoutGroup));
        // At fills index 0 of the manager's template arrays; the question and its correct view
        // share that index, so both are picked for the same seed.
        BuildController((qtc, go) =>
        {
            qtc.tallyMraksTypeManager = go.AddComponent<TallyMraksTypeManager>();
            qtc.tallyMraksTypeManager.prefabTemplate = At(0, question);
            qtc.tallyMraksTypeManager.CorrectTemplate = At(0, correct);
        });

        // Seed F66 leaves seven of the ten marks active, so the button named "7" is right.
        // Pressing "5" afterwards on the same question is reported wrong.
        var shown = Show("F66").GetComponent<TallyMarksController>();
        var tally = shown.answerFreezeParent.GetComponentInChildren<TallyMarksLine>();
        Assert.Equal(7, tally.Marks.Count(m => m.activeSelf));
        Assert.True(Answer(() => Pointer.Click(Child(shown.AnswerParent, "7"))));
        Assert.False(Answer(() => Pointer.Click(Child(shown.AnswerParent, "5"))));

        // Single() also asserts that the correct view built exactly one answer; it must read "7"
        // and carry the correct sprite from the shared Sprites set.
        Transform right = Children(ShowCorrect().GetComponent<ShortClickCorrectAnswer>().answerParent).Single();
        Assert.Equal("7", TextOf(right));
        Assert.Same(Sprites.SpriteCorrect, right.GetComponent<Image>().sprite);
    }

    // ---------------------------------------------------------------- Q16 counting and pictures

    [Fact]
    public void Q16_DragDropPictures_StudentSortsThePicturesIntoTheirZones_RightWhenAllAreIn()
    {
        // A draggable picture needs an Image, a CanvasGroup and the drag component. A zone has
        // three children in a fixed order: Frame (0), its label (1) and the Drop area (2). The
        // test reaches the drop area by index 2.
        GameObject picture = Asset("Picture", typeof(Image), typeof(CanvasGroup), typeof(DragRepeatingPictureUI));
        GameObject zone = Asset("Zone");
        Ui("Frame", zone);
        Label(zone);
        Ui("Drop", zone, typeof(Image), typeof(DropRepeatingPictureUI));
        GameObject question = Asset("DragDropPictures");
        var controller = question.AddComponent<DragDropPictureTemplate>();
        controller.question = Label(question);
        controller.answerDragParent = Ui("Pictures", question, typeof(RandomAnswer));
        controller.answerDropParent = Ui("Zones", question, typeof(CheckDDPicture));
        controller.dropContainerPrefab = zone;
        controller.answerDragPrefab = picture;
        // The correct view's container repeats the zone layout: Frame (0), label (1) and a
        // Pictures holder (2). The final asserts read the label and the picture count by those
        // indexes.
        GameObject cell = Asset("Container", typeof(CointainerCell));
        Ui("Frame", cell);
        Label(cell);
        Ui("Pictures", cell);
        GameObject correct = Asset("DragDropPicturesCorrect");
        var view = correct.AddComponent<CorrectDragDropPictureTemplate>();
        view.cointainerPrefab = cell;
        view.cointainerParent = Ui("Containers", correct);
        BuildController((qtc, go) =>
        {
            qtc.countingTypeManager = go.AddComponent<CountingTypeManager>();
            qtc.countingTypeManager.prefabTemplate = At(1, question);
            qtc.countingTypeManager.correctTemplate = At(1, correct);
        });

        // F24 puts three pictures in the tray.
        var shown = Show("F24").GetComponent<DragDropPictureTemplate>();
        Assert.Equal(3, shown.answerDragParent.transform.childCount);
        // The drop areas of the zones labelled apples and pears are placed apart, centred at x 500
        // and x 800 with size 200, so a drag ending at either point lands in one zone only.
        GameObject apples = Child(shown.answerDropParent, "apples").transform.GetChild(2).gameObject;
        GameObject pears = Child(shown.answerDropParent, "pears").transform.GetChild(2).gameObject;
        Place(apples, 500, 500, 200);
        Place(pears, 800, 500, 200);
        // Picture searches the tray again on every call, so each drag takes a picture with that id
        // that is in the tray at that moment. First throws if none is left.
        GameObject Picture(int answerId) => shown.answerDragParent.GetComponentsInChildren<DragRepeatingPictureUI>().First(p => p.answerId == answerId).gameObject;
        // Trace: the first 2401 goes to apples while pears is empty, so wrong. The second 2401
        // also goes to apples while pears is still empty, so wrong. A 2402 into pears fills both
        // zones, so right.
        Assert.False(Answer(() => Pointer.Drag(Picture(2401), new Vector2(500, 500))));
        Assert.False(Answer(() => Pointer.Drag(Picture(2401), new Vector2(500, 500))));
        Assert.True(Answer(() => Pointer.Drag(Picture(2402), new Vector2(800, 500))));
        // Dragging the placed pear (child 0 of the pears area) into apples spoils the answer, and
        // apples then holds three pictures.
        Assert.False(Answer(() => Pointer.Drag(pears.transform.GetChild(0).gameObject, new Vector2(500, 500))));
        Assert.Equal(3, apples.transform.childCount);

        // The correct view builds one container per zone, labelled apples then pears, holding two
        // and one pictures: the placement that was reported right above.
        var containers = Children(ShowCorrect().GetComponent<CorrectDragDropPictureTemplate>().cointainerParent).ToList();
        Assert.Equal(new[] { "apples", "pears" }, containers.Select(c => c.GetChild(1).GetComponent<Text>().text));
        Assert.Equal(new[] { 2, 1 }, containers.Select(c => c.GetChild(2).childCount));
    }

    /// <summary>
    /// Two boxes in the shape pattern each expect a numbered piece. The answer counts as right only
    /// while every box holds its own piece.
    /// </summary>
    [Fact]
    public void Q16_CompleteShapePattern_EachBoxTakesThePieceOfItsNumber_CorrectViewFillsTheBoxes()
    {
        // DragDropAudio gets a two-slot clip array whose entries stay null.
        GameObject piece = Asset("Piece", typeof(Image), typeof(Button), typeof(CanvasGroup), typeof(DragPattern));
        piece.GetComponent<DragPattern>().DragDropAudio = new AudioClip[2];
        // A box takes dropped pieces as children in a horizontal row. Each shape in the pattern
        // comes from the Shape prefab and its Image child.
        GameObject box = Asset("Box", typeof(Image), typeof(DropPattern), typeof(HorizontalLayoutGroup));
        GameObject shape = Asset("Shape");
        Ui("Image", shape, typeof(Image));
        GameObject question = Asset("ShapePattern");
        var controller = question.AddComponent<CompleteShapePatternTemplate>();
        controller.question = Label(question);
        controller.answerDragParent = Ui("Pieces", question, typeof(RandomAnswer), typeof(HorizontalLayoutGroup), typeof(ContentSizeFitter));
        controller.answerDropParent = Ui("Pattern", question, typeof(CheckDropPattern));
        // CheckDropPattern's DropObject list is created here, empty, before Show builds the
        // pattern.
        controller.answerDropParent.GetComponent<CheckDropPattern>().DropObject = new List<GameObject>();
        controller.answerDropPrefab = box;
        controller.freezeImagePrefab = shape;
        controller.answerDragPrefab = piece.GetComponent<Button>();
        // The correct view gets the same box, shape and piece prefabs, so it rebuilds the same
        // pattern with pieces already in the boxes.
        GameObject correct = Asset("ShapePatternCorrect");
        var view = correct.AddComponent<CorrectCompleateShapePattern>();
        view.answerDropParent = Ui("Pattern", correct);
        view.answerDropPrefab = box;
        view.freezeImagePrefab = shape;
        view.answerDragPrefab = piece.GetComponent<Button>();
        BuildController((qtc, go) =>
        {
            qtc.countingTypeManager = go.AddComponent<CountingTypeManager>();
            qtc.countingTypeManager.prefabTemplate = At(3, question);
            qtc.countingTypeManager.correctTemplate = At(3, correct);
        });

        // Besides the two boxes, F42's pattern has four shapes, as the next assert counts. The
        // boxes expect the pieces numbered 1 and 2.
        var shown = Show("F42").GetComponent<CompleteShapePatternTemplate>();
        List<DropPattern> boxes = shown.answerDropParent.GetComponentsInChildren<DropPattern>().ToList();
        Assert.Equal(4, shown.answerDropParent.transform.childCount - boxes.Count); // the pattern's shapes
        Assert.Equal(new[] { "1", "2" }, boxes.Select(b => b.correctAnswer));
        // Box 0 sits at x 500 and box 1 at x 700; every drag below ends on one of these two
        // points.
        Place(boxes[0].gameObject, 500, 500);
        Place(boxes[1].gameObject, 700, 500);
        // Piece looks through the tray first and then inside each box, matching by object name. It
        // finds a piece wherever the last drag left it.
        GameObject Piece(string id) => shown.answerDragParent.transform.Cast<Transform>().Concat(boxes.SelectMany(b => b.transform.Cast<Transform>()))
            .First(t => t.name == id).gameObject;
        // Trace: 4202 into box 0 leaves box 1 empty, so wrong. 4203 into box 1 fills both boxes,
        // so right. 4204 into box 1 is wrong; box 1 then holds 4204 as child 0, and 4203 is back
        // under the tray.
        Assert.False(Answer(() => Pointer.Drag(Piece("4202"), new Vector2(500, 500))));
        Assert.True(Answer(() => Pointer.Drag(Piece("4203"), new Vector2(700, 500))));
        Assert.False(Answer(() => Pointer.Drag(Piece("4204"), new Vector2(700, 500))));
        Assert.Equal("4204", boxes[1].transform.GetChild(0).name);
        Assert.Equal(shown.answerDragParent.transform, Piece("4203").transform.parent); // sent back

        // The true argument makes GetComponentsInChildren include inactive boxes too. Each box in
        // the correct view holds its right piece as child 0, and every DropPattern there is
        // disabled.
        var filled = ShowCorrect().GetComponent<CorrectCompleateShapePattern>().answerDropParent.GetComponentsInChildren<DropPattern>(true);
        Assert.Equal(new[] { "4202", "4203" }, filled.Select(b => b.transform.GetChild(0).name));
        Assert.All(filled, b => Assert.False(b.enabled));
    }

    // ---------------------------------------------------------------- Q17 compare size

    [Fact]
    public void Q17_CompareSize_StudentClicksTheBiggest_ReportedRightThenWrong_CorrectViewColoursBoth()
    {
        // Each picture is an Image button with an AudioSource and an Image child. The shown
        // pictures carry UtilityCompareSize, which the test reads for each answer's id.
        GameObject answer = Asset("Picture", typeof(Image), typeof(Button), typeof(AudioSource));
        Ui("Image", answer, typeof(Image));
        GameObject question = Asset("CompareSize");
        var controller = question.AddComponent<CompareSizeController>();
        controller.question = Label(question);
        controller.answerParent = Ui("Answers", question, typeof(RandomAnswer));
        controller.answerPrefab = answer;
        GameObject correct = Asset("CompareSizeCorrect");
        var view = correct.AddComponent<CorrectCompareSizeTemplate>();
        view.answerParent = Ui("Answers", correct);
        view.answerPrefab = answer.GetComponent<Button>();
        BuildController((qtc, go) =>
        {
            // The compare family has its own manager on QuestionTypeController, filled at index 0
            // like the others.
            qtc.managerCompareTemplate = go.AddComponent<ManagerCompareTemplate>();
            qtc.managerCompareTemplate.prefabTemplate = At(0, question);
            qtc.managerCompareTemplate.correctTemplate = At(0, correct);
        });

        // F4 shows answers 401 and 402; the test finds them by the id held in UtilityCompareSize,
        // not by child order.
        var pictures = Show("F4").GetComponent<CompareSizeController>().answerParent.GetComponentsInChildren<UtilityCompareSize>();
        GameObject elephant = pictures.First(p => p.answerObject.id == 401).gameObject;
        GameObject mouse = pictures.First(p => p.answerObject.id == 402).gameObject;
        Assert.Equal(new Vector2(500, 500), ((RectTransform)elephant.transform).sizeDelta); // size 1 is the biggest
        // The biggest picture, answer 401, is right; clicking the smaller 402 afterwards is
        // reported wrong.
        Assert.True(Answer(() => Pointer.Click(elephant)));
        Assert.False(Answer(() => Pointer.Click(mouse)));

        // Both pictures appear in the correct view. Child 0 gets the correct colour and child 1
        // the wrong colour, both from ManagerAnswerButton.
        var shown = Children(ShowCorrect().GetComponent<CorrectCompareSizeTemplate>().answerParent).ToList();
        Assert.Equal(ManagerAnswerButton.CorrectColorAnswer(), shown[0].GetComponent<Image>().color);
        Assert.Equal(ManagerAnswerButton.WrongColorAnswer(), shown[1].GetComponent<Image>().color);
    }

    // ---------------------------------------------------------------- Q18 colouring words

    [Fact]
    public void Q18_ColoringWord_QuestionIsShownWithItsWordsAttached()
    {
        GameObject question = Asset("ColoringWord");
        var controller = question.AddComponent<ColoringWordController>();
        controller.question = Label(question);
        controller.answerParent = Ui("Words", question);
        // The read-question button sits inside an AudioContainer whose title label is set. Its
        // AudioSprite array holds one idle sprite.
        GameObject audio = Ui("Audio", question, typeof(Image), typeof(AudioContainer));
        audio.GetComponent<AudioContainer>().title = Label(audio, "Title");
        controller.ReadQuestion = Ui("ReadQuestion", audio, typeof(Image), typeof(Button), typeof(AudioSource), typeof(ReadQuestionController));
        controller.ReadQuestion.GetComponent<ReadQuestionController>().AudioSprite = new[] { Sprites.SpriteIdel };
        // The correct view is a bare object carrying only its controller component.
        GameObject correct = Asset("ColoringWordCorrect", typeof(CorrectColoringWordController));
        BuildController((qtc, go) =>
        {
            qtc.coloringTypeManager = go.AddComponent<ColoringTypeManager>();
            qtc.coloringTypeManager.prefabTemplate = At(0, question);
            qtc.coloringTypeManager.CorrectTemplate = At(0, correct);
        });

        // F6 is shown through the colouring manager at index 0.
        var shown = Show("F6").GetComponent<ColoringWordController>();
        Assert.Equal("Colour the word that names an animal", shown.question.text);
        Assert.False(shown.ReadQuestion.activeSelf); // the question has no reading
        // Its words are handed to UtilityColoring, which (like the correct view) does nothing in src:
        // this type has no answer path to report.
        Assert.Equal(new[] { 601, 602 }, shown.answerParent.GetComponents<UtilityColoring>().Select(u => u.AnswerObject.id));
        // A non-null sceneObject shows that the manager handed the question to the correct view as
        // well.
        Assert.NotNull(ShowCorrect().GetComponent<CorrectColoringWordController>().sceneObject);
    }

    // ---------------------------------------------------------------- Q19 match lines

    static List<MatchLineCell> MatchCells(GameObject parent, string side, int x)
    {
        // Builds two cells for one side of a board: rows 0 and 1, stacked 200 apart at y 100 and y
        // 300 at the given x. Each cell gets a label in questionText and its row in oldIndex, and
        // is added to the list in row order.
        var cells = new List<MatchLineCell>();
        for (int i = 0; i < 2; i++)
        {
            var cell = Ui(side + i, parent, typeof(Image), typeof(MatchLineCell)).GetComponent<MatchLineCell>();
            cell.questionText = Label(cell.gameObject);
            cell.oldIndex = i; // the cell's row, set in the scene
            // Place gives each cell a screen position, so a Pointer.Drag that ends on that point
            // ends on the cell.
            Place(cell.gameObject, x, 100 + 200 * i);
            cells.Add(cell);
        }
        return cells;
    }

    /// <summary>
    /// Two pairs are drawn as lines between right and left cells. The answer is right only once
    /// every right cell is joined to its matching left cell.
    /// </summary>
    [Fact]
    public void Q19_MatchLine_StudentDrawsALineForEachPair_RightWhenAllMatch_CorrectViewDrawsThePairs()
    {
        // The line and connector prefabs are what the dragger is given for drawing.
        // linesToEvaluate starts as an empty list further down.
        GameObject line = Asset("Line", typeof(UnityEngine.UI.Extensions.UILineRenderer));
        GameObject connector = Asset("Connector", typeof(LineConnector));
        GameObject question = Asset("MatchLine");
        var controller = question.AddComponent<MatchLineTemplateController>();
        GameObject two = Ui("TwoPairs", question, typeof(MatchLineController)); // children 0 and 1: the templates
        GameObject board = Ui("Board", two, typeof(MatchLineDragger));
        var pairs = two.GetComponent<MatchLineController>();
        // The cells in rightCells are placed at x 100 and those in leftCells at x 700. The test
        // always goes by these two fields, not by screen side.
        pairs.rightCells = MatchCells(board, "Right", 100);
        pairs.leftCells = MatchCells(board, "Left", 700);
        pairs.cellsRectTransform = new List<RectTransform>();
        var dragger = board.GetComponent<MatchLineDragger>();
        dragger.matchLineController = pairs;
        // The dragger's secondary reference points are all four cells' transforms, right cells
        // first, then left.
        dragger.secondaryReferencePoints = pairs.rightCells.Concat(pairs.leftCells).Select(c => c.transform).ToList();
        dragger.linesToEvaluate = new List<LineConnector>();
        dragger.connectorPrefab = connector;
        dragger.linePrefab = line;
        GameObject three = Ui("ThreePairs", question, typeof(MatchLineController));
        controller.question2 = Label(question, "Question2");
        controller.question3 = Label(question, "Question3");
        // Both templates start hidden; after Show the two-pair template at index 0 is active, as
        // asserted below.
        two.SetActive(false);
        three.SetActive(false);
        controller.matchLineTemplates = new[] { two, three };
        GameObject correct = Asset("MatchLineCorrect");
        var view = correct.AddComponent<CorrectMatchLineController>();
        // The correct view's two-pair filler gets its own cells at the same x positions, the same
        // line prefab, and itself as referenceObject. It starts hidden like the question's
        // templates.
        GameObject filled = Ui("TwoPairs", correct, typeof(CorrectMatchLineInfoFiller));
        var filler = filled.GetComponent<CorrectMatchLineInfoFiller>();
        filler.rightCells = MatchCells(filled, "Right", 100);
        filler.leftCells = MatchCells(filled, "Left", 700);
        filler.linePrefab = line;
        filler.referenceObject = filled.transform;
        filled.SetActive(false);
        view.matchLineTemplates = new[] { filled, Ui("ThreePairs", correct) };
        BuildController((qtc, go) =>
        {
            qtc.managerMatchLineType = go.AddComponent<ManagerMatchLineType>();
            qtc.managerMatchLineType.prefabTemplate = At(0, question);
            qtc.managerMatchLineType.correctTemplate = At(0, correct);
        });

        var shown = Show("F33").GetComponent<MatchLineTemplateController>().matchLineTemplates[0].GetComponent<MatchLineController>();
        Assert.True(shown.gameObject.activeSelf);
        // Right finds a right cell by its text, and Left finds the left cell whose index equals a
        // given index. Left(Right("cat").index) is therefore cat's partner, and the assert checks
        // that it reads "kitten".
        MatchLineCell Right(string text) => shown.rightCells.Single(c => c.questionText.text == text);
        MatchLineCell Left(int index) => shown.leftCells.Single(c => c.index == index);
        Assert.Equal("kitten", Left(Right("cat").index).questionText.text);
        // draw drags from one cell to the other's position, as a student drawing a line between
        // them.
        Action<MatchLineCell, MatchLineCell> draw = (from, to) => Pointer.Drag(from.gameObject, to.transform.position);
        Assert.False(Answer(() => draw(Right("cat"), Left(Right("cat").index)))); // one pair still open
        // Adding the dog line matches both pairs, so the answer is reported right.
        Assert.True(Answer(() => draw(Right("dog"), Left(Right("dog").index))));
        Assert.False(Answer(() => draw(Right("dog"), Left(Right("cat").index)))); // a third, wrong line

        // The correct view draws one line per pair in the correct colour, each text in the row the student saw it in.
        GameObject shownCorrect = ShowCorrect();
        // Two pairs give two lines, and every line takes the correct colour.
        var lines = shownCorrect.GetComponentsInChildren<UnityEngine.UI.Extensions.UILineRenderer>();
        Assert.Equal(2, lines.Length);
        Assert.All(lines, l => Assert.Equal(ManagerAnswerButton.CorrectColorAnswer(), l.color));
        var rows = shownCorrect.GetComponent<CorrectMatchLineController>().matchLineTemplates[0].GetComponent<CorrectMatchLineInfoFiller>();
        // Ordering the shown left cells by oldIndex puts their texts back in row order; the
        // filler's left cells must list the same texts in that order.
        Assert.Equal(shown.leftCells.OrderBy(c => c.oldIndex).Select(c => c.questionText.text), rows.leftCells.Select(c => c.questionText.text));
    }

    // ---------------------------------------------------------------- Q20 multimedia

    [Fact]
    public void Q20_TextClickMedia_SoundAnswers_StudentClicksTheDogsBark_ReportedRightThenWrong()
    {
        // A sound answer: Image, Button, AudioSource; its clip on child 0 (question) or child 2 (correct view).
        GameObject sound = Asset("Sound", typeof(Image), typeof(Button), typeof(AudioSource));
        // The three children are Clip, Play and Source. Only Clip and Source carry an AudioSource.
        Ui("Clip", sound, typeof(AudioSource));
        Ui("Play", sound);
        Ui("Source", sound, typeof(AudioSource));
        GameObject question = Asset("TextMedia");
        var controller = question.AddComponent<TextMediaController>();
        controller.question = Label(question);
        controller.answerParent = Ui("Answers", question, typeof(RandomAnswer));
        controller.ParentMeida = Ui("Media", question);
        controller.AudioQuestions = sound;
        controller.multiAnswerBox = Ui("MultiAnswer", question);
        controller.spriteButton = Sprites;
        GameObject correct = Asset("TextMediaCorrect");
        var view = correct.AddComponent<CorrectMultiMediaTemplate>();
        view.answerParent = Ui("Answers", correct);
        // The correct view uses the same sound prefab, the correct sprite for the right answer,
        // and the shared Sprites set.
        view.AudioQuestions = sound;
        view.spriteCorrectAnswer = Sprites.SpriteCorrect;
        view.spriteButton = Sprites;
        BuildController((qtc, go) =>
        {
            qtc.multiMediaTemplate = go.AddComponent<MultiMediaTemplate>();
            // Index 3 of the multimedia manager holds the text-and-sound template.
            qtc.multiMediaTemplate.prefabTemplate = At(3, question);
            qtc.multiMediaTemplate.correctTemplate = At(3, correct);
        });

        var shown = Show("F203").GetComponent<TextMediaController>();
        // Each answer plays its own sound from the media server.
        GameObject Sound(int answer) => Children(shown.answerParent).First(t => t.GetComponent<UtilityTypeClick>().answerObject.id == answer).gameObject;
        // Clip 0 of the controller's answer sounds must be non-null, and Assert.Same checks that
        // answer 20301 holds that very clip on child 0.
        AudioClip bark = Qtc.answersAudioAsObjectSound[0];
        Assert.NotNull(bark);
        Assert.Same(bark, Sound(20301).transform.GetChild(0).GetComponent<AudioSource>().clip);
        // Clicking the answer with the bark is right; clicking 20302 after it is wrong.
        Assert.True(Answer(() => Pointer.Click(Sound(20301))));
        Assert.False(Answer(() => Pointer.Click(Sound(20302))));

        Transform right = Children(ShowCorrect().GetComponent<CorrectMultiMediaTemplate>().answerParent).Single();
        // The correct view's single answer holds the same clip, on child 2, and shows the correct
        // sprite.
        Assert.Same(bark, right.GetChild(2).GetComponent<AudioSource>().clip);
        Assert.Same(Sprites.SpriteCorrect, right.GetComponent<Image>().sprite);
    }

    // ---------------------------------------------------------------- Q22 graphs

    [Fact]
    public void Q22_GraphClick_BarsFollowTheValues_StudentClicksTheTallest_ReportedRightThenWrong()
    {
        // A bar is a line renderer with an icon child. An answer item is a clickable GraphItem
        // with a label, and an axis prefab carries one label.
        GameObject bar = Asset("Bar", typeof(UnityEngine.UI.Extensions.UILineRenderer));
        Ui("Icon", bar, typeof(Image));
        GameObject item = Asset("Item", typeof(Image), typeof(Button), typeof(GraphItem));
        Label(item);
        GameObject axis = Asset("Axis");
        Label(axis);
        GameObject question = Asset("GraphClick");
        var controller = question.AddComponent<GraphClickController>();
        controller.question = Label(question);
        controller.graph = Ui("Graph", question);
        controller.barsParent = Ui("Bars", controller.graph);
        controller.UILinePrefab = bar;
        controller.answerPrefab = item;
        controller.answersParent = Ui("Items", question);
        controller.xAxisPrefab = axis;
        GameObject correct = Asset("GraphClickCorrect");
        var view = correct.AddComponent<CorrectGraphClickController>();
        view.answerPrefab = item;
        view.answersParent = Ui("Items", correct);
        BuildController((qtc, go) =>
        {
            qtc.graphTypeManager = go.AddComponent<GraphTypeManager>();
            qtc.graphTypeManager.prefabTemplate = At(1, question);
            qtc.graphTypeManager.CorrectTemplate = At(1, correct);
        });

        var shown = Show("F1042").GetComponent<GraphClickController>();
        Loop.Run(3); // one bar a frame
        var bars = shown.barsParent.GetComponentsInChildren<UnityEngine.UI.Extensions.UILineRenderer>();
        // The bar tops are 292.5, 97.5 and 195, which are three, one and two times 97.5, so the
        // first bar is the tallest.
        Assert.Equal(new[] { 292.5f, 97.5f, 195f }, bars.Select(b => b.Points[1].y));
        // Only the graph's children that hold a Text are taken as axis labels; they read 10 and
        // 20, in child order.
        Assert.Equal(new[] { "10", "20" }, Children(shown.graph).Where(t => t.GetComponentInChildren<Text>() != null).Select(TextOf));
        // The items' buttons call GraphItem.OnClick (wired in the scene).
        foreach (GraphItem g in shown.answersParent.GetComponentsInChildren<GraphItem>())
            g.GetComponent<Button>().onClick.AddListener(g.OnClick);
        // Pressing the item named apples is right; pressing pears afterwards is wrong.
        Assert.True(Answer(() => Pointer.Click(Child(shown.answersParent, "apples"))));
        Assert.False(Answer(() => Pointer.Click(Child(shown.answersParent, "pears"))));

        // The correct view is built while its holder is hidden; it holds the right item only. (Its label
        // and colour are never set: CreateItem's GetComponentInChildren finds no Text in the hidden holder.)
        Transform right = Children(ShowCorrect().GetComponent<CorrectGraphClickController>().answersParent).Single();
        // The only item in the correct view carries id 104202.
        Assert.Equal(104202, right.GetComponent<GraphItem>().id);
    }

    /// <summary>
    /// The same graph family, answered by typing rather than clicking.
    /// </summary>
    [Fact]
    public void Q22_GraphFill_StudentWritesTheTallestBar_ReportedRightThenWrong_CorrectViewShowsIt()
    {
        GameObject axis = Asset("Axis");
        Label(axis);
        GameObject question = Asset("GraphFill");
        var controller = question.AddComponent<GraphFillController>();
        controller.question = Label(question);
        controller.graph = Ui("Graph", question);
        controller.barsParent = Ui("Bars", controller.graph);
        // Bars and items are bare prefabs here; only the main input field carries the answer.
        controller.UILinePrefab = Asset("Bar", typeof(UnityEngine.UI.Extensions.UILineRenderer));
        controller.answerPrefab = Asset("Item", typeof(GraphFillItem));
        controller.xAxisPrefab = axis;
        controller.mainInputField = Ui("Input", question, typeof(Image), typeof(InputField)).GetComponent<InputField>();
        GameObject correct = Asset("GraphFillCorrect", typeof(Text), typeof(CorrectGraphFillController));
        BuildController((qtc, go) =>
        {
            qtc.graphTypeManager = go.AddComponent<GraphTypeManager>();
            qtc.graphTypeManager.prefabTemplate = At(0, question);
            qtc.graphTypeManager.CorrectTemplate = At(0, correct);
        });

        InputField field = Show("F1041").GetComponent<GraphFillController>().mainInputField;
        Assert.True(Answer(() => field.text = "Apples")); // case is ignored
        // Changing the text to "pears" is reported wrong.
        Assert.False(Answer(() => field.text = "pears"));
        // The correct view writes the expected answer, in lower case, into the Text on its own
        // root.
        Assert.Equal("apples", ShowCorrect().GetComponent<Text>().text);
    }

    // ---------------------------------------------------------------- Q25 harakat

    /// <summary>Stands in for the scene's EventTrigger Drop entry on a harakah box.</summary>
    public class DropTrigger : MonoBehaviour, UnityEngine.EventSystems.IDropHandler
    {
        /// <summary>
        /// OnDrop calls drop directly with no null check, so a drop action must be assigned before
        /// any drop reaches the object.
        /// </summary>
        public Action drop;
        public void OnDrop(UnityEngine.EventSystems.PointerEventData eventData) { drop(); }
    }

    static HarakahObject Mark(GameObject palette, string name, char chr, int id, bool up)
    {
        // Each palette slot is an Image holding one draggable mark. chr is the mark's character,
        // id is the value a box records when the mark lands in it, and UpHarakah tells whether the
        // mark goes above the letter.
        GameObject slot = Ui(name, palette, typeof(Image));
        var mark = Ui("Mark", slot, typeof(Image), typeof(CanvasGroup), typeof(HarakahObject), typeof(DragDropHarakat)).GetComponent<HarakahObject>();
        mark.chr = chr;
        mark.id = id;
        mark.UpHarakah = up;
        return mark;
    }

    /// <summary>
    /// Each letter of the word gets a box expecting one mark. The answer is right only when every
    /// box holds its expected mark.
    /// </summary>
    [Fact]
    public void Q25_Harakat_StudentDragsTheMarksOntoTheLetters_RightWhenEachLetterHasItsMark()
    {
        GameObject question = Asset("Harakat");
        var controller = question.AddComponent<HarakatController>();
        // answerText is the label holding the word; the boxes are built for its letters.
        controller.answerText = Label(question, "Word");
        controller.question = Label(question);
        GameObject palette = Ui("Marks", question);
        // Fatha has id 1 and goes up; Kasra has id 2 and does not. These ids reappear below as the
        // boxes' correct and selected indexes.
        controller.HarakatObjArray = new[] { Mark(palette, "Fatha", '\u064E', 1, true), Mark(palette, "Kasra", '\u0650', 2, false) };
        // The box template has Up, Center and Down image slots and starts hidden; the shown word
        // has one box per letter.
        GameObject box = Ui("Box", question, typeof(Image), typeof(HarakatBox));
        var boxes = box.GetComponent<HarakatBox>();
        boxes.BoxUp = Ui("Up", box, typeof(Image));
        boxes.BoxCenter = Ui("Center", box, typeof(Image));
        boxes.BoxDown = Ui("Down", box, typeof(Image));
        box.SetActive(false);
        controller.HarakatBox = box.transform;
        GameObject correct = Asset("HarakatCorrect");
        correct.AddComponent<CorrectHarakatController>().QuestionText = Label(correct);
        BuildController((qtc, go) =>
        {
            qtc.harakatTypeManager = go.AddComponent<HarakatTypeManager>();
            qtc.harakatTypeManager.prefabTemplate = At(0, question);
            qtc.harakatTypeManager.CorrectTemplate = At(0, correct);
        });

        var shown = Show("F1045").GetComponent<HarakatController>();
        Loop.Run(3); // the boxes come after the word is laid out
        // One box a letter, each expecting a fatha.
        List<HarakatBox> cells = HarakatController.Cells;
        Assert.Equal(new[] { 1, 1, 1 }, cells.Select(c => c.CorrectHarakahIndex));
        // The boxes are placed at x 300, 500 and 700, one drag target per letter.
        for (int i = 0; i < cells.Count; i++)
        {
            HarakatBox cell = cells[i];
            Place(cell.gameObject, 300 + 200 * i, 500);
            // Each box's drop runs the position check before CheckAnswer, so the answer check
            // already sees the mark that was just dropped.
            cell.gameObject.AddComponent<DropTrigger>().drop = () => { cell.CheckPostionHaraka(); shown.CheckAnswer(); };
        }
        // A dragged mark leaves a copy in its slot and is used up on the drop: take the slot's mark each time.
        GameObject MarkIn(string slot) => shown.transform.Find("Marks/" + slot).GetComponentInChildren<DragDropHarakat>().gameObject;
        // Trace: a fatha on box 0 leaves two boxes empty, so wrong. A fatha on box 1 still leaves
        // one, so wrong. A fatha on box 2 gives all three boxes index 1, so right.
        Assert.False(Answer(() => Pointer.Drag(MarkIn("Fatha"), new Vector2(300, 500))));
        Assert.False(Answer(() => Pointer.Drag(MarkIn("Fatha"), new Vector2(500, 500))));
        Assert.True(Answer(() => Pointer.Drag(MarkIn("Fatha"), new Vector2(700, 500))));
        Assert.Equal(new[] { 1, 1, 1 }, cells.Select(c => c.SelectedHarakahIndex));
        cells[1].LetterClicked(); // the student takes the middle mark back (letter click, wired in the scene)
        // A kasra in the emptied middle box records 2 instead of the expected 1, so wrong.
        Assert.False(Answer(() => Pointer.Drag(MarkIn("Kasra"), new Vector2(500, 500))));
        Assert.Equal(2, cells[1].SelectedHarakahIndex);

        var view = ShowCorrect().GetComponent<CorrectHarakatController>();
        // CorrectHarakatController.QuestionString is static; it must equal the seed's first answer
        // text, and the view's label must not be empty.
        Assert.Equal(SeedQuestion("F1045").answers[0].answerText, CorrectHarakatController.QuestionString);
        Assert.False(string.IsNullOrEmpty(view.QuestionText.text));
    }

    // ---------------------------------------------------------------- Q26 length

    [Fact]
    public void Q26_MeasuringUsingObjects_StudentTypesTheLength_ReportedRightThenWrong_CorrectViewShowsIt()
    {
        GameObject question = Asset("Length");
        var controller = question.AddComponent<LengthController>();
        controller.question = Label(question);
        controller.AnswerText = Ui("Input", question, typeof(Image), typeof(InputField)).GetComponent<InputField>();
        // ShrtImg is the measured object and objectRuler the ruler image; Show sets the object's
        // width from the seed.
        controller.ShrtImg = Add<Image>(question, "Object");
        controller.objectRuler = Add<Image>(question, "Ruler");
        GameObject correct = Asset("LengthCorrect");
        var view = correct.AddComponent<CorrectLengthController>();
        // The correct view's label sits inside an Image box, whose colour is checked at the end.
        view.AnswerText = Label(Ui("Box", correct, typeof(Image)));
        BuildController((qtc, go) =>
        {
            qtc.lengthTypeManager = go.AddComponent<LengthTypeManager>();
            qtc.lengthTypeManager.prefabTemplate = At(0, question);
            qtc.lengthTypeManager.CorrectTemplate = At(0, correct);
        });

        var shown = Show("F1048").GetComponent<LengthController>();
        // 228 is six ruler units of 38 each, and 6 is the length the student must type.
        Assert.Equal(228f, shown.ShrtImg.rectTransform.sizeDelta.x); // 6 units of the ruler
        // The field's edits call LengthController.CheckAnswer (wired in the scene).
        shown.AnswerText.onValueChanged.AddListener(_ => shown.CheckAnswer());
        Assert.True(Answer(() => shown.AnswerText.text = "6"));
        // Changing the text to "7" is reported wrong.
        Assert.False(Answer(() => shown.AnswerText.text = "7"));

        var built = ShowCorrect().GetComponent<CorrectLengthController>();
        // The correct view writes "6" and gives the box behind the label the correct colour.
        Assert.Equal("6", built.AnswerText.text);
        Assert.Equal(ManagerAnswerButton.CorrectColorAnswer(), built.AnswerText.transform.parent.GetComponent<Image>().color);
    }

    // ---------------------------------------------------------------- Q21 fractions and decimals

    [Fact]
    public void Q21_WholeFraction_StudentClicksTheFraction_ReportedRightThenWrong_CorrectViewShowsIt()
    {
        GameObject answer = Asset("Fraction", typeof(Image), typeof(Button), typeof(WholeFractionClickAnswer));
        // numberValue is the answer's label; the shown answers are found below by name, such as
        // "1/2".
        answer.GetComponent<WholeFractionClickAnswer>().numberValue = Label(answer);
        GameObject question = Asset("WholeFraction");
        var controller = question.AddComponent<WholeFractionClickController>();
        controller.question = Label(question);
        controller.answerPrefab = answer;
        controller.answersParent = Ui("Answers", question);
        // The question has a single fraction shape image.
        controller.fractionImages = new[] { Add<Image>(question, "Shape") };
        GameObject correct = Asset("WholeFractionCorrect");
        var view = correct.AddComponent<CorrectWholeFractionClickController>();
        view.answerPrefab = answer;
        view.answersParent = Ui("Answers", correct);
        BuildController((qtc, go) =>
        {
            qtc.fractionShapeColorTypeManager = go.AddComponent<FractionShapeColorTypeManager>();
            qtc.fractionShapeColorTypeManager.prefabTemplate = At(1, question);
            qtc.fractionShapeColorTypeManager.CorrectTemplate = At(1, correct);
        });

        var shown = Show("F1040").GetComponent<WholeFractionClickController>();
        // The answers' buttons call WholeFractionClickAnswer.OnClick (wired in the scene).
        foreach (var a in shown.answersParent.GetComponentsInChildren<WholeFractionClickAnswer>())
            a.GetComponent<Button>().onClick.AddListener(a.OnClick);
        // Pressing "1/2" is right, and pressing "1/3" afterwards is wrong.
        Assert.True(Answer(() => Pointer.Click(Child(shown.answersParent, "1/2"))));
        Assert.False(Answer(() => Pointer.Click(Child(shown.answersParent, "1/3"))));

        var right = Children(ShowCorrect().GetComponent<CorrectWholeFractionClickController>().answersParent).Single()
            .GetComponent<WholeFractionClickAnswer>();
        Assert.Equal("1/2", right.numberValue.text);
        // The correct view's only answer reads "1/2", with its label coloured green.
        Assert.Equal(Color.green, right.numberValue.color);
    }

    // ---------------------------------------------------------------- Q24 pictographs

    [Fact]
    public void Q24_PictographClick_TableShowsThePictures_StudentClicksTheCount_ReportedRightThenWrong()
    {
        // A table row is a PictographTableCell with a label and a pictures holder; rowImagePrefab
        // is used for each picture in the row.
        GameObject picture = Asset("Picture", typeof(Image));
        GameObject row = Asset("Row", typeof(PictographTableCell));
        var cell = row.GetComponent<PictographTableCell>();
        cell.rowImagePrefab = picture;
        cell.textField = Label(row);
        cell.rowImagesParent = Ui("Pictures", row).transform;
        GameObject answer = Asset("Count", typeof(Image), typeof(Button), typeof(PictographClickAnswer));
        Label(answer);
        GameObject question = Asset("PictographClick");
        var controller = question.AddComponent<PictographClickController>();
        controller.question = Label(question);
        controller.tableCellPrefab = row;
        controller.tableParent = Ui("Table", question);
        controller.tableTitle1TextField = Label(question, "Title1");
        controller.tableTitle2TextField = Label(question, "Title2");
        controller.answerPrefab = answer;
        controller.answersParent = Ui("Answers", question);
        GameObject audio = Ui("Audio", question, typeof(Image), typeof(AudioContainer));
        audio.GetComponent<AudioContainer>().title = Label(audio, "Title");
        GameObject read = Ui("ReadQuestion", audio, typeof(Image), typeof(Button), typeof(AudioSource), typeof(ReadQuestionController));
        read.GetComponent<ReadQuestionController>().AudioSprite = new[] { Sprites.SpriteIdel };
        // Here ReadQuestion is the AudioSource on the read button, not the button's GameObject as
        // in the colouring test.
        controller.ReadQuestion = read.GetComponent<AudioSource>();
        GameObject correct = Asset("PictographClickCorrect");
        var view = correct.AddComponent<CorrectPictographClickController>();
        view.answerPrefab = answer;
        view.answersParent = Ui("Answers", correct);
        BuildController((qtc, go) =>
        {
            qtc.picToGraphTypeManager = go.AddComponent<PicToGraphTypeManager>();
            qtc.picToGraphTypeManager.prefabTemplate = At(1, question);
            qtc.picToGraphTypeManager.CorrectTemplate = At(1, correct);
        });

        var shown = Show("F1044").GetComponent<PictographClickController>();
        // The table's first title reads "Fruit".
        Assert.Equal("Fruit", shown.tableTitle1TextField.text);
        var rows = shown.tableParent.GetComponentsInChildren<PictographTableCell>();
        // Each row's label is joined with its picture count: apples shows three pictures and pears
        // two.
        Assert.Equal(new[] { "apples:3", "pears:2" }, rows.Select(r => r.textField.text + ":" + r.rowImagesParent.childCount));
        // The counts' buttons call PictographClickAnswer.OnClick (wired in the scene).
        foreach (var a in shown.answersParent.GetComponentsInChildren<PictographClickAnswer>())
            a.GetComponent<Button>().onClick.AddListener(a.OnClick);
        // Pressing "3" is right, and pressing "2" afterwards is wrong.
        Assert.True(Answer(() => Pointer.Click(Child(shown.answersParent, "3"))));
        Assert.False(Answer(() => Pointer.Click(Child(shown.answersParent, "2"))));

        Transform right = Children(ShowCorrect().GetComponent<CorrectPictographClickController>().answersParent).Single();
        Assert.Equal("3", TextOf(right));
        // The correct view holds one answer, "3", with the correct colour.
        Assert.Equal(ManagerAnswerButton.CorrectColorAnswer(), right.GetComponent<Image>().color);
    }

    /// <summary>
    /// The pictograph table again, answered by typing a fruit's name.
    /// </summary>
    [Fact]
    public void Q24_PictographFill_StudentWritesTheFruitOfThree_ReportedRightThenWrong_CorrectViewShowsIt()
    {
        // The row prefab matches the click test's, but there are no answer buttons; the answer
        // comes from the input field.
        GameObject row = Asset("Row", typeof(PictographTableCell));
        var cell = row.GetComponent<PictographTableCell>();
        cell.rowImagePrefab = Asset("Picture", typeof(Image));
        cell.textField = Label(row);
        cell.rowImagesParent = Ui("Pictures", row).transform;
        GameObject question = Asset("PictographFill");
        var controller = question.AddComponent<PictographFillController>();
        controller.question = Label(question);
        controller.tableCellPrefab = row;
        controller.tableParent = Ui("Table", question);
        controller.tableTitle1TextField = Label(question, "Title1");
        controller.tableTitle2TextField = Label(question, "Title2");
        controller.mainInputField = Ui("Input", question, typeof(Image), typeof(InputField)).GetComponent<InputField>();
        GameObject audio = Ui("Audio", question, typeof(Image), typeof(AudioContainer));
        controller.ReadQuestion = Ui("ReadQuestion", audio, typeof(Image), typeof(Button), typeof(AudioSource), typeof(ReadQuestionController)).GetComponent<AudioSource>();
        GameObject correct = Asset("PictographFillCorrect", typeof(Text), typeof(CorrectPictographFillController));
        BuildController((qtc, go) =>
        {
            qtc.picToGraphTypeManager = go.AddComponent<PicToGraphTypeManager>();
            qtc.picToGraphTypeManager.prefabTemplate = At(0, question);
            qtc.picToGraphTypeManager.CorrectTemplate = At(0, correct);
        });

        var shown = Show("F1043").GetComponent<PictographFillController>();
        Assert.True(Answer(() => shown.mainInputField.text = "apples"));
        // Typing "3" over the right answer is reported wrong, because the expected answer is the
        // fruit's name.
        Assert.False(Answer(() => shown.mainInputField.text = "3"));
        // The correct view writes "apples" into the Text on its own root.
        Assert.Equal("apples", ShowCorrect().GetComponent<Text>().text);
    }

    // ---------------------------------------------------------------- Q27 money and symmetry

    static EquivelantMoneyCell MoneyCell(GameObject parent, string name)
    {
        // The holder becomes the cell's parent. The cell template starts hidden, and its img field
        // is the Coin image child.
        GameObject holder = Ui(name, parent);
        var cell = Ui("Cell", holder, typeof(Image), typeof(Button), typeof(EquivelantMoneyCell)).GetComponent<EquivelantMoneyCell>();
        cell.img = Add<Image>(cell.gameObject, "Coin");
        cell.gameObject.SetActive(false);
        return cell;
    }

    /// <summary>
    /// The question shows an amount in coins, and the student picks the cell that holds the same
    /// amount.
    /// </summary>
    [Fact]
    public void Q27_EquivalentMoney_StudentPicksTheSameAmount_ReportedRightThenWrong_CorrectViewShowsIt()
    {
        GameObject question = Asset("EquivalentMoney");
        var controller = question.AddComponent<EquivelantMoneyController>();
        controller.question = Label(question);
        controller.QuestionCellTemp = MoneyCell(question, "Asked");
        controller.AnswerCellTemp = MoneyCell(question, "Answers");
        // Only the answer template's solver is pointed at the question controller; the asked cell
        // gets no solver.
        controller.AnswerCellTemp.solver = controller;
        GameObject correct = Asset("EquivalentMoneyCorrect");
        var view = correct.AddComponent<CorrectEquivelantMoneyController>();
        view.AnswerCellTemp = MoneyCell(correct, "Answers");
        BuildController((qtc, go) =>
        {
            qtc.moneyTypeManager = go.AddComponent<MoneyTypeManager>();
            qtc.moneyTypeManager.prefabTemplate = At(0, question);
            qtc.moneyTypeManager.CorrectTemplate = At(0, correct);
        });

        var shown = Show("F1050").GetComponent<EquivelantMoneyController>();
        Assert.Equal(2, shown.QuestionCellTemp.transform.childCount - 1); // two 10s asked (beside the coin template)
        // GetComponentsInChildren without true skips the hidden template, so only the two shown
        // cells are returned. The seed marks the first of them true.
        var cells = shown.AnswerCellTemp.transform.parent.GetComponentsInChildren<EquivelantMoneyCell>().ToList();
        Assert.Equal(new[] { true, false }, cells.Select(c => c.isTrue));
        // The cells' buttons call QACell.GotClicked (wired in the scene).
        foreach (var c in cells) c.GetComponent<Button>().onClick.AddListener(() => c.GotClicked());
        // Clicking the true cell is right, and clicking the other afterwards is wrong.
        Assert.True(Answer(() => Pointer.Click(cells[0].gameObject)));
        Assert.False(Answer(() => Pointer.Click(cells[1].gameObject)));

        var built = ShowCorrect().GetComponent<CorrectEquivelantMoneyController>();
        // Single again skips the hidden template, so the correct view must show exactly one answer
        // cell.
        var right = built.AnswerCellTemp.transform.parent.GetComponentsInChildren<EquivelantMoneyCell>().Single();
        Assert.Equal(1, right.transform.childCount - 1); // the one 20
        // The right cell is tinted with the correct colour.
        Assert.Equal(ManagerAnswerButton.CorrectColorAnswer(), right.GetComponent<Image>().color);
    }

    static GameObject Symmetry(string name, bool correctView)
    {
        // Builds one symmetry prefab. isCorrectPref tells the same controller type whether it
        // plays the question or the correct view.
        GameObject prefab = Asset(name);
        var controller = prefab.AddComponent<SymmetricalController>();
        controller.isCorrectPref = correctView;
        controller.question = Label(prefab);
        controller.TheImage = Img(prefab, "Picture");
        Transform line = Ui("Line", prefab).transform;
        // There are eight points with Index 0 to 7, and every point shares the one Line transform.
        controller.Points = Enumerable.Range(0, 8).Select(i =>
        {
            var point = Ui("Point" + i, prefab, typeof(Image), typeof(DragDropUILine)).GetComponent<DragDropUILine>();
            point.Index = i;
            point.Line = line;
            return point;
        }).ToArray();
        return prefab;
    }

    /// <summary>
    /// Drawing a line from one point to another answers the question. The line is right when its
    /// ends are the pair named by the right answer.
    /// </summary>
    [Fact]
    public void Q27_Symmetrical_StudentDrawsTheLineOfTheAnswersPair_ReportedRightThenWrong_CorrectViewDrawsIt()
    {
        BuildController((qtc, go) =>
        {
            qtc.moneyTypeManager = go.AddComponent<MoneyTypeManager>();
            // Index 2 of the money manager holds the symmetry prefabs, a question and a correct
            // view built by the same method.
            qtc.moneyTypeManager.prefabTemplate = At(2, Symmetry("Symmetry", false));
            qtc.moneyTypeManager.CorrectTemplate = At(2, Symmetry("SymmetryCorrect", true));
        });

        var shown = Show("F1054").GetComponent<SymmetricalController>();
        Assert.Equal("butterfly", shown.TheImage.sprite.name);
        // The points' drop entries (EventTriggers in the scene) end the line there and check it.
        for (int i = 0; i < 8; i++)
        {
            DragDropUILine point = shown.Points[i];
            // The points sit at x 100 to 800 in steps of 100, all at y 300 with size 50. Point 3
            // is therefore at x 400 and point 5 at x 600.
            Place(point.gameObject, 100 + 100 * i, 300, 50);
            point.gameObject.AddComponent<DropTrigger>().drop = () => { point.Drop(); shown.CheckAnswer(); };
        }
        // Answer 1 is the pair of points 2 and 3.
        Assert.True(Answer(() => Pointer.Drag(shown.Points[2].gameObject, new Vector2(400, 300))));
        Assert.False(Answer(() => Pointer.Drag(shown.Points[4].gameObject, new Vector2(600, 300))));

        var view = ShowCorrect().GetComponent<SymmetricalController>();
        Assert.Equal("butterfly", view.TheImage.sprite.name);
        // AnswerInd is static and holds the right pair, 2 and 3.
        Assert.Equal(new[] { 2, 3 }, SymmetricalController.AnswerInd);
        // The shared line has a non-zero scale, so the correct view draws it.
        Assert.NotEqual(Vector3.zero, view.Points[0].Line.localScale);
    }

    /// <summary>
    /// Adding a wrong answer after the right one must not change which pair is reported right.
    /// </summary>
    [Fact]
    public void Q27_Symmetrical_AWrongAnswerListedAfterTheRightOne_TheRightAnswersLineIsStillReportedRight()
    {
        BuildController((qtc, go) =>
        {
            qtc.moneyTypeManager = go.AddComponent<MoneyTypeManager>();
            qtc.moneyTypeManager.prefabTemplate = At(2, Symmetry("Symmetry", false));
            qtc.moneyTypeManager.CorrectTemplate = At(2, Symmetry("SymmetryCorrect", true));
        });
        // The question also lists the wrong answer 3 (points 6 and 7) after the right answer 1.
        JsonObject copy = CopyOfSeed("F1054", "F1054W");
        // DeepClone is needed because a JsonNode can have only one parent; adding answers[0]
        // itself to the array would throw.
        JsonNode wrong = copy["answers"][0].DeepClone();
        wrong["answerText"] = "3";
        // The clone keeps the right answer's other fields; only its text and its isCorrect value
        // change.
        wrong["isCorrect"] = 2;
        copy["answers"].AsArray().Add(wrong);

        var shown = Show("F1054W").GetComponent<SymmetricalController>();
        // Only points 2 and 3 are placed and wired, at x 300 and 400, which is enough to draw the
        // right line.
        for (int i = 2; i < 4; i++)
        {
            DragDropUILine point = shown.Points[i];
            Place(point.gameObject, 100 + 100 * i, 300, 50);
            point.gameObject.AddComponent<DropTrigger>().drop = () => { point.Drop(); shown.CheckAnswer(); };
        }
        Assert.True(Answer(() => Pointer.Drag(shown.Points[2].gameObject, new Vector2(400, 300))));
    }

    // ---------------------------------------------------------------- Q28 measuring tools

    [Fact]
    public void Q28_MeasuringTools_NoTypeManager_TheLegacyManagerBuildsTheClickTemplate()
    {
        // No family manager is set on the controller at all.
        BuildController((qtc, go) => { });
        // CheckType runs as a coroutine on Qtc; three frames give it time to act before the parent
        // is checked.
        Qtc.StartCoroutine(Qtc.CheckType(SeedQuestion("F301"), Solve));
        Loop.Run(3);
        Assert.Equal(0, QuestionParent.transform.childCount); // CheckType has no manager for type 301

        GameObject template = Asset("MeasuringTemplate");
        template.AddComponent<ShortClickObjectController>();
        // The page is built inactive. Unity runs a component's Awake and OnEnable only once its
        // GameObject is active, so the manager starts up with sceneObject and both template arrays
        // already set.
        GameObject page = new GameObject("MeasuringTools");
        page.SetActive(false);
        var manager = page.AddComponent<MeasuringTools.MeasuringToolsManager>();
        manager.sceneObject = SeedQuestion("F301");
        manager.prefabTemplate = new[] { template };
        manager.CorrectTemplate = new[] { Asset("MeasuringCorrect") };
        page.SetActive(true);
        // One frame lets the manager's start-up run.
        Loop.Run(1);

        // The template gets the question but is never built or given the page's solve state (legacy).
        var built = Tabs.StudentAnswerd.GetComponent<ShortClickObjectController>();
        Assert.Equal("F301", built.sceneObject.question.no);
        Assert.Null(built.solveQuestionState);
        // Unity's Instantiate adds the "(Clone)" suffix, so the correct tab holds a copy of
        // MeasuringCorrect.
        Assert.Equal("MeasuringCorrect(Clone)", Tabs.CorrectAnswer.name);
    }

    // ---------------------------------------------------------------- Q23 grids

    [Fact]
    public void Q23_GridDragDrop_StudentDragsThePictureToItsCell_ReportedRightThenWrong()
    {
        // A question cell is an image with a grid layout and a drop slot. A correct-view cell has
        // a Picture child instead of a slot.
        GameObject cell = Asset("Cell", typeof(Image), typeof(GridLayoutGroup), typeof(GridDragDropCell), typeof(DragDropSlot));
        GameObject correctCell = Asset("CorrectCell", typeof(Image), typeof(GridLayoutGroup), typeof(GridDragDropCell));
        Ui("Picture", correctCell, typeof(Image));
        GameObject item = Asset("Item", typeof(Image), typeof(CanvasGroup), typeof(DragListItem), typeof(DragHandler));
        Label(item);
        GameObject question = Asset("GridDragDrop");
        var controller = question.AddComponent<GridDragDropController>();
        controller.question = Label(question);
        controller.answersParent = Ui("Grid", question, typeof(GridLayoutGroup), typeof(ContentSizeFitter));
        ((RectTransform)controller.answersParent.transform).sizeDelta = new Vector2(400, 400);
        controller.answerPrefab = cell;
        controller.dragListParent = Ui("List", question);
        controller.dragListItemPrefab = item;
        GameObject correct = Asset("GridDragDropCorrect");
        var view = correct.AddComponent<CorrectGridDragDropController>();
        view.answerPrefab = correctCell;
        view.answersParent = Ui("Grid", correct, typeof(GridLayoutGroup), typeof(ContentSizeFitter));
        BuildController((qtc, go) =>
        {
            qtc.gridTypeManager = go.AddComponent<GridTypeManager>();
            qtc.gridTypeManager.prefabTemplate = At(1, question);
            qtc.gridTypeManager.CorrectTemplate = At(1, correct);
        });

        var shown = Show("F1035").GetComponent<GridDragDropController>();
        List<Transform> cells = Children(shown.answersParent).ToList();
        Assert.Equal(4, cells.Count);
        // i % 2 gives the column and i / 2 the row, so cells 0 to 3 sit at (500, 500), (700, 500),
        // (500, 700) and (700, 700).
        for (int i = 0; i < 4; i++) Place(cells[i].gameObject, 500 + 200 * (i % 2), 500 + 200 * (i / 2));
        GameObject cat = Child(shown.dragListParent, "cat");
        Assert.True(Answer(() => Pointer.Drag(cat, new Vector2(700, 500)))); // row 0, column 1
        // The dragged item is now a child of cell 1.
        Assert.Same(cells[1], cat.transform.parent);
        Assert.False(Answer(() => Pointer.Drag(cat, new Vector2(500, 700)))); // moved to row 1, column 0

        var built = Children(ShowCorrect().GetComponent<CorrectGridDragDropController>().answersParent).ToList();
        // In the correct view only the target cell, index 1, takes the correct colour; cell 2 must
        // not.
        Assert.Equal(ManagerAnswerButton.CorrectColorAnswer(), built[1].GetComponent<Image>().color);
        Assert.NotEqual(ManagerAnswerButton.CorrectColorAnswer(), built[2].GetComponent<Image>().color);
    }

    [Fact]
    public void Q23_GridSymbolLocation_StudentPressesTheNameOfThePicture_ReportedRightThenWrong()
    {
        GameObject cell = Asset("Cell", typeof(GridSymbolCell));
        // Each grid cell shows its symbol in an Image child.
        Img(cell, "Symbol");
        GameObject button = Asset("Answer", typeof(Image), typeof(GridSymbolAnswer));
        Label(button);
        GameObject question = Asset("GridSymbolLocation");
        var controller = question.AddComponent<GridSymbolLocationController>();
        controller.question = Label(question);
        controller.cellsParent = Ui("Grid", question, typeof(GridLayoutGroup), typeof(ContentSizeFitter));
        controller.cellPrefab = cell;
        controller.answersParent = Ui("Answers", question);
        controller.answerPrefab = button;
        GameObject correct = Asset("GridSymbolLocationCorrect", typeof(CorrectGridSymbolLocationController));
        BuildController((qtc, go) =>
        {
            qtc.gridTypeManager = go.AddComponent<GridTypeManager>();
            qtc.gridTypeManager.prefabTemplate = At(2, question);
            qtc.gridTypeManager.CorrectTemplate = At(2, correct);
        });
        // The grid-drag seed's answers (the 2x2 size first, then cat at row 0, column 1, then dog) as a symbol question.
        CopyOfSeed("F1035", "F1036")["question"]["questionTypeId"] = 1036;

        var shown = Show("F1036").GetComponent<GridSymbolLocationController>();
        // Cell 1, row 0 column 1, shows the cat sprite.
        Assert.Equal("cat", Children<GridSymbolCell>(shown.cellsParent)[1].sprite.name);
        // The buttons' OnClick is wired in the scene.
        var cat = Child(shown.answersParent, "cat").GetComponent<GridSymbolAnswer>();
        var dog = Child(shown.answersParent, "dog").GetComponent<GridSymbolAnswer>();
        // Pressing cat is reported right.
        Assert.True(Answer(cat.OnClick));
        cat.OnClick(); // pressed again: withdrawn
        // With cat withdrawn, pressing dog is reported wrong.
        Assert.False(Answer(dog.OnClick));
    }

    /// <summary>
    /// A grid cell must be painted with its own colour. A wrong colour is listed before the right
    /// one to check that the order of answers does not matter.
    /// </summary>
    [Fact]
    public void Q23_GridColor_AWrongColourListedFirst_StudentPaintsTheCellItsOwnColour_ReportedRight_CorrectViewShowsIt()
    {
        GameObject cell = Asset("Cell", typeof(Image), typeof(GridColorCell));
        GameObject question = Asset("GridColor");
        var controller = question.AddComponent<GridColorController>();
        controller.question = Label(question);
        controller.freezeText = Label(question, "Freeze");
        controller.cellsParent = Ui("Grid", question, typeof(GridLayoutGroup));
        controller.cellPrefab = cell;
        controller.colorsParent = Ui("Palette", question);
        // Each swatch in the palette is an Image with ColorButtons.
        controller.colorButtonsPrefab = Asset("Swatch", typeof(Image), typeof(ColorButtons));
        GameObject correct = Asset("GridColorCorrect");
        var view = correct.AddComponent<CorrectGridColorController>();
        view.answerPrefab = cell;
        view.answersParent = Ui("Grid", correct);
        // The correct view starts with an empty colour list.
        view.colorButtons = new List<Color>();
        BuildController((qtc, go) =>
        {
            qtc.gridTypeManager = go.AddComponent<GridTypeManager>();
            qtc.gridTypeManager.prefabTemplate = At(0, question);
            qtc.gridTypeManager.CorrectTemplate = At(0, correct);
        });
        // A 2x2 grid whose one target is cell (0,1) in blue; a wrong orange answer with no cell is listed before it.
        JsonObject copy = CopyOfSeed("F1035", "F1034");
        copy["question"]["questionTypeId"] = 1034;
        // The single quotes are swapped for double quotes before parsing, because JSON strings
        // need double quotes; this keeps the C# literal free of escapes. The three answers are the
        // 2,2 grid size, a wrong orange with no cell, and cell 0,1 in blue.
        copy["answers"] = JsonNode.Parse(("[{'id':1,'answerText':'Colour the cell','isCorrect':-1,'correctAnswerText':'2,2'}," +
            "{'id':2,'answerText':'x','isCorrect':2,'correctAnswerText':'orange'}," +
            "{'id':3,'answerText':'0,1','isCorrect':1,'correctAnswerText':'blue'}]").Replace('\'', '"'));

        var shown = Show("F1034").GetComponent<GridColorController>();
        var swatches = Children<ColorButtons>(shown.colorsParent);
        var cells = Children<GridColorCell>(shown.cellsParent);
        // HexToColor turns "29ABE2" into the colour that the blue swatch must carry.
        Color blue = HexColorManager.HexToColor("29ABE2");
        // The blue swatch is at index 1, after the orange one listed first.
        Assert.Equal(blue, swatches[1].buttonColor);
        // The swatches' and cells' OnClick are wired in the scene.
        swatches[1].OnClick();
        // With blue chosen, painting cell 1 is reported right.
        Assert.True(Answer(cells[1].OnClick));

        var built = Children<GridColorCell>(ShowCorrect().GetComponent<CorrectGridColorController>().answersParent);
        // The correct view paints cell 1 blue.
        Assert.Equal(blue, built[1].GetComponent<Image>().color);
    }
}
