/*
 * Localises each configured item once at start, choosing the path by its callBy field. Language
 * uses InformationSubscriber.Language to pick between direct assignment and ArabicFixer. Subject
 * uses whether SUBJECT_ID is ENG. Both paths then apply a colour and an anchored position keyed on
 * SUBJECT_ID values 1, 2 and 3. Nothing here reacts to a later language change.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using adaptivitySubjects;

public class GeneralSwitchLanguage : MonoBehaviour
{
    public List<AdaptivityText> adaptivityText;

    void Start()
    {
        foreach (AdaptivityText adaptivity in adaptivityText)
        {
            // A callBy value other than Subject or Language leaves the item untouched.
            switch (adaptivity.callBy)
            {
                case CallBy.Subject:
                    CheckBySubject(adaptivity);
                    break;

                case CallBy.Language:
                    CheckByLanguage(adaptivity);
                    break;

            }

        }
    }

    private void CheckByLanguage(AdaptivityText adaptivity)
    {
        // txtBox is dereferenced without a null check throughout this class, so every item needs a
        // Text assigned.
        if (InformationSubscriber.Language == Language.English)
        {
            // English writes the text directly; any other language routes through
            // ArabicFixer.CheckLanguage with 5 as the third argument and the first flag false.
            adaptivity.txtBox.text = adaptivity.EnglishText;
        }
        else
        {
            ArabicFixer.CheckLanguage(adaptivity.txtBox, adaptivity.EnglishText, 5, false, true, true);
        }

        // Subject IDs 1 and 2 place the object at ArabicPosition, and 3 places it at
        // EnglishPosition. Any other ID leaves colour and position as they were, and colour is
        // only written when isColor is set.
        switch (InformationSubscriber.SUBJECT_ID)
        {
            case 1:
                if (adaptivity.isColor)
                {
                    adaptivity.txtBox.color = HexColorManager.HexToColor("#2B3C90");
                }
                if (adaptivity.adaptitvityOBjcet != null)
                {
                    adaptivity.adaptitvityOBjcet.GetComponent<RectTransform>().anchoredPosition = adaptivity.ArabicPosition;
                }
                break;


            case 2:
                if (adaptivity.isColor)
                {
                    adaptivity.txtBox.color = HexColorManager.HexToColor("#963C85");
                }

                if (adaptivity.adaptitvityOBjcet != null)
                {
                    adaptivity.adaptitvityOBjcet.GetComponent<RectTransform>().anchoredPosition = adaptivity.ArabicPosition;
                }
                break;

            case 3:

                if (adaptivity.isColor)
                {
                    adaptivity.txtBox.color = HexColorManager.HexToColor("#963C85");
                }
                if (adaptivity.adaptitvityOBjcet != null)
                {
                    adaptivity.adaptitvityOBjcet.GetComponent<RectTransform>().anchoredPosition = adaptivity.EnglishPosition;
                }
                break;


        }
    }

    private void CheckBySubject(AdaptivityText adaptivity)
    {
        // Same shape as CheckByLanguage, but the branch follows the subject rather than the
        // language, passing 4 for the ENG subject and 5 otherwise.
        if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
        {
            ArabicFixer.CheckLanguage(adaptivity.txtBox, adaptivity.EnglishText, 4, false, true, true);
        }
        else
        {
            ArabicFixer.CheckLanguage(adaptivity.txtBox, adaptivity.EnglishText, 5, false, true, true);
        }


        // Positions match CheckByLanguage; of the colours, only the one for subject 1 differs
        // between the two methods.
        switch (InformationSubscriber.SUBJECT_ID)
        {
            case 1:
                if (adaptivity.isColor)
                {
                    adaptivity.txtBox.color = HexColorManager.HexToColor("#29A9E1");
                }
                if (adaptivity.adaptitvityOBjcet != null)
                {
                    adaptivity.adaptitvityOBjcet.GetComponent<RectTransform>().anchoredPosition = adaptivity.ArabicPosition;
                }
                break;

            case 2:
                if (adaptivity.isColor)
                {
                    adaptivity.txtBox.color = HexColorManager.HexToColor("#963C85");
                }
                if (adaptivity.adaptitvityOBjcet != null)
                {
                    adaptivity.adaptitvityOBjcet.GetComponent<RectTransform>().anchoredPosition = adaptivity.ArabicPosition;
                }
                break;
            case 3:
                if (adaptivity.isColor)
                {
                    adaptivity.txtBox.color = HexColorManager.HexToColor("#963C85");
                }
                if (adaptivity.adaptitvityOBjcet != null)
                {
                    adaptivity.adaptitvityOBjcet.GetComponent<RectTransform>().anchoredPosition = adaptivity.EnglishPosition;
                }
                break;

        }
    }
}
