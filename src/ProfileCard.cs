/*
 * Fills one profile card's text fields from a subscriber profile, passing every value through
 * ArabicFixer.CheckLanguage according to the app language. SetCardData shows the name, homeroom
 * and school; SetB2CData shows the name, school and age.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProfileCard : MonoBehaviour
{
    public Text userNameText;
    public Text schoolNameText;
    public Text gradeText;
    public Text age;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Arabic uses arabicName and passes 5 with a true last flag. English joins firstName and
    /// lastName with a single space and passes 4 with all-false flags.
    /// </summary>
    public void SetCardData(SubscriberProfileEntity info)
    {
        if (InformationSubscriber.Language == Language.Arabic)
        {
            ArabicFixer.CheckLanguage(userNameText, info.arabicName, 5, false, false, true);
            ArabicFixer.CheckLanguage(gradeText, info.homeroom, 5, false, false, true);
            ArabicFixer.CheckLanguage(schoolNameText, info.schoolName, 5, false, false, true);
        }
        else
        {
            ArabicFixer.CheckLanguage(userNameText, info.firstName + " " + info.lastName, 4, false, false, false);
            ArabicFixer.CheckLanguage(gradeText, info.homeroom, 4, false, false, false);
            ArabicFixer.CheckLanguage(schoolNameText, info.schoolName, 4, false, false, false);
        }
    }

    /// <summary>
    /// Both languages pass 4 and all-false flags, and the English card shows firstName alone,
    /// without lastName.
    /// </summary>
    public void SetB2CData(SubscriberProfileEntity info)
    {
        
        if (InformationSubscriber.Language == Language.Arabic)
        {
            ArabicFixer.CheckLanguage(userNameText, info.arabicName, 4, false, false, false);
            ArabicFixer.CheckLanguage(schoolNameText, info.schoolName, 4, false, false, false);
            ArabicFixer.CheckLanguage(age, info.age, 4, false, false, false);
            
        }
        else
        {
            ArabicFixer.CheckLanguage(userNameText, info.firstName, 4, false, false, false);
            ArabicFixer.CheckLanguage(schoolNameText, info.schoolName, 4, false, false, false);
            ArabicFixer.CheckLanguage(age, info.age, 4, false, false, false);
         
        }

    }
}
