/*
 * Sets the correct-answer label at start. The ENG subject gets the English string and one font,
 * and every other subject gets the ArabicFixer form of the Arabic string in another font. The
 * style is reset to Normal either way.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeLanguageCorrect : MonoBehaviour
{

    string arabicQuestion = "الإجابة الصحيحة هي :";
    string englishQuestion = "Correct Answer is :";

    void Start()
    {

        if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
        {

            GetComponent<Text>().text = englishQuestion;
            GetComponent<Text>().font = Resources.Load<Font>(@"Font/GothamRounded-Book");


        }
        else
        {
            GetComponent<Text>().text = ArabicFixer.Fix(arabicQuestion, false, true, true);
            GetComponent<Text>().font = Resources.Load<Font>(@"Font/DroidKufi-Bold");
        }

        GetComponent<Text>().fontStyle = FontStyle.Normal;

    }


}
