using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>
/// Job 15 (switch the UI language) and the text rules the screens rest on: Arabic shaping and
/// display order (ArabicFixer), fraction markup, hex colours.
/// </summary>
public class TextHelpersTests : GameTest
{
    [Fact]
    public void Job15_TranslaterClick_StoresArabic_AndParentScreenShowsShapedRtl()
    {
        PlayerPrefs.SetString("IsArabic", "False");
        Translater translater = new GameObject("LanguageButton").AddComponent<Translater>();

        GameObject screen = Hidden("LoginPanel");
        Text title = Label(screen, "Title");
        ParentAppLanguageChanger changer = screen.AddComponent<ParentAppLanguageChanger>();
        changer.fontChanger = new[]
        {
            new FontChanger { nameText = title, selectTypeFont = SelectTypeFont.Login, ArabicText = "تسجيل الدخول", EnglishText = "Log in", isRTL = true }
        };
        screen.SetActive(true);
        Loop.Step();
        Assert.Equal("Log in", title.text);

        translater.OnButtonClick();

        Assert.Equal("True", PlayerPrefs.GetString("IsArabic"));
        Assert.Equal(Language.Arabic, PlayerPrefs.GetInt("language"));
        // Shaped (initial, medial, final, isolated forms) and laid out right to left.
        Assert.Equal("\uFEDD\uFEEE\uFEA7\uFEAA\uFEDF\uFE8D \uFEDE\uFEF4\uFEA0\uFEB4\uFE97", title.text);
        Assert.Equal(TextAnchor.MiddleRight, title.alignment);

        translater.OnButtonClick();

        Assert.Equal("False", PlayerPrefs.GetString("IsArabic"));
        Assert.Equal(Language.English, PlayerPrefs.GetInt("language"));
        Assert.Equal("Log in", title.text);
    }

    [Theory]
    [InlineData("بيت", "\uFE96\uFEF4\uFE91")]      // initial, medial, final
    [InlineData("دار", "\uFEAD\uFE8D\uFEA9")]      // dal, alef and reh join nothing after them
    [InlineData("بدر", "\uFEAD\uFEAA\uFE91")]      // dal final after beh; reh after dal stands alone
    [InlineData("سلام", "\uFEE1\uFEFC\uFEB3")]     // lam-alef ligature, final after seen; meem isolated after it
    [InlineData("لا", "\uFEFB")]                   // lam-alef alone
    [InlineData("ء", "\uFE80")]                    // hamza joins neither side
    public void Fix_GivesEachLetterTheFormItsNeighboursCallFor(string word, string display)
    {
        Assert.Equal(display, ArabicFixer.Fix(word));
    }

    [Fact]
    public void CheckLanguage_KeepsNumbersAndLatinInReadingOrderInsideRtlLine()
    {
        Text text = Label(null);

        ArabicFixer.CheckLanguage(text, "العدد 25", 1);
        Assert.Equal("٢٥ \uFEA9\uFEAA\uFECC\uFEDF\uFE8D", text.text);

        ArabicFixer.CheckLanguage(text, "كلمة Hello World هنا", 5, true, true, false);
        Assert.Equal("\uFE8E\uFEE8\uFEEB Hello World \uFE94\uFEE4\uFEE0\uFEDB", text.text);

        // English font types show the text as given, digits included.
        ArabicFixer.CheckLanguage(text, "Grade 5 (A)", 3);
        Assert.Equal("Grade 5 (A)", text.text);

        // The fill screens compare Fix(expected) with Fix(typed, false, true, true).
        Assert.Equal(ArabicFixer.Fix("12", false, true, true), ArabicFixer.Fix("12"));
        Assert.Equal("١٢", ArabicFixer.Fix("12"));
    }

    [Fact]
    public void CheckLanguage_TashkeelFlag_KeepsEachMarkJustBeforeItsLetter()
    {
        // The harakat screens call it twice (5th argument on, then off) and pair the texts.
        Text text = Label(null);
        ArabicFixer.CheckLanguage(text, "بَاب", 1, true, true, true);
        string withMarks = text.text;
        ArabicFixer.CheckLanguage(text, "بَاب", 1, true, false, true);
        string bare = text.text;

        Assert.Equal("\uFE8F\uFE8E\uFE91", bare);
        Assert.Equal("\uFE8F\uFE8E\u064E\uFE91", withMarks);
        Assert.Equal(bare, withMarks.Replace("\u064E", ""));
    }

    [Fact]
    public void FractionMarkup_SurvivesRtlLayout_AndShowsAsFraction()
    {
        Text text = Label(null);
        ArabicFixer.CheckLanguage(text, "اكتب \\frac{1}{2} هنا", 2, true, true, false);

        ManagerFractions.FractionContoller(text);

        Assert.Equal("\uFE8E\uFEE8\uFEEB ¹⁄₂ \uFE90\uFE98\uFEDB\uFE8D", text.text);

        text.text = "\\frac{3}{4}";
        ManagerFractions.FractionContoller(text);
        Assert.Equal("³⁄₄", text.text);
    }

    [Fact]
    public void HexToColor_ReadsWithAndWithoutHash_AndAlpha()
    {
        Color red = HexColorManager.HexToColor("FF0000");
        Assert.Equal(new[] { 1f, 0f, 0f, 1f }, new[] { red.r, red.g, red.b, red.a });
        Assert.Equal(red, HexColorManager.HexToColor("#FF0000"));

        Color faded = HexColorManager.HexToColor("#2B3C9087");
        Assert.Equal(0x2B / 255f, faded.r, 4);
        Assert.Equal(0x3C / 255f, faded.g, 4);
        Assert.Equal(0x90 / 255f, faded.b, 4);
        Assert.Equal(0x87 / 255f, faded.a, 4);
    }
}
