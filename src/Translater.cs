/*
 * Holds the app's language as the static IsArabic flag, which is read from the PlayerPrefs key
 * "IsArabic" on enable and flipped by OnButtonClick. OnButtonClick saves the flag, mirrors it into
 * InformationSubscriber.Language and the "language" integer key, then invokes
 * changeLanguageClickedDelegate so listeners restyle their text.
 */
using UnityEngine;

public class Translater : MonoBehaviour
{
    public delegate void OnChangeLanguageClickedDelegate();
    public static OnChangeLanguageClickedDelegate changeLanguageClickedDelegate;
    public static bool IsArabic ;

    public void OnEnable()
    {
        // Only the exact string "True", as bool.ToString writes it, selects Arabic; a missing key
        // gives the empty default and so English.
        IsArabic = PlayerPrefs.GetString("IsArabic") == "True" ? true : false;
        Debug.Log("Is arabic : " + IsArabic);
        if (IsArabic)
            InformationSubscriber.Language = Language.Arabic;
        else
            InformationSubscriber.Language = Language.English;
        PlayerPrefs.SetInt("language", InformationSubscriber.Language);
    }
    public void OnButtonClick()
    {
        IsArabic = !IsArabic;
        PlayerPrefs.SetString("IsArabic", IsArabic.ToString());
        if (IsArabic)
            InformationSubscriber.Language = Language.Arabic;
        else
            InformationSubscriber.Language = Language.English;
        PlayerPrefs.SetInt("language", InformationSubscriber.Language);
        // At least one listener must be subscribed before the button is used, because invoking a
        // null delegate throws.
        changeLanguageClickedDelegate();
    }
}
