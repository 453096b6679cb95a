/*
 * Keeps an input field's visible text and placeholders in step with the subject language held in
 * InformationSubscriber.SUBJECT_ID. Start sets the starting colours and placeholder for that
 * language; in non-English modes it also puts the Arabic placeholder text through ArabicFixer.
 * OnChangeValue receives the edited field and stores it. For Arabic subjects it also copies the
 * typed text, reshaped, into the Arabic Text. Once a field has been stored, Update recomputes
 * which placeholder is shown on every frame from that field's current text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckInputFieldText : MonoBehaviour {

    private InputField mInputField;
    public Text Arabic;
    public Text English;
    public Text AraibcPlaceHolder;
    public Text EnglishPlaceHolder;

    void Start()
    {

        // In English mode the English Text is drawn black, while the Arabic Text is made fully
        // transparent and also deactivated.
        if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
        {
            English.color = Color.black;
            Arabic.color = new Color(0, 0, 0, 0);

            Arabic.gameObject.SetActive(false);

            EnglishPlaceHolder.gameObject.SetActive(true);
            AraibcPlaceHolder.gameObject.SetActive(false);

        }
        else
        {
            // Other languages draw the English Text with zero alpha and the Arabic Text in black,
            // so only the Arabic copy can be seen.
            English.color = new Color(0, 0, 0, 0);
            Arabic.color = Color.black;

            // The Arabic placeholder is switched on when the English text is empty or Arabic
            // already holds text. In any other case both placeholders stay as the scene set them.
            if (string.IsNullOrEmpty(English.text) || !string.IsNullOrEmpty(Arabic.text))
            {
                AraibcPlaceHolder.gameObject.SetActive(true);
                EnglishPlaceHolder.gameObject.SetActive(false);
            }

            ArabicFixer.CheckLanguage(AraibcPlaceHolder, "أدخل العدد", InformationSubscriber.SUBJECT_ID, false, true, true);


        }

    }

    /// <summary>
    /// Caches the field so Update can keep checking it. Arabic and mixed subjects mirror the typed
    /// text into the Arabic Text; every other subject only toggles the placeholders.
    /// </summary>
    public void OnChangeValue(InputField inputField)
    {
        mInputField = inputField;

        if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI ||
            InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI_ENG)
        {
            if (!string.IsNullOrEmpty(inputField.text))
            {
                ArabicFixer.CheckLanguage(Arabic, inputField.text, InformationSubscriber.SUBJECT_ID, false, true, true);

                AraibcPlaceHolder.gameObject.SetActive(false);
                EnglishPlaceHolder.gameObject.SetActive(false);
            }
            else
            {
                // Empty input clears the Arabic copy, so no old reshaped text stays under the
                // placeholder.
                Arabic.text = null;

                AraibcPlaceHolder.gameObject.SetActive(true);
                EnglishPlaceHolder.gameObject.SetActive(false);
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(inputField.text))
            {
                EnglishPlaceHolder.gameObject.SetActive(false);
                AraibcPlaceHolder.gameObject.SetActive(false);
            }

            else
            {
                EnglishPlaceHolder.gameObject.SetActive(true);
                AraibcPlaceHolder.gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Does nothing until OnChangeValue has run at least once. After that it repeats the
    /// placeholder choice on every frame, so the placeholders follow the text however it changes.
    /// </summary>
    void Update()
    {
        if (mInputField != null)
        {
            if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI ||
                InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI_ENG)
            {
                if (!string.IsNullOrEmpty((mInputField.text)))
                {
                    AraibcPlaceHolder.gameObject.SetActive(false);
                    EnglishPlaceHolder.gameObject.SetActive(false);
                }
                else
                {
                    AraibcPlaceHolder.gameObject.SetActive(true);
                    EnglishPlaceHolder.gameObject.SetActive(false);
                }
            }

            else
            {
                if (!string.IsNullOrEmpty(mInputField.text))
                {
                    EnglishPlaceHolder.gameObject.SetActive(false);
                    AraibcPlaceHolder.gameObject.SetActive(false);
                }
                else
                {
                    EnglishPlaceHolder.gameObject.SetActive(true);
                    AraibcPlaceHolder.gameObject.SetActive(false);
                }

            }
        }

    }


}
