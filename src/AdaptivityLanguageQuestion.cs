/*
 * Applies per-language text, colour and anchored position to a list of configured UI items. This
 * runs once at start and again whenever EventChangeBackground raises
 * changeSubjectToChnageBackground. Each pass reads the static InformationSubscriber.SUBJECT_ID and
 * updates every item. It then re-requests each item's font glyphs through ResetText, and finally
 * Aliginment_Refrush clears alignByGeometry on all of them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using adaptivitySubjects;

public class AdaptivityLanguageQuestion : MonoBehaviour
{
    public List<AdaptivityText> adaptivityText;

    void Start()
    {
        // The handler is unsubscribed again in OnDestroy.
        EventChangeBackground.changeSubjectToChnageBackground += ChangeAdaptivityText;
        // The first call applies the current subject immediately instead of waiting for the event.
        ChangeAdaptivityText();
    }

    void OnDestroy()
    {
        EventChangeBackground.changeSubjectToChnageBackground -= ChangeAdaptivityText;
    }

    private void ChangeAdaptivityText()
    {
        foreach (AdaptivityText item in adaptivityText)
        {

            // At most one of the three branches runs per item. An ID matching none of them skips
            // text, colour and position, and only reaches the alignment and glyph reset below.
            if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
            {
                ArabicFixer.CheckLanguage(item.txtBox, item.EnglishText, 4, true, true, true);
                if (item.isColor && item.txtBox != null )
                {
                    item.txtBox.color = HexColorManager.HexToColor("#451882");
                }
                if (item.adaptitvityOBjcet != null)
                {
                    item.adaptitvityOBjcet.GetComponent<RectTransform>().anchoredPosition = item.EnglishPosition;

                }
            }
            else if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI_ENG)
            {
                ArabicFixer.CheckLanguage(item.txtBox, item.ArabicText, 5, true, true, true);
                if (item.adaptitvityOBjcet != null)
                {
                    item.adaptitvityOBjcet.GetComponent<RectTransform>().anchoredPosition = item.ArabicPosition;

                }

                if (item.isColor && item.txtBox != null)
                {
                    item.txtBox.color = HexColorManager.HexToColor("#B32E24");
                }

            }
            else if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI)
            {
                ArabicFixer.CheckLanguage(item.txtBox, item.ArabicText, 5, true, true, true);
                if (item.adaptitvityOBjcet != null)
                {
                    item.adaptitvityOBjcet.GetComponent<RectTransform>().anchoredPosition = item.ArabicPosition;
                }

                if (item.isColor && item.txtBox != null)
                {
                    item.txtBox.color = HexColorManager.HexToColor("#29A9E1");
                }
            }

            // alignByGeometry is set true here and then cleared for every item in
            // Aliginment_Refrush after the loop, so each call ends with it false on every non-null
            // text box.
            if (item.txtBox != null)
            {
                item.txtBox.alignByGeometry = true;
            }
            ResetText(item.txtBox);
        }
        Aliginment_Refrush();
    }

    public void Aliginment_Refrush()
    {
        foreach (AdaptivityText item in adaptivityText)
        {
            if (item.txtBox != null)
            {
                item.txtBox.alignByGeometry = false;
            }
        }
    }

    /// <summary>
    /// Clears the font's cached character info and asks the font to rasterise every character of
    /// the current text at its size and style. It then tells the Text that its font texture
    /// changed, so it redraws with the new glyphs. Unity's bool check on the argument makes a null
    /// or destroyed Text a no-op, which matters because the loop passes txtBox without checking it.
    /// </summary>
    public static void ResetText(Text text)
    {
        if (text)
        {
            text.font.characterInfo = null;
            text.font.RequestCharactersInTexture(text.text, text.fontSize, text.fontStyle);
            text.FontTextureChanged();
        }
    }

}
