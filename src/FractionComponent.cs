/*
 * Splits fractionString at a backslash and gives its first part to the numerator field and any
 * second part to the denominator field as their expected answers.
 */
using UnityEngine;
using UnityEngine.UI;

public class FractionComponent : MonoBehaviour {

    public InputField numerator;
    public InputField denominator;
    public Image lineFraction;

    public string fractionString;
    public string[] mSpliteText;

    // Use this for initialization
    void Start()
    {
        mSpliteText = fractionString.Split("\\"[0]);
        if (mSpliteText.Length > 0)
        {
            numerator.GetComponent<UtilityFillNumberType>().CorrectAnswer = mSpliteText[0];

            // For example, "3\4" becomes ["3","4"]. A string without a backslash sets only the
            // numerator.
            if (mSpliteText.Length > 1)
                denominator.GetComponent<UtilityFillNumberType>().CorrectAnswer = mSpliteText[1];
        }
    }

}
